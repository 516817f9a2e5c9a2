using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.APIs.ReportModule;
using eXport.APIs.ReportModule.PDF;
using eXport.Localization;
using eXport.Structure;
using eXport.GUIs.Main;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The reports of the results in a project, written by the eXport window's own report
    /// workers: the PDF is read with pdftotext, the CSV as the UTF-16 text it is written in.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ReportsTests
    {
        private string dir;
        private string project;
        private Database_1_0 db;
        private MainWindow window;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportReports" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            project = Path.Combine(dir, "project" + Properties.Resources.EXPORT_PROJECT_DATABASE_EXT);
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(project, false));
            db = new Database_1_0(project);
            // The report settings as the reports expect them, whatever a saved user.config holds.
            Properties.Settings.Default.LengthUnit = 0;
            Properties.Settings.Default.dateFormat = "MM/dd/yyyy";
            Properties.Settings.Default.timeFomat = "HH:mm:ss";
            Properties.Settings.Default.csvLayout = 0;
        }

        [TearDown]
        public void TearDown()
        {
            if (window != null)
                window.Dispose();
            Properties.Settings.Default.Reset();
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

        /// <summary>
        /// Opens the project in the eXport window with all its results selected, and runs the
        /// window's report worker on the options the report dialog would hand it.
        /// </summary>
        private void RunWindowWorker(string worker, Form options, string target)
        {
            db.closeDatabase();
            Properties.Settings.Default.OpenLastProject_on_Startup = false;
            window = new MainWindow();
            window.Show();
            Application.DoEvents();
            Call("createProjectNode", window.Controls.Find("treeViewProject", true)[0], project);
            Call("loadCurrentProject");
            Call("loadSummaryView");
            ((DataGridView)window.Controls.Find("dataGridViewTestResults", true)[0]).SelectAll();
            options.Tag = target;
            Call(worker, window, new DoWorkEventArgs(options));
        }

        private void Call(string method, params object[] args)
        {
            typeof(MainWindow).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(window, args);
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

        /// <summary>
        /// Writes a .sor trace with the blocks the OTDR parser reads: map, general, supplier and
        /// fixed parameters, one key event, 200 data points and the checksum.
        /// </summary>
        internal static string Sor(string folder, string label)
        {
            string sor = Path.Combine(folder, label + ".sor");
            using (BinaryWriter w = new BinaryWriter(File.Create(sor)))
            {
                Action<string> z = text => { w.Write(Encoding.ASCII.GetBytes(text)); w.Write((byte)0); };
                Action<string> b = text => w.Write(Encoding.ASCII.GetBytes(text));
                z("Map"); w.Write((ushort)100); w.Write(100); w.Write((short)7);
                foreach (string block in new[] { "GenParams", "SupParams", "FxdParams", "KeyEvents", "DataPts", "Cksum" })
                { z(block); w.Write((ushort)100); w.Write(0); }
                z("GenParams"); b("EN"); z("CAB-9"); z("F1"); w.Write((short)652); w.Write((short)1310);
                z("A"); z("B"); z(""); b("BC"); w.Write(0); w.Write(0); z("Ann"); z("");
                z("SupParams"); z("Maker"); z("OTDR-X"); z("SN1"); z("M1"); z("SN2"); z("1.0"); z("");
                z("FxdParams"); w.Write(1577872800u); b("mt"); w.Write((short)13100); w.Write(0); w.Write(0);
                w.Write((short)1); w.Write((short)100); w.Write(50000); w.Write(200);
                w.Write(146800); w.Write((short)800); w.Write(1000); w.Write((ushort)10); w.Write(100000); w.Write(0); w.Write(0);
                w.Write((ushort)0); w.Write((short)1000); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
                b("ST"); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                z("KeyEvents"); w.Write((short)1);
                w.Write((short)1); w.Write(5000); w.Write((short)0); w.Write((short)250); w.Write(-40000);
                b("1F9999"); b("LS"); w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0); z("");
                w.Write(250); w.Write(0); w.Write(5000); w.Write((ushort)40000); w.Write(0); w.Write(5000);
                z("DataPts"); w.Write(200); w.Write((short)1); w.Write(200); w.Write((short)1000);
                for (int i = 0; i < 200; i++) w.Write((ushort)(1000 + i * 10));
                z("Cksum"); w.Write((ushort)0);
            }
            return sor;
        }

        /// <summary>
        /// Gives an inspection the MPO-LP tester's pictures as its import stores them: 320x240
        /// image files of one colour.
        /// </summary>
        internal static void Pictures(ref InspectionProbeStructure.InspectionProbeTestResult ip, System.Drawing.Color colour)
        {
            ip.autotest_info_common.localtester = "MPOLP";
            ip.widthH = ip.widthL = 320;
            ip.heightH = ip.heightL = 240;
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(320, 240))
            using (MemoryStream png = new MemoryStream())
            {
                System.Drawing.Graphics.FromImage(picture).Clear(colour);
                picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                ip.imageH.data = ip.imageL.data = png.ToArray();
            }
        }

        /// <summary>
        /// One result of each type goes into the project; the window writes the selected ones
        /// into one detail PDF. The AXT page is written by PDFDetailReport, which the window
        /// would open in a viewer afterwards.
        /// </summary>
        [Test]
        public void DetailPdfOfEachResultType()
        {
            CopperStructure.CopperTestResult copper = Copper("CU-101", CommonStructure.ResultType.PASS);
            copper.copper_summary.copper_parameters = CopperStructure.CopperTestParameter.bIL;
            db.insertCopperResult(copper);
            db.insertFiberResult(Fiber("FX-202", CommonStructure.ResultType.FAIL));

            MPOLPStructure.MpolpTestResult mpolp = new MPOLPStructure.MpolpTestResult();
            mpolp.MpoTestInfo.commonMPOInfo = Common(FiberStructure.initStructure().autotest_info_common, "LP-303");
            mpolp.overallResult = CommonStructure.ResultType.PASS;
            mpolp.ConnectionMethod = mpolp.ReferenceMethod = mpolp.ReferenceScheme = "A";
            mpolp.ConnectionMap = new short[12];
            mpolp.ReferenceMap = new short[12];
            mpolp.connectMapResult = new CommonStructure.ResultType[12];
            mpolp.wavelength_W1 = DataLayerTests.Wavelength(850);
            mpolp.wavelength_W2 = DataLayerTests.Wavelength(1300);
            mpolp.wavelength_W1.loss[3] = 75;
            db.insert_MPOLP_Result(mpolp);
            // No import of this program writes an MPO row: one comes in with a tester's database
            // merged into the project, in the MPO-LP row's columns (wavelength 1 only).
            DataTable merged = db.getAllResults();
            DataRow mpo = Array.Find(merged.Select(), r => (string)r[Database_1_0.TEST_TYPE.Split(' ')[0]] == "MPOLP");
            mpo[Database_1_0.TEST_TYPE.Split(' ')[0]] = "MPO";
            mpo[Database_1_0.AUTOTEST_ID.Split(' ')[0]] = mpo[Database_1_0.CABLE_LABEL.Split(' ')[0]] = "MP-909";
            // The tester fills the text columns and probe counts that the MPO-LP insert leaves out.
            foreach (DataColumn column in merged.Columns)
                if (mpo[column] is DBNull && column.DataType == typeof(string))
                    mpo[column] = "";
            mpo[Database_1_0.LOCAL_PROBE_COUNT.Split(' ')[0]] = mpo[Database_1_0.REMOTE_PROBE_COUNT.Split(' ')[0]] = 1;
            merged = merged.Clone();
            merged.ImportRow(mpo);
            db.mergeTableResults(merged);

            OFDRStructure.OFDRTestResults ofdr = new OFDRStructure.OFDRTestResults();
            ofdr.autotest_info_common = Common(FiberStructure.initStructure().autotest_info_common, "OF-505");
            ofdr.numEvents = 2;
            ofdr.result = new CommonStructure.ResultType[OFDRStructure.MAX_EVENTS];
            ofdr.distance = new int[OFDRStructure.MAX_EVENTS];
            ofdr.reflection = new short[OFDRStructure.MAX_EVENTS];
            ofdr.distance[1] = 500;
            ofdr.resolution = 20;
            db.insertOFDRResult(ofdr);

            CM600Structure.CM600TestResult cm600 = new CM600Structure.CM600TestResult();
            cm600.CM600_file_type.valid = 0x5555AAAEu;
            cm600.CM600_file_type.File_Name = "CM-404";
            cm600.CM600_file_type.x_val = new ushort[9];
            cm600.CM600_file_type.Split_wire = new byte[9];
            db.insertCM600Result(cm600, "CM-404");

            // An inspection as the MPO-LP import builds it: two 320x240 pictures, graded zones,
            // no report.
            InspectionProbeStructure.InspectionProbeTestResult ip = InspectionProbeStructure.initStructure();
            ip.autotest_info_common = Common(ip.autotest_info_common, "IP-707");
            Pictures(ref ip, System.Drawing.Color.Red);
            ip.overallResult = CommonStructure.ResultType.PASS;
            ip.numZone = 2;
            ip.zone[0].result = ip.zone[1].result = Encoding.ASCII.GetBytes("PASS");
            db.insert_MPOLP_IPResult(ip);

            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOTDRResult(Sor(dir, "OT-808"), "OT-808"));

            string pdf = Path.Combine(dir, "detail.pdf");
            // The worker ends by opening the PDF it wrote with the desktop's handler, which a test
            // machine lacks.
            TargetInvocationException opened = Assert.Throws<TargetInvocationException>(() =>
                RunWindowWorker("backgroundWorkerDetailPDF_DoWork", new ExportOption(false) { ExportOptionResult = ExportOption.ExportOptions.ALL }, pdf));
            Assert.IsInstanceOf<Win32Exception>(opened.InnerException);

            // Each page names its result and shows its verdict and a value read back.
            string text = PdfText(pdf);
            foreach (string expected in new[] { "CU-101", "FX-202", "LP-303", "OF-505", "CM-404", "IP-707", "OT-808", "MP-909", "1.23", "0.75", "1.00" })
                StringAssert.Contains(expected, text);
            StringAssert.IsMatch(@"CU-101[^\f]*PASS", text);
            // The insertion loss section's worst value column stands level with its worst margin.
            StringAssert.IsMatch(@"Worst margin: +Worst value:", text);
            StringAssert.IsMatch(@"FX-202[^\f]*FAIL", text);

            db = new Database_1_0(project);
            AXTStructure.OverallAXTFullTestResult axt = DataLayerTests.Axt(Common(FiberStructure.initStructure().autotest_info_common, "AX-606"), "AX-606");
            db.insertAXTResult(axt, "AX-606");
            AXTStructure.OverallAXTFullTestResult axt_result = db.getDetailAXTResult(IdOfType("AXT"));
            PDFDetailReport axt_report = new PDFDetailReport();
            axt_report.createPDFDocument();
            axt_report.createAXTTestReport(axt_result);
            axt_report.savePDF(Path.Combine(dir, "axt.pdf"), false);
            string axt_text = PdfText(Path.Combine(dir, "axt.pdf"));
            StringAssert.Contains("AX-606", axt_text);
            StringAssert.Contains("PASS", axt_text);
            // The worst PSANEXT pair at the local and the remote end: 59.5 dB against the 59.0 dB
            // limit, at the last point (a chart's axis labels may stand between the lines).
            StringAssert.IsMatch(@"Value \(dB\) :\s+59.5\s+59.5\s+(\d+\s+)*Limit \(dB\) :\s+59.0\s+59.0", axt_text);
        }

        /// <summary>
        /// Both OTDR page writers show the trace's mainframe and module ids as the names and
        /// their serial numbers as the IDs, as the OTDR window does.
        /// </summary>
        [Test]
        public void OtdrPagesShowTheDeviceNameAndItsId()
        {
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOTDRResult(Sor(dir, "OT-808"), "OT-808"));
            OTDRStructure.OTDRData otdr = db.getDetailOTDRResult(IdOfType("OTDR"));
            PDFReport report = new PDFReport();
            report.createPDFDocument();
            report.createPDFReport(otdr);
            report.savePDFDocument(Path.Combine(dir, "otdr.pdf"));
            PDFDetailReport detail = new PDFDetailReport();
            detail.createPDFDocument();
            detail.createOTDRTestReport(otdr);
            detail.savePDF(Path.Combine(dir, "detail.pdf"), false);
            foreach (string pdf in new[] { "otdr.pdf", "detail.pdf" })
                StringAssert.IsMatch(@"Device name : +OTDR-X\b[^\n]*\nDevice ID : +SN1\b[^\n]*\n[^\n]*: +M1\b[^\n]*\n[^\n]*: +SN2\b", PdfText(Path.Combine(dir, pdf)));
        }

        /// <summary>
        /// The AXT page's PSAACRF section plots and measures against the PSAACRF limit
        /// (39 dB at the last point), not the PSANEXT one (59 dB).
        /// </summary>
        [Test]
        public void AxtPagePsaacrfSectionUsesThePsaacrfLimit()
        {
            PDFDetailReport report = new PDFDetailReport();
            report.createPDFDocument();
            report.createAXTTestReport(DataLayerTests.Axt(Common(FiberStructure.initStructure().autotest_info_common, "AX-606"), "AX-606"));
            report.savePDF(Path.Combine(dir, "axt.pdf"), false);
            StringAssert.IsMatch(@"PSAACRF :[^\f]*Limit \(dB\) :\s+39.0\s+39.0\s+Margin \(dB\) :\s+20.5\s+20.5", PdfText(Path.Combine(dir, "axt.pdf")));
        }

        /// <summary>
        /// A copper page whose plot data are all zero (the copper window writes its PDF this way)
        /// draws its curves without coordinates a PDF reader cannot read.
        /// </summary>
        [Test]
        public void CopperPagePlotsZeroDataAsNumbers()
        {
            CopperStructure.CopperTestResult copper = Copper("CU-101", CommonStructure.ResultType.PASS);
            copper.copper_summary.copper_parameters = CopperStructure.CopperTestParameter.bIL;
            copper.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display = 10;
            PDFDetailReport report = new PDFDetailReport();
            report.createPDFDocument();
            report.createCopperTestReport(copper);
            string pdf = Path.Combine(dir, "copper.pdf");
            report.savePDF(pdf, false);
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                StringAssert.Contains("CU-101", p.StandardOutput.ReadToEnd());
                StringAssert.DoesNotContain("NaN", p.StandardError.ReadToEnd());
                p.WaitForExit();
            }
        }

        /// <summary>
        /// A report in Simplified Chinese draws with the font that stubs/Calibri/fonts.conf names
        /// Arial Unicode MS for Chinese, which holds the Chinese captions and the Latin labels alike.
        /// </summary>
        [Test]
        public void ChineseCopperPageHoldsCaptionsAndLabels()
        {
            Environment.SetEnvironmentVariable("FONTCONFIG_FILE", Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "Calibri", "fonts.conf")));
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            Properties.Settings.Default.CurrentLanguage = (int)APIs.Misc.LocalizationFonts.Language.SimplifiedChinese;
            string pdf = Path.Combine(dir, "copper.pdf");
            try
            {
                PDFDetailReport report = new PDFDetailReport();
                report.createPDFDocument();
                report.createCopperTestReport(Copper("CU-101", CommonStructure.ResultType.PASS));
                report.savePDF(pdf, false);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                Environment.SetEnvironmentVariable("FONTCONFIG_FILE", null);
            }
            // A font without the Chinese or the Latin glyphs leaves them out of the page.
            StringAssert.IsMatch(@"线缆标签 :\s+CU-101", PdfText(pdf));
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
            // Each cable label stands on its row's line, beside the row's values.
            StringAssert.IsMatch(@"CU-101 +TIA Cat 6 Channel +42.5", text);
            StringAssert.IsMatch(@"FX-202 +TIA Cat 6 Channel +100", text);
            // The site totals count the copper result as passed and the fibre result as failed.
            StringAssert.IsMatch(@"PASS\s+FAIL\s+Length \(m\)\s+Copper\s+1\s+0\s+42.5\s+Fiber\s+0\s+1\s+100", text);
            // The right-justified signature line ends on the right margin, whole on the page.
            StringAssert.Contains(GlobalStrings.Report_Signature + ":______________________", text);
        }

        /// <summary>
        /// An OLTS-85 fibre result counts in the site totals with the other fibre results.
        /// </summary>
        [Test]
        public void SummaryPdfCountsAnOlts85ResultAsFiber()
        {
            DataTable table = new DataTable();
            foreach (string c in new[] { "Test_Type", "Cable_Label", "Overall_Result", "Limit", "Time_Stamp", "W1_Worst_Margin", "Local_Tester_CalDue", "Remote_Tester_CalDue", "Local_Software_Ver", "Site" })
                table.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "Overall_Length", "NEXT_Margin", "RL_Margin" })
                table.Columns.Add(c, typeof(float));
            table.Columns.Add("Natural_Cable_Label", typeof(int));
            table.Rows.Add(CommonStructure.TestType.OLTS85, "OL-303", CommonStructure.ResultType.PASS, "TIA-568", "01/03/2020 09:00:00 AM", "", "", "", "1.0", "Site A", 75f, 0f, 0f, 1);
            SummaryStructure.SummaryResult s = new SummaryStructure.SummaryResult();
            s.cable_label = "OL-303";
            s.test_type = CommonStructure.TestType.OLTS85;
            s.result_type = CommonStructure.ResultType.PASS;
            s.limit = "TIA-568";
            s.length = 75f;

            PDFSummaryReport report = new PDFSummaryReport();
            report.createPDFDocument();
            report.createSummary(new List<SummaryStructure.SummaryResult> { s }, table);
            string pdf = Path.Combine(dir, "summary.pdf");
            report.savePDF(pdf);

            StringAssert.IsMatch(@"PASS\s+FAIL\s+Length \(m\)\s+Fiber\s+1\s+0\s+75", PdfText(pdf));
        }

        /// <summary>
        /// The window's summary PDF gives a fibre row the smaller of its two wavelength margins
        /// as its worst margin.
        /// </summary>
        [Test]
        public void SummaryPdfGivesTheSmallerWavelengthMarginAsTheWorst()
        {
            FiberStructure.FiberTier1TestResult fiber = Fiber("FX-202", CommonStructure.ResultType.PASS);
            fiber.wavelength1_WorstMargin = 45;
            fiber.wavelength2_WorstMargin = 300;
            db.insertFiberResult(fiber);
            string pdf = Path.Combine(dir, "summary.pdf");
            // The worker ends by opening the PDF with the desktop's handler, which a test machine
            // lacks, and says so in a message box.
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) => { foreach (Form f in Application.OpenForms) if (f is CustomMessageBox) { f.Close(); return; } };
                closer.Start();
                RunWindowWorker("backgroundWorkerSummaryPDF_DoWork", new ExportOption(false) { ExportOptionResult = ExportOption.ExportOptions.ALL }, pdf);
            }
            StringAssert.IsMatch(@"FX-202 +TIA Cat 6 Channel +100 +0.45", PdfText(pdf));
        }

        [Test]
        public void SummaryAndDetailCsvHoldTheResultsValuesAndVerdicts()
        {
            db.insertCopperResult(Copper("CU-101", CommonStructure.ResultType.FAIL));
            db.insertFiberResult(Fiber("FX-202", CommonStructure.ResultType.PASS));
            string summary = Path.Combine(dir, "summary.csv");
            // The worker ends by opening the file it wrote with the desktop's handler for .csv,
            // which a test machine lacks.
            TargetInvocationException opened = Assert.Throws<TargetInvocationException>(() =>
                RunWindowWorker("backgroundWorkerSummaryCSV_DoWork", new ExportOptionSumCsv { ExportOptionResult = ExportOptionSumCsv.ExportOptions.ALLFIBER }, summary));
            Assert.IsInstanceOf<Win32Exception>(opened.InnerException);
            string[] rows = File.ReadAllLines(summary, Encoding.Unicode);
            // Layout A of the fibre summary (csvLayout 0): one row a result after the header.
            StringAssert.StartsWith("FX-202\t", rows[1]);

            Call("backgroundWorkerDetailCSV_DoWork", window, new DoWorkEventArgs(new ExportOption(false) { ExportOptionResult = ExportOption.ExportOptions.ALL, Tag = dir }));
            rows = File.ReadAllLines(Path.Combine(dir, "Site A", "CU-101.csv"), Encoding.Unicode);
            CollectionAssert.Contains(rows, "Cable ID\tCU-101");
            CollectionAssert.Contains(rows, "OverAll Result\tFAIL");
            CollectionAssert.Contains(rows, "Length(m)\t42.5");
            rows = File.ReadAllLines(Path.Combine(dir, "Site A", "FX-202.csv"), Encoding.Unicode);
            CollectionAssert.Contains(rows, "Cable ID\tFX-202");
            CollectionAssert.Contains(rows, "Length(m)\t100.0");
            // Fibre 1, wavelength 1, local to remote: 1.23 dB loss against a 1.68 dB limit.
            StringAssert.IsMatch(@"^1\t\d+\tL -> R\t1.23\t1.68\t0.45\tPASS$", Array.Find(rows, r => r.Contains("L -> R\t1.23")));
        }
    }
}
