// Stands in for System.Management (WMI): the query and object types the J5000 programs use, with
// Win32_Printer / Win32_PrintJob rows from the printer list, Win32_Process from the running
// processes and Win32_OperatingSystem from what this machine reports; other classes are empty.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Stubs;

namespace System.Management
{
    public enum AuthenticationLevel
    {
        Default, None, Connect, Call, Packet, PacketIntegrity, PacketPrivacy, Unchanged = -1
    }

    public enum ImpersonationLevel
    {
        Default, Anonymous, Identify, Impersonate, Delegate
    }

    public class ConnectionOptions
    {
        public AuthenticationLevel Authentication { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope()
        {
        }

        /// <summary>
        /// The path and options are dropped, unlike System.Management, where the scope decides
        /// which machine and namespace are queried. Every search here reads this machine's printer
        /// list and processes.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }
    }

    public class ManagementObjectSearcher : Component
    {
        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(string query) : this(new ManagementScope(), new ObjectQuery(query))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Only the class name after FROM is taken; a WHERE clause or property list is ignored,
            // so every row of the class comes back, where WMI would filter them.
            Match m = Regex.Match(_query.QueryString ?? "", @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            return new ManagementObjectCollection(Wmi.Instances(m.Success ? m.Groups[1].Value : ""));
        }
    }

    public class ManagementClass : Component
    {
        private readonly string _className;

        public ManagementClass(string className)
        {
            _className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Wmi.Instances(_className));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : Component
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(params object[] namesAndValues)
        {
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                _values[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
            Properties = new PropertyDataCollection(this);
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        public PropertyDataCollection Properties { get; }

        /// <summary>
        /// An unknown property gives null here, and through Properties a PropertyData whose Value
        /// is null; System.Management throws a ManagementException (not found) instead.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            return _values.TryGetValue(propertyName, out object value) ? value : null;
        }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementObject _owner;

        internal PropertyDataCollection(ManagementObject owner)
        {
            _owner = owner;
        }

        public PropertyData this[string propertyName] => new PropertyData(propertyName, _owner.GetPropertyValue(propertyName));
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    // Builds the rows of one WMI class from the printer list and the machine.
    internal static class Wmi
    {
        public static List<ManagementObject> Instances(string className)
        {
            var rows = new List<ManagementObject>();
            // A class this switch does not know, or a query with no FROM, gives an empty list,
            // where WMI throws an invalid-class ManagementException.
            switch (className.ToLowerInvariant())
            {
                case "win32_printer":
                    foreach (PrinterList.Entry p in PrinterList.ReadAll())
                    {
                        // WorkOffline is fixed at false here, whatever state the printer is in.
                        rows.Add(new ManagementObject("Name", p.Name, "DriverName", p.DriverName, "PortName", p.PortName, "WorkOffline", false));
                    }
                    break;
                case "win32_printjob":
                    foreach (PrinterList.Entry p in PrinterList.ReadAll())
                    {
                        List<FileInfo> files = PrinterList.SpoolFiles(p.Name);
                        for (int i = 0; i < files.Count; i++)
                        {
                            // The name is the printer name plus the file's position counting from
                            // 1 in the oldest-first spool list, not a spooler job id; Document is
                            // the file name. For example, the second-oldest file of "J5000" gives
                            // "J5000, 2".
                            rows.Add(new ManagementObject("Name", p.Name + ", " + (i + 1), "Document", files[i].Name));
                        }
                    }
                    break;
                case "win32_process":
                    foreach (Process process in Process.GetProcesses())
                    {
                        try
                        {
                            rows.Add(new ManagementObject("Name", ProcessName(process), "ProcessId", (uint)process.Id));
                        }
                        catch (InvalidOperationException)
                        {
                            // the process ended while the list was read
                        }
                        process.Dispose();
                    }
                    break;
                case "win32_operatingsystem":
                    OperatingSystem os = Environment.OSVersion;
                    // Name is the runtime's version string, and Manufacturer is the NAME= value of
                    // /etc/os-release (or "Unknown"), not the values WMI reports on Windows.
                    rows.Add(new ManagementObject("Name", os.VersionString, "Version", os.Version.ToString(),
                        "CSName", Environment.MachineName, "Manufacturer", OsReleaseName()));
                    break;
            }
            return rows;
        }

        // Windows names carry the extension. Mono names another managed program after the runtime
        // (mono-sgen), so its name is taken from the first .exe on its command line.
        private static string ProcessName(Process process)
        {
            string name = process.ProcessName;
            if (name.StartsWith("mono", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    string exe = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0').Skip(1)
                        .FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                    if (exe != null)
                    {
                        return Path.GetFileName(exe);
                    }
                }
                catch (Exception)
                {
                    // no /proc entry to read: keep the runtime's name
                }
            }
            return name + ".exe";
        }

        private static string OsReleaseName()
        {
            const string file = "/etc/os-release";
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.StartsWith("NAME="))
                    {
                        return line.Substring(5).Trim('"');
                    }
                }
            }
            return "Unknown";
        }
    }
}
