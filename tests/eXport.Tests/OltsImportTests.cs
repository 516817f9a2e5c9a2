using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Structure;

namespace eXport.Tests
{
    /// <summary>
    /// The OLTS-85 and MPO-LP imports from the main window's menu, from the serial instrument
    /// stand-in (stubs/SerialInstrument) answering from its sample result folders. The test host
    /// runs with the stand-in's MONO_CONFIG (tests/serial.targets).
    /// </summary>
    [TestFixture, NonParallelizable, Apartment(System.Threading.ApartmentState.STA)]
    public class OltsImportTests : DeviceWindowFixture
    {
        Process instrument;
        Form answered;

        protected override void Answer(Form form)
        {
            // A dialog still closing at the next look is not answered again.
            if (form == answered) return;
            answered = form;
            if (form is GUIs.Main.OLTSProjectImport)
                Invoke(form, "buttonImportAll_Click");
            else
            {
                // An error box here is a failed import: its text goes into the test's output.
                TestContext.WriteLine(Texts(form));
                base.Answer(form);
            }
        }

        static string Texts(Control c)
        {
            return c.Text + " " + c.Controls.Cast<Control>().Aggregate("", (t, d) => t + Texts(d));
        }

        /// <summary>The stand-in's sample result folders, one an instrument.</summary>
        static string Samples
        {
            get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "SerialInstrument", "samples"); }
        }

        void PlugIn(string sample)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "SerialInstrument.exe")
                + "\" \"" + Path.GetFullPath(Path.Combine(Samples, sample)) + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            instrument = Process.Start(psi);
            var ready = instrument.StandardOutput.ReadLineAsync();
            Assert.That(ready.Wait(60000) && ready.Result.StartsWith("ready"), "stand-in did not start");
        }

        [TearDown]
        public void Unplug()
        {
            if (instrument == null) return;
            // Closing its input unplugs the stand-in, which stops socat.
            if (!instrument.HasExited) instrument.StandardInput.Close();
            if (!instrument.WaitForExit(10000)) instrument.Kill();
            instrument = null;
        }

        /// <summary>Runs an import from its menu item, taking every site the instrument lists.</summary>
        void Import(string sample, string menu_handler)
        {
            PlugIn(sample);
            OpenEmptyProject();
            Run(menu_handler);
            CollectionAssert.AreEqual(new[] { typeof(GUIs.Main.OLTSProjectImport) }, shown.Distinct(), "the site list only, no error box");
            TreeNode project = Get<TreeView>("treeViewProject").SelectedNode;
            // The sample's second site holds no results.
            CollectionAssert.AreEqual(new[] { "Building 1" }, project.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        /// <summary>
        /// Runs an import on a PC whose decimal separator is the comma (the window sets no
        /// culture of its own before it formats a project's grid); the tester sends dot decimals.
        /// Gives the detail id of the result with this label.
        /// </summary>
        string ImportUnderACommaCulture(string sample, string menu_handler, string label)
        {
            PlugIn(sample);
            OpenEmptyProject();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { Run(menu_handler); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            return DetailId(label);
        }

        /// <summary>The detail id of the project's result with this label.</summary>
        string DetailId(string label)
        {
            DataRow row = ((Database_1_0)Grid.Tag).getSummaryResult().Rows.Cast<DataRow>().Single(r => (string)r[GlobalStringsText("Database_Cable_Label")] == label);
            return (string)row[Database_1_0.AUTOTEST_ID.Split(' ')[0]];
        }

        string[] Column(string key, string suffix = "")
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[GlobalStringsText(key) + suffix].Value)).OrderBy(v => v).ToArray();
        }

        [Test]
        public void Olts85ImportFromTheWindow()
        {
            Import("OLTS85", "oLTS85ToolStripMenuItem_Click");
            // A-01 comes as one record a wavelength; the two are joined into one fiber result.
            CollectionAssert.AreEqual(new[] { "A-01", "P-01" }, Column("Database_Cable_Label"));
            CollectionAssert.AreEqual(new[] { "", "1.07" }, Column("Database_W2_Worst_Margin", " (dB)"));
            // The probe's report names each zone and its verdict, which its detail report reads.
            Database_1_0 db = (Database_1_0)Grid.Tag;
            DataRow probe = db.getSummaryResult().Rows.Cast<DataRow>().Single(r => (string)r[GlobalStringsText("Database_Cable_Label")] == "P-01");
            Assert.AreEqual(CommonStructure.ResultType.PASS, APIs.PostProcessingModule.IPPostProcessing.getIPOverallPassFail(db.getDetailIPResult((string)probe[Database_1_0.AUTOTEST_ID.Split(' ')[0]], true).zone));

            // This path has no duplicate check: a repeat is refused row by row by the project
            // database, whose unique index holds the test's timestamp and serial number.
            Properties.Settings.Default.CheckDuplicate = true;
            Run("oLTS85ToolStripMenuItem_Click");
            Assert.AreEqual(2, Grid.Rows.Count);
        }

        [Test]
        public void Olts85ImportReadsTheTestersDotDecimalsUnderACommaCulture()
        {
            string id = ImportUnderACommaCulture("OLTS85", "oLTS85ToolStripMenuItem_Click", "A-01");
            FiberStructure.FiberTier1TestResult fiber = ((Database_1_0)Grid.Tag).getDetailFiberResult(id);
            Assert.AreEqual(3.5f, fiber.autotest_info_fiber.Fiber_Loss_W1);
            Assert.AreEqual(1.5f, fiber.autotest_info_fiber.Fiber_Loss_W2);
        }

        [Test]
        public void Olts85ImportReadsALongFiberMeasuredInFeet()
        {
            // The sample's A-01 measured as 11000 ft: 3352.8 m, stored in tenths as 33528, past an Int16.
            string sample = Path.Combine(dir, "OLTS85");
            string given = Path.Combine(Samples, "OLTS85");
            foreach (string file in Directory.GetFiles(given, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(sample, file.Substring(given.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                if (file.EndsWith(".txt"))
                    File.WriteAllText(copy, File.ReadAllText(file).Replace("/LNGT_UNIT,m", "/LNGT_UNIT,ft").Replace("/FIB_LNGT,25.3,m", "/FIB_LNGT,11000.0,ft"));
                else
                    File.Copy(file, copy);
            }
            Import(sample, "oLTS85ToolStripMenuItem_Click");
            Assert.AreEqual(33528, ((Database_1_0)Grid.Tag).getDetailFiberResult(DetailId("A-01")).fiberLength);
        }

        [Test]
        public void MpoLpImportFromTheWindow()
        {
            Import("MPOLP", "mPOLPToolStripMenuItem_Click");
            CollectionAssert.AreEqual(new[] { "B-01", "P-02" }, Column("Database_Cable_Label"));
            CollectionAssert.AreEqual(new[] { "PASS", "PASS" }, Column("Database_Overall_Result"));
        }

        [Test]
        public void MpoLpImportReadsTheTestersDotDecimalsUnderACommaCulture()
        {
            string id = ImportUnderACommaCulture("MPOLP", "mPOLPToolStripMenuItem_Click", "B-01");
            MPOLPStructure.MpolpTestResult mpo = ((Database_1_0)Grid.Tag).getDetailMPOLPResult(id);
            Assert.AreEqual(0.75f, mpo.MPO_Loss_per_Connections);
            Assert.AreEqual(3.0f, mpo.Fiber_Loss_W1);
        }
    }
}
