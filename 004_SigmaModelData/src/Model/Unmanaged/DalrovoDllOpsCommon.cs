using System;
using System.IO;
using DalrovoPcKit;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Utilities;

namespace Sigma.Model.Unmanaged
{
    public delegate void DelegateUnitEvent(DalrovoPcKit.UnitEvent e);

    public abstract class ABaseDalrovoDllOpsCommon
    {
        public DeviceState DeviceState { get; set; }

        public event DelegateUnitEvent UnitEventReceived;

        public abstract void Initialize();
        public abstract void InitializeEventThread();
        public abstract void AppIsReady();
        public abstract void ChangeLanguage(LanguageID lang);
        public abstract void TurnOnLcd();
        public abstract void TurnOffLcd();
        public abstract void TurnOnTouchButtonLed(WireXpertLedEnum led);
        public abstract void IncreaseBrightness();
        public abstract void ToggleTalkSet();
        public abstract void TouchScreenCalibration();
        public abstract void StopAutotest();
        public abstract void StartUpgrade();
        public abstract void SetBluetooth(bool on);
        public abstract bool IsBluetoothOn();
        public abstract void RebootDevice();
        public abstract void InformOtherEndResultIsAlreadySaved();
        public abstract void RemoteRequestDataFromLocal();
        public abstract DualDeviceInfoManaged GetManagedDualDeviceInfo();
        public abstract PowerStatusManaged GetPowerStatus();
        /// <summary>
        /// Measures the cable on the unit and gives the result, labelled and graded against the
        /// test settings.
        /// </summary>
        public abstract SigmaTestResult RunAutotest(ConsolidatedSettings settings, string cableLabel);

        public bool IsFarEndConnected(DualDeviceInfoManaged info)
        {
            return info != null && info.FarDeviceInfo.connected;
        }

        protected void RaiseUnitEvent(UnitEvent e)
        {
            DelegateUnitEvent l_handler = UnitEventReceived;
            if (l_handler != null) { l_handler(e); }
        }
    }

    /// <summary>
    /// The device calls made on the simulated unit of the device kit.
    /// </summary>
    public class DalrovoDllOpsCommon : ABaseDalrovoDllOpsCommon
    {
        public const byte CMD_RESULT_ALREADY_SAVED = 0x60;
        public const byte CMD_REQUEST_DATA_FROM_LOCAL = 0x61;
        public const float COPPER_LENGTH_LIMIT_METERS = 100f;
        public const float COPPER_LOOP_RESISTANCE_LIMIT_OHM = 25f;

        private SimulatedUnit Unit { get { return SimulatedUnit.Instance; } }

        public override void Initialize()
        {
            SimulatedUnit.Instance.SetLcd(true);
        }

        public override void InitializeEventThread()
        {
            Unit.StartEventThread(RaiseUnitEvent);
        }

        public override void AppIsReady() { Unit.SetAppReady(); }
        public override void ChangeLanguage(LanguageID lang) { Unit.SetLanguage((int)lang); }
        public override void TurnOnLcd() { Unit.SetLcd(true); }
        public override void TurnOffLcd() { Unit.SetLcd(false); }
        public override void TurnOnTouchButtonLed(WireXpertLedEnum led) { Unit.SetLed((int)led); }
        public override void IncreaseBrightness() { Unit.IncreaseBrightness(); }
        public override void ToggleTalkSet() { Unit.ToggleTalkSet(); }
        public override void TouchScreenCalibration() { Unit.CalibrateTouch(); }
        public override void StopAutotest() { Unit.StopAutotest(); }
        public override void RebootDevice() { Unit.Reboot(); }
        public override void SetBluetooth(bool on) { Unit.SetBluetooth(on); }
        public override bool IsBluetoothOn() { return Unit.BluetoothOn; }
        public override void InformOtherEndResultIsAlreadySaved() { Unit.SendCommand(CMD_RESULT_ALREADY_SAVED, 0, 0, 0); }
        public override void RemoteRequestDataFromLocal() { Unit.SendCommand(CMD_REQUEST_DATA_FROM_LOCAL, 0, 0, 0); }

        /// <summary>
        /// Installs the firmware found on the USB stick and restarts the unit.
        /// </summary>
        public override void StartUpgrade()
        {
            string l_version = UsbStorage.FindFirmwareVersion();
            if (l_version == null) { return; }
            FileHelper.CreateFolderOfFile(UsbStorage.INSTALLED_VERSION_FILE);
            File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, l_version);
            Unit.Reboot();
        }

