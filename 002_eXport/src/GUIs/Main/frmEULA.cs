/*
 * Builds a reading window for the licence agreement: the text sits in a read-only, scrolling box
 * above an OK button that closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Help > End user licence agreement: shows the agreement text for reading.
    /// </summary>
    public class frmEULA : Form
    {
        public frmEULA()
        {
            TextBox textEULA = new TextBox();
            textEULA.Multiline = true;
            textEULA.ReadOnly = true;
            textEULA.ScrollBars = ScrollBars.Vertical;
            textEULA.Dock = DockStyle.Fill;
            textEULA.Text = GlobalStrings.EULA_Text;
            Button buttonOK = new Button();
            buttonOK.Text = GlobalStrings.Button_OK;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Bottom;
            // The text box is added before the bottom-docked button, so the button takes its strip
            // at the bottom first and the text box fills the space left over.
            Controls.Add(textEULA);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            // Focus starts on OK rather than in the text box.
            ActiveControl = buttonOK;
            Text = GlobalStrings.EULA_Info;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 400);
        }
    }
}
