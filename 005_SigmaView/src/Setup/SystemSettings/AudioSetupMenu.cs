using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Audio screen: switches the unit's sound on
    /// and off (kept in the system settings; the unit sounds the end of a test while it is on).
    /// </summary>
    public class AudioSetupMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Button uiButtonSound;

        public AudioSetupMenu()
            : base(LanguageKey.deviceAudio)
        {
            uiButtonSound = AddButton(string.Empty);
            uiButtonSound.Click += new System.EventHandler(this.uiButtonSound_Click);
        }

        public void SetupBeforeShow()
        {
            bool l_on = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().AudioEnabled;
            uiButtonSound.Text = GetString(LanguageKey.headerSound) + ": " + GetString(l_on ? LanguageKey.ON : LanguageKey.OFF);
        }

        private void uiButtonSound_Click(object sender, EventArgs e)
        {
            SystemSettingsData l_data = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            l_data.AudioEnabled = !l_data.AudioEnabled;
            mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(l_data);
            SetupBeforeShow();
        }
    }
}
