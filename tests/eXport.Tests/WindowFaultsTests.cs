using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using eXport.GUIs.Main;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;
using static eXport.Tests.MainWindowHelpers;

namespace eXport.Tests
{
    /// <summary>
    /// Values and crashes seen in the running eXport window, each tried from the window on
    /// results of one's own: the main window opens the project, its handlers run as a click
    /// runs them, and dialogs they show are answered by <see cref="answer"/>.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class WindowFaultsTests
    {
        private string dir;
        private string project;
        private Database_1_0 db;
        private MainWindow main;
        /// <summary>The modal dialogs shown while <see cref="run"/> ran, with their texts.</summary>
        private readonly List<Form> shown = new List<Form>();
        private readonly List<string> texts = new List<string>();
        /// <summary>The limit picked in the recertification dialog.</summary>
        private string limit_to_pick;
        /// <summary>The file name typed into the next file dialog.</summary>
        private string file_to_pick;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportFaults" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            project = Path.Combine(dir, "project" + Resources.EXPORT_PROJECT_DATABASE_EXT);
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(project, false));
            db = new Database_1_0(project);
            Settings.Default.OpenLastProject_on_Startup = false;
            Settings.Default.CurrentLanguage = 0;
            Settings.Default.LengthUnit = 0;
            Settings.Default.csvLayout = 0;
            Settings.Default.dateFormat = "MM/dd/yyyy";
            Settings.Default.timeFomat = "HH:mm:ss";
            main = null;
            shown.Clear();
            texts.Clear();
        }

        [TearDown]
        public void TearDown()
        {
            if (main != null) main.Dispose();
            Settings.Default.Reset();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Resources.English_Culture);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>Opens the project in the main window; returns its results grid.</summary>
        private DataGridView openTheProject()
        {
            db.closeDatabase();
            main = openInMainWindow(project);
            return field<DataGridView>(main, "dataGridViewTestResults");
        }

        /// <summary>
        /// Opens the project and double-clicks its one result; returns the detail window the
        /// main window keeps in form_field.
        /// </summary>
        private Form doubleClickTheResult(string form_field)
        {
            openTheProject();
            return doubleClickTheOneResult(main, form_field);
        }

        /// <summary>Runs a handler of the main window, answering each modal dialog it shows.</summary>
        private void run(string handler)
        {
            run(main, handler);
        }

        private void run(Form form, string handler)
        {
            Timer timer = new Timer();
            timer.Interval = 150;
            timer.Tick += new EventHandler(this.timer_Tick);
            timer.Start();
            try { call(form, handler, form, EventArgs.Empty); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
                if (f != main && f.Modal && f.Visible)
                {
                    shown.Add(f);
                    answer(f);
                    return;
                }
        }

        /// <summary>What a user does in each dialog: reads it, picks the limit asked for, accepts.</summary>
        private void answer(Form form)
        {
            StringBuilder all = new StringBuilder(form.Text);
            foreach (Control c in form.Controls)
                all.Append("\n").Append(c.Text);
            texts.Add(all.ToString());
            if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
            {
                form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file_to_pick;
                ((Button)form.AcceptButton).PerformClick();
            }
            else if (form is Recertification)
            {
                ((ComboBox)form.Controls.Find("comboBoxCopperLimits", true)[0]).SelectedItem = limit_to_pick;
                call(form, "buttonRecertify_Click", form, EventArgs.Empty);
            }
            else if (form.AcceptButton != null) ((Button)form.AcceptButton).PerformClick();
            else form.Close();
        }

        private static CommonStructure.AutoTestInfoCommon common(string label)
        {
            CommonStructure.AutoTestInfoCommon c = FiberStructure.initStructure().autotest_info_common;
            c.cablelabel = label; c.testtimestamp = "2020-01-02 10:00:00"; c.localsn = "SN1"; c.operator_name = "Ann";
            c.sitename = "Site"; c.building = "B1"; c.floor = "F1"; c.room = "R1"; c.rack = "K1"; c.panel = "P1";
            c.limitname = "TIA Cat 6 Channel";
            return c;
        }

        /// <summary>A copper result of NVP 68 %, which the project keeps as 680.</summary>
        private static CopperStructure.CopperTestResult copper(string label)
        {
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = common(label);
            r.autotest_info_common.cableManufacturer = "Acme";
            r.autotest_info_copper.cableNVP = 68;
            r.autotest_info_copper.cableNoOfPairs = "P12P36P45P78";
            r.copper_summary.overall_result = CommonStructure.ResultType.PASS;
            r.copper_summary.copper_parameters = CopperStructure.CopperTestParameter.bDealy;
            r.copper_summary.length.f_overall_length = 42.5f;
            r.copper_summary.length.f_pair_12 = 42.5f;
            r.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12 = 201;
            r.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 = 202;
            r.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45 = 203;
            r.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78 = 204;
            return r;
        }

        // The settings menus at start.

        [Test]
        public void MenusAreTickedAsTheSettingsWereSaved()
        {
            Settings.Default.LengthUnit = 1;
            Settings.Default.CheckDuplicate = false;
            Settings.Default.QuickView_2000 = true;
            db.insertCopperResult(copper("C-1"));
            openTheProject();

            Assert.IsTrue(field<ToolStripMenuItem>(main, "feetftToolStripMenuItem").Checked);
            Assert.IsFalse(field<ToolStripMenuItem>(main, "metermToolStripMenuItem").Checked);
            Assert.IsTrue(field<ToolStripMenuItem>(main, "noToolStripMenuItem").Checked);
            Assert.IsFalse(field<ToolStripMenuItem>(main, "yesToolStripMenuItem").Checked);
            Assert.IsTrue(field<ToolStripMenuItem>(main, "yesToolStripMenuItem1").Checked);
            Assert.IsTrue(field<ToolStripMenuItem>(main, "noToolStripMenuItem2").Checked);
            Assert.IsTrue(field<ToolStripMenuItem>(main, "englishToolStripMenuItem1").Checked);
            // The status bar labels the total length in the unit the menu shows.
            call(main, "updateTotalRecordsIndicator", 1);
            StringAssert.EndsWith("(ft)", field<ToolStripStatusLabel>(main, "toolStripStatusLabelLength").Text);
        }

        // Browse, summary panel and quick view.

        [Test]
        public void SummaryPanelShowsTheNVPAsStoredAndTheLengthCaptionFollowsTheUnitMenu()
        {
            db.insertCopperResult(copper("C-1"));
            doubleClickTheResult("copper_detail_form");
            Assert.AreEqual("68.0", text(main, "labelCopperCableNVP"));
            call(main, "feetftToolStripMenuItem_Click", main, EventArgs.Empty);
            Assert.AreEqual(GlobalStrings.TestResult_Length + " (ft)", text(main, "labelCopperOverallCableLengthTitle"));
        }

        /// <summary>A project of 2,005 copper results: one stored, the rest copied from it.</summary>
        private void twoThousandAndFiveResults()
        {
            db.insertCopperResult(copper("C-1"));
            DataTable all = db.getAllResults();
            DataRow first = all.Rows[0];
            string id_column = Database_1_0.AUTOTEST_ID.Split(' ')[0];
            for (int i = 2; i <= 2005; i++)
            {
                DataRow row = all.NewRow();
                row.ItemArray = first.ItemArray;
                row[id_column] = first[id_column] + "-" + i;
                all.Rows.Add(row);
            }
            all.Rows.RemoveAt(0);
            db.mergeTableResults(all);
        }

        [Test]
        public void QuickViewOnShowsAllAndOffLeavesMoreThan2000Unlisted([Values(true, false)] bool quick_view)
        {
            twoThousandAndFiveResults();
            Settings.Default.QuickView_2000 = quick_view;
            DataGridView grid = openTheProject();
            Assert.AreEqual(quick_view ? 2005 : 0, grid.Rows.Count);
            Assert.AreEqual(quick_view ? "" : GlobalStrings.QuickView_2000_FlashMsg, field<ToolStripStatusLabel>(main, "toolStripStatusLabelFlashMsg").Text);
        }

        // Recertify against another limit of the firmware folder.

        [Test]
        public void ResultIsRecertifiedAgainstAnotherLimitOfTheFirmwareFolder()
        {
            // The firmware folder sits beside the executable, here the test host; the build copies
            // the project's own RXPERT beside eXport.exe.
            string firmware = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER);
            string shipped = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "002_eXport", Resources.RXPERT_FOLDER));
            Assert.IsFalse(Directory.Exists(firmware), "firmware folder beside the test host");
            try
            {
                foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(firmware, file.Substring(shipped.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
                db.insertCopperResult(copper("C-1"));
                DataGridView grid = openTheProject();
                grid.Rows[0].Selected = true;
                limit_to_pick = "TIA Cat 5e Channel";

                run("reCertificationToolStripMenuItem_Click");
                Assert.IsInstanceOf<Recertification>(shown[0]);
                CollectionAssert.AreEquivalent(new[] { "TIA Cat 5e Channel", "TIA Cat 6 Channel", "TIA Cat 6A Channel" },
                    (string[])((ComboBox)shown[0].Controls.Find("comboBoxCopperLimits", true)[0]).DataSource);
                Assert.AreEqual("TIA Cat 5e Channel", grid.Rows[0].Cells[GlobalStrings.Database_Limit].Value);
            }
            finally
            {
                if (Directory.Exists(firmware)) Directory.Delete(firmware, true);
            }
        }

        // The detail windows.

        /// <summary>
        /// The copper window, in German, shows the result's NVP, delays, manufacturer and worst
        /// margins under its overview heads, plots each pair on its page (every page loads), and
        /// writes its result as PDF.
        /// </summary>
        [Test]
        public void CopperWindowShowsItsValuesPlotsAndWritesItsPdf()
        {
            Settings.Default.CurrentLanguage = (int)APIs.Misc.LocalizationFonts.Language.Deutsch;
            CopperStructure.CopperTestResult r = copper("C-1");
            r.copper_summary.overall_result = CommonStructure.ResultType.FAIL;
            r.copper_summary.NEXT.testResultType = CommonStructure.ResultType.FAIL;
            r.copper_summary.NEXT.f_worst_margin = -1.5f;
            CopperStructure.SweepFreq sweep = r.copper_measurement_data.mis_meas_data.RF_sweep_freq;
            sweep.i_total_freq_pts_display = 20;
            for (int i = 0; i < 20; i++) sweep.i_sweep_freq[i] = (i + 1) * 10000;
            r.copper_measurement_data.mis_meas_data.RF_sweep_freq = sweep;
            for (int i = 0; i < 20; i++)
            {
                r.updated_limit.Limits_InsertionLoss.f_pair_data_points[i] = 10f;
                for (int p = 0; p < 4; p++) r.copper_measurement_data.local_meas_data.IL.pair_wise[p].f_pair_data_points[i] = 1f + p + i * 0.1f;
            }
            db.insertCopperResult(r);
            Form window = doubleClickTheResult("copper_detail_form");
            StringAssert.Contains("C-1", window.Text);
            Assert.AreEqual(GlobalStrings.TestResult_Cable_Manufacturer + ": Acme", text(window, "labelSummaryRemoteCableManufacturer"));
            Assert.AreEqual(GlobalStrings.TestResult_Delay + ": 201 / 202 / 203 / 204", text(window, "labelSummaryCableDelay"));
            DataGridView settings = (DataGridView)window.Controls.Find("dataGridViewTestSettings", true)[0];
            foreach (DataGridViewRow row in settings.Rows)
                if ((string)row.Cells[0].Value == GlobalStrings.TestResult_Cable_NVP)
                    Assert.AreEqual("68.0", row.Cells[1].Value);
            DataGridView overview = (DataGridView)window.Controls.Find("dataGridViewOverviewTable", true)[0];
            Assert.AreEqual(GlobalStrings.TestResult_NEXT, overview.Rows[2].Cells[2].Value);
            Assert.AreEqual(-1.5, Convert.ToDouble(overview.Rows[2].Cells[3].Value), 1e-6);
            Assert.AreEqual("Ergebnis", overview.Columns["PassFail"].HeaderText);
            Assert.AreEqual("Messung", overview.Columns["dataGridViewTextBoxColumnOverviewMeasurementTitle"].HeaderText);
            // The insertion-loss page plots the four pairs and lists one worst value each.
            TabControl pages = (TabControl)window.Controls.Find("tabControlCableParameters", true)[0];
            pages.SelectedTab = (TabPage)window.Controls.Find("tabPageInsertionLoss", true)[0];
            Assert.AreEqual(4, ((DataGridView)window.Controls.Find("dataGridViewInsertionLoss", true)[0]).Rows.Count);
            ZedGraph.ZedGraphControl plot = (ZedGraph.ZedGraphControl)window.Controls.Find("zedGraphControlInsertionLoss", true)[0];
            Assert.AreEqual(20, plot.GraphPane.CurveList["Pair 12"].Points.Count);
            // Every other page loads on this result too, the ACRF page before the PSACRF one.
            foreach (TabPage page in pages.TabPages)
                pages.SelectedTab = page;

            // The window writes its result as PDF where the user picks.
            file_to_pick = Path.Combine(dir, "C-1.pdf");
            run(window, "pDFToolStripMenuItem_Click");
            Assert.IsTrue(File.Exists(file_to_pick));
        }

        // Summary CSV.

        /// <summary>Layout A (csvLayout 0) and layout B (1) of the copper summary.</summary>
        [Test]
        public void CopperSummaryCsvHasEachValueUnderItsHeader([Values(0, 1)] int layout)
        {
            Settings.Default.csvLayout = layout;
            db.insertCopperResult(copper("C-1"));
            string[] rows = summaryCsv(ExportOptionSumCsv.ExportOptions.ALLCOPPER);
            string[] header = rows[0].Split('\t'), row = rows[1].Split('\t');
            // Layout A leaves the fiber and MPO columns at its end empty.
            Assert.LessOrEqual(row.Length, header.Length);
            Assert.AreEqual("C-1", row[Array.IndexOf(header, "Cable ID")]);
            Assert.AreEqual("Ann", row[Array.IndexOf(header, "Operator")]);
            if (layout == 0)
            {
                Assert.AreEqual("Site", row[Array.IndexOf(header, "Site")]);
                Assert.AreEqual("68.0", row[Array.IndexOf(header, "NVP")]);
                Assert.AreEqual("204", row[Array.IndexOf(header, "Prop. Delay 78")]);
            }
            else
            {
                Assert.AreEqual(header.Length, row.Length);
                Assert.AreEqual("Site", row[Array.IndexOf(header, "Site Name")]);
                Assert.AreEqual("TIA Cat 6 Channel", row[Array.IndexOf(header, "Test Standard")]);
                Assert.AreEqual("204", row[Array.IndexOf(header, "Propagation Delay (Value)")]);
            }
        }

        /// <summary>Layouts A and B of the fiber summary, alone and with a copper result.</summary>
        [TestCase(0, ExportOptionSumCsv.ExportOptions.ALLFIBER)]
        [TestCase(1, ExportOptionSumCsv.ExportOptions.ALLFIBER)]
        [TestCase(1, ExportOptionSumCsv.ExportOptions.ALL)]
        public void FiberSummaryCsvHasEachValueUnderItsHeader(int layout, ExportOptionSumCsv.ExportOptions option)
        {
            Settings.Default.csvLayout = layout;
            db.insertCopperResult(copper("C-1"));
            FiberStructure.FiberTier1TestResult r = FiberStructure.initStructure();
            r.autotest_info_common = common("F-1");
            r.autotest_info_common.localprobename = "OLTS SM";
            r.autotest_info_common.testtimestamp = "2020-01-02 11:00:00";
            r.overallResult = CommonStructure.ResultType.PASS;
            r.fiber1.Wavelength1_LocalToRemote.resultData = 123;
            r.fiber1.Wavelength1_LocalToRemote.margin = 45;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(r));
            string[] rows = summaryCsv(option);
            string[] header = rows[0].Split('\t'), row = rows.First(line => line.StartsWith("F-1")).Split('\t');
            Assert.AreEqual("PASS", row[Array.IndexOf(header, "Overall Result")]);
            Assert.AreEqual("1.23", row[Array.IndexOf(header, "F1W1 L -> R Loss")]);
            Assert.AreEqual("1.68", row[Array.IndexOf(header, "F1W1 L -> R Limit")]);
        }

        /// <summary>Opens the project and writes its summary CSV; returns the file's lines.</summary>
        private string[] summaryCsv(ExportOptionSumCsv.ExportOptions option)
        {
            DataGridView grid = openTheProject();
            grid.SelectAll();
            string csv = Path.Combine(dir, "summary.csv");
            // The worker ends by opening the file it wrote with the desktop's handler for .csv,
            // which a test machine lacks.
            Assert.Throws<TargetInvocationException>(() => call(main, "backgroundWorkerSummaryCSV_DoWork", main,
                new DoWorkEventArgs(new ExportOptionSumCsv { ExportOptionResult = option, Tag = csv })));
            return File.ReadAllLines(csv, Encoding.Unicode);
        }

        // The inspection probe's feature map, as the MPO-LP import stores it.

        [Test]
        public void FeatureMapKeepsAFinalRunOfOnePixel()
        {
            ushort[] map = { 9, 9, 9, 4, 4, 6 };
            int size = 0;
            ushort[] compressed = IPPostProcessing.compressFeatureMap(map, 3, 2, ref size);
            byte[] bytes = new byte[size * 2];
            Buffer.BlockCopy(compressed, 0, bytes, 0, bytes.Length);
            CollectionAssert.AreEqual(map, IPPostProcessing.decompressFeatureMap(bytes, 3, 2, bytes.Length));
        }
    }

    /// <summary>
    /// A repeated import from the tester whose site files hold the same result twice.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class WindowFaultsImportTests : DeviceWindowFixture
    {
        protected override void Answer(Form form)
        {
            if (form is BackupView)
                Invoke(form, "buttonImportAll_Click");
            else base.Answer(form);
        }

        [Test]
        public void IgnoringNoneOfARepeatHeldTwiceSaysDuplicatesWereFound()
        {
            MakeTester("1");
            SiteFile(Path.Combine(device, "ResidentFlash2/Data/North.wsd"), "C7");
            Run("connectToDeviceToolStripMenuItem_Click");
            OpenEmptyProject();
            Settings.Default.CheckDuplicate = true;
            Run("toolStripButtonUSBCable_Click");
            WaitFor(() => Grid.Rows.Count == 1);

            // The tester now holds C7 in a second site file too; Ignore with no row ticked
            // passes both copies on.
            SiteFile(Path.Combine(device, "ResidentFlash2/Data/South.wsd"), "C7");
            shown.Clear();
            Run("toolStripButtonUSBCable_Click");
            CollectionAssert.Contains(shown, typeof(DuplicateData));
            Assert.AreEqual(typeof(CustomMessageBox), shown[shown.Count - 1]);
            Assert.IsTrue(window.Visible);
            Assert.AreEqual(1, Grid.Rows.Count);
        }
    }
}
