// Stand-in for the DotNetBar MessageBoxEx: a small modal dialog that shows markup text and returns the button pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            using (var dialog = new Form())
            {
                dialog.Text = caption ?? "";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = dialog.MaximizeBox = dialog.ShowInTaskbar = false;
                dialog.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                dialog.Padding = new Padding(12, 12, 12, 0);

                var body = new PanelEx { Dock = DockStyle.Fill, AutoScroll = true, Text = text ?? "" };
                body.Style.WordWrap = true;
                body.Style.LineAlignment = StringAlignment.Near;
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
                DialogResult[] results = Results(buttons);
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    var button = new Button { Text = results[i].ToString(), DialogResult = results[i] };
                    bar.Controls.Add(button);
                    if (i == 0)
                    {
                        dialog.AcceptButton = button;
                    }
                }
                dialog.Controls.Add(body);
                dialog.Controls.Add(bar);

                SizeF size;
                using (Graphics g = dialog.CreateGraphics())
                {
                    size = MarkupLayout.Create(g, body.Text, body.Font, new Rectangle(0, 0, 420, 10000), StringAlignment.Near, StringAlignment.Near, true).Size;
                }
                dialog.ClientSize = new Size(Math.Max(260, (int)size.Width + 48), Math.Min(480, (int)size.Height + 20) + bar.Height + 12);
                return dialog.ShowDialog(owner);
            }
        }

        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
