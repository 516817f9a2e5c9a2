using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.APIs.ReportModule;
using eXport.APIs.ReportModule.PDF;
using eXport.Localization;
using eXport.Structure;

namespace eXport.Tests
{
    /// <summary>
    /// The reports of results read back from a project database: the PDF is read with pdftotext,
    /// the CSV as the UTF-16 text it is written in.
    /// </summary>
    [TestFixture]
    public class ReportsTests
    {
        private string dir;
        private Database_1_0 db;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportReports" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "project.prx");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(file, false));
            db = new Database_1_0(file);
            // The report settings as the reports expect them, whatever a saved user.config holds.
            Properties.Settings.Default.LengthUnit = 0;
            Properties.Settings.Default.dateFormat = "MM/dd/yyyy";
            Properties.Settings.Default.timeFomat = "HH:mm:ss";
        }

        [TearDown]
        public void TearDown()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private int minute;

        private CommonStructure.AutoTestInfoCommon Common(CommonStructure.AutoTestInfoCommon c, string label)
        {
            c.cablelabel = label;
            c.testtimestamp = string.Format("2020-01-03 09:{0:00}:00", minute++);
            c.localsn = "SN7";
            c.sitename = "Site A";
            c.building = "B1";
            c.floor = "F1";
            c.room = "R1";
            c.rack = "K1";
            c.panel = "P1";
            c.operator_name = "Ann";
            c.limitname = "TIA Cat 6 Channel";
            return c;
        }

        private CopperStructure.CopperTestResult Copper(string label, CommonStructure.ResultType result)
        {
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common = Common(r.autotest_info_common, label);
            r.copper_summary.overall_result = result;
            r.copper_summary.length.f_overall_length = 42.5f;
            return r;
        }

        private FiberStructure.FiberTier1TestResult Fiber(string label, CommonStructure.ResultType result)
        {
            FiberStructure.FiberTier1TestResult r = FiberStructure.initStructure();
            r.autotest_info_common = Common(r.autotest_info_common, label);
            r.autotest_info_common.localprobename = "OLTS SM";
            r.overallResult = result;
            r.fiber1.Wavelength1_LocalToRemote.resultData = 123;
            r.fiber1.Wavelength1_LocalToRemote.margin = 45;
            r.fiber1.Wavelength1_LocalToRemote.resultPassFailType = result;
            r.fiberLength = 1000;
            return r;
        }

        private string Id(string label)
        {
            foreach (DataRow row in db.getSummaryResult().Rows)
                if (row[GlobalStrings.Database_Cable_Label] as string == label)
                    return (string)row[Database_1_0.AUTOTEST_ID.Split(' ')[0]];
            Assert.Fail("no result " + label);
            return null;
        }

        private string IdOfType(string test_type)
        {
            foreach (DataRow row in db.getSummaryResult().Rows)
                if (row[Database_1_0.TEST_TYPE.Split(' ')[0]] as string == test_type)
                    return (string)row[Database_1_0.AUTOTEST_ID.Split(' ')[0]];
            Assert.Fail("no result of type " + test_type);
            return null;
        }

