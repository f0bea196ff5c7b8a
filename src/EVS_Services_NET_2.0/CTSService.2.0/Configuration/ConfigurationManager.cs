using System;
using System.Configuration;


namespace Minotia.Configuration
{
    /// <summary>
    /// Configuration of the running service.
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// The configuration of the running program's .config file.
        /// </summary>
        /// <returns></returns>
        public static System.Configuration.Configuration GetCurrentServiceConfiguration()
        {
            // ConfigurationUserLevel.None opens the executable's own .config file, not the
            // per-user roaming or local settings.
            return System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        } // GetCurrentServiceConfiguration()
    } // ConfigurationManager
}
