using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Custom Copper Connector screen, in its plainest working form (see PlainScreen): the name of a
    /// new custom copper connector, typed in and saved to the custom connectors list, from which it is
    /// picked.
    /// </summary>
    public class CustomCopperConnectorUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox uiTextBoxName;
        private Button uiButtonSave;

        public CustomCopperConnectorUi()
            : base("Custom Connector")
        {
            AddLine("Connector name");
            uiTextBoxName = new TextBox();
            uiTextBoxName.Size = new System.Drawing.Size(250, 24);
            uiPanelBody.Controls.Add(uiTextBoxName);
            uiButtonSave = AddButton("Save");
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxName.Text = string.Empty;
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            if (!new CustomConnectorListHandler().AddEntry(uiTextBoxName.Text))
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk("Type a connector name that is not in the list yet.");
                return;
            }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
