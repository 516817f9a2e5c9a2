using System;
using System.Collections.Generic;
using System.IO;
using DalrovoPcKit;
using Sigma.Model.Data;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Utilities;

namespace Sigma.Model.Mediator
{
    /// <summary>
    /// The unit's calibration date (\ResidentFlash3\DeviceInfo\Calibration.dat, yyyy-MM-dd); a
    /// calibration is due a year after it.
    /// </summary>
    public class CalibrationOps
    {
        public const int CALIBRATION_VALID_DAYS = 365;

        public bool IsCalibrationDue { get; private set; }

        /// <summary>The calibration date as the file holds it; empty where the unit has none.</summary>
        public string CalibrationDate
        {
            get { return File.Exists(SettingsFiles.CALIBRATION_FILE) ? File.ReadAllText(SettingsFiles.CALIBRATION_FILE).Trim() : string.Empty; }
        }

        public bool VerifyCalibrationDueDate()
        {
            DateTime l_date;
            string l_text = CalibrationDate;
            IsCalibrationDue = !DateTime.TryParseExact(l_text, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out l_date) ||
                               DateTime.Today > l_date.AddDays(CALIBRATION_VALID_DAYS);
            if (IsCalibrationDue) { TraceLoggerFactory.GetITraceLogger().WriteString("Calibration due (last: " + l_text + ")"); }
            return IsCalibrationDue;
        }
    }

    /// <summary>
    /// The link to the other unit and to the cloud while a result is loaded.
    /// </summary>
    public class CommInterface
    {
        public bool Paused { get; private set; }
        public void PauseComm() { Paused = true; }
        public void ResumeComm() { Paused = false; }
    }

    /// <summary>
    /// Workflow tasks: saved task configurations (JSON files in the tasks folder) that set the
    /// labels of a job.
    /// </summary>
    public class ComplexCloudController
    {
        private readonly ManagedSetting<LabelSettingsData> mLabelSetting;

        public CommInterface CommInterface { get; private set; }

        public ComplexCloudController(ManagedSetting<LabelSettingsData> labelSetting)
        {
            mLabelSetting = labelSetting;
            CommInterface = new CommInterface();
        }

        /// <summary>
        /// The task names, in their encoded (file-name) form.
        /// </summary>
        public string[] GetConfigList()
        {
            List<string> l_list = FileHelper.GetFileList(OrioleUtility.TASK_FOLDER, "*.json", false, true);
            return l_list == null ? new string[0] : l_list.ToArray();
        }

        /// <summary>
        /// Makes the task's label list the one in use; false when the task file is not there.
        /// </summary>
        public bool LoadConfig(string name)
        {
            string l_path = (string)OrioleUtility.GetJsonFullPath(name, false);
            if (!File.Exists(l_path)) { return false; }
            LabelSettingsData l_data = mLabelSetting.FetchData();
            l_data.labelingType = LabelingTypeE.FileBasedLabeling;
            l_data.fileBasedListName = FileHelper.Encodestring(name);
            mLabelSetting.PushDataToMemoryAndFile(l_data);
            return true;
        }
    }

    /// <summary>
    /// A saved inspection-probe result opens the probe screen; with no probe on the unit it is
    /// shown without one (Disabled).
    /// </summary>
    public class InspectionProbeOps
    {
        public SigmaTestResult TestResult { get; private set; }

        /// <summary>
        /// What the probe inspects: one end face, or the twelve of an MPO connector.
        /// </summary>
        public InspectionProbeModeE Mode { get; set; }

        /// <summary>
        /// The probe's grading profiles and the tips it takes.
        /// </summary>
        public string[] Profiles { get { return SimulatedUnit.INSPECTION_PROFILES; } }
        public string[] Tips { get { return SimulatedUnit.INSPECTION_TIPS; } }

        /// <summary>
        /// The end faces in front of the unit's probe, in the mode chosen.
        /// </summary>
        public EndFaceInspection RunProbe()
        {
            return SimulatedUnit.Instance.InspectEndFaces(Mode == InspectionProbeModeE.Mpo);
        }

        public InspectionProbeStateE setTestResult(SigmaTestResult result)
        {
            TestResult = result;
            return new ProbeWrapper().IsFiberProbe() ? InspectionProbeStateE.RunProbe : InspectionProbeStateE.Disabled;
        }
    }

