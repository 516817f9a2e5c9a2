/*
 * Runs a CM600 import end to end inside one process. The test writes two cable results to a text
 * file, loads the CM600Device stub assembly, and attaches it to that file. It points HID_DEVICES
 * at a temp folder for the whole run. It then builds an empty project database, opens it through
 * the main window's own private methods, and starts the CM600 menu handler. Finally it polls the
 * database until both results arrive and checks CAB-7 as PASS and CAB-8 as FAIL. The finally block
 * detaches the meter, restores the variable and settings, and removes the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Properties;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>The CM600 import from the meter stand-in (stubs/CM600Device) on the HID stand-in bus.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class CM600Tests
    {
        [Test]
        public void CM600ResultsAreImportedIntoTheOpenProject()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own folder, so
            // repeated or parallel runs never share files.
            string dir = Path.Combine(Path.GetTempPath(), "eXportCM600" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Keeps the previous value so finally can put it back. If it was unset this is null,
            // and setting null later removes the variable again.
            string oldBus = Environment.GetEnvironmentVariable("HID_DEVICES");
            Environment.SetEnvironmentVariable("HID_DEVICES", Path.Combine(dir, "hid"));
            string results = Path.Combine(dir, "results.txt");
            File.WriteAllLines(results, new[] { "CAB-7,3,12.5,12.5,12.4,12.6,69", "CAB-8,19,3.0,3.1,0.0,3.0,69" });
            // Climbs four levels from the test output folder to the stub project's Debug build. A
            // different build configuration or output layout makes this path miss the exe.
            string exe = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "CM600Device", "bin", "Debug", "CM600Device.exe"));
            // The meter stand-in is plugged in within this process (no child process to wait on).
            IDisposable meter = (IDisposable)Assembly.LoadFrom(exe).GetType("CM600Device.Program").GetMethod("Attach").Invoke(null, new object[] { results });
            try
            {
                // Turned off before the window is created so it starts without reopening a saved
                // project. Settings.Default.Reset in finally undoes this.
                Settings.Default.OpenLastProject_on_Startup = false;
                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    // Lets the newly shown window process its pending messages before its handlers
                    // are invoked directly.
                    Application.DoEvents();
                    string file = Path.Combine(dir, "CM600" + Resources.EXPORT_PROJECT_DATABASE_EXT);
                    Database_1_0.createProjectDatabase(file, false);
                    TreeView tree = (TreeView)window.Controls.Find("treeViewProject", true)[0];
                    // The project node is created first and then loaded. After loading, the tree's
                    // selected node is the one whose Tag holds the project database that the loop
                    // below polls.
                    Invoke(window, "createProjectNode", tree, file);
                    Invoke(window, "loadCurrentProject");
                    TreeNode node = tree.SelectedNode;

                    Invoke(window, "cM600ToolStripMenuItem_Click", window, EventArgs.Empty);
                    Stopwatch wait = Stopwatch.StartNew();
                    System.Data.DataTable rows = null;
                    // Polls every 50 ms for up to 30000 ms and pumps messages on each pass, so
                    // import work on the UI thread can progress. The first pass always assigns
                    // rows, so a timeout ends in the count assertion, not a null reference.
                    while (wait.ElapsedMilliseconds < 30000 && (rows == null || rows.Rows.Count < 2))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                        rows = ((Database_1_0)node.Tag).getAllResults();
                    }
                    Assert.AreEqual(2, rows.Rows.Count);
                    // Single throws if no row, or more than one row, holds the label, so this also
                    // rules out duplicate imports. ItemArray.Contains compares whole column
                    // values, not substrings.
                    System.Data.DataRow pass = rows.Rows.Cast<System.Data.DataRow>().Single(r => r.ItemArray.Contains("CAB-7"));
                    System.Data.DataRow fail = rows.Rows.Cast<System.Data.DataRow>().Single(r => r.ItemArray.Contains("CAB-8"));
                    Assert.IsTrue(pass.ItemArray.Contains("PASS"));
                    Assert.IsTrue(fail.ItemArray.Contains("FAIL"));
                }
            }
            finally
            {
                meter.Dispose();
                Environment.SetEnvironmentVariable("HID_DEVICES", oldBus);
                Settings.Default.Reset();
                // A folder still locked by the window or the database is left behind rather than
                // failing a test that already passed.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Reaches public and non-public instance methods by name. A misspelt name makes GetMethod
        /// return null and the call fail with NullReferenceException; an overloaded name throws
        /// AmbiguousMatchException.
        /// </summary>
        private static void Invoke(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
