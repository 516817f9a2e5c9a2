/*
 * Two model tests, each recording the state it touches and restoring it in a finally block. The
 * crash test seeds three recent log files and calls the non-public static crash writer by
 * reflection. It then finds the marker in a log, checks that the loop-recovery flag is set and a
 * reboot was requested, and runs Main as the next start to clear the flag. The firmware test
 * writes a USB firmware file and the installed-version file and checks the downgrade flag for an
 * older, equal and newer install, then checks that a licence file is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using DalrovoPcKit;
using NUnit.Framework;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Licensing.Product;
using Sigma.Model.Localization;
using Sigma.Model.UIStateMachine;
using Sigma.Model.Unmanaged;
using Sigma.Model.Utilities;

namespace Sigma.Tests
{
    [TestFixture]
    public class SigmaModelTests
    {
        /// <summary>
        /// Per-test folder, unique through a Guid in "N" form; SetUp creates it and TearDown
        /// deletes it with its contents.
        /// </summary>
        private string mTemp;

        [SetUp]
        public void SetUp()
        {
            mTemp = Path.Combine(Path.GetTempPath(), "sigma_model_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mTemp);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(mTemp, true);
        }

        // A crash is logged under Logs by SigmaViewProgram, with three logs of the last nine
        // minutes it sets the loop-recovery flag and reboots the unit; the next start only clears
        // the flag.
        [Test]
        public void CrashLogWrittenAndLoopRecoveryRule()
        {
            List<string> l_made = new List<string>();
            for (int i = 1; i <= 3; i++)
            {
                // Log names for 1, 2 and 3 minutes (plus 7 seconds) ago: i=3 gives 3 min 7 s back,
                // all inside the nine-minute window.
                string l_old = TraceLoggerFactory.LOG_FOLDER + DateTime.Now.AddMinutes(-i).AddSeconds(-7).ToString(TraceLoggerFactory.LOG_NAME_FORMAT) + ".txt";
                // Only files created here go on the cleanup list, so existing logs survive.
                if (!File.Exists(l_old)) { FileHelper.CreateDummyFile(l_old); l_made.Add(l_old); }
            }
            // A unique text that tells this crash's log apart from any other log.
            string l_marker = "crash " + Guid.NewGuid().ToString("N");
            try
            {
                SigmaViewProgram.SetDalrovoDllCommon(new DalrovoDllOpsCommon());
                bool l_rebooted = false;
                // The reboot request only sets l_rebooted, so the test can check it.
                SimulatedUnit.Instance.RebootHandler = () => l_rebooted = true;
                // Reflection reaches the non-public static method; the null target is the one a
                // static call takes.
                typeof(SigmaViewProgram).GetMethod("WriteExceptionToFile", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new InvalidOperationException(l_marker) });

                bool l_logged = false;
                foreach (string l_name in FileHelper.GetFileList(TraceLoggerFactory.LOG_FOLDER, "*.txt", false, true))
                {
                    // File names come back without an extension, so ".txt" is added to rebuild the
                    // path.
                    string l_path = TraceLoggerFactory.LOG_FOLDER + l_name + ".txt";
                    // The matching log is added to cleanup as well.
                    if (File.ReadAllText(l_path).Contains(l_marker)) { l_logged = true; l_made.Add(l_path); }
                }
                Assert.IsTrue(l_logged);
                Assert.IsTrue(GlobalConstants.LOOP_RECOVERY_ENABLED);
                Assert.IsTrue(l_rebooted);

                // Runs as the next start, which should only clear the flag.
                SigmaViewProgram.Main();
                Assert.IsFalse(GlobalConstants.LOOP_RECOVERY_ENABLED);
            }
            finally
            {
                // Restores the handler and removes the seeded logs, the crash log and the flag
                // file, even after a failed assert.
                SimulatedUnit.Instance.RebootHandler = null;
                foreach (string l_path in l_made) { FileHelper.DeleteUnconditional(l_path); }
                FileHelper.DeleteUnconditional(GlobalConstants.LOOP_RECOVERY_FLAG_FILE);
            }
        }

        // The USB firmware is compared by version number (1.10 is newer than 1.9), and a
        // licence file for this unit is still refused: no key passes the check.
        [Test]
        public void FirmwareVersionCheckAndLicenceRefused()
        {
            string l_fw = UsbStorage.FIRMWARE_FOLDER + UsbStorage.FIRMWARE_PREFIX + "1.10.0.bin";
            string l_lic = SettingsFiles.FEATURES_FOLDER + "test_" + Guid.NewGuid().ToString("N") + ".lic";
            // The prior installed version, the firmware found and the USB root's existence are
            // saved for restoring later.
            string l_installed = File.Exists(UsbStorage.INSTALLED_VERSION_FILE) ? File.ReadAllText(UsbStorage.INSTALLED_VERSION_FILE) : null;
            bool l_hadFirmware = UsbStorage.FindFirmwareVersion() != null;
            bool l_hadUsb = Directory.Exists(UsbStorage.USB_ROOT);
            try
            {
                LicensingOps l_ops = new LicensingOps();
                // The version checks run only when no firmware was found before the test.
                if (!l_hadFirmware)
                {
                    FileHelper.CreateFolderOfFile(l_fw);
                    File.WriteAllText(l_fw, "fw");
                    FileHelper.CreateFolderOfFile(UsbStorage.INSTALLED_VERSION_FILE);
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "1.9.0");
                    // Compared with firmware 1.10.0: installed 1.9.0 is older (1), 1.10.0 is equal
                    // (2) and 2.0.0 is newer (0); 10 beats 9 as a number, not as text.
                    Assert.AreEqual(1, l_ops.Getdowngradecheckflag());
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "1.10.0");
                    Assert.AreEqual(2, l_ops.Getdowngradecheckflag());
                    File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, "2.0.0");
                    Assert.AreEqual(0, l_ops.Getdowngradecheckflag());
                }

                FileHelper.CreateFolderOfFile(l_lic);
                // The serial matches and the expiry is a year ahead, so only the last field is
                // left to cause the refusal.
                File.WriteAllText(l_lic, "WIFI," + SimulatedUnit.Instance.SerialNumber + "," + DateTime.Today.AddYears(1).ToString("yyyy-MM-dd") + ",0000");
                CollectionAssert.DoesNotContain(l_ops.GetValidLicfiles(SettingsFiles.FEATURES_FOLDER), FileHelper.GetName(l_lic));
                StringAssert.Contains("key not valid", l_ops.GetLicFileDetails(FileHelper.GetName(l_lic), SettingsFiles.FEATURES_FOLDER));
            }
            finally
            {
                FileHelper.DeleteUnconditional(l_lic);
                if (!l_hadFirmware) { FileHelper.DeleteUnconditional(l_fw); }
                // The USB root is deleted only if this test created it.
                if (!l_hadUsb) { Directory.Delete(UsbStorage.USB_ROOT, true); }
                // The installed version's old text is put back, or the file is deleted if there
                // was none.
                if (l_installed != null) { File.WriteAllText(UsbStorage.INSTALLED_VERSION_FILE, l_installed); }
                else { FileHelper.DeleteUnconditional(UsbStorage.INSTALLED_VERSION_FILE); }
            }
        }
    }
}
