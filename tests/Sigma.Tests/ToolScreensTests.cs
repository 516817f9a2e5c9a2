using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalrovoPcKit;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.Model.Localization;
using Sigma.Model.Network;
using Sigma.View.Autotest;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    /// <summary>
    /// What the tool screen tests share: the tools menu's buttons, taps on the plain screens'
    /// buttons, and answers to the question boxes a tool asks.
    /// </summary>
    public abstract class ToolScreensFixture : AutoTestFormFixture
    {
        protected ToolScreensFixture(string deviceFiles) : base(deviceFiles) { }

        protected ToolsMenu ToolsMenuShown()
        {
            Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved = true;
            Press(Keys.F4);
            return (ToolsMenu)VisibleScreen();
        }

        protected ToolButtonsPanel Panel(ToolsMenu menu)
        {
            return menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolButtonsPanel>()).Single();
        }

        protected void TapTool(ToolButtonE key)
        {
            Tap(Panel(ToolsMenuShown()).Factory.ToolButtons[key].Button);
        }

        /// <summary>
        /// The states the tools menu's own buttons lead to.
        /// </summary>
        protected List<UIStates> MenuStates(ToolsMenu menu)
        {
            return menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Where(b => b.Tag is UIStates).Select(b => (UIStates)b.Tag).ToList();
        }

        protected static void Click(Control screen, string text)
        {
            Button b = screen.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).First(x => x.Text == text && x.Visible);
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
            Pump(200);
        }

        protected static string Lines(Control screen)
        {
            return string.Join("\n", screen.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Label>()).Where(l => l.Visible).Select(l => l.Text));
        }

        /// <summary>
        /// Every question box shown until the timer is stopped is answered with the given button.
        /// </summary>
        protected static System.Windows.Forms.Timer AnswerQuestions(DialogResult answer)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 200;
            t.Tag = answer;
            t.Tick += new EventHandler(answerTimer_Tick);
            t.Start();
            return t;
        }

        private static void answerTimer_Tick(object sender, EventArgs e)
        {
            Form box = Application.OpenForms.OfType<WXMessageBox>().FirstOrDefault(f => f.Visible && f.Modal);
            if (box != null) { box.DialogResult = (DialogResult)((System.Windows.Forms.Timer)sender).Tag; }
        }

        /// <summary>
        /// Each button of the tools menu but those tried elsewhere opens a screen and leaves the
        /// program running; no tool shows twice (a menu button leads nowhere a factory button leads).
        /// </summary>
        protected void EveryToolOpensAScreen(params ToolButtonE[] triedElsewhere)
        {
            ToolsMenu menu = ToolsMenuShown();
            ToolButtonsPanel panel = Panel(menu);
            List<UIStates> states = MenuStates(menu);
            CollectionAssert.AllItemsAreUnique(states);
            System.Windows.Forms.Timer answers = AnswerQuestions(DialogResult.OK);
            try
            {
                foreach (ToolButtonE key in panel.Factory.ToolButtons.Keys.Except(triedElsewhere).ToList())
                {
                    TapTool(key);
                    Pump(800);
                    Controller.SigmaMessageBox.CloseAsync();
                    Assert.IsFalse(mForm.IsDisposed, key.ToString());
                    Assert.IsNotNull(VisibleScreen(), key.ToString());
                    CollectionAssert.DoesNotContain(states, Controller.ModelMediatorFacade.StateMachineController.CurrentState, key.ToString());
                }
                foreach (UIStates state in states)
                {
                    ToolsMenuShown();
                    Controller.ModelMediatorFacade.StateMachineController.SetCurrentState(state);
                    Assert.IsFalse(VisibleScreen() is ToolsMenu, state.ToString());
                }
            }
            finally
            {
                answers.Stop();
                Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved = true;
            }
        }
    }

    [TestFixture]
    public class ToolScreensCopperTests : ToolScreensFixture
    {
        public ToolScreensCopperTests() : base("copper-local") { }

        // Every copper tool opens its screen (Wiremap, Length delay and Factory calibration
        // in their own tests below); Learn NVP and Set Reference show once; the tone button opens
        // the tone generator.
        [Test]
        public void S18_EveryCopperToolOpensAScreen()
        {
            ToolsMenu menu = ToolsMenuShown();
            CollectionAssert.DoesNotContain(MenuStates(menu), UIStates.ToolsLearnNvp);
            CollectionAssert.DoesNotContain(MenuStates(menu), UIStates.ToolsSetRefMenu);
            TapTool(ToolButtonE.ToneGenerator);
            Assert.IsInstanceOf<ToolsToneGenerator>(VisibleScreen());
            EveryToolOpensAScreen(ToolButtonE.ToneGenerator, ToolButtonE.Copper_Wiremap, ToolButtonE.Copper_Length_Delay, ToolButtonE.Copper_Factory_Calibration);
        }

        // Learn NVP: the TDR times the fixture's cable; its known length gives the NVP, which
        // becomes the NVP setting the autotest measures lengths with; a length that is no number
        // is refused.
        [Test]
        public void LearnNvpFromTheTdrAndAKnownLength()
        {
            ConsolidatedSettings settings = Controller.ModelMediatorFacade.ManagedTestSetting.FetchData();
            double nvp = settings.TestSettingsCu.Nvp;
            try
            {
                TapTool(ToolButtonE.Copper_LearnNVP);
                ToolsLearnNVP learn = WaitFor<ToolsLearnNVP>(3000);
                TextBox length = (TextBox)Field(learn, "mTextBoxLength");
                length.Text = "abc";
                Click(learn, "Set NVP");
                Controller.SigmaMessageBox.CloseAsync();
                Pump(200);
                Assert.AreEqual(nvp, Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu.Nvp);
                float known = SimulatedUnit.Instance.Fixture.LengthMeters * 1.1f;
                length.Text = known.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Click(learn, "Set NVP");
                Assert.AreEqual(SimulatedUnit.Instance.Fixture.Nvp * 1.1, Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu.Nvp, 0.002);
                StringAssert.Contains("NVP set to 75.9 %", Lines(learn));
                SigmaTestResult result = Controller.ModelMediatorFacade.DalrovoFacade.Common.RunAutotest(Controller.ModelMediatorFacade.ManagedTestSetting.FetchData(), "NVP");
                Assert.AreEqual(known * 1.010f, result.cuTestResultFullManaged.pairLengthMeters[0], 0.1f);
            }
            finally
            {
                Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(settings);
            }
        }

        // A tap on a typed-in field, which holds the mouse as a press does, opens one
        // keyboard, the numeric keypad of a number field titled with its caption and starting
        // with its text, whose OK puts the text in the field.
        [Test]
        public void S20_TypedFieldFilledByOneKeyboard()
        {
            TapTool(ToolButtonE.Copper_LearnNVP);
            TextBox length = (TextBox)Field(WaitFor<ToolsLearnNVP>(3000), "mTextBoxLength");
            length.Text = "100";
            length.Capture = true;
            TypeOnNextKeyboard("110");
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(length, new object[] { EventArgs.Empty });
            Assert.AreEqual("110", length.Text);
            Assert.IsFalse(length.Capture);
            Assert.AreEqual("100", mKeyboardStartText);
            Assert.IsInstanceOf<RescoNumericKb>(Field(mKeyboard, "mIViewKeyboard"));
            Assert.AreEqual(Controller.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.KNOWN_CABLE_LENGTH), ((UILabel)Field(mKeyboard, "uiLabelTitle")).Text);
        }

        // Wiremap (a wiremap test) and Length delay measure the fixture's cable on the unit,
        // with no autotest result held; Length delay shows the length unit chosen (feet here).
        [Test]
        public void S18_WiremapAndLengthDelayMeasure()
        {
            TapTool(ToolButtonE.Copper_Wiremap);
            StringAssert.Contains("Wiremap: Pass", Lines(WaitFor<Sigma.View.Common.WiremapProgessUI>(3000)));
            Assert.AreEqual(TestType.COPMM, Controller.ModelMediatorFacade.TestMind.getCurrentTestType());
            SystemSettingsData system = Controller.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            LengthUnit unit = system.LengthMetricUnit;
            system.LengthMetricUnit = LengthUnit.Feet;
            Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(system);
            try
            {
                TapTool(ToolButtonE.Copper_Length_Delay);
                StringAssert.Contains(string.Format(System.Globalization.CultureInfo.InvariantCulture, "12  {0,5:0.0} ft", ConversionUtility.ConvertMeterToFeet(SimulatedUnit.Instance.Fixture.MeasureCopper().PairLengthMeters[0])), Lines(WaitFor<ToolsLengthDelay>(3000)));
            }
            finally
            {
                system.LengthMetricUnit = unit;
                Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(system);
            }
        }

        // Factory calibration calibrates the unit: the calibration date becomes today.
        [Test]
        public void S18_FactoryCalibrationSetsTheDate()
        {
            string before = File.ReadAllText(SettingsFiles.CALIBRATION_FILE);
            try
            {
                TapTool(ToolButtonE.Copper_Factory_Calibration);
                Click(WaitFor<ToolsFactoryCalibration>(3000), "Calibrate");
                Assert.AreEqual(SimulatedUnit.Instance.Now.ToString("yyyy-MM-dd"), File.ReadAllText(SettingsFiles.CALIBRATION_FILE));
            }
            finally
            {
                File.WriteAllText(SettingsFiles.CALIBRATION_FILE, before);
            }
        }

        // Copper set reference: the reference the unit took shows per pair, and is saved.
        [Test]
        public void CopperReferenceShownAndSaved()
        {
            int before = Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length;
            TapTool(ToolButtonE.Copper_Set_Reference);
            ToolsSetReferencePage page = WaitFor<ToolsSetReferencePage>(3000);
            Pump(300);
            StringAssert.Contains(string.Format("Pair 1: {0:0.0} m", SimulatedUnit.Instance.Fixture.MeasureCopper().PairLengthMeters[0]), Lines(page));
            Click(page, "Save Reference");
            Assert.AreEqual(before + 1, Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length);
            Assert.IsFalse(((Button)Field(page, "mButtonSave")).Enabled);
        }

        // Bluetooth switches the unit's Bluetooth; the status bar shows it while on.
        [Test]
        public void BluetoothOnAndOff()
        {
            ToolsBluetooth bt = Show<ToolsBluetooth>(UIStates.ToolsBluetooth);
            UIElement icon = (UIElement)Field(Field(mForm, "uiHeaderStatusBar"), "uiImageWifi");
            Click(bt, "On");
            Assert.IsTrue(SimulatedUnit.Instance.BluetoothOn);
            Assert.IsTrue(icon.Visible);
            StringAssert.Contains("Bluetooth is on", Lines(bt));
            Click(bt, "Off");
            Assert.IsFalse(SimulatedUnit.Instance.BluetoothOn);
            Assert.IsFalse(icon.Visible);
        }

        // F6 shows the unit's model, serial number and software version.
        [Test]
        public void S2_AboutShowsTheUnit()
        {
            Press(Keys.F6);
            AboutUsUi about = (AboutUsUi)VisibleScreen();
            StringAssert.Contains("Model: " + SimulatedUnit.Instance.Model, Lines(about));
            StringAssert.Contains("Serial number: " + SimulatedUnit.Instance.SerialNumber, Lines(about));
            StringAssert.Contains("Software version: " + UsbStorage.GetInstalledVersion(), Lines(about));
        }

        // Upgrade installs the newer firmware of the USB stick after its question.
        [Test]
        public void UpgradeInstallsTheUsbFirmware()
        {
            string installed = UsbStorage.GetInstalledVersion();
            bool hadStick = Directory.Exists(UsbStorage.USB_ROOT);
            string firmware = UsbStorage.FIRMWARE_FOLDER + UsbStorage.FIRMWARE_PREFIX + "99.0.0.bin";
            Directory.CreateDirectory(UsbStorage.FIRMWARE_FOLDER);
            File.WriteAllText(firmware, "firmware");
            System.Windows.Forms.Timer answers = AnswerQuestions(DialogResult.Yes);
            bool rebooted = false;
            SimulatedUnit.Instance.RebootHandler = () => rebooted = true;
            try
            {
                ToolsUpgrade upgrade = Show<ToolsUpgrade>(UIStates.ToolsUpgrade);
                StringAssert.Contains("On the USB stick: 99.0.0", Lines(upgrade));
                Click(upgrade, "Upgrade firmware");
                Assert.AreEqual("99.0.0", UsbStorage.GetInstalledVersion());
                Assert.IsTrue(rebooted);
            }
            finally
            {
                SimulatedUnit.Instance.RebootHandler = null;
                answers.Stop();
                Controller.SigmaMessageBox.CloseAsync();
                Pump(300);
                File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, installed);
                File.Delete(firmware);
                if (!hadStick) { Directory.Delete(UsbStorage.USB_ROOT, true); }
            }
        }

        // Network file transfer: over the joined Wi-Fi a known user signs in to the cloud server
        // (the stand-in on this machine) and goes on to the choice of files; a wrong password
        // is refused; signing out ends it.
        [Test]
        public void NetworkFileTransferSignsIn()
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) { dir = Path.GetDirectoryName(dir); }
            string folder = Path.Combine(Path.GetTempPath(), "i19-cloud-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "AppData", "Acme", "tom@acme.test"));
            File.WriteAllText(Path.Combine(folder, "users.txt"), "tom@acme.test,secret,Acme,Technician,Tom,Ray\n");
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            object cloud = Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(dir, "stubs", "CloudServer", "bin", "Debug", "CloudServer.exe")).GetType("CloudServer.Server"), folder);
            cloud.GetType().GetMethod("Start").Invoke(cloud, new object[] { port });
            SimulatedUnit.Instance.JoinNetwork("OfficeNet", "secret123");
            try
            {
                TapTool(ToolButtonE.Cloud);
                ToolsNetworkFileTransfer signIn = (ToolsNetworkFileTransfer)VisibleScreen();
                ((TextBox)Field(signIn, "mTextBoxServer")).Text = "127.0.0.1:" + port;
                ((TextBox)Field(signIn, "mTextBoxUser")).Text = "tom@acme.test";
                ((TextBox)Field(signIn, "mTextBoxPassword")).Text = "wrong";
                Click(signIn, "Sign In");
                Controller.SigmaMessageBox.CloseAsync();
                Assert.AreSame(signIn, VisibleScreen());
                ((TextBox)Field(signIn, "mTextBoxPassword")).Text = "secret";
                Click(signIn, "Sign In");
                ToolsNtwFileTransferSelect select = (ToolsNtwFileTransferSelect)VisibleScreen();
                StringAssert.Contains("Signed in as tom@acme.test", Lines(select));
                Click(select, "Sign Out");
                Assert.IsFalse(Controller.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData().loggedin);
            }
            finally
            {
                cloud.GetType().GetMethod("Stop").Invoke(cloud, null);
                SimulatedUnit.Instance.LeaveNetwork();
                Directory.Delete(folder, true);
            }
        }

        // The scan lists the unit's networks; a secured one joins with its key and stays
        // stored with it, and a restart joins it again; forget leaves it.
        [Test]
        public void S17_WifiScanConnectRememberForget()
        {
            ToolsWirelessNetwork wifi = Show<ToolsWirelessNetwork>(UIStates.ToolsWirelessNetwork);
            Pump(500);
            UIListView list = (UIListView)Field(wifi, "uiListViewNetworks");
            CollectionAssert.AreEquivalent(new[] { "OfficeNet", "GuestNet" }, list.StringData);
            list.SelectedIndex = Array.IndexOf(list.StringData, "OfficeNet");
            ((UITextBox)Field(wifi, "uiTextBoxWifiKey")).Text = "secret123";
            ((UICheckBox)Field(wifi, "uiCheckBoxRmbrnetwork")).Checked = false;
            Tap(wifi, "uiButtonConfirm");
            try
            {
                Assert.AreEqual("OfficeNet", SimulatedUnit.Instance.ConnectedSsid);
                Assert.IsTrue(Controller.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData().RemAssocNetw);
                ManagedSetting<NetworkCredentialData> file = new ManagedSetting<NetworkCredentialData>(SettingsFiles.NETWORK_CREDENTIALS);
                Assert.AreEqual("OfficeNet", file.FetchData().Ssid);
                Assert.AreEqual("secret123", file.FetchData().Passkey);
                SimulatedUnit.Instance.LeaveNetwork();
                new NetworkViewMind(file);
                Assert.AreEqual("OfficeNet", SimulatedUnit.Instance.ConnectedSsid);

                list.SelectedIndex = Array.IndexOf(list.StringData, "GuestNet");
                Assert.IsTrue(((UIButton)Field(wifi, "uiBtnForgetNtw")).Visible);
                Tap(wifi, "uiBtnForgetNtw");
                Assert.IsNull(SimulatedUnit.Instance.ConnectedSsid);
            }
            finally
            {
                Controller.ModelMediatorFacade.NetworkViewMind.NetworkSetup.removeNetworks();
            }
        }
    }

    [TestFixture]
    public class ToolScreensFiberTests : ToolScreensFixture
    {
        public ToolScreensFiberTests() : base("fiber-local") { }

        private static float ExpectedDbm(int index)
        {
            return -20f - 0.3f - SimulatedUnit.Instance.Fixture.MeasureFiber(false).LossDb[index];
        }

        // The fiber unit's menu holds the fiber buttons, no copper one; every fiber tool
        // opens its screen (MPO/MTP adapters too); Set Reference shows once.
        [Test]
        public void S18_EveryFiberToolOpensAScreen()
        {
            ToolsMenu menu = ToolsMenuShown();
            Assert.IsInstanceOf<FiberToolsMenuButtonFactory>(Panel(menu).Factory);
            Assert.IsFalse(Panel(menu).Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_Wiremap));
            CollectionAssert.DoesNotContain(MenuStates(menu), UIStates.ToolsSetRefMenu);
            EveryToolOpensAScreen();
        }

        // The light source sends at the wavelength picked, and is switched off.
        [Test]
        public void LightSourcePerWavelength()
        {
            TapTool(ToolButtonE.Fiber_Light_Source);
            ToolsFiberLightSource source = (ToolsFiberLightSource)VisibleScreen();
            Click(source, "1300 nm");
            Assert.AreEqual(1300, SimulatedUnit.Instance.LightSourceNm);
            StringAssert.Contains("Source on at 1300 nm", Lines(source));
            Click(source, "Off");
            Assert.AreEqual(0, SimulatedUnit.Instance.LightSourceNm);
        }

        // MPO/MTP adapters: the MPO source goes on, and sends on the channel picked.
        [Test]
        public void MpoAdaptersSourcePerChannel()
        {
            TapTool(ToolButtonE.Fiber_MPOMTP);
            ToolsMPOLightSource source = (ToolsMPOLightSource)VisibleScreen();
            Click(source, "Source On");
            Assert.IsTrue(SimulatedUnit.Instance.MpoSourceOn);
            Click(source, "Channel");
            Click(VisibleScreen(), "Channel 3");
            Assert.AreEqual(3, SimulatedUnit.Instance.MpoSourceChannel);
            Controller.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            Click(VisibleScreen(), "Source Off");
            Assert.IsFalse(SimulatedUnit.Instance.MpoSourceOn);
        }

        // The power meter shows the far end's light through the fixture per wavelength, and
        // follows the fixture while shown; leaving it turns the meter off.
        [Test]
        public void PowerMeterFollowsTheFixture()
        {
            float length = SimulatedUnit.Instance.Fixture.LengthMeters;
            try
            {
                TapTool(ToolButtonE.Fiber_Power_Meter);
                ToolsFiberPowerMeter meter = (ToolsFiberPowerMeter)VisibleScreen();
                StringAssert.Contains(string.Format("850 nm: {0:0.00} dBm", ExpectedDbm(0)), Lines(meter));
                StringAssert.Contains(string.Format("1300 nm: {0:0.00} dBm", ExpectedDbm(1)), Lines(meter));
                SimulatedUnit.Instance.Fixture.LengthMeters = 1000f;
                Pump(2500);
                StringAssert.Contains(string.Format("850 nm: {0:0.00} dBm", ExpectedDbm(0)), Lines(meter));
                ToolsMenuShown();
                Assert.IsFalse(SimulatedUnit.Instance.PowerMeterOn);
            }
            finally
            {
                SimulatedUnit.Instance.Fixture.LengthMeters = length;
            }
        }

        // The power meter reading gives the loss against the reference the set reference took.
        [Test]
        public void PowerMeterReadingAgainstTheReference()
        {
            TapTool(ToolButtonE.Fiber_Set_Reference);
            Pump(1500);
            ToolsFiberPowerMeterReading reading = Show<ToolsFiberPowerMeterReading>(UIStates.ToolsFiberPowerMeterReading);
            StringAssert.Contains(string.Format("loss {0:0.00} dB", -20.3f - ExpectedDbm(0)), Lines(reading));
            Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved = true;
        }

        // The inspection probe: the mode picked sets what it inspects; a defect on the fixture's
        // end faces fails them.
        [Test]
        public void InspectionProbeModeAndRun()
        {
            int defects = SimulatedUnit.Instance.Fixture.EndFaceDefects;
            try
            {
                TapTool(ToolButtonE.Fiber_Inspection_Probe);
                Click(VisibleScreen(), "Select Mode");
                Click(VisibleScreen(), "MPO (12 fibers)");
                StringAssert.Contains("Mode: MPO (12 fibers)", Lines(VisibleScreen()));
                Click(VisibleScreen(), "Run");
                ToolsInspectionProbe probe = (ToolsInspectionProbe)VisibleScreen();
                Click(probe, "Inspect");
                StringAssert.StartsWith("Pass", ((Label)Field(probe, "mLabelResult")).Text);
                StringAssert.Contains("Fiber 12: 0 defects", Lines(probe));
                SimulatedUnit.Instance.Fixture.EndFaceDefects = 2;
                Click(probe, "Inspect");
                StringAssert.Contains("Fiber 1: 2 defects, 0 scratches, Fail", Lines(probe));
            }
            finally
            {
                SimulatedUnit.Instance.Fixture.EndFaceDefects = defects;
            }
        }
    }

    [TestFixture]
    public class ToolScreensFiberRemoteTests : ToolScreensFixture
    {
        public ToolScreensFiberRemoteTests() : base("fiber-remote") { }

        // The remote fiber unit has no set reference, power meter or MPO/MTP tool (its
        // other tools are the local unit's).
        [Test]
        public void S18_RemoteFiberUnitHasNoReferenceOrMeterTools()
        {
            Dictionary<ToolButtonE, ABaseToolButton> buttons = Panel(ToolsMenuShown()).Factory.ToolButtons;
            CollectionAssert.IsSubsetOf(new[] { ToolButtonE.Fiber_Light_Source, ToolButtonE.Fiber_Inspection_Probe, ToolButtonE.Fiber_VFL }, buttons.Keys);
            Assert.IsFalse(buttons.ContainsKey(ToolButtonE.Fiber_Set_Reference));
            Assert.IsFalse(buttons.ContainsKey(ToolButtonE.Fiber_Power_Meter));
            Assert.IsFalse(buttons.ContainsKey(ToolButtonE.Fiber_MPOMTP));
        }
    }

    [TestFixture]
    public class ToolScreensEvtaraTests : ToolScreensFixture
    {
        public ToolScreensEvtaraTests() : base("evtara-local") { }

        // Upgrade and Cloud setup stay off the units other than Dalrovo.
        [Test]
        public void S18_NoUpgradeOffDalrovo()
        {
            ToolsMenu menu = ToolsMenuShown();
            CollectionAssert.DoesNotContain(MenuStates(menu), UIStates.ToolsUpgrade);
            Assert.IsFalse(Panel(menu).Factory.ToolButtons.ContainsKey(ToolButtonE.Cloud));
        }

        // Wi-Fi ad hoc (units other than Dalrovo): the unit hosts a network named after its
        // serial number, and stops it.
        [Test]
        public void WifiAdhocHostsANetwork()
        {
            Click(ToolsMenuShown(), "Wi-Fi Ad Hoc");
            ToolsWirelessNetworkAdhoc adhoc = (ToolsWirelessNetworkAdhoc)VisibleScreen();
            Click(adhoc, "Start");
            Assert.AreEqual(SimulatedUnit.Instance.SerialNumber, SimulatedUnit.Instance.AdhocSsid);
            StringAssert.Contains("Hosting " + SimulatedUnit.Instance.SerialNumber, Lines(adhoc));
            Click(adhoc, "Stop");
            Assert.IsNull(SimulatedUnit.Instance.AdhocSsid);
        }
    }

    [TestFixture]
    public class ToolScreensMpoRemoteTests : ToolScreensFixture
    {
        public ToolScreensMpoRemoteTests() : base("mpo-remote") { }

        // F4 on the remote MPO unit opens its tool, the MPO light source, which goes on and
        // sends on the channel picked.
        [Test]
        public void S18_MpoRemoteLightSourcePerChannel()
        {
            Press(Keys.F4);
            ToolsMPOLightSource source = (ToolsMPOLightSource)VisibleScreen();
            Click(source, "Source On");
            Click(source, "Channel");
            Click(VisibleScreen(), "Channel 12");
            Assert.IsTrue(SimulatedUnit.Instance.MpoSourceOn);
            Assert.AreEqual(12, SimulatedUnit.Instance.MpoSourceChannel);
            Controller.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            StringAssert.Contains("Source on, channel 12", Lines(VisibleScreen()));
        }

    }

    [TestFixture]
    public class ToolScreensMpoTests : ToolScreensFixture
    {
        public ToolScreensMpoTests() : base("mpo-local") { }

        // The MPO unit's menu holds the MPO tools (their screens are tried below), none of
        // the fiber unit's.
        [Test]
        public void S18_MpoUnitHasTheMpoTools()
        {
            ABaseToolsButtonFactory factory = Panel(ToolsMenuShown()).Factory;
            Assert.IsInstanceOf<MPOToolsMenuButtonFactory>(factory);
            CollectionAssert.IsSubsetOf(new[] { ToolButtonE.MPO_Set_Reference, ToolButtonE.MPO_Power_Meter, ToolButtonE.MPO_Fiber_Map, ToolButtonE.MPO_Inspection_Probe }, factory.ToolButtons.Keys);
            Assert.IsFalse(factory.ToolButtons.ContainsKey(ToolButtonE.Fiber_Power_Meter));
        }

        // The MPO power meter shows the far end's light per channel.
        [Test]
        public void MpoPowerMeterPerChannel()
        {
            TapTool(ToolButtonE.MPO_Power_Meter);
            ToolsMPOPowerMeter meter = (ToolsMPOPowerMeter)VisibleScreen();
            float dbm = -20f - 0.3f - SimulatedUnit.Instance.Fixture.MeasureFiber(false).LossDb[0];
            StringAssert.Contains(string.Format("Channel 12: {0:0.00} dBm", dbm), Lines(meter));
        }

        // The MPO set reference shows the reference per wavelength and saves it; the fiber map
        // follows the fixture's polarity.
        [Test]
        public void MpoReferenceAndFiberMap()
        {
            string polarity = SimulatedUnit.Instance.Fixture.MpoPolarity;
            try
            {
                int before = Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length;
                TapTool(ToolButtonE.MPO_Set_Reference);
                ToolsMPOReference reference = WaitFor<ToolsMPOReference>(3000);
                Pump(300);
                StringAssert.Contains("850 nm: -20.30 dBm out", Lines(reference));
                Click(reference, "Save");
                Assert.AreEqual(before + 1, Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length);

                SimulatedUnit.Instance.Fixture.MpoPolarity = "B";
                TapTool(ToolButtonE.MPO_Fiber_Map);
                Pump(1500);
                reference = WaitFor<ToolsMPOReference>(3000);
                StringAssert.Contains("Channel 1 -> 12", Lines(reference));
            }
            finally
            {
                SimulatedUnit.Instance.Fixture.MpoPolarity = polarity;
            }
        }
    }
}
