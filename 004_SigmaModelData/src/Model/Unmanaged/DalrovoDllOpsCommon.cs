/*
 * Declares the calls the model makes on the test unit and the path its events take, and implements
 * each call on the device kit's SimulatedUnit singleton. InitializeEventThread hands
 * RaiseUnitEvent to the unit, which passes each event on to the UnitEventReceived subscribers;
 * EventController subscribes in StartEventMonitoring. RunAutotest takes one of three paths (MPO
 * fiber, duplex fiber or copper), copies the measurements and the test-setting limits into a new
 * SigmaTestResult, and grades every check into one pass or fail. fiberResult and TakeReference
 * supply the fiber part that both fiber paths share.
 */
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

        /// <summary>
        /// Raised through RaiseUnitEvent; handlers run on whatever thread the unit uses to call
        /// back.
        /// </summary>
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
        /// <summary>The talk set: stopped (0), calling (1) or on call (2).</summary>
        public abstract int GetTalkSetState();
        public abstract void TouchScreenCalibration();
        public abstract void StopAutotest();
        public abstract void StartUpgrade();
        public abstract void SetBluetooth(bool on);
        public abstract bool IsBluetoothOn();
        public abstract void RebootDevice();
        public abstract void Beep();
        public abstract void InformOtherEndResultIsAlreadySaved();
        public abstract void RemoteRequestDataFromLocal();
        public abstract DualDeviceInfoManaged GetManagedDualDeviceInfo();
        public abstract PowerStatusManaged GetPowerStatus();
        /// <summary>
        /// Measures the cable on the unit and gives the result, labelled and graded against the
        /// test settings.
        /// </summary>
        public abstract SigmaTestResult RunAutotest(ConsolidatedSettings settings, string cableLabel);
        /// <summary>
        /// Measures the reference the unit holds into the calibration data of a fiber result.
        /// </summary>
        public abstract void TakeReference(FxTestResultFullManaged fx);

        /// <summary>
        /// True only when the info is present and its far-end record says connected.
        /// </summary>
        public bool IsFarEndConnected(DualDeviceInfoManaged info)
        {
            return info != null && info.FarDeviceInfo.connected;
        }

        protected void RaiseUnitEvent(UnitEvent e)
        {
            // Reading the delegate into a local first means an unsubscribe between the null check
            // and the call cannot leave a null handler to invoke.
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

        /// <summary>
        /// Every call reads the singleton afresh rather than holding a reference.
        /// </summary>
        private SimulatedUnit Unit { get { return SimulatedUnit.Instance; } }

        public override void Initialize()
        {
            // Initialize only switches the LCD on.
            SimulatedUnit.Instance.SetLcd(true);
        }

        public override void InitializeEventThread()
        {
            // The unit keeps this callback and raises events through it from then on.
            Unit.StartEventThread(RaiseUnitEvent);
        }

        public override void AppIsReady() { Unit.SetAppReady(); }
        public override void ChangeLanguage(LanguageID lang) { Unit.SetLanguage((int)lang); }
        public override void TurnOnLcd() { Unit.SetLcd(true); }
        public override void TurnOffLcd() { Unit.SetLcd(false); }
        public override void TurnOnTouchButtonLed(WireXpertLedEnum led) { Unit.SetLed((int)led); }
        public override void IncreaseBrightness() { Unit.IncreaseBrightness(); }
        public override void ToggleTalkSet() { Unit.ToggleTalkSet(); }
        public override int GetTalkSetState() { return Unit.TalkSetState; }
        public override void TouchScreenCalibration() { Unit.CalibrateTouch(); }
        public override void StopAutotest() { Unit.StopAutotest(); }
        public override void RebootDevice() { Unit.Reboot(); }
        public override void SetBluetooth(bool on) { Unit.SetBluetooth(on); }
        public override bool IsBluetoothOn() { return Unit.BluetoothOn; }
        public override void Beep() { Unit.Beep(); }
        public override void InformOtherEndResultIsAlreadySaved() { Unit.SendCommand(CMD_RESULT_ALREADY_SAVED, 0, 0, 0); }
        public override void RemoteRequestDataFromLocal() { Unit.SendCommand(CMD_REQUEST_DATA_FROM_LOCAL, 0, 0, 0); }

        /// <summary>
        /// Installs the firmware found on the USB stick and restarts the unit.
        /// </summary>
        public override void StartUpgrade()
        {
            // With no firmware found, nothing is written and the unit does not reboot.
            string l_version = UsbStorage.FindFirmwareVersion();
            if (l_version == null) { return; }
            // The folder is created first because File.WriteAllText throws when the target folder
            // does not exist.
            FileHelper.CreateFolderOfFile(UsbStorage.INSTALLED_VERSION_FILE);
            File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, l_version);
            // The reboot comes only after the installed version has been written.
            Unit.Reboot();
        }

        public override DualDeviceInfoManaged GetManagedDualDeviceInfo()
        {
            DualDeviceInfoManaged l_info = new DualDeviceInfoManaged();
            // The near end is always reported as connected.
            l_info.NearDeviceInfo.connected = true;
            l_info.NearDeviceInfo.serialNumber = Unit.SerialNumber;
            l_info.NearDeviceInfo.probeInfo.probeId = Unit.ProbeName;
            l_info.NearDeviceInfo.probeInfo.probeType = DalrovoModel.ProbeWrapper.ProbeTypeFromName(Unit.ProbeName);
            l_info.FarDeviceInfo.connected = Unit.FarEndConnected;
            // The far end's probe type is copied from the near end's probe; with no far end it
            // stays unset.
            if (Unit.FarEndConnected) { l_info.FarDeviceInfo.probeInfo.probeType = l_info.NearDeviceInfo.probeInfo.probeType; }
            return l_info;
        }

        public override PowerStatusManaged GetPowerStatus()
        {
            // Charging means AC is present and the battery is below 100. For example, AC at 100%
            // gives IsCharging false, and AC at 80% gives true.
            return new PowerStatusManaged { IsAC_Connected = Unit.AcConnected, IsCharging = Unit.AcConnected && Unit.BatteryPercent < 100, BatteryCapacity = (uint)Unit.BatteryPercent };
        }

        /// <summary>
        /// The fiber part of a result of the given test type, measured at the given wavelengths
        /// on the fiber cable of the test settings, against the limit of the test settings worked
        /// out for the link's length, connectors and splices, with the unit's reference. The unit
        /// times the light: the length follows from the cable's refractive index (the fiber's own
        /// index gives its true length).
        /// </summary>
        private FxTestResultFullManaged fiberResult(SigmaTestResult result, ConsolidatedSettings settings, TestType type, int[] wavelengthNm, float lengthMeters, float refractiveIndex)
        {
            // Both the result's limit name and the per-wavelength budgets come from the fiber
            // limit in the test settings.
            FiberLimitData l_limit = settings.TestSettingsFx.fiber_limit_data;
            result.testType = type;
            result.autotestInfoCommonManaged.limitDbData.LimitName = l_limit.LimitName;
            FxTestResultFullManaged l_fx = new FxTestResultFullManaged();
            l_fx.wavelengthNm = wavelengthNm;
            l_fx.fiber_test_result_configuration.connectors = settings.TestSettingsFx.connectors;
            l_fx.fiber_test_result_configuration.splice = settings.TestSettingsFx.splices;
            l_fx.fiber_test_result_configuration.updatedFiberLimit = l_limit;
            l_fx.fiber_test_result_configuration.fiberCable = settings.TestSettingsFx.fiber_cable;
            // The measured length is rescaled from the measurement's refractive index to the cable
            // setting's. For example, 100 m at 1.468 with a cable index of 1.4 gives 100 × 1.468 /
            // 1.4 ≈ 104.86 m.
            l_fx.fiber_test_result_summary.FiberLengthInFloat = lengthMeters * refractiveIndex / settings.TestSettingsFx.fiber_cable.RefractiveIndex;
            l_fx.lossLimitDb = new float[wavelengthNm.Length];
            for (int w = 0; w < wavelengthNm.Length; w++)
            {
                // Each wavelength's budget is taken by its index and uses the rescaled length, so
                // the limit follows the cable setting, not the raw measurement.
                l_fx.lossLimitDb[w] = (float)l_limit.LossBudgetDb(w, l_fx.fiber_test_result_summary.FiberLengthInFloat, settings.TestSettingsFx.connectors, settings.TestSettingsFx.splices);
            }
            // The reference is taken last, into the calibration data of the result just built.
            TakeReference(l_fx);
            return l_fx;
        }

        /// <summary>
        /// The power the unit's source gives through the reference cords in each direction; with a
        /// far end both directions are measured, else this unit's direction alone.
        /// </summary>
        public override void TakeReference(FxTestResultFullManaged fx)
        {
            FiberReferenceMeasurement l_ref = Unit.MeasureReference();
            CalibrationDataManaged l_cal = fx.fiber_test_result_configuration.caliData;
            // Only the first two entries of each reference array are copied, into the wavelength 1
            // and wavelength 2 fields; the values stay in centi-dBm.
            l_cal.dbm_Wavelength1_LocalToRemote = l_ref.LocalToRemoteCentiDbm[0];
            l_cal.dbm_Wavelength1_RemoteToLocal = l_ref.RemoteToLocalCentiDbm[0];
            l_cal.dbm_Wavelength2_LocalToRemote = l_ref.LocalToRemoteCentiDbm[1];
            l_cal.dbm_Wavelength2_RemoteToLocal = l_ref.RemoteToLocalCentiDbm[1];
            // ORef when a far end is connected, SINGLE_WAVELENGTH otherwise.
            fx.fiber_test_result_configuration.rxConfig = Unit.FarEndConnected ? RxMethod.ORef : RxMethod.SINGLE_WAVELENGTH;
        }

        public override SigmaTestResult RunAutotest(ConsolidatedSettings settings, string cableLabel)
        {
            SigmaTestResult l_result = new SigmaTestResult();
            l_result.autotestInfoCommonManaged.cableLabel = cableLabel;
            l_result.autotestInfoCommonManaged.timeStamp = Unit.Now;
            l_result.autotestInfoCommonManaged.dualDeviceInfoManaged = GetManagedDualDeviceInfo();
            bool l_pass;
            // A fiber unit with an MPO probe takes the MTP path, any other fiber unit takes the
            // duplex path, and a non-fiber unit takes the copper path.
            if (Unit.IsFiberUnit && DalrovoModel.ProbeWrapper.ProbeTypeFromName(Unit.ProbeName) == ZAHR_ProbeType.MPO)
            {
                MpoMeasurement l_m = Unit.MeasureMpo();
                // On the MPO path the length and index come from the unit's fixture, not from the
                // measurement.
                FxTestResultFullManaged l_fx = fiberResult(l_result, settings, TestType.MTP, l_m.WavelengthNm, Unit.Fixture.LengthMeters, Unit.Fixture.RefractiveIndex);
                l_fx.mpoFiberMap = l_m.FiberMap;
                l_fx.mpoChannelLossDb = l_m.ChannelLossDb;
                // Every channel must carry light to a far-end fiber within the loss budget; the
                // worst channel stands for each wavelength.
                l_pass = Array.IndexOf(l_m.FiberMap, 0) < 0;
                // Each wavelength's loss starts at 0 and NaN channels are skipped. For example,
                // channel losses [0.8, NaN, 1.2] give 1.2 dB, and a wavelength with only NaN
                // channels reads 0 dB.
                l_fx.lossDb = new float[l_m.WavelengthNm.Length];
                for (int w = 0; w < l_m.WavelengthNm.Length; w++)
                {
                    foreach (float l_loss in l_m.ChannelLossDb[w])
                    {
                        if (float.IsNaN(l_loss)) { continue; }
                        l_fx.lossDb[w] = Math.Max(l_fx.lossDb[w], l_loss);
                    }
                    l_pass &= l_fx.lossDb[w] <= l_fx.lossLimitDb[w];
                }
                l_fx.fiber_test_result_summary.overallPass = l_pass;
                l_result.fxTestResultFullManaged = l_fx;
            }
            else if (Unit.IsFiberUnit)
            {
                FiberMeasurement l_m = Unit.MeasureFiber();
                FxTestResultFullManaged l_fx = fiberResult(l_result, settings, TestType.LBTCABLEONLY, l_m.WavelengthNm, l_m.LengthMeters, l_m.RefractiveIndex);
                l_fx.lossDb = l_m.LossDb;
                // Passes only when every wavelength's loss is within its budget; the result has no
                // per-channel fiber map here.
                l_pass = true;
                for (int i = 0; i < l_m.LossDb.Length; i++)
                {
                    l_pass &= l_m.LossDb[i] <= l_fx.lossLimitDb[i];
                }
                l_fx.fiber_test_result_summary.overallPass = l_pass;
                // A duplex link: fiber 1 carries the light from this unit, fiber 2 the light
                // back from the far end, when there is one.
                int l_fibers = Unit.FarEndConnected ? 2 : 1;
                // For example, two wavelengths with a far end give four readings: entries 0 and 1
                // are fiber 1 from this unit, and entries 2 and 3 are fiber 2, remote to local.
                // Both fibers carry the same loss values from the one measurement.
                l_fx.lossReadings = new FiberLossReadingManaged[l_fibers * l_m.LossDb.Length];
                for (int f = 0; f < l_fibers; f++)
                {
                    for (int i = 0; i < l_m.LossDb.Length; i++)
                    {
                        FiberLossReadingManaged l_reading = new FiberLossReadingManaged();
                        l_reading.fiber = f + 1;
                        l_reading.remoteToLocal = f == 1;
                        l_reading.wavelengthNm = l_m.WavelengthNm[i];
                        l_reading.lossDb = l_m.LossDb[i];
                        l_reading.limitDb = l_fx.lossLimitDb[i];
                        l_fx.lossReadings[f * l_m.LossDb.Length + i] = l_reading;
                    }
                }
                l_result.fxTestResultFullManaged = l_fx;
            }
            else
            {
                CopperMeasurement l_m = Unit.MeasureCopper();
                l_result.testType = TestType.LBT;
                // Copper results take the limit name and grade from the copper test settings, not
                // the fiber limit.
                l_result.autotestInfoCommonManaged.limitDbData.LimitName = settings.TestSettingsCu.LimitName;
                l_result.autotestInfoCommonManaged.testLimitGrade = settings.TestSettingsCu.LimitData.Category;
                CuTestResultFullManaged l_cu = new CuTestResultFullManaged();
                // The TDR times each pair; the length follows from the NVP setting (the cable's
                // own NVP gives its true length).
                for (int p = 0; p < 4; p++) { l_m.PairLengthMeters[p] *= (float)settings.TestSettingsCu.Nvp / l_m.Nvp; }
                l_cu.wiremap = l_m.Wiremap;
                // The pair lengths were rescaled in place just above, so the result and the length
                // checks use the length at the NVP setting. For example, 50 m measured at NVP 0.69
                // with a setting of 0.65 becomes about 47.1 m.
                l_cu.pairLengthMeters = l_m.PairLengthMeters;
                l_cu.loopResistanceOhm = l_m.LoopResistanceOhm;
                l_cu.nvp = (float)settings.TestSettingsCu.Nvp;
                l_cu.cableName = settings.TestSettingsCu.CableName;
                l_cu.connectorName = settings.TestSettingsCu.ConnectorName;
                CopperLimitData l_limit = settings.TestSettingsCu.LimitData;
                l_cu.lengthLimitMeters = l_limit.LengthLimitMeters;
                l_cu.loopResistanceLimitOhm = l_limit.LoopResistanceLimitOhm;
                l_cu.wiremapPass = true;
                // All eight wire positions must match the expected wiremap; one mismatch fails the
                // wiremap and the whole result.
                for (int i = 0; i < 8; i++) { l_cu.wiremapPass &= l_m.Wiremap[i] == settings.TestSettingsCu.ExpectedWiremap[i]; }
                l_pass = l_cu.wiremapPass;
                // Each of the four pairs must stay within both the length limit and the
                // loop-resistance limit.
                for (int p = 0; p < 4; p++)
                {
                    l_pass &= l_m.PairLengthMeters[p] <= l_limit.LengthLimitMeters;
                    l_pass &= l_m.LoopResistanceOhm[p] <= l_limit.LoopResistanceLimitOhm;
                }
                l_cu.dcruInPairOhm = l_m.DcruInPairOhm;
                l_cu.dcruPairToPairOhm = l_m.DcruPairToPairOhm;
                l_cu.freqPointsKHz = l_m.FrequencyKHz;
                l_cu.insertionLossDb = l_m.InsertionLossDb;
                l_cu.nextDb = l_m.NextDb;
                l_cu.psnextDb = l_m.PsNextDb;
                // The limit lines are worked out at the measured frequency points, so each index i
                // below compares like with like.
                l_limit.LimitLines(l_m.FrequencyKHz, out l_cu.insertionLossLimitDb, out l_cu.nextLimitDb, out l_cu.psnextLimitDb);
                // Insertion loss stays under its limit line, NEXT and PSNEXT above theirs; the
                // 3 dB rule starts where the worst pair loses 3 dB (4 dB).
                for (int i = 0; i < l_m.FrequencyKHz.Length; i++)
                {
                    // The worst insertion loss of all pairs at this frequency point decides the 3
                    // dB and 4 dB counts.
                    float l_worstIl = 0f;
                    foreach (float[] l_il in l_m.InsertionLossDb) { l_worstIl = Math.Max(l_worstIl, l_il[i]); l_pass &= l_il[i] <= l_cu.insertionLossLimitDb[i]; }
                    foreach (float[] l_next in l_m.NextDb) { l_pass &= l_next[i] >= l_cu.nextLimitDb[i]; }
                    foreach (float[] l_psnext in l_m.PsNextDb) { l_pass &= l_psnext[i] >= l_cu.psnextLimitDb[i]; }
                    // Each count ends one past the last point whose worst loss is under the
                    // threshold. For example, worst losses [1, 2, 3.5, 5] give IL_3dB_freqPts 2
                    // and IL_4dB_freqPts 3.
                    if (l_worstIl < 3f) { l_cu.type3dbRuleManaged.IL_3dB_freqPts = i + 1; }
                    if (l_worstIl < 4f) { l_cu.type3dbRuleManaged.IL_4dB_freqPts = i + 1; }
                }
                // The rule counts as applied when at least one point has a worst loss under 3 dB.
                l_cu.type3dbRuleManaged.b3dB_Rule_Applied = l_cu.type3dbRuleManaged.IL_3dB_freqPts > 0;
                l_result.cuTestResultFullManaged = l_cu;
                // This call comes after the copper part is attached, since it works from the
                // result's data.
                SigmaTestResultUtilityCopper.UpdateCopperRulesFromData(l_result);
            }
            // The overall result uses the pass flag of whichever path ran.
            l_result.autotestInfoCommonManaged.overallResult = l_pass ? ResultType.PASS : ResultType.FAIL;
            return l_result;
        }
    }

}
