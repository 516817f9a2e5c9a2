using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup.Profile
{
    /// <summary>
    /// Profile screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ProfileMenu : PlainScreen
    {
        public ProfileMenu()
            : base("Profile")
        {
            AddStateButton("Cables", UIStates.CopperCablePrefList);
            AddStateButton("Connectors", UIStates.CopperConnectorPrefList);
            AddStateButton("Limits", UIStates.TestLimitPrefListFx);
            AddStateButton("NVP", UIStates.NvpList);
            AddStateButton("Custom Cable", UIStates.SetupCustomCopperCable);
            AddStateButton("Custom Connector", UIStates.SetupCustomCopperConnector);
            AddStateButton("Custom Cables", UIStates.SetupPrefList_CustomCopperCable);
            AddStateButton("Custom Connectors", UIStates.SetupPrefList_CustomCopperConnector);
            AddStateButton("Crossover Configuration", UIStates.SetupCrossOverConfiguration);
            AddStateButton("Custom Limits", UIStates.CustomLimitScreen);
        }
    }
}
