/*
 * Exercises the label list generator by reaching its private controls and handlers through
 * reflection. The static Generator helper opens a form, fills its text boxes, and starts
 * generation. It then pumps messages until the background worker has written the list into the
 * rich text box, and compares the result. LabelListTests inherits the main window and
 * folder-played tester from DeviceWindowFixture and opens its own generator on top of them. Its
 * Answer override records each dialog's texts before the base class answers it. The tests cover
 * refused characters, digit roll-over, template save and reload, the CSV round trip, and export to
 * the tester folder and over a serial link.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.GUIs.Main;
using eXport.GUIs.Miscellaneous;
using eXport.Properties;

namespace eXport.Tests
{
    /// <summary>
    /// The label list generator's form, filled and run through its own handlers. The file dialogs
    /// stay shut: a file name goes to the part after the dialog (fnSave, fnImport).
    /// </summary>
    internal static class Generator
    {
        /// <summary>Building B1, floors 01-02 after "-", ports 1-2 after "_".</summary>
        public static readonly string[] Labels = { "B1-01_1", "B1-01_2", "B1-02_1", "B1-02_2" };
        /// <summary>
        /// The first line expected in the .lbt saved from the values Fill enters; AssertList
        /// compares it literally.
        /// </summary>
        public const string Header = "Building,2,0,Floor,2,1,Port,1,1";

        public static LabelListGenerator Open()
        {
            LabelListGenerator form = new LabelListGenerator();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Control<T>(LabelListGenerator form, string name)
        {
            return (T)typeof(LabelListGenerator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object On(LabelListGenerator form, string method, params object[] args)
        {
            return typeof(LabelListGenerator).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
        }

        public static string[] List(LabelListGenerator form)
        {
            // Empty entries are dropped, so a trailing newline adds no label and an empty box
            // gives length zero, which Generate reads as not yet filled.
            return Control<RichTextBox>(form, "richTextBoxLabelListGenerated").Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void Fill(LabelListGenerator form)
        {
            // With these three parts unchecked, each label is only building, floor and port, as in
            // Labels.
            foreach (string unused in new[] { "checkBoxTelecomRoom", "checkBoxRack", "checkBoxPanel" })
                Control<CheckBox>(form, unused).Checked = false;
            Control<TextBox>(form, "textBoxBuilding").Text = "B1";
            Control<TextBox>(form, "textBoxFloorDeliminator").Text = "-";
            Control<TextBox>(form, "textBoxStartFloor").Text = "01";
            Control<TextBox>(form, "textBoxEndFloor").Text = "02";
            Control<TextBox>(form, "textBoxPortDeliminator").Text = "_";
            Control<TextBox>(form, "textBoxStartPort").Text = "1";
            Control<TextBox>(form, "textBoxEndPort").Text = "2";
        }

        /// <summary>The Generate button; its worker fills the list on the UI thread. The list
        /// must be labels, or Labels when none are given.</summary>
        public static void Generate(LabelListGenerator form, params string[] labels)
        {
            On(form, "buttonGenerate_Click", form, EventArgs.Empty);
            BackgroundWorker worker = Control<BackgroundWorker>(form, "backgroundWorkerGenerateLables");
            DateTime end = DateTime.Now.AddSeconds(20);
            // Waits until the worker is idle and the list is non-empty, or until 20 seconds pass;
            // on a timeout the comparison below fails.
            while ((worker.IsBusy || List(form).Length == 0) && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // Generate(form) with no labels expects the four entries of Labels, in order.
            CollectionAssert.AreEqual(labels.Length > 0 ? labels : Labels, List(form));
        }

        /// <summary>A label list as the tester takes it: the header line, then one label a line.</summary>
        public static void AssertList(string[] file_lines, string header)
        {
            // Blank lines are ignored, so lines[0] must be the header and everything after it
            // exactly Labels.
            string[] lines = file_lines.Where(l => l.Trim().Length > 0).ToArray();
            Assert.AreEqual(header, lines[0]);
            CollectionAssert.AreEqual(Labels, lines.Skip(1).ToArray());
        }
    }

    /// <summary>The label list generator, opened from the eXport window, with a tester played by a folder.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class LabelListTests : DeviceWindowFixture
    {
        /// <summary>
        /// The generator under test, opened directly, separate from any form the main window's menu
        /// shows.
        /// </summary>
        private LabelListGenerator form;

        [SetUp]
        public void OpenGenerator()
        {
            // NUnit runs the base SetUp first, so the main window and device folder already exist
            // here.
            form = Generator.Open();
        }

        [TearDown]
        public void CloseGenerator()
        {
            // This TearDown runs before the base one, so the generator is gone before the main
            // window is disposed.
            form.Dispose();
        }

        /// <summary>The texts of the dialogs answered, read before each is answered.</summary>
        private readonly System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

        protected override void Answer(Form dialog)
        {
            // Only the children of the dialog's top-level controls are read, one level down.
            foreach (Control part in dialog.Controls)
                foreach (Control c in part.Controls)
                    messages.Add(c.Text);
            base.Answer(dialog);
        }

        [Test]
        public void ALabelWithAForbiddenCharacterIsRefusedInWords()
        {
            Generator.Fill(form);
            Generator.Control<TextBox>(form, "textBoxBuilding").Text = "B/1";
            // Run is used instead of Generate, because the refusal comes as a modal dialog that
            // must be answered; no list is produced.
            Run("buttonGenerate_Click", form);
            CollectionAssert.Contains(messages, "The label cannot contain any of these characters: \\ / : * ? \" < > |");
        }

        [Test]
        public void ADigitStartingAboveItsEndCountsOnFromNineToZero()
        {
            Generator.Fill(form);
            Generator.Control<TextBox>(form, "textBoxEndFloor").Text = "01";
            Generator.Control<TextBox>(form, "textBoxStartPort").Text = "A8";
            Generator.Control<TextBox>(form, "textBoxEndPort").Text = "B1";
            // Ports A8 to B1: the last digit counts 8, 9, 0, 1 and the letter then goes from A to
            // B. With the single floor 01, this gives eight labels.
            Generator.Generate(form, "B1-01_A8", "B1-01_A9", "B1-01_A0", "B1-01_A1", "B1-01_B8", "B1-01_B9", "B1-01_B0", "B1-01_B1");
        }

        [Test]
        public void GeneratedListIsSavedAndItsTemplateLoadsBack()
        {
            // The menu's generator is recorded only because Run's timer sees a visible modal form.
            // The base Answer then handles it, and the rest of the test uses the SetUp form.
            Run("labelListGeneratorToolStripMenuItem_Click");
            CollectionAssert.Contains(shown, typeof(LabelListGenerator));

            Generator.Fill(form);
            Generator.Generate(form);
            string list = Path.Combine(dir, "Floors.lbt");
            string template = Path.Combine(dir, "Floors.LBTT");
            // fnSave is called with the extension and path the dialog would give; the extension
            // decides whether the list or the template is written.
            Generator.On(form, "fnSave", ".lbt", list);
            Generator.On(form, "fnSave", ".LBTT", template);
            Generator.AssertList(File.ReadAllLines(list), Generator.Header);

            // Clearing first means the values checked next can only have come from the template.
            Generator.On(form, "clearCtrl");
            Generator.On(form, "fnImport", ".LBTT", template);
            Assert.AreEqual("B1", Generator.Control<TextBox>(form, "textBoxBuilding").Text);
            Assert.AreEqual("02", Generator.Control<TextBox>(form, "textBoxEndFloor").Text);
            // The template must regenerate the same four labels.
            Generator.Generate(form);
        }

        [Test]
        public void ListIsExportedToCsvAndImportedBack()
        {
            Generator.Fill(form);
            Generator.Generate(form);
            string csv = Path.Combine(dir, "Floors.csv");
            // Saving ends by opening the file with the desktop's handler for .csv, which a test
            // machine lacks: the generator says the file is not accessible and stays open.
            Run(() => Generator.On(form, "fnSave", ".csv", csv));
            CollectionAssert.Contains(shown, typeof(CustomMessageBox));
            Assert.IsTrue(form.Visible);

            Generator.On(form, "clearCtrl");
            // A CSV import fills the list directly; no Generate is needed to compare it.
            Generator.On(form, "fnImport", ".csv", csv);
            CollectionAssert.AreEqual(Generator.Labels, Generator.List(form));
        }

        [Test]
        public void ImportedListGoesToTheTesterUnderItsName()
        {
            // Writes the tester's identity files with unit type "0", then connects from the main
            // window with its dialogs answered.
            MakeTester("0");
            Run("connectToDeviceToolStripMenuItem_Click");
            string csv = Path.Combine(dir, "Floor2.csv");
            // The CSV holds only labels, without a header line.
            File.WriteAllLines(csv, Generator.Labels);
            Generator.On(form, "clearCtrl");
            Generator.On(form, "fnImport", ".csv", csv);

            // The name prompt proposes the CSV file's name; the user accepts it.
            Run("btnExportInstrument_Click", form);
            // Maps the device path into the folder the same way DeviceFile does.
            string lbt = Path.Combine(device, Resources.LBT_DeviceFilePath.Replace('\\', '/').TrimStart('/'), "Floor2.lbt");
            // An imported list carries no generator fields, so every field in the header is zero.
            Generator.AssertList(File.ReadAllLines(lbt), "Building,0,0,Floor,0,0,TelecomRoom,0,0,Rack,0,0,Panel,0,0,Port,0,0");
            // Besides the list, the export leaves the tester's INI file present and empty.
            Assert.AreEqual(string.Empty, File.ReadAllText(Path.Combine(device, Resources.INI_DeviceFilePath.Replace('\\', '/').TrimStart('/'), Resources.INI_DeviceFileName)));
        }

        [Test]
        public void ImportedListGoesToTheInstrumentOverTheSerialLink()
        {
            // The MPO instrument stand-in on a pseudo-terminal of its own, found as a USB serial port.
            string instrument = Path.Combine(dir, "instrument");
            Directory.CreateDirectory(instrument);
            File.WriteAllText(Path.Combine(instrument, "idn.txt"), "ZALRONEX MPO-LP,SN2002,2.1.0");
            // Starts SerialInstrument.exe under mono with the instrument folder and the port path
            // it should open.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "SerialInstrument.exe") + "\" \"" + instrument + "\" /dev/ttyUSB158L");
            psi.UseShellExecute = false;
            // Redirected so the test can read the ready line and later close its input.
            psi.RedirectStandardInput = psi.RedirectStandardOutput = true;
            using (Process stand_in = Process.Start(psi))
            {
                try
                {
                    // Exporting only after this line ensures the port exists before the generator
                    // searches for it.
                    Assert.AreEqual("ready /dev/ttyUSB158L", stand_in.StandardOutput.ReadLine());
                    string csv = Path.Combine(dir, "Floor2.csv");
                    File.WriteAllLines(csv, Generator.Labels);
                    Generator.On(form, "clearCtrl");
                    Generator.On(form, "fnImport", ".csv", csv);
                    Run("btnExportInstrument_Click", form);
                }
                finally
                {
                    stand_in.StandardInput.Close();
                    if (!stand_in.WaitForExit(10000)) stand_in.Kill();
                }
            }
            // The list travels Base64-encoded, after a header that carries the longest label's length.
            string sent = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(Path.Combine(instrument, "LabelLists", "Floor2")).Trim()));
            // Port carries 7 here: every label, such as "B1-01_1", is seven characters long.
            Generator.AssertList(sent.Split('\n'), "Building,0,0,Floor,0,0,TelecomRoom,0,0,Rack,0,0,Panel,0,0,Port,7,0");
        }
    }
}
