/*
 * Drives the setup, list and result screens of the shared MainForm on simulated copper and fiber
 * units, then checks what the next autotest or save holds. Both fixtures build on
 * AutoTestFormFixture and share one form, so each test first brings up its own start screen with
 * Show or the front keys. Small helpers click a body-panel button by its text, type into the first
 * text box, start an autotest with F1 then F2, and read stored results by deserializing database
 * rows, newest first. The copper fixture resets test and label settings and seeds one-line
 * operator and site lists before its tests. Its tests change the same settings, so the reset runs
 * again after them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Labeling;
using Sigma.Model.Utilities;
using Sigma.View.Autotest;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Data;
using Sigma.View.Setup;
using Sigma.View.Setup.Profile;
using Sigma.View.Setup.SystemSettings;
using Sigma.View.Setup.TestSettings;

namespace Sigma.Tests
{
    /// <summary>
    /// Test setup, lists and saved results on the simulated copper local unit, from the setup
    /// and data menus to the next autotest and its saved result.
    /// </summary>
    [TestFixture]
    public class SetupListsTests : AutoTestFormFixture
    {
        public SetupListsTests() : base("copper-local") { }

        /// <summary>
        /// Calling the teardown first means the copper tests start from a newly constructed
        /// ConsolidatedSettings and LabelSettingsData, whatever an earlier fixture left behind.
        /// </summary>
        [OneTimeSetUp]
        public void Files()
        {
            FactorySettings();
            // Deleting the whole folder drops operators and sites added on earlier runs, such as
            // Cy or Dee. Otherwise the first add of Dee in the repeated-name test would already be
            // refused.
            if (Directory.Exists(TextFileListHandler.LIST_FOLDER)) { Directory.Delete(TextFileListHandler.LIST_FOLDER, true); }
            Directory.CreateDirectory(TextFileListHandler.LIST_FOLDER);
            // LIST_FOLDER is joined to the file name by plain concatenation, so it must end with a
            // path separator. Each list starts with one entry, Ann and North, which
            // S10_SavedResultCarriesOperatorAndSite picks.
            File.WriteAllLines(TextFileListHandler.LIST_FOLDER + "Operators.txt", new[] { "Ann" });
            File.WriteAllLines(TextFileListHandler.LIST_FOLDER + "Sites.txt", new[] { "North" });
        }

        // The settings and labelling changed here would change the next fixtures' autotests.
        [OneTimeTearDown]
        public void FactorySettings()
        {
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(new ConsolidatedSettings());
            Controller.ModelMediatorFacade.LabelSettingData.PushDataToMemoryAndFile(new LabelSettingsData());
        }

        /// <summary>
        /// Single throws when no button or more than one button has this exact text. A list entry's
        /// text must therefore carry its ON_MARK or OFF_MARK prefix, and a wrong mark fails the
        /// test. The short pump lets the screen change caused by the click take place before the
        /// next lookup.
        /// </summary>
        private void Click(string text)
        {
            FlowLayoutPanel body = (FlowLayoutPanel)Field(VisibleScreen(), "uiPanelBody");
            body.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
            Pump(100);
        }

        /// <summary>
        /// Only the Text property is set and no key events are sent. The screens used here have
        /// their entry box as the first TextBox in the body panel.
        /// </summary>
        private void Type(string text)
        {
            FlowLayoutPanel body = (FlowLayoutPanel)Field(VisibleScreen(), "uiPanelBody");
            body.Controls.OfType<TextBox>().First().Text = text;
        }

        /// <summary>
        /// Unlike ResultScreensFixture.RunAutotest, this does not discard an unsaved result first.
        /// It waits up to 5000 ms for the copper status screen, then returns the result that the
        /// GUI strategy holds.
        /// </summary>
        private SigmaTestResult RunAutotest()
        {
            Press(Keys.F1);
            Press(Keys.F2);
            WaitFor<AutotestDetail>(5000);
            return Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
        }

        /// <summary>
        /// The save is clicked on whichever screen is visible. First() of Saved is the row with the
        /// highest id, which is taken to be the one just stored.
        /// </summary>
        private SigmaTestResult SaveShownResult()
        {
            ((Button)Field(VisibleScreen(), "mButtonSave")).PerformClick();
            Pump(200);
            return Saved().First();
        }

        /// <summary>
        /// The stored results, the last saved first.
        /// </summary>
        private SigmaTestResult[] Saved()
        {
            // DataViewSortingE.Nothing gives no order, so rows are sorted by id, descending. Each
            // COL_DATA byte array is deserialized with BinaryFormatter into a SigmaTestResult.
            // Every stored row is read on each call.
            return Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing)
                .OrderByDescending(r => (int)r[TestResultDatabase.COL_ID])
                .Select(r => (SigmaTestResult)new BinaryFormatter().Deserialize(new MemoryStream((byte[])r[TestResultDatabase.COL_DATA]))).ToArray();
        }

        /// <summary>
        /// The text of the notice left up (an OK box shown without waiting), which is then closed.
        /// </summary>
        private string Notice()
        {
            // The first pump lets the non-blocking box appear and set its text before the private
            // label is read. The second pump, after CloseAsync, lets it close so the next
            // VisibleScreen finds the form's own screen.
            Pump(300);
            string text = ((UILabel)Field(Field(Controller.SigmaMessageBox, "mNonBlockingMessageBox"), "uiLabelDescription")).Text;
            Controller.SigmaMessageBox.CloseAsync();
            Pump(200);
            return text;
        }

        // The limit, cable and connector picked from the profile's lists and the NVP typed
        // are the next autotest's: its result shows and stores them, its lengths follow the NVP.
        [Test]
        public void S22_PickedLimitCableConnectorAndNvpUsedByNextAutotest()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Profile");
            Click("Limits");
            Assert.IsInstanceOf<TestSetupMenuTypeA>(VisibleScreen());
            // Picking the entry already in use sends the screen back, so Limits is opened again
            // before the Cat 6A entry is picked.
            Click(ListControlTypeB.ON_MARK + "TIA Cat 6 Channel"); // the one in use is marked
            Click("Limits");
            Click(ListControlTypeB.OFF_MARK + "TIA Cat 6A Channel");
            Assert.IsInstanceOf<ProfileMenu>(VisibleScreen());
            Click("Cables");
            Click(ListControlTypeB.OFF_MARK + "Cat 6A F/UTP");
            Click("Connectors");
            Click(ListControlTypeB.OFF_MARK + "GG45");
            Click("NVP");
            // The NVP is typed as a fraction, 0.75, not as a percentage.
            Type("0.75");
            Click("Save");
            Assert.IsInstanceOf<ProfileMenu>(VisibleScreen());

            SigmaTestResult result = RunAutotest();
            Assert.AreEqual("TIA Cat 6A Channel", result.autotestInfoCommonManaged.limitDbData.LimitName);
            Assert.AreEqual("Cat 6A F/UTP", result.cuTestResultFullManaged.cableName);
            Assert.AreEqual("GG45", result.cuTestResultFullManaged.connectorName);
            Assert.AreEqual(0.75f, result.cuTestResultFullManaged.nvp, 0.0001f);
            // The same pair delay at a faster NVP gives a longer length. Pair 12 is 50.5 m at the
            // default 0.69, so at 0.75 it is 50.5 × 0.75 / 0.69 ≈ 54.89 m, within 0.01 m.
            Assert.AreEqual(50.5f * 0.75f / 0.69f, result.cuTestResultFullManaged.pairLengthMeters[0], 0.01f);
            // The header lives as a child element inside a UIElementPanelControl of one of the
            // screen's controls. Single also asserts that the screen has exactly one header.
            Sigma.View.AutoTest.AutoTestHeaderPanelCommon header = VisibleScreen().Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Resco.UIElements.Controls.UIElementPanelControl>()).SelectMany(h => h.Children.OfType<Sigma.View.AutoTest.AutoTestHeaderPanelCommon>()).Single();
            Assert.AreEqual("TIA Cat 6A Channel", header.UiLabelLimit.Text);
            StringAssert.EndsWith("Cable: Cat 6A F/UTP\nConnector: GG45", ((Label)Field(VisibleScreen(), "mLabelValues")).Text);

            SigmaTestResult saved = SaveShownResult();
            Assert.AreEqual("TIA Cat 6A Channel", saved.autotestInfoCommonManaged.limitDbData.LimitName);
            Assert.AreEqual("Cat 6A F/UTP", saved.cuTestResultFullManaged.cableName);
            Assert.AreEqual("GG45", saved.cuTestResultFullManaged.connectorName);
            Assert.AreEqual(0.75f, saved.cuTestResultFullManaged.nvp, 0.0001f);

            // This part relies on the 0.75 saved above: after the refusal, the stored NVP must
            // still be that value.
            Show<NVPMenu>(UIStates.NvpList);
            Type("1.5");
            Click("Save");
            Assert.IsInstanceOf<NVPMenu>(VisibleScreen(), "an NVP above 0.99 is refused");
            // The refusal notice is closed here so that it does not cover the screens of the next
            // test.
            Notice();
            Assert.AreEqual(0.75, Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu.Nvp, 0.0001);
        }

        // An operator is added on the keyboard, a site on the site screen, a custom cable
        // and connector on their screens; each is then picked from its list.
        [Test]
        public void S10_AddedOperatorSiteCableAndConnectorArePicked()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Operators");
            ListControlTypeA list = (ListControlTypeA)VisibleScreen();
            // The text is queued before the middle button opens the keyboard, so that it is typed
            // in as soon as the keyboard shows.
            TypeOnNextKeyboard("Cy");
            Tap(list, "uibtnMiddle");
            Pick(list, "Cy");
            Assert.IsInstanceOf<MainSetupMenu>(VisibleScreen());
            // A new handler reads the current entry itself rather than taking it from the list
            // screen.
            Assert.AreEqual("Cy", new OperatorListHandler().CurrentEntry);

            // The operator list screen object is reused for the site list, as the AreSame check
            // below shows, so list still refers to the visible list.
            Click("Sites");
            Tap(list, "uibtnMiddle");
            Assert.IsInstanceOf<EditableControlTypeA>(VisibleScreen());
            Type("East");
            Click("Save");
            // Saving the new site returns to the same list screen instead of the setup menu.
            Assert.AreSame(list, VisibleScreen());
            Pick(list, "East");
            Assert.AreEqual("East", new SiteListHandler().CurrentEntry);

            Click("Profile");
            Click("Custom Cables");
            Tap(list, "uibtnMiddle");
            Assert.IsInstanceOf<CustomCopperCableUi>(VisibleScreen());
            Type("Plenum 6");
            Click("Save");
            Pick(list, "Plenum 6");
            Assert.IsInstanceOf<ProfileMenu>(VisibleScreen());
            Click("Custom Connectors");
            Tap(list, "uibtnMiddle");
            Type("Keystone X");
            Click("Save");
            Pick(list, "Keystone X");
            TestSettingsCuData cu = Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu;
            Assert.AreEqual("Plenum 6", cu.CableName);
            Assert.AreEqual("Keystone X", cu.ConnectorName);
            Click("Cables");
            // Nothing is asserted here. Click's Single throws unless Plenum 6 is shown marked as
            // in use in the Cables list.
            Click(ListControlTypeB.ON_MARK + "Plenum 6"); // the custom cable follows the unit's own
        }

        // The operator and site picked go into the next saved result.
        [Test]
        public void S10_SavedResultCarriesOperatorAndSite()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Operators");
            // Ann and North are the single entries seeded by Files.
            Pick((ListControlTypeA)VisibleScreen(), "Ann");
            Click("Sites");
            Pick((ListControlTypeA)VisibleScreen(), "North");
            RunAutotest();
            SigmaTestResult saved = SaveShownResult();
            Assert.AreEqual("Ann", saved.autotestInfoCommonManaged.operatorName);
            Assert.AreEqual("North", saved.autotestInfoCommonManaged.siteName);
        }

        // Each save moves the memory label on, so two saves get two labels.
        [Test]
        public void S09_TwoSavesGetTwoLabels()
        {
            // Labels start at K7 because of the StartingString plus the Current number.
            // FactorySettings later resets them, so the next fixtures' labels are not affected.
            LabelSettingsData labels = new LabelSettingsData();
            labels.memBasedData.StartingString = "K";
            labels.memBasedData.Current = 7;
            Controller.ModelMediatorFacade.LabelSettingData.PushDataToMemoryAndFile(labels);
            RunAutotest();
            string first = SaveShownResult().autotestInfoCommonManaged.cableLabel;
            RunAutotest();
            string second = SaveShownResult().autotestInfoCommonManaged.cableLabel;
            Assert.AreEqual("K7", first);
            Assert.AreEqual("K8", second);
            // After two saves the counter has moved from 7 to 9, so the next save would be
            // labelled K9.
            Assert.AreEqual("K9", Controller.ModelMediatorFacade.LabelManagerController.GetCurrentTrimmedLabel());
        }

        // Of three results under one label and result, the ticked one is deleted and the
        // renamed one renamed; the others keep their label.
        [Test]
        public void S09_TickedOrRenamedResultIsThatRowsOwn()
        {
            // Dating the rows a day ahead puts them at the head of the results list. Before that,
            // leftover rows dated from now onward are removed so they cannot come first.
            DateTime t = DateTime.Now.AddDays(1);
            removeResultsFrom(DateTime.Now);
            for (int i = 0; i < 3; i++)
            {
                // The rows are built in code with only a label, a pass and timestamps t, t+1 min
                // and t+2 min, so they differ only by time.
                SigmaTestResult r = new SigmaTestResult();
                r.testType = TestType.LBT;
                r.cuTestResultFullManaged = new CuTestResultFullManaged();
                r.autotestInfoCommonManaged.cableLabel = "T1";
                r.autotestInfoCommonManaged.overallResult = ResultType.PASS;
                r.autotestInfoCommonManaged.timeStamp = t.AddMinutes(i);
                Controller.ModelMediatorFacade.Db.SaveTestResult(r);
            }
            Show<MainDataMenu>(UIStates.DataMenu);
            Click("Results");
            TestDataMenuPagination data = (TestDataMenuPagination)VisibleScreen();
            SmartGrid grid = (SmartGrid)Field(data, "smartGridTestData");
            // Column 3 of the grid holds the cable label.
            CollectionAssert.AreEqual(new[] { "T1", "T1", "T1" }, grid.Rows.Cast<Row>().Take(3).Select(r => r.StringData[3]));

            // The first right press enters rename and delete mode. Column 0 of row 1 is then
            // ticked, and the Yes answer is queued for the delete question before the second press
            // asks it.
            Tap(data, "uiButtonRight"); // rename and delete mode
            grid.Rows[1].StringData[0] = "True";
            AnswerNextQuestion(DialogResult.Yes);
            Tap(data, "uiButtonRight");
            DateTime[] left = Saved().Where(r => r.autotestInfoCommonManaged.cableLabel == "T1").Select(r => r.autotestInfoCommonManaged.timeStamp).ToArray();
            // Saved lists the newest id first, so the remaining rows come as t+2, then t. This
            // shows that the middle row, t+1, was the one deleted.
            CollectionAssert.AreEqual(new[] { t.AddMinutes(2), t }, left, "the middle one is deleted");

            Tap(data, "uiButtonRight");
            // After the delete, row 1 is the result dated t. Renaming it to T9 must leave t+2 as
            // the only T1.
            grid.SelectedRow = 1;
            TypeOnNextKeyboard("T9");
            Tap(data, "uiButtonMiddle");
            Assert.AreEqual(t, Saved().Single(r => r.autotestInfoCommonManaged.cableLabel == "T9").autotestInfoCommonManaged.timeStamp);
            Assert.AreEqual(t.AddMinutes(2), Saved().Single(r => r.autotestInfoCommonManaged.cableLabel == "T1").autotestInfoCommonManaged.timeStamp);
            // Removing everything dated from t onward takes away the remaining future-dated rows.
            removeResultsFrom(t);
        }

        /// <summary>
        /// Results dated ahead would head the next lists.
        /// </summary>
        private void removeResultsFrom(DateTime t)
        {
            // The ids of all rows dated at or after t are collected and passed to
            // removeTestResults in a single call.
            Controller.ModelMediatorFacade.Db.removeTestResults(Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing)
                .Where(r => (DateTime)r[TestResultDatabase.COL_TIME] >= t).Select(r => (int)r[TestResultDatabase.COL_ID]).ToArray());
        }

        // Test-next: the label tested from the label list and saved is marked with its result
        // and its limit's category, and the next untested label becomes the current one.
        [Test]
        public void S09_TestNextMarksSavedLabelAndMovesOn()
        {
            Directory.CreateDirectory(SettingsFiles.LABEL_LIST_FOLDER);
            // The first line, Point2Point, sits before the labels L-01 to L-03, and the grid shows
            // only those three rows.
            File.WriteAllLines(SettingsFiles.LABEL_LIST_FOLDER + "Floor 9.lbt", new[] { "Point2Point", "L-01", "L-02", "L-03" });
            ListControlTypeA list = Show<ListControlTypeA>(UIStates.CopyLbtScreen);
            Pick(list, "Floor 9");
            // The list is reloaded so that the results screen shows the newly picked label list
            // rather than a list cached earlier.
            Controller.DataViewList.ForceReloadOfList();
            TestDataMenuPagination next = Show<TestDataMenuPagination>(UIStates.DataMenuResults);
            SmartGrid grid = (SmartGrid)Field(next, "smartGridTestData");
            grid.SelectedRow = 1;
            // A cell click on the selected row, which is L-02, starts the autotest for that label.
            // The private handler is invoked directly with the grid and its selected cell.
            next.GetType().GetMethod("smartGridTestData_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(next, new object[] { grid, new CellEventArgs(grid.SelectedCell) });
            WaitFor<AutotestDetail>(5000);
            Assert.AreEqual("L-02", SaveShownResult().autotestInfoCommonManaged.cableLabel);

            FileBasedLabelListDoneData done = Controller.ModelMediatorFacade.LabelManagerController.GetFilebasedListDoneData();
            // Index 1 of AttribFlag matches grid row 1, L-02, which passed.
            Assert.AreEqual(LbtAttribFlagE.PASS, done.AttribFlag[1]);
            // The current label moves on to L-03, the next untested one, not back to L-01.
            Assert.AreEqual("L-03", Controller.ModelMediatorFacade.LabelManagerController.GetCurrentTrimmedLabel());
            Show<TestDataMenuPagination>(UIStates.DataMenuResults);
            CollectionAssert.AreEqual(new[] { "UnTested", "Pass", "UnTested" }, grid.Rows.Cast<Row>().Select(r => r.StringData[1]));
            CollectionAssert.AreEqual(new[] { string.Empty, "Cat6", string.Empty }, grid.Rows.Cast<Row>().Select(r => r.StringData[2]), "the saved label's Cat column holds its limit's category, an untested one stays empty");
        }

        // An operator name already in the list is refused with the reason.
        [Test]
        public void S10_RepeatedOperatorRefusedWithReason()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Operators");
            ListControlTypeA list = (ListControlTypeA)VisibleScreen();
            TypeOnNextKeyboard("Dee");
            // The second add of the same name is refused, and the refusal is shown as a notice
            // that Notice reads and closes.
            Tap(list, "uibtnMiddle");
            TypeOnNextKeyboard("Dee");
            Tap(list, "uibtnMiddle");
            Assert.AreEqual("Type an operator name that is not in the list yet.", Notice());
        }

        // The firmware question says a newer firmware is on the stick, an older one is told
        // as not installed, and a refused licence's reason shows with the copy count.
        [Test]
        public void S08_UsbTextsReadAsTheirSituation()
        {
            // Whether the USB root existed, and the installed version text, are kept so the
            // finally block can put the disk back as it was.
            bool hadUsb = Directory.Exists(UsbStorage.USB_ROOT);
            string installed = File.Exists(UsbStorage.INSTALLED_VERSION_FILE) ? File.ReadAllText(UsbStorage.INSTALLED_VERSION_FILE) : null;
            string firmware = UsbStorage.FIRMWARE_FOLDER + UsbStorage.FIRMWARE_PREFIX + "5.0.0.bin";
            string licence = UsbStorage.LICENSE_FOLDER + "Refused.lic";
            try
            {
                FileHelper.CreateFolderOfFile(firmware);
                File.WriteAllText(firmware, "fw");
                FileHelper.CreateFolderOfFile(UsbStorage.INSTALLED_VERSION_FILE);
                File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "4.0.0");
                USBMenu usb = Show<USBMenu>(UIStates.UsbConnected);
                UIOptionView options = (UIOptionView)Field(usb, "uiOptionViewUSB");
                // The No answer is queued before the selection that asks the question, so the
                // firmware upgrade is not started.
                AnswerNextQuestion(DialogResult.No);
                options.SelectedItem = (OptionLabel)Field(usb, "optionBasePageUpgradeFirmware");
                Pump(300);
                StringAssert.Contains("newer firmware", mQuestion);
                StringAssert.DoesNotContain("Downgrading", mQuestion);

                // With 6.0.0 installed, the 5.0.0 firmware on the stick is older, which is
                // reported as not installed.
                File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "6.0.0");
                // Clearing the selection first makes the second assignment of the same item count
                // as a new selection.
                options.SelectedItem = null;
                options.SelectedItem = (OptionLabel)Field(usb, "optionBasePageUpgradeFirmware");
                string older = Notice();
                StringAssert.Contains("older", older);
                StringAssert.DoesNotContain("?", older, "told with OK alone, so nothing is asked");

                FileHelper.CreateFolderOfFile(licence);
                // The licence names this unit's serial number, and the unit still refuses it. The
                // refusal reason comes back per file.
                File.WriteAllText(licence, "WIFI," + DalrovoPcKit.SimulatedUnit.Instance.SerialNumber + ",2099-12-31,0000");
                CheckBoxList copy = Show<CheckBoxList>(UIStates.UI_IMPORT_LICENSING_FROM_USB);
                CheckedListBox box = (CheckedListBox)Field(copy, "uiCheckedListBox");
                box.SetItemChecked(box.Items.IndexOf("Refused.lic"), true);
                // CopyChecked returns how many licences it copied. Zero shows the refused file was
                // not counted.
                Assert.AreEqual(0, copy.CopyChecked());
                string told = Notice();
                StringAssert.Contains("Refused.lic: ", told);
                StringAssert.Contains("key not valid", told);
                StringAssert.EndsWith("0 copied", told);
            }
            finally
            {
                // The cleanup runs even when an assertion fails, so later fixtures never see the
                // test firmware, licence or version file.
                FileHelper.DeleteUnconditional(firmware);
                FileHelper.DeleteUnconditional(licence);
                if (!hadUsb && Directory.Exists(UsbStorage.USB_ROOT)) { Directory.Delete(UsbStorage.USB_ROOT, true); }
                if (installed != null) { File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, installed); }
                else { FileHelper.DeleteUnconditional(UsbStorage.INSTALLED_VERSION_FILE); }
            }
        }
    }
    /// <summary>
    /// The fiber test setup on the simulated fiber local unit.
    /// </summary>
    [TestFixture]
    public class SetupListsFiberTests : AutoTestFormFixture
    {
        public SetupListsFiberTests() : base("fiber-local") { }

        /// <summary>
        /// Only the test settings are reset, because this fixture changes no labels.
        /// </summary>
        [OneTimeTearDown]
        public void FactorySettings()
        {
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(new ConsolidatedSettings());
        }

        private void Click(string text)
        {
            FlowLayoutPanel body = (FlowLayoutPanel)Field(VisibleScreen(), "uiPanelBody");
            body.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
            Pump(100);
        }

        // A network limit picked from the configuration's Ethernet list, with link
        // validation on, is the limit the next fiber autotest judges its loss by and keeps.
        [Test]
        public void S22_PickedFiberLimitUsedByNextAutotest()
        {
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Configuration");
            Click("Network Limits");
            Click("Ethernet");
            // Picking an unmarked network limit opens a ListControlTypeC. Clicking the now-marked
            // entry there confirms it as the one in use.
            Click(ListControlTypeB.OFF_MARK + "1000BASE-SX");
            Assert.IsInstanceOf<ListControlTypeC>(VisibleScreen());
            Click(ListControlTypeB.ON_MARK + "1000BASE-SX"); // marked as the one in use
            Show<LinkValidationMenu>(UIStates.FxLinkValidationMenu);
            // The three clicks switch link validation on, off and on again, so it ends active, as
            // the result's linkValidationActive of 1 shows.
            Click(ListControlTypeB.OFF_MARK + "Link Validation");
            Click(ListControlTypeB.ON_MARK + "Link Validation");
            Click(ListControlTypeB.OFF_MARK + "Link Validation");

            Press(Keys.F1);
            Press(Keys.F2);
            WaitFor<AutotestFiberLossResult>(5000);
            SigmaTestResult result = Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            Assert.AreEqual("1000BASE-SX", result.autotestInfoCommonManaged.limitDbData.LimitName);
            // lossLimitDb[0] must equal the 1000BASE-SX value rather than a loss budget worked out
            // from the cable, within 0.001 dB.
            Assert.AreEqual(3.56f, result.fxTestResultFullManaged.lossLimitDb[0], 0.001f);
            Assert.AreEqual(1, result.fxTestResultFullManaged.fiber_test_result_configuration.updatedFiberLimit.linkValidationActive);
        }

        // The inspection probe's profile list lists its grading profiles, the first until
        // one is picked; the one picked is the next inspection's profile; the tip picked is kept
        // in the settings.
        [Test]
        public void S22_InspectionProbeProfileAndTipPicked()
        {
            ConsolidatedSettings s = Controller.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // A null profile makes the probe fall back to the first profile in the list, IEC
            // 61300-3-35 SM UPC, until one is picked.
            s.TestSettingsFx.inspectionProfile = null;
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            Show<Sigma.View.Tools.ToolsInspectionProbe>(UIStates.ToolsInspectionProbeRun);
            Click("Inspect");
            StringAssert.Contains("Profile: IEC 61300-3-35 SM UPC", ((Label)Field(VisibleScreen(), "mLabelResult")).Text);
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Configuration");
            Click("Inspection Probe");
            Click("Profile");
            Click(ListControlTypeB.OFF_MARK + "IEC 61300-3-35 MM");
            Show<MainSetupMenu>(UIStates.SetupMenu);
            Click("Configuration");
            Click("Inspection Probe");
            Click("Tip");
            Click(ListControlTypeB.OFF_MARK + "U12M (1.25 mm UPC)");
            // The tip is checked in the stored settings. The profile is checked instead through
            // the next inspection's result label.
            Assert.AreEqual("U12M (1.25 mm UPC)", Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.inspectionTip);
            Show<Sigma.View.Tools.ToolsInspectionProbe>(UIStates.ToolsInspectionProbeRun);
            Click("Inspect");
            StringAssert.Contains("Profile: IEC 61300-3-35 MM", ((Label)Field(VisibleScreen(), "mLabelResult")).Text);
        }
    }
}
