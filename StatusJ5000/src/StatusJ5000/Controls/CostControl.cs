/*
 * Estimates the ink cost per label for the printer's last job, and how many more labels each
 * cartridge could print. When the control becomes visible or Refresh is clicked,
 * CalculatingCostAsync loads the strings and saved cartridge prices and clears the display. On a
 * worker thread it then reads the printer's total page count, stores the job's page count in
 * settings, and turns the job's per-color drop counts into costs and remaining-label counts kept
 * in fields. UpdateUI then renders those fields after the await. The print and save buttons
 * capture the control's on-screen pixels as a JPEG image.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using VelveRa;
using StatusJ5000.Properties;
using Timer = System.Windows.Forms.Timer;
using DevComponents.Editors;

namespace StatusJ5000.Controls
{
    public class CostControl : UserControl
    {
        // Keep all dropcount math in a 1000 scale to avoid decimal point math
        private const long CyanMaxDropCount = 3188571429;           // 3,188,571.4286 - changed value 2/8/2016
        private const long MagentaMaxDropCount = 3351428571;        // 3,351,428.5714 - changed value 2/8/2016
        private const long YellowMaxDropCount = 3394285714;         // 3,394,285.7143 - changed value 2/8/2016
        private const long BlackMaxDropCount = 5476666667;          // 5,476,666.6667 - changed value 2/8/2016

        private TracerST _trace;
        private readonly StringHandlerST _myString;
        private LX2000 _lx2000;
        private uint _currentTotalPageCount;
        private Settings _appSettings;
        /// <summary>
        /// Per-label cost for each color, rounded to three decimals by Calculate; _totalCost is the
        /// sum of the four rounded values, not the rounding of an unrounded sum.
        /// </summary>
        private decimal _cyanCost;
        private decimal _magentaCost;
        private decimal _yellowCost;
        private decimal _blackCost;
        private decimal _totalCost;
        /// <summary>
        /// Whole labels each cartridge could still print at the last job's rate, floored by
        /// CalculateLabelsRemaining; a color with zero drops keeps its previous value.
        /// </summary>
        private decimal _cyanLabelsRemain;
        private decimal _magentaLabelsRemain;
        private decimal _yellowLabelsRemain;
        private decimal _blackLabelsRemain;
        /// <summary>
        /// Set by StartPrint and read by printDoc_PrintPage, so the stream must stay open until
        /// printDocument1.Print returns.
        /// </summary>
        private System.IO.Stream _streamToPrint;
        private string _streamType;
        /// <summary>
        /// Created empty in the constructor so UpdateUI can test MagentaJobDropCount before any
        /// calculation; Calculate replaces it with the printer's counts.
        /// </summary>
        private CartridgeDropCount _dropCounts;

        private LabelX labelXTotalPrints;
        private LabelX labelXTotalPrintCount;
        private DoubleInput doubleInputColorCost;
        private DoubleInput doubleInputBlackCost;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCartridgeCostInput;
        private LabelX labelXBlack;
        private LabelX labelXColor;
        private ButtonX buttonXRefresh;
        private LabelX labelXTotalCostPerLabel;
        private LabelX labelXCost;
        private LabelX labelXCyanCost;
        private LabelX labelXMagentaCost;
        private LabelX labelXYellowCost;
        private LabelX labelXBlackCost;
        private LabelX labelXCart2;
        private LabelX labelXCart1;
        private LabelX labelXNote;
        private ButtonX buttonXPrintQuote;
        private ButtonX buttonXSaveReport;
        private SaveFileDialog saveFileDialog1;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private LabelX labelXCopyright;
        private LabelX labelXCalculatingCostProgress;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgressCalculating;
        private LabelX labelXLabelsLastJob;
        private LabelX labelXInkCost;
        private LabelX labelXCostInfo;

        private System.ComponentModel.IContainer components = null;

        public CostControl()
        {
            _trace = TracerST.Instance;
            _myString = StringHandlerST.Instance;
            _lx2000 = LX2000.Instance;
            _appSettings = Settings.Default;
            _dropCounts = new CartridgeDropCount();
            InitializeComponent();
        }

        private void CostControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Besides localising captions, this reloads both cost inputs from saved settings, so
        /// Calculate always prices the job with the persisted cartridge costs.
        /// </summary>
        public void UpdateStrings()
        {
            buttonXRefresh.Text = _myString.Get("Refresh");
            labelXColor.Text = _myString.Get("Color");
            labelXBlack.Text = _myString.Get("Black");
            labelXTotalPrints.Text = _myString.Get("TotalPrints");
            labelXCart1.Text = @"/" + _myString.Get("Cart");
            labelXCart2.Text = @"/" + _myString.Get("Cart");
            labelXTotalPrints.Text = _myString.Get("TotalPrints");
            labelXNote.Text = _myString.Get("CartCostNote");
            labelXInkCost.Text = _myString.Get("InkCost");
            groupPanelCartridgeCostInput.Text = _myString.Get("CartridgeCost");
            doubleInputBlackCost.Value = _appSettings.BlackCartridgeCost;
            doubleInputColorCost.Value = _appSettings.ColorCartridgeCost;
        }

        /// <summary>
        /// Shows results only when the printer's total page count has grown past the saved last
        /// total and magenta drops are non-zero; magenta stands as the marker that job drop counts
        /// exist. Otherwise it logs which condition failed and shows the estimate message instead.
        /// </summary>
        private void UpdateUI()
        {
            
            labelXTotalPrintCount.Text = _currentTotalPageCount.ToString();

            if (_currentTotalPageCount > _appSettings.LastTotalPageCount && _dropCounts.MagentaJobDropCount > 0)
            {
                labelXTotalCostPerLabel.Text = _myString.Get("File") + " " + _appSettings.LastPrintJobName;
                labelXCost.Text = $"{_myString.Get("EstimatedCost")} {_totalCost:F3} {_myString.Get("PerLabel")}";
                labelXCyanCost.Text = $"{_myString.Get("CyanCost")}: {_cyanCost:F3}, {_cyanLabelsRemain:F0} {_myString.Get("LabelsRemain")}";
                labelXMagentaCost.Text = $"{_myString.Get("MagentaCost")}: {_magentaCost:F3}, {_magentaLabelsRemain:F0} {_myString.Get("LabelsRemain")}";
                labelXYellowCost.Text = $"{_myString.Get("YellowCost")}: {_yellowCost:F3}, {_yellowLabelsRemain:F0} {_myString.Get("LabelsRemain")}";
                labelXBlackCost.Text = $"{_myString.Get("BlackCost")}: {_blackCost:F3}, {_blackLabelsRemain:F0} {_myString.Get("LabelsRemain")}";
                labelXLabelsLastJob.Text = _myString.Get("TotalLabelsLastJob") + " " + _appSettings.LastJobPageCount;
                labelXInkCost.Text = _myString.Get("InkCost");
                
                // The individual cost labels are hidden, and their text is combined into one
                // markup block in labelXCostInfo, which is what the user sees.
                labelXBlackCost.Visible = labelXTotalCostPerLabel.Visible = labelXCyanCost.Visible = labelXMagentaCost.Visible = labelXYellowCost.Visible = false;

                labelXCostInfo.Text = "<b>" + labelXTotalCostPerLabel.Text + "<br/><br/>" + labelXInkCost.Text + "</b>" + 
                    "<br/>" + labelXCyanCost.Text +
                    "<br/>" + labelXMagentaCost.Text +
                    "<br/>" + labelXYellowCost.Text +
                    "<br/>" + labelXBlackCost.Text + "<br/><br/>" + labelXLabelsLastJob.Text;
            }
            else
            {
                if(!(_currentTotalPageCount > _appSettings.LastTotalPageCount))
                    _trace.LogError("Problem with the total page counts");
                if(_dropCounts.MagentaJobDropCount == 0)
                    _trace.LogError("Drop Counts 0");

                labelXTotalCostPerLabel.Text = _myString.Get("LabelEstimateMsg");
                labelXTotalCostPerLabel.Visible = false;
                labelXCostInfo.Text = "<b>" + labelXTotalCostPerLabel.Text + "</b>";

                labelXCost.Text = "";
            }
            
        }

        /// <summary>
        /// Clears every result label and starts the spinner, so stale figures from a previous run
        /// are not shown while the worker thread computes.
        /// </summary>
        private void UpdateUICalculating()
        {
            circularProgressCalculating.IsRunning = true;
            circularProgressCalculating.Visible = true;

            labelXTotalPrintCount.Text = _currentTotalPageCount.ToString();
            labelXTotalCostPerLabel.Text = "";
            labelXCostInfo.Text = "";

            labelXCalculatingCostProgress.Text = _myString.Get("CalculatingCost");
            labelXCalculatingCostProgress.Visible = true;

            labelXCost.Text = "";
            labelXCyanCost.Text = "";
            labelXMagentaCost.Text = "";
            labelXYellowCost.Text = "";
            labelXBlackCost.Text = "";
            labelXLabelsLastJob.Text = "";
            labelXInkCost.Text = "";
        }

        /// <summary>
        /// Runs on the worker thread. When the counter has grown, the job's page count is the
        /// difference. For example, a saved last total of 1,200 and a current total of 1,250 give
        /// 50 labels. This control reads LastTotalPageCount but writes only CurrentTotalPageCount.
        /// </summary>
        private void UpdateSavedTotalPages()
        {
            _currentTotalPageCount = _lx2000.TotalPageCount;

            if (_currentTotalPageCount > _appSettings.LastTotalPageCount)
            {
                _appSettings.LastJobPageCount = _currentTotalPageCount - _appSettings.LastTotalPageCount;
            }

            _appSettings.CurrentTotalPageCount = _currentTotalPageCount;
            _appSettings.Save();
        }

        /// <summary>
        /// Does nothing unless the page counter grew, leaving the previous cost fields in place.
        /// Magenta drops of zero also skip all pricing, even if other colors have drops.
        /// </summary>
        private void Calculate()
        {
            if (_currentTotalPageCount > _appSettings.LastTotalPageCount)
            {
                _dropCounts = _lx2000.JobDropCounts;
                if (_dropCounts.MagentaJobDropCount > 0)
                {
                    _cyanCost = CalculateInkCost(_dropCounts.CyanJobDropCount, Cartridges.Cyan);
                    _magentaCost = CalculateInkCost(_dropCounts.MagentaJobDropCount, Cartridges.Magenta);
                    _yellowCost = CalculateInkCost(_dropCounts.YellowJobDropCount, Cartridges.Yellow);
                    _blackCost = CalculateInkCost(_dropCounts.BlackJobDropCount, Cartridges.Black);

                    _cyanCost = Math.Round(_cyanCost, 3);
                    _magentaCost = Math.Round(_magentaCost, 3);
                    _yellowCost = Math.Round(_yellowCost, 3);
                    _blackCost = Math.Round(_blackCost, 3);
                    _totalCost = _cyanCost + _magentaCost + _yellowCost + _blackCost;

                    _trace.LogMsg($"JobCost Cyan: {_cyanCost:F3} Magenta: {_magentaCost:F3} Yellow: {_yellowCost:F3} Black: {_blackCost:F3}");
                    _trace.LogMsg($"Total Label Cost {(_cyanCost + _magentaCost + _yellowCost + _blackCost):F3}");
                    _trace.LogMsg($"CyanJobDropCount: {_dropCounts.CyanJobDropCount} MagentaJobDropCount: {_dropCounts.MagentaJobDropCount} YellowJobDropCount: {_dropCounts.YellowJobDropCount} BlackJobDropCount: {_dropCounts.BlackJobDropCount}");
                    // This reads TotalLabelsLastJob, which every per-label division below uses as
                    // its divisor.
                    _trace.LogMsg("Total Labels Last Job: " + TotalLabelsLastJob());

                    CalculateLabelsRemaining(_dropCounts.CyanJobDropCount, Cartridges.Cyan);
                    CalculateLabelsRemaining(_dropCounts.MagentaJobDropCount, Cartridges.Magenta);
                    CalculateLabelsRemaining(_dropCounts.YellowJobDropCount, Cartridges.Yellow);
                    CalculateLabelsRemaining(_dropCounts.BlackJobDropCount, Cartridges.Black);
                }
            }
        }

        /// <summary>
        /// Returns 1 instead of 0 so the per-label divisions in CalculateInkCost and
        /// CalculateLabelsRemaining never divide by zero.
        /// </summary>
        private uint TotalLabelsLastJob()
        {
            return _appSettings.LastJobPageCount == 0 ? 1 : _appSettings.LastJobPageCount;
        }

        /// <summary>
        /// async void is needed for an event handler; an exception thrown inside
        /// CalculatingCostAsync surfaces on the UI thread rather than to a caller.
        /// </summary>
        private async void buttonXRefresh_Click(object sender, EventArgs e)
        {
            await CalculatingCostAsync();
        }

        /// <summary>
        /// Chooses both the capacity constant and the price input: Black uses the black cartridge
        /// cost, and the other three share the color cost.
        /// </summary>
        enum Cartridges
        {
            Cyan = 0,
            Magenta = 1,
            Yellow = 2,
            Black = 3
        };

        /// <summary>
        /// Cost = used fraction of a cartridge per label × cartridge price. The 100M multiply and
        /// divide cancel out. For example, 3,188,571 cyan drops over 100 labels give about 0.01 of
        /// a cartridge per label, which at 28.95 is about 0.29. Zero drops return 0 before any
        /// division.
        /// </summary>
        private decimal CalculateInkCost(long dropCount, Cartridges cartridge)
        {
            if (dropCount == 0)
                return 0M;
            #region cartridge. switch
            switch (cartridge)
            {
                case Cartridges.Cyan:
                    var c = 100M * ((decimal)dropCount * 1000 / CyanMaxDropCount / TotalLabelsLastJob());
                    return c * (decimal)doubleInputColorCost.Value / 100M;

                case Cartridges.Magenta:
                    var m = 100M * ((decimal)dropCount * 1000 / MagentaMaxDropCount / TotalLabelsLastJob());
                    return m * (decimal)doubleInputColorCost.Value / 100M;

                case Cartridges.Yellow:
                    var y = 100M * ((decimal)dropCount * 1000 / YellowMaxDropCount / TotalLabelsLastJob());
                    return y * (decimal)doubleInputColorCost.Value / 100M;

                case Cartridges.Black:
                    var b = 100M * ((decimal)dropCount * 1000 / BlackMaxDropCount / TotalLabelsLastJob());
                    return b * (decimal)doubleInputBlackCost.Value / 100M;
            }
            #endregion cartridge. switch
            return 0.0M;
        }

        /// <summary>
        /// Remaining labels = capacity / (scaled drops per label), floored to a whole label. With
        /// 3,188,571 cyan drops over 100 labels, 3,188,571,429 / 31,885,710 ≈ 100.00001, which
        /// floors to 100. Zero drops return early to avoid dividing by zero.
        /// </summary>
        private void CalculateLabelsRemaining(long dropCount, Cartridges cartridge)
        {
            if (dropCount == 0)
                return;
            #region cartridge. switch
            switch (cartridge)
            {
                case Cartridges.Cyan:
                    var c = CyanMaxDropCount / ((decimal)dropCount * 1000 / TotalLabelsLastJob());
                    _trace.LogMsg($"Labels Remain Cyan: {c:F2}");
                    _cyanLabelsRemain = Math.Floor(c);
                    break;
                 
                case Cartridges.Magenta:
                    var m = MagentaMaxDropCount / ((decimal)dropCount * 1000 / TotalLabelsLastJob());
                    _trace.LogMsg($"Labels Remain Magenta: {m:F2}");
                    _magentaLabelsRemain = Math.Floor(m);
                    break;
                 
                case Cartridges.Yellow:
                    var y = YellowMaxDropCount / ((decimal)dropCount * 1000 / TotalLabelsLastJob());
                    _trace.LogMsg($"Labels Remain Yellow: {y:F2}");
                    _yellowLabelsRemain = Math.Floor(y);
                    break;

                case Cartridges.Black:
                    var b = BlackMaxDropCount / ((decimal)dropCount * 1000 / TotalLabelsLastJob());
                    _trace.LogMsg($"Labels Remain Black: {b:F2}");
                    _blackLabelsRemain = Math.Floor(b);
                    break;
            }
            #endregion cartridge. switch
        }

        /// <summary>
        /// The cast requires this control to sit exactly three parent levels below FormMain, or it
        /// throws InvalidCastException. The capture copies the window's current on-screen pixels,
        /// so anything covering the control is captured too.
        /// </summary>
        private void buttonXPrintQuote_Click(object sender, EventArgs e)
        {
            Graphics g = CreateGraphics();
            FormMain fm = (FormMain)Parent.Parent.Parent;
            Image myImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, g);
            Graphics gr = Graphics.FromImage(myImage);
            IntPtr dc1 = g.GetHdc();
            IntPtr dc2 = gr.GetHdc();
            // Device contexts from GetHdc must be released before the Graphics objects are
            // disposed, which is the order the following lines keep.
            BitBlt(dc2, 0, 0, ClientRectangle.Width, ClientRectangle.Height, dc1, 0, 0, 13369376);
            g.ReleaseHdc(dc1);
            gr.ReleaseHdc(dc2);
            gr.Dispose();
            g.Dispose();
            string fileName = System.IO.Path.GetTempPath() + @"TorlafenQuote.jpg";
            myImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            myImage.Dispose();
            // The file stays open through StartPrint, because Print runs synchronously and each
            // page reads the image from this stream; the file is deleted only after the stream is
            // closed.
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                StartPrint(fs, "Image");
                fs.Close();
            }
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
        }

        // This imports the BitBlt function from GDI32.DLL
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
        int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc,
        System.Int32 dwRop);

        /// <summary>
        /// Captures the control the same way as the print button. The proposed file name is the
        /// last job name without its extension plus "_Quote.jpg", and the image is written only if
        /// the user confirms the dialog.
        /// </summary>
        private void buttonXSaveReport_Click(object sender, EventArgs e)
        {
            FormMain fm = (FormMain)Parent.Parent.Parent;
                        
            Graphics g = CreateGraphics();
            Image myImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, g);
            Graphics gr = Graphics.FromImage(myImage);
            IntPtr dc1 = g.GetHdc();
            IntPtr dc2 = gr.GetHdc();

            BitBlt(dc2, 0, 0, ClientRectangle.Width, ClientRectangle.Height, dc1, 0, 0, 13369376);

            g.ReleaseHdc(dc1);
            gr.ReleaseHdc(dc2);
            gr.Dispose();
            g.Dispose();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string cutJobName = System.IO.Path.GetFileNameWithoutExtension(_appSettings.LastPrintJobName);

            saveFileDialog.Filter = @"jpg files|*.jpg";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            
            saveFileDialog.FileName = cutJobName +"_Quote.jpg";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                myImage.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            myImage.Dispose();
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// If the image is wider than the printable area, it is drawn at the page origin scaled to
        /// that width, keeping its aspect ratio. Otherwise it is scaled to the margin width at the
        /// margin origin, so a smaller image is enlarged. For example, 600×400 pixels with a
        /// 650-wide margin gives a height of 400*650/600 = 433 after integer division.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Image i = Image.FromStream(_streamToPrint);
            RectangleF printableArea = e.PageSettings.PrintableArea;
            int left = e.MarginBounds.X;
            int top = e.MarginBounds.Y;
            int newWidth = i.Width;
            int newHeight = i.Height;
            if (printableArea.Width < i.Width)
            {
                float w = printableArea.Width;
                float h = ((i.Height * w) / i.Width);
                e.Graphics.DrawImage(i, 0, 0, w, h);
            }
            else
            {
                newWidth = (e.MarginBounds.Width);
                newHeight = i.Height * e.MarginBounds.Width / i.Width;
                Rectangle destRect = new Rectangle(left, top, newWidth, newHeight);
                e.Graphics.DrawImage(i, destRect, 0, 0, i.Width, i.Height, GraphicsUnit.Pixel);
            }
            i.Dispose();
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription, so repeated calls do
        /// not print each page more than once.
        /// </summary>
        public void StartPrint(System.IO.Stream streamToPrint, string streamType)
        {
            printDocument1.PrintPage -= new PrintPageEventHandler(printDoc_PrintPage);
            printDocument1.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            _streamToPrint = streamToPrint;
            _streamType = streamType;

            PrintDialog pd = new PrintDialog();
            pd.AllowSomePages = true;
            pd.ShowHelp = true;
            pd.Document = printDocument1;
            DialogResult result = pd.ShowDialog();
            if (result == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Recalculates every time the control becomes visible, skipping the designer, where the
        /// printer singleton and settings would be used.
        /// </summary>
        private async void CostControl_VisibleChanged(object sender, EventArgs e)
        {
            if(Visible && !DesignMode)
            {
                await CalculatingCostAsync();
            }
        }

        /// <summary>
        /// Order matters. Strings and cost inputs are loaded first, the display is cleared, and the
        /// counter read and calculation run on a thread-pool thread. The spinner and UpdateUI run
        /// after the await, which resumes on the UI thread.
        /// </summary>
        private async Task CalculatingCostAsync()
        {
            UpdateStrings();
            UpdateUICalculating();

            await Task.Run(() =>
            {
                UpdateSavedTotalPages();
                Calculate();
            });

            circularProgressCalculating.IsRunning = false;
            circularProgressCalculating.Visible = false;
            labelXCalculatingCostProgress.Visible = false;
            UpdateUI();
            
        }

        /// <summary>
        /// Persists each edit immediately, so the next UpdateStrings reload returns the value the
        /// user entered.
        /// </summary>
        private void doubleInputColorCost_ValueChanged(object sender, EventArgs e)
        {
            _appSettings.ColorCartridgeCost = doubleInputColorCost.Value;
            _appSettings.Save();
        }

       

        private void doubleInputBlackCost_ValueChanged(object sender, EventArgs e)
        {
            _appSettings.BlackCartridgeCost = doubleInputBlackCost.Value;
            _appSettings.Save();
        }

        /// <summary>
        /// Disposes designer-created components before the base control cleans up its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both cost inputs are limited to 0–500, with defaults that UpdateStrings
        /// overwrites from settings. It also wires the Load, VisibleChanged, button click and
        /// value-changed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostControl));
            this.labelXTotalPrints = new DevComponents.DotNetBar.LabelX();
            this.labelXTotalPrintCount = new DevComponents.DotNetBar.LabelX();
            this.doubleInputColorCost = new DevComponents.Editors.DoubleInput();
            this.doubleInputBlackCost = new DevComponents.Editors.DoubleInput();
            this.groupPanelCartridgeCostInput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelXCart2 = new DevComponents.DotNetBar.LabelX();
            this.labelXCart1 = new DevComponents.DotNetBar.LabelX();
            this.labelXBlack = new DevComponents.DotNetBar.LabelX();
            this.labelXColor = new DevComponents.DotNetBar.LabelX();
            this.buttonXRefresh = new DevComponents.DotNetBar.ButtonX();
            this.labelXTotalCostPerLabel = new DevComponents.DotNetBar.LabelX();
            this.labelXCost = new DevComponents.DotNetBar.LabelX();
            this.labelXCyanCost = new DevComponents.DotNetBar.LabelX();
            this.labelXMagentaCost = new DevComponents.DotNetBar.LabelX();
            this.labelXYellowCost = new DevComponents.DotNetBar.LabelX();
            this.labelXBlackCost = new DevComponents.DotNetBar.LabelX();
            this.labelXNote = new DevComponents.DotNetBar.LabelX();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.labelXCopyright = new DevComponents.DotNetBar.LabelX();
            this.labelXCalculatingCostProgress = new DevComponents.DotNetBar.LabelX();
            this.circularProgressCalculating = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelXLabelsLastJob = new DevComponents.DotNetBar.LabelX();
            this.buttonXPrintQuote = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSaveReport = new DevComponents.DotNetBar.ButtonX();
            this.labelXInkCost = new DevComponents.DotNetBar.LabelX();
            this.labelXCostInfo = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackCost)).BeginInit();
            this.groupPanelCartridgeCostInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelXTotalPrints
            // 
            this.labelXTotalPrints.BackColor = System.Drawing.Color.White;
            this.labelXTotalPrints.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalPrints.ForeColor = System.Drawing.Color.Black;
            this.labelXTotalPrints.Location = new System.Drawing.Point(355, 226);
            this.labelXTotalPrints.Name = "labelXTotalPrints";
            this.labelXTotalPrints.Size = new System.Drawing.Size(216, 19);
            this.labelXTotalPrints.TabIndex = 0;
            this.labelXTotalPrints.Text = "Total Prints:";
            this.labelXTotalPrints.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXTotalPrintCount
            // 
            this.labelXTotalPrintCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalPrintCount.ForeColor = System.Drawing.Color.Black;
            this.labelXTotalPrintCount.Location = new System.Drawing.Point(578, 225);
            this.labelXTotalPrintCount.Name = "labelXTotalPrintCount";
            this.labelXTotalPrintCount.Size = new System.Drawing.Size(75, 20);
            this.labelXTotalPrintCount.TabIndex = 1;
            this.labelXTotalPrintCount.Text = "0";
            // 
            // doubleInputColorCost
            // 
            this.doubleInputColorCost.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.doubleInputColorCost.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputColorCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputColorCost.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            this.doubleInputColorCost.ButtonFreeText.Checked = true;
            this.doubleInputColorCost.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputColorCost.ForeColor = System.Drawing.Color.Black;
            this.doubleInputColorCost.FreeTextEntryMode = true;
            this.doubleInputColorCost.Increment = 1D;
            this.doubleInputColorCost.Location = new System.Drawing.Point(89, 13);
            this.doubleInputColorCost.MaxValue = 500D;
            this.doubleInputColorCost.MinValue = 0D;
            this.doubleInputColorCost.Name = "doubleInputColorCost";
            this.doubleInputColorCost.ShowUpDown = true;
            this.doubleInputColorCost.Size = new System.Drawing.Size(80, 22);
            this.doubleInputColorCost.TabIndex = 2;
            this.doubleInputColorCost.Value = 28.95D;
            this.doubleInputColorCost.ValueChanged += new System.EventHandler(this.doubleInputColorCost_ValueChanged);
            // 
            // doubleInputBlackCost
            // 
            this.doubleInputBlackCost.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.doubleInputBlackCost.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBlackCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBlackCost.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            this.doubleInputBlackCost.ButtonFreeText.Checked = true;
            this.doubleInputBlackCost.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBlackCost.ForeColor = System.Drawing.Color.Black;
            this.doubleInputBlackCost.FreeTextEntryMode = true;
            this.doubleInputBlackCost.Increment = 1D;
            this.doubleInputBlackCost.Location = new System.Drawing.Point(89, 56);
            this.doubleInputBlackCost.MaxValue = 500D;
            this.doubleInputBlackCost.MinValue = 0D;
            this.doubleInputBlackCost.Name = "doubleInputBlackCost";
            this.doubleInputBlackCost.ShowUpDown = true;
            this.doubleInputBlackCost.Size = new System.Drawing.Size(80, 22);
            this.doubleInputBlackCost.TabIndex = 3;
            this.doubleInputBlackCost.Value = 54.95D;
            this.doubleInputBlackCost.ValueChanged += new System.EventHandler(this.doubleInputBlackCost_ValueChanged);
            // 
            // groupPanelCartridgeCostInput
            // 
            this.groupPanelCartridgeCostInput.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.groupPanelCartridgeCostInput.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCartridgeCostInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCartridgeCostInput.Controls.Add(this.labelXCart2);
            this.groupPanelCartridgeCostInput.Controls.Add(this.labelXCart1);
            this.groupPanelCartridgeCostInput.Controls.Add(this.labelXBlack);
            this.groupPanelCartridgeCostInput.Controls.Add(this.labelXColor);
            this.groupPanelCartridgeCostInput.Controls.Add(this.doubleInputColorCost);
            this.groupPanelCartridgeCostInput.Controls.Add(this.doubleInputBlackCost);
            this.groupPanelCartridgeCostInput.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCartridgeCostInput.Location = new System.Drawing.Point(418, 29);
            this.groupPanelCartridgeCostInput.Name = "groupPanelCartridgeCostInput";
            this.groupPanelCartridgeCostInput.Size = new System.Drawing.Size(241, 119);
            this.groupPanelCartridgeCostInput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelCartridgeCostInput.Style.BackColorGradientAngle = 90;
            this.groupPanelCartridgeCostInput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelCartridgeCostInput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCartridgeCostInput.Style.BorderBottomWidth = 1;
            this.groupPanelCartridgeCostInput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelCartridgeCostInput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCartridgeCostInput.Style.BorderLeftWidth = 1;
            this.groupPanelCartridgeCostInput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCartridgeCostInput.Style.BorderRightWidth = 1;
            this.groupPanelCartridgeCostInput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCartridgeCostInput.Style.BorderTopWidth = 1;
            this.groupPanelCartridgeCostInput.Style.CornerDiameter = 4;
            this.groupPanelCartridgeCostInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelCartridgeCostInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelCartridgeCostInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelCartridgeCostInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelCartridgeCostInput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCartridgeCostInput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCartridgeCostInput.TabIndex = 4;
            this.groupPanelCartridgeCostInput.Text = "Cartridge Cost";
            // 
            // labelXCart2
            // 
            this.labelXCart2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCart2.Location = new System.Drawing.Point(175, 51);
            this.labelXCart2.Name = "labelXCart2";
            this.labelXCart2.Size = new System.Drawing.Size(56, 31);
            this.labelXCart2.TabIndex = 7;
            this.labelXCart2.Text = "/Cart";
            this.labelXCart2.WordWrap = true;
            // 
            // labelXCart1
            // 
            this.labelXCart1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCart1.Location = new System.Drawing.Point(175, 8);
            this.labelXCart1.Name = "labelXCart1";
            this.labelXCart1.Size = new System.Drawing.Size(56, 31);
            this.labelXCart1.TabIndex = 6;
            this.labelXCart1.Text = "/Cart";
            this.labelXCart1.WordWrap = true;
            // 
            // labelXBlack
            // 
            this.labelXBlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlack.Location = new System.Drawing.Point(7, 51);
            this.labelXBlack.Name = "labelXBlack";
            this.labelXBlack.Size = new System.Drawing.Size(76, 31);
            this.labelXBlack.TabIndex = 5;
            this.labelXBlack.Text = "Black";
            this.labelXBlack.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXBlack.WordWrap = true;
            // 
            // labelXColor
            // 
            this.labelXColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXColor.Location = new System.Drawing.Point(7, 8);
            this.labelXColor.Name = "labelXColor";
            this.labelXColor.Size = new System.Drawing.Size(76, 31);
            this.labelXColor.TabIndex = 4;
            this.labelXColor.Text = "Color";
            this.labelXColor.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXColor.WordWrap = true;
            // 
            // buttonXRefresh
            // 
            this.buttonXRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXRefresh.FocusCuesEnabled = false;
            this.buttonXRefresh.Location = new System.Drawing.Point(418, 157);
            this.buttonXRefresh.Name = "buttonXRefresh";
            this.buttonXRefresh.Size = new System.Drawing.Size(104, 37);
            this.buttonXRefresh.TabIndex = 5;
            this.buttonXRefresh.Text = "Refresh";
            this.buttonXRefresh.Click += new System.EventHandler(this.buttonXRefresh_Click);
            // 
            // labelXTotalCostPerLabel
            // 
            this.labelXTotalCostPerLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalCostPerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTotalCostPerLabel.ForeColor = System.Drawing.Color.Black;
            this.labelXTotalCostPerLabel.Location = new System.Drawing.Point(3, 2);
            this.labelXTotalCostPerLabel.Name = "labelXTotalCostPerLabel";
            this.labelXTotalCostPerLabel.Size = new System.Drawing.Size(637, 63);
            this.labelXTotalCostPerLabel.TabIndex = 6;
            this.labelXTotalCostPerLabel.Text = "Total cost per label for job";
            this.labelXTotalCostPerLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXTotalCostPerLabel.WordWrap = true;
            // 
            // labelXCost
            // 
            this.labelXCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCost.ForeColor = System.Drawing.Color.Black;
            this.labelXCost.Location = new System.Drawing.Point(3, 163);
            this.labelXCost.Name = "labelXCost";
            this.labelXCost.Size = new System.Drawing.Size(404, 36);
            this.labelXCost.TabIndex = 7;
            this.labelXCost.Text = ".00";
            // 
            // labelXCyanCost
            // 
            this.labelXCyanCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCyanCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCyanCost.ForeColor = System.Drawing.Color.Black;
            this.labelXCyanCost.Location = new System.Drawing.Point(14, 54);
            this.labelXCyanCost.Name = "labelXCyanCost";
            this.labelXCyanCost.Size = new System.Drawing.Size(393, 23);
            this.labelXCyanCost.TabIndex = 8;
            this.labelXCyanCost.Text = "Cyan Cost";
            this.labelXCyanCost.WordWrap = true;
            // 
            // labelXMagentaCost
            // 
            this.labelXMagentaCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMagentaCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMagentaCost.ForeColor = System.Drawing.Color.Black;
            this.labelXMagentaCost.Location = new System.Drawing.Point(14, 74);
            this.labelXMagentaCost.Name = "labelXMagentaCost";
            this.labelXMagentaCost.Size = new System.Drawing.Size(393, 30);
            this.labelXMagentaCost.TabIndex = 9;
            this.labelXMagentaCost.Text = "Magenta Cost";
            this.labelXMagentaCost.WordWrap = true;
            // 
            // labelXYellowCost
            // 
            this.labelXYellowCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXYellowCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXYellowCost.ForeColor = System.Drawing.Color.Black;
            this.labelXYellowCost.Location = new System.Drawing.Point(14, 102);
            this.labelXYellowCost.Name = "labelXYellowCost";
            this.labelXYellowCost.Size = new System.Drawing.Size(393, 23);
            this.labelXYellowCost.TabIndex = 10;
            this.labelXYellowCost.Text = "Yellow Cost";
            this.labelXYellowCost.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXYellowCost.WordWrap = true;
            // 
            // labelXBlackCost
            // 
            this.labelXBlackCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlackCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXBlackCost.ForeColor = System.Drawing.Color.Black;
            this.labelXBlackCost.Location = new System.Drawing.Point(14, 125);
            this.labelXBlackCost.Name = "labelXBlackCost";
            this.labelXBlackCost.Size = new System.Drawing.Size(393, 23);
            this.labelXBlackCost.TabIndex = 11;
            this.labelXBlackCost.Text = "Black Cost";
            this.labelXBlackCost.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXBlackCost.WordWrap = true;
            // 
            // labelXNote
            // 
            this.labelXNote.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelXNote.BackColor = System.Drawing.Color.Transparent;
            this.labelXNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXNote.ForeColor = System.Drawing.Color.Red;
            this.labelXNote.Location = new System.Drawing.Point(3, 196);
            this.labelXNote.Name = "labelXNote";
            this.labelXNote.Size = new System.Drawing.Size(595, 40);
            this.labelXNote.TabIndex = 36;
            this.labelXNote.Text = "NOTE: You must print at least 10 labels to get an accurate cost estimate.";
            this.labelXNote.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXNote.WordWrap = true;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // labelXCopyright
            // 
            this.labelXCopyright.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelXCopyright.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCopyright.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelXCopyright.Location = new System.Drawing.Point(3, 233);
            this.labelXCopyright.Name = "labelXCopyright";
            this.labelXCopyright.Size = new System.Drawing.Size(390, 21);
            this.labelXCopyright.TabIndex = 39;
            this.labelXCopyright.Text = "© 2015 Torlafen Technology, Inc. All rights reserved.";
            this.labelXCopyright.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXCopyright.WordWrap = true;
            // 
            // labelXCalculatingCostProgress
            // 
            this.labelXCalculatingCostProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCalculatingCostProgress.ForeColor = System.Drawing.Color.Black;
            this.labelXCalculatingCostProgress.Location = new System.Drawing.Point(30, 124);
            this.labelXCalculatingCostProgress.Name = "labelXCalculatingCostProgress";
            this.labelXCalculatingCostProgress.Size = new System.Drawing.Size(237, 23);
            this.labelXCalculatingCostProgress.TabIndex = 41;
            this.labelXCalculatingCostProgress.Text = "Calculating Cost...";
            this.labelXCalculatingCostProgress.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // circularProgressCalculating
            // 
            this.circularProgressCalculating.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgressCalculating.Location = new System.Drawing.Point(79, 49);
            this.circularProgressCalculating.Name = "circularProgressCalculating";
            this.circularProgressCalculating.Size = new System.Drawing.Size(138, 76);
            this.circularProgressCalculating.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgressCalculating.TabIndex = 40;
            // 
            // labelXLabelsLastJob
            // 
            this.labelXLabelsLastJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLabelsLastJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXLabelsLastJob.ForeColor = System.Drawing.Color.Black;
            this.labelXLabelsLastJob.Location = new System.Drawing.Point(14, 141);
            this.labelXLabelsLastJob.Name = "labelXLabelsLastJob";
            this.labelXLabelsLastJob.Size = new System.Drawing.Size(393, 25);
            this.labelXLabelsLastJob.TabIndex = 42;
            this.labelXLabelsLastJob.Text = "Total Labels Last Job:";
            this.labelXLabelsLastJob.WordWrap = true;
            // 
            // buttonXPrintQuote
            // 
            this.buttonXPrintQuote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrintQuote.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonXPrintQuote.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXPrintQuote.FocusCuesEnabled = false;
            this.buttonXPrintQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPrintQuote.Image = global::StatusJ5000.Properties.Resources.Printer_Laser;
            this.buttonXPrintQuote.Location = new System.Drawing.Point(615, 192);
            this.buttonXPrintQuote.Name = "buttonXPrintQuote";
            this.buttonXPrintQuote.Size = new System.Drawing.Size(36, 28);
            this.buttonXPrintQuote.TabIndex = 37;
            this.buttonXPrintQuote.Click += new System.EventHandler(this.buttonXPrintQuote_Click);
            // 
            // buttonXSaveReport
            // 
            this.buttonXSaveReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSaveReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonXSaveReport.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXSaveReport.FocusCuesEnabled = false;
            this.buttonXSaveReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSaveReport.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSaveReport.Image")));
            this.buttonXSaveReport.Location = new System.Drawing.Point(615, 158);
            this.buttonXSaveReport.Name = "buttonXSaveReport";
            this.buttonXSaveReport.Size = new System.Drawing.Size(36, 28);
            this.buttonXSaveReport.TabIndex = 38;
            this.buttonXSaveReport.Click += new System.EventHandler(this.buttonXSaveReport_Click);
            // 
            // labelXInkCost
            // 
            this.labelXInkCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkCost.ForeColor = System.Drawing.Color.Black;
            this.labelXInkCost.Location = new System.Drawing.Point(3, 40);
            this.labelXInkCost.Name = "labelXInkCost";
            this.labelXInkCost.Size = new System.Drawing.Size(390, 23);
            this.labelXInkCost.TabIndex = 43;
            this.labelXInkCost.Text = "Ink Cost per label";
            this.labelXInkCost.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXCostInfo
            // 
            this.labelXCostInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCostInfo.ForeColor = System.Drawing.Color.Black;
            this.labelXCostInfo.Location = new System.Drawing.Point(0, 0);
            this.labelXCostInfo.Name = "labelXCostInfo";
            this.labelXCostInfo.Size = new System.Drawing.Size(415, 167);
            this.labelXCostInfo.TabIndex = 44;
            this.labelXCostInfo.WordWrap = true;
            // 
            // CostControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelXCost);
            this.Controls.Add(this.labelXTotalPrints);
            this.Controls.Add(this.labelXCopyright);
            this.Controls.Add(this.labelXCalculatingCostProgress);
            this.Controls.Add(this.circularProgressCalculating);
            this.Controls.Add(this.buttonXPrintQuote);
            this.Controls.Add(this.buttonXSaveReport);
            this.Controls.Add(this.buttonXRefresh);
            this.Controls.Add(this.groupPanelCartridgeCostInput);
            this.Controls.Add(this.labelXTotalPrintCount);
            this.Controls.Add(this.labelXNote);
            this.Controls.Add(this.labelXCostInfo);
            this.Controls.Add(this.labelXLabelsLastJob);
            this.Controls.Add(this.labelXBlackCost);
            this.Controls.Add(this.labelXMagentaCost);
            this.Controls.Add(this.labelXCyanCost);
            this.Controls.Add(this.labelXInkCost);
            this.Controls.Add(this.labelXTotalCostPerLabel);
            this.Controls.Add(this.labelXYellowCost);
            this.Name = "CostControl";
            this.Size = new System.Drawing.Size(661, 248);
            this.Load += new System.EventHandler(this.CostControl_Load);
            this.VisibleChanged += new System.EventHandler(this.CostControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackCost)).EndInit();
            this.groupPanelCartridgeCostInput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
