using System.IO;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Mediator;
using Sigma.Model.Utilities;

namespace Sigma.Model
{
    public static class Factory_RestoreFactorySettings
    {
        public static class DefaultFactorySetting
        {
            public const string LAST_RUN_VERSION_FILE = @"\ResidentFlash2\Sigma\LastRunVersion.txt";

            /// <summary>
            /// First start after a firmware upgrade: the test settings, whose layout follows the
            /// firmware, are deleted and come back as defaults; the system settings stay.
            /// </summary>
            public static void DeletionsIfFirstUpgrade()
            {
                string l_installed = UsbStorage.GetInstalledVersion();
                string l_lastRun = File.Exists(LAST_RUN_VERSION_FILE) ? File.ReadAllText(LAST_RUN_VERSION_FILE).Trim() : null;
                if (l_lastRun == l_installed) { return; }
                if (l_lastRun != null) { FileHelper.DeleteUnconditional(SettingsFiles.TEST_SETTINGS); }
                FileHelper.CreateFolderOfFile(LAST_RUN_VERSION_FILE);
                File.WriteAllText(LAST_RUN_VERSION_FILE, l_installed);
            }

            /// <summary>
            /// Every setting back to its factory value: system (the EULA once accepted stays
            /// accepted), test, labelling, Wi-Fi and the custom fiber cables. Saved results stay.
            /// </summary>
            public static void RestoreFactorySettings(ABaseModelMediatorFacade model)
            {
                SystemSettingsData l_sys = new SystemSettingsData();
                l_sys.ShowEula = model.ManagedSystemSetting.FetchData().ShowEula;
                model.ManagedSystemSetting.PushDataToMemoryAndFile(l_sys);
                model.ManagedTestSetting.PushDataToMemoryAndFile(new ConsolidatedSettings());
                model.LabelSettingData.PushDataToMemoryAndFile(new LabelSettingsData());
                model.NetworkViewMind.NetworkSetup.removeNetworks();
                ((CustomFiberCableManager)model.CustomFiberCableManager).DeleteAllDataAndResetDefaultList();
                model.LanguageMgrController.ChangeLanguage(l_sys.currentLanguage);
                model.SystemSettingsOps.SetSleepAndAutoPowerOff();
            }
        }
    }
}
