using System;
using System.IO;
using Sigma.Model.Data;

namespace Sigma.Model.DataStorage
{
    /// <summary>
    /// The USB stick, mounted at \Hard Disk\: firmware in Sigma\Firmware (SigmaFirmware_VERSION.bin),
    /// licences in Sigma\Licenses (*.lic), label lists in Sigma\LabelLists (*.lbt), custom limits in
    /// Sigma\CustomLimits (*.lmt), exported results in Sigma\Results.
    /// </summary>
    public class UsbStorage
    {
        public const string USB_ROOT = @"\Hard Disk\";
        public const string FIRMWARE_FOLDER = USB_ROOT + @"Sigma\Firmware\";
        public const string LICENSE_FOLDER = USB_ROOT + @"Sigma\Licenses\";
        public const string LBT_FOLDER = USB_ROOT + @"Sigma\LabelLists\";
        public const string CUSTOM_LIMIT_FOLDER = USB_ROOT + @"Sigma\CustomLimits\";
        public const string RESULTS_FOLDER = USB_ROOT + @"Sigma\Results\";
        public const string FIRMWARE_PREFIX = "SigmaFirmware_";
        public const string INSTALLED_VERSION_FILE = @"\ResidentFlash2\Sigma\SoftwareVersion.txt";

        /// <summary>
        /// The version of the firmware file on the stick, or null.
        /// </summary>
        public static string FindFirmwareVersion()
        {
            if (!Directory.Exists(FIRMWARE_FOLDER)) { return null; }
            string[] l_files = Directory.GetFiles(FIRMWARE_FOLDER, FIRMWARE_PREFIX + "*.bin");
            if (l_files.Length == 0) { return null; }
            string l_name = Utilities.FileHelper.GetName(l_files[0]);
            return l_name.Substring(FIRMWARE_PREFIX.Length, l_name.Length - FIRMWARE_PREFIX.Length - ".bin".Length);
        }

        public static string GetInstalledVersion()
        {
            return File.Exists(INSTALLED_VERSION_FILE) ? File.ReadAllText(INSTALLED_VERSION_FILE).Trim() : "0.0.0";
        }

        private static bool HasFiles(string folder, string pattern)
        {
            return Directory.Exists(folder) && Directory.GetFiles(folder, pattern).Length != 0;
        }

        /// <summary>
        /// rescan: look at the stick again rather than use the last look.
        /// </summary>
        public UsbStorageDataInfo GetUsbDataStorageInfo(bool rescan)
        {
            if (!rescan && mLast != null) { return mLast; }
            UsbStorageDataInfo l_info = new UsbStorageDataInfo();
            string l_version = FindFirmwareVersion();
            l_info.firmwarefileFound = l_version != null;
            l_info.VersionTrimmedString = l_version ?? string.Empty;
            l_info.LicenseFilesFound = HasFiles(LICENSE_FOLDER, "*.lic");
            l_info.lbtFilesFound = HasFiles(LBT_FOLDER, "*.lbt");
            l_info.customLimitsFilesFound = HasFiles(CUSTOM_LIMIT_FOLDER, "*.lmt");
            mLast = l_info;
            return l_info;
        }

        private UsbStorageDataInfo mLast;
    }
}
