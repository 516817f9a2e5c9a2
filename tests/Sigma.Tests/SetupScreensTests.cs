using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.View.Common;
using Sigma.View.Setup;
using Sigma.View.Setup.SystemSettings;

namespace Sigma.Tests
{
    /// <summary>
    /// The status bar, system settings, timing, factory reset and USB screens from a first start
    /// of the unit; what they save is read back from the settings file as the next start
    /// reads it.
    /// </summary>
    [TestFixture]
    public class SetupScreensTests : SetupScreenFixture
    {
        private static SystemSettingsData Saved()
        {
            return new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS).FetchData();
        }

        protected override void BeforeStart()
        {
            File.Delete(SettingsFiles.SYSTEM_SETTINGS);
            if (Directory.Exists(UsbStorage.USB_ROOT)) { Directory.Delete(UsbStorage.USB_ROOT, true); }
        }

        // The bar shows the unit's time and battery (no percent sign when full, none on
        // mains); a tap on the battery opens the battery screen.
        [Test]
        public void S04_StatusBarClockBatteryAndIcon()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            HeaderStatusBar bar = mForm.Controls.OfType<HeaderStatusBar>().Single();
            string clock = ((UILabel)Field(bar, "uiLabelDateTime")).Text;
            DateTime shown = DateTime.ParseExact(clock, "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            Assert.That((DateTime.Now - shown).TotalMinutes, Is.InRange(0, 2));

            UILabel battery = (UILabel)Field(bar, "uiLabelBatteryPercentage");
            bar.SetBatteryLevel(new PowerStatusManaged { BatteryCapacity = 42 });
            Assert.AreEqual("42%", battery.Text);
            bar.SetBatteryLevel(new PowerStatusManaged { BatteryCapacity = 100 });
            Assert.AreEqual("100", battery.Text);
            bar.SetBatteryLevel(new PowerStatusManaged { IsAC_Connected = true });
            Assert.AreEqual(string.Empty, battery.Text);

            Tap(bar, "uiImageBattery_Click");
            Assert.IsInstanceOf<BatteryMenu>(VisibleScreen());
        }

        // Length unit and plot direction are saved when the screen is left; the timing row
        // opens the timing screen.
        [Test]
        public void S05_SystemSettingsSavedOnLeaving()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            SystemSettingMenu menu = Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            ((UISwitchButton)Field(menu, "uiSwitchLengthUnit")).Checked = true;
            ((UISwitchButton)Field(menu, "uiSwitchButtonPlotDir")).Checked = true;
            Tap(menu, "uiButtonBack_Click");
            Assert.AreEqual(LengthUnit.Feet, Saved().LengthMetricUnit);
            Assert.AreEqual(PlotDirection.Down, Saved().plotDirection);

