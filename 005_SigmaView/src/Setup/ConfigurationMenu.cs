/*
 * Builds the configuration screen's state buttons once, in the constructor, and chooses the first
 * group by the kind of unit found at boot. A unit that booted as neither fiber nor copper gets the
 * MPO group: cables, connectors, network limits, custom limit and modal bandwidth. Any other unit
 * gets the fiber cable and limits buttons. The remaining seven buttons follow, in the same order,
 * for every unit.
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

namespace Sigma.View.Setup
{
    /// <summary>
    /// Configuration screen: buttons to the fiber or MPO cable, connector and limit lists, the
    /// standard and network limits, link validation, the inspection probe settings and the custom
    /// fiber cable.
    /// </summary>
    public class ConfigurationMenu : PlainScreen
    {
        public ConfigurationMenu()
            : base(LanguageKey.CONFIGURATION)
        {
            // MPO is found by elimination, as anything not reported as fiber or copper at boot, so
            // a copper unit that reaches this screen also gets the fiber buttons.
            bool mpo = !IsUnit(UnitInfoOnBootUp.FiberBootup) && !IsUnit(UnitInfoOnBootUp.CopperBootUp);
            if (mpo)
            {
                AddStateButton(LanguageKey.MPO_CABLES, UIStates.TestLimitPrefListMpo);
                AddStateButton(LanguageKey.MPO_CONNECTORS, UIStates.MpoConnectorPrefList);
                AddStateButton(LanguageKey.MPO_NETWORK_LIMITS, UIStates.MpoLimitSelectionList);
                AddStateButton(LanguageKey.MPO_CUSTOM_LIMIT, UIStates.MpoCustomLimitMenu);
                AddStateButton(LanguageKey.MODAL_BANDWIDTH, UIStates.MpoRestoreFxStandardLimits);
            }
            else
            {
                AddStateButton(LanguageKey.FIBER_CABLES, UIStates.FiberCablelist);
                AddStateButton(LanguageKey.LIMITS, UIStates.TestLimitPrefListFx);
            }
            // These buttons are shared by both groups and come after them, so the unit-specific
            // lists are listed first.
            AddStateButton(LanguageKey.STANDARD_LIMITS, UIStates.RestoreCustomLimitsScreen);
            AddStateButton(LanguageKey.NETWORK_LIMITS, UIStates.FxNetworkLimitMenu);
            AddStateButton(LanguageKey.LINK_VALIDATION, UIStates.FxLinkValidationMenu);
            AddStateButton(LanguageKey.INSPECTION_PROBE_TITLE, UIStates.InspectionProbeSettings);
            AddStateButton(LanguageKey.CUSTOM_FIBER_CABLE, UIStates.SetupCustomFiberCable);
            AddStateButton(LanguageKey.CUSTOM_FIBER_CABLES, UIStates.SetupPrefListFiber_CustomFiberCable);
            AddStateButton(LanguageKey.CUSTOM_LIMITS, UIStates.CustomLimitScreen);
        }
    }
}
