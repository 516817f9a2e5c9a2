using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.Localization;
using eXport.Properties;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// The USB-drive jobs from the point where the drive is chosen. Mono on Linux reports no drive
    /// as removable, so a folder plays the stick: the drive dialogs get the list item their
    /// constructors add for a removable drive at that folder, and the software update gets a
    /// DriveInfo rooted there.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class UsbDriveTests : DeviceWindowFixture
    {
        private string stick;
        private readonly List<string> messages = new List<string>();
        private DriveInfo update_drive;

        [SetUp]
        public void SetUpStick()
        {
            stick = Path.Combine(dir, "stick") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(stick);
            messages.Clear();
        }

        /// <summary>Lists the stick in a drive dialog as its constructor lists a removable drive.</summary>
        private void ListStick(Form form, string folder)
        {
            ListView drives = (ListView)form.Controls.Find("listViewUSBDrive", true)[0];
            ListViewItem item = drives.Items.Add(string.Format("{0} ({1})", "STICK", stick));
            item.Tag = Path.Combine(stick, folder);
            item.Selected = true;
        }

        /// <summary>
        /// After the drive dialog the update looks the chosen drive up again among the system's
        /// drives; on Windows it finds the stick, Mono finds "/" (a path's root) or nothing.
        /// </summary>
        private void ChooseStick()
        {
            typeof(MainWindow).GetField("current_driveinfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, update_drive);
        }

        protected override void Answer(Form form)
        {
            if (form is GUIs.Main.ImportUSBDrive)
            {
                ListStick(form, Resources.USB_DATA_DIRECTORY);
                // Posted: the import's own dialog opens inside it and must be answered too.
                form.BeginInvoke((Action)(() => Invoke(form, "buttonImport_Click")));
            }
            else if (form is GUIs.Main.ImportView)
            {
                foreach (Control panel in form.Controls)
                    foreach (Control button in panel.Controls)
                        if (button.Text == GlobalStrings.Button_Import_All) ((Button)button).PerformClick();
            }
            else if (form is GUIs.Main.ExportUSBDrive)
            {
                ListStick(form, Resources.USB_LBT_DIRECTORY);
                ChooseStick();
                Invoke(form, "buttonExport_Click");
            }
            else
            {
                if (form.Text == GlobalStrings.Menustrip_Update_Device_Software) ChooseStick();
                messages.Add(form.Text);
                base.Answer(form);
            }
        }

        [Test]
        public void ImportFromAUsbDriveAndAskOnARepeat()
        {
            // The tester writes each site to the stick as Data\<site>\<site>.wsd.
            SiteFile(Path.Combine(stick, "Data/North/North.wsd"), "C7");
            OpenEmptyProject();

            ImportTwiceAskingOnTheRepeat("toolStripButtonUSBDrive_Click", "C7");
            CollectionAssert.Contains(shown, typeof(GUIs.Main.ImportView));
        }

        [Test]
        public void UpdateTheTesterSoftwareOntoAUsbDrive()
        {
            // The firmware folders sit beside the executable, here the test host.
            string app = Path.GetDirectoryName(Application.ExecutablePath);
            string firmware = Path.Combine(app, Resources.RXPERT_FOLDER), firmware2 = Path.Combine(app, Resources.RXPERT_FOLDER2);
            Assert.IsFalse(Directory.Exists(firmware) || Directory.Exists(firmware2), "firmware folders beside " + app);
            try
            {
                Directory.CreateDirectory(Path.Combine(firmware, "Upgrade/Limits"));
                File.WriteAllText(Path.Combine(firmware, "Upgrade/Limits/Cat6.lim"), "limits");
                File.WriteAllText(Path.Combine(firmware, "setup.bin"), "firmware");
                Directory.CreateDirectory(firmware2);
                File.WriteAllText(Path.Combine(firmware2, "setup.bin"), "firmware 2");
                Directory.CreateDirectory(Path.Combine(stick, Resources.RXPERT_FOLDER));
                File.WriteAllText(Path.Combine(stick, Resources.RXPERT_FOLDER + "/old.bin"), "old");
                // Mono's public constructor takes a folder to the mount that holds it; its
                // internal one (path, file system) makes the drive rooted at the stick.
                update_drive = (DriveInfo)Activator.CreateInstance(typeof(DriveInfo), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { stick, "vfat" }, null);

                Run(() =>
                {
                    Call("updateDeviceSoftwareToolStripMenuItem_Click", window, EventArgs.Empty);
                    WaitFor(() => messages.Count == 3);
                });
                // The warning, the drive to confirm, the copy completed.
                Assert.AreEqual(new[] { GlobalStrings.MessageBox_Information, GlobalStrings.Menustrip_Update_Device_Software, GlobalStrings.Menustrip_Update_Device_Software }, messages);
                Assert.AreEqual("firmware", File.ReadAllText(Path.Combine(stick, Resources.RXPERT_FOLDER + "/setup.bin")));
                Assert.AreEqual("limits", File.ReadAllText(Path.Combine(stick, Resources.RXPERT_FOLDER + "/Upgrade/Limits/Cat6.lim")));
                Assert.AreEqual("firmware 2", File.ReadAllText(Path.Combine(stick, Resources.RXPERT_FOLDER2 + "/setup.bin")));
                Assert.IsFalse(File.Exists(Path.Combine(stick, Resources.RXPERT_FOLDER + "/old.bin")));
            }
            finally
            {
                Directory.Delete(firmware, true);
                Directory.Delete(firmware2, true);
            }
        }
    }
}
