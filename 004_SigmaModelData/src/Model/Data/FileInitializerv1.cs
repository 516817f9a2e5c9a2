/*
 * Runs at start to make sure the folders and files the rest of the model reads are there. It
 * creates only what is missing, so existing files are left as they are. Folders come first, then
 * the plain-text device file, the version file and the licence text. Last come the three settings
 * files, serialized from new default objects through ManagedSetting. A second call does no harm:
 * Directory.CreateDirectory accepts existing folders, and each file step is skipped once its file
 * exists.
 */
using System.IO;
using Sigma.Model.Utilities;

namespace Sigma.Model.Data
{
    public interface IFileInitializer
    {
        void GenerateInitializedFilesIfNeeded();
    }

    /// <summary>
    /// First start: makes the unit's folders and, where missing, its device file (a copper local
    /// unit), its software version, the licence agreement the EULA screen shows and its settings
    /// files with the factory defaults.
    /// </summary>
    public class FileInitializerv1 : IFileInitializer
    {
        /// <summary>
        /// A comma-separated device record, written only when no device file exists.
        /// </summary>
        public const string DEFAULT_DEVICE_CONFIG = "Tester,SN000001,1,Copper,Local,Dalrovo";
        public const string FIRST_VERSION = "1.0.0";
        public const string EULA_FILE = @"\ResidentFlash2\Sigma\Help\EULA_Log.txt";

        public void GenerateInitializedFilesIfNeeded()
        {
            Directory.CreateDirectory(SettingsFiles.SIGMA_FOLDER);
            Directory.CreateDirectory(TraceLoggerFactory.LOG_FOLDER);
            Directory.CreateDirectory(SettingsFiles.LABEL_LIST_FOLDER);
            Directory.CreateDirectory(SettingsFiles.FEATURES_FOLDER);
            Directory.CreateDirectory(OrioleUtility.TASK_FOLDER);
            WriteIfMissing(UnitInformation.DEVICE_CONFIG_FILE, DEFAULT_DEVICE_CONFIG);
            WriteIfMissing(DataStorage.UsbStorage.INSTALLED_VERSION_FILE, FIRST_VERSION);
            // The licence text comes from an embedded resource named EULA_Log.txt, and the stream
            // is read even when the file already exists.
            using (StreamReader l_eula = new StreamReader(typeof(FileInitializerv1).Assembly.GetManifestResourceStream("EULA_Log.txt")))
            {
                WriteIfMissing(EULA_FILE, l_eula.ReadToEnd());
            }
            // Each settings file is checked on its own, so a missing one gets its defaults without
            // the others being touched.
            if (!File.Exists(SettingsFiles.SYSTEM_SETTINGS)) { new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS).PushDataToMemoryAndFile(new SystemSettingsData()); }
            if (!File.Exists(SettingsFiles.TEST_SETTINGS)) { new ManagedSetting<ConsolidatedSettings>(SettingsFiles.TEST_SETTINGS).PushDataToMemoryAndFile(new ConsolidatedSettings()); }
            if (!File.Exists(SettingsFiles.LABEL_SETTINGS)) { new ManagedSetting<LabelSettingsData>(SettingsFiles.LABEL_SETTINGS).PushDataToMemoryAndFile(new LabelSettingsData()); }
        }

        private static void WriteIfMissing(string path, string text)
        {
            if (File.Exists(path)) { return; }
            // The parent folder is made first because some targets, such as the Help folder of
            // EULA_FILE, are not among the folders made above.
            FileHelper.CreateFolderOfFile(path);
            File.WriteAllText(path, text);
        }
    }
}
