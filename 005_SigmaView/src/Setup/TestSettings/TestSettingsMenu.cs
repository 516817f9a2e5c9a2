/*
 * Builds the test settings menu from state buttons split into two groups that act as tabs. Local
 * units get a limits button on tab 0, and on tab 1 either the copper cable and connector buttons,
 * the fiber cable list, or, for any other unit, the MPO cable and connector buttons. The test
 * options button goes on tab 0 for every unit. ChangeTabIndex shows one group, hides the other and
 * sets the title to match.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Test Settings screen: buttons to the limit, cable and connector lists of the unit's kind and
    /// to the test options.
    /// </summary>
    public class TestSettingsMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public TestSettingsMenu()
            : base(LanguageKey.TEST_SETTINGS_TITLE)
        {
            if (IsLocal())
            {
                mTab0.Add(AddStateButton(LanguageKey.LIMITS, UIStates.TestLimitPrefListFx));
                if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
                {
                    mTab1.Add(AddStateButton(LanguageKey.CABLES, UIStates.CopperCablePrefList));
                    mTab1.Add(AddStateButton(LanguageKey.CONNECTORS, UIStates.CopperConnectorPrefList));
                }
                else if (IsUnit(UnitInfoOnBootUp.FiberBootup))
                {
                    mTab1.Add(AddStateButton(LanguageKey.FIBER_CABLES, UIStates.FiberCablelist));
                }
                else
                {
                    mTab1.Add(AddStateButton(LanguageKey.MPO_CABLES, UIStates.TestLimitPrefListMpo));
                    mTab1.Add(AddStateButton(LanguageKey.MPO_CONNECTORS, UIStates.MpoConnectorPrefList));
                }
            }
            mTab0.Add(AddStateButton(LanguageKey.TEST_OPTIONS_TITLE, UIStates.TestOptionMenu));
            ChangeTabIndex(0);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these lists already exist when
        /// the constructor adds buttons to them, even though they are declared below it.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.Button> mTab0 = new System.Collections.Generic.List<System.Windows.Forms.Button>();
        private System.Collections.Generic.List<System.Windows.Forms.Button> mTab1 = new System.Collections.Generic.List<System.Windows.Forms.Button>();

        /// <summary>
        /// Tab 0 holds the test settings, tab 1 the cable settings.
        /// </summary>
        public void ChangeTabIndex(int idx)
        {
            // Any index other than 0 gets tab 1's title, and an index other than 0 or 1 hides both
            // groups; ChangeTabIndex(2), for example, shows the CABLE title with every button
            // hidden.
            SetText(uiLabelTitle, idx == 0 ? LanguageKey.TEST_SETTINGS_TITLE : LanguageKey.CABLE);
            foreach (var b in mTab0) { b.Visible = idx == 0; }
            foreach (var b in mTab1) { b.Visible = idx == 1; }
        }

        public void AutoRefreshDisplay()
        {
        }
    }
}
