using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.GUIs.Main;
using eXport.GUIs.Miscellaneous;

namespace eXport.Tests
{
    /// <summary>
    /// The cloud job against the server stand-in (stubs/CloudServer) on 127.0.0.1: a PM,
    /// Pat, with technicians Tom (who has a site on the server) and Tia. The main window and the
    /// context its downloads report back through come from <see cref="DeviceWindowFixture"/>.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class CloudTests : DeviceWindowFixture
    {
        private string server, config;
        private string oldConfig;
        /// <summary>
        /// Held as object because the server type is only reached through reflection; Start and
        /// Stop are called by name.
        /// </summary>
        private object cloud;
        private string port;

        [SetUp]
        public void SetUp()
        {
            server = Path.Combine(dir, "server");
            config = Path.Combine(dir, "config");
            Directory.CreateDirectory(config);
            // The forms keep their files beside ApplicationData, which Mono takes from XDG_CONFIG_HOME.
            oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // This is set before any form runs, so the forms' files land under config/roaming,
            // where CloudFolder looks.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(config, "roaming"));
            Directory.CreateDirectory(Path.Combine(config, "roaming"));

            // Server folders follow AppData/company/email, and only this account gets a FromDevice
            // folder with a site file in it.
            string tom = Path.Combine(server, "AppData", "Acme", "tom@acme.test");
            Directory.CreateDirectory(Path.Combine(tom, "FromDevice"));
            Directory.CreateDirectory(Path.Combine(server, "AppData", "Acme", "pat@acme.test"));
            Directory.CreateDirectory(Path.Combine(server, "AppData", "Acme", "tia@acme.test"));
            // The two technician lines end with the PM account's email.
            File.WriteAllLines(Path.Combine(server, "users.txt"), new[] {
                "pat@acme.test,secret,Acme,PM,Pat,Lee",
                "tom@acme.test,secret,Acme,Technician,Tom,Ray,pat@acme.test",
                "tia@acme.test,secret,Acme,Technician,Tia,Fox,pat@acme.test" });
            SiteFile(Path.Combine(tom, "FromDevice", "Tower.wsd"), "CLOUD-1");

            // Port 0 lets the system choose a free port; its number is read before the listener
            // stops, so the server can bind the same one.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            string exe = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "CloudServer", "bin", "Debug", "CloudServer.exe"));
            // The server stand-in runs within this process (no child process to wait on).
            cloud = Activator.CreateInstance(Assembly.LoadFrom(exe).GetType("CloudServer.Server"), server);
            cloud.GetType().GetMethod("Start").Invoke(cloud, new object[] { int.Parse(port) });
            // These login fields are static and outlive a test, so they are cleared to keep one
            // sign-in from carrying into the next.
            frmLogin._ipaddress = null;
            frmLogin._role = null;
        }

        [TearDown]
        public void TearDown()
        {
            cloud.GetType().GetMethod("Stop").Invoke(cloud, null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        }

        private static T Field<T>(object o, string name)
        {
            // Public and non-public instance fields are both searched so the forms' private
            // controls can be reached; an unknown name makes GetField return null, and the call
            // then throws.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Static and shared by every test, so tests that assert on it clear it first.
        /// </summary>
        private static readonly List<string> messages = new List<string>();

        /// <summary>Closes every message box the forms raise while action runs, keeping their texts in messages.</summary>
        private static void AnsweringMessages(Action action, Action<Form> onModal = null)
        {
            // A Windows Forms timer ticks through the UI message loop, so it still runs while a
            // modal dialog inside action is pumping messages, and it can close boxes that would
            // otherwise block action.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The open forms are copied to a list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is CustomMessageBox || f is CloudMsgBox)
                    {
                        // Texts are gathered from the controls one level inside each of the box's
                        // top-level controls.
                        messages.AddRange(f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Select(c => c.Text));
                        f.Close();
                    }
                    else if (f.Modal && onModal != null)
                        onModal(f);
                }
            };
            timer.Start();
            // The timer stops even when action throws, so it does not keep closing forms in later
            // steps.
            try { action(); } finally { timer.Stop(); }
        }

        private void SignIn(string email)
        {
            using (frmLogin login = new frmLogin())
            {
                login.Show();
                Field<TextBox>(login, "txtIp").Text = "127.0.0.1";
                Field<TextBox>(login, "txtPort").Text = port;
                Field<TextBox>(login, "txtUserID").Text = email;
                Field<TextBox>(login, "txtPW").Text = "secret";
                // The password is saved; the sign-out test expects it back in the sign-out form.
                Field<CheckBox>(login, "chkBxSavePw").Checked = true;
                // The handler is invoked by name instead of through a click, inside
                // AnsweringMessages, because signing in may raise message boxes.
                AnsweringMessages(() => Invoke(login, "btnSubmit_Click"));
            }
        }

        private string CloudFolder
        {
            get { return Path.Combine(config, "roaming", "eXportCloud"); }
        }

        [Test]
        public void SignInReadsTheUserAndSavesTheAccess()
        {
            SignIn("tom@acme.test");
            Assert.AreEqual("Acme", frmLogin._company);
            Assert.AreEqual("Technician", frmLogin._role);
            Assert.AreEqual("Tom", frmLogin._username);
            Assert.AreEqual("Tower.wsd", frmLogin.resultWSD[0]);
            // The file holds the address, port and email, separated by commas, then a stored
            // password that must differ from the plain text.
            string[] access = File.ReadAllText(Path.Combine(CloudFolder, "CloudAccess.txt")).Trim().Split(',');
            Assert.AreEqual(new[] { "127.0.0.1", port, "tom@acme.test" }, access.Take(3).ToArray());
            Assert.AreNotEqual("secret", access[3]);
        }
    
        [Test]
        public void PMCopiesATechniciansSiteToAnotherTechnician()
        {
            SignIn("pat@acme.test");
            using (frmFileTransfer transfer = new frmFileTransfer())
            {
                // Showing the form loads the server tree, which may raise message boxes.
                AnsweringMessages(() => transfer.Show());
                TreeView files = Field<TreeView>(transfer, "tvServerFiles");
                TreeView users = Field<TreeView>(transfer, "tvDestinationUsers");
                // Node 1 is the technician holding the site, and its child nodes are that
                // account's files.
                Assert.AreEqual("tom@acme.test(TECH)", files.Nodes[1].Text);
                files.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Tower.wsd").Checked = true;
                users.Nodes.Cast<TreeNode>().Single(n => n.Text == "tia@acme.test(TECH)").Checked = true;
                AnsweringMessages(() => Invoke(transfer, "btnFileTransfer_Click"));
            }
            // The copy lands in the other technician's FromDevice folder, and the next assert
            // checks that the source stays in place.
            Assert.IsTrue(File.Exists(Path.Combine(server, "AppData", "Acme", "tia@acme.test", "FromDevice", "Tower.wsd")));
            Assert.IsTrue(File.Exists(Path.Combine(server, "AppData", "Acme", "tom@acme.test", "FromDevice", "Tower.wsd")));
        }

        /// <summary>A technician downloads a site into the folder LBTFilePath.txt names; without that file nothing is reported as downloaded.</summary>
        [Test]
        public void DownloadGoesIntoTheSavedFolderAndIsReportedOnlyThen()
        {
            SignIn("tom@acme.test");
            string saved = Path.Combine(dir, "lists");
            // The file's content names the target folder, and the download goes into its
            // DownloadedFiles subfolder.
            File.WriteAllText(Path.Combine(CloudFolder, "LBTFilePath.txt"), saved);
            using (frmPMTech pm = new frmPMTech())
            {
                AnsweringMessages(() => pm.Show());
                Field<TreeView>(pm, "tvServerFiles").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Tower.wsd").Checked = true;
                // Cleared so that messages raised while the form loaded do not count toward the
                // asserts.
                messages.Clear();
                AnsweringMessages(() => Invoke(pm, "btnDownload_Click"));
                CollectionAssert.Contains(messages, GlobalStringsText("FileDownload"));
                Assert.IsTrue(File.Exists(Path.Combine(saved, "DownloadedFiles", "Tower.wsd")));

                // The folder's file is gone: the download before must not lend its folder, and nothing is done.
                File.Delete(Path.Combine(CloudFolder, "LBTFilePath.txt"));
                // Deleting the first download makes the final File.Exists result depend only on
                // the second click.
                File.Delete(Path.Combine(saved, "DownloadedFiles", "Tower.wsd"));
                messages.Clear();
                AnsweringMessages(() => Invoke(pm, "btnDownload_Click"));
                CollectionAssert.DoesNotContain(messages, GlobalStringsText("FileDownload"));
                CollectionAssert.Contains(messages, GlobalStringsText("MsgBox_FolderNotFound"));
                Assert.IsFalse(File.Exists(Path.Combine(saved, "DownloadedFiles", "Tower.wsd")));
            }
        }

        [Test]
        public void SignOutShowsTheSavedAccessAndConfirms()
        {
            SignIn("tom@acme.test");
            using (frmLogoutCloud logout = new frmLogoutCloud())
            {
                logout.Show();
                Assert.AreEqual("127.0.0.1", Field<TextBox>(logout, "txtIp").Text);
                Assert.AreEqual("tom@acme.test", Field<TextBox>(logout, "txtUserID").Text);
                // The saved password is shown in plain text here, though CloudAccess.txt holds it
                // in another form.
                Assert.AreEqual("secret", Field<TextBox>(logout, "txtPW").Text);
                Invoke(logout, "btnSubmit_Click");
            }
            Assert.AreEqual(1, frmLogoutCloud.logoutval);
            Assert.AreEqual(0, frmLogoutCloud.cloudclose);
        }

        /// <summary>
        /// Set on the first answer, so the site list is ticked and imported only once while it
        /// stays open.
        /// </summary>
        private bool ticked;

        /// <summary>In the site list, the first site is ticked and imported (once: the list stays open until it is down).</summary>
        protected override void Answer(Form form)
        {
            frmImportWSD list = form as frmImportWSD;
            if (list == null)
                base.Answer(form);
            else if (!ticked)
            {
                ticked = true;
                DataGridView grid = Field<DataGridView>(list, "dataGridView1");
                // Columns are found by their localized header text, so the test follows the
                // application's string table.
                Assert.AreEqual("Tower.wsd", grid.Rows[0].Cells[GlobalStringsText("TextFileName")].Value);
                grid.Rows[0].Cells[GlobalStringsText("Textchk")].Value = true;
                Invoke(list, "btnForImport_Click");
            }
        }

        [Test]
        public void ListAndImportASiteIntoTheOpenProject()
        {
            SignIn("tom@acme.test");
            OpenEmptyProject();
            // The cloud menu is hidden (initDebugHiddenFeatures): its handler is run directly.
            Run("toolStripMenuItem4Cloud_Click");
            CollectionAssert.Contains(shown, typeof(frmImportWSD));
            Assert.AreEqual(1, Grid.Rows.Count);
            // The site file written in SetUp carries this cable label, so finding it in the grid
            // shows the imported site was read.
            Assert.AreEqual("CLOUD-1", Grid.Rows[0].Cells[GlobalStringsText("Database_Cable_Label")].Value);
        }

        /// <summary>The generated list saved as a label list file and sent up to the cloud server stand-in.</summary>
        [Test]
        public void GeneratedListGoesUpToTheCloud()
        {
            SignIn("tom@acme.test");
            using (LabelListGenerator form = Generator.Open())
            {
                Generator.Fill(form);
                Generator.Generate(form);
                // The list is saved straight into the cloud folder before it is uploaded.
                string lbt = Path.Combine(CloudFolder, "Floor2.lbt");
                Generator.On(form, "fnSave", ".lbt", lbt);
                // Slashes are swapped for backslashes before the path goes to fileUpload, and any
                // modal form other than a message box is closed.
                AnsweringMessages(() => form.fileUpload(lbt.Replace('/', '\\'), frmLogin._email, frmLogin._company), modal => modal.Close());
            }
            // The upload lands in the ToDevice folder of the signed-in technician.
            Generator.AssertList(File.ReadAllLines(Path.Combine(server, "AppData", "Acme", "tom@acme.test", "ToDevice", "Floor2.lbt")), Generator.Header);
            // The upload marks its success for the cloud pane; the mark is cleared for the tests after.
            Assert.AreEqual(2, HeronGlobal.GlobalVar);
            HeronGlobal.GlobalVar = 0;
        }
    }
}
