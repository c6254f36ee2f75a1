// Stand-in for the DotNetBar LabelX: a label that draws its text markup itself (transparent background allowed).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Control
    {
        public LabelX()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public BoxStyle BackgroundStyle { get; } = new BoxStyle();
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MarkupLayout.Create(e.Graphics, Text, Font, ClientRectangle, TextAlignment, TextLineAlignment, WordWrap)
                .Draw(e.Graphics, Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
