/*
 * Drives the main window as a user would. A test stores one result in a fresh project, closes its
 * own connection, opens the file in the main window, double-clicks the only grid row and inspects
 * the detail window that the main window keeps in a named field. The dir, db and main fields are
 * set again for each test. TearDown disposes the main window and resets saved settings and the UI
 * culture, so a language switch in one test does not carry into the next. Cells are compared as
 * the text the window shows, so expected strings include the window's scaling, such as 123 shown
 * as 1.23.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Properties;
using eXport.GUIs.DataPresentation;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;
using static eXport.Tests.MainWindowHelpers;

namespace eXport.Tests
{
    /// <summary>
    /// Each detail window opens from a double click on its result in the main window's
    /// grid (a result type the project cannot store opens on the result itself) and shows that
    /// result's values.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class DetailWindowTests
    {
        /// <summary>
        /// Per-test folder holding project.prx.
        /// </summary>
        private string dir;
        /// <summary>
        /// Connection used only to insert results; openTheProject closes it before the main window
        /// opens the same file.
        /// </summary>
        private Database_1_0 db;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportDetail" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "project.prx");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(file, false));
            db = new Database_1_0(file);
        }

        /// <summary>
        /// The current test's main window, or null when a test never opens one.
        /// </summary>
        private MainWindow main;

        [TearDown]
        public void TearDown()
        {
            if (main != null) main.Dispose();
            // Resetting undoes the settings openTheProject changes, and the UI culture goes back
            // to English after a test that switched to German.
            Settings.Default.Reset();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Resources.English_Culture);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Opens the project in the main window and double-clicks the one result in its grid;
        /// returns the detail window that the main window keeps in form_field.
        /// </summary>
        private Form doubleClickTheResult(string form_field)
        {
            openTheProject();
            return doubleClickTheOneResult(main, form_field);
        }

        /// <summary>Opens the project in the main window; returns its results grid.</summary>
        private DataGridView openTheProject()
        {
            // The test's own connection is closed before the main window opens the file.
            db.closeDatabase();
            // Stops a previous project from reopening at startup and selects language index 0, so
            // the window shows only this project.
            Settings.Default.OpenLastProject_on_Startup = false;
            Settings.Default.CurrentLanguage = 0;
            main = openInMainWindow(Path.Combine(dir, "project.prx"));
            return field<DataGridView>(main, "dataGridViewTestResults");
        }

        private static string cell(Form window, string grid, int row, int column)
        {
            // Searches all nested controls and takes the first match; Convert.ToString turns a
            // null cell value into an empty string.
            DataGridView dgv = (DataGridView)window.Controls.Find(grid, true)[0];
            return Convert.ToString(dgv.Rows[row].Cells[column].Value);
        }

        private static CommonStructure.AutoTestInfoCommon common(string label)
        {
            // Every result built from this common block shares the same timestamp and location,
            // down to K1 and P1.
            CommonStructure.AutoTestInfoCommon c = FiberStructure.initStructure().autotest_info_common;
            c.cablelabel = label; c.testtimestamp = "2020-01-02 10:00:00"; c.localsn = "SN1"; c.localprobename = "OLTS SM";
            c.sitename = "Site"; c.building = "B1"; c.floor = "F1"; c.room = "R1"; c.rack = "K1"; c.panel = "P1";
            return c;
        }

        [Test]
        public void FiberWindowShowsLossAndMargin()
        {
            FiberStructure.FiberTier1TestResult r = FiberStructure.initStructure();
            r.autotest_info_common = common("F-01");
            r.autotest_info_fiber.wavelength1 = 1310;
            r.overallResult = CommonStructure.ResultType.FAIL;
            r.fiber1.Wavelength1_LocalToRemote.resultData = 123;
            r.fiber1.Wavelength1_LocalToRemote.margin = -45;
            r.fiberLength = 2500;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(r));
            {
                openTheProject();
                // Switches to German before the double-click, so the detail window is built in
                // that language.
                call(main, "deutschToolStripMenuItem1_Click", main, EventArgs.Empty);
                Form window = doubleClickTheOneResult(main, "fiber_detail_form");
                // Its menus read in the language chosen.
                Assert.AreEqual("Datei", window.MainMenuStrip.Items[0].Text);
                Assert.AreEqual("Exportieren", window.MainMenuStrip.Items[1].Text);
                StringAssert.Contains("F-01", window.Text);
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Fail, text(window, "labelSummaryPassFail"));
                Assert.AreEqual("1310 nm", cell(window, "dataGridViewResult", 0, 1));
                // Loss 123 and margin -45 are held in hundredths and shown as 1.23 and -0.45 in
                // columns 3 and 4, while column 1 holds the wavelength with its unit.
                Assert.AreEqual("1.23", cell(window, "dataGridViewResult", 0, 3));
                Assert.AreEqual("-0.45", cell(window, "dataGridViewResult", 0, 4));
                // The main window's own summary label shows the same loss as the detail grid.
                Assert.AreEqual("1.23", text(main, "labelFiberF1W1L2RLoss"));
                // The length is kept in tenths of a metre.
                Assert.AreEqual("250.0 m", text(main, "labelFiberLength"));
                DataGridView grid = (DataGridView)window.Controls.Find("dataGridViewResult", true)[0];
                // The length row is found by its localized label rather than its position, and its
                // column 3 must also turn 2500 tenths into 250.0 m.
                foreach (DataGridViewRow row in grid.Rows)
                    if ((string)row.Cells[0].Value == Localization.GlobalStrings.TestResult_Length)
                        Assert.AreEqual("250.0 m", row.Cells[3].Value);
            }
        }

        [Test]
        public void CM600WindowShowsTheFile()
        {
            CM600Structure.CM600TestResult r = new CM600Structure.CM600TestResult();
            r.autotest_info_common = common("M1");
            r.CM600_file_type.valid = 0x5555AAAEu;
            r.CM600_file_type.File_Name = "M1";
            r.CM600_file_type.x_val = new ushort[9];
            r.CM600_file_type.Split_wire = new byte[9];
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCM600Result(r, "M1"));
            {
                Form window = doubleClickTheResult("cm600_detail_form");
                // The window title is the stored file name alone.
                Assert.AreEqual("M1", window.Text);
                Assert.AreEqual("M1", cell(window, "dataGridViewCM600Summary", 0, 1));
                DataGridView grid = (DataGridView)window.Controls.Find("dataGridViewCM600Summary", true)[0];
                // Header texts are compared with the localized strings, so the check holds in
                // whichever language is active.
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Measurement, grid.Columns[0].HeaderText);
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Value, grid.Columns[1].HeaderText);
            }
        }

        [Test]
        public void OFDRWindowListsTheEvents()
        {
            OFDRStructure.OFDRTestResults r = new OFDRStructure.OFDRTestResults();
            r.autotest_info_common = common("O1");
            r.numEvents = 2;
            r.result = new CommonStructure.ResultType[OFDRStructure.MAX_EVENTS];
            r.distance = new int[OFDRStructure.MAX_EVENTS];
            r.reflection = new short[OFDRStructure.MAX_EVENTS];
            r.distance[1] = 500;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOFDRResult(r));
            {
                Form window = doubleClickTheResult("ofdr_detail_form");
                StringAssert.Contains("O1", window.Text);
                DataGridView events = (DataGridView)window.Controls.Find("dataGridViewEventTable", true)[0];
                // Only numEvents rows are listed, not MAX_EVENTS.
                Assert.AreEqual(2, events.Rows.Count);
            }
        }

        [Test]
        public void MPOWindowListsTheChannels()
        {
            // No project call stores an MPO result (they come in through the instrument
            // import), so this window is opened on the result itself.
            MPOStructure.MpoTestResult r = MPOStructure.initStructure();
            r.MpoTestInfo.commonMPOInfo = common("MPO-1");
            r.loss[2] = 55;
            r.margin[2] = 145;
            // The window is created and shown directly, and the using block disposes it at the
            // end.
            using (MPODetailPresentation window = new MPODetailPresentation(r))
            {
                window.Show();
                StringAssert.Contains("MPO-1", window.Text);
                // Channel index 2 is the third row, numbered 3; loss 55 and margin 145 appear as
                // 0.55 and 1.45.
                Assert.AreEqual("3", cell(window, "dataGridViewResult", 2, 0));
                Assert.AreEqual("0.55", cell(window, "dataGridViewResult", 2, 3));
                Assert.AreEqual("1.45", cell(window, "dataGridViewResult", 2, 4));
            }
        }

        [Test]
        public void MPOLPWindowListsBothWavelengths()
        {
            MPOLPStructure.MpolpTestResult r = new MPOLPStructure.MpolpTestResult();
            r.MpoTestInfo.commonMPOInfo = common("P1");
            r.ConnectionMethod = "A"; r.ReferenceMethod = "A"; r.ReferenceScheme = "1";
            r.ConnectionMap = new short[12]; r.ReferenceMap = new short[12];
            r.connectMapResult = new CommonStructure.ResultType[12];
            r.wavelength_W1 = wavelength(850);
            r.wavelength_W2 = wavelength(1300);
            // Only W2's channel 3 is set, so the value can be found only in the second
            // wavelength's rows.
            r.wavelength_W2.loss[3] = 75;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_Result(r));
            {
                Form window = doubleClickTheResult("mpolp_detail_form");
                StringAssert.Contains("P1", window.Text);
                // With twelve channel rows per wavelength, row 15 is the fourth channel of the
                // 1300 nm block, and its loss of 75 reads 0.75.
                Assert.AreEqual("1300 nm", cell(window, "dataGridViewResult", 15, 0));
                Assert.AreEqual("0.75", cell(window, "dataGridViewResult", 15, 3));
            }
        }

        [Test]
        public void InspectionProbeWindowShowsTheResult()
        {
            // As the MPO-LP import stores it: the tester's pictures as image files.
            InspectionProbeStructure.InspectionProbeTestResult r = InspectionProbeStructure.initStructure();
            r.autotest_info_common = common("IP-1");
            // The picture helper is given red, and the image the window shows must be red at pixel
            // (10, 10).
            ReportsTests.Pictures(ref r, System.Drawing.Color.Red);
            r.overallResult = CommonStructure.ResultType.PASS;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_IPResult(r));
            {
                Form window = doubleClickTheResult("ip_detail_form");
                StringAssert.Contains("IP-1", window.Text);
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Pass, text(window, "labelSummaryPassFail"));
                System.Drawing.Bitmap shown = (System.Drawing.Bitmap)field<PictureBox>(window, "pictureBoxImage").Image;
                Assert.AreEqual(System.Drawing.Color.Red.ToArgb(), shown.GetPixel(10, 10).ToArgb());
            }
        }

        [Test]
        public void OTDRWindowShowsTheTraceAndEvents()
        {
            // An OTDR result is the .sor trace it was imported from: one pulse width, 200 points
            // and one event.
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOTDRResult(ReportsTests.Sor(dir, "OT-9"), "OT-9"));
            {
                Form window = doubleClickTheResult("otdr_detail_form");
                StringAssert.Contains("CAB-9", window.Text);
                // Row 3 of the overview, column 1, holds the nominal wavelength with its unit.
                Assert.AreEqual("1310 (nm)", cell(window, "dataGridViewOverviewTable", 3, 1));
                DataGridView events = (DataGridView)window.Controls.Find("dataGridViewEvent", true)[0];
                Assert.AreEqual(1, events.Rows.Count);
            }
        }

        [Test]
        public void AXTWindowShowsPowerSumsOfTheDisturbers()
        {
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertAXTResult(DataLayerTests.Axt(common("A1"), "A1"), "A1"));
            {
                Form window = doubleClickTheResult("axt_detail_form");
                StringAssert.Contains("A1", window.Text);
                // Eight rows match the four pairs at the local end and the four at the remote end;
                // the disturber list holds only D1.
                Assert.AreEqual(8, ((DataGridView)window.Controls.Find("dataGridViewPSANEXT", true)[0]).Rows.Count);
                Assert.AreEqual(1, ((CheckedListBox)window.Controls.Find("checkedListBoxDisturberList", true)[0]).Items.Count);
                // Each pair's worst margin is at the last of the two frequency points.
                Assert.AreEqual("2", cell(window, "dataGridViewPSANEXT", 0, 5));
                // The overview shows the worst margin the pages work out: 59.5 dB against 59 dB.
                Assert.AreEqual(0.5, Convert.ToDouble(cell(window, "dataGridViewOverviewTable", 0, 3)), 1e-6);
            }
        }

        [Test]
        public void CopperRLLocatorPlotsTheReturnLossDistances()
        {
            // The RL locator has points of its own; the NEXT locator has none here.
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = common("C-12");
            r.autotest_info_copper.cableNoOfPairs = "P12,P36,P45,P78";
            // Two RL locator points are used; the second, at 12.5, is the X value checked on the
            // plot.
            r.copper_locator_data.iRLlocator_PtNumber = 2;
            r.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[0] = 5;
            r.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[1] = 12.5f;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(r));
            Form window = doubleClickTheResult("copper_detail_form");
            // The project keeps locator points only beside a frequency sweep, so the window takes
            // the result as the main window hands it over.
            ((CopperDetailPresentation)window).inputTestResult(r);
            TabControl tabs = (TabControl)window.Controls.Find("tabControlCableParameters", true)[0];
            // Selecting the tab by its key brings up the RL locator page before the graph is read.
            tabs.SelectedIndex = tabs.TabPages.IndexOfKey("tabPageRLLocator");
            ZedGraph.GraphPane pane = ((ZedGraph.ZedGraphControl)window.Controls.Find("zedGraphControlRLLocator", true)[0]).GraphPane;
            // The first curve's second point carries the 12.5 distance.
            Assert.AreEqual(12.5, pane.CurveList[0].Points[1].X, 1e-6);
        }

        [Test]
        public void CopperResistancePageShowsThePairUnbalanceThatWasMeasured()
        {
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = common("C-7");
            r.autotest_info_copper.cableNoOfPairs = "P12,P36,P45,P78";
            // Only the pair unbalance flag is set, which is enough to make the pair grid visible.
            r.copper_summary.copper_parameters = CopperStructure.CopperTestParameter.bPairResistUnbal;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(r));
            Form window = doubleClickTheResult("copper_detail_form");
            TabControl tabs = (TabControl)window.Controls.Find("tabControlCableParameters", true)[0];
            tabs.SelectedIndex = tabs.TabPages.IndexOfKey("tabPageResistance");
            DataGridView pairs = (DataGridView)window.Controls.Find("dataGridViewDCRUInP", true)[0];
            Assert.IsTrue(pairs.Visible);
            // Four rows, one for each pair listed in cableNoOfPairs.
            Assert.AreEqual(4, pairs.Rows.Count);
        }

        [Test]
        public void CopperResistancePageShowsTheUnbalanceOfAResultAfterOneWithout()
        {
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = common("C-8");
            r.autotest_info_copper.cableNoOfPairs = "P12,P36,P45,P78";
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(r));
            Form window = doubleClickTheResult("copper_detail_form");
            TabControl tabs = (TabControl)window.Controls.Find("tabControlCableParameters", true)[0];
            tabs.SelectedIndex = tabs.TabPages.IndexOfKey("tabPageResistance");
            // The open window takes the next result the main window hands over.
            r.copper_summary.copper_parameters = CopperStructure.CopperTestParameter.bPairResistUnbal | CopperStructure.CopperTestParameter.bP2PResistUnbal;
            ((CopperDetailPresentation)window).inputTestResult(r);
            // Both grids must become visible in the already open window once the new result is
            // handed over.
            Assert.IsTrue(window.Controls.Find("dataGridViewDCRUInP", true)[0].Visible);
            Assert.IsTrue(window.Controls.Find("dataGridViewDCRUP2P", true)[0].Visible);
        }

        [Test]
        public void VictimListListsTheCopperLinks()
        {
            // The victim list offers the project's copper links (test type 1) as AXT victims.
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = common("C-12");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(r));
            openTheProject();
            // -1 and null stay in place if the timer never finds a modal form, so a missed dialog
            // fails the assertions below.
            int rows = -1;
            Type shown = null;
            Timer timer = new Timer { Interval = 200 };
            // The victim list is shown modally, and the menu handler's call does not return while
            // it is open. The WinForms timer keeps ticking on this thread, records the modal
            // form's type and row count, then closes the form so the call can return.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        shown = f.GetType();
                        rows = ((DataGridView)f.Controls.Find("dataGridViewVictimList", true)[0]).Rows.Count;
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            call(main, "victimListToolStripMenuItem_Click", main, EventArgs.Empty);
            timer.Stop();
            // The modal form must be the VictimList and must list the one copper link.
            Assert.AreEqual(typeof(GUIs.Main.VictimList), shown);
            Assert.AreEqual(1, rows);
        }

        private static MPOLPStructure.MpolpWavelengthResult wavelength(short nm)
        {
            // Every array has twelve entries, one per channel, and the loss limit is 150, as in
            // DataLayerTests.Wavelength.
            return new MPOLPStructure.MpolpWavelengthResult
            {
                Wavelength = nm, LossLimit = 150,
                power = new short[12], loss = new short[12], margin = new short[12],
                result = new CommonStructure.ResultType[12]
            };
        }
    }
}
