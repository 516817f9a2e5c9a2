/*
 * Fills the unit's stores with ten saved copper results, two sites, two operators and two workflow
 * task files, then drives the data and list screens of the running form. It drives them through
 * their buttons and through their private handlers, called by reflection. Each test checks what a
 * screen shows and also what reached the result database, the list files or the settings. The
 * tests share one form and one store, so a change one test makes stays for the others.
 * LabelingBack puts the factory labeling back when the fixture ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Utilities;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Data;

namespace Sigma.Tests
{
    /// <summary>
    /// The saved results and the list screens (operators, sites, custom fiber cables, licences,
    /// workflow tasks) as the running program shows them.
    /// </summary>
    [TestFixture]
    public class DataScreensTests : SetupScreenFixture
    {
        protected override void BeforeStart()
        {
            // Deleting the file first leaves the store holding only the ten results saved below,
            // and S09's counts of 8, 2 and 8 rows depend on that.
            File.Delete(TestResultDatabase.DB_FILE);
            TestResultDatabase db = new TestResultDatabase();
            for (int i = 1; i <= 10; i++)
            {
                SigmaTestResult r = new SigmaTestResult();
                r.testType = TestType.LBT;
                r.cuTestResultFullManaged = new CuTestResultFullManaged(); // a copper result holds its measurement
                // The labels run backwards against i: i = 1 gives "R10" and i = 10 gives "R01".
                // Because the timestamp grows with i, R01 is the newest result, and S09 expects it
                // first.
                r.autotestInfoCommonManaged.cableLabel = "R" + (11 - i).ToString("00");
                // Results with an even i pass: R01 (i = 10) passes and R10 (i = 1) fails.
                r.autotestInfoCommonManaged.overallResult = i % 2 == 0 ? ResultType.PASS : ResultType.FAIL;
                r.autotestInfoCommonManaged.timeStamp = new DateTime(2026, 1, 1).AddMinutes(i);
                db.SaveTestResult(r);
            }
            File.Delete(SettingsFiles.CUSTOM_FIBER_CABLES);
            File.Delete(SettingsFiles.TEST_SETTINGS);
            // The folder is removed and made again, so only the Sites and Operators lists written
            // below exist, and S10 sees exactly Ann and Bob.
            if (Directory.Exists(TextFileListHandler.LIST_FOLDER)) { Directory.Delete(TextFileListHandler.LIST_FOLDER, true); }
            Directory.CreateDirectory(TextFileListHandler.LIST_FOLDER);
            File.WriteAllLines(TextFileListHandler.LIST_FOLDER + "Sites.txt", new[] { "North", "South" });
            File.WriteAllLines(TextFileListHandler.LIST_FOLDER + "Operators.txt", new[] { "Ann", "Bob" });
            if (Directory.Exists(OrioleUtility.TASK_FOLDER)) { Directory.Delete(OrioleUtility.TASK_FOLDER, true); }
            Directory.CreateDirectory(OrioleUtility.TASK_FOLDER);
            // Two task files holding an empty JSON object; S13 expects exactly these two names,
            // "Floor 1" and "Floor 2".
            File.WriteAllText((string)OrioleUtility.GetJsonFullPath("Floor 1", false), "{}");
            File.WriteAllText((string)OrioleUtility.GetJsonFullPath("Floor 2", false), "{}");
        }

        // The label lists put in use here would turn the autotest key of the next
        // run's autotest fixtures into the label list: the factory labeling is put back.
        [OneTimeTearDown]
        public void LabelingBack()
        {
            Controller.ModelMediatorFacade.LabelSettingData.PushDataToMemoryAndFile(new LabelSettingsData());
        }

        private TestDataMenuPagination OpenResults()
        {
            Show<MainDataMenu>(UIStates.DataMenu);
            // The data menu's buttons sit in its private uiPanelBody; Single throws unless exactly
            // one button reads "Results".
            FlowLayoutPanel body = (FlowLayoutPanel)Field(VisibleScreen(), "uiPanelBody");
            body.Controls.OfType<Button>().Single(b => b.Text == "Results").PerformClick();
            return (TestDataMenuPagination)VisibleScreen();
        }

        private static string[] Labels(SmartGrid grid)
        {
            // Column 3 of a row holds the cable label; the assertions read the labels from this
            // column.
            return grid.Rows.Cast<Row>().Select(r => r.StringData[3]).ToArray();
        }

        // The results come a page at a time and sort by cable id; one is opened in the
        // details view, one is renamed and two are deleted from the store.
        [Test]
        public void S09_SavedResultsPageSortRenameDelete()
        {
            TestDataMenuPagination data = OpenResults();
            SmartGrid grid = (SmartGrid)Field(data, "smartGridTestData");
            // With ten results and eight rows to a page, the first page shows 8 rows. The
            // second-page button btnidx1 is visible and the third-page button btnidx2 is hidden;
            // page two then holds the remaining 2 rows.
            Assert.AreEqual(8, grid.Rows.Count);
            Assert.AreEqual("R01", Labels(grid)[0], "newest first");
            ImageButton page2 = (ImageButton)Field(data, "btnidx1");
            Assert.IsTrue(page2.Visible);
            Assert.IsFalse(((ImageButton)Field(data, "btnidx2")).Visible);
            data.GetType().GetMethod("btnidx_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, new object[] { page2, EventArgs.Empty });
            Assert.AreEqual(2, grid.Rows.Count);

            // A header click on column 3 sorts by cable label, which puts R01, R02 and R03 first.
            data.GetType().GetMethod("smartGridTestData_HeaderClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(data, new object[] { grid, new CellEventArgs(new Cell(grid, grid.Rows[0], 3)) });
            CollectionAssert.AreEqual(new[] { "R01", "R02", "R03" }, Labels(grid).Take(3));

            // Row 0 is R01 after the sort, and the details view must load that same result as the
            // client result.
            grid.SelectedRow = 0;
            Tap(data, "uiButtonMiddle_Click"); // details of the selected result
            Assert.IsInstanceOf<Sigma.View.Autotest.AutotestDetail>(VisibleScreen());
            Assert.AreEqual("R01", Controller.ModelMediatorFacade.TestResultsContainer.GetTestResult(TestResultContainerOriginE.Client).autotestInfoCommonManaged.cableLabel);
            Controller.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            // Going back must return the same screen instance, not a new one.
            Assert.AreSame(data, VisibleScreen());

            Tap(data, "uiButtonRight_Click"); // rename and delete mode
            grid.SelectedRow = 0;
            // The text is queued before the tap that opens the keyboard, so the rename takes
            // "R99".
            TypeOnNextKeyboard("R99");
            Tap(data, "uiButtonMiddle_Click"); // the list is shown again in view mode
            Assert.IsTrue(Controller.ModelMediatorFacade.Db.CheckIfLabelIdExist("R99"));
            Assert.IsFalse(Controller.ModelMediatorFacade.Db.CheckIfLabelIdExist("R01"));

            Tap(data, "uiButtonRight_Click");
            // Column 0 holds each row's check state as text; setting it to "True" marks the first
            // two rows for deletion.
            grid.Rows[0].StringData[0] = "True";
            grid.Rows[1].StringData[0] = "True";
            string[] deleted = Labels(grid).Take(2).ToArray();
            // The delete asks for confirmation, so the answer is queued before the tap that
            // triggers it.
            AnswerNextQuestion(DialogResult.Yes);
            Tap(data, "uiButtonRight_Click");
            // Ten results less the two deleted leaves 8 rows in the store.
            Assert.AreEqual(8, Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length);
            Assert.IsFalse(Controller.ModelMediatorFacade.Db.CheckIfLabelIdExist(deleted[0]));
        }

        private ListControlTypeA ShowList(UIStates state)
        {
            return Show<ListControlTypeA>(state);
        }

        private static string[] Names(ListControlTypeA list)
        {
            // Rows that can be checked show their text in Text, and other rows must be
            // OptionLabel; any other row type makes the cast throw.
            return Rows(list).Select(i => i is OptionCheckBox ? i.Text : ((OptionLabel)i).Label).ToArray();
        }

        private void CheckAndDelete(ListControlTypeA list, string name)
        {
            ((OptionCheckBox)Rows(list).Single(i => i.Text == name)).Checked = true;
            AnswerNextQuestion(DialogResult.Yes);
            Tap(list, "uiButtonRight_Click");
        }

        // Operators are picked from their list; on the manage page sites are selected all
        // at once and the checked one is deleted; the label list picked labels the next test.
        [Test]
        public void S10_ListsPickSelectAllDelete()
        {
            Show<Sigma.View.Setup.MainSetupMenu>(UIStates.SetupMenu);
            ListControlTypeA list = ShowList(UIStates.OperatorList_Sub);
            CollectionAssert.AreEqual(new[] { "Ann", "Bob" }, Names(list));
            // Picking stores the entry as the current operator and closes the list, back to the
            // setup menu.
            Pick(list, "Bob");
            Assert.AreEqual("Bob", new OperatorListHandler().CurrentEntry);
            Assert.IsInstanceOf<Sigma.View.Setup.MainSetupMenu>(VisibleScreen());

            list = ShowList(UIStates.SiteList);
            Tap(list, "uibtnMiddle_Click");
            Assert.IsTrue(Rows(list).Cast<OptionCheckBox>().All(c => c.Checked), "select all");
            // This second tap has to clear the selection, because the assertions below expect
            // South to remain after North is deleted.
            Tap(list, "uibtnMiddle_Click");
            CheckAndDelete(list, "North");
            CollectionAssert.AreEqual(new[] { "South" }, Names(list));
            CollectionAssert.AreEqual(new[] { "South" }, File.ReadAllLines(TextFileListHandler.LIST_FOLDER + "Sites.txt"));

            Directory.CreateDirectory(SettingsFiles.LABEL_LIST_FOLDER);
            // The file's first line, "Point2Point", is followed by the labels C1 and C2, and
            // picking the list makes C1 the current label.
            File.WriteAllLines(SettingsFiles.LABEL_LIST_FOLDER + "Floor 3.lbt", new[] { "Point2Point", "C1", "C2" });
            list = ShowList(UIStates.CopyLbtScreen);
            Pick(list, "Floor 3");
            Assert.AreEqual("C1", Controller.ModelMediatorFacade.LabelManagerController.GetCurrentTrimmedLabel());

            // Test-next mode: the list's untested label, tapped, is tested under that label.
            Controller.DataViewList.ForceReloadOfList();
            // Row 1 of the results list is the list's untested label, and tapping it starts a test
            // expected to carry the label C2.
            TestDataMenuPagination next = Show<TestDataMenuPagination>(UIStates.DataMenuResults);
            SmartGrid grid = (SmartGrid)Field(next, "smartGridTestData");
            Assert.AreEqual("UnTested", grid.Rows[1].StringData[1]);
            grid.SelectedRow = 1;
            next.GetType().GetMethod("smartGridTestData_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(next, new object[] { grid, new CellEventArgs(grid.SelectedCell) });
            for (int i = 0; i < 25 && !(VisibleScreen() is Sigma.View.Autotest.AutotestDetail); i++) { }
            Assert.IsInstanceOf<Sigma.View.Autotest.AutotestDetail>(VisibleScreen());
            Assert.AreEqual("C2", Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult().autotestInfoCommonManaged.cableLabel);
        }

        // A deleted custom limit's .lmt file goes with it.
        [Test]
        public void S10_CustomLimitDeleteRemovesItsFile()
        {
            // The .lmt file sits in the custom limit folder under the entry's name, and deleting
            // the entry must remove it.
            Directory.CreateDirectory(CheckBoxList.CUSTOM_LIMIT_FOLDER);
            File.WriteAllText(CheckBoxList.CUSTOM_LIMIT_FOLDER + "Mine.lmt", "limit");
            new CustomLimitListHandler().AddEntry("Mine");
            CheckAndDelete(ShowList(UIStates.CustomLimitScreenCopy), "Mine");
            Assert.IsFalse(File.Exists(CheckBoxList.CUSTOM_LIMIT_FOLDER + "Mine.lmt"));
        }

        // The custom fiber cable in use is deleted and the test settings fall back to the
        // default cable of the unit's (multimode) probe.
        [Test]
        public void S11_CustomFiberCableDeletedFallsBack()
        {
            Show<Sigma.View.Setup.MainSetupMenu>(UIStates.SetupMenu);
            ListControlTypeA list = ShowList(UIStates.SetupPrefListFiber_CustomFiberCable);
            // The cable picked is any name other than OM1_50, so the fall-back to OM1_50 after the
            // delete can be seen.
            string other = Names(list).First(n => n != "OM1_50");
            Pick(list, other);
            Assert.AreEqual(other, Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.fiber_cable.Name);

            list = ShowList(UIStates.CustomFiberCable_Select_SelectionList);
            CheckAndDelete(list, other);
            CollectionAssert.DoesNotContain(Names(list), other);
            Assert.AreEqual("OM1_50", Controller.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.fiber_cable.Name);
        }

        // The licence list shows only licences in force: a file whose key the licence check
        // refuses is not listed, so it is neither shown nor counted.
        [Test]
        public void S12_RefusedLicenceNotListed()
        {
            Directory.CreateDirectory(SettingsFiles.FEATURES_FOLDER);
            // The line names this unit's serial number but carries a key that the licence check
            // refuses.
            File.WriteAllText(SettingsFiles.FEATURES_FOLDER + "Copy.lic", "FIBER," + DalrovoPcKit.SimulatedUnit.Instance.SerialNumber + ",2099-12-31,0000");
            ListControlTypeA list = ShowList(UIStates.DeleteLicScreenCopy);
            CollectionAssert.DoesNotContain(Names(list), "Copy.lic");
            // The file's details can still be read, and they end by saying the key is not valid.
            StringAssert.EndsWith("(key not valid)", Controller.ModelMediatorFacade.LicensingOps.GetLicFileDetails("Copy.lic", SettingsFiles.FEATURES_FOLDER));
        }

        // A workflow task is loaded after confirming (its label list comes into use) and
        // another is deleted with its file.
        [Test]
        public void S13_WorkflowTasksLoadAndDelete()
        {
            ListControlTypeA list = ShowList(UIStates.GetData_ZalronexTasks);
            CollectionAssert.AreEquivalent(new[] { "Floor 1", "Floor 2" }, Names(list));
            AnswerNextQuestion(DialogResult.Yes);
            Pick(list, "Floor 1");
            // The confirmation text is read from the label of the message box's non-blocking part,
            // and CloseNotice then dismisses it.
            Assert.AreEqual("The task is loaded", ((UILabel)Field(Field(Controller.SigmaMessageBox, "mNonBlockingMessageBox"), "uiLabelDescription")).Text);
            CloseNotice();
            LabelSettingsData labels = Controller.ModelMediatorFacade.LabelSettingData.FetchData();
            Assert.IsTrue(labels.IsFileBasedLabeling());
            // The label settings hold the task name in its encoded form, as
            // FileHelper.Encodestring gives it.
            Assert.AreEqual(FileHelper.Encodestring("Floor 1"), labels.fileBasedListName);

            list = ShowList(UIStates.GetData_ZalronexTasks_Screen);
            CheckAndDelete(list, "Floor 2");
            CollectionAssert.AreEqual(new[] { "Floor 1" }, Names(list));
            // Deleting the task also removes its JSON file from the task folder.
            Assert.IsFalse(File.Exists((string)OrioleUtility.GetJsonFullPath("Floor 2", false)));
        }
    }
}
