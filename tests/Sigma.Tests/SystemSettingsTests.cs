using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalrovoPcKit;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Interfaces;
using Sigma.Model.Mediator;
using Sigma.View.Common;
using Sigma.View.Setup;
using Sigma.View.Setup.SystemSettings;

namespace Sigma.Tests
{
    /// <summary>
    /// The system settings screens, the status bar and the sleep timing from a first start of the
    /// copper local unit: what they show is what the simulated unit reports, what they set is
    /// what the unit and the running code then use.
    /// </summary>
    [TestFixture]
    public class SystemSettingsTests : SetupScreenFixture
    {
        protected override void BeforeStart()
        {
            File.Delete(SettingsFiles.SYSTEM_SETTINGS);
            File.Delete(FileInitializerv1.EULA_FILE);
            // The unit reads the copper local unit's files again (its networks, its serial).
            CopyDeviceFiles("copper-local");
            File.WriteAllText(SimulatedUnit.BATTERY_FILE, "42,Mains");
            typeof(SimulatedUnit).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static string Lines(PlainScreen screen)
        {
            return string.Join("\n", ((FlowLayoutPanel)Field(screen, "uiPanelBody")).Controls.OfType<Label>().Select(l => l.Text).ToArray());
        }

        private HeaderStatusBar Bar()
        {
            return mForm.Controls.OfType<HeaderStatusBar>().Single();
        }

        /// <summary>
        /// An autotest of the unit's cable, from its start to the result it holds.
        /// </summary>
        private void RunAutotest()
        {
            Controller.AutoTestOps.PerformAutoTest();
            DateTime end = DateTime.Now.AddSeconds(10);
            while (Controller.AutoTestOps.IsRunning && DateTime.Now < end) { Pump(50); }
            Pump(300);
        }

        // The first start writes the agreement text where the EULA screen reads it; the
        // screen shows it, the wheel scrolls it down to its end; accepting it opens the system
        // settings and is kept; Device Info leads to it again, and Back leaves it.
        [Test]
        public void S03_EulaAcceptedAtFirstStartAndReadAgain()
        {
            EulaUi eula = (EulaUi)VisibleScreen();
            UITextBox box = (UITextBox)Field(eula, "uiTextBoxAboutUs");
            string text = box.Text;
            StringAssert.StartsWith("END USER LICENSE AGREEMENT", text);
            StringAssert.Contains("cable tester software", text);
            MethodInfo wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance);
            int last = -1;
            for (int i = 0; i < 500 && box.ScrollOffset != last; i++)
            {
                last = box.ScrollOffset;
                wheel.Invoke(box.Host, new object[] { new MouseEventArgs(MouseButtons.None, 0, box.Bounds.X + 10, box.Bounds.Y + 10, -120) });
            }
            Assert.Greater(last, box.Bounds.Height, "the text scrolled on past its first page and stopped at its end");
            Tap(eula, "uiButtonOk_Click");
            Assert.IsInstanceOf<SystemSettingMenu>(VisibleScreen());
            Assert.IsFalse(new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS).FetchData().ShowEula);

            DeviceInfoMenu info = Show<DeviceInfoMenu>(UIStates.DeviceInfo);
            ((FlowLayoutPanel)Field(info, "uiPanelBody")).Controls.OfType<Button>().Single().PerformClick();
            Assert.AreSame(eula, VisibleScreen());
            Tap(eula, "uiButtonBack_Click");
            Assert.IsInstanceOf<DeviceInfoMenu>(VisibleScreen());
        }

        // The system settings' section headers read as words in English.
        [Test]
        public void S05_SectionHeadersReadAsWords()
        {
            SystemSettingMenu settings = Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            Assert.AreEqual("Device settings", ((OptionSection)Field(settings, "optionSectionDeviceSettings")).Text);
            Assert.AreEqual("Timing settings", ((OptionSection)Field(settings, "optionSectionTimingSettings")).Text);
        }

        // Device Info shows the unit's model and serial (its device file), its software
        // version and its calibration date.
        [Test]
        public void S05_DeviceInfoShowsTheUnitsValues()
        {
            string lines = Lines(Show<DeviceInfoMenu>(UIStates.DeviceInfo));
            string[] config = File.ReadAllText(UnitInformation.DEVICE_CONFIG_FILE).Split(',');
            StringAssert.Contains("Model: " + config[0], lines);
            StringAssert.Contains("Serial number: " + config[1], lines);
            StringAssert.Contains("Software version: " + UsbStorage.GetInstalledVersion(), lines);
            StringAssert.Contains("Calibration date: " + File.ReadAllText(SettingsFiles.CALIBRATION_FILE).Trim(), lines);
        }

