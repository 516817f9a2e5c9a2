/*
 * Drives the eXport main window through its own event handlers, reached by reflection, with a
 * fresh temp folder and a new window for each test. SetUp fixes the startup settings before the
 * window is built. TearDown disposes the window, resets the persisted settings and deletes the
 * folder, so no test sees another's state. Most tests build a project file holding copper result
 * C1 and fiber result F1, open it the way the window does, then check the tree, results grid,
 * summary panes, status bar or saved settings. Dialog-showing handlers run through CloseDialogOf,
 * which closes the modal form so the call can return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Properties;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The main window's jobs, driven through its own handlers on a
    /// project holding a copper and a fiber result.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class GuiWindowTests
    {
        private string dir;
        private MainWindow window;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportGui" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Set before the window is constructed, so anything it reads while starting sees these
            // values. Language index 0 gives every test the same starting language.
            Settings.Default.OpenLastProject_on_Startup = false;
            Settings.Default.CurrentLanguage = 0;
            window = new MainWindow();
            window.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            window.Dispose();
            // Reset writes the default values back to the persisted user settings, undoing
            // whatever the test's handlers saved.
            Settings.Default.Reset();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private object Call(string method, params object[] args)
        {
            // Returns whatever the handler returns (null for void). A misnamed method gives a null
            // MethodInfo and a NullReferenceException here.
            MethodInfo m = typeof(MainWindow).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return m.Invoke(window, args);
        }

        private T Get<T>(string field)
        {
            // Static is included so static fields are found as well; GetValue ignores the instance
            // for them. A wrong T throws InvalidCastException.
            return (T)typeof(MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(window);
        }

        private void Click(string handler)
        {
            // Passes the window as sender and empty args, matching the (object, EventArgs) handler
            // signature.
            Call(handler, window, EventArgs.Empty);
        }

        /// <summary>Runs a handler that shows a modal window, closes that window, and returns it.</summary>
        private Form CloseDialogOf(string handler)
        {
            // Click blocks inside the dialog's own modal loop, and the Forms timer ticks on the UI
            // thread within that loop. The tick closes the first modal form that is not the main
            // window, which ends the dialog and lets Click return. If no modal form appears, Click
            // returns at once and the result is null.
            Form shown = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f != window && f.Modal)
                    {
                        shown = f;
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            Click(handler);
            timer.Stop();
            return shown;
        }

        /// <summary>A project file with a copper and a fiber result, the way the tester stores them.</summary>
        private string ProjectWithResults(string name)
        {
            string file = Path.Combine(dir, name + Resources.EXPORT_PROJECT_DATABASE_EXT);
            // Both results are placed under the same site, building, floor, room and panel, and
            // differ only in cable label, timestamp and rack. The copper result is FAIL and the
            // fiber result is PASS. The database is closed before the file path is returned, so
            // the window opens it afresh.
            Database_1_0.createProjectDatabase(file, false);
            Database_1_0 db = new Database_1_0(file);

            CopperStructure.CopperTestResult copper = CopperStructure.initStructure();
            Place(ref copper.autotest_info_common, "C1", "2020-01-03 09:00:00", "K1");
            copper.copper_summary.overall_result = CommonStructure.ResultType.FAIL;
            db.insertCopperResult(copper);

            FiberStructure.FiberTier1TestResult fiber = FiberStructure.initStructure();
            Place(ref fiber.autotest_info_common, "F1", "2020-01-02 10:00:00", "K2");
            fiber.autotest_info_common.localprobename = "OLTS SM";
            fiber.overallResult = CommonStructure.ResultType.PASS;
            db.insertFiberResult(fiber);
            db.closeDatabase();
            return file;
        }

        /// <summary>
        /// Because info is passed by ref, the writes land in the result's own field even if the
        /// info and result types are structs. Note that floor is also "F1", the same text as the
        /// fiber's cable label.
        /// </summary>
        private static void Place(ref CommonStructure.AutoTestInfoCommon info, string label, string time, string rack)
        {
            info.cablelabel = label;
            info.testtimestamp = time;
            info.localsn = "SN1";
            info.operator_name = "Ann";
            info.sitename = "Site";
            info.building = "B1";
            info.floor = "F1";
            info.room = "R1";
            info.rack = rack;
            info.panel = "P1";
        }

        private void Open(string file)
        {
            // Same order as the window's own open path: create the tree node, load the project,
            // then fill the grid and summary.
            Call("createProjectNode", window.Controls.Find("treeViewProject", true)[0], file);
            Call("loadCurrentProject");
            Call("loadSummaryView");
        }

        /// <summary>
        /// Read through reflection on each access, so it always returns the window's current
        /// control.
        /// </summary>
        private TreeView Tree
        {
            get { return Get<TreeView>("treeViewProject"); }
        }

        private DataGridView Grid
        {
            get { return Get<DataGridView>("dataGridViewTestResults"); }
        }

        [Test]
        public void StartShowsTheDefaultProjectAndClosingSavesTheLayout()
        {
            // Straight after SetUp the window shows one default project, whose database is the
            // grid's Tag and whose node text appears in the title.
            Assert.AreEqual(1, Tree.Nodes.Count);
            Assert.IsInstanceOf<Database_1_0>(Grid.Tag);
            StringAssert.Contains(Tree.Nodes[0].Text, window.Text);

            // The window is set to Normal first so the size assigned next applies to the window
            // itself. The closing handler is invoked directly, so the window stays open for
            // TearDown to dispose.
            window.WindowState = FormWindowState.Normal;
            window.Size = new System.Drawing.Size(900, 650);
            Call("eXport_Closing", window, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.AreEqual(new System.Drawing.Size(900, 650), Settings.Default.F1Size);
        }

        [Test]
        public void ProjectOpensFromTheRecentListAndProjectsClose()
        {
            string file = ProjectWithResults("Job");
            // Storing the path and running the File menu handler fills the recent list. The item
            // is then matched on its text being the full file path.
            Call("storeRecentOpen", file);
            Click("fileToolStripMenuItem_Click");
            ContextMenuStrip recent = Get<ContextMenuStrip>("contextMenuStripRecentOpen");
            ToolStripItem item = null;
            foreach (ToolStripItem i in recent.Items)
                if (i.Text == file) item = i;
            Assert.IsNotNull(item);

            Call("RecentOpen_Click", item, EventArgs.Empty);
            // The default project and the opened project give two nodes; the copper and fiber
            // results give two rows.
            Assert.AreEqual(2, Tree.Nodes.Count);
            Assert.AreEqual(2, Grid.Rows.Count);

            // Closing the opened project from one of its sites leaves the default one current.
            Tree.SelectedNode = Tree.Nodes[1].Nodes[0];
            Click("closeProjectFileToolStripMenuItem_Click");
            Assert.AreEqual(1, Tree.Nodes.Count);
            Assert.AreEqual(0, Grid.Rows.Count);

            Click("closeAllProjectsToolStripMenuItem_Click");
            Assert.AreEqual(0, Tree.Nodes.Count);
            // With no project left, the title falls back to the product name alone.
            Assert.AreEqual(GUIs.Main.AboutBox.AssemblyProduct, window.Text);
        }

        [Test]
        public void TreeHoldsTheHierarchyAndTheSummaryFollowsTheSelectedRow()
        {
            Open(ProjectWithResults("Browse"));
            // The project opened last is the last root node. Its only site is "Site" because both
            // results share it.
            TreeNode project = Tree.Nodes[Tree.Nodes.Count - 1];
            Assert.AreEqual("Site", project.Nodes[0].Text);
            Assert.AreEqual(2, Grid.Rows.Count);

            foreach (DataGridViewRow row in Grid.Rows)
            {
                Grid.ClearSelection();
                row.Selected = true;
                Call("loadSummaryView");
                // Cells are indexed by the localized column name, so the test looks the names up
                // in the same GlobalStrings resources the window uses. The copper pane should be
                // visible exactly when the selected row is copper; otherwise the fiber pane should
                // be.
                bool copper = (string)row.Cells[GlobalStringsText("Database_Test_Type")].Value == GlobalStringsText("TestResult_Copper");
                Assert.AreEqual(copper, Get<Control>("grouperCopperOverallResult").Visible);
                Assert.AreEqual(!copper, Get<Control>("grouperFiberOverallResult").Visible);
            }
        }

        [Test]
        public void SearchByCableNameKeepsTheMatchingResult()
        {
            Open(ProjectWithResults("Search"));
            ToolStripComboBox search = Get<ToolStripComboBox>("toolStripComboBoxSearch");
            // The combo index is cast from the enum, so the combo's item order must match the
            // SearchType order.
            search.SelectedIndex = (int)Database_1_0.SearchType.CABLE_NAME;
            Get<ToolStripTextBox>("toolStripTextBoxSearch").Text = "F1";
            Click("toolStripButtonSearch_Click");
            // Both results have floor "F1", so a single match, labelled F1, shows the search
            // looked only at cable labels.
            Assert.AreEqual(1, Grid.Rows.Count);
            Assert.AreEqual("F1", Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);
        }

        [Test]
        public void TestTypeAllListsEveryResult()
        {
            Open(ProjectWithResults("Types"));
            Get<ToolStripComboBox>("toolStripComboBoxSearch").SelectedIndex = (int)Database_1_0.SearchType.TEST_TYPE;
            // No search button is clicked: the grid is expected to refresh from the selection
            // change alone.
            Get<ToolStripComboBox>("toolStripComboBoxTestType").SelectedIndex = (int)CommonStructure.TestType.ALL;
            Assert.AreEqual(2, Grid.Rows.Count);
        }

        [Test]
        public void LengthSearchBeyond3276MetresFindsTheLongerResult()
        {
            string file = ProjectWithResults("Lengths");
            Database_1_0 db = new Database_1_0(file);
            FiberStructure.FiberTier1TestResult fiber = FiberStructure.initStructure();
            Place(ref fiber.autotest_info_common, "F2", "2020-01-04 10:00:00", "K3");
            fiber.autotest_info_common.localprobename = "OLTS SM";
            // F2 is added before the project is opened so it appears in the grid. Its stored
            // length of 40000 is compared as 4000 in the searched unit. That is longer than 3500,
            // so only F2 matches; it is not longer than 4500, so nothing matches.
            fiber.fiberLength = 40000;
            db.insertFiberResult(fiber);
            db.closeDatabase();
            Open(file);
            Get<ToolStripComboBox>("toolStripComboBoxSearch").SelectedIndex = (int)Database_1_0.SearchType.LENGTH_LONGER;
            ToolStripTextBox text = Get<ToolStripTextBox>("toolStripTextBoxSearch");

            text.Text = "3500";
            Click("toolStripButtonSearch_Click");
            Assert.AreEqual(1, Grid.Rows.Count);
            Assert.AreEqual("F2", Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);

            text.Text = "4500";
            Click("toolStripButtonSearch_Click");
            Assert.AreEqual(0, Grid.Rows.Count);
        }

        [Test]
        public void SelectedLengthIsTheSumOfTheSelectedResults()
        {
            string file = ProjectWithResults("Sum");
            Database_1_0 db = new Database_1_0(file);
            FiberStructure.FiberTier1TestResult fiber = FiberStructure.initStructure();
            Place(ref fiber.autotest_info_common, "F2", "2020-01-04 10:00:00", "K3");
            fiber.autotest_info_common.localprobename = "OLTS SM";
            fiber.fiberLength = 1250;
            db.insertFiberResult(fiber);
            // The same fiber struct is reused, with only label, timestamp and length changed, to
            // add F3.
            Place(ref fiber.autotest_info_common, "F3", "2020-01-05 10:00:00", "K3");
            fiber.fiberLength = 500;
            db.insertFiberResult(fiber);
            db.closeDatabase();
            Open(file);
            foreach (DataGridViewRow row in Grid.Rows)
                row.Selected = (string)row.Cells[GlobalStringsText("Database_Cable_Label")].Value != "C1";
            // The 3 passed here equals the number of rows selected above. The expected 175 matches
            // (1250 + 500) / 10 for F2 and F3, the same tenths scale as in the length search.
            Call("updateRecordNoIndicator", 3);
            StringAssert.Contains(": 175 ", Get<ToolStripStatusLabel>("toolStripTotSelectedRecordLength").Text);
        }

        private static string GlobalStringsText(string key)
        {
            // GetString resolves the key for the current UI culture and returns null for an
            // unknown key.
            return eXport.Localization.GlobalStrings.ResourceManager.GetString(key);
        }

        [Test]
        public void NewSiteIsAddedAndNamed()
        {
            Open(ProjectWithResults("Edit"));
            TreeNode project = Tree.Nodes[Tree.Nodes.Count - 1];
            Tree.SelectedNode = project;
            Click("siteToolStripMenuItem_Click");
            // Nodes["Site1"] looks the node up by its Name key and returns null if the handler
            // added no such node.
            TreeNode site = project.Nodes["Site1"];
            Assert.IsNotNull(site);

            // Calling the after-edit handler directly stands for the user finishing an in-place
            // edit. An empty Hierarchy query returns one row per site, with the site name in
            // column 0.
            Call("treeViewProject_AfterLabelEdit", Tree, new NodeLabelEditEventArgs(site, "North"));
            DataTable sites = ((Database_1_0)project.Tag).getTestResultFromHierarchy(new CommonStructure.Hierarchy());
            List<string> names = new List<string>();
            foreach (DataRow r in sites.Rows) names.Add((string)r[0]);
            CollectionAssert.Contains(names, "North");
        }

        [Test]
        public void CableLabelIsRenamedThroughTheRenameWorker()
        {
            Open(ProjectWithResults("Rename"));
            Grid.ClearSelection();
            foreach (DataGridViewRow row in Grid.Rows)
                if ((string)row.Cells[GlobalStringsText("Database_Cable_Label")].Value == "C1") row.Selected = true;
            // The dialog is never shown; the test only fills in its replacement text. The grid
            // goes in its Tag and the form goes in as the worker argument. DoWork runs
            // synchronously on the test thread, so the database can be queried right after it.
            GUIs.Main.ReplaceLabel form = new GUIs.Main.ReplaceLabel(GUIs.Main.ReplaceLabel.ReplaceDialogType.Rename, "C1", "CableLabel");
            form.Controls.Find("textBoxReplace", true)[0].Text = "C9";
            form.Tag = Grid;
            System.ComponentModel.DoWorkEventArgs args = new System.ComponentModel.DoWorkEventArgs(form);
            Call("backgroundWorkerRenameCableLabel_DoWork", window, args);

            DataTable found = ((Database_1_0)Grid.Tag).searchSummaryResult("C9", Database_1_0.SearchType.CABLE_NAME);
            Assert.AreEqual(1, found.Rows.Count);
        }

        [Test]
        public void ReportSettingsAreKept()
        {
            Click("feetftToolStripMenuItem_Click");
            // Each handler is expected to write its setting straight away: meters as 0, feet as 1,
            // low resolution as 8 points, plus the chosen date and 12-hour time patterns.
            Assert.AreEqual(1, Settings.Default.LengthUnit);
            Click("metermToolStripMenuItem_Click");
            Assert.AreEqual(0, Settings.Default.LengthUnit);
            Click("lowResolutionToolStripMenuItem_Click");
            Assert.AreEqual(8, Settings.Default.CopperSettingResolutionPoint);
            Click("dtFormat02ToolStripMenuItem_Click");
            Assert.AreEqual("yyyy/MM/dd", Settings.Default.dateFormat);
            Click("hrs12ToolStripMenuItem_Click");
            Assert.AreEqual("hh:mm:ss tt", Settings.Default.timeFomat);
        }

        [Test]
        public void CompanyLogoIsKeptInTheSettingsAndReadBack()
        {
            GUIs.Main.CompanyDetails details = new GUIs.Main.CompanyDetails();
            details.textBoxCompanyName.Text = "Acme";
            System.Drawing.Bitmap logo = new System.Drawing.Bitmap(40, 20);
            logo.SetPixel(3, 4, System.Drawing.Color.Red);
            // The logo goes into the private field the OK handler reads, because choosing a file
            // through the dialog is not possible in a test.
            typeof(GUIs.Main.CompanyDetails).GetField("logo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(details, logo);
            typeof(GUIs.Main.CompanyDetails).GetMethod("buttonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(details, new object[] { details, EventArgs.Empty });

            // Reload discards in-memory values and rereads the stored settings, so the checks see
            // what the OK handler actually saved.
            Settings.Default.Reload();
            Assert.AreEqual("Acme", Settings.Default.CompanyName);
            System.Drawing.Bitmap read = new System.Drawing.Bitmap(GUIs.Main.CompanyDetails.byteArrayToImage(
                GUIs.Main.CompanyDetails.objectToByteArray(Settings.Default.CompanyLogo.ToArray())));
            Assert.AreEqual(logo.Size, read.Size);
            // The single red pixel at (3, 4) shows the image content survived the byte round trip,
            // not just its size.
            Assert.AreEqual(System.Drawing.Color.Red.ToArgb(), read.GetPixel(3, 4).ToArgb());
        }

        [Test]
        public void LanguageAndPreferencesAreKept()
        {
            Click("deutschToolStripMenuItem1_Click");
            Assert.AreEqual((int)APIs.Misc.LocalizationFonts.Language.Deutsch, Settings.Default.CurrentLanguage);
            // Choosing Deutsch should check its menu item and uncheck English, like a radio group.
            Assert.IsTrue(Get<ToolStripMenuItem>("deutschToolStripMenuItem1").Checked);
            Assert.IsFalse(Get<ToolStripMenuItem>("englishToolStripMenuItem1").Checked);

            Click("noToolStripMenuItem_Click");
            Assert.IsFalse(Settings.Default.CheckDuplicate);
            Click("yesToolStripMenuItem2_Click");
            Assert.IsTrue(Settings.Default.OpenLastProject_on_Startup);
            Click("noToolStripMenuItem1_Click");
            Assert.IsFalse(Settings.Default.QuickView_2000);
            // Switches the interface back to English; TearDown's Reset then clears the saved
            // language.
            Click("englishToolStripMenuItem1_Click");
        }

        [Test]
        public void HelpMenuShowsAboutAndTheLicenceAgreement()
        {
            Assert.IsInstanceOf<GUIs.Main.AboutBox>(CloseDialogOf("aboutToolStripMenuItem_Click"));
            Form eula = CloseDialogOf("endUserLicenseAgreementToolStripMenuItem_Click");
            Assert.IsInstanceOf<GUIs.Main.frmEULA>(eula);
            Assert.AreEqual(Localization.GlobalStrings.EULA_Info, eula.Text);
            string texts = string.Empty;
            // Only the form's top-level controls are read, so the licence sentence must sit in one
            // of them, not in a nested control.
            foreach (Control c in eula.Controls)
                texts += c.Text + "\n";
            StringAssert.Contains("agree to be bound by its terms", texts);
        }
    }
}
