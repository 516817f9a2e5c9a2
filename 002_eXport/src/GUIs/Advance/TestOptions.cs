/*
 * Shows two checkboxes bound to application settings. The constructor loads the saved values into
 * the boxes, and each box's CheckedChanged handler writes its new state straight back to the same
 * setting.
 */
using System;
using System.Windows.Forms;

namespace eXport.GUIs.Advance
{
    public partial class TestOptions : System.Windows.Forms.Form
    {
        public TestOptions()
        {
            // The checkboxes are created here, so this call must come before initSettings.
            InitializeComponent();

            // Assigning Checked may fire the CheckedChanged handlers, which only write the same
            // value back to the settings.
            initSettings();

            // Double-buffered user painting reduces flicker when the form redraws.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
    System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
    System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void initSettings()
        {
            checkBoxMarginalPassFail.Checked = eXport.Properties.Settings.Default.TestOptionIsMarginalPassFail;
            checkBoxEnableHiddenFeatures.Checked = eXport.Properties.Settings.Default.DebugHiddenFeatures;
        }

        private void checkBoxMarginalPassFail_CheckedChanged(object sender, EventArgs e)
        {
            eXport.Properties.Settings.Default.TestOptionIsMarginalPassFail = checkBoxMarginalPassFail.Checked;
        }

        private void checkBoxEnableHiddenFeatures_CheckedChanged(object sender, EventArgs e)
        {
            eXport.Properties.Settings.Default.DebugHiddenFeatures = checkBoxEnableHiddenFeatures.Checked;
        }
    }
}
