/*
 * Reads the device file into a UnitInfoData and caches it, so later queries reuse the parsed
 * fields. GetStringData splits the file into trimmed comma fields, GetUnitInfoFromFile maps them
 * by position onto defaults, and GetUnitInfoData, IsLocal and UnitTypeOnBootUp all go through the
 * cache.
 */
using System;
using System.IO;

namespace Sigma.Model.Data
{
    /// <summary>
    /// The unit as its device file describes it: \ResidentFlash3\DeviceInfo\DeviceConfig.dat, one
    /// line "model,serial,splash screen,Copper|Fiber,Local|Remote,Dalrovo|Evtara".
    /// </summary>
    public class UnitInfoData
    {
        public string Model = string.Empty;
        public string SerialNumber = string.Empty;
        public int SplashScreenType;
        public UnitInfoOnBootUp UnitTypeOnBootUp = UnitInfoOnBootUp.CopperBootUp;
        /// <summary>
        /// The defaults stand when the file is short or missing: a unit is local unless its file
        /// says Remote.
        /// </summary>
        public bool Local = true;
        public string Platform = "Dalrovo";

        public bool IsLocal() { return Local; }
        /// <summary>
        /// Both checks ignore case, so a Platform that matches neither name makes both return
        /// false.
        /// </summary>
        public bool IsDalrovo() { return string.Equals(Platform, "Dalrovo", StringComparison.OrdinalIgnoreCase); }
        public bool IsEvtara() { return string.Equals(Platform, "Evtara", StringComparison.OrdinalIgnoreCase); }
    }

    public class UnitInformation
    {
        public const string DEVICE_CONFIG_FILE = @"\ResidentFlash3\DeviceInfo\DeviceConfig.dat";

        private UnitInfoData mData;

        /// <summary>
        /// The comma-separated fields of a device file, trimmed; none when it is missing.
        /// </summary>
        public string[] GetStringData(string path)
        {
            if (!File.Exists(path)) { return new string[0]; }
            // An empty file still gives one empty field, so Model becomes empty and every other
            // field keeps its default.
            string[] l_fields = File.ReadAllText(path).Trim().Split(',');
            for (int i = 0; i < l_fields.Length; i++) { l_fields[i] = l_fields[i].Trim(); }
            return l_fields;
        }

        public UnitInfoData GetUnitInfoFromFile()
        {
            string[] l_f = GetStringData(DEVICE_CONFIG_FILE);
            UnitInfoData l_data = new UnitInfoData();
            if (l_f.Length > 0) { l_data.Model = l_f[0]; }
            if (l_f.Length > 1) { l_data.SerialNumber = l_f[1]; }
            // A non-numeric splash field leaves SplashScreenType at 0, since TryParse writes 0 on
            // failure.
            if (l_f.Length > 2) { int.TryParse(l_f[2], out l_data.SplashScreenType); }
            if (l_f.Length > 3 && string.Equals(l_f[3], "Fiber", StringComparison.OrdinalIgnoreCase)) { l_data.UnitTypeOnBootUp = UnitInfoOnBootUp.FiberBootup; }
            if (l_f.Length > 3 && string.Equals(l_f[3], "MPO", StringComparison.OrdinalIgnoreCase)) { l_data.UnitTypeOnBootUp = UnitInfoOnBootUp.COPPER_ONLY; }
            // Example: "M1,S1,2,Fiber,Remote" gives splash 2, fiber boot and Local false; any
            // other fifth field, even an empty one, keeps the unit local.
            if (l_f.Length > 4) { l_data.Local = !string.Equals(l_f[4], "Remote", StringComparison.OrdinalIgnoreCase); }
            if (l_f.Length > 5 && l_f[5].Length != 0) { l_data.Platform = l_f[5]; }
            // Caching the result stops GetUnitInfoData from rereading the file; calling this
            // method again rereads the file and replaces the cache.
            mData = l_data;
            return l_data;
        }

        public UnitInfoData GetUnitInfoData()
        {
            return mData ?? GetUnitInfoFromFile();
        }

        public bool IsLocal()
        {
            return GetUnitInfoData().IsLocal();
        }

        public UnitInfoOnBootUp UnitTypeOnBootUp
        {
            get { return GetUnitInfoData().UnitTypeOnBootUp; }
        }
    }
}
