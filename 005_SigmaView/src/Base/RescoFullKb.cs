/*
 * Wraps a Resco KeyboardPro control behind the ABaseViewKeyboard interface. The constructor
 * configures the control and starts it hidden. Show, hide, reattach and language calls all act on
 * that same instance, which Dispose releases and clears.
 */
using Sigma.Model.Data;
using Sigma.Model.Utilities;
using Sigma.View.Base;
using System;
using Resco.Controls.KeyboardPro;
using System.Windows.Forms;

namespace Sigma.View.Base 
{
    /// <summary>
    /// This KEYBOARD is OLD and is only present for compatibility with Revision 2 devices only
    /// For code design purpose, it has to inherit the abstract class ABaseViewKeyboard
    /// </summary>
    public class RescoFullKb : ABaseViewKeyboard, IDisposable
    {
        private Resco.Controls.KeyboardPro.KeyboardPro kbpro;
        private LanguageID mCurrLangId;

        ~RescoFullKb()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The null check makes Dispose repeatable, so the finalizer running after an explicit
            // Dispose does nothing.
            if (kbpro != null)
            {
                kbpro.Dispose();
                kbpro = null;
            }
        }	

        public RescoFullKb(KeyboardPro k)
        {
            kbpro = k;
            k.TapNotification = "";
            k.PreviewMode = PreviewModeType.Disabled;
            k.PanelPlacement = PanelPlacementType.ScreenBottom;
            k.GestureMode = GestureModeType.Disabled;
            HideKeyboard();
        }

        public override void ChangeKeyboardFormParent(Form parent)
        {
            // The attach is wrapped in a delegate and handed to ViewUtility with the parent form,
            // which decides how to run it.
            DelegateVoidReturnVoidParam del = () => kbpro.Attach(parent);
            ViewUtility.ViewMethodAutoInvokeIfNeeded(parent, del);
        }

        // open the keyboard to show it
        public override void ShowKeyboard()
        {	
            kbpro.SetTextLayout();
            kbpro.Visible = true;
            kbpro.Show(true);
        }

        // Close the keyboard
        public override void HideKeyboard()
        {
            kbpro.Visible = false;
            kbpro.Show(false);
        }

        public override void ChangeLanguage(LanguageID langId)
        {
            // mCurrLangId starts at the enum's default value, so a first call with that value
            // leaves the control's language untouched.
            if (langId != mCurrLangId)
            {
                mCurrLangId = langId;
                // Every ID except FR maps to "English"; FR maps to "French".
                string lang = "English";
                switch (langId)
                {
                    case LanguageID.FR:
                        lang = "French";
                        break;
                }
                kbpro.Language = lang;
            }
        }
    }
}
