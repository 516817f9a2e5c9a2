/*
 * Wraps a CustomKeyboard control as an ABaseViewKeyboard, and the keyboard starts hidden. Moving
 * it means adding the control to another form, done on that form's thread. Showing makes it
 * visible and brings it to the front, and hiding only clears its visibility.
 */
using System.Windows.Forms;
using Resco.Controls.Keyboard;
using Sigma.Model.Data;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    /// <summary>
    /// The numeric keypad MainForm builds (digits, period, C and Enter); the same keys in every
    /// language.
    /// </summary>
    public class RescoNumericKb : ABaseViewKeyboard
    {
        private CustomKeyboard mKeyboard;

        public RescoNumericKb(CustomKeyboard k)
        {
            mKeyboard = k;
            HideKeyboard();
        }

        public override void ChangeKeyboardFormParent(Form parent)
        {
            DelegateVoidReturnVoidParam del = () =>
            {
                // Adding a control that already has a parent moves it off its old form in Windows
                // Forms. The check skips the add when the keyboard is already on this form.
                if (mKeyboard.Parent != parent)
                {
                    parent.Controls.Add(mKeyboard);
                }
            };
            ViewUtility.ViewMethodAutoInvokeIfNeeded(parent, del);
        }

        public override void ShowKeyboard()
        {
            mKeyboard.Visible = true;
            mKeyboard.BringToFront();
        }

        public override void HideKeyboard()
        {
            mKeyboard.Visible = false;
        }

        /// <summary>
        /// Left empty, because the keys are the same in every language.
        /// </summary>
        public override void ChangeLanguage(LanguageID langId)
        {
        }
    }
}
