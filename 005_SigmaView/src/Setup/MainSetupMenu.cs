using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;
using Sigma.View.Skins;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Setup screen, in its plainest working form (see PlainScreen); its texts follow the unit's
    /// language.
    /// </summary>
    public class MainSetupMenu : PlainScreen, IViewAutoRefreshValueDisplay, IChangeThemeDynamic
    {
        private Dictionary<Button, LanguageKey> mButtonTexts = new Dictionary<Button, LanguageKey>();

        public MainSetupMenu()
            : base("Setup")
        {
            bool local = IsLocal();
            if (local && IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton(LanguageKey.PROFILE, UIStates.ProfileMenu); }
            if (local && !IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton(LanguageKey.CONFIGURATION, UIStates.ConfigurationMenu); }
            AddStateButton(LanguageKey.TEST_SETTINGS, UIStates.TestMenu);
            AddStateButton(LanguageKey.CABLE, UIStates.CableMenu);
            AddStateButton(LanguageKey.TEST_OPTIONS, UIStates.TestOptionMenu);
            if (local) { AddStateButton(LanguageKey.LABEL_SOURCE, UIStates.LabelSourceMainMenu); }
            AddStateButton(LanguageKey.OPERATORS, UIStates.OperatorList_Sub);
            AddStateButton(LanguageKey.HATV_List_Title_Site, UIStates.SiteOpList_Sub);
            AddStateButton(LanguageKey.SYSTEM_SETTINGS, UIStates.SystemSettingsList);
            uiButtonBack.Visible = false;
        }

        private void AddStateButton(LanguageKey text, UIStates state)
        {
            mButtonTexts[AddStateButton(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(text), state)] = text;
        }

        public void AutoRefreshDisplay()
        {
        }

        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            ThemeManager.applyWinFormLabelHeaderTheme(uiLabelTitle, false);
            uiLabelTitle.Text = langMgr.GetString(LanguageKey.SETUP);
            foreach (KeyValuePair<Button, LanguageKey> l_pair in mButtonTexts)
            {
                l_pair.Key.Font = ThemeManager.GetFont(FontTypeSizeE.Pt9);
                l_pair.Key.Text = langMgr.GetString(l_pair.Value);
            }
        }
    }
}
