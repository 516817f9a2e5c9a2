/*
 * Wraps a one-line message in a fixed-size dialog that CustomMessageBox.layOutWithOK builds. Show
 * sets the text and caption on each call and then opens the dialog modally over the owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eXport.GUIs.Miscellaneous
{
    /// <summary>
    /// The cloud forms' message window: one line of text and OK.
    /// </summary>
    public class CloudMsgBox : Form
    {
        private Label labelMessage;

        public CloudMsgBox()
        {
            labelMessage = new Label();
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            CustomMessageBox.layOutWithOK(this, labelMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 110);
        }

        /// <summary>
        /// Writes the text and caption just before each display, so one instance can be shown again
        /// with other words; the result is whatever ShowDialog returns, OK when the button is
        /// pressed.
        /// </summary>
        public DialogResult Show(IWin32Window owner, string text, string caption)
        {
            labelMessage.Text = text;
            Text = caption;
            return ShowDialog(owner);
        }
    }
}
