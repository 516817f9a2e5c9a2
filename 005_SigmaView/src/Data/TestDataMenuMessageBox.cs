/*
 * Turns a caller's label and panel into a simple message box. The label is made visible once, and
 * from then on only the panel's visibility shows or hides the message.
 */
using Sigma.Model;
using System.Windows.Forms;


namespace Sigma.View.Data
{
    public class TestDataMenuMessageBox : ITestDataMenuMessageBox
    {
        private Label mLabel;
        private Panel mPanel;

        public TestDataMenuMessageBox(Label lbl, Panel p)
            : base()
        {
            mLabel = lbl;
            mPanel = p;

            mLabel.Visible = true;

            this.Hide();
        }
        public void ShowAndSetText(string text)
        {
            mLabel.Text = text;
            mPanel.Visible = true;

            // Processes queued messages so the panel and new text are painted before control
            // returns to the caller.
            System.Windows.Forms.Application.DoEvents();
        }

        public void Hide()
        {
            mPanel.Visible = false;
        }
    }
}
