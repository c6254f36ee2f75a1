using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace StatusJ5000
{
    /// <summary>
    /// A message (markup allowed) with one or two buttons, each closing the box with its result.
    /// Building it creates no window, so a worker thread may build it for the UI thread to show.
    /// </summary>
    public class FormMessageBox : Form
    {
        public FormMessageBox(string message, string title, string buttonText, DialogResult buttonResult)
            : this(message, title, buttonText, buttonResult, null, DialogResult.None)
        {
        }

        public FormMessageBox(string message, string title, string button1Text, DialogResult button1Result, string button2Text, DialogResult button2Result)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 190);

            LabelX labelXMessage = new LabelX();
            labelXMessage.Location = new Point(12, 12);
            labelXMessage.Size = new Size(416, 120);
            labelXMessage.WordWrap = true;
            labelXMessage.Text = message.Replace("\r\n", "<br/>");
            Controls.Add(labelXMessage);

            AcceptButton = AddButton(button1Text, button1Result, button2Text == null ? 340 : 250);
            if (button2Text != null)
                CancelButton = AddButton(button2Text, button2Result, 340);
        }

        private Button AddButton(string text, DialogResult result, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.Location = new Point(left, 148);
            button.Size = new Size(88, 30);
            Controls.Add(button);
            return button;
        }
    }
}
