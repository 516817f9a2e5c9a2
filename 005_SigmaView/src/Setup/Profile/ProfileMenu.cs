using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup.Profile
{
    /// <summary>
    /// Profile screen: buttons to the cable, connector, limit and NVP lists, the custom cable and
    /// connector screens and lists, the crossover configuration and the custom limits.
    /// </summary>
    public class ProfileMenu : PlainScreen
    {
        public ProfileMenu()
            : base(LanguageKey.PROFILE)
        {
            AddStateButton(LanguageKey.CABLES, UIStates.CopperCablePrefList);
            AddStateButton(LanguageKey.CONNECTORS, UIStates.CopperConnectorPrefList);
            AddStateButton(LanguageKey.LIMITS, UIStates.TestLimitPrefListFx);
            AddStateButton(LanguageKey.NVP, UIStates.NvpList);
            AddStateButton(LanguageKey.CUSTOM_CABLE, UIStates.SetupCustomCopperCable);
            AddStateButton(LanguageKey.CUSTOM_CONNECTOR, UIStates.SetupCustomCopperConnector);
            AddStateButton(LanguageKey.CUSTOM_CABLES, UIStates.SetupPrefList_CustomCopperCable);
            AddStateButton(LanguageKey.CUSTOM_CONNECTORS, UIStates.SetupPrefList_CustomCopperConnector);
            AddStateButton(LanguageKey.CROSSOVER_CONFIGURATION, UIStates.SetupCrossOverConfiguration);
            AddStateButton(LanguageKey.CUSTOM_LIMITS, UIStates.CustomLimitScreen);
        }
    }
}
