using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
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

            // The tools of the unit type, each running its tool (CopperToolsMenuButtonFactory,
            // FiberToolsMenuButtonFactory, MPOToolsMenuButtonFactory).
            ABaseToolButton.SetControllerAndTheme(mAbstractActionController, ThemeManager);
            ABaseToolsButtonFactory.SetAbstractGenericActionController(mAbstractActionController);
            ABaseToolsButtonFactory factory;
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp)) { factory = new CopperToolsMenuButtonFactory(); }
            else if (IsUnit(UnitInfoOnBootUp.FiberBootup)) { factory = new FiberToolsMenuButtonFactory(); }
            else { factory = new MPOToolsMenuButtonFactory(); }
            factory.CreateToolButtons();
            Resco.UIElements.Controls.UIElementPanelControl tools = new Resco.UIElements.Controls.UIElementPanelControl();
            tools.Size = new System.Drawing.Size(250, factory.ToolButtons.Count * 40);
            tools.BackColor = BackColor;
            int y = 0;
            foreach (ABaseToolButton b in factory.ToolButtons.Values)
            {
                b.Button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, y, 0, 0, 250, 36);
                ThemeManager.applyUILabelRegularTheme(b.Button);
                tools.Children.Add(b.Button);
                y += 40;
            }
            uiPanelBody.Controls.Add(tools);
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                AddStateButton("Set Reference", UIStates.ToolsSetRefMenu);
                AddStateButton("Learn NVP", UIStates.ToolsLearnNvp);
            }
            else if (IsUnit(UnitInfoOnBootUp.FiberBootup))
            {
                AddStateButton("Set Reference", UIStates.ToolsSetRefMenu);
                AddStateButton("Power Meter", UIStates.ToolsFiberPowerMeterMain);
                AddStateButton("Power Meter Reading", UIStates.ToolsFiberPowerMeterReading);
                AddStateButton("Light Source", UIStates.ToolsFiberLightSource);
                AddStateButton("Inspection Probe", UIStates.ToolsInspectionProbeMain);
                AddStateButton("MPO Power Meter", UIStates.MpoPowermeterMainMenu);
            }
            else
            {
                AddStateButton("MPO Light Source", UIStates.MpoSetRefMainMenu);
                AddStateButton("MPO Channel", UIStates.ToolsMpoLigthSourceChannelSelector);
                AddStateButton("MPO Set Reference", UIStates.MpoSetRefMenu);
                AddStateButton("MPO Fiber Map", UIStates.MpoMapMainMenu);
                AddStateButton("MPO Power Meter", UIStates.MpoPowermeterMainMenu);
                AddStateButton("Inspection Probe", UIStates.ToolsInspectionProbeMain);
            }
            AddStateButton("Tone Generator", UIStates.ToolsToneGenerator);
            if (local)
            {
                AddStateButton("Wi-Fi", UIStates.ToolsWirelessNetwork);
                if (mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    AddStateButton("Network File Transfer", UIStates.ToolsFileTransferNetwork);
                }
                else
                {
                    AddStateButton("Wi-Fi Ad Hoc", UIStates.ToolsWirelessNetworkAdHoc);
                }
                AddStateButton("Bluetooth", UIStates.ToolsBluetooth);
            }
            AddStateButton("Upgrade", UIStates.ToolsUpgrade);
            if (GlobalConstants.BOOL_DEVELOPER_VERSION) { AddStateButton("Developer", UIStates.DeveloperMenu); }
            AddStateButton("About", UIStates.AboutUs);
            uiButtonBack.Visible = false;
        }
    }
}