    /// <summary>
    /// The visual fault locator of the fiber probe, on or off; the probe's light source (per
    /// wavelength, or per channel on MPO) and its power meter.
    /// </summary>
    public class PowerMeterOps
    {
        public bool VFL { get; set; }

        public int[] Wavelengths { get { return SimulatedUnit.Instance.ProbeWavelengths(); } }

        /// <summary>
        /// The wavelength the light source sends, 0 while it is off.
        /// </summary>
        public int LightSourceNm { get { return SimulatedUnit.Instance.LightSourceNm; } }

        public bool SetLightSource(int wavelengthNm)
        {
            return SimulatedUnit.Instance.SetLightSource(wavelengthNm);
        }

        public bool MpoLightSourceOn { get { return SimulatedUnit.Instance.MpoSourceOn; } }

        public int MpoChannel { get { return SimulatedUnit.Instance.MpoSourceChannel; } }

        public void SetMpoLightSource(bool on)
        {
            SimulatedUnit.Instance.SetMpoSource(on);
        }

        public bool SelectMpoChannel(int channel)
        {
            return SimulatedUnit.Instance.SelectMpoChannel(channel);
        }

        /// <summary>
        /// While on, the unit sends a reading each second.
        /// </summary>
        public void SetPowerMeter(bool on)
        {
            SimulatedUnit.Instance.SetPowerMeter(on);
        }

        public PowerMeterReading ReadPowerMeter()
        {
            return SimulatedUnit.Instance.ReadPowerMeter();
        }

        /// <summary>
        /// The far-end channel each MPO channel arrives at.
        /// </summary>
        public int[] MapMpoFibers()
        {
            return SimulatedUnit.Instance.MapMpoFibers();
        }
    }

    /// <summary>
    /// The copper unit's tools: its TDR, the delays of the pairs, and its factory calibration.
    /// </summary>
    public class CopperToolsOps
    {
        /// <summary>
        /// The delay, in ns, the unit's TDR last measured.
        /// </summary>
        public float TdrDelayNs { get { return SimulatedUnit.Instance.TdrDelayNs; } }

        /// <summary>
        /// The NVP of a cable of the given length that the signal crosses in the given delay.
        /// </summary>
        public double NvpFromDelay(double lengthMeters, float delayNs)
        {
            return lengthMeters / (delayNs * SimulatedUnit.SPEED_OF_LIGHT_M_PER_NS);
        }

        /// <summary>
        /// The delay, in ns, of a pair of the given length at the given NVP.
        /// </summary>
        public float DelayNs(float lengthMeters, float nvp)
        {
            return lengthMeters / (nvp * SimulatedUnit.SPEED_OF_LIGHT_M_PER_NS);
        }

        /// <summary>
        /// Calibrates the copper unit; the calibration date becomes today.
        /// </summary>
        public void CalibrateCopper()
        {
            SimulatedUnit.Instance.CalibrateCopper();
        }
    }

    /// <summary>
    /// Sends this unit's settings to the unit at the other end, so both test alike.
    /// </summary>
    public class PushMessageController
    {
        public const byte CMD_PUSH_SETTINGS = 0x62;

        public bool PushSettingsToRemote()
        {
            SimulatedUnit l_unit = SimulatedUnit.Instance;
            if (!l_unit.IsLocal || !l_unit.FarEndConnected) { return false; }
            l_unit.SendCommand(CMD_PUSH_SETTINGS, 0, 0, 0);
            return true;
        }
    }

    public enum IdleAction { None, Sleep, PowerOff }

    /// <summary>
    /// Applies the stored sleep interval and auto power-off to the unit: after SleepMinutes without
    /// a tap or key the unit sleeps, after PowerOffMinutes it powers off (a sleep interval of 100
    /// and a power-off of 0 mean never).
    /// </summary>
    public class SystemSettingsOps
    {
        public const int NEVER_SLEEP = 100;
        public const int NEVER_POWER_OFF = 0;

        private readonly ManagedSetting<SystemSettingsData> mSystemSetting;
        private DateTime mLastActivity = DateTime.Now;

