using System;
using System.Diagnostics;
using System.IO;
using VelveRa;

namespace StatusJ5000
{
    /// <summary>
    /// Runs SWFWUpdater: hidden in quick-check mode to learn whether an update exists, or with its
    /// window to install one. The arguments are the printer's (from Updates) plus -updatelink,
    /// -swver and -language, and -quickcheck or -runafter.
    /// </summary>
    internal class ClassUpdaterST
    {
        private static readonly ClassUpdaterST MyInstance = new ClassUpdaterST();
        private readonly TracerST _trace;

        private ClassUpdaterST() { _trace = TracerST.Instance; }

        public static ClassUpdaterST Instance => MyInstance;

        /// <summary>
        /// False when the check itself failed (the updater's exit code is Unknown, or it did not end).
        /// </summary>
        public bool IsUpdateAvailable(string cmdLine, string updaterPath, string currentVersion, string updateLink, out bool fUpdateAvailable, out bool fMandatory)
        {
            fUpdateAvailable = false;
            fMandatory = false;

            Process updater = StartUpdater(updaterPath, string.Format("{0} {1} -quickcheck", cmdLine, CommonArguments(currentVersion, updateLink)));
            if (!updater.WaitForExit(120000))
            {
                _trace.LogError("Updater quick check timed out");
                updater.Kill();
                return false;
            }

            UpdateCode code = (UpdateCode)updater.ExitCode;
            _trace.LogMsg("Updater quick check: " + code);
            fUpdateAvailable = code == UpdateCode.UpdateNoReboot || code == UpdateCode.UpdateRebootRequired;
            fMandatory = code == UpdateCode.UpdateRebootRequired;
            return code == UpdateCode.NoUpdate || fUpdateAvailable;
        }

        public bool StartUpdate(string cmdLine, string updaterPath, string currentVersion, string updateLink, string runAfterPath)
        {
            try
            {
                StartUpdater(updaterPath, string.Format("{0} {1} -runafter\"{2}\"", cmdLine, CommonArguments(currentVersion, updateLink), runAfterPath));
                return true;
            }
            catch (Exception ex)
            {
                _trace.LogException(ex, false);
                return false;
            }
        }

        private static string CommonArguments(string currentVersion, string updateLink)
        {
            return string.Format("-updatelink{0} -swver{1} -language{2}", updateLink, currentVersion, Properties.Settings.Default.Language);
        }

        private Process StartUpdater(string updaterPath, string arguments)
        {
            _trace.LogMsg("Starting " + updaterPath + " " + arguments);
            // The path is built with backslashes; where those are not separators the runtime
            // would not find the updater's own folder
            return Process.Start(updaterPath.Replace('\\', Path.DirectorySeparatorChar), arguments);
        }
    }
}
