/*
 * Builds three empty label lines once in the constructor and fills them in SetupBeforeShow, so the
 * model, serial number and version are read again each time the screen is about to be shown.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// About screen: the unit's model, serial
    /// number and software version.
    /// </summary>
    public class AboutUsUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelModel;
        private Label mLabelSerial;
        private Label mLabelVersion;

        public AboutUsUi()
            : base(LanguageKey.ABOUT)
        {
            // Empty until SetupBeforeShow; AddLine returns the label so its text can be set later.
            mLabelModel = AddLine("");
            mLabelSerial = AddLine("");
            mLabelVersion = AddLine("");
        }

        public void SetupBeforeShow()
        {
            UnitInfoData l_info = mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData();
            mLabelModel.Text = GetString(LanguageKey.MODEL) + ": " + l_info.Model;
            mLabelSerial.Text = GetString(LanguageKey.SERIAL_NUMBER) + ": " + l_info.SerialNumber;
            // The version comes from UsbStorage, not from the unit info read above.
            mLabelVersion.Text = GetString(LanguageKey.SOFTWARE_VERSION) + ": " + UsbStorage.GetInstalledVersion();
        }
    }
}
