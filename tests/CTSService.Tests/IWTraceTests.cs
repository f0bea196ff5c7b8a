/*
 * Checks that, with App.config switching IWTrace on, a Utils call writes an entry line and an exit
 * line through System.Diagnostics.Trace to a listener the test adds.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;


namespace MinoTia.EVS.CTSService.Tests
{
    public class IWTraceTests
    {
        /// <summary>
        /// App.config switches IWTrace on; a call writes its entry and exit lines.
        /// </summary>
        [Fact]
        public void CallWritesEntryAndExitLines()
        {
            StringWriter output = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            try
            {
                Utils.stringArrayToString(new[] { "a" });
            }
            finally
            {
                // Removing the listener in finally stops it from collecting later tests' output,
                // even if the call throws.
                Trace.Listeners.Remove(listener);
            }
            // Trace.WriteLine with a category writes "category: message", hence the "IWTrace: "
            // prefix.
            Assert.Contains("IWTrace: Entry MinoTia.EVS.CTSService.Utils.stringArrayToString at ", output.ToString());
            Assert.Contains("IWTrace: Exit MinoTia.EVS.CTSService.Utils.stringArrayToString after ", output.ToString());
        }
    } // IWTraceTests
}