        private static string PdfText(string pdf)
        {
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        private static MPOLPStructure.MpolpWavelengthResult Wavelength(short nm)
        {
            return new MPOLPStructure.MpolpWavelengthResult
            {
                Wavelength = nm, LossLimit = 150, power = new short[12], loss = new short[12],
                margin = new short[12], result = new CommonStructure.ResultType[12]
            };
        }

        private static AXTStructure.IndILData IL(string name)
        {
            List<short> two = new List<short> { 100, 120 };
            return new AXTStructure.IndILData
            {
                disturber_name = name,
                LOCAL_IL_12 = two, LOCAL_IL_36 = two, LOCAL_IL_45 = two, LOCAL_IL_78 = two,
                REMOTE_IL_12 = two, REMOTE_IL_36 = two, REMOTE_IL_45 = two, REMOTE_IL_78 = two
            };
        }

        /// <summary>
        /// One result of each type goes into the project; each is read back and written as its
        /// own detail PDF the way the eXport window writes the selected results.
        /// </summary>
        [Test]
        public void DetailPdfOfEachResultType()
        {
            db.insertCopperResult(Copper("CU-101", CommonStructure.ResultType.PASS));
            db.insertFiberResult(Fiber("FX-202", CommonStructure.ResultType.FAIL));

            MPOLPStructure.MpolpTestResult mpolp = new MPOLPStructure.MpolpTestResult();
            mpolp.MpoTestInfo.commonMPOInfo = Common(FiberStructure.initStructure().autotest_info_common, "LP-303");
            mpolp.overallResult = CommonStructure.ResultType.PASS;
            mpolp.ConnectionMethod = mpolp.ReferenceMethod = mpolp.ReferenceScheme = "A";
            mpolp.ConnectionMap = new short[12];
            mpolp.ReferenceMap = new short[12];
            mpolp.connectMapResult = new CommonStructure.ResultType[12];
            mpolp.wavelength_W1 = Wavelength(850);
            mpolp.wavelength_W2 = Wavelength(1300);
            mpolp.wavelength_W1.loss[3] = 75;
            db.insert_MPOLP_Result(mpolp);

            CM600Structure.CM600TestResult cm600 = new CM600Structure.CM600TestResult();
            cm600.autotest_info_common = Common(FiberStructure.initStructure().autotest_info_common, "CM-404");
            cm600.CM600_file_type.valid = 0x5555AAAEu;
            cm600.CM600_file_type.File_Name = "CM-404";
            cm600.CM600_file_type.pair1_length = 12.5f;
            cm600.CM600_file_type.x_val = new ushort[9];
            cm600.CM600_file_type.Split_wire = new byte[9];
            db.insertCM600Result(cm600, "CM-404");

            OFDRStructure.OFDRTestResults ofdr = new OFDRStructure.OFDRTestResults();
            ofdr.autotest_info_common = Common(FiberStructure.initStructure().autotest_info_common, "OF-505");
            ofdr.numEvents = 2;
            ofdr.result = new CommonStructure.ResultType[OFDRStructure.MAX_EVENTS];
            ofdr.distance = new int[OFDRStructure.MAX_EVENTS];
            ofdr.reflection = new short[OFDRStructure.MAX_EVENTS];
            ofdr.distance[1] = 500;
            db.insertOFDRResult(ofdr);

            AXTStructure.OverallAXTFullTestResult axt = new AXTStructure.OverallAXTFullTestResult();
            axt.autotest_info_common = Common(FiberStructure.initStructure().autotest_info_common, "AX-606");
            axt.victim_label = "AX-606";
            axt.max_no_freq_point = 2;
            axt.no_disturber = 1;
            axt.limit_data.limit_name = "AXT";
            axt.limit_data.max_no_freq_point = 2;
            axt.limit_data.PSANEXT_limit = new List<float> { 60f, 59f };
            axt.limit_data.PSAACRF_limit = new List<float> { 40f, 39f };
            axt.Victim_IL_data = IL("AX-606");
            List<short> xt = new List<short> { 6500, 6400 };
            axt.XT_data = new List<AXTStructure.IndPSData> { new AXTStructure.IndPSData
            {
                disturber_name = "D1",
                PSANEXT_local_12 = xt, PSANEXT_local_36 = xt, PSANEXT_local_45 = xt, PSANEXT_local_78 = xt,
                PSANEXT_remote_12 = xt, PSANEXT_remote_36 = xt, PSANEXT_remote_45 = xt, PSANEXT_remote_78 = xt,
                PSAACRF_local_12 = xt, PSAACRF_local_36 = xt, PSAACRF_local_45 = xt, PSAACRF_local_78 = xt,
                PSAACRF_remote_12 = xt, PSAACRF_remote_36 = xt, PSAACRF_remote_45 = xt, PSAACRF_remote_78 = xt
            } };
            axt.IL_data = new List<AXTStructure.IndILData> { IL("D1") };
            db.insertAXTResult(axt, "AX-606");

            // Each page names its result and shows its verdict and a value read back.
            Dictionary<string, Action<PDFReport>> results = new Dictionary<string, Action<PDFReport>>
            {
                { "CU-101 PASS TIA Cat 6 Channel", r => r.createPDFReport(db.getDetailCopperResult(Id("CU-101"))) },
                { "FX-202 FAIL 1.23", r => r.createPDFReport(db.getDetailFiberResult(Id("FX-202"))) },
                { "LP-303 PASS 0.75", r => r.createPDFReport(db.getDetailMPOLPResult(Id("LP-303"))) },
                { "OF-505 PASS Reflectance", r => r.createPDFReport(db.getDetailOFDRResult(Id("OF-505"))) },
            };
            foreach (KeyValuePair<string, Action<PDFReport>> result in results)
            {
                PDFReport report = new PDFReport();
                result.Value(report);
                string pdf = Path.Combine(dir, "detail.pdf");
                report.savePDFDocument(pdf);
                string text = PdfText(pdf);
                foreach (string expected in result.Key.Split(new[] { ' ' }, 3))
                    StringAssert.Contains(expected, text);
            }

            PDFDetailReport axt_report = new PDFDetailReport();
            axt_report.createPDFDocument();
            axt_report.createAXTTestReport(db.getDetailAXTResult(IdOfType("AXT")));
            axt_report.savePDF(Path.Combine(dir, "axt.pdf"), false);
            string axt_text = PdfText(Path.Combine(dir, "axt.pdf"));
            StringAssert.Contains("AX-606", axt_text);
            StringAssert.Contains("PASS", axt_text);
            // The worst PSANEXT pair: 65.0 dB against the 60.0 dB limit.
            StringAssert.IsMatch(@"Value \(dB\) :\s+65.0\s+(\d+\s+)?Limit \(dB\) :\s+60.0", axt_text);
        }

        [Test]
        public void SummaryPdfListsEachResultWithItsVerdict()
        {
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(Copper("CU-101", CommonStructure.ResultType.PASS)));
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(Fiber("FX-202", CommonStructure.ResultType.FAIL)));

