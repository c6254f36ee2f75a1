// Stand-in for the DotNetBar ReflectionLabel, TextBoxX and CheckBoxX: plain controls with the extra settings stored.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionLabel : Control
    {
        public ReflectionLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public BoxStyle BackgroundStyle { get; } = new BoxStyle();
        /// <summary>
        /// ReflectionEnabled is only stored and OnPaint never draws a reflection, unlike
        /// DotNetBar's ReflectionLabel, which draws a mirrored copy of the text below it when this
        /// is on.
        /// </summary>
        public bool ReflectionEnabled { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            StringAlignment line = BackgroundStyle.TextLineAlignment == eStyleTextAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            MarkupLayout.Create(e.Graphics, Text, Font, ClientRectangle, StringAlignment.Near, line, false).Draw(e.Graphics, ForeColor);
        }
    }

    public class TextBoxX : TextBox
    {
        public BoxStyle Border { get; } = new BoxStyle();
        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && !Multiline && e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    public class CheckBoxX : CheckBox
    {
        public BoxStyle BackgroundStyle { get; } = new BoxStyle();
        public eDotNetBarStyle Style { get; set; }
    }
}
