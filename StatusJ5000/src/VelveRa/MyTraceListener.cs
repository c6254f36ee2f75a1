using System;
using System.Diagnostics;
using System.IO;

namespace VelveRa
{
    /// <summary>
    /// Appends trace events to path\fileName, one line each, stamped when DateTime is asked for.
    /// The file is opened per write, so several programs may log to the same folder.
    /// </summary>
    internal class MyTraceListener : TraceListener
    {
        private static readonly object FileLock = new object();
        private readonly string _file;

        public MyTraceListener(string path, string fileName)
        {
            _file = Path.Combine(path, fileName);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            string stamp = (TraceOutputOptions & TraceOptions.DateTime) != 0 ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") : "";
            WriteLine(stamp + eventType + ": " + message);
        }

        public override void Write(string message)
        {
            lock (FileLock) File.AppendAllText(_file, message);
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
