/*
 * Fixed flash paths of the unit's stored files: the settings files and label lists sit under
 * SIGMA_FOLDER on ResidentFlash2, while the calibration file and features folder sit on
 * ResidentFlash3, outside that folder.
 */
namespace Sigma.Model.Data
{
    /// <summary>
    /// Where the unit keeps its files.
    /// </summary>
    public static class SettingsFiles
    {
        public const string SIGMA_FOLDER = @"\ResidentFlash2\Sigma\";
        public const string SYSTEM_SETTINGS = SIGMA_FOLDER + "sysSettingGlobal.bin";
        public const string TEST_SETTINGS = SIGMA_FOLDER + "testSettingCu.bin";
        public const string LABEL_SETTINGS = SIGMA_FOLDER + "labelSetting.bin";
        public const string NETWORK_CREDENTIALS = SIGMA_FOLDER + "networkCredential.bin";
        public const string CUSTOM_FIBER_CABLES = SIGMA_FOLDER + "customFiberCables.bin";
        /// <summary>
        /// Ends in a backslash, so a list file name is appended directly.
        /// </summary>
        public const string LABEL_LIST_FOLDER = SIGMA_FOLDER + @"LabelLists\";
        public const string CALIBRATION_FILE = @"\ResidentFlash3\DeviceInfo\Calibration.dat";
        public const string FEATURES_FOLDER = @"\ResidentFlash3\Features\";
    }
}
