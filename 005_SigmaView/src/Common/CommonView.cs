using System;
using System.Windows.Forms;
using Sigma.View.Skins;
using Sigma.Model.State;
using Sigma.Controller;

namespace Sigma.View.Common
{
    /// <summary>
    /// All the view should inherit from this class.
    /// It holds all common properties and all necessary Sigma.Controllers
    /// such as mIStateMachineController, mAbstractActionController and the Sigma.View.Skins.AbstractSkinTemplate.
    /// </summary>
    public class CommonView : UserControl
    {
        /// <summary>
        /// State Machine Controller
        /// </summary>
        protected static IStateMachine mIStateMachineController;
        /// <summary>
        /// Action Controller
        /// </summary>
        protected static AbstractGenericActionController mAbstractActionController;
        /// <summary>
        /// Skins Controller
        /// </summary>
        protected static AbstractSkinTemplate theme_manager;

        /// <summary>
        /// Call ONLY ONCE. Singleton.
        /// </summary>
        /// <param name="a">Skins Controller</param>
        public static void SetAbstractThemeManager(AbstractSkinTemplate a)
        {
            //If not already set
            if (theme_manager == null)
            {
                // First non-null value wins. Later calls are ignored without notice, so a second
                // skin cannot replace the first. Passing null leaves the field unset, and the next
                // call can still set it.
                theme_manager = a;
            }
        }

        /// <summary>
        /// Call ONLY ONCE. Singleton.
        /// </summary>
        /// <param name="a">Action Controller</param>
        public static void SetAbstractActionController(AbstractGenericActionController a)
        {
            //If not already set
            if (mAbstractActionController == null)
            {
                // Same first-set-wins rule as the theme. The field is static, so every view shares
                // one controller.
                mAbstractActionController = a;
            }
        }

        /// <summary>
        /// Call ONLY ONCE. Singleton.
        /// </summary>
        /// <param name="i">State Machine Controller</param>
        public static void SetStateMachineController(IStateMachine i)
        {
            //If not already set
            if (mIStateMachineController == null)
            {
                // Same first-set-wins rule. Nothing here locks, so calls from more than one thread
                // at startup could race.
                mIStateMachineController = i;
            }
        }

        /// <summary>
        /// Set the Skin Controller font from the current font string
        /// </summary>
        public static void SetThemeManagerFontBasedFromCurrentFontString()
        {
            // Both theme_manager and mAbstractActionController must be set beforehand, or this
            // throws a NullReferenceException. The font is read once per call, so call this again
            // whenever the current language changes.
            theme_manager.FontCommon = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetCurrentFontString();
        }

        /// <summary>
        /// Property to access the Skins Controller
        /// </summary>
        public AbstractSkinTemplate ThemeManager
        {
            // Returns the shared static skin. It is null until SetAbstractThemeManager has been
            // called.
            get { return theme_manager; }
        }
    }
}
