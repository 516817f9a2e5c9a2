using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using DalrovoPcKit;
using NUnit.Framework;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Licensing.Product;
using Sigma.Model.Localization;
using Sigma.Model.UIStateMachine;
using Sigma.Model.Unmanaged;
using Sigma.Model.Utilities;

namespace Sigma.Tests
{
    [TestFixture]
    public class SigmaModelTests
    {
        private string mTemp;

        [SetUp]
        public void SetUp()
        {
            mTemp = Path.Combine(Path.GetTempPath(), "sigma_model_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mTemp);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(mTemp, true);
        }

        // S6/S5: the timing screen fetches, changes and pushes; a new start reads the file back.
        [Test]
        public void SettingsSavedAndReadBack()
        {
            string l_file = Path.Combine(mTemp, "sysSettingGlobal.bin");
            ManagedSetting<SystemSettingsData> l_setting = new ManagedSetting<SystemSettingsData>(l_file);
            SystemSettingsData l_data = l_setting.FetchData();
            l_data.SleepInterval = 3;
            l_data.AutoPowerOffInterval = 0;
            l_data.LengthMetricUnit = LengthUnit.Feet;
            Assert.AreEqual(10, l_setting.FetchData().SleepInterval, "a fetched copy counts only once pushed");
            l_setting.PushDataToMemoryAndFile(l_data);

            SystemSettingsData l_read = new ManagedSetting<SystemSettingsData>(l_file).FetchData();
            Assert.AreEqual(3, l_read.SleepInterval);
            Assert.AreEqual(0, l_read.AutoPowerOffInterval);
            Assert.AreEqual(LengthUnit.Feet, l_read.LengthMetricUnit);
        }

        // S2: screens are entered through the state machine and Back returns along the way taken;
        // a front key starts afresh.
        [Test]
        public void StateChangeAndBack()
        {
            StateMachineController l_sm = new StateMachineController();
            List<UIStates> l_shown = new List<UIStates>();
            l_sm.UIStateChanged += s => l_shown.Add(s);

            l_sm.SetCurrentState(UIStates.SetupMenu, true);
            l_sm.SetCurrentState(UIStates.eSystemSettingsMenu);
            l_sm.SetCurrentState(UIStates.TimingSettingView);
            Assert.AreEqual(UIStates.Timing, l_sm.CurrentState, "the screens' names stand for MainForm's states");
            l_sm.BackPrevUIState();
            Assert.AreEqual(UIStates.SystemSettingsList, l_sm.CurrentState);
            l_sm.SetCurrentStateIfNotUndefined(UIStates.UNDEFINED_VALUE);
            Assert.AreEqual(UIStates.SystemSettingsList, l_sm.CurrentState);
            l_sm.BackPrevUIState();
            Assert.AreEqual(UIStates.SetupMenu, l_sm.CurrentState);
            l_sm.BackPrevUIState();
            Assert.AreEqual(UIStates.SetupMenu, l_sm.CurrentState, "no way back past a front key");
            CollectionAssert.AreEqual(new[] { UIStates.SetupMenu, UIStates.SystemSettingsList, UIStates.Timing, UIStates.SystemSettingsList, UIStates.SetupMenu }, l_shown);
        }

        // S21: strings are looked up by key; a language change gives the language's text and
        // font.
        [Test]
        public void StringLookedUp()
        {
            ABaseLanguageManager l_mgr = new LanguageManager();
            Assert.AreEqual("Reset probe", l_mgr.GetString(LanguageKey.RESET_PROBE));
            Assert.AreEqual("Power\nmeter", l_mgr.GetString(LanguageKey.POWER_METER, true));
            Assert.AreEqual("Remember this network", l_mgr.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_659));
            l_mgr.ChangeLanguage(LanguageID.JA);
            Assert.AreEqual("MS Gothic", l_mgr.GetCurrentFontString());
            Assert.AreEqual("時間の設定", l_mgr.GetString(LanguageKey.headerSectionTimingSettings, 32));
        }

        // S1: a crash is logged under Logs by SigmaViewProgram, with three logs of the last nine
        // minutes it sets the loop-recovery flag and reboots the unit; the next start only clears
        // the flag.
        [Test]
        public void CrashLogWrittenAndLoopRecoveryRule()
        {
            List<string> l_made = new List<string>();
            for (int i = 1; i <= 3; i++)
            {
                string l_old = TraceLoggerFactory.LOG_FOLDER + DateTime.Now.AddMinutes(-i).AddSeconds(-7).ToString(TraceLoggerFactory.LOG_NAME_FORMAT) + ".txt";
                if (!File.Exists(l_old)) { FileHelper.CreateDummyFile(l_old); l_made.Add(l_old); }
            }
            string l_marker = "crash " + Guid.NewGuid().ToString("N");
            try
            {
                SigmaViewProgram.SetDalrovoDllCommon(new DalrovoDllOpsCommon());
                typeof(SigmaViewProgram).GetMethod("WriteExceptionToFile", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new InvalidOperationException(l_marker) });

                bool l_logged = false;
                foreach (string l_name in FileHelper.GetFileList(TraceLoggerFactory.LOG_FOLDER, "*.txt", false, true))
                {
                    string l_path = TraceLoggerFactory.LOG_FOLDER + l_name + ".txt";
                    if (File.ReadAllText(l_path).Contains(l_marker)) { l_logged = true; l_made.Add(l_path); }
                }
                Assert.IsTrue(l_logged);
                Assert.IsTrue(GlobalConstants.LOOP_RECOVERY_ENABLED);
                Assert.IsTrue(SimulatedUnit.Instance.RebootRequested);

                SigmaViewProgram.Main();
                Assert.IsFalse(GlobalConstants.LOOP_RECOVERY_ENABLED);
            }
            finally
            {
                foreach (string l_path in l_made) { FileHelper.DeleteUnconditional(l_path); }
                FileHelper.DeleteUnconditional(GlobalConstants.LOOP_RECOVERY_FLAG_FILE);
            }
        }

