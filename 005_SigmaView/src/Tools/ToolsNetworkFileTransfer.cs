/*
 * Signs in to a cloud server using three text boxes and, on success, moves the state machine to
 * file selection. Each time the screen is shown, the user name is refilled from stored credentials
 * and the password is cleared; the server box keeps what it had. A sign-in is attempted only once
 * the unit reports a network connection.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Base;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Network File Transfer screen: signs in to
    /// the cloud server over the Wi-Fi network joined, then leads to the choice of files.
    /// </summary>
    public class ToolsNetworkFileTransfer : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox mTextBoxServer;
        private TextBox mTextBoxUser;
        private TextBox mTextBoxPassword;

        public ToolsNetworkFileTransfer()
            : base(LanguageKey.NETWORK_FILE_TRANSFER)
        {
            mTextBoxServer = AddTextBox(LanguageKey.SERVER);
            mTextBoxUser = AddTextBox(LanguageKey.USER);
            mTextBoxPassword = AddTextBox(LanguageKey.PASSWORD, KeyboardMode.Password);
            // Masks the password as it is typed.
            mTextBoxPassword.PasswordChar = '*';
            Button l_signIn = AddButton(LanguageKey.SIGN_IN);
            l_signIn.Click += new System.EventHandler(this.signInButton_Click);
        }

        public void SetupBeforeShow()
        {
            NetworkCredentialData l_data = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();
            mTextBoxUser.Text = l_data.CloudUser;
            // Cleared on each showing, so an earlier password does not stay in the box.
            mTextBoxPassword.Text = "";
        }

        /// <summary>
        /// Signed in, the unit goes on to the choice of files; otherwise it says why not.
        /// </summary>
        private void signInButton_Click(object sender, EventArgs e)
        {
            // The connection check comes first, so SignInToCloud is never called without a
            // network. The server and user are trimmed before sign-in but the password is not, so
            // any spaces in it count.
            if (!mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.IsAlreadyConnectedToNetwork())
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.JOIN_WIFI_FIRST));
            }
            else if (mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.SignInToCloud(mTextBoxServer.Text.Trim(), mTextBoxUser.Text.Trim(), mTextBoxPassword.Text))
            {
                mIStateMachineController.SetCurrentState(UIStates.ToolsNtwFileTransferSelection);
            }
            else
            {
                // Any refused sign-in shows this same message.
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.SIGN_IN_REFUSED));
            }
        }
    }
}
