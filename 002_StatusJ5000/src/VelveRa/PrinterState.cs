using System.Net.Sockets;
using Ionic.Zip;
using System.Windows.Forms;

namespace VelveRa
{
    public enum PrinterState
    {
        Connected,
        Offline
    }
}
