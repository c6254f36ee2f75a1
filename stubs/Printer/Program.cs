// Stands in for a J5000 printer on the network: `mono Printer.exe "<printer name>" [serial number]`
// serves the LEDM documents over HTTP on the printer list's address, takes raw data on port 9100
// of the same host, and prints the files dropped into its spool folder. One stdout line per event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs
{
    internal static class Program
    {
        private const int RawPort = 9100;
        private static readonly object LogLock = new object();
        private static PrinterState _state;

        private static int Main(string[] args)
        {
            uint serial = 10000001;
            if (args.Length < 1 || (args.Length > 1 && !uint.TryParse(args[1], out serial)))
            {
                Console.Error.WriteLine("usage: mono Printer.exe \"<printer name>\" [serial number]");
                return 2;
            }
            PrinterList.Entry entry = PrinterList.Find(args[0]);
            if (entry == null)
            {
                Console.Error.WriteLine("printer '" + args[0] + "' is not in " + PrinterList.FilePath);
                return 1;
            }
            _state = new PrinterState(entry, serial, Log);
            string host = entry.Address.Substring(0, entry.Address.LastIndexOf(':'));

            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + entry.Address + "/");
            listener.Start();
            Log("started '" + entry.Name + "' serial " + serial + ", HTTP on http://" + entry.Address + "/");

            new Thread(() => RawLoop(host)) { IsBackground = true }.Start();
            new Thread(() => SpoolLoop(entry.Name)) { IsBackground = true }.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Log(string line)
        {
            lock (LogLock)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
                Console.Out.Flush();
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string method = request.HttpMethod.ToUpperInvariant();
            string path = request.Url.AbsolutePath;
            int status = 200;
            string body = null;
            try
            {
                byte[] data;
                using (var ms = new MemoryStream())
                {
                    request.InputStream.CopyTo(ms);
                    data = ms.ToArray();
                }
                bool Is(string verb, string uri) => method == verb && string.Equals(path, uri, StringComparison.OrdinalIgnoreCase);

                if (Is("GET", "/IoMgmt/Adapters")) body = _state.AdaptersXml();
                else if (Is("GET", "/DevMgmt/ProductStatusDyn.xml")) body = _state.ProductStatusXml();
                else if (Is("GET", "/DevMgmt/ProductConfigDyn.xml")) body = _state.ProductConfigXml();
                else if (Is("GET", "/DevMgmt/ConsumableConfigDyn.xml")) body = _state.ConsumableConfigXml();
                else if (Is("PUT", "/DevMgmt/ProductConfigDyn.xml"))
                {
                    XDocument doc = Xml(data);
                    XElement command = doc?.Descendants().FirstOrDefault(e => e.Name.LocalName == "TorlafenStatus");
                    status = doc == null ? 400 : 200;
                    if (command != null)
                    {
                        _state.Command(command.Value);
                    }
                }
                else if (method == "PUT") status = 200;
                else if (Is("POST", "/DevMgmt/InternalPrintDyn.xml"))
                {
                    XElement jobType = Xml(data)?.Descendants().FirstOrDefault(e => e.Name.LocalName == "JobType");
                    status = jobType != null && _state.InternalPrint(jobType.Value.Trim()) ? 200 : 400;
                }
                else if (Is("POST", "/Calhoun/FirmwareUpdate")) _state.Data(data, "FirmwareUpdate data");
                else status = 404;
            }
            catch (Exception e)
            {
                Log("error serving " + method + " " + path + ": " + e.Message);
                status = 500;
            }
            Log(method + " " + path + " -> " + status);
            try
            {
                context.Response.StatusCode = status;
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
            catch (Exception e)
            {
                Log("error answering " + method + " " + path + ": " + e.Message);
            }
        }

        private static XDocument Xml(byte[] data)
        {
            try
            {
                return XDocument.Load(new MemoryStream(data));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void RawLoop(string host)
        {
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            var listener = new TcpListener(address, RawPort);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Log("raw port " + host + ":" + RawPort + " unavailable: " + e.Message);
                return;
            }
            Log("listening for raw data on " + host + ":" + RawPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    using (client)
                    using (var ms = new MemoryStream())
                    {
                        try
                        {
                            client.GetStream().CopyTo(ms);
                            _state.Data(ms.ToArray(), "raw data from " + client.Client.RemoteEndPoint);
                        }
                        catch (Exception e)
                        {
                            Log("raw connection failed: " + e.Message);
                        }
                    }
                }) { IsBackground = true }.Start();
            }
        }

        // Prints each spooled file 2 seconds after it was first seen, so meanwhile it is a pending job.
        private static void SpoolLoop(string name)
        {
            string folder = PrinterList.SpoolFolder(name);
            Directory.CreateDirectory(folder);
            Log("watching spool folder " + folder);
            var firstSeen = new Dictionary<string, DateTime>();
            while (true)
            {
                Thread.Sleep(500);
                List<FileInfo> files = PrinterList.SpoolFiles(name);
                foreach (string gone in firstSeen.Keys.Except(files.Select(f => f.FullName)).ToList())
                {
                    firstSeen.Remove(gone);
                }
                foreach (FileInfo file in files)
                {
                    if (!firstSeen.ContainsKey(file.FullName))
                    {
                        firstSeen[file.FullName] = DateTime.UtcNow;
                        Log("spooled job \"" + file.Name + "\" waiting");
                    }
                    else if (DateTime.UtcNow - firstSeen[file.FullName] >= TimeSpan.FromSeconds(2))
                    {
                        try
                        {
                            byte[] data = File.ReadAllBytes(file.FullName);
                            file.Delete();
                            firstSeen.Remove(file.FullName);
                            _state.Data(data, file.Name);
                        }
                        catch (IOException e)
                        {
                            Log("spooled job \"" + file.Name + "\" not readable yet: " + e.Message);
                        }
                    }
                }
            }
        }
    }
}
