using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.DataPresentation;
using eXport.Structure;

namespace eXport.Tests
{
    /// <summary>
    /// Job E7: each detail window opens on a result read back from a project database and shows
    /// that result's values.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class DetailWindowTests
    {
        private string dir;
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

        [TearDown]
        public void TearDown()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string onlyId()
        {
            DataTable summary = db.getSummaryResult();
            Assert.AreEqual(1, summary.Rows.Count);
            return (string)summary.Rows[0][Database_1_0.AUTOTEST_ID.Split(' ')[0]];
        }

        private static string cell(Form window, string grid, int row, int column)
        {
            DataGridView dgv = (DataGridView)window.Controls.Find(grid, true)[0];
            return Convert.ToString(dgv.Rows[row].Cells[column].Value);
        }

        private static string text(Form window, string control)
        {
            return window.Controls.Find(control, true)[0].Text;
        }

        private static CommonStructure.AutoTestInfoCommon common(string label)
        {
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
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(r));
            using (FiberDetailPresentation window = new FiberDetailPresentation(db.getDetailFiberResult(onlyId())))
            {
                window.Show();
                StringAssert.Contains("F-01", window.Text);
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Fail, text(window, "labelSummaryPassFail"));
                Assert.AreEqual("1310 nm", cell(window, "dataGridViewResult", 0, 1));
                Assert.AreEqual("1.23", cell(window, "dataGridViewResult", 0, 3));
                Assert.AreEqual("-0.45", cell(window, "dataGridViewResult", 0, 4));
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
            using (CM600DetailPresentation window = new CM600DetailPresentation(db.getDetailCM600Result(onlyId())))
            {
                window.Show();
                Assert.AreEqual("M1", window.Text);
                Assert.AreEqual("M1", cell(window, "dataGridViewCM600Summary", 0, 1));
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
            using (OFDRDetailPresentation window = new OFDRDetailPresentation(db.getDetailOFDRResult(onlyId())))
            {
                window.Show();
                StringAssert.Contains("O1", window.Text);
                DataGridView events = (DataGridView)window.Controls.Find("dataGridViewEventTable", true)[0];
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
            using (MPODetailPresentation window = new MPODetailPresentation(r))
            {
                window.Show();
                StringAssert.Contains("MPO-1", window.Text);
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
            r.wavelength_W2.loss[3] = 75;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_Result(r));
            using (MPOLPDetailPresentation window = new MPOLPDetailPresentation(db.getDetailMPOLPResult(onlyId())))
            {
                window.Show();
                StringAssert.Contains("P1", window.Text);
                Assert.AreEqual("1300 nm", cell(window, "dataGridViewResult", 15, 0));
                Assert.AreEqual("0.75", cell(window, "dataGridViewResult", 15, 3));
            }
        }

        [Test]
        public void InspectionProbeWindowShowsTheResult()
        {
            InspectionProbeStructure.InspectionProbeTestResult r = InspectionProbeStructure.initStructure();
            r.autotest_info_common = common("IP-1");
            r.overallResult = CommonStructure.ResultType.PASS;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_IPResult(r));
            using (IPDetailPresentation window = new IPDetailPresentation(db.getDetailIPResult(onlyId(), true)))
            {
                window.Show();
                StringAssert.Contains("IP-1", window.Text);
                Assert.AreEqual(Localization.GlobalStrings.TestResult_Pass, text(window, "labelSummaryPassFail"));
            }
        }

        [Test]
        public void OTDRWindowShowsTheTraceAndEvents()
        {
            // An OTDR result is the parsed .sor trace; this one is built in place: one pulse
            // width, 200 points and one event.
            OTDRStructure.OTDRData r = new OTDRStructure.OTDRData();
            r.gen_params_block.cable_id = "CAB-9";
            r.gen_params_block.nominal_wavelength = 1310;
            r.fxd_params_block.distance_unit = "km";
            r.fxd_params_block.group_index = 146800;
            r.fxd_params_block.total_no_of_pulse_width_used = 1;
            r.fxd_params_block.pulse_widths_used = new System.Collections.Generic.List<short> { 100 };
            r.fxd_params_block.data_spacing = new System.Collections.Generic.List<int> { 50000 };
            r.fxd_params_block.no_data_points_per_pulse_width = new System.Collections.Generic.List<int> { 200 };
            r.fxd_params_block.acquisition_range = 100000;
            OTDRStructure.Event e = new OTDRStructure.Event();
            e.event_no = 1; e.event_propagation_time = 5000; e.event_loss = 250; e.event_code = "1F9999LS"; e.comment = "";
            r.key_events_block.no_of_key_events = 1;
            r.key_events_block.data_per_event = new System.Collections.Generic.List<OTDRStructure.Event> { e };
            System.Collections.Generic.List<ushort> points = new System.Collections.Generic.List<ushort>();
            for (int i = 0; i < 200; i++) points.Add((ushort)(1000 + i * 10));
            r.data_pts_block.no_of_data_points = 200;
            r.data_pts_block.total_no_of_scale_factors_used = 1;
            r.data_pts_block.data_per_scale = new System.Collections.Generic.List<OTDRStructure.DataPointsPerScaleFactor>
            {
                new OTDRStructure.DataPointsPerScaleFactor { total_data_points = 200, scale_factor = 1000, data_points = points }
            };
            using (OTDRDetailPresentation window = new OTDRDetailPresentation(r))
            {
                window.Show();
                StringAssert.Contains("CAB-9", window.Text);
                Assert.AreEqual("1310 (nm)", cell(window, "dataGridViewOverviewTable", 3, 1));
                DataGridView events = (DataGridView)window.Controls.Find("dataGridViewEvent", true)[0];
                Assert.AreEqual(1, events.Rows.Count);
            }
        }

        private static MPOLPStructure.MpolpWavelengthResult wavelength(short nm)
        {
            return new MPOLPStructure.MpolpWavelengthResult
            {
                Wavelength = nm, LossLimit = 150,
                power = new short[12], loss = new short[12], margin = new short[12],
                result = new CommonStructure.ResultType[12]
            };
        }
    }
}
