/*
 * Builds the tools menu once, in the constructor: first a ToolButtonsPanel whose factory supplies
 * the unit's tool buttons, then state buttons for screens that panel lacks. Most fallback buttons
 * are added only when the factory's ToolButtons has no entry for the matching tool, which keeps a
 * screen from getting two buttons. The network buttons depend on IsLocal, and the developer menu
 * on a build constant. The factory's buttons are not the screen's own, so a language change
 * relabels them separately.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Tools screen: the unit's tool buttons and buttons to the tools they do not hold.
    /// </summary>
    public class ToolsMenu : PlainScreen
    {
        private ToolButtonsPanel mTools;

        public ToolsMenu()
            : base(LanguageKey.TOOLS)
        {
            // Read once; the network buttons below are added only when it is true.
            bool local = IsLocal();
            // The unit type's tool buttons, then the screens they do not lead to.
            ToolButtonsPanel tools = new ToolButtonsPanel(mAbstractActionController, ThemeManager);
            mTools = tools;
            uiPanelBody.Controls.Add(tools);
            // Copper units, fiber units and every other unit type each get their own set of
            // fallback buttons.
            if (IsUnit(UnitInfoOnBootUp.CopperBootUp))
            {
                // The copper reference page measures as the factory's Set Reference does; it is
                // offered where the factory has none. On a fiber unit the page also shows the
                // reference configuration.
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_Set_Reference)) { AddStateButton(LanguageKey.SET_REFERENCE_PAGE, UIStates.ToolsSetRefMenu); }
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_LearnNVP)) { AddStateButton(LanguageKey.LEARN_NVP, UIStates.ToolsLearnNvp); }
            }
            else if (IsUnit(UnitInfoOnBootUp.FiberBootup))
            {
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Fiber_Set_Reference)) { AddStateButton(LanguageKey.SET_REFERENCE_PAGE, UIStates.ToolsSetRefMenu); }
                // Fiber units always get the power meter reading and MPO power meter screens.
                AddStateButton(LanguageKey.POWER_METER_READING, UIStates.ToolsFiberPowerMeterReading);
                AddStateButton(LanguageKey.MPO_POWER_METER, UIStates.MpoPowermeterMainMenu);
            }
            else
            {
                // Any unit that is neither copper nor fiber gets the MPO light source and channel
                // screens unconditionally.
                AddStateButton(LanguageKey.MPO_LIGHT_SOURCE, UIStates.MpoSetRefMainMenu);
                AddStateButton(LanguageKey.MPO_CHANNEL, UIStates.ToolsMpoLigthSourceChannelSelector);
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.MPO_Set_Reference)) { AddStateButton(LanguageKey.MPO_SET_REFERENCE, UIStates.MpoSetRefMenu); }
                if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.MPO_Fiber_Map)) { AddStateButton(LanguageKey.MPO_FIBER_MAP, UIStates.MpoMapMainMenu); }
            }
            // Offered on every unit type whose factory has no tone generator button.
            if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.ToneGenerator)) { AddStateButton(LanguageKey.TONE_GENERATOR, UIStates.ToolsToneGenerator); }
            if (local)
            {
                AddStateButton(LanguageKey.WIFI, UIStates.ToolsWirelessNetwork);
                // When this unit info check holds, file transfer is added only if the factory has
                // no cloud button; otherwise ad-hoc Wi-Fi is added instead.
                if (mAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    if (!tools.Factory.ToolButtons.ContainsKey(ToolButtonE.Cloud)) { AddStateButton(LanguageKey.NETWORK_FILE_TRANSFER, UIStates.ToolsFileTransferNetwork); }
                }
                else
                {
                    AddStateButton(LanguageKey.WIFI_AD_HOC, UIStates.ToolsWirelessNetworkAdHoc);
                }
                AddStateButton(LanguageKey.BLUETOOTH, UIStates.ToolsBluetooth);
            }
            if (GlobalConstants.BOOL_DEVELOPER_VERSION) { AddStateButton(LanguageKey.DEVELOPER, UIStates.DeveloperMenu); }
            // This screen shows no back button.
            uiButtonBack.Visible = false;
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            base.ChangeFontAndDisplayText(langMgr);
            // The factory buttons are relabelled here because the panel holds them, not this
            // screen's own button list.
            foreach (ABaseToolButton l_button in mTools.Factory.ToolButtons.Values)
            {
                l_button.ChangeDisplayText();
            }
        }
    }
}
