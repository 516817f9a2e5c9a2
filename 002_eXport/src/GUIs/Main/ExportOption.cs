/*
 * Modal dialog that asks whether an export covers only the selected rows or all rows, and whether
 * each record is saved as its own PDF. The caller builds it with a flag that enables or disables
 * the per-record PDF checkbox and sets SelectedRowsCnt (the public cnt field) before showing it.
 * After it closes, the caller reads ExportOptionResult and IndividualPDF. OK and Cancel both
 * record the scope from the radio buttons, but only OK sets DialogResult to OK and copies the
 * checkbox into IndividualPDF.
 */
using System;
using System.Windows.Forms;

using eXport.Localization;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// modal dialog for user to ask the scope of export (all or only selected rows)
    /// </summary>
    public partial class ExportOption : Form
    {
        /// <summary>
        /// SELECTED matches the designer default, where the "selected" radio button starts checked.
        /// </summary>
        public enum ExportOptions
        {
            SELECTED,
            ALL
        }

        /// <summary>
        /// Backing store for ExportOptionResult. It holds SELECTED, the first enum member, until a
        /// button handler overwrites it.
        /// </summary>
        private ExportOptions print_option;
        private bool individual_pdf;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExportOption(bool IsPDFDetailIndividual)
        {
            // When the flag is false the checkbox is disabled, not hidden. It then stays at the
            // designer's unchecked default, so IndividualPDF ends up false.
            InitializeComponent();

            //init localization text
            initLocalizationText();

            //init export for individual pdf
            this.checkBoxIndividualDetailPDF.Enabled = IsPDFDetailIndividual;
        }

        #endregion

        #region Properties

        #region ExportOptionResult

        public ExportOptions ExportOptionResult
        {
            get { return print_option; }
            set { print_option = value; }
        }

        public bool IndividualPDF
        {
            get { return individual_pdf; }
            set { individual_pdf = value; }
        }

        public int SelectedRowsCnt
        {
            get { return cnt; }
            set { cnt = value; }
        }

        #endregion

#endregion

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // cnt defaults to 0, so the warning appears only when the caller set more than one
            // selected row and the user picked all rows. For example, cnt = 3 with "All result(s)"
            // checked shows it, and cnt = 1 never does.
            if (this.cnt > 1)
            {
                if (this.radioButtonPrintAll.Checked)
                {
                    DialogResult result = CustomMessageBox.Show(GlobalStrings.MessageBox_ToControlSortedRecords, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);

                    if (result == DialogResult.OK)
                    {
                        this.Close();
                    }
                }
            }

           this.DialogResult = DialogResult.OK;

            if(this.radioButtonPrintSelected.Checked)
            {
                ExportOptionResult = ExportOptions.SELECTED;
            }
            else
            {
                ExportOptionResult = ExportOptions.ALL;
            }

            // This is the only place IndividualPDF is set from the UI, so a cancelled dialog
            // leaves it at its previous value.
            individual_pdf = this.checkBoxIndividualDetailPDF.Checked;

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The scope is still recorded on cancel, so a caller that reads ExportOptionResult
            // after cancelling sees the radio choice.
            this.DialogResult = DialogResult.Cancel;
            if (this.radioButtonPrintSelected.Checked)
            {
                ExportOptionResult = ExportOptions.SELECTED;
            }
            else
            {
                ExportOptionResult = ExportOptions.ALL;
            }
            this.Close();
        }

        /// <summary>
        /// determines which text to be displayed in UI
        /// </summary>
        private void initLocalizationText()
        {
            // This overrides the designer's fixed English captions, so it must run after
            // InitializeComponent.
            this.grouperExport.GroupTitle = GlobalStrings.Menustrip_Export;

            this.radioButtonPrintSelected.Text = GlobalStrings.ExportOption_Selected;
            this.radioButtonPrintAll.Text = GlobalStrings.ExportOption_All;
            this.checkBoxIndividualDetailPDF.Text = GlobalStrings.ExportOption_Save_Individual_PDF;
            this.buttonOK.Text = GlobalStrings.Button_OK;
            this.buttonCancel.Text = GlobalStrings.Button_Cancel;
        }

        /// <summary>
        /// Backing field for SelectedRowsCnt. It is public, so callers can set it directly or
        /// through the property.
        /// </summary>
        public int cnt;

    }
}
