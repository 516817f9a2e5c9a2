/*
 * Base for autotest set-reference pages, whose subclasses build a top and a bottom section in
 * setupPages and expose them through TopView and BottomViewCompleted. The controller and skin
 * template are static and shared by every page, so SetControllerAndThemeManager must run before
 * any page's updatePages reads them.
 */
using Sigma.View.Skins;

namespace Sigma.View.Autotest
{
    public abstract class ABaseSetReferencePage
    {
        protected static Controller.AbstractGenericActionController mAbstractActionController;
        protected static AbstractSkinTemplate theme_manager = null;
        public abstract void setupPages();
        public abstract void updatePages();
        public abstract void updateImages();
        public abstract void DisposeV1();

        public static void SetControllerAndThemeManager(Controller.AbstractGenericActionController a, AbstractSkinTemplate s)
        {
            mAbstractActionController = a;
            theme_manager = s;
        }

        /// <summary>
        /// setupPages is a virtual call made while this constructor runs. C# has already run the
        /// derived field initializers by then, but not the derived constructor bodies.
        /// </summary>
        public ABaseSetReferencePage()
        {
            setupPages();
        }

        private IReferenceSection top;

        public IReferenceSection TopView
        {
            get { return top; }
            protected set { top = value; }
        }

        private IReferenceSection bottom_completed;

        public IReferenceSection BottomViewCompleted
        {
            get { return bottom_completed; }
            protected set { bottom_completed = value; }
        }
    }
}
