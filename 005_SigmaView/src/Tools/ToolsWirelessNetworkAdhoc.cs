/*
 * Lets the unit host an ad hoc network or stop it. Before each showing, the name box is filled
 * with the network being hosted, or with the unit's serial number when none is. Start passes the
 * trimmed name to NetworkSetup and Stop stops the network. After either one, showState reads
 * AdhocNetwork again, so the label shows what NetworkSetup reports rather than what was asked for.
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
    /// Wi-Fi Ad Hoc screen: the unit hosts a
    /// network of its own (named after its serial number unless another name is typed) for a PC
    /// to join, or stops it.
    /// </summary>
    public class ToolsWirelessNetworkAdhoc : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox mTextBoxName;
        private Label mLabelState;

        public ToolsWirelessNetworkAdhoc()
            : base(LanguageKey.WIFI_AD_HOC)
        {
            mTextBoxName = AddTextBox(LanguageKey.NETWORK_NAME);
            Button l_start = AddButton(LanguageKey.START);
            l_start.Click += new System.EventHandler(this.startButton_Click);
            Button l_stop = AddButton(LanguageKey.STOP);
            l_stop.Click += new System.EventHandler(this.stopButton_Click);
            mLabelState = AddLine("");
        }

        public void SetupBeforeShow()
        {
            string l_ssid = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.AdhocNetwork;
            // A null AdhocNetwork means nothing is hosted, so the serial number is offered as the
            // name.
            mTextBoxName.Text = l_ssid ?? mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().SerialNumber;
            showState();
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name does nothing: no network is started and the label is
            // left unchanged.
            if (mTextBoxName.Text.Trim().Length == 0) { return; }
            mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.StartAdhocNetwork(mTextBoxName.Text.Trim());
            showState();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.StopAdhocNetwork();
            showState();
        }

        private void showState()
        {
            string l_ssid = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.AdhocNetwork;
            // HOSTING is a format string that takes the network name as {0}.
            mLabelState.Text = l_ssid == null ? GetString(LanguageKey.NO_AD_HOC_NETWORK) : string.Format(GetString(LanguageKey.HOSTING), l_ssid);
        }
    }
}
