using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Data;
using Sigma.View.Setup;
using Sigma.View.Setup.SystemSettings;
using Sigma.View.Skins;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    /// <summary>
    /// MainForm as SigmaViewProgram builds it, on the simulated copper local unit, driven through
    /// its keys, its message box and its keyboard input box.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA), NonParallelizable]
    public class MainFormTests
    {
        private MainForm mForm;

        /// <summary>
        /// The unit's device files (copper, local) on the flash root the program reads.
        /// </summary>
        private static void EnsureDeviceFiles()
        {
            if (File.Exists(UnitInformation.DEVICE_CONFIG_FILE)) { return; }
            string dir = TestContext.CurrentContext.TestDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) { dir = Path.GetDirectoryName(dir); }
            string from = Path.Combine(dir, "stubs", "DalrovoPcKit", "DeviceFiles", "copper-local", "ResidentFlash3", "DeviceInfo");
            Directory.CreateDirectory(@"\ResidentFlash3\DeviceInfo");
            foreach (string f in Directory.GetFiles(from)) { File.Copy(f, @"\ResidentFlash3\DeviceInfo\" + Path.GetFileName(f), true); }
        }

        [OneTimeSetUp]
        public void Start()
        {
            EnsureDeviceFiles();
            mForm = new MainForm();
        }

        [OneTimeTearDown]
        public void Close()
        {
            SigmaFormFixture.CloseForm(mForm);
        }

        private static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        private CommonView VisibleScreen()
        {
            Pump(200);
            return mForm.Controls.OfType<CommonView>().Single(c => c.Visible && c.Top == 30);
        }

        private void Press(Keys k)
        {
            typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mForm, new object[] { new KeyEventArgs(k) });
        }

        private AbstractGenericActionController Controller
        {
            get { return (AbstractGenericActionController)typeof(MainForm).GetField("mAbstractActionController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm); }
        }

        // After the splash the 272 x 480 form shows the EULA on the first start, else the
        // setup menu; the header stays on top.
        [Test]
        public void S1_StartShowsEulaOrSetupMenu()
        {
            Assert.AreEqual(new System.Drawing.Size(272, 480), mForm.ClientSize);
            CommonView first = VisibleScreen();
            Assert.That(first is EulaUi || first is MainSetupMenu, first.GetType().Name);
            Assert.IsTrue(mForm.Controls.OfType<HeaderStatusBar>().Single().Visible);
        }

        // F1 setup, F3 data, F4 tools, F6 about (allowed from tools) reach their screens;
        // Back returns along the way taken.
        [Test]
        public void S2_FrontKeysReachTheirScreens()
        {
            Press(Keys.F1);
            Assert.IsInstanceOf<MainSetupMenu>(VisibleScreen());
            Press(Keys.F3);
            Assert.IsInstanceOf<MainDataMenu>(VisibleScreen());
            Press(Keys.F4);
            Assert.IsInstanceOf<ToolsMenu>(VisibleScreen());
            Press(Keys.F6);
            Assert.IsInstanceOf<AboutUsUi>(VisibleScreen());
            Controller.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            Assert.IsInstanceOf<ToolsMenu>(VisibleScreen());
        }

        // A timed notice shows over the disabled form and closes itself.
        [Test]
        public void S19_TimedNoticeClosesItself()
        {
            Controller.SigmaMessageBox.ShowModalMode("Notice", "Please wait", 500);
            Pump(100);
            Assert.IsTrue(Application.OpenForms.OfType<WXMessageBox>().Any(f => f.Visible));
            Assert.IsFalse(mForm.Enabled);
            Pump(2000);
            Assert.IsFalse(Application.OpenForms.OfType<WXMessageBox>().Any(f => f.Visible));
            Assert.IsTrue(mForm.Enabled);
        }

        // Text typed into the input box comes back trimmed once accepted with OK.
        [Test]
        public void S20_TextEntryReturnsTheTypedText()
        {
            SigmaFormFixture.TypeOnNextKeyboard("  Site 7 ");
            KeyboardInputOutputData data = Controller.ViewKeyboardInputBox.ShowMultilineKeyboard("Site", string.Empty, false, KeyboardMode.Full);
            Assert.IsTrue(data.IsDataAccepted);
            Assert.AreEqual("Site 7", data.DataStringTrimmed);
        }

        // A local unit wears the light gray skin; a language change gives the skin its font.
        [Test]
        public void S21_SkinAndLanguageFont()
        {
            Press(Keys.F1);
            CommonView screen = VisibleScreen();
            Assert.IsInstanceOf<LightGrayTheme>(screen.ThemeManager);
            Assert.AreEqual(screen.ThemeManager.getBackgroundColor(), screen.BackColor);
            mForm.ChangeLanguage(LanguageID.KO, true, false);
            Assert.AreEqual("Gulim", screen.ThemeManager.FontCommon);
            mForm.ChangeLanguage(LanguageID.English, true, false);
            Assert.AreEqual("Arial", screen.ThemeManager.FontCommon);
        }
    }
}
