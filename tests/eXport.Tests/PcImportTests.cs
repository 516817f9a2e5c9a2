using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.Properties;

namespace eXport.Tests
{
    /// <summary>
    /// Imports from files on the PC (E13): a .wsd site file, OTDR .sor traces and a Fluke .flw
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
            else if (form is GUIs.Main.DuplicateData)
            {
                ((RadioButton)form.Controls.Find("optIgnore", true)[0]).Checked = true;
                Invoke(form, "buttonProceed_Click");
            }
            else base.Answer(form);
        }

        [Test]
        public void E13_ImportASiteFileAndAskOnARepeat()
        {
            string site = Path.Combine(dir, "pc", "East.wsd");
            SiteFile(site, "C9");
            OpenEmptyProject();
            Settings.Default.CheckDuplicate = true;
            pick = new[] { site };

            Run("fromPCToolStripMenuItem_Click");
            WaitFor(() => Grid.Rows.Count == 1);
            Assert.AreEqual("C9", Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);

            shown.Clear();
            Run("fromPCToolStripMenuItem_Click");
            CollectionAssert.Contains(shown, typeof(GUIs.Main.DuplicateData));
            Assert.AreEqual(1, Grid.Rows.Count);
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
        public void E13_ImportOTDRTracesReportingOneThatIsNotATrace()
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
    }
}
