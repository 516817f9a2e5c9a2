using System.Windows.Forms;
using Sigma.Model.Data;

namespace Sigma.View.Base
{
    /// <summary>
    /// An on-screen keyboard. It lives on the main form and is lent to the pop-up that takes the
    /// text (ChangeKeyboardFormParent), then handed back (RevertBackToOriginalParent).
    /// </summary>
    public abstract class ABaseViewKeyboard
    {
        private static Form sParentForm;

        /// <summary>
        /// The form the keyboards return to: MainForm.
        /// </summary>
        public static void SetParentForm(Form f)
        {
            sParentForm = f;
        }

        public abstract void ChangeKeyboardFormParent(Form parent);
        public abstract void ShowKeyboard();
        public abstract void HideKeyboard();
        public abstract void ChangeLanguage(LanguageID langId);

        public void RevertBackToOriginalParent()
        {
            if (sParentForm != null) { ChangeKeyboardFormParent(sParentForm); }
        }
    }
}
