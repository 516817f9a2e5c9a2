using System;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Shown when the connection to the tester over ActiveSync cannot be kept: tells how to get
    /// the device connection service running again.
    /// </summary>
    public class WMDCError : Form
    {
        public WMDCError()
        {
            Label labelMessage = new Label();
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.Padding = new Padding(12);
            labelMessage.Text = GlobalStrings.WMDC_Ins_Error;
            CustomMessageBox.layOutWithOK(this, labelMessage);
            Text = GlobalStrings.MessageBox_Error;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 140);
        }
    }
}
