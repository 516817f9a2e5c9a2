/*
 * Builds the top setup screen's state buttons once, in the constructor; some depend on IsLocal()
 * and on whether the unit booted as copper. A local copper unit gets Profile, a local non-copper
 * unit gets Configuration, and only a local unit gets Label Source; the rest appear for all units.
 * The back button is hidden. On a language change, the title header theme and a 9 pt font are
 * applied to every body control before the base class runs.
 */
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
    /// Setup screen; its texts follow the unit's
    /// language.
    /// </summary>
    public class MainSetupMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public MainSetupMenu()
            : base(LanguageKey.SETUP)
        {
            bool local = IsLocal();
            // The two checks exclude each other, so a local unit gets exactly one of Profile or
            // Configuration and a non-local unit gets neither.
            if (local && IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton(LanguageKey.PROFILE, UIStates.ProfileMenu); }
            if (local && !IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton(LanguageKey.CONFIGURATION, UIStates.ConfigurationMenu); }
            AddStateButton(LanguageKey.TEST_SETTINGS, UIStates.TestMenu);
            AddStateButton(LanguageKey.CABLE, UIStates.CableMenu);
            AddStateButton(LanguageKey.TEST_OPTIONS, UIStates.TestOptionMenu);
            if (local) { AddStateButton(LanguageKey.LABEL_SOURCE, UIStates.LabelSourceMainMenu); }
            AddStateButton(LanguageKey.OPERATORS, UIStates.OperatorList_Sub);
            AddStateButton(LanguageKey.HATV_List_Title_Site, UIStates.SiteOpList_Sub);
            AddStateButton(LanguageKey.SYSTEM_SETTINGS, UIStates.SystemSettingsList);
            // Hidden, so this screen offers no step back.
            uiButtonBack.Visible = false;
        }

        public void AutoRefreshDisplay()
        {
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            ThemeManager.applyWinFormLabelHeaderTheme(uiLabelTitle, false);
            // Loops over every control in the body, not only the buttons.
            foreach (Control l_button in uiPanelBody.Controls)
            {
                l_button.Font = ThemeManager.GetFont(FontTypeSizeE.Pt9);
            }
            base.ChangeFontAndDisplayText(langMgr);
        }
    }
}
