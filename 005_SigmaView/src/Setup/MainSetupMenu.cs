using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Setup screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class MainSetupMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public MainSetupMenu()
            : base("Setup")
        {
            bool local = IsLocal();
            if (local && IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton("Profile", UIStates.ProfileMenu); }
            if (local && !IsUnit(UnitInfoOnBootUp.CopperBootUp)) { AddStateButton("Configuration", UIStates.ConfigurationMenu); }
            AddStateButton("Test Settings", UIStates.TestMenu);
            AddStateButton("Cable", UIStates.CableMenu);
            AddStateButton("Test Options", UIStates.TestOptionMenu);
            if (local) { AddStateButton("Label Source", UIStates.LabelSourceMainMenu); }
            AddStateButton("Operators", UIStates.OperatorList_Sub);
            AddStateButton("Sites", UIStates.SiteOpList_Sub);
            AddStateButton("System Settings", UIStates.SystemSettingsList);
            uiButtonBack.Visible = false;
        }

        public void AutoRefreshDisplay()
        {
        }
    }
}
