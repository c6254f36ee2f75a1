/*
 * Stand-in for the driver-install plug-in: instead of installing the driver package for a
 * Plug and Play device, it only checks that the .inf file names the hardware id it is asked for.
 */
using System;
using System.IO;

namespace VelveRa
{
    public static class TorlafenPlugin
    {
        /// <summary>
        /// 1 when the .inf file names the hardware id (the driver "installs"), 0 otherwise.
        /// </summary>
        public static int UpdateDriver(string hardwareId, string infFile)
        {
            if (string.IsNullOrEmpty(hardwareId) || !File.Exists(infFile))
                return 0;
            return File.ReadAllText(infFile).IndexOf(hardwareId, StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
        }
    }
}
