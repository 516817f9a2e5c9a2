using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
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

        public static void SetControllerAndThemeManager(AbstractGenericActionController a, AbstractSkinTemplate theme)
        {
            mAbstractActionController = a;
            sTheme = theme;
        }

        protected ABaseToolButton()
        {
            Button = new UILabel();
            Button.AutoSize = false;
            Button.Click += new UIMouseEventHandler(this.Button_Click);
            protConfigToolButton();
        }

        public UILabel Button { get; private set; }

        protected AbstractSkinTemplate ThemeManager { get { return sTheme; } }

        protected abstract void protConfigToolButton();

        /// <summary>
        /// Sets the tool's text and picture again, in the language now chosen.
        /// </summary>
        public void ChangeDisplayText()
        {
            protConfigToolButton();
        }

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
}
