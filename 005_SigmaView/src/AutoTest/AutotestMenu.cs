/*
 * Fills the Autotest menu once, at construction, with buttons that switch to other UI states.
 * Which buttons appear depends on the kind of unit booted and on IsLocal. A copper unit gets
 * Status, Wiremap and Length and Delay, plus charts, chart options, resistance and locator when
 * local. Any other unit gets fiber and MPO screens: MPO Test Type unless it is a fiber unit, the
 * loss result on a fiber unit or when local, power meter and network limit when local, and MPO
 * loss and map only when both local and not a fiber unit.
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

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Autotest screen: buttons to the screens of the held result, those of the unit's kind.
    /// </summary>
    public class AutotestMenu : PlainScreen, IViewCommonProcessBeforeHideTouchLensInput
    {
        public AutotestMenu()
            : base(LanguageKey.AUTOTEST)
        {
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                AddStateButton(LanguageKey.STATUS, UIStates.AutoTestStatus);
                AddStateButton(LanguageKey.WIREMAP, UIStates.WirMapDetailsMenu);
                AddStateButton(LanguageKey.LENGTH_AND_DELAY, UIStates.AutoTestLenAndNvpMenu);
                if (IsLocal())
                {
                    AddStateButton(LanguageKey.CHARTS, UIStates.AutoTestCharts);
                    AddStateButton(LanguageKey.CHART_OPTIONS, UIStates.FilterMenu);
                    AddStateButton(LanguageKey.RESISTANCE, UIStates.AutoTestResMenu);
                    AddStateButton(LanguageKey.LOCATOR, UIStates.LocatorTone);
                }
            }
            else
            {
                // The fiber reference screen opens from Tools > Set Reference, once measured.
                if (!IsUnit(UnitInfoOnBootUp.FiberBootup)) { AddStateButton(LanguageKey.MPO_TEST_TYPE, UIStates.AutoTestMpoFiberTestType); }
                // A fiber unit shows the loss result whether or not it is local. Other non-copper
                // units show it only when local.
                if (IsUnit(UnitInfoOnBootUp.FiberBootup) || IsLocal()) { AddStateButton(LanguageKey.LOSS_RESULT, UIStates.AutoTestFiberPassFail); }
                if (IsLocal())
                {
                    AddStateButton(LanguageKey.POWER_METER_LOSS, UIStates.AutoTestFiberPowerMeterLossResult);
                    AddStateButton(LanguageKey.NETWORK_LIMIT, UIStates.AutoTestFiberNetworkLimit);
                }
                // The MPO loss and map screens need both conditions to hold.
                if (IsLocal() && !IsUnit(UnitInfoOnBootUp.FiberBootup))
                {
                    AddStateButton(LanguageKey.MPO_LOSS, UIStates.AutoTestMpoLossType);
                    AddStateButton(LanguageKey.MPO_MAP, UIStates.AutoTestMpoMap);
                }
            }
        }

        /// <summary>
        /// Empty, because nothing needs doing before the touch input hides.
        /// </summary>
        public void ProcessBeforeHideTouchLenInput()
        {
        }
    }
}
