/*
 * Offers three wiring choices, each a name paired by index with an eight-pin wire map, and marks
 * the one equal to the expected wire map in the copper test settings. Picking a choice copies its
 * map into the settings, saves them to memory and file, and rebuilds the buttons through
 * SetupBeforeShow so the mark moves. The two static arrays must keep the same length and order.
 */
using System;
using System.Globalization;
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
    /// Crossover Configuration screen: the wiring
    /// the copper autotest expects, straight through or one of the crossovers, the one in use
    /// marked.
    /// </summary>
    public class CrossOverConfigMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        public static readonly LanguageKey[] CONFIG_NAMES = { LanguageKey.STRAIGHT, LanguageKey.CROSSOVER_10_100, LanguageKey.CROSSOVER_GIGABIT };
        /// <summary>
        /// Each row lists eight pin numbers in position order. Row 0 is straight 1 to 8, row 1
        /// exchanges pins 1,2 with 3,6, and row 2 also exchanges 4,5 with 7,8.
        /// </summary>
        public static readonly int[][] CONFIG_WIREMAPS =
        {
            new int[] { 1, 2, 3, 4, 5, 6, 7, 8 },
            new int[] { 3, 6, 1, 4, 5, 2, 7, 8 },
            new int[] { 3, 6, 1, 7, 8, 2, 4, 5 },
        };

        public CrossOverConfigMenu()
            : base(LanguageKey.CROSSOVER_CONFIGURATION)
        {
        }

        public void SetupBeforeShow()
        {
            // Cleared first because every show and every pick rebuilds all the buttons; without
            // this they would pile up.
            uiPanelBody.Controls.Clear();
            int[] current = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsCu.ExpectedWiremap;
            for (int i = 0; i < CONFIG_NAMES.Length; i++)
            {
                // Compared as joined text, so only the same eight values in the same order match;
                // a map that matches no row leaves every button unmarked.
                bool on = string.Join(",", CONFIG_WIREMAPS[i]) == string.Join(",", current);
                Button b = AddButton((on ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + GetString(CONFIG_NAMES[i]));
                b.Tag = i;
                b.Click += new System.EventHandler(this.uiButtonConfig_Click);
            }
        }

        private void uiButtonConfig_Click(object sender, EventArgs e)
        {
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            // Cloned so the settings get their own array, and a later change to the settings array
            // cannot alter the shared static row.
            s.TestSettingsCu.ExpectedWiremap = (int[])CONFIG_WIREMAPS[(int)((Button)sender).Tag].Clone();
            mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(s);
            SetupBeforeShow();
        }
    }
}
