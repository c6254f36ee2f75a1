// Stands in for System.Printing (the print spooler): one queue per printer in the printer list;
// a queue's jobs are the files in that printer's spool folder, oldest first, and Purge deletes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;

namespace System.Printing
{
    public enum PrintSystemDesiredAccess
    {
        None, AdministrateServer, EnumerateServer, UsePrinter, AdministratePrinter
    }

    public class PrintServer : IDisposable
    {
        public PrintQueueCollection GetPrintQueues()
        {
            return new PrintQueueCollection(PrinterList.ReadAll().Select(p => new PrintQueue(this, p.Name, PrintSystemDesiredAccess.UsePrinter)).ToList());
        }

        public void Dispose()
        {
        }
    }

    public class LocalPrintServer : PrintServer
    {
    }

    public class PrintQueueCollection : IEnumerable<PrintQueue>
    {
        private readonly List<PrintQueue> _queues;

        internal PrintQueueCollection(List<PrintQueue> queues)
        {
            _queues = queues;
        }

        public IEnumerator<PrintQueue> GetEnumerator() => _queues.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PrintQueue : IDisposable
    {
        private int _numberOfJobs;

        /// <summary>
        /// The server and access arguments are ignored. A name missing from the printer list throws
        /// InvalidOperationException here, where System.Printing throws a PrintQueueException.
        /// </summary>
        public PrintQueue(PrintServer printServer, string printQueueName, PrintSystemDesiredAccess desiredAccess)
        {
            PrinterList.Entry entry = PrinterList.Find(printQueueName);
            if (entry == null)
            {
                throw new InvalidOperationException("The printer '" + printQueueName + "' does not exist.");
            }
            FullName = entry.Name;
            Refresh();
        }

        public string FullName { get; }

        // As on the spooler, the count is the one read at creation or at the last Refresh.
        public int NumberOfJobs => _numberOfJobs;

        public void Refresh()
        {
            _numberOfJobs = PrinterList.SpoolFiles(FullName).Count;
        }

        public PrintJobInfoCollection GetPrintJobInfoCollection()
        {
            return new PrintJobInfoCollection(PrinterList.SpoolFiles(FullName).Select(f => new PrintSystemJobInfo(f.Name)).ToList());
        }

        public void Purge()
        {
            foreach (FileInfo file in PrinterList.SpoolFiles(FullName))
            {
                file.Delete();
            }
            Refresh();
        }

        public void Dispose()
        {
        }
    }

    public class PrintJobInfoCollection : IEnumerable<PrintSystemJobInfo>
    {
        private readonly List<PrintSystemJobInfo> _jobs;

        internal PrintJobInfoCollection(List<PrintSystemJobInfo> jobs)
        {
            _jobs = jobs;
        }

        public IEnumerator<PrintSystemJobInfo> GetEnumerator() => _jobs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PrintSystemJobInfo
    {
        internal PrintSystemJobInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Fixed at false: a spooled file here never reports an error, unlike a real job, whose
        /// status can show one.
        /// </summary>
        public bool IsInError => false;
    }
}
