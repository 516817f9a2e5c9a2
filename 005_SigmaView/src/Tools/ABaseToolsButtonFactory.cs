using System.Collections.Generic;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// The buttons of the tools menu.
    /// </summary>
    public enum ToolButtonE
    {
        Copper_Set_Reference,
        Copper_Length_Delay,
        Copper_Wiremap,
        Copper_LearnNVP,
        Copper_Reset_Probe,
        Copper_Factory_Calibration,
        Fiber_Set_Reference,
        Fiber_Power_Meter,
        Fiber_Light_Source,
        Fiber_Inspection_Probe,
        Fiber_VFL,
        Fiber_MPOMTP,
        MPO_Set_Reference,
        MPO_Power_Meter,
        MPO_Fiber_Map,
        MPO_Inspection_Probe,
        ToneGenerator,
        AboutUs,
        Upgrade,
        Cloud,
    }

    /// <summary>
    /// Makes the tools menu buttons of one unit type, in the order the menu shows them.
    /// </summary>
    public abstract class ABaseToolsButtonFactory
    {
        protected static AbstractGenericActionController sAbstractActionController;

        public static void SetControllerAndThemeManager(AbstractGenericActionController a, AbstractSkinTemplate s)
        {
            sAbstractActionController = a;
            ABaseToolButton.SetControllerAndThemeManager(a, s);
        }

        /// <summary>
        /// The factory of the unit type the unit booted as.
        /// </summary>
        public static ABaseToolsButtonFactory GetFactory(UnitInfoOnBootUp unitType)
        {
            switch (unitType)
            {
                case UnitInfoOnBootUp.CopperBootUp: return new CopperToolsMenuButtonFactory();
                case UnitInfoOnBootUp.FiberBootup: return new FiberToolsMenuButtonFactory();
                default: return new MPOToolsMenuButtonFactory();
            }
        }

        public Dictionary<ToolButtonE, ABaseToolButton> ToolButtons { get; protected set; }

        protected bool IsLocal
        {
            get { return sAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal(); }
        }

        public abstract void CreateToolButtons();

        protected void protCloudButtonSetup()
        {
            ToolButtons.Add(ToolButtonE.Cloud, new CloudTransferButton());
        }
    }

    /// <summary>
    /// Measures the fiber reference cords; the reference page then shows it per wavelength and
    /// direction.
    /// </summary>
    class FiberSetReferenceButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(Sigma.Model.Localization.LanguageKey.SET_REFERENCE);
            this.Button.Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.SetReference);
        }

        protected override void Button_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER);
            mAbstractActionController.AutoTestOps.performSetReference(true);
        }
    }
}
