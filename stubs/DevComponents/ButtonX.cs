// Stand-in for the DotNetBar ButtonX: a plain Button whose PerformClick always raises Click.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private ToolTip _toolTip;
        private string _tooltip;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                _toolTip = _toolTip ?? new ToolTip();
                _toolTip.SetToolTip(this, value);
            }
        }

        /// <summary>Raises Click even when the button (or a parent) is hidden or disabled, unlike Button.PerformClick.</summary>
        public new void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected override bool ShowFocusCues => FocusCuesEnabled && base.ShowFocusCues;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
