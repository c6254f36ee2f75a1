using System.IO;
using System.Threading;

namespace VelveRa
{
    internal static class MyFile
    {
        /// <summary>
        /// Makes sure the file is gone, retrying a locked file a few times. True when it no longer
        /// exists, whether deleted here or never there.
        /// </summary>
        public static bool Delete(string path)
        {
            for (int retry = 0; retry < 5 && File.Exists(path); retry++)
            {
                try
                {
                    File.Delete(path);
                }
                catch (IOException)
                {
                    Thread.Sleep(50);
                }
            }
            return !File.Exists(path);
        }
    }
}
