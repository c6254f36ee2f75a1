/*
 * Shows a status snapshot of the printer held by the LX2000 singleton. Loading the form clicks
 * Refresh, whose handler sets the labels to "?", repaints, polls the printer with retries, then
 * fills the labels from the fetched status or shows "No Status". The rawPrinterStatus flag decides
 * whether the printer status line and the offset labels appear.
 */
#region

using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using VelveRa;
using Utils;

#endregion

namespace StatusJ5000
{
    public partial class FormPrinterDetails : Form
    {
        public FormPrinterDetails(bool rawPrinterStatus)
        {
            this._lx2000 = LX2000.Instance;
            InitializeComponent();
            _rawPrinterStatus = rawPrinterStatus;

            // This runs after InitializeComponent, so the printer name is prefixed to the designer
            // title "Printer Details".
            Text = _lx2000.PrinterName + " " + Text;

        }

        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
            ClearStatusStrings();
            // Repaints now so the "?" placeholders show while the status call below blocks the UI
            // thread.
            Refresh();
            Cursor = Cursors.WaitCursor;
            if (_lx2000.GetStatusWithRetry(_lx2000.PrinterName))
                UpdateStatusStrings();
            else
                labelXSystemStatusString.Text = "No Status";
            Cursor = Cursors.Default;
        }

        private void UpdateStatusStrings()
        {
            labelXPrinterStatusString.Text = _rawPrinterStatus ? _lx2000.PrinterStatus : "";
            // With an empty status string, the caption is blanked too, and nothing here restores
            // it later.
            if (String.IsNullOrEmpty(labelXPrinterStatusString.Text))
                labelXPrinterStatus.Text = "";
            labelXSystemStatusString.Text = _lx2000.TorlafenStatus.SystemStatus.ToString();
            // ErrorFlag prints as four hex digits and ErrFlagTwo as two, so 0x1A gives "0x001A"
            // and "0x1A" respectively.
            labelXSystemErrorString.Text = String.Format("0x{0:X4} {1} Error2: 0x{2:X2} {3}", 
                _lx2000.TorlafenStatus.ErrorFlag, _lx2000.CurrentTorlafenError.ToString(),
                _lx2000.TorlafenStatus.ErrFlagTwo, _lx2000.CurrentTorlafenError2.ToString());
            labelXPaperStatusString.Text = _lx2000.PaperInPrinter ? "Paper In" : "Paper Out";
            labelXLoopMinString.Text = _lx2000.TorlafenStatus.LoopCalMin.ToString();
            labelXLoopMidString.Text = _lx2000.TorlafenStatus.LoopCalMid.ToString();
            labelXLoopMaxString.Text = _lx2000.TorlafenStatus.LoopCalMax.ToString();
            // Reads the first four bytes of TorlafenSerialNumber as an unsigned integer in the
            // machine's byte order.
            labelXSerialNumberString.Text = _lx2000.HpSerialNumber + ", " +
                                            BitConverter.ToUInt32(_lx2000.TorlafenStatus.TorlafenSerialNumber, 0);
            labelXIPAddressString.Text = _lx2000.IP_Address.Contains("http:")
                ? _lx2000.IP_Address.Substring(7, _lx2000.IP_Address.Length - 7)
                : "";

            // The chained assignment shows or hides both offset labels together.
            labelXFactoryOffsetValues.Visible = labelXOffsetValues.Visible = _rawPrinterStatus;
            if (labelXFactoryOffsetValues.Visible)
                UpdateFactoryOffsets();

        }

        private void UpdateFactoryOffsets()
        {
            // Each value is byte-swapped before display, so a stored 0x3412 shows as 0x1234
            // (4660).
            ushort tofDistance = Endian.SwapUInt16(_lx2000.TorlafenStatus.TofDistance);
            ushort presentDistance = Endian.SwapUInt16(_lx2000.TorlafenStatus.PresentDistance);
            ushort cutterDistance = Endian.SwapUInt16(_lx2000.TorlafenStatus.CutterDistance);
            ushort horizontalPosition = Endian.SwapUInt16(_lx2000.TorlafenStatus.HorizontalPosition);
            labelXFactoryOffsetValues.Text = String.Format("TOF: {0} Present: {1} Cut: {2} Horiz: {3}",
                                                     tofDistance, presentDistance, cutterDistance, horizontalPosition);
        }

        private void ClearStatusStrings()
        {
            labelXPrinterStatusString.Text = _rawPrinterStatus ? "?" : "";
            if (String.IsNullOrEmpty(labelXPrinterStatusString.Text))
                labelXPrinterStatus.Text = "";
            labelXSystemStatusString.Text = "?";
            labelXSystemErrorString.Text = "?";
            labelXPaperStatusString.Text = "?";
            labelXLoopMinString.Text = "?";
            labelXLoopMidString.Text = "?";
            labelXLoopMaxString.Text = "?";
            labelXSerialNumberString.Text = "?";
            labelXIPAddressString.Text = "?";
        }

        private void FormPrinterDetails_Load(object sender, EventArgs e)
        {
            // PerformClick runs the Refresh handler, so status is fetched as soon as the form
            // loads.
            buttonXRefresh.PerformClick();
        }

        private readonly LX2000 _lx2000;
        private bool _rawPrinterStatus;
    }
}
