/*
 * Talks to the printer through the external SwFwClient.exe helper rather than over HTTP directly.
 * Each operation starts the helper with the printer name, a verb, a URI, a response-header file
 * and a data file, then polls until both files exist or the configured timeout passes. Reads
 * (GetLEDM, GetLEDMIo) clear the local data file first and parse what the helper writes. Writes
 * (PutPost, PutCommand, PostCleanCommand) send an existing or freshly built XML file. All temp
 * files sit in the user's temp folder with the AppKey in their names, and success needs OK in the
 * response header's first line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace VelveRa
{
    class SwFwClient
    {
        /// <summary>
        /// Starts at the installed location. PerformOp replaces it with a copy next to this
        /// assembly when that file is missing, and the replacement is kept for later calls.
        /// </summary>
        string _swfwClientPath;
        /// <summary>
        /// Passed as the helper's first argument and used as a prefix for GetLEDM's local file
        /// names. It starts as the DriverName setting.
        /// </summary>
        string _printerName;
        /// <summary>
        /// Held in seconds; PerformOp multiplies it by 1000 for its wait limit.
        /// </summary>
        double _networkTimeout;
        readonly string _tempPath;
        readonly string _returnHeader;
        /// <summary>
        /// Wait time of the last PerformOp whose files both appeared; it is left unchanged on a
        /// timeout.
        /// </summary>
        long _elapsedMs;
        /// <summary>
        /// First line of the response header from the last PerformOp that finished waiting.
        /// </summary>
        string _response;
        TracerST _trace; 

        private const string ProductConfigFile = "ProductConfigDyn.xml";
        private const string ProductStatusFile = "ProductStatusDyn.xml";
        private const string ConsumableConfigFile = "ConsumableConfigDyn.xml";
        private const string InternalPrintDyn = "InternalPrintDyn.xml";

        //used to differentiate the files in a multi user environment
        private string AppKey() {
            return "SyranexStatusJ5000";
        }
        private string DriverName() {
            return StatusJ5000.Properties.Settings.Default.DriverName;
        }
        private double NetworkTimeout() {
            return StatusJ5000.Properties.Settings.Default.NetworkStatusTimeout;
        }

        //differentiator so multiple users will not have conflicts
        private string DifferentiateFilenameWithAppKey(string filename)
        {
            // Inserts the AppKey before a .txt or .xml extension. The extension is matched
            // case-blind and written back in lower case, so Status.XML becomes
            // Status.<AppKey>.xml. Names shorter than four characters, or with any other
            // extension, are returned unchanged.
            if (filename == null || filename.Length < 4)
                return filename;

            string ext = filename.Substring(filename.Length - 4).ToLower();
            if (ext == ".txt" || ext == ".xml")
            {
                return filename.Substring(0, filename.Length - 4) + "." + AppKey() + ext;
            }

            return filename;
        }

        public SwFwClient()
        {
            //set to the default position
            _swfwClientPath = @"C:\Program Files\Syranex Corp\Syranex J5000\Bin\SwFwClient.exe";

            //Define Paths
            _tempPath = Path.GetTempPath();

            //These paths are based on the application and product that is printing/reading
            _printerName = DriverName();
            // Every operation of this instance shares one header file. PerformOp deletes it before
            // each run, so its content always belongs to the latest call.
            _returnHeader = _tempPath + DifferentiateFilenameWithAppKey("httpresponse.txt");
            _networkTimeout = NetworkTimeout();

            _elapsedMs = 0;

            _trace = TracerST.Instance;
        }

        public string PrinterName
        {
            set { _printerName = value; }
        }

        public long ElapseTime
        {
            get { return _elapsedMs; }
        }

        public string Response
        {
            get { return _response; }
        }

        /// <summary>
        /// Chooses the target from the file's extension and first three lines. An .xml file naming
        /// ProductStatusDyn or ConsumableConfigDyn goes to that resource, while any other .xml
        /// file, or a non-xml file mentioning ProductConfigDyn, is PUT to ProductConfigDyn. Other
        /// non-xml files over 255 bytes are treated as firmware and POSTed to the firmware URI.
        /// Smaller ones are read whole and sent through PutCommand. Any exception gives false.
        /// </summary>
        public bool PutPost(string filename)
        {
            string location = @"/DevMgmt/ProductConfigDyn.xml";

            try
            {
                using (StreamReader sr = new StreamReader(filename, Encoding.ASCII))
                {
                    // Missing lines read as null, which concatenates as nothing, so a one- or
                    // two-line file still works here.
                    string readText = sr.ReadLine() + sr.ReadLine() + sr.ReadLine();
                    //always lower case as saved
                    string extension = Path.GetExtension(filename)?.ToLower();
                    if(string.IsNullOrEmpty(extension)) extension = "";

                    if (extension == ".xml" && readText.Contains("ProductStatusDyn"))
                    {
                        location = @"/DevMgmt/ProductStatusDyn.xml";
                    }
                    else if (extension == ".xml" && readText.Contains("ConsumableConfigDyn"))
                    {
                        location = @"/DevMgmt/ConsumableConfigDyn.xml";
                    }
                    else if (extension != ".xml" && !readText.Contains("ProductConfigDyn"))
                    {
                        //is a firmware, read the command from the file and send it to ProductConfig
                        FileInfo fi = new FileInfo(filename);
                        // 255 bytes separates a short command text from a firmware image; a file
                        // of exactly 255 bytes still counts as a command.
                        if (fi.Length > 255)
                        {
                            // PUT FIRMWARE
                            // Need to use a special Torlafen URI to accept the firmware
                            // the PROXY that processes the command then converts to a PUT for
                            // standard HTTP systems
                            location = @"/Calhoun/FirmwareUpdate";
                            return PerformOp("POST", location, filename);
                        }

                        // The reader has already consumed the first lines and buffered more, so
                        // both its buffer and the stream position must be reset, or ReadToEnd
                        // would miss the start of the file.
                        sr.DiscardBufferedData();
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        string command = sr.ReadToEnd();
                        return PutCommand(command);
                    }

                    return PerformOp("PUT", location, filename);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        // http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16.xsd
        private static readonly XNamespace Prdcfgdyn2 = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16";
        //  http://www.hp.com/schemas/imaging/con/dictionaries/1.0/
        private static readonly XNamespace Dd = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

        /// <summary>
        /// Places command as the text of the TorlafenStatus element inside ProductSettings of a
        /// ProductConfigDyn template, saves it to an AppKey-named temp file and PUTs that file.
        /// Setting Value escapes any XML markup in the command, so it arrives as text rather than
        /// as child elements.
        /// </summary>
        public bool PutCommand(string command)
        {
            //creates a file in TMP for posting
            XDocument xDoc = XDocument.Parse("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ProductConfigDyn xmlns=\"http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16 ProductConfigDyn.xsd\"><ProductSettings><TorlafenStatus xmlns=\"http://www.hp.com/schemas/imaging/con/dictionaries/1.0/\"></TorlafenStatus></ProductSettings></ProductConfigDyn>");
            if (xDoc.Root != null)
            {
                // These lookups need the full namespace: ProductSettings inherits the document's
                // default namespace, while TorlafenStatus declares the dictionary one.
                XElement productSettings = xDoc.Root.Element(Prdcfgdyn2 + "ProductSettings");
                if (productSettings != null)
                {
                    XElement torlafenElement = productSettings.Element(Dd + "TorlafenStatus");
                    if (torlafenElement != null) torlafenElement.Value = command;
                }
            }

            string file = _tempPath + DifferentiateFilenameWithAppKey(ProductConfigFile);
            xDoc.Save(file);

            return PerformOp("PUT", "/DevMgmt/ProductConfigDyn.xml", file);
        }

        // http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21.xsd
        private static readonly XNamespace Internalprintdyn = "http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21";

        /// <summary>
        /// Follows the same pattern as PutCommand with an InternalPrintDyn template: command
        /// becomes the JobType text, and the saved file is posted to InternalPrintDyn.
        /// </summary>
        public bool PostCleanCommand(string command)
        {
            //creates a file in TMP for posting
            XDocument xDoc = XDocument.Parse("<InternalPrintDyn xmlns=\"http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21 InternalPrintDyn.xsd\"><JobType></JobType></InternalPrintDyn>");
            if (xDoc.Root != null)
            {
                XElement jobType = xDoc.Root.Element(Internalprintdyn + "JobType");
                if (jobType != null)
                {
                    jobType.Value = command;
                }
            }

            string file = _tempPath + DifferentiateFilenameWithAppKey(InternalPrintDyn);
            xDoc.Save(file);


            return PerformOp("post", "/DevMgmt/InternalPrintDyn.xml", file);
        }

        /// <summary>
        /// Fetches /DevMgmt/xmlFile into a temp file named with the printer name, a dash and the
        /// keyed file name, then parses it. The old file must be deleted first, because PerformOp
        /// counts its existence as completion; if the delete fails, nothing is requested. After the
        /// helper reports done, loading is retried for up to 100 ms in case the file is still being
        /// written. xDoc stays null on failure.
        /// </summary>
        public bool GetLEDM(string xmlFile, ref XDocument xDoc)
        {
            bool isOk = false;
            xDoc = null;

            //delete and unique response and xml files
            //causes app to sometimes hang if we're unable to delete any existing temp file and try to open it
            string file = _tempPath + _printerName + "-" + DifferentiateFilenameWithAppKey(xmlFile);
            if (MyFile.Delete(file))
            {
                if (PerformOp("GET", "/DevMgmt/" + xmlFile, file))
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    do
                    {
                        try
                        {
                            xDoc = XDocument.Load(file);
                        }
                        catch (Exception)
                        {
                        }

                        if (xDoc != null)
                        {
                            isOk = true;
                            break;
                        }
                    } while (sw.ElapsedMilliseconds < 100);
                }
            }
            else
                _trace.LogError("Unable to delete file: " + file);
            return isOk;
        }

        /// <summary>
        /// Follows the same flow as GetLEDM, but the request always targets /IoMgmt/Adapters and
        /// xmlFile only names the local copy. A failed delete returns false without being logged.
        /// </summary>
        public bool GetLEDMIo(string xmlFile, ref XDocument xDoc)
        {
            bool isOk = false;
            xDoc = null;

            //delete and unique response and xml files
            string file = _tempPath + _printerName + "-" + DifferentiateFilenameWithAppKey(xmlFile);
            if (MyFile.Delete(file))
            {
                if (PerformOp("GET", "/IoMgmt/Adapters", file))
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    do
                    {
                        try
                        {
                            xDoc = XDocument.Load(file);
                        }
                        catch (Exception)
                        {
                        }

                        if (xDoc != null)
                        {
                            isOk = true;
                            break;
                        }
                    } while (sw.ElapsedMilliseconds < 100);
                }
            }

            return isOk;
        }

        /// <summary>
        /// Deletes the old response header, launches the helper hidden with all five values quoted,
        /// then checks every 100 ms until both the header and xmlFile exist. For GET, xmlFile is
        /// the download target. For PUT and POST it is the input and already exists, so in effect
        /// only the header is awaited. Timeouts, responses without OK and exceptions are logged and
        /// return false.
        /// </summary>
        private bool PerformOp(string operation, string ledmURI, string xmlFile)
        {
            bool retVal = false;
            Stopwatch sw = new Stopwatch();

            //delete the response file from the SW client
            if (MyFile.Delete(_returnHeader) == false)
                return false;

            try
            {
                Process proc = new Process();

                if (!File.Exists(_swfwClientPath))
                    _swfwClientPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\SwFwClient.exe";

                proc.StartInfo.FileName = _swfwClientPath;
                // Example arguments: "P" "GET" "/DevMgmt/ProductStatusDyn.xml"
                // "<temp>httpresponse.<AppKey>.txt" "<temp>P-ProductStatusDyn.<AppKey>.xml".
                proc.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\"", _printerName, operation, ledmURI, _returnHeader, xmlFile);
                proc.StartInfo.WorkingDirectory = _tempPath;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.StartInfo.UseShellExecute = true;
                proc.Start();
                proc.Dispose();  // only its files are read, so release the handle now

                //find the elapsed time of the swf operation, for timeout and data collection
                sw.Start();
                // With a timeout setting of 10, the loop gives up after 10000 ms. The helper
                // process itself is never waited on or stopped; only its output files are watched.
                while (sw.ElapsedMilliseconds < (_networkTimeout*1000))
                {
                    if (File.Exists(_returnHeader) && File.Exists(xmlFile))
                    {
                        sw.Stop();
                        _elapsedMs = sw.ElapsedMilliseconds;
                        // Only waits above 5000 ms are logged, as a record of slow responses.
                        if(_elapsedMs>5000) _trace.LogError(string.Format("File: {0} Created (ms):{1} ", xmlFile,_elapsedMs));
                        retVal = true;
                        break;
                    }

                    Thread.Sleep(100);
                }

                if (retVal)
                {
                    using (StreamReader sr = new StreamReader(_returnHeader))
                    {
                        _response = sr.ReadLine();
                        if (_response == null || !_response.Contains("OK"))
                        {
                            _trace.LogError("HTTP response not OK");
                            retVal = false;
                        }
                    }
                }
                else
                    _trace.LogError("Timeout waiting for return values");
            }
            catch (Exception ex)
            {
                _trace.LogError(ex.ToString());
                retVal = false;
            }

            return retVal;
        }
    }
}
