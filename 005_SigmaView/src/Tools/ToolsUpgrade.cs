using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;
using Sigma.View.Setup.SystemSettings;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Upgrade screen: the software installed and
    /// the firmware on the USB stick, which the USB menu's upgrade installs (a newer one after a
    /// question, an older or the same one refused with a message).
    /// </summary>
    public class ToolsUpgrade : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelInstalled;
        private Label mLabelUsb;
        private Button mButtonUpgrade;

        public ToolsUpgrade()
            : base(LanguageKey.UPGRADE)
        {
            mLabelInstalled = AddLine("");
            mLabelUsb = AddLine("");
            mButtonUpgrade = AddButton(LanguageKey.UPGRADE_FIRMWARE);
            mButtonUpgrade.Click += new System.EventHandler(this.mButtonUpgrade_Click);
        }

        public void SetupBeforeShow()
        {
            string l_usb = UsbStorage.FindFirmwareVersion();
            mLabelInstalled.Text = GetString(LanguageKey.INSTALLED) + ": " + UsbStorage.GetInstalledVersion();
            mLabelUsb.Text = GetString(LanguageKey.ON_THE_USB_STICK) + ": " + (l_usb ?? GetString(LanguageKey.NONE));
            mButtonUpgrade.Enabled = l_usb != null;
        }

        private void mButtonUpgrade_Click(object sender, EventArgs e)
        {
            if (mAbstractActionController.ModelMediatorFacade.LicensingOps.Isprocessing) { return; }
            USBMenu.UpgradeFirmware();
        }
    }
}
