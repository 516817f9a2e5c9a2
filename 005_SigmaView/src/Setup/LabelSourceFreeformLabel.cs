/*
 * Lets the user type the whole next label. On save, the trailing run of digits is split off as the
 * counter and the rest as the fixed text, and both go to LabelSourceSimpleLabel.UseMemoryLabel,
 * which checks and stores them. The box is refilled with the current trimmed label every time the
 * screen is shown.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Freeform Label screen: the label of the next
    /// result typed as it is; the number it ends in counts on for the results after it.
    /// </summary>
    public class LabelSourceFreeformLabel : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox uiTextBoxLabel;
        private Button uiButtonSave;

        public LabelSourceFreeformLabel()
            : base(LanguageKey.FREEFORM_LABEL)
        {
            uiTextBoxLabel = AddTextBox(LanguageKey.NEXT_LABEL_ENDING_IN_NUMBER);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxLabel.Text = mAbstractActionController.ModelMediatorFacade.LabelManagerController.GetCurrentTrimmedLabel();
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            // The text is trimmed first so that trailing spaces do not hide the ending number.
            string label = StringHelper.SafeTrimmer(uiTextBoxLabel.Text);
            int digits = label.Length;
            // Walks back from the end while the characters are digits. For example, "RACK-A12"
            // stops at 6, giving "RACK-A" and "12". A label with no trailing digits gives an empty
            // number text, which UseMemoryLabel fails to parse and refuses. An all-digit label
            // gives an empty prefix.
            while (digits > 0 && char.IsDigit(label[digits - 1])) { digits--; }
            LabelSourceSimpleLabel.UseMemoryLabel(label.Substring(0, digits), label.Substring(digits));
        }
    }
}
