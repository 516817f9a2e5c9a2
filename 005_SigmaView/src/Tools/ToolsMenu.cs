using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Tools screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsMenu : PlainScreen
    {
        public ToolsMenu()
            : base("Tools")
        {
            bool local = IsLocal();
            // The unit type's tool buttons, then the screens they do not lead to.
            ToolButtonsPanel tools = new ToolButtonsPanel(mAbstractActionController, ThemeManager);
            uiPanelBody.Controls.Add(tools);
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                // The copper reference page measures as the factory's Set Reference does; it is
                // offered where the factory has none. On a fiber unit the page also shows the
                // reference configuration.
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_Set_Reference)) { AddStateButton("Set Reference", UIStates.ToolsSetRefMenu); }
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_LearnNVP)) { AddStateButton("Learn NVP", UIStates.ToolsLearnNvp); }
            }
            else if (IsUnit(UnitInfoOnBootUp.FiberBootup))
            {
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Fiber_Set_Reference)) { AddStateButton("Set Reference", UIStates.ToolsSetRefMenu); }
                AddStateButton("Power Meter Reading", UIStates.ToolsFiberPowerMeterReading);
                AddStateButton("MPO Power Meter", UIStates.MpoPowermeterMainMenu);
            }
            else
            {
                AddStateButton("MPO Light Source", UIStates.MpoSetRefMainMenu);
                AddStateButton("MPO Channel", UIStates.ToolsMpoLigthSourceChannelSelector);
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.MPO_Set_Reference)) { AddStateButton("MPO Set Reference", UIStates.MpoSetRefMenu); }
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.MPO_Fiber_Map)) { AddStateButton("MPO Fiber Map", UIStates.MpoMapMainMenu); }
            }
            if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.ToneGenerator)) { AddStateButton("Tone Generator", UIStates.ToolsToneGenerator); }
            if (local)
            {
                AddStateButton("Wi-Fi", UIStates.ToolsWirelessNetwork);
                if (mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Cloud)) { AddStateButton("Network File Transfer", UIStates.ToolsFileTransferNetwork); }
                }
                else
                {
                    AddStateButton("Wi-Fi Ad Hoc", UIStates.ToolsWirelessNetworkAdHoc);
                }
                AddStateButton("Bluetooth", UIStates.ToolsBluetooth);
            }
            if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Upgrade)) { AddStateButton("Upgrade", UIStates.ToolsUpgrade); }
            if (GlobalConstants.BOOL_DEVELOPER_VERSION) { AddStateButton("Developer", UIStates.DeveloperMenu); }
            uiButtonBack.Visible = false;
        }
    }
}
