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
    /// Custom Copper Cable screen: the name of a
    /// new custom copper cable, typed in and saved to the custom cables list, from which it is
    /// picked.
    /// </summary>
    public class CustomCopperCableUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        private readonly TextFileListHandler mList;
        private readonly string mTakenMessage;
        private TextBox uiTextBoxName;
        private Button uiButtonSave;

        public CustomCopperCableUi()
            : this("Custom Cable", "Cable name", new CustomCableListHandler(), "Type a cable name that is not in the list yet.")
        {
        }

        /// <summary>
        /// A screen that types a new name into the list; takenMessage is shown when the name is
        /// empty or in the list already.
        /// </summary>
        protected CustomCopperCableUi(string title, string caption, TextFileListHandler list, string takenMessage)
            : base(title)
        {
            mList = list;
            mTakenMessage = takenMessage;
            uiTextBoxName = AddTextBox(caption);
            uiButtonSave = AddButton("Save");
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            uiTextBoxName.Text = string.Empty;
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            if (!mList.AddEntry(uiTextBoxName.Text))
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mTakenMessage);
                return;
            }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
