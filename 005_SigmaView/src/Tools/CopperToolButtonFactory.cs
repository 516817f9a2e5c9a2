/*
 * Defines the copper tool-menu entries and the factory that assembles them. Each button class does
 * two things. protConfigToolButton fills in a localized caption and a tools-list icon from
 * ThemeManager. Button_Click acts through the shared mAbstractActionController, usually by moving
 * the state machine to a new UI state, and sometimes by sending a probe command or showing a
 * message box. CopperToolsMenuButtonFactory builds a fresh ToolButtonE-keyed dictionary of these
 * buttons, choosing a larger set when IsLocal is true and adding the upgrade entry only on units
 * that report IsDalrovo.
 */
using System.Collections.Generic;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model;
using Sigma.View.Skins;
using Sigma.View.CommonDialogs;
using Sigma.Model.Localization;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Network;
using Sigma.Model.DataStorage;
using Sigma.Model.DataStorage.GUIDParameters;
using DalrovoPcKit;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Set-reference entry: the click hands off to the auto-test operations with true, and it does
    /// not switch the test view type first, unlike the wiremap or length/delay entries.
    /// </summary>
    class CopperSetReferenceButton : ABaseToolButton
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

    class CopperWiremapButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.WIREMAP);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Wiremap);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // Runs the shared test-view and labeling step for COPMM before the state change, so
            // the order is type first, then screen.
            protChangeTestViewMindAndLabelingValidation(TestType.COPMM);
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_COPPER_WIREMAP);
        }
    }

    /// <summary>
    /// About entry, reused by the fiber and MPO factories as well; it shows the SettingsInfo icon
    /// and only navigates to the about screen.
    /// </summary>
    class AboutUsButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.ABOUT_US);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.SettingsInfo); 
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_TOOLS_SETUP_ABOUT_US);
        }

     }
   
    class CopperLearnNVPButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LEARN_NVP);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.LearnNVP);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // Runs before the check below, so the test type read there is the one in effect after
            // this call, not the one from before the click.
            protChangeTestViewMindAndLabelingValidation(TestType.COPPER);
            // LEARN NVP only works in the case of copper and from the testview first page, for other cases must show error
            if (mAbstractActionController.ModelMediatorFacade.TestMind.getCurrentTestType() == TestType.COPPER
                && mAbstractActionController.ModelMediatorFacade.StateMachineController.CurrentState == UIStates.S_COPPER_MAIN)
            {
                // Both conditions held: sends the perform-TDR measure command with zero arguments,
                // and no state change happens here.
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.CmdSender.SendDalrovoCommand(DalrovoCommandsUtilities.PSIB_CMD_MEASURE_PERFORM_TDR, (byte)0, (byte)0, 0);
            }
            else
            {
                // Any other test type or state, for example copper while on the length/delay
                // screen, ends in a one-button OK message with the learn-NVP error text.
                var data = new MessageBoxData(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LEARN_NVP_ERROR));
                var button = new ButtonData(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.OK_BUTTON));
                data.FirstButton = button;
                mAbstractActionController.SigmaMessageBox.ShowMessageBox(data);
            }
        }
    }

    class CopperResetProbeButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.RESET_PROBE);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.SettingsInfo);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            OnResetProbeButtonClick();
        }

        /// <summary>
        /// Resets the probe through the serial wrapper first, then shows an OK message saying it
        /// was reset; nothing between the two steps checks a result, so the message always follows
        /// the call.
        /// </summary>
        private void OnResetProbeButtonClick()
        {
            mAbstractActionController.SerialWrapper.ResetProbe();
            var data = new MessageBoxData(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.PROBE_IS_RESET));
            var button = new ButtonData(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.OK_BUTTON));
            data.FirstButton = button;
            mAbstractActionController.SigmaMessageBox.ShowMessageBox(data);
        }
    }

    class CopperFactoryCalibButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.FACTORY_CALIB);
            ((UILabel)Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.Cal);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            OnCalibButtonClick();
        }

        /// <summary>
        /// Goes straight to the copper factory calibration state, with no test-type switch or probe
        /// check.
        /// </summary>
        private void OnCalibButtonClick()
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_FACTORY_CALIB_CU);
        }
    }

  

    
    class CopperLengthDelayButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LENGTH_DELAY);
            ((UILabel)this.Button).Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.LenDly);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            // Switches the test view to COPPER before navigating, the same order the learn-NVP
            // button uses.
            protChangeTestViewMindAndLabelingValidation(TestType.COPPER);
            protNavigateToSetup();
        }

        /// <summary>
        /// Two-step navigation. When the auto-test results screen is current, it first moves to the
        /// auto-test status state, and then from any state it enters length/delay. Example: from
        /// S_COATEST_AUTO_RESULTS the calls are STATUS then LENGTH_DELAY, while from S_COPPER_MAIN
        /// only LENGTH_DELAY is set.
        /// </summary>
        private void protNavigateToSetup()
        {
            if (mAbstractActionController.ModelMediatorFacade.StateMachineController.CurrentState == UIStates.S_COATEST_AUTO_RESULTS)
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_COATEST_AUTO_STATUS);
            }
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.S_COPPER_LENGTH_DELAY);
        }
    }

    /// <summary>
    /// Copper tools menu builder; which entries exist depends on IsLocal and on the unit's
    /// IsDalrovo report.
    /// </summary>
    public class CopperToolsMenuButtonFactory : ABaseToolsButtonFactory
    {
        public override void CreateToolButtons()
        {
            // Creates a new dictionary on every call, so a rebuild drops the previous entries
            // instead of hitting duplicate-key exceptions from Dictionary.Add.
            ToolButtons = new Dictionary<ToolButtonE, ABaseToolButton>();
            // Local menu: eight fixed entries including set reference and wiremap, then an
            // optional upgrade entry, then the cloud setup step.
            if (IsLocal)
            {
                ToolButtons.Add(ToolButtonE.Copper_Set_Reference, new CopperSetReferenceButton());
                ToolButtons.Add(ToolButtonE.Copper_Length_Delay, new CopperLengthDelayButton());
                ToolButtons.Add(ToolButtonE.Copper_Wiremap, new CopperWiremapButton());
                ToolButtons.Add(ToolButtonE.Copper_LearnNVP, new CopperLearnNVPButton());
                ToolButtons.Add(ToolButtonE.Copper_Reset_Probe, new CopperResetProbeButton());
                ToolButtons.Add(ToolButtonE.AboutUs, new AboutUsButton());
                ToolButtons.Add(ToolButtonE.Copper_Factory_Calibration, new CopperFactoryCalibButton());
                ToolButtons.Add(ToolButtonE.ToneGenerator, new ToneGeneratorButton());
                // Upgrade uses the same key in both branches and is added only when the unit info
                // reports IsDalrovo.
                if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    ToolButtons.Add(ToolButtonE.Upgrade, new UpgradeButton());
                }
                // Runs after all fixed entries are in the dictionary; only the local branch calls
                // it.
                protCloudButtonSetup();
            }
            else
            {
                // Remote menu: six fixed entries, with no set reference, no wiremap and no cloud
                // setup step; upgrade still follows the IsDalrovo rule.
                ToolButtons.Add(ToolButtonE.Copper_Length_Delay, new CopperLengthDelayButton());
                ToolButtons.Add(ToolButtonE.Copper_LearnNVP, new CopperLearnNVPButton());
                ToolButtons.Add(ToolButtonE.Copper_Reset_Probe, new CopperResetProbeButton());
                ToolButtons.Add(ToolButtonE.AboutUs, new AboutUsButton());
                ToolButtons.Add(ToolButtonE.ToneGenerator, new ToneGeneratorButton());
                ToolButtons.Add(ToolButtonE.Copper_Factory_Calibration, new CopperFactoryCalibButton());
                if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                {
                    ToolButtons.Add(ToolButtonE.Upgrade, new UpgradeButton());
                }
            }
        }
    }

}
