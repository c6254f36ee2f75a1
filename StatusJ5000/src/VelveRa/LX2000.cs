/*
 * The one door the programs use to reach a J5000. GetState selects the printer by its helper name,
 * reads its IoMgmt adapters through SwFwClient to learn how it is attached and its address, then
 * reads the LEDM status documents at that address through HttpClient and keeps what they say. The
 * Torlafen controller's status travels as hex text inside ProductConfigDyn and is decoded into the
 * TorlafenStatus record. Writes go through SwFwClient, raw TCP or PrintHelper's USB path. Every call
 * that talks to the printer holds one lock, so a worker thread and the UI thread may both use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace VelveRa
{
    /// <summary>
    /// The Torlafen status record as the controller sends it. The four distances are big-endian
    /// words, so readers swap them; the other words are in host order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TorlafenStatus
    {
        public byte SystemStatus;
        public ushort ErrorFlag;
        public byte ErrFlagTwo;
        public byte LoopCalMin;
        public byte LoopCalMid;
        public byte LoopCalMax;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] TorlafenSerialNumber;
        public ushort TofDistance;
        public ushort PresentDistance;
        public ushort CutterDistance;
        public ushort HorizontalPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] VersionDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] ChecksumFW;
        public byte VersionPGA;
        public ushort RecordNumber;
        public uint CyanJobDropCount;
        public uint MagentaJobDropCount;
        public uint YellowJobDropCount;
        public uint BlackJobDropCount;
        public uint TotalPageCount;
    }

    internal class LX2000
    {
        private static readonly LX2000 MyInstance = new LX2000();
        // Raw data port of the printer's network interface
        private const int RawPort = 9100;
        // USB ids of the printer's print interface
        private const string UsbVid = "03f0";
        private const string UsbPid = "5000";
        private static readonly XNamespace prdcfgdyn = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2007/11/05";
        private static readonly XNamespace dd = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

        private readonly object _lock = new object();
        private readonly SwFwClient _swfwClient;
        private TorlafenStatus _torlafenStatus;

        private LX2000()
        {
            _swfwClient = new SwFwClient();
            ClearStatus();
        }

        public static LX2000 Instance => MyInstance;

        public string PrinterName { get; private set; } = "";
        public string IP_Address { get; private set; }
        public bool EthernetConnected { get; private set; }
        public bool WifiConnected { get; private set; }
        public string PrinterStatus { get; private set; }
        public string PrinterStatusFormatted { get; private set; }
        public List<HpError> CurrentHpErrorList { get; private set; }
        public string TorlafenStatusString { get; private set; }
        public string HpFwVersion { get; private set; }
        public string HpSerialNumber { get; private set; }
        public Cartridge CartridgeStatus { get; private set; }

        public TorlafenStatus TorlafenStatus => _torlafenStatus;
        public TorlafenError CurrentTorlafenError => (TorlafenError)_torlafenStatus.ErrorFlag;
        public TorlafenError2 CurrentTorlafenError2 => (TorlafenError2)_torlafenStatus.ErrFlagTwo;
        public bool PaperInPrinter => (CurrentTorlafenError & TorlafenError.PaperOut) == 0;
        public uint TotalPageCount => _torlafenStatus.TotalPageCount;

        public CartridgeDropCount JobDropCounts => new CartridgeDropCount
        {
            CyanJobDropCount = _torlafenStatus.CyanJobDropCount,
            MagentaJobDropCount = _torlafenStatus.MagentaJobDropCount,
            YellowJobDropCount = _torlafenStatus.YellowJobDropCount,
            BlackJobDropCount = _torlafenStatus.BlackJobDropCount
        };

        /// <summary>
        /// Selects the printer and reads everything it reports. Offline when the adapters or the
        /// status document cannot be read; the values then read as empty.
        /// </summary>
        public PrinterState GetState(string printerName)
        {
            lock (_lock)
            {
                PrinterName = printerName ?? "";
                _swfwClient.PrinterName = PrinterName;

                // Each value is replaced as it is read, never cleared first, so a reader on
                // another thread sees the last status or the new one
                XDocument adapters = null;
                if (!_swfwClient.GetLEDMIo("IoMgmtAdapters.xml", ref adapters))
                    return ClearStatus();

                string ipAddress = "";
                foreach (XElement adapter in adapters.Descendants("Adapter"))
                {
                    bool connected = (string)adapter.Element("IsConnected") == "true";
                    string name = (string)adapter.Element("Name");
                    if (name == "Ethernet") EthernetConnected = connected;
                    if (name == "Wifi") WifiConnected = connected;
                    if (connected && adapter.Element("IPv4Address") != null)
                        ipAddress = "http://" + (string)adapter.Element("IPv4Address") + ":" + (string)adapter.Element("Port");
                }
                IP_Address = ipAddress;

                HttpClient httpClient = new HttpClient(IP_Address);
                if (!httpClient.GetDeviceStatus())
                    return ClearStatus();

                PrinterStatus = httpClient.PrinterStatus;
                string[] categories = PrinterStatus.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
                PrinterStatusFormatted = string.Join(", ", categories.Select(c => char.ToUpper(c[0]) + Regex.Replace(c.Substring(1), "([a-z])([A-Z])", "$1 $2").ToLower()));
                List<HpError> errors = new List<HpError>();
                foreach (string category in categories)
                {
                    HpError error;
                    if (Enum.TryParse(category, true, out error))
                        errors.Add(error);
                }
                CurrentHpErrorList = errors;

                try
                {
                    HpFwVersion = httpClient.FwVersion;
                    TorlafenStatusString = httpClient.TorlafenStatus;
                    _torlafenStatus = Decode(TorlafenStatusString);
                }
                catch (Exception)
                {
                    TorlafenStatusString = "";
                }

                CartridgeStatus = httpClient.CartridgeStatus;
                XDocument config = null;
                if (httpClient.GetLEDM("/DevMgmt/ProductConfigDyn.xml", ref config))
                    HpSerialNumber = (string)config.Root.Element(prdcfgdyn + "ProductInformation")?.Element(dd + "SerialNumber") ?? "";

                return PrinterState.Connected;
            }
        }

        /// <summary>
        /// Up to three reads, half a second apart; true once one succeeds.
        /// </summary>
        public bool GetStatusWithRetry(string printerName)
        {
            for (int retry = 0; retry < 3; retry++)
            {
                if (retry > 0) Thread.Sleep(500);
                if (GetState(printerName) == PrinterState.Connected)
                    return true;
            }
            return false;
        }

        public bool SendFile(string path)
        {
            lock (_lock) return _swfwClient.PutPost(path);
        }

        public bool SendCommand(string command)
        {
            lock (_lock) return _swfwClient.PutCommand(command);
        }

        public bool CleanPrintHead()
        {
            lock (_lock) return _swfwClient.PostCleanCommand("cleaningPage");
        }

        public bool AlignPrinter()
        {
            lock (_lock) return _swfwClient.PostCleanCommand("alignmentPage");
        }

        /// <summary>
        /// Sends the file as raw data to the printer's network address.
        /// </summary>
        public bool SendFileDirectTCP(string path)
        {
            lock (_lock)
            {
                try
                {
                    using (TcpClient client = new TcpClient(new Uri(IP_Address).Host, RawPort))
                    using (NetworkStream stream = client.GetStream())
                    {
                        byte[] data = File.ReadAllBytes(path);
                        stream.Write(data, 0, data.Length);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    TracerST.Instance.LogError("SendFileDirectTCP: " + e.Message);
                    return false;
                }
            }
        }

        public bool SendFileDirectUSB(string path)
        {
            lock (_lock)
            {
                using (FileStream usbStream = PrintHelper.GetConnection(UsbVid, UsbPid))
                {
                    if (usbStream == null)
                    {
                        TracerST.Instance.LogError("SendFileDirectUSB: no USB connection");
                        return false;
                    }
                    return PrintHelper.SendFileDirectUSB(usbStream, path);
                }
            }
        }

        private PrinterState ClearStatus()
        {
            IP_Address = "";
            EthernetConnected = WifiConnected = false;
            PrinterStatus = PrinterStatusFormatted = TorlafenStatusString = HpFwVersion = HpSerialNumber = "";
            CurrentHpErrorList = new List<HpError>();
            CartridgeStatus = new Cartridge();
            _torlafenStatus = Decode("");
            return PrinterState.Offline;
        }

        /// <summary>
        /// Lays the record over the bytes of the hex text; missing bytes read as zero.
        /// </summary>
        private static TorlafenStatus Decode(string hex)
        {
            byte[] record = new byte[Marshal.SizeOf(typeof(TorlafenStatus))];
            for (int i = 0; i < record.Length && 2 * i + 1 < hex.Length; i++)
                record[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);

            GCHandle handle = GCHandle.Alloc(record, GCHandleType.Pinned);
            try
            {
                return (TorlafenStatus)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(TorlafenStatus));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
