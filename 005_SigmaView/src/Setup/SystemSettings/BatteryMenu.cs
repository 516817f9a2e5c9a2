/*
 * Shows the battery capacity and a charging line taken from the unit's power status, which is read
 * again on every SetupBeforeShow. AutoRefreshDisplay hands SetupBeforeShow and this screen to
 * ViewUtility.AutoRefreshDisplayIfVisible, so periodic refreshes reuse the same read.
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
using Sigma.View.Base;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Battery screen: the battery's level and
    /// whether it is charging, as the unit reports them.
    /// </summary>
    public class BatteryMenu : PlainScreen, IViewAutoRefreshValueDisplay, IViewCommonSetupBeforeShow
    {
        private Label uiLabelLevel;
        private Label uiLabelCharging;

        public BatteryMenu()
            : base(LanguageKey.BATTERY)
        {
            // Both lines start empty and get their text only in SetupBeforeShow.
            uiLabelLevel = AddLine(string.Empty);
            uiLabelCharging = AddLine(string.Empty);
        }

        public void SetupBeforeShow()
        {
            PowerStatusManaged l_power = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.GetPowerStatus();
            uiLabelLevel.Text = GetString(LanguageKey.miscBatteryLevel) + ": " + l_power.BatteryCapacity + "%";
            // Charging is tested first, so a unit that is both charging and on mains shows
            // Charging. Mains without charging, and battery alone, each get their own text.
            if (l_power.IsCharging) { uiLabelCharging.Text = GetString(LanguageKey.CHARGING); }
            else if (l_power.IsAC_Connected) { uiLabelCharging.Text = GetString(LanguageKey.ON_MAINS_NOT_CHARGING); }
            else { uiLabelCharging.Text = GetString(LanguageKey.ON_BATTERY_NOT_CHARGING); }
        }

        public void AutoRefreshDisplay()
        {
            ViewUtility.AutoRefreshDisplayIfVisible(SetupBeforeShow, this);
        }
    }
}