            menu = Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            Assert.IsTrue(((UISwitchButton)Field(menu, "uiSwitchLengthUnit")).Checked, "shown as saved");
            ((UIOptionView)Field(menu, "uiOptionViewSystemSetting1")).SelectedItem = (OptionLabel)Field(menu, "optionBasePageSleepInterval");
            Assert.IsInstanceOf<TimingSetupMenu>(VisibleScreen());
        }

        // The picked sleep interval and auto power-off are saved on Confirm.
        [Test]
        public void S06_TimingSaved()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            TimingSetupMenu timing = Show<TimingSetupMenu>(UIStates.TimingSettingView);
            ((UIListView)Field(timing, "uiListViewSleepInterval")).SelectedIndex = 3;
            ((UIListView)Field(timing, "uiListViewAutoPowerOff")).SelectedIndex = 0;
            Tap(timing, "uiButtonConfirm_Click");
            Assert.AreEqual(3, Saved().SleepInterval);
            Assert.AreEqual(0, Saved().AutoPowerOffInterval, "never powers off");
            Assert.IsInstanceOf<SystemSettingMenu>(VisibleScreen());
        }

        // A confirmed factory restore puts the saved settings back to their defaults; a
        // refused one leaves them.
        [Test]
        public void S07_RestoreFactorySettings()
        {
            SystemSettingsData changed = Saved();
            changed.LengthMetricUnit = LengthUnit.Feet;
            Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(changed);
            RestoreFactoryMenu restore = Show<RestoreFactoryMenu>(UIStates.FactorySetting);

            AnswerNextQuestion(DialogResult.No);
            Tap(restore, "uiButtonConfirm_Click");
            Assert.AreEqual(LengthUnit.Feet, Saved().LengthMetricUnit);

            AnswerNextQuestion(DialogResult.Yes);
            Tap(restore, "uiButtonConfirm_Click");
            Assert.AreEqual(LengthUnit.Meter, Saved().LengthMetricUnit);
        }

        // A folder plays the USB stick, reached from the status bar's icon: its label list is imported into the unit's label
        // lists, the results are exported onto it, and a licence on it is refused by
        // the licence check and not copied.
        [Test]
        public void S08_UsbStick()
        {
            Directory.CreateDirectory(UsbStorage.LBT_FOLDER);
            File.WriteAllLines(UsbStorage.LBT_FOLDER + "Floor2.lbt", new[] { "A1", "A2" });
            Directory.CreateDirectory(UsbStorage.LICENSE_FOLDER);
            File.WriteAllText(UsbStorage.LICENSE_FOLDER + "Fiber.lic", "FIBER," + DalrovoPcKit.SimulatedUnit.Instance.SerialNumber + ",2099-12-31,0000");

            Show<MainSetupMenu>(UIStates.SetupMenu);
            // The unit reports the stick: the status bar shows its USB icon, which opens the menu.
            DalrovoPcKit.SimulatedUnit.Instance.SetUsb(true);
            HeaderStatusBar bar = mForm.Controls.OfType<HeaderStatusBar>().Single();
            UIImage icon = (UIImage)Field(bar, "uiImgUsb");
            for (int i = 0; i < 50 && !icon.Visible; i++) { Pump(100); }
            Assert.IsTrue(icon.Visible);
            Tap(bar, "uiImgUsb_Click");
            USBMenu usb = (USBMenu)VisibleScreen();
            Assert.IsTrue(((OptionLabel)Field(usb, "optionBasePageLabelList")).Enabled);
            Assert.IsTrue(((OptionLabel)Field(usb, "optionBasePageLicensing")).Enabled);
            Assert.IsFalse(((OptionLabel)Field(usb, "optionBasePageCustomLimit")).Enabled, "no limits on the stick");

            ((UIOptionView)Field(usb, "uiOptionViewUSB")).SelectedItem = (OptionLabel)Field(usb, "optionBasePageLabelList");
            CheckBoxList copy = (CheckBoxList)VisibleScreen();
            CheckAllAndCopy(copy);
            Assert.AreEqual(new[] { "A1", "A2" }, File.ReadAllLines(SettingsFiles.LABEL_LIST_FOLDER + "Floor2.lbt"));

            copy = Show<CheckBoxList>(UIStates.UI_IMPORT_LICENSING_FROM_USB);
            Assert.AreEqual(0, CheckAllAndCopy(copy));
            Assert.IsFalse(File.Exists(SettingsFiles.FEATURES_FOLDER + "Fiber.lic"));

            SigmaTestResult result = new SigmaTestResult();
            result.autotestInfoCommonManaged.cableLabel = "USB-1";
            Controller.ModelMediatorFacade.Db.SaveTestResult(result);
            copy = Show<CheckBoxList>(UIStates.UI_EXPORT_TEST_RESULT_TO_USB);
            Assert.AreEqual(1, CheckAllAndCopy(copy));
            Assert.IsTrue(File.Exists(UsbStorage.RESULTS_FOLDER + Path.GetFileName(TestResultDatabase.DB_FILE)));
        }

        private int CheckAllAndCopy(CheckBoxList copy)
        {
            CheckedListBox list = (CheckedListBox)Field(copy, "uiCheckedListBox");
            for (int i = 0; i < list.Items.Count; i++) { list.SetItemChecked(i, true); }
            int copied = copy.CopyChecked();
            CloseNotice();
            return copied;
        }
    }
}
