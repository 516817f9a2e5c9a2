/*
 * Holds one keyboard per registered mode and runs a text-entry box modally from any thread.
 * ShowMultilineKeyboard moves onto the parent form's thread and builds an InputMultiLineTextBox
 * with the chosen keyboard. It then pumps messages until the box closes, and copies the acceptance
 * and the text into the result it returns. CloseKeyBoardInput cancels whichever box is open, and
 * ChangeLanguage passes a language to every registered keyboard. The Numeric and Full keyboards
 * must be added with AddKeyBoard before a box needing them is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    public interface IViewKeyboardInputBox
    {
        void AddKeyBoard(KeyboardMode mode, ABaseViewKeyboard keyboard);
        KeyboardInputOutputData ShowMultilineKeyboard(string title, string currentText, bool multiline, KeyboardMode mode);
        KeyboardInputOutputData ShowMultilineKeyboard(string title, string currentText, bool multiline, KeyboardMode mode, int maxTextLength);
        void CloseKeyBoardInput();
        void ChangeLanguage(LanguageID lang);
    }

    /// <summary>
    /// Opens InputMultiLineTextBox over the main form with the keyboard the mode needs and waits
    /// until it is closed. Numeric entry uses the numeric keypad, every other mode the full
    /// keyboard.
    /// </summary>
    public class ViewKeyboardInputBox : IViewKeyboardInputBox
    {
        /// <summary>
        /// The length limit used when the caller gives none.
        /// </summary>
        private const int DEFAULT_MAX_TEXT_LENGTH = 100;

        private readonly AbstractGenericActionController mAbstractActionController;
        private readonly Form mParentForm;
        private readonly Dictionary<KeyboardMode, ABaseViewKeyboard> mKeyboards = new Dictionary<KeyboardMode, ABaseViewKeyboard>();
        /// <summary>
        /// The box currently open, or null, so that CloseKeyBoardInput can reach it from outside
        /// the wait loop.
        /// </summary>
        private InputMultiLineTextBox mOpenBox;

        public ViewKeyboardInputBox(AbstractGenericActionController a, Form parent)
        {
            mAbstractActionController = a;
            mParentForm = parent;
        }

        public void AddKeyBoard(KeyboardMode mode, ABaseViewKeyboard keyboard)
        {
            // Assigning through the indexer replaces an earlier keyboard for the same mode instead
            // of throwing.
            mKeyboards[mode] = keyboard;
        }

        public KeyboardInputOutputData ShowMultilineKeyboard(string title, string currentText, bool multiline, KeyboardMode mode)
        {
            return ShowMultilineKeyboard(title, currentText, multiline, mode, DEFAULT_MAX_TEXT_LENGTH);
        }

        public KeyboardInputOutputData ShowMultilineKeyboard(string title, string currentText, bool multiline, KeyboardMode mode, int maxTextLength)
        {
            KeyboardInputOutputData result = new KeyboardInputOutputData();
            DelegateVoidReturnVoidParam del = () =>
            {
                // Password and Configuration use the Full keyboard, while the box still receives
                // the original mode. A mode with no registered keyboard makes the dictionary throw
                // KeyNotFoundException.
                ABaseViewKeyboard keyboard = mKeyboards[mode == KeyboardMode.Numeric ? KeyboardMode.Numeric : KeyboardMode.Full];
                mOpenBox = new InputMultiLineTextBox(title, string.Empty, currentText, keyboard, multiline, mode, maxTextLength);
                // The box shows itself; wait here until OK or Cancel closes it.
                while (mOpenBox.Visible && mOpenBox.DialogResult == DialogResult.None)
                {
                    // DoEvents keeps the form responsive and lets the user's clicks close the box.
                    // The short sleep keeps the loop from spinning the processor.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // Any close other than OK, including Cancel or the box being hidden without a
                // result, counts as not accepted.
                result.IsDataAccepted = mOpenBox.DialogResult == DialogResult.OK;
                // A null input becomes an empty string, so DataStringTrimmed can always call Trim.
                result.DataString = mOpenBox.InputContent ?? string.Empty;
                mOpenBox.Dispose();
                mOpenBox = null;
            };
            // The caller waits for the text, so this runs on the form's thread and returns after.
            if (mParentForm.InvokeRequired) { mParentForm.Invoke(del); } else { del(); }
            // The result is filled in before this line, because Invoke blocks until the delegate
            // finishes.
            return result;
        }

        public void CloseKeyBoardInput()
        {
            // A local copy means the delegate setting mOpenBox to null between the check and the
            // call cannot cause a null call.
            InputMultiLineTextBox box = mOpenBox;
            if (box != null) { box.Cancel(); }
        }

        public void ChangeLanguage(LanguageID lang)
        {
            // Forwards to every registered keyboard. The numeric keypad ignores it.
            foreach (ABaseViewKeyboard k in mKeyboards.Values) { k.ChangeLanguage(lang); }
        }
    }
}
