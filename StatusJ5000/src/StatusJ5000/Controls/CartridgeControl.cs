/*
 * Walks the user through four printer wizards: first-launch setup, printhead alignment, printhead
 * cleaning and cartridge change, each tracked by its own step field. A button click sets that
 * wizard's field to its first step and calls UpdateUI, which sends control to the first wizard
 * whose field is not Initial. Each later Next click calls UpdateUI again; the wizard's method
 * shows the current step and then moves the field on by one, wrapping to Initial after Complete.
 * Printer commands and status come from the LX2000 instance, and the long waits run with Task.Run
 * or Task.Delay so the UI thread stays responsive. Finishing first launch chains straight into
 * alignment.
 */
using DevComponents.DotNetBar;
using VelveRa;
using StatusJ5000.Properties;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace StatusJ5000.Controls
{
    public partial class CartridgeControl : UserControl
    {
        /// <summary>
        /// The member order is the wizard sequence, because UpdateFirstLaunchUI moves to the next
        /// step with ++.
        /// </summary>
        public enum FirstLaunch
        {
            Initial,
            OpenCover,
            LocateStarterCarts,
            InstallCarts,
            CloseCover,
            PrintHeadPrime,
            Complete,
        }

        /// <summary>
        /// The order is used both by ++ in UpdateAlignUI and by the &lt;= Align2 comparison in
        /// VisibilityChanged.
        /// </summary>
        public enum AlignSteps
        {
            Initial,
            Align1,
            Align2,
            Align3,
            Align4,
            Align5,
            Align6,
            Complete,
        }

        /// <summary>
        /// Clean1 runs the whole cleaning wait; Complete only restores the start screen.
        /// </summary>
        public enum CleanSteps
        {
            Initial,
            Clean1,
            Complete,
        }

        /// <summary>
        /// Change1 to Change4 are instruction screens only; no printer command is sent in this
        /// wizard.
        /// </summary>
        public enum ChangeSteps
        {
            Initial,
            Change1,
            Change2,
            Change3,
            Change4,
            Complete,
        }

        private readonly TracerST _trace;
        private readonly StringHandlerST _myString;
        private Settings _appSettings;
        private LX2000 _lx2000;
        /// <summary>
        /// These four fields hold the step to show on the next UpdateUI call, not the step on
        /// screen. A value other than Initial marks its wizard as active.
        /// </summary>
        private FirstLaunch _firstLaunch = FirstLaunch.Initial;
        private AlignSteps _alignStep = AlignSteps.Initial;
        private CleanSteps _cleanStep = CleanSteps.Initial;
        private ChangeSteps _changeStep = ChangeSteps.Initial;
        /// <summary>
        /// True from FirstLaunchSetup until alignment Complete. While it is set, the options panel
        /// stays hidden, alignment starts at Align3 and VisibilityChanged does nothing.
        /// </summary>
        private bool _initialLaunch = false;
        /// <summary>
        /// Set once the alignment command has gone out at Align2, so that Align3 does not send it
        /// again. It is cleared at Complete so the next run sends afresh.
        /// </summary>
        private bool _alignmentSent = false;
        /// <summary>
        /// These host callbacks are invoked directly. FirstLaunchTabs must be assigned before
        /// FirstLaunchSetup or alignment Complete runs, AlignmentComplete before alignment
        /// finishes, and CartridgeChanged before a change finishes.
        /// </summary>
        public FirstLaunchTabsDelegate FirstLaunchTabs;
        public AlignmentProcessed AlignmentComplete;
        public CartridgeChanged CartridgeChanged;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CartridgeControl()
        {
            // The shared instances are fetched before InitializeComponent, so the Load handler can
            // already use them.
            _myString = StringHandlerST.Instance;
            _trace = TracerST.Instance;
            _appSettings = Settings.Default;
            _lx2000 = LX2000.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// Setup string per the selected language
        /// </summary>
        public void UpdateStrings()
        {
            buttonXAlignPrinthead.Text = _myString.Get("AlignPrinthead");
            buttonXCleanPrinthead.Text = _myString.Get("CleanPrinthead");
            buttonXChangeCartridge.Text = _myString.Get("ChangeCartridge");
            buttonXNext.Text = _myString.Get("Next");
            buttonXAlignPrinthead.Tooltip = _myString.Get("AlignPrintheadTT");
            buttonXChangeCartridge.Tooltip = _myString.Get("ChangeCartridgeTT");
            buttonXCleanPrinthead.Tooltip = _myString.Get("CleanPrintheadTT");
            // The instruction labels are cleared rather than translated, because each wizard step
            // writes its own text into them.
            labelXCartridgeInstructions.Text = "";
            labelXFirstLaunchInstructions.Text = "";
            labelXAlign.Text = _myString.Get("AlignPrintheadMsg");
            labelXChangeCartridge.Text = _myString.Get("ChangeCartridgeMsg");
            labelXClean.Text = _myString.Get("CleanPrintHeadMsg");
        }

        /// <summary>
        /// Starts the first-launch wizard and locks the option buttons until it finishes.
        /// </summary>
        public void FirstLaunchSetup()
        {
            FirstLaunchTabs(false);
            _initialLaunch = true;
            panelExFirstLaunch.Visible = true;
            EnableButtons(false);
            labelXFirstLaunchInstructions.Text = "";
            // This is called directly instead of through UpdateUI. With _firstLaunch still
            // Initial, UpdateUI would fall through to UpdateInitialUI. This call shows the Initial
            // screen and moves the field to OpenCover, so later Next clicks are routed here.
            UpdateFirstLaunchUI();
        }

        public void AlignPrinter()
        {
            // PerformClick runs the same handler as a user click, including the choice between
            // Align1 and Align3.
            buttonXAlignPrinthead.PerformClick();
        }

        public void ChangeCartridge()
        {
            buttonXChangeCartridge.PerformClick();
        }

        private void UpdateUI()
        {
            // The checks are ordered, so if more than one field is active, the earlier wizard
            // wins.
            if (_firstLaunch != FirstLaunch.Initial)
                UpdateFirstLaunchUI();
            else if (_alignStep != AlignSteps.Initial)
                UpdateAlignUI();
            else if (_cleanStep != CleanSteps.Initial)
                UpdateCleanUI();
            else if (_changeStep != ChangeSteps.Initial)
                UpdateChangeUI();
            else
                UpdateInitialUI();
        }

        #region EventHandlers

        private void buttonXAlignPrintHead_Click(object sender, EventArgs e)
        {
            _trace.LogMsg("Align cartridges button clicked");
            EnableButtons(false);

            // Example: with paper loaded outside first launch, the wizard starts at Align1
            // (tear-off label) and the command is sent at Align2. Otherwise it jumps to Align3,
            // where the command is sent because _alignmentSent is still false.
            if(_lx2000.PaperInPrinter && !_initialLaunch)
                _alignStep = AlignSteps.Align1;
            else
                _alignStep = AlignSteps.Align3;

            UpdateUI();
        }

        private void buttonXCleanPrintHead_Click(object sender, EventArgs e)
        {
            _trace.LogMsg("Clean printhead button clicked");
            EnableButtons(false);
            // The clean wizard has only one working step, so the first UpdateUI call starts the 70
            // second cleaning wait at once.
            _cleanStep = CleanSteps.Clean1;
            UpdateUI();
        }

        private void buttonXChangeCartridge_Click(object sender, EventArgs e)
        {
            _trace.LogMsg("Change cartridges button clicked");
            EnableButtons(false);
            // Change1 is shown right away, and the field then moves to Change2 for the next Next
            // click.
            _changeStep = ChangeSteps.Change1;
            UpdateUI();
        }

        /// <summary>
        /// Called whenever this usercontrol is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CartridgeControl_Load(object sender, EventArgs e)
        {
            // In the designer the shared instances and string tables are not used, so the control
            // is left in its designed state.
            if (!DesignMode)
            {
                _trace.LogMsg("CartridgeControl Load");
                UpdateInitialUI();
                UpdateStrings();
            }
        }

        /// <summary>
        /// Both buttonXNext and buttonXFirstNext are wired to this handler, so either Next button
        /// advances whichever wizard UpdateUI selects.
        /// </summary>
        private void buttonXNext_Click(object sender, EventArgs e)
        {
            UpdateUI();
        }

        #endregion

        /// <summary>
        /// Setup the initial control to be the same as when this control is loaded. Happens when the Align
        /// or Clean procedures are complete
        /// </summary>
        private void UpdateInitialUI()
        {
            // During first launch the options panel stays hidden so the user cannot start another
            // wizard in the middle of setup.
            if (_initialLaunch)
                panelExCartridgeOptions.Visible = false;
            else
                panelExCartridgeOptions.Visible = true;

            // Re-enables the three option buttons that each wizard disabled when it started.
            EnableButtons(true);
            panelExCartridge.Visible = false;
            labelXCartridgeInstructions.Text = "";
            panelExFirstLaunch.Visible = false;
            labelXFirstLaunchInstructions.Text = "";
            // Both Next captions are reset because Align6, Clean1 and Change4 change them to
            // Finish.
            buttonXFirstNext.Text = _myString.Get("Next");
            buttonXNext.Text = _myString.Get("Next");
        }

        /// <summary>
        /// Called to enable and disable the user control buttons
        /// </summary>
        /// <param name="enable"></param>
        private void EnableButtons(bool enable)
        {
            // The Next buttons are not affected; only the three buttons that start a wizard are.
            buttonXAlignPrinthead.Enabled = enable;
            buttonXChangeCartridge.Enabled = enable;
            buttonXCleanPrinthead.Enabled = enable;
        }

        #region UpdateUI
      
        /// <summary>
        /// Called to handle updating the user control for the various alignment steps
        /// </summary>
        private async void UpdateAlignUI()
        {
            // The shared cartridge panel shows every alignment step; only its image and
            // instruction text change per step.
            panelExCartridge.Visible = true;

            switch (_alignStep)
            {
                case AlignSteps.Align1:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.TearOffLabel;
                    labelXCartridgeInstructions.Text = _myString.Get("Align1Msg");
                    break;

                case AlignSteps.Align2:
                    // The flag is set only when AlignPrinter returns true. If it returns false,
                    // Align3 sends the command again.
                    if (_lx2000.AlignPrinter())
                        _alignmentSent = true;

                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.OpenCover;
                    labelXCartridgeInstructions.Text = _myString.Get("Align2Msg");
                    break;

                case AlignSteps.Align3:
                    if(!_alignmentSent)
                    {
                        _lx2000.AlignPrinter();
                        _alignmentSent = true;
                    }
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.InsertAlignPaper;
                    labelXCartridgeInstructions.Text = _myString.Get("Align3Msg");
                    break;

                case AlignSteps.Align4:
                    // Next stays hidden until the cover check returns, so the user cannot skip
                    // ahead while the printer is polled.
                    buttonXNext.Visible = false;
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.CloseCover;
                    labelXCartridgeInstructions.Text = _myString.Get("Align4Msg");
                    
                    // Need to check that the user has the cover closed before proceeding.
                    // Moved this to an Task so that we don't block the UI thread.
                    await Task.Run(() => 
                    {
                        CheckForOpenCover();
                    });
                    // The field is still Align4 during the await, because the increment at the end
                    // of this method runs only after the check completes.
                    buttonXNext.Visible = true;
                    break;

                case AlignSteps.Align5:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.AlignmentPull;
                    labelXCartridgeInstructions.Text = _myString.Get("Align5Msg");
                    break;

                case AlignSteps.Align6:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.Install_Label_Stock;
                    labelXCartridgeInstructions.Text = _myString.Get("Align6Msg");
                    // Both captions change because the first-launch flow also ends up in this
                    // wizard.
                    buttonXFirstNext.Text = _myString.Get("Finish");
                    buttonXNext.Text = _myString.Get("Finish");
                    break;

                case AlignSteps.Complete:
                    _alignmentSent = false;

                    // On the first alignment after setup, the host tabs are re-enabled with true
                    // and the saved FirstLaunch setting is cleared and persisted, so the wizard
                    // does not run at the next start.
                    if (_appSettings.FirstLaunch)
                    {
                        FirstLaunchTabs(true);
                        _appSettings.FirstLaunch = false;
                        _appSettings.Save();
                    }

                    _initialLaunch = false;
                    UpdateInitialUI();
                    AlignmentComplete();
                    break;
            }

            // The comparison uses the old value. Example: after Complete is shown, the field would
            // go past the last member, so it is reset to Initial and UpdateUI stops routing here.
            if (_alignStep++ == AlignSteps.Complete)
                _alignStep = AlignSteps.Initial;
        }
      
        /// <summary>
        /// Called to monitor the HP status to determine that the cover has been closed by the user before proceeding
        /// </summary>
        private void CheckForOpenCover()
        {
            // Startup a busy message to have them close the cover before proceeding
            FormMessageBox msg = new FormMessageBox(_myString.Get("Align4Msg"),
                                                    _myString.Get("Error"),
                                                    _myString.Get("OK"), DialogResult.OK);

            // Need to call the form messagebox back on the UI thread
            Action showMsg = () => msg.ShowDialog(this);

            // If the cover does not close within 20 seconds, abort the procedure
            int retry = 20;
            // Runs on a worker thread. The message box is marshalled to the UI thread with Invoke,
            // which blocks this loop until the user dismisses it.
            bool status = false;

            // Example: retry starts at 20 and the loop runs while retry-- > 0, so there are at
            // most 21 polls about one second apart. After that the method returns and Align4 goes
            // on whatever the cover state.
            do
            {
                status = _lx2000.GetStatusWithRetry(_lx2000.PrinterName);

                // A modal prompt is shown only when the status read succeeds and the error list
                // reports CoverOpen.
                if (status && _lx2000.CurrentHpErrorList.Contains(HpError.CoverOpen))
                {
                    // Show the message box to have the user close the cover
                    Invoke(showMsg);
                }
                else if(!status && retry > 0)
                {
                    // Unable to get the printer's status
                    _trace.LogMsg("Unable to get cover open status");
                }
                else
                {
                    // Leaves when the status was read and the cover is not reported open, or when
                    // the read failed with no retries left.
                    break;
                }

                // Sleep a second and try again  
                Thread.Sleep(1000);
            }
            while (retry-- > 0);
        }
      
        /// <summary>
        /// Called to handle updating the user control for the various clean printhead steps
        /// </summary>
        private async void UpdateCleanUI()
        {
            // Cleaning has no images, so only the progress indicator and the text change.
            panelExCartridge.Visible = true;

            switch (_cleanStep)
            {
                case CleanSteps.Clean1:
                    // Need to wait for the printer to prime the print head
                    buttonXNext.Visible = false;
                    // The image is cleared so it does not draw under the progress indicator.
                    panelExCurrentCartridgeImage.Style.BackgroundImage = null;
                    _lx2000.CleanPrintHead();
                    // The progress indicator is created inside the first-launch image panel.
                    // Adding it here moves it into the cartridge image panel, because a WinForms
                    // control has only one parent.
                    panelExCurrentCartridgeImage.Controls.Add(circularProgressPrimePrintHead);
                    labelXCartridgeInstructions.Text = _myString.Get("Clean1Msg");
                    circularProgressPrimePrintHead.Visible = true;
                    circularProgressPrimePrintHead.IsRunning = true;
                    // The field stays at Clean1 until this delay ends, so the move to Complete
                    // happens only after the wait.
                    await Task.Delay(70000); // Clean printhead is a 70 second procedure
                    circularProgressPrimePrintHead.Visible = false;
                    circularProgressPrimePrintHead.IsRunning = false;

                    labelXCartridgeInstructions.Text = _myString.Get("Clean2Msg");
                    buttonXNext.Text = _myString.Get("Finish");
                    buttonXNext.Visible = true;
                    break;

                case CleanSteps.Complete:
                    UpdateInitialUI();
                    break;
            }

            // The same post-increment wrap as in the alignment wizard: after Complete the field
            // returns to Initial.
            if (_cleanStep++ == CleanSteps.Complete)
                _cleanStep = CleanSteps.Initial;
        }
      
        /// <summary>
        /// Called to handle updating the user control for the various cartridge change steps
        /// </summary>
        private void UpdateChangeUI()
        {
            // Every change step only swaps the image and the text; the step sequence is driven by
            // the Next button.
            panelExCartridge.Visible = true;

            switch (_changeStep)
            {
                case ChangeSteps.Change1:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.OpenCover;
                    labelXCartridgeInstructions.Text = _myString.Get("Change1Msg");
                    break;

                case ChangeSteps.Change2:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.changeStep2;
                    labelXCartridgeInstructions.Text = _myString.Get("Change2Msg");
                    break;

                case ChangeSteps.Change3:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.changeStep3;
                    labelXCartridgeInstructions.Text = _myString.Get("Change3Msg");
                    break;

                case ChangeSteps.Change4:
                    panelExCurrentCartridgeImage.Style.BackgroundImage = Resources.CloseCover;
                    labelXCartridgeInstructions.Text = _myString.Get("Change4Msg");
                    buttonXNext.Text = _myString.Get("Finish");
                    break;

                // The start screen is restored before the host is told about the change.
                case ChangeSteps.Complete:
                    UpdateInitialUI();
                    CartridgeChanged();
                    break;
            }

            if (_changeStep++ == ChangeSteps.Complete)
                _changeStep = ChangeSteps.Initial;
        }
      
        /// <summary>
        /// Called to handle updating the user control for the various splash screen steps
        /// </summary>
        private async void UpdateFirstLaunchUI()
        {
            // Hidden at each step so the option buttons cannot be reached during setup.
            panelExCartridgeOptions.Visible = false;
          
            switch (_firstLaunch)
            {
                case FirstLaunch.Initial:
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = Resources.CoverClosed;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchInitial");
                    break;

                case FirstLaunch.OpenCover:
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = Resources.OpenCover;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchOpenCoverMsg");
                    break;

                case FirstLaunch.LocateStarterCarts:
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = Resources.SetupCarts;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchLocateCartsMsg");
                    break;

                case FirstLaunch.InstallCarts:
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = Resources.changeStep3;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchInstallCartsMsg");
                    break;

                case FirstLaunch.CloseCover:
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = Resources.CloseCover;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchCloseCoverMsg");
                    break;

                case FirstLaunch.PrintHeadPrime:
                    // Need to prime the printhead
                    buttonXFirstNext.Visible = false;
                    // The image is cleared so the progress indicator, which sits in this panel by
                    // default, is not drawn over it.
                    panelExFirstLaunchCurrentImage.Style.BackgroundImage = null;
                    labelXFirstLaunchInstructions.Text = _myString.Get("FirstLaunchPrintHeadPrimeMsg");
                    circularProgressPrimePrintHead.Visible = true;
                    circularProgressPrimePrintHead.IsRunning = true;
                    // The polling loop sleeps between printer queries, so it runs off the UI
                    // thread. Next reappears only when the loop ends.
                    await Task.Run(() => 
                    {
                        WaitForSetupCartridgeCompletion();
                    });
                    circularProgressPrimePrintHead.Visible = false;
                    circularProgressPrimePrintHead.IsRunning = false;
                    buttonXFirstNext.Visible = true;
                    break;

                case FirstLaunch.Complete:
                    UpdateInitialUI();
                    break;
            }

            // After Complete the wizard resets and starts alignment. Since _initialLaunch is still
            // true, alignment begins at Align3, and UpdateInitialUI has just re-enabled the align
            // button.
            if (_firstLaunch++ == FirstLaunch.Complete)
            {
                _firstLaunch = FirstLaunch.Initial;
                buttonXAlignPrinthead.PerformClick();
            }
        }

        /// <summary>
        /// Called to wait for the printer to report that calibration is required
        /// </summary>
        public void WaitForSetupCartridgeCompletion()
        {
            // This is usually a ~5 minute procedure. Wait up to 5 minutes while polling the printer for a
            // change of status
            int retry = (60000 * 5);

            // Example: the budget is 300000 ms and each pass takes 6000, so there are at most 50
            // polls about six seconds apart. The loop ends early once the status contains
            // calibrationRequired.
            do
            {
                // The result is not checked here; only PrinterStatus decides whether to stop
                // early.
                _lx2000.GetStatusWithRetry(_lx2000.PrinterName);
                retry -= 6000;

                // Wait until a calibrationRequired status is seen
                if (_lx2000.PrinterStatus.Contains("calibrationRequired"))
                    break;

                // Sleep six seconds and try again
                Thread.Sleep(6000);
            } while (retry > 0);
        }

        #endregion

        /// <summary>
        /// Called to handle the visibilityChanged event of the container form
        /// </summary>
        public void VisibilityChanged()
        {
            // Since the field holds the next step, this matches only when no alignment has started
            // or Align1 is on screen, that is, before the alignment command is sent. In that case
            // the control returns to the options panel.
            if(!_initialLaunch && _alignStep <= AlignSteps.Align2)
            {
                EnableButtons(true);
                _alignStep = AlignSteps.Initial;
                panelExCartridge.Visible = false;
                panelExCartridgeOptions.Visible = true;
            }
        }

    }
}
