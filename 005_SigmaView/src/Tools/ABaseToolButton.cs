using System.Collections.Generic;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// One tool of the tools menu: a label with the tool's text and picture that runs the tool
    /// when clicked. Each tool sets its text and picture in protConfigToolButton.
    /// </summary>
    public abstract class ABaseToolButton
    {
        protected static AbstractGenericActionController mAbstractActionController;
        private static AbstractSkinTemplate sTheme;

        public static void SetControllerAndTheme(AbstractGenericActionController a, AbstractSkinTemplate theme)
        {
            mAbstractActionController = a;
            sTheme = theme;
        }

        protected ABaseToolButton()
        {
            Button = new UILabel();
            Button.Click += Button_Click;
            protConfigToolButton();
        }

        public UILabel Button { get; private set; }

        protected AbstractSkinTemplate ThemeManager { get { return sTheme; } }

        protected abstract void protConfigToolButton();

        protected abstract void Button_Click(object sender, UIMouseEventArgs e);

        /// <summary>
        /// The tool tests with its own test type; a label list of the former type is not used for
        /// it.
        /// </summary>
        protected void protChangeTestViewMindAndLabelingValidation(TestType t)
        {
            if (mAbstractActionController.ModelMediatorFacade.TestViewMind.TestType != t)
            {
                mAbstractActionController.ModelMediatorFacade.TestViewMind.TestType = t;
                mAbstractActionController.ModelMediatorFacade.LabelUiOps.SetToNoneLabelIfLbt();
            }
        }
    }

    /// <summary>
    /// The tools of a unit type, by their key in the menu.
    /// </summary>
    public abstract class ABaseToolsButtonFactory
    {
        protected static AbstractGenericActionController sAbstractActionController;

        public static void SetAbstractGenericActionController(AbstractGenericActionController a)
        {
            sAbstractActionController = a;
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
    /// Fiber set reference: measures the reference cords.
    /// </summary>
    class FiberSetReferenceButton : ABaseToolButton
    {
        protected override void protConfigToolButton()
        {
            this.Button.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(Sigma.Model.Localization.LanguageKey.SET_REFERENCE);
            this.Button.Image = ThemeManager.GetImageFromToolsImgList(ToolsImgIDX.SetReference);
        }

        protected override void Button_Click(object sender, UIMouseEventArgs e)
        {
            protChangeTestViewMindAndLabelingValidation(TestType.FIBER);
            mAbstractActionController.AutoTestOps.performSetReference(true);
        }
    }
}
