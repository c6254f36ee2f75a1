// Stand-in for the DotNetBar CircularProgress: a spinner of fading dots drawn while IsRunning.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CircularProgress : Control
    {
        private const int Spokes = 10;
        private readonly Timer _timer = new Timer { Interval = 90 };
        private int _step;

        public CircularProgress()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            _timer.Tick += (s, e) =>
            {
                _step = (_step + 1) % Spokes;
                Invalidate();
            };
        }

        public BoxStyle BackgroundStyle { get; } = new BoxStyle();
        public eDotNetBarStyle Style { get; set; }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set
            {
                _timer.Enabled = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRunning)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f;
            float dot = Math.Max(2f, radius / 4f);
            for (int i = 0; i < Spokes; i++)
            {
                double angle = 2 * Math.PI * i / Spokes;
                int age = (_step - i + Spokes) % Spokes;
                using (var brush = new SolidBrush(Color.FromArgb(255 - age * 200 / Spokes, 0, 114, 198)))
                {
                    float cx = Width / 2f + (float)Math.Cos(angle) * (radius - dot);
                    float cy = Height / 2f + (float)Math.Sin(angle) * (radius - dot);
                    e.Graphics.FillEllipse(brush, cx - dot / 2, cy - dot / 2, dot, dot);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
