// Stand-in for the DotNetBar text markup: lays out and draws <b>, <br/>, <span width=..> (indent) and <a href=..> links.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public readonly string Name;
        public readonly string HRef;

        public MarkupLinkClickEventArgs(string name, string href)
        {
            Name = name;
            HRef = href;
        }
    }

    /// <summary>One laid-out markup text: words placed in a rectangle, ready to draw and hit-test.</summary>
    internal sealed class MarkupLayout
    {
        private static readonly Regex _tokens = new Regex(@"<(/?)(\w+)([^>]*)>|\r?\n|[^<\r\n]+|<", RegexOptions.Compiled);
        private static readonly Regex _words = new Regex(@"\S+\s*|\s+", RegexOptions.Compiled);
        private static readonly ConditionalWeakTable<Font, Font[]> _fonts = new ConditionalWeakTable<Font, Font[]>();
        private static readonly StringFormat _format = CreateFormat();
        private static readonly Color _linkColor = Color.FromArgb(0, 102, 204);

        private readonly List<Piece> _pieces = new List<Piece>();

        private sealed class Piece
        {
            public string Text;
            public Font Font;
            public string HRef;
            public string Name;
            public RectangleF Bounds;
            public int Line;
        }

        public SizeF Size { get; private set; }

        public static MarkupLayout Create(Graphics g, string markup, Font font, Rectangle bounds, StringAlignment align, StringAlignment lineAlign, bool wordWrap)
        {
            var layout = new MarkupLayout();
            float lineHeight = font.GetHeight(g);
            int line = 0;
            float x = 0;
            bool bold = false;
            string href = null, name = null;
            var widths = new List<float> { 0 };
            foreach (Match m in _tokens.Matches(markup ?? ""))
            {
                if (m.Groups[2].Success)
                {
                    bool close = m.Groups[1].Length > 0;
                    string attributes = m.Groups[3].Value;
                    switch (m.Groups[2].Value.ToLowerInvariant())
                    {
                        case "b":
                            bold = !close;
                            break;
                        case "br":
                            line++; x = 0; widths.Add(0);
                            break;
                        case "a":
                            href = close ? null : Attribute(attributes, "href") ?? "";
                            name = close ? null : Attribute(attributes, "name");
                            break;
                        case "span":
                            if (!close && float.TryParse(Attribute(attributes, "width"), NumberStyles.Float, CultureInfo.InvariantCulture, out float indent))
                            {
                                x += indent;
                            }
                            break;
                    }
                    continue;
                }
                if (m.Value.EndsWith("\n"))
                {
                    line++; x = 0; widths.Add(0);
                    continue;
                }
                Font f = Styled(font, bold, href != null);
                foreach (Match w in _words.Matches(WebUtility.HtmlDecode(m.Value)))
                {
                    float width = g.MeasureString(w.Value, f, PointF.Empty, _format).Width;
                    bool lineStarted = layout._pieces.Count > 0 && layout._pieces[layout._pieces.Count - 1].Line == line;
                    if (wordWrap && lineStarted && x + g.MeasureString(w.Value.TrimEnd(), f, PointF.Empty, _format).Width > bounds.Width)
                    {
                        line++; x = 0; widths.Add(0);
                        if (w.Value.Trim().Length == 0)
                        {
                            continue;
                        }
                    }
                    layout._pieces.Add(new Piece { Text = w.Value, Font = f, HRef = href, Name = name, Line = line, Bounds = new RectangleF(x, line * lineHeight, width, lineHeight) });
                    x += width;
                    widths[line] = x;
                }
            }
            float height = widths.Count * lineHeight;
            float top = bounds.Top + (bounds.Height - height) * Factor(lineAlign);
            foreach (Piece p in layout._pieces)
            {
                float left = bounds.Left + (bounds.Width - widths[p.Line]) * Factor(align);
                p.Bounds.Offset(Math.Max(left, bounds.Left), Math.Max(top, bounds.Top));
            }
            float maxWidth = 0;
            widths.ForEach(w => maxWidth = Math.Max(maxWidth, w));
            layout.Size = new SizeF(maxWidth, height);
            return layout;
        }

        public void Draw(Graphics g, Color foreColor)
        {
            using (var text = new SolidBrush(foreColor))
            using (var link = new SolidBrush(_linkColor))
            {
                foreach (Piece p in _pieces)
                {
                    g.DrawString(p.Text, p.Font, p.HRef == null ? text : link, p.Bounds.Location, _format);
                }
            }
        }

        public MarkupLinkClickEventArgs HitTest(Point point)
        {
            Piece hit = _pieces.Find(p => p.HRef != null && p.Bounds.Contains(point));
            return hit == null ? null : new MarkupLinkClickEventArgs(hit.Name, hit.HRef);
        }

        private static float Factor(StringAlignment alignment)
        {
            return alignment == StringAlignment.Near ? 0f : alignment == StringAlignment.Center ? 0.5f : 1f;
        }

        private static string Attribute(string attributes, string name)
        {
            Match m = Regex.Match(attributes, name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|(\S+))", RegexOptions.IgnoreCase);
            return !m.Success ? null : m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
        }

        private static Font Styled(Font font, bool bold, bool link)
        {
            Font[] variants = _fonts.GetValue(font, f => new Font[4]);
            int index = (bold ? 1 : 0) | (link ? 2 : 0);
            if (index == 0)
            {
                return font;
            }
            FontStyle style = font.Style | (bold ? FontStyle.Bold : 0) | (link ? FontStyle.Underline : 0);
            return variants[index] ?? (variants[index] = new Font(font, style));
        }

        private static StringFormat CreateFormat()
        {
            var format = new StringFormat(StringFormat.GenericTypographic);
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }
    }
}
