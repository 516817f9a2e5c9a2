using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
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
        private readonly LanguageKey mTakenMessage;
        private TextBox uiTextBoxName;
        private Button uiButtonSave;

        public CustomCopperCableUi()
            : this(LanguageKey.CUSTOM_CABLE, LanguageKey.CABLE_NAME, new CustomCableListHandler(), LanguageKey.TYPE_NEW_CABLE_NAME)
        {
        }

        /// <summary>
        /// A screen that types a new name into the list; takenMessage is shown when the name is
        /// empty or in the list already.
        /// </summary>
        protected CustomCopperCableUi(LanguageKey title, LanguageKey caption, TextFileListHandler list, LanguageKey takenMessage)
            : base(title)
        {
            mList = list;
            mTakenMessage = takenMessage;
            uiTextBoxName = AddTextBox(caption);
            uiButtonSave = AddButton(LanguageKey.SAVE);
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
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(mTakenMessage));
                return;
            }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
