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
            bool mpo = !IsUnit(UnitInfoOnBootUp.FiberBootup) && !IsUnit(UnitInfoOnBootUp.CopperBootUp);
            if (mpo)
            {
                AddStateButton("MPO Cables", UIStates.TestLimitPrefListMpo);
                AddStateButton("MPO Connectors", UIStates.MpoConnectorPrefList);
                AddStateButton("MPO Network Limits", UIStates.MpoLimitSelectionList);
                AddStateButton("MPO Custom Limit", UIStates.MpoCustomLimitMenu);
                AddStateButton("Modal Bandwidth", UIStates.MpoRestoreFxStandardLimits);
            }
            else
            {
                AddStateButton("Fiber Cables", UIStates.FiberCablelist);
                AddStateButton("Limits", UIStates.TestLimitPrefListFx);
            }
            AddStateButton("Standard Limits", UIStates.RestoreCustomLimitsScreen);
            AddStateButton("Network Limits", UIStates.FxNetworkLimitMenu);
            AddStateButton("Link Validation", UIStates.FxLinkValidationMenu);
            AddStateButton("Inspection Probe", UIStates.InspectionProbeSettings);
            AddStateButton("Custom Fiber Cable", UIStates.SetupCustomFiberCable);
            AddStateButton("Custom Fiber Cables", UIStates.SetupPrefListFiber_CustomFiberCable);
            AddStateButton("Custom Limits", UIStates.CustomLimitScreen);
        }
    }
}
