/*
 * Lists two printer states: Connected defaults to 0 and Offline to 1.
 */
namespace VelveRa
{
    public enum PrinterState
    {
        Connected,
        Offline
    }
}
