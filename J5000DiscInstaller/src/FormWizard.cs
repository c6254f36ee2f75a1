using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using J5000DiscInstaller.Properties;
using StatusJ5000;
using VelveRa;

namespace J5000DiscInstaller
{
    /// <summary>
    /// The install wizard: install the application from the disc, register the printer, then the
    /// Workstation download page. A page's HandlerArrow answers false when the wizard should move
    /// on (arrow 0 back, 1 next); the pages switch the arrows on and off through EnableArrow.
    /// </summary>
    public class FormWizard : Form
    {
        private readonly Control[] _pages;
        private int _page;

        private Panel panelPage;
        private Button buttonBack;
        private Button buttonNext;

        public FormWizard()
        {
            string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StatusJ5000.Properties.Settings.Default.AppDataFolder);
            TracerST.Instance.SetupTraceSource("J5000DiscInstaller", logPath, "J5000DiscInstaller.log");
            StringHandlerST strings = StringHandlerST.Instance;
            strings.ResManager = new ResourceManager("J5000DiscInstaller.J5000DiscInstaller", typeof(FormWizard).Assembly);

            InitializeComponent();

            Settings settings = Settings.Default;
            CtrlSoftwareInstaller install = new CtrlSoftwareInstaller { MyStringHandler = strings, MyArrowEnabler = EnableArrow };
            install.SetApplication(settings.ApplicationName, settings.InstallerArguments, settings.InstallerWaitFor, settings.InstallerPath);
            install.SetState(0);
            CtrlRegistration registration = new CtrlRegistration { MyString = strings, MyArrowEnabler = EnableArrow };
            // The install page shows the Workstation download in its state 3
            _pages = new Control[] { install, registration, install };

            ShowPage(0);
        }

        public void EnableArrow(int nArrow, bool fEnable)
        {
            (nArrow == 0 ? buttonBack : buttonNext).Enabled = fEnable;
        }

        private void ShowPage(int page)
        {
            _page = page;
            if (page == _pages.Length - 1)
                ((CtrlSoftwareInstaller)_pages[page]).SetState(3);
            // Registration reads the serial number when it loads, once per control: each visit gets a new one
            CtrlRegistration registration = _pages[page] as CtrlRegistration;
            if (registration != null && registration.Created)
                _pages[page] = new CtrlRegistration { MyString = registration.MyString, MyArrowEnabler = EnableArrow };
            // It switches the arrows on itself once it has read, so they go off before it loads
            EnableArrow(0, !(_pages[page] is CtrlRegistration));
            EnableArrow(1, !(_pages[page] is CtrlRegistration));
            panelPage.Controls.Clear();
            panelPage.Controls.Add(_pages[page]);
        }

        private void Arrow(int nArrow)
        {
            CtrlRegistration registration = _pages[_page] as CtrlRegistration;
            bool handled = registration != null ? registration.HandlerArrow(nArrow) : ((CtrlSoftwareInstaller)_pages[_page]).HandlerArrow(nArrow);
            if (handled)
                return;

            if (nArrow == 0 && _page > 0)
                ShowPage(_page - 1);
            else if (nArrow == 1 && _page < _pages.Length - 1)
                ShowPage(_page + 1);
            else if (nArrow == 1)
                Close();
        }

        private void InitializeComponent()
        {
            panelPage = new Panel();
            buttonBack = new Button();
            buttonNext = new Button();

            panelPage.Location = new Point(0, 0);
            panelPage.Size = new Size(621, 453);
            buttonBack.Location = new Point(417, 463);
            buttonBack.Size = new Size(90, 32);
            buttonBack.Text = "<  Back";
            buttonBack.Click += (sender, e) => Arrow(0);
            buttonNext.Location = new Point(517, 463);
            buttonNext.Size = new Size(90, 32);
            buttonNext.Text = "Next  >";
            buttonNext.Click += (sender, e) => Arrow(1);

            BackColor = Color.White;
            ClientSize = new Size(621, 505);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Controls.AddRange(new Control[] { panelPage, buttonBack, buttonNext });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "J5000 Setup";
        }
    }
}