            // The rows the summary window hands over, as the eXport window builds them.
            DataTable table = new DataTable();
            foreach (string c in new[] { "Test_Type", "Cable_Label", "Overall_Result", "Limit", "Time_Stamp", "W1_Worst_Margin", "Local_Tester_CalDue", "Remote_Tester_CalDue", "Local_Software_Ver", "Site" })
                table.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "Overall_Length", "NEXT_Margin", "RL_Margin" })
                table.Columns.Add(c, typeof(float));
            table.Columns.Add("Natural_Cable_Label", typeof(int));
            List<SummaryStructure.SummaryResult> results = new List<SummaryStructure.SummaryResult>();
            int n = 0;
            foreach (DataRow row in db.getSummaryResult().Rows)
            {
                SummaryStructure.SummaryResult s = new SummaryStructure.SummaryResult();
                s.cable_label = (string)row[GlobalStrings.Database_Cable_Label];
                s.test_type = s.cable_label.StartsWith("CU") ? CommonStructure.TestType.COPPER : CommonStructure.TestType.FIBER_SM;
                s.result_type = CommonStructure.getResultTypeFromString((string)row[GlobalStrings.Database_Overall_Result]);
                s.limit = row[GlobalStrings.Database_Limit].ToString();
                s.length = (float)row[GlobalStrings.Database_Overall_Length + " (m)"];
                results.Add(s);
                table.Rows.Add(s.test_type, s.cable_label, s.result_type, s.limit, "01/03/2020 09:00:00 AM", "", "", "", "1.0", "Site A", s.length, 0f, 0f, ++n);
            }

            PDFSummaryReport report = new PDFSummaryReport();
            report.createPDFDocument();
            report.createSummary(results, table);
            string pdf = Path.Combine(dir, "summary.pdf");
            report.savePDF(pdf);

            string text = PdfText(pdf);
            StringAssert.Contains("CU-101", text);
            StringAssert.Contains("FX-202", text);
            StringAssert.Contains("TIA Cat 6 Channel", text);
            StringAssert.Contains("42.5", text);
            // The site totals count the copper result as passed and the fibre result as failed.
            StringAssert.IsMatch(@"PASS\s+FAIL\s+Length \(m\)\s+Copper\s+1\s+0\s+42.5\s+Fiber\s+0\s+1\s+100", text);
        }

        [Test]
        public void DetailCsvHoldsTheResultsValuesAndVerdict()
        {
            db.insertCopperResult(Copper("CU-101", CommonStructure.ResultType.FAIL));
            db.insertFiberResult(Fiber("FX-202", CommonStructure.ResultType.PASS));

            CSVDetailReport copper = new CSVDetailReport();
            copper.createCopperCSVReport(db.getDetailCopperResult(Id("CU-101")));
            copper.saveCSV(Path.Combine(dir, "copper.csv"));
            string[] rows = File.ReadAllLines(Path.Combine(dir, "copper.csv"), Encoding.Unicode);
            CollectionAssert.Contains(rows, "Cable ID\tCU-101");
            CollectionAssert.Contains(rows, "OverAll Result\tFAIL");
            CollectionAssert.Contains(rows, "Length(m)\t42.5");

            CSVDetailReport fiber = new CSVDetailReport();
            fiber.createFiberCSVReport(db.getDetailFiberResult(Id("FX-202")));
            fiber.saveCSV(Path.Combine(dir, "fiber.csv"));
            rows = File.ReadAllLines(Path.Combine(dir, "fiber.csv"), Encoding.Unicode);
            CollectionAssert.Contains(rows, "Cable ID\tFX-202");
            CollectionAssert.Contains(rows, "Length(m)\t100.0");
            // Fibre 1, wavelength 1, local to remote: 1.23 dB loss against a 1.68 dB limit.
            StringAssert.IsMatch(@"^1\t\d+\tL -> R\t1.23\t1.68\t0.45\tPASS$", Array.Find(rows, r => r.Contains("L -> R\t1.23")));
        }
    }
}