        public override DualDeviceInfoManaged GetManagedDualDeviceInfo()
        {
            DualDeviceInfoManaged l_info = new DualDeviceInfoManaged();
            l_info.NearDeviceInfo.connected = true;
            l_info.NearDeviceInfo.serialNumber = Unit.SerialNumber;
            l_info.NearDeviceInfo.probeInfo.probeId = Unit.ProbeName;
            l_info.NearDeviceInfo.probeInfo.probeType = DalrovoModel.ProbeWrapper.ProbeTypeFromName(Unit.ProbeName);
            l_info.FarDeviceInfo.connected = Unit.FarEndConnected;
            if (Unit.FarEndConnected) { l_info.FarDeviceInfo.probeInfo.probeType = l_info.NearDeviceInfo.probeInfo.probeType; }
            return l_info;
        }

        public override PowerStatusManaged GetPowerStatus()
        {
            return new PowerStatusManaged { IsAC_Connected = Unit.AcConnected, IsCharging = Unit.AcConnected && Unit.BatteryPercent < 100, BatteryCapacity = (uint)Unit.BatteryPercent };
        }

        public override SigmaTestResult RunAutotest(ConsolidatedSettings settings, string cableLabel)
        {
            SigmaTestResult l_result = new SigmaTestResult();
            l_result.autotestInfoCommonManaged.cableLabel = cableLabel;
            l_result.autotestInfoCommonManaged.timeStamp = DateTime.Now;
            l_result.autotestInfoCommonManaged.dualDeviceInfoManaged = GetManagedDualDeviceInfo();
            bool l_pass;
            if (Unit.IsFiberUnit)
            {
                FiberMeasurement l_m = Unit.MeasureFiber();
                FiberLimitData l_limit = settings.TestSettingsFx.fiber_limit_data;
                l_result.testType = TestType.LBTCABLEONLY;
                l_result.autotestInfoCommonManaged.limitDbData.LimitName = l_limit.LimitName;
                FxTestResultFullManaged l_fx = new FxTestResultFullManaged();
                l_fx.wavelengthNm = l_m.WavelengthNm;
                l_fx.lossDb = l_m.LossDb;
                l_fx.lossLimitDb = new float[l_m.LossDb.Length];
                l_pass = true;
                for (int i = 0; i < l_m.LossDb.Length; i++)
                {
                    l_fx.lossLimitDb[i] = (float)l_limit.maxLossDb;
                    l_pass &= l_m.LossDb[i] <= l_limit.maxLossDb;
                }
                l_fx.fiber_test_result_summary.FiberLengthInFloat = l_m.LengthMeters;
                l_fx.fiber_test_result_summary.overallPass = l_pass;
                l_fx.fiber_test_result_configuration.connectors = settings.TestSettingsFx.connectors;
                l_fx.fiber_test_result_configuration.splice = settings.TestSettingsFx.splices;
                l_fx.fiber_test_result_configuration.updatedFiberLimit = l_limit;
                l_result.fxTestResultFullManaged = l_fx;
            }
            else
            {
                CopperMeasurement l_m = Unit.MeasureCopper();
                l_result.testType = TestType.LBT;
                l_result.autotestInfoCommonManaged.limitDbData.LimitName = settings.TestSettingsCu.LimitName;
                CuTestResultFullManaged l_cu = new CuTestResultFullManaged();
                // The TDR times each pair; the length follows from the NVP setting (the cable's
                // own NVP gives its true length).
                for (int p = 0; p < 4; p++) { l_m.PairLengthMeters[p] *= (float)settings.TestSettingsCu.Nvp / l_m.Nvp; }
                l_cu.wiremap = l_m.Wiremap;
                l_cu.pairLengthMeters = l_m.PairLengthMeters;
                l_cu.loopResistanceOhm = l_m.LoopResistanceOhm;
                l_cu.nvp = (float)settings.TestSettingsCu.Nvp;
                l_cu.lengthLimitMeters = COPPER_LENGTH_LIMIT_METERS;
                l_cu.loopResistanceLimitOhm = COPPER_LOOP_RESISTANCE_LIMIT_OHM;
                l_cu.wiremapPass = true;
                for (int i = 0; i < 8; i++) { l_cu.wiremapPass &= l_m.Wiremap[i] == i + 1; }
                l_pass = l_cu.wiremapPass;
                for (int p = 0; p < 4; p++)
                {
                    l_pass &= l_m.PairLengthMeters[p] <= COPPER_LENGTH_LIMIT_METERS;
                    l_pass &= l_m.LoopResistanceOhm[p] <= COPPER_LOOP_RESISTANCE_LIMIT_OHM;
                }
                l_result.cuTestResultFullManaged = l_cu;
                SigmaTestResultUtilityCopper.UpdateCopperRulesFromData(l_result);
            }
            l_result.autotestInfoCommonManaged.overallResult = l_pass ? ResultType.PASS : ResultType.FAIL;
            return l_result;
        }
    }

}
