/*
 * Defines the fiber and MPO tool-menu entries, a few entries shared with other menus (tone
 * generator, Wi-Fi, cloud, Bluetooth, upgrade), and the fiber and MPO factories. As in the copper
 * menu, each button sets its caption and icon in protConfigToolButton and acts in Button_Click
 * through mAbstractActionController. Fiber clicks usually switch the test view type first, then
 * check the attached probe through ProbeWrapper, and either enter a tool state or show an OK
 * message. Each factory fills a fresh ToolButtonE-keyed dictionary, and the IsLocal flag and the
 * unit's IsDalrovo report decide which entries appear.
 */
using Sigma.Model.Data;
using Sigma.Model;
using Sigma.View.Skins;
using Sigma.Model.DataStorage;
using Sigma.Model.Localization;
using Sigma.Model.DalrovoModel;
using Sigma.View.CommonDialogs;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.DataStorage.GUIDParameters;
using System.Collections.Generic;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Power meter entry; its caption lookup passes true as the second argument, as do the light
    /// source and inspection probe captions.
    /// </summary>
    class FiberPowerMeterButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.POWER_METER, true);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.PowerMeter);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // Switches to the FIBER test type before the probe check, so the type changes even
            // when the click ends in the not-available message.
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER);

            if (mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsFiberProbe())
            {
                // Only on a fiber probe: the label step SetToNoneLabelIfLbt runs before the power
                // meter view is entered; the light source button has no such step.
                mAbstractActionController.ModelMediatorFacade.LabelUiOps.SetToNoneLabelIfLbt();
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_FIBER_POWER_METER_VIEW);
            }
            else
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.POWER_METER_NOT_AVAILABLE));
            }

        }
    }

    /// <summary>
    /// Light source entry with the same type switch and fiber-probe gate as the power meter; it
    /// goes to the light source view, and when the gate fails it shows the
    /// power-meter-not-available text.
    /// </summary>
    class FiberLightSourceButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LIGHT_SOURCE, true);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.LightSource);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER);

            if (mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsFiberProbe())
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_FIBER_LIGHT_SOURCE_VIEW);
            }
            else
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.POWER_METER_NOT_AVAILABLE));
            }
        }
    }

    class FiberInspectionProbeButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.INSPECTION_PROBE, true);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.FiberScope);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // No probe check here: the test type becomes FIBER_INSPECTION_PROBE and the inspection
            // view opens for any probe.
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER_INSPECTION_PROBE);
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_FIBER_INSPECTION_PROBE_VIEW);
        }
    }

    /// <summary>
    /// Visual fault locator toggle; it stays on the menu and only swaps its icon rather than
    /// opening a view.
    /// </summary>
    class FiberVFLButton : ABaseToolButton
    {
        /// <summary>
        /// The icon starts as VFLOff whatever the VFL flag holds when the button is configured;
        /// only a click brings it in line with the flag.
        /// </summary>
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.VFL);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.VFLOff);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER);
            // Needs an MMEF fiber probe, a narrower check than the IsFiberProbe gate used by the
            // power meter.
            if (mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsFiberMMEFProbe())
            {
                // Inverts the shared VFL flag on PowerMeterOps, then picks the icon from the new
                // value: false becomes true and shows VFLOn, and a second click returns it to
                // false and VFLOff.
                mAbstractActionController.ModelMediatorFacade.PowerMeterOps.VFL = !mAbstractActionController.ModelMediatorFacade.PowerMeterOps.VFL;

                if (mAbstractActionController.ModelMediatorFacade.PowerMeterOps.VFL)
                {
                    ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.VFLOn);
                }
                else
                {
                    ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.VFLOff);
                }
            }
            else
            {
                // Without an MMEF probe, the flag and icon stay unchanged and only the
                // VFL-not-available message appears.
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.VFL_NOT_AVAILABLE));
            }
        }
    }

    class FiberMPOMTPButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.MPO_MTP_ADAPTERS);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.MPOFiber);
        }

        /// <summary>
        /// No test-type switch here; the MPO/MTP adapter view opens only for a probe that reports
        /// MM or MMEF, and otherwise an OK message names the probe that is needed.
        /// </summary>
        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            if (mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsFiberMMorMMEFProbe())
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_MPO_MTP_ADAPTER_VIEW);
            }

            else
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.NEEDS_MM_M_MMEF_PROBE));
            }
        }
    }

    /// <summary>
    /// MPO set-reference entry; like the copper one, it calls performSetReference with true and
    /// changes no state itself.
    /// </summary>
    class MPOSetReferenceButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.SET_REFERENCE);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.SetReference);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.AutoTestOps.performSetReference( true);

        }
    }

    class MPOPowerMeterButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.POWER_METER);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.PowerMeter);

        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // Opens the MPO power meter view directly, with no probe check, unlike the fiber power
            // meter entry.
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_MPO_POWER_METER_VIEW);
        }
    }

    class MPOFiberMapButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.FIBER_MAP);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.FiberMap);
        }

        /// <summary>
        /// Fiber map reuses the same auto-test operation as set reference, passing false instead of
        /// true.
        /// </summary>
        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.AutoTestOps.performSetReference(false);
        }
    }



    /// <summary>
    /// Wi-Fi walk entry; WifiAdhocButton below shares its icon and differs only in caption and
    /// target state.
    /// </summary>
    class WifiButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.WIFI);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Wifi);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_WIFI_WALK);
        }
    }

    class WifiAdhocButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.WIFI_ADHOC);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Wifi);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_WIFI_WALK_ADHOC);
        }
    }

    /// <summary>
    /// Tone generator entry, which the copper factory places in both its local and remote menus.
    /// </summary>
    class ToneGeneratorButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.TONE_GEN);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.ToneGen); ;
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_TONEGEN);
        }
    }

    class CloudTransferButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.CLOUD_SETUP);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Cloud); ;
        }

        /// <summary>
        /// Picks the screen from the stored network credentials: loggedin true goes to the cloud
        /// transfer view, and false goes to the cloud login screen.
        /// </summary>
        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            var cloudData = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();
            if (cloudData.loggedin)
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_CLOUD_TRANSFER_VIEW);
            }
            else
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_CLOUD_LOGIN);
            }
        }
    }

    class BluetoothButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            // The only caption here set from a literal rather than through the language
            // controller, so it stays the same in every language.
            this.Button.Text = "Bluetooth";
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Bluetooth);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_TOOL_SETUP_BLUETOOTH_VIEW);
        }
    }

    /// <summary>
    /// Upgrade entry; each factory in these menus adds it only when the unit reports IsDalrovo.
    /// </summary>
    class UpgradeButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.UPGRADE);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Upgrade); 
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_TOOLS_UPGRADE);
        }
    }

    /// <summary>
    /// Fiber tools menu builder: a local build has seven fixed entries plus an optional upgrade and
    /// the cloud setup step, while a remote build has four fixed entries plus the optional upgrade.
    /// </summary>
    public class FiberToolsMenuButtonFactory : ABaseToolsButtonFactory
    {
        public override void CreateToolButtons()
        {
            // Replaced on each call, so a rebuild starts from an empty dictionary and
            // Dictionary.Add meets no key left over from a previous build.
            ToolButtons = new Dictionary<ToolButtonE, ABaseToolButton>();
            if (IsLocal)
            {
                ToolButtons.Add(ToolButtonE.Fiber_Set_Reference, new FiberSetReferenceButton());
                ToolButtons.Add(ToolButtonE.Fiber_Power_Meter, new FiberPowerMeterButton());
                ToolButtons.Add(ToolButtonE.Fiber_Light_Source, new FiberLightSourceButton());
                ToolButtons.Add(ToolButtonE.Fiber_Inspection_Probe, new FiberInspectionProbeButton());
                ToolButtons.Add(ToolButtonE.Fiber_VFL, new FiberVFLButton());
                ToolButtons.Add(ToolButtonE.Fiber_MPOMTP, new FiberMPOMTPButton());
                ToolButtons.Add(ToolButtonE.AboutUs, new AboutUsButton());
                // The upgrade entry appears only on units that report IsDalrovo.
                if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    ToolButtons.Add(ToolButtonE.Upgrade, new UpgradeButton());
                }
                // Cloud setup runs last and only in the local branch.
                protCloudButtonSetup();
            }
            else
            {
                // Remote fiber menu: no set reference, power meter or MPO/MTP entry; light source,
                // inspection probe, VFL and about remain.
                ToolButtons.Add(ToolButtonE.Fiber_Light_Source, new FiberLightSourceButton());
                ToolButtons.Add(ToolButtonE.Fiber_Inspection_Probe, new FiberInspectionProbeButton());
                ToolButtons.Add(ToolButtonE.Fiber_VFL, new FiberVFLButton());
                ToolButtons.Add(ToolButtonE.AboutUs, new AboutUsButton());
                if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    ToolButtons.Add(ToolButtonE.Upgrade, new UpgradeButton());
                }
            }
        }
    }

    /// <summary>
    /// The MPO menu has no local/remote split. Both upgrade and cloud setup are gated on
    /// IsDalrovo, so cloud does not appear on other units.
    /// </summary>
    public class MPOToolsMenuButtonFactory : ABaseToolsButtonFactory
    {
        /// <summary>
        /// Five fixed entries, reusing the fiber inspection probe button under the MPO key; the
        /// IsDalrovo block then adds upgrade and cloud together.
        /// </summary>
        public override void CreateToolButtons()
        {
            ToolButtons = new Dictionary<ToolButtonE, ABaseToolButton>();
            ToolButtons.Add(ToolButtonE.MPO_Set_Reference, new MPOSetReferenceButton());
            ToolButtons.Add(ToolButtonE.MPO_Power_Meter, new MPOPowerMeterButton());
            ToolButtons.Add(ToolButtonE.MPO_Fiber_Map, new MPOFiberMapButton());
            ToolButtons.Add(ToolButtonE.MPO_Inspection_Probe, new FiberInspectionProbeButton());
            ToolButtons.Add(ToolButtonE.AboutUs, new AboutUsButton());
            if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
            {
                ToolButtons.Add(ToolButtonE.Upgrade, new UpgradeButton());
                // Runs after the upgrade entry is added, so on these units upgrade is already in
                // the dictionary when cloud setup runs.
                protCloudButtonSetup();
            }
        }
    }

}
