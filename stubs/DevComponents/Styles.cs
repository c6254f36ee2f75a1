// Stand-in for the DotNetBar style objects: plain classes that store the designer's settings (mostly ignored).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Background/border style of the controls (BackgroundStyle, Border, GroupPanel.Style).</summary>
    public class BoxStyle
    {
        /// <summary>
        /// Of these settings, only ReflectionLabel's use of TextLineAlignment is read here;
        /// DotNetBar's controls paint the corners, colours, gradient and borders they describe.
        /// </summary>
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public string Class { get; set; } = "";
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
    }

    /// <summary>A style colour: an explicit colour with alpha, or a colour-scheme part (ignored).</summary>
    public class StyleColor
    {
        public Color Color { get; set; }
        public byte Alpha { get; set; } = 255;
        public eColorSchemePart ColorSchemePart { get; set; }

        /// <summary>
        /// ColorSchemePart is ignored here, while in DotNetBar it takes the colour from the colour
        /// table. An empty Color gives the fallback; otherwise its alpha is scaled by Alpha, so A
        /// 255 with Alpha 128 gives 128.
        /// </summary>
        internal Color Resolve(Color fallback)
        {
            return Color.IsEmpty ? fallback : Color.FromArgb(Color.A * Alpha / 255, Color);
        }
    }

    /// <summary>Style of a PanelEx: text alignment, fill, border and background image.</summary>
    public class PanelStyle
    {
        private readonly Control _owner;
        private Image _backgroundImage;

        internal PanelStyle(Control owner)
        {
            _owner = owner;
        }

        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;
        public StyleColor BackColor1 { get; } = new StyleColor();
        public StyleColor BackColor2 { get; } = new StyleColor();
        public StyleColor BorderColor { get; } = new StyleColor();
        public StyleColor ForeColor { get; } = new StyleColor();
        public int BorderWidth { get; set; } = 1;
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public bool WordWrap { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set { _backgroundImage = value; _owner.Invalidate(); }
        }
    }

    /// <summary>Settings of the free-text button of DoubleInput (stored only).</summary>
    public class FreeTextButtonSettings
    {
        public bool Checked { get; set; }
        public eShortcut Shortcut { get; set; }
    }
}
