/*
 * Looks up localized strings through a ResourceManager that callers supply via ResManager. Any
 * failure is logged, and the text Unknown is returned instead of an exception.
 */
using System;
using System.Resources;
using VelveRa;

namespace StatusJ5000
{
    public class StringHandlerST
    {
        private static readonly StringHandlerST MyInstance = new StringHandlerST();
        private ResourceManager _resManager;
        private readonly TracerST _trace;

        private StringHandlerST() { _trace = TracerST.Instance; }

        public ResourceManager ResManager
        {
            set { _resManager = value; }
        }

        public static StringHandlerST Instance => MyInstance;

        public string Get(string sID)
        {
            string res;

            // GetString uses the calling thread's CurrentUICulture, as set by LanguagesST. A
            // missing key and an unset ResManager both end in the catch block.
            try
            {
                res = _resManager.GetString(sID) ?? throw new MissingManifestResourceException(sID);
            }
            catch (Exception ex)
            {
                _trace.LogException(ex, false);
                _trace.LogError("No String: " + sID);
                res = "Unknown";
            }
            return res;
        }

        public string GetString(string sID)
        {
            return Get(sID);
        }
    }
}
