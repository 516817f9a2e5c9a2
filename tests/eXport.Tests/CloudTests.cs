using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.Miscellaneous;
using eXport.Properties;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The cloud job (E18) against the server stand-in (stubs/CloudServer) on 127.0.0.1: a PM,
    /// Pat, with technicians Tom (who has a site on the server) and Tia.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class CloudTests
    {
        private string dir, server, config;
        private string oldConfig;
        private Process process;
        private string port;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportCloud" + Guid.NewGuid().ToString("N"));
            server = Path.Combine(dir, "server");
            config = Path.Combine(dir, "config");
            Directory.CreateDirectory(config);
            // The forms keep their files beside ApplicationData, which Mono takes from XDG_CONFIG_HOME.
            oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(config, "roaming"));
            Directory.CreateDirectory(Path.Combine(config, "roaming"));

            string tom = Path.Combine(server, "AppData", "Acme", "tom@acme.test");
            Directory.CreateDirectory(Path.Combine(tom, "FromDevice"));
            Directory.CreateDirectory(Path.Combine(server, "AppData", "Acme", "pat@acme.test"));
            Directory.CreateDirectory(Path.Combine(server, "AppData", "Acme", "tia@acme.test"));
            File.WriteAllLines(Path.Combine(server, "users.txt"), new[] {
                "pat@acme.test,secret,Acme,PM,Pat,Lee",
                "tom@acme.test,secret,Acme,Technician,Tom,Ray,pat@acme.test",
                "tia@acme.test,secret,Acme,Technician,Tia,Fox,pat@acme.test" });
            SiteFile(Path.Combine(tom, "FromDevice", "Tower.wsd"));

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            string exe = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "stubs", "CloudServer", "bin", "Debug", "CloudServer.exe"));
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "\"" + server + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            Assert.That(process.StandardOutput.ReadLine(), Does.StartWith("listening"));
            frmLogin._ipaddress = null;
            frmLogin._role = null;
        }

        [TearDown]
        public void TearDown()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(5000))
                process.Kill();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static void SiteFile(string file)
        {
            Database_1_0.createProjectDatabase(file, false);
            Database_1_0 db = new Database_1_0(file);
            CopperStructure.CopperTestResult copper = CopperStructure.initStructure();
            copper.autotest_info_common.cablelabel = "CLOUD-1";
            copper.autotest_info_common.testtimestamp = "2020-01-03 09:00:00";
            copper.autotest_info_common.sitename = "Tower";
            copper.copper_summary.overall_result = CommonStructure.ResultType.PASS;
            db.insertCopperResult(copper);
            db.closeDatabase();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Closes every message box the forms raise while action runs.</summary>
        private static void AnsweringMessages(Action action, Action<Form> onModal = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is CustomMessageBox || f is CloudMsgBox)
                        f.Close();
                    else if (f.Modal && onModal != null)
                        onModal(f);
                }
            };
            timer.Start();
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
                Field<CheckBox>(login, "chkBxSavePw").Checked = true;
                AnsweringMessages(() => Call(login, "btnSubmit_Click", login, EventArgs.Empty));
            }
        }

        private string CloudFolder
        {
            get { return Path.Combine(config, "roaming", "eXportCloud"); }
        }

        [Test]
        public void E18_SignInReadsTheUserAndSavesTheAccess()
        {
            SignIn("tom@acme.test");
            Assert.AreEqual("Acme", frmLogin._company);
            Assert.AreEqual("Technician", frmLogin._role);
            Assert.AreEqual("Tom", frmLogin._username);
            Assert.AreEqual("Tower.wsd", frmLogin.resultWSD[0]);
            string[] access = File.ReadAllText(Path.Combine(CloudFolder, "CloudAccess.txt")).Trim().Split(',');
            Assert.AreEqual(new[] { "127.0.0.1", port, "tom@acme.test" }, access.Take(3).ToArray());
            Assert.AreNotEqual("secret", access[3]);
        }
    
        [Test]
        public void E18_ListAndImportASiteIntoTheOpenProject()
        {
            SignIn("tom@acme.test");
            Settings.Default.OpenLastProject_on_Startup = false;
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Application.DoEvents();
                bool ticked = false;
                // The cloud menu is hidden (initDebugHiddenFeatures): its handler is run directly.
                AnsweringMessages(() => Call(window, "toolStripMenuItem4Cloud_Click", window, EventArgs.Empty), f =>
                {
                    frmImportWSD list = f as frmImportWSD;
                    if (list == null || ticked)
                        return;
                    DataGridView grid = Field<DataGridView>(list, "dataGridView1");
                    Assert.AreEqual("Tower.wsd", grid.Rows[0].Cells[GlobalStringsName("TextFileName")].Value);
                    grid.Rows[0].Cells[GlobalStringsName("Textchk")].Value = true;
                    ticked = true;
                    Call(list, "btnForImport_Click", list, EventArgs.Empty);
                });
                Database_1_0 project = (Database_1_0)Field<TreeView>(window, "treeViewProject").Nodes[0].Tag;
                Assert.IsTrue(project.getAllResults().Rows.Cast<System.Data.DataRow>().Any(r => r.ItemArray.Contains("CLOUD-1")));
            }
            Settings.Default.Reset();
        }

        private static string GlobalStringsName(string key)
        {
            return Localization.GlobalStrings.ResourceManager.GetString(key, Localization.GlobalStrings.Culture);
        }
    }
}
