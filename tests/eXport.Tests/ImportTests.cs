using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Properties;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The main window with a tester played by a folder (the System.Devices stand-in reads
    /// EXPORT_DEVICE_FOLDER) and a fresh project open; dialogs the jobs raise are answered by
    /// <see cref="Answer"/>.
    /// </summary>
    public abstract class DeviceWindowFixture
    {
        protected string dir;
        protected string device;
        protected MainWindow window;
        protected readonly List<Type> shown = new List<Type>();

        [SetUp]
        public void SetUpWindow()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportDev" + Guid.NewGuid().ToString("N"));
            device = Path.Combine(dir, "device");
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("EXPORT_DEVICE_FOLDER", device);
            Settings.Default.OpenLastProject_on_Startup = false;
            Settings.Default.CurrentLanguage = 0;
            window = new MainWindow();
            window.Show();
            Application.DoEvents();
            // Mono posts every WinForms context to the thread that first made one, which may be
            // another fixture's; events and workers of this window are posted to its own thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowContext(window));
        }

        private class WindowContext : System.Threading.SynchronizationContext
        {
            private readonly Control control;

            public WindowContext(Control control) { this.control = control; }

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, state);
            }

            public override System.Threading.SynchronizationContext CreateCopy() { return this; }
        }

        [TearDown]
        public void TearDownWindow()
        {
            System.Devices.RemoteDeviceManager manager = Get<System.Devices.RemoteDeviceManager>("activesync");
            if (manager != null) manager.Dispose();
            MainWindow.wxpert = null;
            DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.DISCONNECTED;
            Environment.SetEnvironmentVariable("EXPORT_DEVICE_FOLDER", null);
            window.Dispose();
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Settings.Default.Reset();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        protected object Call(string method, params object[] args)
        {
            return typeof(MainWindow).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(window, args);
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(window);
        }

        protected static void Invoke(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// What a user does in a dialog the job shows: a repeated import leaves the repeats out;
        /// by default its accept button, else it is closed.
        /// </summary>
        protected virtual void Answer(Form form)
        {
            if (form is GUIs.Main.DuplicateData)
            {
                ((RadioButton)form.Controls.Find("optIgnore", true)[0]).Checked = true;
                Invoke(form, "buttonProceed_Click");
            }
            else if (form.AcceptButton != null) ((Button)form.AcceptButton).PerformClick();
            else form.Close();
        }

        /// <summary>Runs a handler of the window (or of another open form), answering each modal dialog it shows.</summary>
        protected void Run(string handler, Form target = null)
        {
            Run(() => Invoke(target ?? window, handler));
        }

        /// <summary>Runs an action, answering each modal dialog shown meanwhile.</summary>
        protected void Run(Action action)
        {
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += delegate
            {
                // The last one open is on top: a dialog may open another.
                Form top = null;
                foreach (Form f in Application.OpenForms)
                {
                    if (f != window && f.Modal && f.Visible) top = f;
                }
                if (top != null)
                {
                    shown.Add(top.GetType());
                    Answer(top);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Pumps messages until the condition holds (background workers report on the UI thread).</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.IsTrue(condition());
        }

        protected string DeviceFile(string device_path, params string[] lines)
        {
            string file = Path.Combine(device, device_path.Replace('\\', '/').TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>The tester's files that tell its serial, software version and unit type.</summary>
        protected void MakeTester(string unit_type)
        {
            DeviceFile(Resources.MCV_OPEN_FILEPATH, "MCV", "unit model rev 2 sn SN4711");
            DeviceFile(Resources.SOFTVER_FILEPATH, "Version \"3.1.7\"");
            DeviceFile(Resources.DEVICE_CONFIG_FILEPATH, unit_type, "0", "0", "15", "2020", "6");
        }

        /// <summary>A site database holding one copper result, the way the tester stores it.</summary>
        protected static void SiteFile(string file, string label)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Database_1_0.createProjectDatabase(file, false);
            Database_1_0 db = new Database_1_0(file);
            CopperStructure.CopperTestResult copper = CopperStructure.initStructure();
            copper.autotest_info_common.cablelabel = label;
            copper.autotest_info_common.testtimestamp = "2020-01-03 09:00:00";
            copper.autotest_info_common.localsn = "SN4711";
            copper.autotest_info_common.sitename = "Site";
            copper.copper_summary.overall_result = CommonStructure.ResultType.PASS;
            db.insertCopperResult(copper);
            db.closeDatabase();
        }

        /// <summary>Opens a new empty project, which becomes the current one.</summary>
        protected void OpenEmptyProject()
        {
            string file = Path.Combine(dir, "Import" + Resources.EXPORT_PROJECT_DATABASE_EXT);
            Database_1_0.createProjectDatabase(file, false);
            Call("createProjectNode", Get<TreeView>("treeViewProject"), file);
            Call("loadCurrentProject");
        }

        /// <summary>
        /// Runs an import twice into the open empty project with the duplicate check on: the
        /// first brings in the one result with this label, the repeat asks and keeps it at one.
        /// </summary>
        protected void ImportTwiceAskingOnTheRepeat(string handler, string label)
        {
            Settings.Default.CheckDuplicate = true;
            Run(handler);
            WaitFor(() => Grid.Rows.Count == 1);
            Assert.AreEqual(label, Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);

            shown.Clear();
            Run(handler);
            CollectionAssert.Contains(shown, typeof(GUIs.Main.DuplicateData));
            Assert.AreEqual(1, Grid.Rows.Count);
        }

        protected static string GlobalStringsText(string key)
        {
            return eXport.Localization.GlobalStrings.ResourceManager.GetString(key);
        }

        protected DataGridView Grid
        {
            get { return Get<DataGridView>("dataGridViewTestResults"); }
        }
    }

    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ImportTests : DeviceWindowFixture
    {
        protected override void Answer(Form form)
        {
            if (form is GUIs.Main.BackupView || form is GUIs.Main.ImportView)
                Invoke(form, "buttonImportAll_Click");
            else base.Answer(form);
        }

        [Test]
        public void ImportFromTheTesterBackupAndAskOnARepeat()
        {
            MakeTester("1");
            SiteFile(Path.Combine(device, "ResidentFlash2/Data/North.wsd"), "C7");
            Run("connectToDeviceToolStripMenuItem_Click");
            OpenEmptyProject();

            ImportTwiceAskingOnTheRepeat("toolStripButtonUSBCable_Click", "C7");
            CollectionAssert.Contains(shown, typeof(GUIs.Main.BackupView));
        }
    }
}
