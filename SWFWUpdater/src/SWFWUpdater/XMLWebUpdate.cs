/*
 * The update description that the update link names, an XML file beside the update zips:
 * <J5000Update> holds <Software>, <Firmware>, <PrinterDriver> and <ScannerDriver>, each with
 * <Version>, <File> (a zip in the same folder) and <Details> (the change list); <Firmware> also has
 * <MainVersion> and <PGAVersion>, the drivers <InfID>. A missing value reads as "".
 */
namespace SWFWUpdater
{
    using System.Net;
    using System.Xml.Linq;

    public class XMLWebUpdate
    {
        private readonly string _updateLink;
        private XDocument _xDoc;

        public XMLWebUpdate(string updateLink)
        {
            _updateLink = updateLink;
        }

        /// <summary>
        /// Downloads and reads the update XML; throws when it cannot be had.
        /// </summary>
        public void Refresh()
        {
            using (WebClient client = new WebClient())
            {
                client.Proxy = WebRequest.GetSystemWebProxy();
                _xDoc = XDocument.Parse(client.DownloadString(_updateLink));
            }
        }

        public string SoftwareUpdateVersion => Value("Software", "Version");
        public string SoftwareUpdateFile => Value("Software", "File");
        public string SoftwareUpdateDetails => Value("Software", "Details");
        public string FirmwareUpdateVersion => Value("Firmware", "Version");
        public string MainFirmwareUpdateVersion => Value("Firmware", "MainVersion");
        public int FirmwareUpdateVersionPGA => int.TryParse(Value("Firmware", "PGAVersion"), out int pga) ? pga : 0;
        public string FirmwareUpdateFile => Value("Firmware", "File");
        public string FirmwareUpdateDetails => Value("Firmware", "Details");
        public string PrinterDriverUpdateVersion => Value("PrinterDriver", "Version");
        public string PrinterDriverUpdateFile => Value("PrinterDriver", "File");
        public string PrinterDriverInfID => Value("PrinterDriver", "InfID");
        public string PrinterDriverUpdateDetails => Value("PrinterDriver", "Details");
        public string ScannerDriverUpdateVersion => Value("ScannerDriver", "Version");
        public string ScannerDriverUpdateFile => Value("ScannerDriver", "File");
        public string ScannerDriverInfID => Value("ScannerDriver", "InfID");
        public string ScannerDriverUpdateDetails => Value("ScannerDriver", "Details");

        private string Value(string part, string name)
        {
            return (string)_xDoc?.Root?.Element(part)?.Element(name) ?? "";
        }
    }
}
