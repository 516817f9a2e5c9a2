using System;
using System.Collections.Generic;
using System.IO;
using Sigma.Model.DataStorage;
using Sigma.Model.Utilities;

namespace Sigma.Model.Licensing.Product
{
    /// <summary>
    /// Licence files (\ResidentFlash3\Features\*.lic) and the firmware version check of the USB
    /// upgrade. A licence file is "FEATURE,SERIAL,EXPIRY(yyyy-MM-dd),KEY"; it is valid only for this
    /// unit's serial number, before its expiry, and with the key the licence issuer made for it.
    /// The issuer's key check is not part of this program and no key is made here, so
    /// KeyIsGenuine refuses every key and no licence file passes.
    /// </summary>
    public class LicensingOps
    {
        public bool Isprocessing { get; set; }

        private bool KeyIsGenuine(string feature, string serial, DateTime expiry, string key)
        {
            return false;
        }

        private bool IsValid(string path, out string details)
        {
            details = string.Empty;
            string[] l_f = File.ReadAllText(path).Trim().Split(',');
            if (l_f.Length != 4) { details = "Not a licence file"; return false; }
            DateTime l_expiry;
            if (!DateTime.TryParseExact(l_f[2].Trim(), "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out l_expiry))
            {
                details = "Bad expiry date";
                return false;
            }
            details = l_f[0].Trim() + ", unit " + l_f[1].Trim() + ", expires " + l_expiry.ToString("yyyy-MM-dd");
            if (l_f[1].Trim() != DalrovoPcKit.SimulatedUnit.Instance.SerialNumber) { details += " (other unit)"; return false; }
            if (DateTime.Today > l_expiry) { details += " (expired)"; return false; }
            if (!KeyIsGenuine(l_f[0].Trim(), l_f[1].Trim(), l_expiry, l_f[3].Trim())) { details += " (key not valid)"; return false; }
            return true;
        }

        /// <summary>
        /// Names of the licence files in folder that hold a licence in force.
        /// </summary>
        public List<string> GetValidLicfiles(string folder)
        {
            List<string> l_valid = new List<string>();
            List<string> l_files = FileHelper.GetFileList(folder, "*.lic", false, false);
            if (l_files == null) { return l_valid; }
            foreach (string l_name in l_files)
            {
                string l_details;
                if (IsValid(folder + l_name, out l_details)) { l_valid.Add(l_name); }
            }
            return l_valid;
        }

        public string GetLicFileDetails(string fileName, string folder)
        {
            string l_path = folder + fileName;
            if (!File.Exists(l_path)) { return string.Empty; }
            string l_details;
            IsValid(l_path, out l_details);
            return l_details;
        }

        /// <summary>
        /// Compares the firmware on the USB stick with the installed one: 1 newer (upgrade),
        /// 0 older (no downgrade), 2 the same (reinstall), -1 no firmware on the stick.
        /// </summary>
        public int Getdowngradecheckflag()
        {
            string l_usb = UsbStorage.FindFirmwareVersion();
            if (l_usb == null) { return -1; }
            Version l_new, l_old;
            if (!Version.TryParse(l_usb, out l_new) || !Version.TryParse(UsbStorage.GetInstalledVersion(), out l_old)) { return -1; }
            int l_cmp = l_new.CompareTo(l_old);
            return l_cmp > 0 ? 1 : (l_cmp < 0 ? 0 : 2);
        }
    }
}
