using System;
using System.Diagnostics;
using System.Reflection;


namespace MinoTia.Tracing
{
    /// <summary>
    /// Entry and exit tracing of the service's methods.
    /// </summary>
    /// <remarks>
    ///  Off unless the program's .config file switches it on:
    ///  &lt;system.diagnostics&gt;&lt;switches&gt;&lt;add name="IWTrace" value="true"/&gt;.
    ///  The lines go through System.Diagnostics.Trace to the configured listeners.
    /// </remarks>
    public static class IWTrace
    {
        private static bool _enabled;

        static IWTrace()
        {
            // Trace.Listeners loads the diagnostics configuration, or waits while another thread
            // loads it: a switch read during that load would stay off.
            TraceListenerCollection listeners = Trace.Listeners;
            // The switch is read once per process. Editing the .config switch later has no effect
            // until restart.
            _enabled = new BooleanSwitch("IWTrace", "Entry and exit tracing").Enabled;
        } // IWTrace()

        /// <summary>
        /// True when entry lines are written.
        /// </summary>
        public static bool IsEntryEnabled
        {
            // Entry and exit share one switch, so both are on or both are off.
            get { return _enabled; }
        }

        /// <summary>
        /// True when exit lines are written.
        /// </summary>
        public static bool IsExitEnabled
        {
            get { return _enabled; }
        }

        /// <summary>
        /// Write the entry line of a method.
        /// </summary>
        /// <param name="method">Method entered</param>
        /// <param name="tStart">Time of entry (UTC)</param>
        public static void Entry(MethodBase method, DateTime tStart)
        {
            // Passing a category makes Trace prefix the line with "IWTrace: ". The format {2:o}
            // writes the round-trip ISO 8601 time.
            Trace.WriteLine(String.Format("Entry {0}.{1} at {2:o}", method.DeclaringType.FullName, method.Name, tStart), "IWTrace");
        } // Entry()

        /// <summary>
        /// Write the exit line of a method with the time it took.
        /// </summary>
        /// <param name="method">Method left</param>
        /// <param name="tEnd">Time of exit (UTC)</param>
        /// <param name="tStart">Time of entry (UTC)</param>
        public static void Exit(MethodBase method, DateTime tEnd, DateTime tStart)
        {
            // For example, tStart 10:00:00.000 and tEnd 10:00:00.250 give "after 250 ms".
            Trace.WriteLine(String.Format("Exit {0}.{1} after {2} ms", method.DeclaringType.FullName, method.Name, (tEnd - tStart).TotalMilliseconds), "IWTrace");
        } // Exit()
    } // IWTrace
}
