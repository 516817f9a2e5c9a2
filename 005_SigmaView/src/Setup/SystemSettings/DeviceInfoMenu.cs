/*
 * Fills four text lines from four sources: the model from the unit info file, the serial number
 * from NearDeviceInfo of the dual device info, the software version installed on storage, and the
 * date from the calibration operations. All four are read again on each SetupBeforeShow, and
 * AutoRefreshDisplay hands that same method to ViewUtility.AutoRefreshDisplayIfVisible. A state
 * button below the lines opens the licence agreement again.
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
using Sigma.View.Base;
using Sigma.Model.DataStorage;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Device Info screen: the unit's model,
    /// serial number, software version and calibration date as the unit reports them.
    /// </summary>
    public class DeviceInfoMenu : PlainScreen, IViewAutoRefreshValueDisplay, IViewCommonSetupBeforeShow
    {
        private Label uiLabelModel;
        private Label uiLabelSerial;
        private Label uiLabelVersion;
        private Label uiLabelCalibration;

        public DeviceInfoMenu()
            : base(LanguageKey.DEVICE_INFO_TITLE)
        {
            uiLabelModel = AddLine(string.Empty);
            uiLabelSerial = AddLine(string.Empty);
            uiLabelVersion = AddLine(string.Empty);
            uiLabelCalibration = AddLine(string.Empty);
            // The licence agreement is read again from here (with a way back).
            AddStateButton(LanguageKey.EULA, UIStates.EulaShowAgain);
        }

        public void SetupBeforeShow()
        {
            UnitInfoData l_unit = mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoFromFile();
            DualDeviceInfoManaged l_info = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.GetManagedDualDeviceInfo();
            string l_calibration = mAbstractActionController.ModelMediatorFacade.CalibrationOps.CalibrationDate;
            // An empty calibration date is shown as the localized Unknown text instead of a blank
            // after the colon.
            if (l_calibration.Length == 0) { l_calibration = GetString(LanguageKey.UNKNOWN); }
            uiLabelModel.Text = GetString(LanguageKey.MODEL) + ": " + l_unit.Model;
            // Only the near device's serial number is shown.
            uiLabelSerial.Text = GetString(LanguageKey.SERIAL_NUMBER) + ": " + l_info.NearDeviceInfo.serialNumber;
            uiLabelVersion.Text = GetString(LanguageKey.SOFTWARE_VERSION) + ": " + UsbStorage.GetInstalledVersion();
            uiLabelCalibration.Text = GetString(LanguageKey.CALIBRATION_DATE) + ": " + l_calibration;
        }

        public void AutoRefreshDisplay()
        {
            ViewUtility.AutoRefreshDisplayIfVisible(SetupBeforeShow, this);
        }
    }
}
