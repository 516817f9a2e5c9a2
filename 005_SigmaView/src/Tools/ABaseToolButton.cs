using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// One button of the tools menu: a label with text and image, set up when it is made, that
    /// opens its tool when tapped.
    /// </summary>
    public abstract class ABaseToolButton
    {
        protected static AbstractGenericActionController mAbstractActionController;
        protected static AbstractSkinTemplate ThemeManager;

        public static void SetControllerAndThemeManager(AbstractGenericActionController a, AbstractSkinTemplate s)
        {
            mAbstractActionController = a;
            ThemeManager = s;
        }

        public UILabel Button { get; private set; }

        protected ABaseToolButton()
        {
            Button = new UILabel();
            Button.AutoSize = false;
            Button.Click += new UIMouseEventHandler(Button_Click);
            protConfigToolButton();
        }

        protected abstract void protConfigToolButton();

        protected abstract void Button_Click(object sender, UIMouseEventArgs e);

        /// <summary>
        /// The test screens and the next test take the tool's test type.
        /// </summary>
        protected void protChangeTestViewMindAndLabelingValidation(TestType testType)
        {
            mAbstractActionController.ModelMediatorFacade.TestViewMind.TestType = testType;
        }
    }
}
