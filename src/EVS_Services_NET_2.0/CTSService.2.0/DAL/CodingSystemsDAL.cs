using System;
using System.Configuration;


namespace MinoTia.EVS.CTSService.DAL
{
    /// <summary>
    /// Data access layer of the coding systems.
    /// </summary>
    public static class CodingSystemsDAL
    {
        private static Configuration _configuration = null;

        /// <summary>
        /// Keep the service configuration for the data access layer.
        /// </summary>
        /// <param name="configuration">Service configuration</param>
        public static void InitConfiguration(Configuration configuration)
        {
            // Kept as passed, null included. The field stays null until this is called.
            _configuration = configuration;
        } // InitConfiguration()
    } // CodingSystemsDAL
}
