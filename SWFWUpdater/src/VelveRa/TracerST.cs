/*
 * One process-wide trace logger that Instance returns, created when the type loads.
 * SetupTraceSource must run before any Log method, because until then the TraceSource field is
 * null and logging throws. Each log call writes one event at its level and flushes straight away.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
// ReSharper disable StringLiteralTypo

namespace VelveRa
{
    // Trace settings
    internal class TracerST
    {
        private static readonly TracerST MyInstance = new TracerST();
        private TraceSource _trace;
        private TracerST()
        {
        }
        public void SetupTraceSource(string sTraceIn, string sPathIn, string sFileIn)
        {
            // Calling this again replaces the source, so only the newest listener receives later
            // events.
            _trace = new TraceSource(sTraceIn);

            MyTraceListener traceListener = new MyTraceListener(sPathIn, sFileIn);
            // Check path for directory, and create if it doesn't exist 
            string sDir = null;
            // GetDirectoryName will fail if string has illegal chars (e.g. "|file1.txt"). Otherwise, if path contains no 
            // directory (e.g. file1.txt), GetDirectoryName will just return null.
            try
            {
                sDir = Path.GetDirectoryName(Path.Combine(sPathIn, sFileIn));
            }
            catch (Exception){}
            // A null result, from a bare filename or a caught parse error, skips directory
            // creation. Otherwise the folder of the log file is created, joined from sPathIn and
            // sFileIn as the listener joins them.
            if (sDir != null)
            {
                DirectoryInfo di = new DirectoryInfo(sDir);
                if (!di.Exists)
                {
                    Directory.CreateDirectory(sDir);
                }
            }

            // Now setup the listener
            traceListener.TraceOutputOptions = TraceOptions.DateTime;
            _trace.Listeners.Add(traceListener);
        }

        public void LogMsg(string sMsg)
        {
            _trace.TraceEvent(TraceEventType.Information, 1, sMsg);
            _trace.Flush();
        }

        public void LogError(string sMsg)
        {
            _trace.TraceEvent(TraceEventType.Error, 1, sMsg);
            _trace.Flush();
        }

        public void LogException(Exception ex, bool fShowDialog)
        {
            // Frame 1 is the method that called LogException and frame 2 is its caller, so the log
            // names where the exception was reported, not where it was thrown.
            string sMsg = string.Format("EXCEPTION in {0}() -> {1}", new StackTrace().GetFrame(1).GetMethod().Name, ex.Message);
            _trace.TraceEvent(TraceEventType.Critical, 1, sMsg);
            string sMsg2 = string.Format("Previous call: {0}()", new StackTrace().GetFrame(2).GetMethod().Name);
            _trace.TraceEvent(TraceEventType.Critical, 1, sMsg2);
            _trace.Flush();

            if (fShowDialog)
            {
                MessageBox.Show(sMsg + Environment.NewLine + sMsg2, "Exception", MessageBoxButtons.OK);
            }
        }

        public static TracerST Instance
        {
            get
            {
                return MyInstance; 
            }
        }
    }
}
