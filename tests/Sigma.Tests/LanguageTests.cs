/*
 * These tests switch the language, either through the Languages screen or through
 * LanguageChange.ChangeLanguage, and check the texts that screens and a question box then show.
 * Any language a test chooses stays on until BackToEnglish runs after it and resets both the
 * settings file and the running UI. The factory-reset question is caught by a WinForms timer that
 * is started before the tap. The tap does not return while the modal box is up, so the tick reads
 * the box's text into mQuestion and answers No.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.View.Autotest;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Data;
using Sigma.View.Setup;
using Sigma.View.Setup.SystemSettings;
using Sigma.View.Setup.TestSettings;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    /// <summary>
    /// The language chosen on the Languages screen, as the screens and messages show it.
    /// </summary>
    [TestFixture]
    public class LanguageTests : SetupScreenFixture
    {
        /// <summary>
        /// Filled in by the timer tick and read only after the tap returns.
        /// </summary>
        private string mQuestion;

        [TearDown]
        public void BackToEnglish()
        {
            // Both the stored setting and the live language go back to English, so the next test
            // starts in English on screen and on file.
            SystemSettingsData l_data = Controller.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            l_data.currentLanguage = LanguageID.English;
            Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(l_data);
            Controller.ControllerFacade.LanguageChange.ChangeLanguage(LanguageID.English, true, true);
        }

        // Deutsch, chosen under System settings > Language, is kept; the setup menu, the tools
        // menu, a plain screen's Back button and the factory reset's question then read in German.
        [Test]
        public void S21_GermanChosenSetupMenuAndMessageReadInGerman()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            SystemSettingMenu settings = Show<SystemSettingMenu>(UIStates.eSystemSettingsMenu);
            UIOptionView page2 = (UIOptionView)Field(settings, "uiOptionViewSystemSetting2");
            // Selecting the Languages option on the second options page opens LanguagesMenu, which
            // the cast below expects.
            page2.SelectedItem = (OptionLabel)Field(settings, "optionBasePageLanguages");
            LanguagesMenu languages = (LanguagesMenu)VisibleScreen();
            Button deutsch = ((Control)Field(languages, "uiPanelBody")).Controls.OfType<Button>().Single(b => b.Text == "Deutsch");
            // The private click handler is invoked directly, with the Deutsch button as sender.
            typeof(LanguagesMenu).GetMethod("languageButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(languages, new object[] { deutsch, EventArgs.Empty });

            // A new ManagedSetting reads SYSTEM_SETTINGS again, so this checks what was written to
            // the file.
            Assert.AreEqual(LanguageID.DE, new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS).FetchData().currentLanguage);
            // After the choice, the same settings-menu instance must be the screen that is
            // showing.
            Assert.AreSame(settings, VisibleScreen());
            Assert.AreEqual("Sprache", ((OptionLabel)Field(settings, "optionBasePageLanguages")).Text);

            MainSetupMenu setup = Show<MainSetupMenu>(UIStates.SetupMenu);
            Assert.AreEqual("Einrichtung", ((Label)Field(setup, "uiLabelTitle")).Text);
            string[] buttons = ((Control)Field(setup, "uiPanelBody")).Controls.OfType<Button>().Select(b => b.Text).ToArray();
            Assert.That(buttons, Is.SupersetOf(new[] { "Testeinstellungen", "Bediener", "Standorte", "Systemeinstellungen" }));
            Assert.AreEqual("Werkzeuge", ((Label)Field(Show<ToolsMenu>(UIStates.ToolsMainMenu), "uiLabelTitle")).Text);
            Assert.AreEqual("Zurück", ((Button)Field(Show<MainDataMenu>(UIStates.DataMenu), "uiButtonBack")).Text);

            RestoreFactoryMenu restore = Show<RestoreFactoryMenu>(UIStates.FactorySetting);
            // The timer is System.Windows.Forms.Timer, so its ticks run on the UI thread inside
            // the question box's modal loop, checking every 200 ms.
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += new EventHandler(this.answerQuestionNo_Tick);
            t.Start();
            Tap(restore, "uiButtonConfirm_Click");
            Assert.AreEqual("Alle Einstellungen werden auf die Werkseinstellungen zurückgesetzt. Fortfahren?", mQuestion);
        }

        private static string Texts(PlainScreen screen)
        {
            // Joins the Text of every body control with newlines, so one Contains can find a
            // phrase in any of them.
            return string.Join("\n", ((Control)Field(screen, "uiPanelBody")).Controls.Cast<Control>().Select(c => c.Text).ToArray());
        }

        // The added screens follow the language: the test settings, shown before the change,
        // read in Japanese at once; battery, device info, chart options, the NVP screen, a list's
        // title, Learn NVP, the MPO polarity and an autotest's status, wiremap and lengths read in
        // Japanese when shown, audio and the status in German.
        [Test]
        public void S21_AddedScreensReadInTheChosenLanguage()
        {
            TestSettingsMenu setup = Show<TestSettingsMenu>(UIStates.TestMenu);
            // The language changes after the test settings screen is already shown, so this checks
            // that a screen on display updates.
            Controller.ControllerFacade.LanguageChange.ChangeLanguage(LanguageID.JA, true, true);
            StringAssert.Contains("リミット", Texts(setup));
            StringAssert.Contains("バッテリー残量: ", Texts(Show<BatteryMenu>(UIStates.Battery)));
            StringAssert.Contains("シリアル番号: ", Texts(Show<DeviceInfoMenu>(UIStates.DeviceInfo)));
            StringAssert.Contains("リミット線", Texts(Show<AutotestChartingOptionsMenu>(UIStates.FilterMenu)));
            StringAssert.Contains("NVP (0.50～0.99)", Texts(Show<NVPMenu>(UIStates.NvpList)));
            Assert.AreEqual("ケーブル", ((Label)Field(Show<TestSetupMenuTypeA>(UIStates.CopperCablePrefList), "uiLabelTitle")).Text);
            StringAssert.Contains("既知のケーブル長 (m):", Texts(Show<ToolsLearnNVP>(UIStates.ToolsLearnNvp)));
            Assert.AreEqual("タイプ B", AutotestMPOMap.Polarity(new[] { 2, 1 }));
            Controller.AutoTestOps.PerformAutoTest();
            // Pumps in 100 ms steps, up to 10 s, until the autotest stops running.
            for (int i = 0; i < 100 && Controller.AutoTestOps.IsRunning; i++) { Pump(100); }
            StringAssert.Contains("総合: 合格", Texts(Show<AutotestDetail>(UIStates.AutoTestStatus)));
            StringAssert.Contains("近端", Texts(Show<AutotestWiremap>(UIStates.WirMapDetailsMenu)));
            StringAssert.Contains("遅延", Texts(Show<AutotestLengthDelay>(UIStates.AutoTestLenAndNvpMenu)));
            // The language switches to German while the result is still loaded; DiscardTestResult
            // at the end drops the result this test made.
            Controller.ControllerFacade.LanguageChange.ChangeLanguage(LanguageID.DE, true, true);
            StringAssert.StartsWith("Ton: ", Texts(Show<AudioSetupMenu>(UIStates.Audio)));
            StringAssert.Contains("Gesamt: ", Texts(Show<AutotestDetail>(UIStates.AutoTestStatus)));
            Controller.AutoTestOps.DiscardTestResult();
        }

        /// <summary>
        /// Reads the question box that is up and answers it with No.
        /// </summary>
        private void answerQuestionNo_Tick(object sender, EventArgs e)
        {
            WXMessageBox box = Application.OpenForms.OfType<WXMessageBox>().FirstOrDefault(f => f.Visible && f.Modal);
            // No visible modal box yet means the question has not opened, so the timer keeps
            // ticking.
            if (box == null) { return; }
            ((Timer)sender).Stop();
            mQuestion = ((UILabel)Field(box, "uiLabelDescription")).Text;
            // Setting DialogResult on a modal WinForms form closes it, which lets the tap return.
            box.DialogResult = DialogResult.No;
        }
    }
}
