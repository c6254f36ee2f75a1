/*
 * Reads printer status straight over HTTP: GetDeviceStatus downloads the ProductStatusDyn,
 * ProductConfigDyn and ConsumableConfigDyn XML documents from the base address and keeps them in
 * fields. The getters then pull status categories, firmware version, timestamp, printhead date and
 * per-colour ink levels and brands from those cached documents, so GetDeviceStatus must succeed
 * first. Each lookup uses the namespace of the schema its document follows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace VelveRa
{
    class HttpClient
    {
        /// <summary>
        /// This base address is joined directly to each URI, so it must include the scheme and end
        /// without a slash.
        /// </summary>
        private string _ipAddress;
        private XDocument _xDocProductConfig;
        private XDocument _xDocProductStatus;
        private XDocument _xDocConsumableConfig;
        private long _elapsedMS;


        public HttpClient(string ipAddress)
        {
            _ipAddress = ipAddress;
            _elapsedMS = 0;
            _xDocConsumableConfig = null;
            _xDocProductConfig = null;
            _xDocProductStatus = null;
        }

        public long ElapseTime { get { return _elapsedMS; } }

        /// <summary>
        /// Only the status document decides the result. The config and consumable downloads may
        /// fail, and when a download throws, that document's previous value is kept.
        /// </summary>
        public bool GetDeviceStatus()
        {
            //Management Code comes from the ProductStatusDyn.xml
            if (GetLEDM("/DevMgmt/ProductStatusDyn.xml", ref _xDocProductStatus))
            {
                GetLEDM("/DevMgmt/ProductConfigDyn.xml", ref _xDocProductConfig);
                GetLEDM("/DevMgmt/ConsumableConfigDyn.xml", ref _xDocConsumableConfig);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Downloads the URI through the system proxy, decodes the bytes as Windows-1252 and parses
        /// them. Returns true only for a non-empty root. A download or parse error leaves the
        /// caller's xDoc unchanged, while a document with an empty root replaces it but returns
        /// false. ElapseTime gets this call's duration either way.
        /// </summary>
        public bool GetLEDM(string ledmURI, ref XDocument xDoc)
        {
            bool isOk = false;

            Stopwatch swHttp = new Stopwatch();

            try
            {
                swHttp.Start();
                WebClient httpClient = new WebClient();
                //fix for proxy network
                httpClient.Proxy = WebRequest.GetSystemWebProxy();

                //download the file with the ipaddress + uri
                byte[] buf = httpClient.DownloadData(_ipAddress + ledmURI);

                // Decoding to a string first means any encoding named in the XML declaration is
                // not applied; Windows-1252 is always used.
                xDoc = XDocument.Parse(System.Text.Encoding.GetEncoding("Windows-1252").GetString(buf));

                //root returns null if the xml file is not valid.
                XElement rt = xDoc.Root;
                if (rt != null && !rt.IsEmpty)
                    isOk = true;
            }
            catch (Exception)
            {
                isOk = false;
            }

            _elapsedMS = swHttp.ElapsedMilliseconds;
            swHttp.Stop();

            return isOk;
        }

        /// <summary>
        /// Reads ProductSettings/TimeStamp in the prdcfgdyn2 namespace. The result is empty when no
        /// config document was loaded.
        /// </summary>
        public string GetTimestamp()
        {
            string value = "";

            if (_xDocProductConfig != null && _xDocProductConfig.Root != null)
            {
                value = _xDocProductConfig.Root.Element(prdcfgdyn2 + "ProductSettings").Element(dd + "TimeStamp").Value;
            }

            return value;
        }

        /// <summary>
        /// Takes the first ConsumableInfo's Installation/Date. Any missing element or unloaded
        /// document yields an empty string.
        /// </summary>
        public string GetPrintheadDate()
        {
            string value = "";
            try
            {
                value = _xDocConsumableConfig.Root.Element(ccdyn + "ConsumableInfo").Element(dd + "Installation").Element(dd + "Date").Value;
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Gathers the StatusCategory of every Status element, skipping any that contain genuine or
        /// improper in any case, and joins them with " - ". For example, categories ready and
        /// inkLow give ready - inkLow. The result is empty when none remain.
        /// </summary>
        public string PrinterStatus
        {
            get
            {
                List<string> statusList = new List<string>();

                IEnumerable<XElement> results = _xDocProductStatus.Descendants();
                foreach (XElement el in results)
                {
                    if (el.Name == psdyn + "Status")
                    {
                        string category = el.Element(pscat + "StatusCategory").Value;
                        if (category != null)
                        {

                            if (!category.ToLower().Contains("genuine") && !category.ToLower().Contains("improper"))
                            {
                                statusList.Add(category);
                            }
                        }
                    }
                }

                if (statusList.Count > 0)
                {
                    return String.Join(" - ", statusList);
                }
                return String.Empty;
            }
        }

        public string TorlafenStatus
        {
            get
            {
                // Looks for TorlafenStatus directly under the root, in the dictionary namespace.
                // It throws if the config document or the element is missing.
                return _xDocProductConfig.Root.Element(dd + "TorlafenStatus").Value;
            }
        }

        /// <summary>
        /// Uses the prdcfgdyn namespace, unlike GetTimestamp, and yields text such as FW Version:
        /// rev  (date), keeping the two spaces.
        /// </summary>
        public string FwVersion
        {
            get
            {
                string rev = _xDocProductConfig.Root.Element(prdcfgdyn + "ProductInformation").Element(dd + "Version").Element(dd + "Revision").Value;
                string dt = _xDocProductConfig.Root.Element(prdcfgdyn + "ProductInformation").Element(dd + "Version").Element(dd + "Date").Value;

                return String.Format("FW Version:  {0}  ({1})", rev, dt);
            }
        }

        //Firmware: 
        //http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16.xsd
        private static readonly XNamespace prdcfgdyn2 = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16";
        //http://www.hp.com/go/schemas/imaging/con/ledm/productconfigdyn/2007/11/05
        private static readonly XNamespace prdcfgdyn = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2007/11/05";

        //http://www.hp.com/schemas/imaging/con/dictionaries/1.0/
        private static readonly XNamespace dd = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

        //http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19
        private static readonly XNamespace ccdyn = "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19";

        //http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31
        private static readonly XNamespace psdyn = "http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31";
        //http://www.hp.com/schemas/imaging/con/ledm/productstatuscategories/2007/10/31
        private static readonly XNamespace pscat = "http://www.hp.com/schemas/imaging/con/ledm/productstatuscategories/2007/10/31";

        /// <summary>
        /// Makes one GetInkLevel call for each colour label C, M, Y and K; each brand field is
        /// filled by ref.
        /// </summary>
        public Cartridge CartridgeStatus
        {
            get
            {
                Cartridge retVal = new Cartridge();

                retVal.InkLevelCyan = GetInkLevel("C", ref retVal.BrandCyan);
                retVal.InkLevelMagenta = GetInkLevel("M", ref retVal.BrandMagenta);
                retVal.InkLevelYellow = GetInkLevel("Y", ref retVal.BrandYellow);
                retVal.InkLevelBlack = GetInkLevel("K", ref retVal.BrandBlack);

                return retVal;
            }
        }

        /// <summary>
        /// Selects the ConsumableInfo elements whose ConsumableLabelCode equals inkName and reads
        /// the first one's brand and remaining percentage. Any failure returns 0. The brand is set
        /// before the level is parsed, so a bad percentage still leaves the brand filled.
        /// </summary>
        private int GetInkLevel(string inkName, ref string brand)
        {
            //populates - consumableConfigDyn
            int result = 0;
            IEnumerable<XElement> cartDetails;

            try
            {
                // The query is lazy and only runs when First() is called, so its errors still fall
                // into this try.
                cartDetails = from el in _xDocConsumableConfig.Root.Elements(ccdyn + "ConsumableInfo")
                              where (string)el.Element(dd + "ConsumableLabelCode") == inkName
                              select el;

                brand = cartDetails.Elements(dd + "ConsumableLifeState").First().Element(dd + "Brand").Value;
                result = int.Parse(cartDetails.Elements(dd + "ConsumablePercentageLevelRemaining").First().Value);
            }
            catch
            {
            }

            return result;
        }
    }
}
