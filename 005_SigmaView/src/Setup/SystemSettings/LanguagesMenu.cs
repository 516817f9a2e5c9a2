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
    /// Languages screen: a button a language; the one tapped becomes the unit's language.
    /// </summary>
    public class LanguagesMenu : PlainScreen
    {
        public LanguagesMenu()
            : base(LanguageKey.LANGUAGES)
        {
            foreach (LanguageID l_lang in Enum.GetValues(typeof(LanguageID)))
            {
                Button b = AddButton(Sigma.Model.Localization.LanguageDictionary.GetCurrentStringLanguageFromLanguageIdEnum(l_lang));
                b.Tag = l_lang;
                b.Click += new System.EventHandler(this.languageButton_Click);
            }
        }

        /// <summary>
        /// A tap on a language keeps it in the system settings and switches the screens to it.
        /// </summary>
        private void languageButton_Click(object sender, EventArgs e)
        {
            LanguageID lang = (LanguageID)((Button)sender).Tag;
            SystemSettingsData l_data = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            l_data.currentLanguage = lang;
            mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(l_data);
            mAbstractActionController.ControllerFacade.LanguageChange.ChangeLanguage(lang, true, true);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
