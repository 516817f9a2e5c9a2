/*
 * Shows who is signed in to the cloud, offers uploads of results and label lists as state buttons,
 * and signs out. The user line is rebuilt from stored credentials each time the screen is shown.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Select Files screen: the user signed in to
    /// the cloud picks what goes up (results or label lists), or signs out.
    /// </summary>
    public class ToolsNtwFileTransferSelect : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelUser;

        public ToolsNtwFileTransferSelect()
            : base(LanguageKey.SELECT_FILES)
        {
            mLabelUser = AddLine("");
            AddStateButton(LanguageKey.RESULTS_TO_CLOUD, UIStates.GetData_SendResultToHttpNetwork);
            AddStateButton(LanguageKey.LABEL_LISTS_TO_CLOUD, UIStates.GetData_CopyLbtToHttpNetwork);
            Button l_signOut = AddButton(LanguageKey.SIGN_OUT);
            l_signOut.Click += new System.EventHandler(this.signOutButton_Click);
        }

        public void SetupBeforeShow()
        {
            NetworkCredentialData l_data = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();
            // The stored loggedin flag decides which text appears; the user name is shown only
            // when the flag is set.
            mLabelUser.Text = l_data.loggedin ? string.Format(GetString(LanguageKey.SIGNED_IN_AS), l_data.CloudUser) : GetString(LanguageKey.NOT_SIGNED_IN);
        }

        private void signOutButton_Click(object sender, EventArgs e)
        {
            // Signs out first, then goes to the tools main menu rather than to the previous
            // screen.
            mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.SignOutOfCloud();
            mIStateMachineController.SetCurrentState(UIStates.ToolsMainMenu);
        }
    }
}
