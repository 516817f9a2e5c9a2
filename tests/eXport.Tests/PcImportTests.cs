using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.Properties;

namespace eXport.Tests
{
    /// <summary>
    /// Imports from files on the PC: a .wsd site file, OTDR .sor traces and a Fluke .flw
    /// file, each picked in the window's own file dialog and landing in the open project.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class PcImportTests : DeviceWindowFixture
    {
        /// <summary>The files the user picks in the next file dialog.</summary>
        private string[] pick;

        protected override void Answer(Form form)
        {
            if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
            {
                // The file dialog: the picked names go into its file name box, then Open.
                ComboBox name = form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = pick.Length == 1 ? pick[0] : string.Join(" ", pick.Select(p => "\"" + p + "\""));
                ((Button)form.AcceptButton).PerformClick();
            }
            else base.Answer(form);
        }

        [Test]
        public void ImportASiteFileAndAskOnARepeat()
        {
            string site = Path.Combine(dir, "pc", "East.wsd");
            SiteFile(site, "C9");
            OpenEmptyProject();
            pick = new[] { site };

            ImportTwiceAskingOnTheRepeat("fromPCToolStripMenuItem_Click", "C9");
        }

        /// <summary>
        /// A Bellcore SR-4731 trace as the code's parser reads it: the map block, then the
        /// general and supplier parameter blocks (strings end with a zero byte).
        /// </summary>
        private string SorFile(string name)
        {
            string file = Path.Combine(dir, "pc", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                Action<string> text = t => { w.Write(System.Text.Encoding.ASCII.GetBytes(t)); w.Write((byte)0); };
                text("Map"); w.Write((ushort)200); w.Write(60); w.Write((short)3);
                text("GenParams"); w.Write((ushort)200); w.Write(60);
                text("SupParams"); w.Write((ushort)200); w.Write(40);
                text("GenParams");
                w.Write(System.Text.Encoding.ASCII.GetBytes("EN"));
                text("Cable 7"); text("Fiber 2");
                w.Write((short)652); w.Write((short)1310);
                text("A"); text("B"); text(""); w.Write(System.Text.Encoding.ASCII.GetBytes("BC"));
                w.Write(0); w.Write(0);
                text("Ann"); text("");
                text("SupParams");
                text("Maker"); text("OTDR-9"); text("S1"); text("M1"); text("S2"); text("1.0"); text("");
            }
            return file;
        }

        [Test]
        public void ImportOTDRTracesReportingOneThatIsNotATrace()
        {
            string bad = Path.Combine(dir, "pc", "Bad.sor");
            OpenEmptyProject();
            pick = new[] { SorFile("F3.sor"), bad };
            File.WriteAllText(bad, "not a trace");

            Run("oTDRToolStripMenuItem_Click");
            Assert.AreEqual(1, shown.Count(t => t == typeof(CustomMessageBox)));
            Assert.AreEqual(1, Grid.Rows.Count);
            Assert.AreEqual("F3", Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);
        }

        [Test]
        public void ImportAFlukeFileThroughLinkWare()
        {
            // The LinkWare stand-in cannot read Fluke's format: the .flw holds the summary XML it
            // exports as index.xml.
            Settings.Default.LinkWare_EXE_Filepath = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "LinkWare", "bin", "Debug", "LinkWare.exe"));
            string flw = Path.Combine(dir, "pc", "Floor 2.flw");
            Directory.CreateDirectory(Path.GetDirectoryName(flw));
            File.WriteAllText(flw, "<TestResultSummary>" +
                Summary("L1", "Twisted Pair", "PASS", "328 ft") + Summary("L2", "Fiber", "FAIL", "50 m") + Summary("L3", "Coax", "PASS", "1 m") +
                "</TestResultSummary>");
            OpenEmptyProject();
            pick = new[] { flw };

            Run("flukeLinkWareflwToolStripMenuItem_Click");
            WaitFor(() => Grid.Rows.Count == 2);
            CollectionAssert.AreEquivalent(new[] { "L1", "L2" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[GlobalStringsText("Database_Cable_Label")].Value));
            // 328 ft comes in as 100 m, 50 m as it is.
            CollectionAssert.AreEquivalent(new[] { "100", "50" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells[GlobalStringsText("Database_Overall_Length") + " (m)"].Value).ToString("0")));
        }

        private static string Summary(string cable, string media, string result, string length)
        {
            return "<TestSummary><CableID>" + cable + "</CableID><DateTime>03/15/2014  02:05:09 PM</DateTime><PassFail>" + result +
                "</PassFail><Standard>TIA Cat 6 Perm. Link</Standard><Length>" + length + "</Length><HeadroomNEXT>3.4 dB</HeadroomNEXT><HeadroomRL>2.1 dB</HeadroomRL><Media>" +
                media + "</Media></TestSummary>";
        }
    }
}
