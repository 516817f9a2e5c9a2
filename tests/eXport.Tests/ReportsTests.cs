using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.APIs.ReportModule;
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
            Properties.Settings.Default.LengthUnit = 0;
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
                if ((string)row[GlobalStrings.Database_Cable_Label] == label)
                    return (string)row[Database_1_0.AUTOTEST_ID.Split(' ')[0]];
            Assert.Fail("no result " + label);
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