        public int SleepMinutes { get; private set; }
        public int PowerOffMinutes { get; private set; }
        public bool Sleeping { get; private set; }

        public SystemSettingsOps(ManagedSetting<SystemSettingsData> systemSetting)
        {
            mSystemSetting = systemSetting;
            SetSleepAndAutoPowerOff();
        }

        public void SetSleepAndAutoPowerOff()
        {
            SystemSettingsData l_data = mSystemSetting.FetchData();
            SleepMinutes = l_data.SleepInterval;
            PowerOffMinutes = l_data.AutoPowerOffInterval;
        }

        /// <summary>
        /// A tap or key: the idle time starts again; true when it woke the unit.
        /// </summary>
        public bool NoteActivity()
        {
            mLastActivity = DateTime.Now;
            bool l_woke = Sleeping;
            Sleeping = false;
            return l_woke;
        }

        /// <summary>
        /// What the idle time now calls for; Sleep is answered once for each sleep.
        /// </summary>
        public IdleAction CheckIdle()
        {
            double l_idle = (DateTime.Now - mLastActivity).TotalMinutes;
            if (PowerOffMinutes != NEVER_POWER_OFF && l_idle >= PowerOffMinutes) { return IdleAction.PowerOff; }
            if (!Sleeping && SleepMinutes != NEVER_SLEEP && SleepMinutes > 0 && l_idle >= SleepMinutes)
            {
                Sleeping = true;
                return IdleAction.Sleep;
            }
            return IdleAction.None;
        }
    }

    /// <summary>
    /// The results on hand: the one just measured or opened (Client) and the far end's (Server).
    /// </summary>
    public class TestResultsContainer
    {
        private readonly Dictionary<TestResultContainerOriginE, SigmaTestResult> mResults = new Dictionary<TestResultContainerOriginE, SigmaTestResult>();

        public void SetTestResult(TestResultContainerOriginE origin, SigmaTestResult result)
        {
            lock (mResults) { mResults[origin] = result; }
        }

        public SigmaTestResult GetTestResult(TestResultContainerOriginE origin)
        {
            lock (mResults)
            {
                SigmaTestResult l_r;
                return mResults.TryGetValue(origin, out l_r) ? l_r : null;
            }
        }

        public void ClearAllTestResults()
        {
            lock (mResults) { mResults.Clear(); }
        }
    }

    /// <summary>
    /// Changes one part of the stored test settings.
    /// </summary>
    public class TestSettingOps
    {
        private readonly ManagedSetting<ConsolidatedSettings> mTestSetting;

        public TestSettingOps(ManagedSetting<ConsolidatedSettings> testSetting)
        {
            mTestSetting = testSetting;
        }

        public void PushManagedTestSettings(object value, TestSettingParameterUpdate what)
        {
            ConsolidatedSettings l_data = mTestSetting.FetchData();
            switch (what)
            {
                case TestSettingParameterUpdate.FiberCable:
                    l_data.TestSettingsFx.fiber_cable = (FiberCableDbData)value;
                    break;
                case TestSettingParameterUpdate.CopperCable:
                    l_data.TestSettingsCu.CableName = (string)value;
                    break;
                case TestSettingParameterUpdate.CopperConnector:
                    l_data.TestSettingsCu.ConnectorName = (string)value;
                    break;
                case TestSettingParameterUpdate.Limit:
                    l_data.TestSettingsCu.LimitName = (string)value;
                    CopperLimitData l_limit = CopperLimitData.Find((string)value);
                    if (l_limit != null) { l_data.TestSettingsCu.LimitData = l_limit; }
                    break;
            }
            mTestSetting.PushDataToMemoryAndFile(l_data);
        }
    }

    public class ToneGeneratorOps
    {
        public bool GetToneEnableStatus()
        {
            return SimulatedUnit.Instance.ToneOn;
        }

        public string GetToneErrorString(Status_Tonegen status)
        {
            switch (status)
            {
                case Status_Tonegen.TONEGEN_SUCCESS: return "Tone generator ready";
                case Status_Tonegen.TONEGEN_IN_PROGRESS: return "Tone generator already running";
                case Status_Tonegen.TONEGEN_NOT_AVAILABLE: return "Tone generator not available";
                default: return "Tone generator failed";
            }
        }
    }
}
