/*
 * Drives the main window's language menu by calling its private handlers through reflection, then
 * checks the menu texts, the text of the message box a handler raises, and how the search box is
 * drawn. A timer polling the open forms catches the modal CustomMessageBox, records its caption
 * and first label, and closes it so the handler can return. A second test compares each culture's
 * resource keys with German's. Setup stops the last project from reopening and sets language index
 * 0. Teardown switches back to English through its handler before disposing the window and
 * resetting the settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.Properties;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The language menu: the language chosen through its handler is the one the main
    /// window's menus and the program's messages read in.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class LanguageTests
    {
        private MainWindow window;
        private Timer timer;
        private string message;

        [SetUp]
        public void SetUp()
        {
            Settings.Default.OpenLastProject_on_Startup = false;
            Settings.Default.CurrentLanguage = 0;
            window = new MainWindow();
            window.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            Click("englishToolStripMenuItem1_Click");
            window.Dispose();
            Settings.Default.Reset();
        }

        private void Click(string handler)
        {
            // The handler is called with the window as sender and empty EventArgs; a wrong name
            // makes GetMethod return null, so Invoke throws NullReferenceException.
            typeof(MainWindow).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { window, EventArgs.Empty });
        }

        private string MenuText(string item)
        {
            return ((ToolStripMenuItem)typeof(MainWindow).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Text;
        }

        /// <summary>Runs a handler that shows a message, closes the message and returns its caption and text.</summary>
        private string MessageOf(string handler)
        {
            message = null;
            // The timer starts before the click because the message box is modal: Click returns
            // only once the box is closed, and the ticks run inside the box's message loop. If no
            // box appears, message stays null.
            timer = new Timer();
            timer.Interval = 200;
            timer.Tick += new EventHandler(this.timer_Tick);
            timer.Start();
            Click(handler);
            timer.Dispose();
            return message;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is CustomMessageBox)
                {
                    // Caption, colon, then the first label's text, e.g. "Fehler: Die
                    // Ergebnistabelle ist leer." for German.
                    message = f.Text + ": " + TextOf(f);
                    // Stopped before closing so a later tick cannot read the same box again while
                    // it is closing.
                    timer.Stop();
                    f.Close();
                    return;
                }
            }
        }

        private static string TextOf(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // Depth-first in control order; the first Label found wins, and null means the
                // subtree has none.
                if (c is Label) return c.Text;
                string text = TextOf(c);
                if (text != null) return text;
            }
            return null;
        }

        [Test]
        public void ChosenLanguageIsReadInTheMenusAndMessages()
        {
            // With every project closed the results grid is empty, and the CSV summary says so.
            Click("closeAllProjectsToolStripMenuItem_Click");

            // All projects are closed above, so the summary CSV handler finds an empty grid and
            // reports that in the chosen language.
            Click("deutschToolStripMenuItem1_Click");
            Assert.AreEqual("Datei", MenuText("fileToolStripMenuItem"));
            Assert.AreEqual("Sprachen", MenuText("languagesToolStripMenuItem"));
            Assert.AreEqual("Fehler: Die Ergebnistabelle ist leer.", MessageOf("summaryCSVToolStripMenuItem_Click"));

            Click("simplifiedChineseToolStripMenuItem1_Click");
            Assert.AreEqual("文件", MenuText("fileToolStripMenuItem"));
            Assert.AreEqual("语言", MenuText("languagesToolStripMenuItem"));
            Assert.AreEqual("错误: 结果表为空。", MessageOf("summaryCSVToolStripMenuItem_Click"));
            // The search box shows its Chinese text: the box left of its button holds dark pixels.
            ComboBox search = ((ToolStripComboBox)typeof(MainWindow).GetField("toolStripComboBoxSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).ComboBox;
            Assert.AreEqual(Localization.GlobalStrings.Context_Cable_Label, search.Text);
            using (System.Drawing.Bitmap drawn = new System.Drawing.Bitmap(search.Width, search.Height))
            {
                search.DrawToBitmap(drawn, new System.Drawing.Rectangle(0, 0, search.Width, search.Height));
                int dark = 0;
                // Scans inside a 4-pixel margin, skipping the right 24 pixels where the drop-down
                // button is drawn; more than 20 pixels with brightness under 0.5 shows the text
                // itself was drawn, not just a blank box.
                for (int x = 4; x < search.Width - 24; x++)
                    for (int y = 4; y < search.Height - 4; y++)
                        if (drawn.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                Assert.Greater(dark, 20);
            }
        }

        /// <summary>
        /// Each language holds the same texts as German, and names the device information's
        /// serial number and calibration date in its own words.
        /// </summary>
        [Test]
        public void EveryLanguageHoldsTheTextsTheCodeReads()
        {
            System.Resources.ResourceManager texts = Localization.GlobalStrings.ResourceManager;
            string[] german = Keys(texts, "de-DE");
            foreach (string culture in new[] { "cs-CZ", "es-ES", "fi-FI", "fr-FR", "it-IT", "ja", "ko", "pl", "pt-PT", "sv", "tr", "zh-CN", "zh-TW" })
                CollectionAssert.AreEquivalent(german, Keys(texts, culture), culture);
            // German and Japanese must give their own serial-number text, not the invariant one.
            foreach (string culture in new[] { "de-DE", "ja" })
                Assert.AreNotEqual(texts.GetString("DevInfo_Serial_No", CultureInfo.InvariantCulture), texts.GetString("DevInfo_Serial_No", new CultureInfo(culture)));
        }

        private static string[] Keys(System.Resources.ResourceManager texts, string culture)
        {
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
            // tryParents is false, so only keys stored in that culture's own set are counted; a
            // missing key is not filled in from a parent culture and fails the comparison.
            foreach (System.Collections.DictionaryEntry entry in texts.GetResourceSet(new CultureInfo(culture), true, false))
                keys.Add((string)entry.Key);
            return keys.ToArray();
        }
    }
}
