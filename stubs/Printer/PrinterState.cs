// Stands in for the J5000's firmware state: status, ink, page counts and versions, the LEDM
// documents built from them, the commands and jobs that change them, and the Torlafen record.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Stubs
{
    internal sealed class PrinterState
    {
        private static readonly string[] Colours = { "C", "M", "Y", "K" };
        private static readonly long[] CapacityDrops = { 3188571, 3351428, 3394285, 5476666 };
        private static readonly uint[] BaseDrops = { 3000, 2500, 2800, 5000 };
        private const uint CleaningDrops = 100000;

        private static readonly XNamespace Psdyn = "http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31";
        private static readonly XNamespace Pscat = "http://www.hp.com/schemas/imaging/con/ledm/productstatuscategories/2007/10/31";
        private static readonly XNamespace Prdcfgdyn2 = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16";
        private static readonly XNamespace Prdcfgdyn = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2007/11/05";
        private static readonly XNamespace Ccdyn = "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19";
        private static readonly XNamespace Dd = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

        private readonly object _lock = new object();
        private readonly PrinterList.Entry _entry;
        private readonly uint _serial;
        private readonly Action<string> _log;
        private bool _coverOpen;
        private bool _calibrationRequired = true;
        private bool _paperOut;
        private readonly long[] _inkUsed = new long[4];
        private readonly uint[] _jobDrops = new uint[4];
        private uint _totalPages;
        private ushort _recordNumber;
        private DateTime _cartridgeDate = DateTime.Today;
        private string _hpRevision = "JPFZFN1404AR";
        private string _hpDate = "2016-02-08";
        private string _torlafenVersion = "3.12";
        private string _torlafenDate = "2016-02";
        private byte _pgaVersion = 27;

        public PrinterState(PrinterList.Entry entry, uint serial, Action<string> log)
        {
            _entry = entry;
            _serial = serial;
            _log = log;
        }

        public string AdaptersXml()
        {
            string port = _entry.PortName.ToUpperInvariant();
            string connected = port.StartsWith("USB") ? "USB" : port.StartsWith("WIFI") ? "Wifi" : "Ethernet";
            int colon = _entry.Address.LastIndexOf(':');
            var root = new XElement("Adapters", new[] { "Ethernet", "Wifi", "USB" }.Select(name => new XElement("Adapter",
                new XElement("Name", name),
                new XElement("IsConnected", name == connected ? "true" : "false"),
                name == connected ? new XElement("IPv4Address", _entry.Address.Substring(0, Math.Max(colon, 0))) : null,
                name == connected ? new XElement("Port", _entry.Address.Substring(colon + 1)) : null)));
            return Text(root);
        }

        public string ProductStatusXml()
        {
            lock (_lock)
            {
                var categories = new[]
                {
                    _coverOpen ? "coverOpen" : null,
                    _calibrationRequired ? "calibrationRequired" : null,
                    Enumerable.Range(0, 4).Any(i => Level(i) < 10) ? "inkLow" : null
                }.Where(c => c != null).DefaultIfEmpty("ready");
                var root = new XElement(Psdyn + "ProductStatusDyn",
                    new XAttribute(XNamespace.Xmlns + "psdyn", Psdyn),
                    new XAttribute(XNamespace.Xmlns + "pscat", Pscat),
                    categories.Select(c => new XElement(Psdyn + "Status", new XElement(Pscat + "StatusCategory", c))));
                return Text(root);
            }
        }

        public string ProductConfigXml()
        {
            lock (_lock)
            {
                var root = new XElement(Prdcfgdyn2 + "ProductConfigDyn",
                    new XAttribute(XNamespace.Xmlns + "prdcfgdyn2", Prdcfgdyn2),
                    new XAttribute(XNamespace.Xmlns + "prdcfgdyn", Prdcfgdyn),
                    new XAttribute(XNamespace.Xmlns + "dd", Dd),
                    new XElement(Prdcfgdyn + "ProductInformation",
                        new XElement(Dd + "Version", new XElement(Dd + "Revision", _hpRevision), new XElement(Dd + "Date", _hpDate)),
                        new XElement(Dd + "SerialNumber", "CN" + _serial.ToString("D8"))),
                    new XElement(Prdcfgdyn2 + "ProductSettings", new XElement(Dd + "TimeStamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"))),
                    new XElement(Dd + "TorlafenStatus", BitConverter.ToString(TorlafenRecord()).Replace("-", "")));
                return Text(root);
            }
        }

        public string ConsumableConfigXml()
        {
            lock (_lock)
            {
                var root = new XElement(Ccdyn + "ConsumableConfigDyn",
                    new XAttribute(XNamespace.Xmlns + "ccdyn", Ccdyn),
                    new XAttribute(XNamespace.Xmlns + "dd", Dd),
                    Enumerable.Range(0, 4).Select(i => new XElement(Ccdyn + "ConsumableInfo",
                        new XElement(Dd + "ConsumableLabelCode", Colours[i]),
                        new XElement(Dd + "ConsumableLifeState", new XElement(Dd + "Brand", "Syranex")),
                        new XElement(Dd + "ConsumablePercentageLevelRemaining", Level(i)),
                        new XElement(Dd + "Installation", new XElement(Dd + "Date", _cartridgeDate.ToString("yyyy-MM-dd"))))));
                return Text(root);
            }
        }

        // Runs the command lines of one TorlafenStatus text.
        public void Command(string text)
        {
            lock (_lock)
            {
                _recordNumber++;
                _log("command #" + _recordNumber + ": " + text.Trim().Replace("\r", "").Replace("\n", " | "));
                foreach (string line in text.Split('\n').Select(l => l.Trim().ToLowerInvariant()).Where(l => l.Length > 0))
                {
                    switch (line)
                    {
                        case "cover open": _coverOpen = true; break;
                        case "cover close": _coverOpen = false; break;
                        case "paper out": _paperOut = true; break;
                        case "paper in": _paperOut = false; break;
                        case "new cartridges":
                            Array.Clear(_inkUsed, 0, 4);
                            _cartridgeDate = DateTime.Today;
                            _calibrationRequired = true;
                            break;
                        default: _log("unknown command: " + line); break;
                    }
                }
            }
        }

        // Runs one InternalPrintDyn job type; false when the printer does not know it.
        public bool InternalPrint(string jobType)
        {
            lock (_lock)
            {
                if (jobType == "cleaningPage")
                {
                    for (int i = 0; i < 4; i++)
                    {
                        _inkUsed[i] += CleaningDrops;
                    }
                    _log("cleaning done, " + CleaningDrops + " drops of each colour used");
                    return true;
                }
                if (jobType == "alignmentPage")
                {
                    Print(new byte[0], "alignmentPage");
                    _calibrationRequired = false;
                    _log("alignment done");
                    return true;
                }
                return false;
            }
        }

        // Data sent to the printer: a firmware file updates the version it carries, anything else is printed.
        public void Data(byte[] data, string jobName)
        {
            const string magic = "J5000 FIRMWARE ";
            lock (_lock)
            {
                if (data.Length == 0)
                {
                    _log("no data in " + jobName);
                    return;
                }
                int end = Array.IndexOf(data, (byte)'\n');
                string first = Encoding.ASCII.GetString(data, 0, end < 0 ? data.Length : end).Trim();
                if (!first.StartsWith(magic))
                {
                    Print(data, jobName);
                    return;
                }
                string[] parts = first.Substring(magic.Length).Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                string kind = parts.Length > 0 ? parts[0].ToUpperInvariant() : "";
                string version = parts.Length > 1 ? parts[1].Trim() : "";
                if (kind == "MAIN" && version.Length == 12)
                {
                    _hpRevision = version;
                    _hpDate = DateTime.Today.ToString("yyyy-MM-dd");
                }
                else if (kind == "PGA" && byte.TryParse(version, out byte pga))
                {
                    _pgaVersion = pga;
                }
                else if (kind == "TORLAFEN" && version.Length > 0)
                {
                    _torlafenVersion = version;
                    _torlafenDate = DateTime.Today.ToString("yyyy-MM");
                }
                else
                {
                    _log("firmware rejected: " + first);
                    return;
                }
                _log("firmware " + kind + " " + version + " installed (" + data.Length + " bytes)");
            }
        }

        private void Print(byte[] data, string jobName)
        {
            int labels = 0;
            int start = 0;
            for (int i = 0; i <= data.Length; i++)
            {
                if (i == data.Length || data[i] == (byte)'\f')
                {
                    labels += Enumerable.Range(start, i - start).Any(j => !char.IsWhiteSpace((char)data[j])) ? 1 : 0;
                    start = i + 1;
                }
            }
            labels = Math.Max(labels, 1);
            for (int i = 0; i < 4; i++)
            {
                _jobDrops[i] = (uint)(labels * BaseDrops[i] + data.Length);
                _inkUsed[i] += _jobDrops[i];
            }
            _totalPages += (uint)labels;
            _log(string.Format("printed \"{0}\": {1} label(s), drops C={2} M={3} Y={4} K={5}, total pages {6}",
                jobName, labels, _jobDrops[0], _jobDrops[1], _jobDrops[2], _jobDrops[3], _totalPages));
        }

        private int Level(int colour)
        {
            return (int)Math.Max(0, 100 - _inkUsed[colour] * 100 / CapacityDrops[colour]);
        }

        private byte[] TorlafenRecord()
        {
            var record = new byte[58];
            bool lowInk = Enumerable.Range(0, 4).Any(i => Level(i) < 10);
            bool outOfInk = Enumerable.Range(0, 4).Any(i => Level(i) == 0);
            record[0] = (byte)(_coverOpen || _paperOut ? 2 : 0);
            PutLE(record, 1, (ushort)((_paperOut ? 0x0001 : 0) | (lowInk ? 0x0400 : 0) | (outOfInk ? 0x1000 : 0)), 2);
            record[4] = 20;
            record[5] = 50;
            record[6] = 80;
            PutLE(record, 7, _serial, 4);
            PutBE(record, 11, 120);
            PutBE(record, 13, 310);
            PutBE(record, 15, 450);
            PutBE(record, 17, 16);
            Encoding.ASCII.GetBytes((_torlafenVersion + " " + _torlafenDate).PadRight(12).Substring(0, 12), 0, 12, record, 19);
            Encoding.ASCII.GetBytes(Checksum(_torlafenVersion), 0, 4, record, 31);
            record[35] = _pgaVersion;
            PutLE(record, 36, _recordNumber, 2);
            for (int i = 0; i < 4; i++)
            {
                PutLE(record, 38 + 4 * i, _jobDrops[i], 4);
            }
            PutLE(record, 54, _totalPages, 4);
            return record;
        }

        // Fletcher-16 of the text, as four hex digits.
        private static string Checksum(string text)
        {
            int sum1 = 0;
            int sum2 = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(text))
            {
                sum1 = (sum1 + b) % 255;
                sum2 = (sum2 + sum1) % 255;
            }
            return (sum2 << 8 | sum1).ToString("X4");
        }

        private static void PutLE(byte[] record, int offset, uint value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                record[offset + i] = (byte)(value >> (8 * i));
            }
        }

        private static void PutBE(byte[] record, int offset, ushort value)
        {
            record[offset] = (byte)(value >> 8);
            record[offset + 1] = (byte)value;
        }

        private static string Text(XElement root)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Environment.NewLine + root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
