// Stands in for SwFwClient.exe, the helper that carries one HTTP request to a J5000:
//   SwFwClient.exe "<printer>" "<verb>" "<uri>" "<header file>" "<data file>"
// GET saves the body to the data file; other verbs send the data file as the body. The status
// line goes to the header file, written last, so a caller waiting for both files sees complete ones.
using System;
using System.IO;
using System.Net;

namespace Stubs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: SwFwClient.exe \"<printer>\" \"<verb>\" \"<uri>\" \"<header file>\" \"<data file>\"");
                return 2;
            }
            string verb = args[1].ToUpperInvariant();
            string headerFile = args[3];
            string dataFile = args[4];
            bool isGet = verb == "GET";
            string status;
            string reason = null;
            byte[] body = new byte[0];
            bool ok = false;

            try
            {
                PrinterList.Entry printer = PrinterList.Find(args[0]);
                if (printer == null)
                {
                    throw new InvalidOperationException("printer '" + args[0] + "' is not in " + PrinterList.FilePath);
                }
                var request = (HttpWebRequest)WebRequest.Create("http://" + printer.Address + args[2]);
                request.Method = verb;
                request.Proxy = null;
                request.Timeout = 15000;
                request.ServicePoint.Expect100Continue = false;
                if (!isGet)
                {
                    byte[] data = File.ReadAllBytes(dataFile);
                    request.ContentType = "text/xml";
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    status = StatusLine(response);
                    ok = (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
                    using (var ms = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(ms);
                        body = ok ? ms.ToArray() : body;
                    }
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                status = StatusLine(response);
                response.Dispose();
            }
            catch (Exception e)
            {
                status = "HTTP/1.1 503 Service Unavailable";
                reason = e.Message;
            }

            try
            {
                if (isGet)
                {
                    WriteAtomically(dataFile, body);
                }
                string header = status + Environment.NewLine + (reason == null ? "" : reason + Environment.NewLine);
                WriteAtomically(headerFile, System.Text.Encoding.ASCII.GetBytes(header));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return ok ? 0 : 1;
        }

        private static string StatusLine(HttpWebResponse response)
        {
            return string.Format("HTTP/{0} {1} {2}", response.ProtocolVersion, (int)response.StatusCode, response.StatusDescription);
        }

        private static void WriteAtomically(string path, byte[] bytes)
        {
            string temp = path + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
            File.WriteAllBytes(temp, bytes);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(temp, path);
        }
    }
}