        // S15/S9: an autotest on the simulated unit is graded, saved and paged back, and the
        // stored result opens again from its list row.
        [Test]
        public void AutotestResultSavedAndPagedBack()
        {
            SimulatedUnit.Instance.Fixture = new CableFixture { LengthMeters = 40f };
            DalrovoDllOpsCommon l_common = new DalrovoDllOpsCommon();
            ConsolidatedSettings l_settings = new ConsolidatedSettings();
            TestResultDatabase l_db = new TestResultDatabase(Path.Combine(mTemp, "TestResults.xml"));

            SigmaTestResult l_pass = l_common.RunAutotest(l_settings, "A1");
            SimulatedUnit.Instance.Fixture = new CableFixture { LengthMeters = 120f };
            SigmaTestResult l_long = l_common.RunAutotest(l_settings, "A2");
            SimulatedUnit.Instance.Fixture = new CableFixture();
            Assert.AreEqual(ResultType.PASS, l_pass.autotestInfoCommonManaged.overallResult);
            Assert.AreEqual(ResultType.FAIL, l_long.autotestInfoCommonManaged.overallResult, "over the length limit");
            l_db.SaveTestResult(l_pass);
            int l_secondId = l_db.SaveTestResult(l_long);
            TestResultDatabase l_reopened = new TestResultDatabase(Path.Combine(mTemp, "TestResults.xml"));
            int l_thirdId = l_reopened.SaveTestResult(l_pass);
            Assert.Greater(l_thirdId, l_secondId, "ids go on after a restart");
            l_reopened.removeTestResults(new[] { l_thirdId });

            DataViewDataManager l_pages = new DataViewDataManager(new TestResultDatabase(Path.Combine(mTemp, "TestResults.xml")));
            l_pages.SetView(DataViewFilteringE.ShowCopperOnly, DataViewSortingE.Sort_By_Cable_Id);
            Assert.AreEqual(2, l_pages.PageCount(1));
            DataRow[] l_page = l_pages.GetPage(1, 1);
            Assert.AreEqual("A2", l_page[0][TestResultDatabase.COL_LABEL]);
            Assert.AreEqual((byte)ResultType.FAIL, l_page[0][TestResultDatabase.COL_RESULT]);

            SingleDataPreviewOnList l_row = new SingleDataPreviewOnList { cableId = "A1", passfailtype = ResultType.PASS, testType = TestType.LBT };
            SigmaTestResult l_opened = l_db.getCopperResults(l_row);
            Assert.AreEqual(40f * 1.010f, l_opened.cuTestResultFullManaged.pairLengthMeters[0], 0.001f);
            Assert.IsNull(l_db.getFiberResult(l_row));
        }

        // S8: the USB firmware is compared by version number (1.10 is newer than 1.9), and a
        // licence file for this unit is still refused: no key passes the check.
        [Test]
        public void FirmwareVersionCheckAndLicenceRefused()
        {
            string l_fw = UsbStorage.FIRMWARE_FOLDER + UsbStorage.FIRMWARE_PREFIX + "1.10.0.bin";
            string l_lic = SettingsFiles.FEATURES_FOLDER + "test_" + Guid.NewGuid().ToString("N") + ".lic";
            string l_installed = File.Exists(UsbStorage.INSTALLED_VERSION_FILE) ? File.ReadAllText(UsbStorage.INSTALLED_VERSION_FILE) : null;
            bool l_hadFirmware = UsbStorage.FindFirmwareVersion() != null;
            bool l_hadUsb = UsbStorage.IsUsbInserted();
            try
            {
                LicensingOps l_ops = new LicensingOps();
                if (!l_hadFirmware)
                {
                    FileHelper.CreateFolderOfFile(l_fw);
                    File.WriteAllText(l_fw, "fw");
                    FileHelper.CreateFolderOfFile(UsbStorage.INSTALLED_VERSION_FILE);
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "1.9.0");
                    Assert.AreEqual(1, l_ops.Getdowngradecheckflag());
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "1.10.0");
                    Assert.AreEqual(2, l_ops.Getdowngradecheckflag());
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "2.0.0");
                    Assert.AreEqual(0, l_ops.Getdowngradecheckflag());
                }

                FileHelper.CreateFolderOfFile(l_lic);
                File.WriteAllText(l_lic, "WIFI," + SimulatedUnit.Instance.SerialNumber + "," + DateTime.Today.AddYears(1).ToString("yyyy-MM-dd") + ",0000");
                CollectionAssert.DoesNotContain(l_ops.GetValidLicfiles(SettingsFiles.FEATURES_FOLDER), FileHelper.GetName(l_lic));
                StringAssert.Contains("key not valid", l_ops.GetLicFileDetails(FileHelper.GetName(l_lic), SettingsFiles.FEATURES_FOLDER));
            }
            finally
            {
                FileHelper.DeleteUnconditional(l_lic);
                if (!l_hadFirmware) { FileHelper.DeleteUnconditional(l_fw); }
                if (!l_hadUsb) { Directory.Delete(UsbStorage.USB_ROOT, true); }
                if (l_installed != null) { File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, l_installed); }
                else { FileHelper.DeleteUnconditional(UsbStorage.INSTALLED_VERSION_FILE); }
            }
        }
    }
}
