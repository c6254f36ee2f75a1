// Stand-in for the DotNetBar DoubleInput editor: a NumericUpDown wrapped to expose double values.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class DoubleInput : Control, ISupportInitialize
    {
        private readonly NumericUpDown _box = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 2 };
        private bool _initializing;

        public DoubleInput()
        {
            _box.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(_box);
        }

        public event EventHandler ValueChanged;

        public BoxStyle BackgroundStyle { get; } = new BoxStyle();
        public FreeTextButtonSettings ButtonFreeText { get; } = new FreeTextButtonSettings();
        public bool FreeTextEntryMode { get; set; }
        public bool ShowUpDown { get; set; }

        public double Increment
        {
            get { return (double)_box.Increment; }
            set { _box.Increment = (decimal)value; }
        }

        public double MinValue
        {
            get { return (double)_box.Minimum; }
            set { _box.Minimum = (decimal)value; }
        }

        public double MaxValue
        {
            get { return (double)_box.Maximum; }
            set { _box.Maximum = (decimal)value; }
        }

        public double Value
        {
            get { return (double)_box.Value; }
            set { _box.Value = _initializing ? (decimal)value : Math.Max(_box.Minimum, Math.Min(_box.Maximum, (decimal)value)); }
        }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
            _box.BeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            _box.EndInit();
            _initializing = false;
        }
    }
}
