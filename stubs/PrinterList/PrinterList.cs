// Stands in for the machine's list of installed printers: one text file that the WMI, spooler,
// helper-program and printer stand-ins all read (name, driver name, port name, HTTP address).
using System;
using System.Collections.Generic;
using System.IO;

namespace Stubs
{
    internal static class PrinterList
    {
        internal sealed class Entry
        {
            public string Name;
            public string DriverName;
            public string PortName;
            public string Address;
        }

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("J5000_PRINTERS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "J5000", "printers.txt") : path;
            }
        }

        public static List<Entry> ReadAll()
        {
            var entries = new List<Entry>();
            string path = FilePath;
            if (!File.Exists(path))
            {
                return entries;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                string[] fields = line.Split('\t');
                string Field(int i) => i < fields.Length ? fields[i].Trim() : "";
                if (Field(0).Length > 0)
                {
                    entries.Add(new Entry { Name = Field(0), DriverName = Field(1), PortName = Field(2), Address = Field(3) });
                }
            }
            return entries;
        }

        public static Entry Find(string name)
        {
            return ReadAll().Find(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static string SpoolFolder(string name)
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(FilePath)), "spool", name);
        }

        // The files waiting in a printer's spool folder, oldest first.
        public static List<FileInfo> SpoolFiles(string name)
        {
            var folder = new DirectoryInfo(SpoolFolder(name));
            var files = folder.Exists ? new List<FileInfo>(folder.GetFiles()) : new List<FileInfo>();
            files.Sort((a, b) => a.LastWriteTimeUtc != b.LastWriteTimeUtc
                ? a.LastWriteTimeUtc.CompareTo(b.LastWriteTimeUtc)
                : string.CompareOrdinal(a.Name, b.Name));
            return files;
        }
    }
}
