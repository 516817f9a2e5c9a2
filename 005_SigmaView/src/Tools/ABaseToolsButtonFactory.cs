using System.Collections.Generic;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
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

        /// <summary>
        /// Adds the cloud button on units that have the cloud screens, as the upgrade button is
        /// (IsDalrovo).
        /// </summary>
        protected void protCloudButtonSetup()
        {
            if (sAbstractActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
            {
                ToolButtons.Add(ToolButtonE.Cloud, new CloudTransferButton());
            }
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
