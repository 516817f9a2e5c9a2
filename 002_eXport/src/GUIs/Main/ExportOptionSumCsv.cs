/*
 * Lets the user choose which test results to export, then returns the choice through
 * ExportOptionResult and DialogResult. The constructor builds the controls and replaces their
 * captions with localized strings. The caller sets SelectedRowsCnt before showing the form. Both
 * buttons map the checked radio button to an ExportOptions value and close the form, so an option
 * is recorded on Cancel as well as on OK.
 */
using System;
using System.Windows.Forms;
using eXport.Localization;

namespace eXport.GUIs.Main 
{
    public partial class ExportOptionSumCsv : System.Windows.Forms.Form 
    {
        /// <summary>
        /// The buttons assign only SELECTED, ALL and the four ALL-type values; the SELECTED-type
        /// variants are never set in this form.
        /// </summary>
        public enum ExportOptions { SELECTED, ALL, ALLFIBER, ALLCOPPER,ALLMPO,ALLMPOLP, SELECTEDCOPPER, SELECTEDFIBER, SELECTEDMPO,SELECTEDMPOLP }

        private ExportOptions print_option;
        /// <summary>
        /// Backing store of SelectedRowsCnt; because it is public, it can also be set directly, and
        /// both routes change the value read by buttonOK_Click.
        /// </summary>
        public int cnt;

        public ExportOptionSumCsv()
        {
            InitializeComponent();
            initLocalizationText();
            // The designer sets no Visible value for the MPOLP option, and this line makes it
            // visible explicitly.
            radioButtonPrintMPOLPAll.Visible = true;
        }

        public ExportOptions ExportOptionResult
        {
            get { return print_option; }
            set { print_option = value; }
        }

        public int SelectedRowsCnt
        {
            get { return cnt; }
            set { cnt = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With more than one selected row and "All Fiber" chosen, a warning appears first; for
            // example, cnt = 3 shows it and cnt = 1 does not. Whatever the box returns, execution
            // continues below.
            if(this.cnt>1&&radioButtonPrintFiberAll.Checked)
            {
                DialogResult r = CustomMessageBox.Show(GlobalStrings.MessageBox_ToControlSortedRecords,
                    GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                if(r == DialogResult.OK)
                {
                    this.Close();
                }
            }
            // Set before the option is mapped, so the caller sees OK once the form closes.
            this.DialogResult = DialogResult.OK;

            // The radio buttons share groupBox1, so at most one is checked; the else branch covers
            // "Only selected result(s)", which the designer checks by default.
            if (this.radioButtonPrintCopperAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLCOPPER;
            }
            else if (this.radioButtonPrintFiberAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLFIBER;
            }
            else if (this.radioButtonPrintMPOAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLMPO;
            }
            else if (this.radioButtonPrintMPOLPAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLMPOLP;
            }
            else if (this.radioButtonPrintAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALL;
            }
            else
            {
                this.ExportOptionResult = ExportOptions.SELECTED;
            }            
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel still records the checked option, so callers must test DialogResult, not
            // ExportOptionResult, to tell the two buttons apart.
            this.DialogResult = DialogResult.Cancel;

            if (this.radioButtonPrintCopperAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLCOPPER;
            }
            else if (this.radioButtonPrintFiberAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLFIBER;
            }
            else if (this.radioButtonPrintMPOAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLMPO;
            }
            else if (this.radioButtonPrintMPOLPAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALLMPOLP;
            }
            else if (this.radioButtonPrintAll.Checked)
            {
                this.ExportOptionResult = ExportOptions.ALL;
            }
            else
            {
                this.ExportOptionResult = ExportOptions.SELECTED;
            }
            this.Close();
        }

        #region localization
        /// <summary>
        /// Runs after InitializeComponent and overwrites the designer's English captions with
        /// GlobalStrings values.
        /// </summary>
        private void initLocalizationText()
        {
            grouperExport.GroupTitle = GlobalStrings.Menustrip_Export;
            groupBox1.Text = GlobalStrings.ExportOption_Title;
            radioButtonPrintSelected.Text = GlobalStrings.ExportOption_Selected;
            radioButtonPrintAll.Text = GlobalStrings.ExportOption_All_Results;
            radioButtonPrintCopperAll.Text = GlobalStrings.ExportOption_All_Copper;
            radioButtonPrintFiberAll.Text = GlobalStrings.ExportOption_All_Fiber;
            radioButtonPrintMPOAll.Text = GlobalStrings.ExportOption_All_MPO;
            radioButtonPrintMPOLPAll.Text = GlobalStrings.ExportOption_All_MPOLP;
            buttonOK.Text = GlobalStrings.Button_OK;
            buttonCancel.Text = GlobalStrings.Button_Cancel;
        }
        #endregion
    }
}
