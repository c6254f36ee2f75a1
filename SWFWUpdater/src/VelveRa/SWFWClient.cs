/*
 * Wraps a helper executable that carries out one HTTP-style request against a named printer per
 * run. Every public send or fetch method ends in PerformOp, which starts the helper with printer
 * name, verb, URI, header-file path and data-file path as quoted arguments. PerformOp then polls
 * until both files exist or the configured timeout runs out, and succeeds only if the header's
 * first line contains "OK". The header path and timeout are fixed in the constructor, the
 * printer name until PrinterName is set, and temp filenames carry the application key so that
 * other processes under the same account use different files. The elapsed time and header line of the last request stay readable
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace VelveRa
{
    // ReSharper disable once InconsistentNaming
    class SwFwClient
    {
        /// <summary>
        /// Default location of the helper. PerformOp replaces it with the copy beside this assembly
        /// when the file is missing, and later calls keep that replacement.
        /// </summary>
        private string _swfwClientPath;
        // ReSharper disable once InconsistentNaming
        private string _printerName;
        /// <summary>
        /// Seconds. PerformOp multiplies this by 1000 to compare it with its stopwatch.
        /// </summary>
        private double _networkTimeout;
        private readonly string _tempPath;
        /// <summary>
        /// Full path of the file the helper writes its HTTP reply into. It is deleted before every
        /// request so that a stale reply is never read as a new one.
        /// </summary>
        private readonly string _returnHeader;
        /// <summary>
        /// Milliseconds from helper start until both files appeared, from the last successful wait.
        /// A timeout leaves the earlier value in place.
        /// </summary>
        private long _elapsedMs;
        /// <summary>
        /// First line of the header file from the last request that got that far. It is null when
        /// that file was empty.
        /// </summary>
        private string _response;
        private TracerST _trace;
        /// <summary>
        /// Puts the application key before a .txt or .xml extension, matched without regard to
        /// case, and writes the extension back in lower case. For example, "Data.XML" becomes
        /// "Data.&lt;key&gt;.xml". Null, names shorter than four characters and other extensions
        /// come back unchanged.
        /// </summary>
        private string DifferentiateFilenameWithAppKey(string filename)
        {
            // Differentiate filename based on ApplicationKey.  Prevents intermittent errors from multiple processes throwing 
            // parsing errors when both writing/reading from files as well as lack of file permission errors because the calling
            // accounts are identical

            if (filename == null || filename.Length < 4)
            {
                return filename;
            }
            string extension = filename.Substring(filename.Length - 4).ToLower();
            if (extension == ".txt" || extension == ".xml")
            {
                return filename.Substring(0, filename.Length - 4) + "." + AppKey() + extension;
            }
            return filename;
        }

        /// <summary>
        /// Saved in the temp directory, with the key inserted, as the body that PutCommand sends.
        /// </summary>
        private const string ProductConfigFile = "ProductConfigDyn.xml";
        private const string ProductStatusFile = "ProductStatusDyn.xml";
        private const string ConsumableConfigFile = "ConsumableConfigDyn.xml";
        private const string InternalPrintDyn = "InternalPrintDyn.xml";

        /// <summary>
        /// These namespaces must match the xmlns values in the template strings of PutCommand and
        /// PostCleanCommand. Otherwise Element() returns null and the command text is quietly left
        /// out of the file that is sent.
        /// </summary>
        private static readonly XNamespace Prdcfgdyn2 = "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16";
        private static readonly XNamespace Dd = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";
        private static readonly XNamespace Internalprintdyn = "http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21";

        // ReSharper restore InconsistentNaming
        public SwFwClient()
        {
            _swfwClientPath = @"C:\Program Files\Syranex Corp\Syranex J5000\Bin\SwFwClient.exe";

            // Get our application temp directory
            _tempPath = Path.GetTempPath();

            // Set printer name strings
            _printerName = DriverName();

            // Built once, so every request from this instance shares this header path, which
            // PerformOp deletes and then waits on.
            _returnHeader = _tempPath + DifferentiateFilenameWithAppKey("httpresponse.txt");

            // Read from settings once. A later change to the setting does not reach this instance.
            _networkTimeout = NetworkTimeout();

            // Give method return an initial value
            _elapsedMs = 0;

            // Setup our trace
            _trace = TracerST.Instance;
        }

        /// <summary>
        /// Replaces the name from DriverName. The name is the helper's first argument and the
        /// prefix of files fetched by GetLEDM and GetLEDMIo.
        /// </summary>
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
        /// Transmits firmware image to printer
        /// </summary>
        /// <param name="filename">Full path and filename of firmware image</param>
        /// <returns>True if successful</returns>
        public bool PutPost(string filename)
        {
            // Default target. It is kept for XML files with neither the status nor the consumable
            // marker, and for non-XML files whose first three lines mention ProductConfigDyn.
            string ledmUri = "/DevMgmt/ProductConfigDyn.xml";

            try
            {
                // Only the first three lines are read to classify the file. ReadLine returns null
                // past the end and concatenation treats null as empty, so files shorter than three
                // lines still classify.
                using (StreamReader fileCheck = new StreamReader(filename, Encoding.ASCII))
                {
                    string text = fileCheck.ReadLine() + fileCheck.ReadLine() + fileCheck.ReadLine();
                    string ext = Path.GetExtension(filename);
                    if (ext != null)
                    {
                        string extension = ext.ToLower();
                        if (string.IsNullOrEmpty(extension)) extension = "";

                        // The checks run in order: an XML file naming ProductStatusDyn wins over
                        // one that also names ConsumableConfigDyn.
                        if (extension == ".xml" && text.Contains("ProductStatusDyn"))
                        {
                            ledmUri = "/DevMgmt/ProductStatusDyn.xml";
                        }
                        else if (extension == ".xml" && text.Contains("ConsumableConfigDyn"))
                        {
                            ledmUri = "/DevMgmt/ConsumableConfigDyn.xml";
                        }
                        else if (extension != ".xml" && !text.Contains("ProductConfigDyn"))
                        {
                            FileInfo fi = new FileInfo(filename);
                            if (fi.Length > 255)
                            {
                                ledmUri = "/Calhoun/FirmwareUpdate";
                                return PerformOp("POST", ledmUri, filename);
                            }
                            // This was not a legacy file or an XML file so must be an asynchronous command
                            // The three ReadLine calls left data in the reader's buffer. Without
                            // dropping it, ReadToEnd would continue from the buffered position
                            // instead of the start reached by the seek.
                            fileCheck.DiscardBufferedData();                // Because of read above we should call this   
                            fileCheck.BaseStream.Seek(0, SeekOrigin.Begin);   // Move back to beginning of the file
                            return PutCommand(fileCheck.ReadToEnd());       // Get whole string in one go and stuff into our xml
                        }
                    }
                    // Reached for every XML file and for non-XML files that mention
                    // ProductConfigDyn. The file is sent as it stands.
                    return PerformOp("PUT", ledmUri, filename);
                }
            }
            catch (Exception)
            {
                // Open and read failures, and exceptions thrown by PutCommand, all end here and
                // give false.
            }
            return false;
        }

        /// <summary>
        /// Sends asynchronous command to printer
        /// </summary>
        /// <param name="command">String with LEDM command to send</param>
        /// <returns>True if successful</returns>
        public bool PutCommand(string command)
        {
            // Fixed template with an empty TorlafenStatus element inside ProductSettings. The
            // command becomes that element's text and is escaped as XML when saved.
            XDocument doc = XDocument.Parse("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ProductConfigDyn xmlns=\"http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16 ProductConfigDyn.xsd\"><ProductSettings><TorlafenStatus xmlns=\"http://www.hp.com/schemas/imaging/con/dictionaries/1.0/\"></TorlafenStatus></ProductSettings></ProductConfigDyn>");
            if (doc.Root != null)
            {
                var productSettings = doc.Root.Element(Prdcfgdyn2 + "ProductSettings");
                if (productSettings != null)
                {
                    var torlafenStatus = productSettings.Element(Dd + "TorlafenStatus");
                    if (torlafenStatus != null) torlafenStatus.Value = command;
                }
            }

            // Each call overwrites the same temp file, so the body sent is always the latest
            // command.
            string filename = _tempPath + DifferentiateFilenameWithAppKey(ProductConfigFile);
            doc.Save(filename);

            // Always a PUT to the product configuration URI, whatever the command says.
            return PerformOp("PUT", "/DevMgmt/ProductConfigDyn.xml", filename);

        }

        public bool PostCleanCommand(string command)
        {
            // Template with one empty JobType element. A command "X" is saved as
            // <JobType>X</JobType>.
            XDocument doc = XDocument
            .Parse("<InternalPrintDyn xmlns=\"http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.hp.com/schemas/imaging/con/ledm/internalprintdyn/2008/03/21 InternalPrintDyn.xsd\"><JobType></JobType></InternalPrintDyn>");

            if (doc.Root != null)
            {
                var jobType = doc.Root.Element(Internalprintdyn + "JobType");
                if (jobType != null)
                {
                    jobType.Value = command;
                }
            }


            string filename = _tempPath + DifferentiateFilenameWithAppKey(InternalPrintDyn);
            doc.Save(filename);

            return PerformOp("post", "/DevMgmt/InternalPrintDyn.xml", filename);
        }

        /// <summary>
        /// Fetches /DevMgmt/&lt;xmlFile&gt; into the temp file "&lt;printer&gt;-&lt;keyed name&gt;"
        /// and parses it. For example, "ProductStatusDyn.xml" for printer J5000 lands in
        /// "J5000-ProductStatusDyn.&lt;key&gt;.xml". xDoc is set to null first, so a failed call
        /// never hands back an earlier document.
        /// </summary>
        public bool GetLEDM(string xmlFile, ref XDocument xDoc)
        {
            bool returnValue = false;
            xDoc = null;

            // Set destination path & filename of LEDM file
            string fileName = _tempPath + _printerName + "-" + DifferentiateFilenameWithAppKey(xmlFile);

            // Make sure file doesn't exist
            if (MyFile.Delete(fileName))
            {
                // The delete above is required because PerformOp takes the data file's existence
                // as the sign that the helper finished. A leftover file would end the wait at
                // once.
                if (PerformOp("GET", "/DevMgmt/" + xmlFile, fileName))
                {
                    // Load status XML into XDocument
                    Stopwatch myStopwatch = new Stopwatch();
                    myStopwatch.Start();

                    // Retries the load for up to 100 ms after the file appears, because the helper
                    // may still be writing or holding it. A failed parse leaves xDoc null, and the
                    // loop tries again without pausing.
                    do
                    {
                        // Repeat until file opens
                        try
                        {
                            xDoc = XDocument.Load(fileName);
                        }
                        catch (Exception)
                        {
                        }

                        if (xDoc != null)
                        {
                            returnValue = true;
                            break;
                        }
                    } while (
                        myStopwatch.ElapsedMilliseconds < 100); //loop until it opens, or too much time has passed
                }
            }
            else
                _trace.LogError("Unable to delete file: " + fileName);
            
            // False when the delete fails, the request fails, or no parse succeeds within 100 ms.
            return returnValue;
        }

        // ReSharper disable once InconsistentNaming
        public bool GetLEDMIo(string xmlFile, ref XDocument xDoc)
        {
            // Same delete, fetch and parse-retry steps as GetLEDM, but the request always targets
            // /IoMgmt/Adapters and xmlFile only names the local file. A failed delete is not
            // logged here.
            bool returnValue = false;
            xDoc = null;

            // Set destination path & filename of LEDM file
            string fileName = _tempPath + _printerName + "-" + DifferentiateFilenameWithAppKey(xmlFile);

            // Make sure file doesn't exist
            if (MyFile.Delete(fileName))
            {

                // ReSharper disable StringLiteralTypo
                if (PerformOp("GET", "/IoMgmt/Adapters", fileName))
                {
                    // Load status XML into XDocument
                    Stopwatch myStopwatch = new Stopwatch();
                    myStopwatch.Start();
                    do
                    {
                        // Repeat until file opens
                        try
                        {
                            xDoc = XDocument.Load(fileName);
                        }
                        catch (Exception)
                        {
                        }
                        if (xDoc != null)
                        {
                            returnValue = true;
                            break;
                        }
                    } while (
                        myStopwatch.ElapsedMilliseconds < 100); //loop until it opens, or too much time has passed
                    // ReSharper restore StringLiteralTypo
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Judges a request only by files. It returns true only when both the header file and
        /// xmlFile exist before the timeout and the header's first line contains "OK". For PUT and
        /// POST, xmlFile is the body already on disk, so only the header file really gates the
        /// wait. For GET, xmlFile is the download target.
        /// </summary>
        private bool PerformOp(string operation, string ledmURI, string xmlFile)
        {
            // Attempt to write, timing out after a given amount of time 
            bool returnValue = false;
            Stopwatch myStopwatch = new Stopwatch();
            // If the old header file can't be removed, no request is made, because its presence
            // would count as a reply.
            if (!MyFile.Delete(_returnHeader)) return false;  // Junk stale return header if exists
            try
            {
                Process myProcess = new Process();
                // When the default path is missing, the field is overwritten with the path beside
                // this assembly, and later calls go there directly. If that file is missing too,
                // Start throws and the catch below returns false.
                if (!File.Exists(_swfwClientPath))
                    _swfwClientPath =
                        System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                        "\\SwFwClient.exe";
                myProcess.StartInfo.FileName = _swfwClientPath;
                // Each argument is quoted so that paths with spaces stay whole, for example
                // "J5000" "GET" "/DevMgmt/ProductStatusDyn.xml" "<temp>httpresponse.<key>.txt"
                // "<temp>J5000-ProductStatusDyn.<key>.xml".
                myProcess.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\"", _printerName,
                    operation, ledmURI, _returnHeader, xmlFile);
                myProcess.StartInfo.WorkingDirectory = _tempPath;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                myProcess.StartInfo.UseShellExecute = true;
                // The helper's exit code and output are never read. The result comes only from the
                // files it leaves.
                myProcess.Start();
                myProcess.Dispose();  // only its files are read, so release the handle now

                // Start counting
                myStopwatch.Start();

                // Checks every 100 ms, so a timeout setting of 30 gives up after about 30000 ms.
                // The process is neither waited on nor stopped.
                while (myStopwatch.ElapsedMilliseconds < _networkTimeout * 1000)
                {
                    // But break out as soon as file exists
                    if (File.Exists(_returnHeader) && File.Exists(xmlFile))
                    {
                        // Stop this timer before we go
                        myStopwatch.Stop();
                        // Also take note of the last result:
                        _elapsedMs = myStopwatch.ElapsedMilliseconds;
                        // Replies slower than 5 seconds are logged but still count as success.
                        if (_elapsedMs > 5000) _trace.LogError($"File: {xmlFile} Created (ms):{_elapsedMs} ");
                        returnValue = true;
                        break;
                    }
                    // Program waits here for 100 ms, before checking again
                    System.Threading.Thread.Sleep(100);
                }
                // So far so good - now check to see what HTTP error (if any) there is
                if (returnValue)
                {
                    // Only the first line is checked. Any line containing "OK", such as "HTTP/1.1
                    // 200 OK", passes. An empty file gives null and fails.
                    using (StreamReader infile = new StreamReader(_returnHeader))
                    {
                        _response = infile.ReadLine();
                        if (_response == null || !_response.Contains("OK"))
                        {
                            _trace.LogError("HTTP response not OK");
                            returnValue = false;
                        }
                    }
                }
                else _trace.LogError("Timeout waiting for return values");
            }
            catch (Exception ex)
            {
                // Any exception, such as the helper missing at both paths, is logged and gives
                // false.
                _trace.LogError(ex.ToString());
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Fixed key inserted into temp filenames by DifferentiateFilenameWithAppKey.
        /// </summary>
        private string AppKey()
        {
            return "SyranexSWFWUpdaterJ5000";
        }

        /// <summary>
        /// Default printer name until the PrinterName setter replaces it.
        /// </summary>
        private string DriverName()
        {
            return "J5000";
        }

        /// <summary>
        /// Seconds to wait for the helper, taken from application settings.
        /// </summary>
        private double NetworkTimeout()
        {
            return SWFWUpdater.Properties.Settings.Default.NetworkStatusTimeout;
        }


    }
}
