using System;
using System.Drawing;
using System.Windows.Forms;

namespace eXport.GUIs.Miscellaneous
{
    /// <summary>
    /// Small modeless status window that the main window, the label list generator and the cloud
    /// forms show while a long job runs: a title and one line of progress text.
    /// </summary>
    public class NotificationDialog : Form
    {
        private Label labelMessage;

        public NotificationDialog()
        {
            labelMessage = new Label();
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(labelMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 90);
        }

        public void updateMessage(string title, string message)
        {
            Text = title;
            labelMessage.Text = message;
        }
    }
}
