/*
 * Shows whether the unit's Bluetooth is on and offers On and Off buttons that switch it. Both
 * buttons share one click handler and carry the wanted state in their Tag. After each switch, and
 * each time the screen is about to show, the state line is read back from the unit rather than
 * taken from the button pressed.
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
    /// Bluetooth screen: the unit's Bluetooth on or
    /// off; the status bar shows it while it is on.
    /// </summary>
    public class ToolsBluetooth : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelState;

        public ToolsBluetooth()
            : base(LanguageKey.BLUETOOTH)
        {
            mLabelState = AddLine("");
            Button l_on = AddButton(LanguageKey.ON);
            l_on.Tag = true;
            l_on.Click += new System.EventHandler(this.switchButton_Click);
            Button l_off = AddButton(LanguageKey.OFF);
            l_off.Tag = false;
            l_off.Click += new System.EventHandler(this.switchButton_Click);
        }

        public void SetupBeforeShow()
        {
            showState();
        }

        private void switchButton_Click(object sender, EventArgs e)
        {
            // Unboxes the bool Tag set in the constructor; a sender whose Tag is not a bool would
            // throw here.
            bool l_on = (bool)((Button)sender).Tag;
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.SetBluetooth(l_on);
            // The label is refreshed from IsBluetoothOn, so it shows the state the unit reports
            // after the switch.
            showState();
        }

        private void showState()
        {
            mLabelState.Text = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.IsBluetoothOn() ? GetString(LanguageKey.BLUETOOTH_IS_ON) : GetString(LanguageKey.BLUETOOTH_IS_OFF);
        }
    }
}