        // The date and time set on the clock screen become the unit's clock, and the status
        // bar's clock shows them.
        [Test]
        public void S05_DateAndTimeSetTheClockTheBarShows()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            DateTimeSetupMenu clock = Show<DateTimeSetupMenu>(UIStates.DateTime);
            try
            {
                ((DateTimePicker)Field(clock, "uiDateTimePicker")).Value = new DateTime(2030, 5, 6, 7, 8, 0);
                Tap(clock, "uiButtonSet_Click");
                Assert.That(Controller.ModelMediatorFacade.SigmaDateTime.GetLocalTime(), Is.EqualTo(new DateTime(2030, 5, 6, 7, 8, 0)).Within(TimeSpan.FromSeconds(10)));
                Assert.AreEqual("05/06/2030 07:08", ((UILabel)Field(Bar(), "uiLabelDateTime")).Text);
                Assert.IsInstanceOf<MainSetupMenu>(VisibleScreen());
            }
            finally
            {
                Controller.ModelMediatorFacade.SigmaDateTime.SetLocalTime(DateTime.Now);
            }
        }

        // The battery screen and the bar show the level and charging of the unit's Battery.dat
        // (42 %, on mains: see BeforeStart) and follow the unit's battery events; storage shows
        // the flash's used and free space and the saved results.
        [Test]
        public void S05_BatteryAndStorageRead()
        {
            BatteryMenu battery = Show<BatteryMenu>(UIStates.Battery);
            StringAssert.Contains("Battery level: 42%", Lines(battery));
            StringAssert.Contains("Charging", Lines(battery));
            Assert.IsTrue(((UIImage)Field(Bar(), "uiImageBattChargeOnly")).Visible, "the bar shows the charge");
            SimulatedUnit.Instance.BatteryPercent = 80;
            SimulatedUnit.Instance.AcConnected = false;
            Pump(1500);
            StringAssert.Contains("Battery level: 80%", Lines(battery));
            StringAssert.Contains("On battery, not charging", Lines(battery));

            string storage = Lines(Show<StorageMenu>(UIStates.SystemSettingsStorage));
            StringAssert.IsMatch(@"Used space: \d+\.\d MB", storage);
            StringAssert.IsMatch(@"Free space: \d+\.\d MB", storage);
            StringAssert.Contains("Saved results: " + Controller.ModelMediatorFacade.DataViewDataManager.Count, storage);
        }

        // The audio screen switches the sound; the unit sounds the end of a test only while
        // it is on.
        [Test]
        public void S05_AudioSwitchesTheEndOfTestSound()
        {
            AudioSetupMenu audio = Show<AudioSetupMenu>(UIStates.Audio);
            Button sound = (Button)Field(audio, "uiButtonSound");
            Assert.AreEqual("Sound: On", sound.Text);
            try
            {
                sound.PerformClick();
                Assert.AreEqual("Sound: Off", sound.Text);
                Assert.IsFalse(new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS).FetchData().AudioEnabled);
                int beeps = SimulatedUnit.Instance.Beeps;
                RunAutotest();
                Assert.AreEqual(beeps, SimulatedUnit.Instance.Beeps, "silent");

                audio = Show<AudioSetupMenu>(UIStates.Audio);
                sound.PerformClick();
                Assert.AreEqual("Sound: On", sound.Text);
                RunAutotest();
                Assert.AreEqual(beeps + 1, SimulatedUnit.Instance.Beeps);
            }
            finally
            {
                Controller.AutoTestOps.DiscardTestResult();
            }
        }

        /// <summary>
        /// Takes the talk-set icon calls the status bar is given (its icons are all the same blank
        /// art here).
        /// </summary>
        private class TalkSetIcon : IViewTopBar
        {
            public string Shown;
            public void RefreshDateTime() { }
            public void SetEnabledProperty(bool b) { }
            public void SetSiteRecordCount(int count) { }
            public void ToggleUsb(bool toggle) { }
            public void SetIconTalksetDisabled() { Shown = "disabled"; }
            public void SetIconTalksetStopped() { Shown = "stopped"; }
            public void SetIconTalksetOnCall() { Shown = "on call"; }
            public void SetBatteryLevel(PowerStatusManaged p) { }
            public void SetWifiVisibility(bool b) { }
            public void SetBluetoothVisibility(bool b) { }
            public void showLoadingCursor(bool show) { }
        }

        // The bar counts the saved results (a saved test adds one), shows the Wi-Fi and
        // Bluetooth icons while the unit is on a network or has Bluetooth on, the talk set's
        // state, and its busy cursor while a test holds the unit.
        [Test]
        public void S04_StatusBarFollowsTheUnitsEvents()
        {
            HeaderStatusBar bar = Bar();
            UILabel count = (UILabel)Field(bar, "uilblTotalRecordCount");
            UIImage wifi = (UIImage)Field(bar, "uiImageWifi");
            Show<MainSetupMenu>(UIStates.SetupMenu);
            int saved = Controller.ModelMediatorFacade.DataViewDataManager.Count;
            Assert.AreEqual(saved.ToString(), count.Text, "count");
            Assert.IsTrue(count.Visible, "count shown");

            RunAutotest();
            Controller.AutotestCommonSaving.PerformSaveResult();
            Pump(200);
            Assert.AreEqual((saved + 1).ToString(), count.Text);

            Assert.IsTrue(SimulatedUnit.Instance.JoinNetwork("OfficeNet", "secret123"));
            Pump(1500);
            Assert.IsTrue(wifi.Visible, "on a network");
            SimulatedUnit.Instance.LeaveNetwork();
            Pump(1500);
            Assert.IsFalse(wifi.Visible);
            SimulatedUnit.Instance.SetBluetooth(true);
            Pump(1500);
            Assert.IsTrue(wifi.Visible, "Bluetooth on");
            SimulatedUnit.Instance.SetBluetooth(false);
            Pump(1500);
            Assert.IsFalse(wifi.Visible);

            TalkSetIcon talkset = new TalkSetIcon();
            Controller.StrategyChanger.ChangeTopBarView(talkset);
            try
            {
                SimulatedUnit.Instance.ToggleTalkSet();
                SimulatedUnit.Instance.ToggleTalkSet();
                Pump(1500);
                Assert.AreEqual("on call", talkset.Shown);
                SimulatedUnit.Instance.ToggleTalkSet();
                Pump(1500);
                Assert.AreEqual("stopped", talkset.Shown);
            }
            finally
            {
                Controller.StrategyChanger.ChangeTopBarView(bar);
            }

            UIImage busy = (UIImage)Field(bar, "uiImageLoading");
            Controller.ModelMediatorFacade.AutotestRestrictions.Restrict(true);
            Assert.IsTrue(busy.Visible, "busy during a test");
            Controller.ModelMediatorFacade.AutotestRestrictions.Restrict(false);
            Assert.IsFalse(busy.Visible);
        }

        // With a one-minute sleep interval the unit sleeps after a minute without a tap or
        // key (its LCD off, the screen dark) and a tap wakes it; past the auto power-off the
        // program ends. The idle clock is set back rather than waited on.
        [Test]
        public void S06_SleepsAfterTheIdleMinutesAndPowersOff()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            TimingSetupMenu timing = Show<TimingSetupMenu>(UIStates.TimingSettingView);
            ((UIListView)Field(timing, "uiListViewSleepInterval")).SelectedIndex = 4;
            Tap(timing, "uiButtonConfirm_Click");
            SystemSettingsOps ops = Controller.ModelMediatorFacade.SystemSettingsOps;
            Assert.AreEqual(1, ops.SleepMinutes);
            FieldInfo lastActivity = typeof(SystemSettingsOps).GetField("mLastActivity", BindingFlags.NonPublic | BindingFlags.Instance);
            Panel dark = (Panel)Field(mForm, "uiPanelLcdOff");

            lastActivity.SetValue(ops, DateTime.Now.AddSeconds(-50));
            Pump(1500);
            Assert.IsTrue(SimulatedUnit.Instance.LcdOn, "not yet a minute");

            lastActivity.SetValue(ops, DateTime.Now.AddSeconds(-61));
            Pump(1500);
            Assert.IsFalse(SimulatedUnit.Instance.LcdOn, "asleep");
            Assert.IsTrue(dark.Visible);
            Tap(mForm, "uiPanelLcdOff_Click");
            Assert.IsTrue(SimulatedUnit.Instance.LcdOn, "a tap wakes it");
            Assert.IsFalse(dark.Visible);

            timing = Show<TimingSetupMenu>(UIStates.TimingSettingView);
            ((UIListView)Field(timing, "uiListViewSleepInterval")).SelectedIndex = 1;
            Tap(timing, "uiButtonConfirm_Click");
            lastActivity.SetValue(ops, DateTime.Now.AddMinutes(-ops.PowerOffMinutes));
            Pump(1500);
            Assert.IsTrue(mForm.IsDisposed || !mForm.Visible, "powered off");
            CloseForm(mForm);
            mForm = null;
        }
    }
}
