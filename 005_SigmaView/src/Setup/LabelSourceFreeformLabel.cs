using System;
using System.Globalization;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Freeform Label screen, in its plainest working form (see PlainScreen): the label of the next
    /// result typed as it is; the number it ends in counts on for the results after it.
    /// </summary>
    public class LabelSourceFreeformLabel : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox uiTextBoxLabel;
        private Button uiButtonSave;

        public LabelSourceFreeformLabel()
            : base("Freeform Label")
        {
            AddLine("Next label (ending in a number)");
            uiTextBoxLabel = new TextBox();
            uiTextBoxLabel.Size = new System.Drawing.Size(250, 24);
            uiPanelBody.Controls.Add(uiTextBoxLabel);
            uiButtonSave = AddButton("Save");
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxLabel.Text = mAbstractActionController.ModelMediatorFacade.LabelManagerController.GetCurrentTrimmedLabel();
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            string label = StringHelper.SafeTrimmer(uiTextBoxLabel.Text);
            int digits = label.Length;
            while (digits > 0 && char.IsDigit(label[digits - 1])) { digits--; }
            int first;
            if (digits == label.Length || !int.TryParse(label.Substring(digits), NumberStyles.Integer, CultureInfo.InvariantCulture, out first))
            {
                first = -1;
            }
            LabelSourceSimpleLabel.UseMemoryLabel(label.Substring(0, digits), first);
        }
    }
}
