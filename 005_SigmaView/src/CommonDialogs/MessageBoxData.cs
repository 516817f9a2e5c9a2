using System.Windows.Forms;
using Sigma.Model.Interfaces;

namespace Sigma.View.CommonDialogs
{
    /// <summary>
    /// A button of a message box: its text.
    /// </summary>
    public class ButtonData
    {
        public ButtonData(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// A message box described as data: title, text and up to two buttons.
    /// </summary>
    public class MessageBoxData
    {
        public MessageBoxData(string description)
        {
            Description = description;
            Title = string.Empty;
        }

        public string Title;
        public string Description;
        public ButtonData FirstButton;
        public ButtonData SecondButton;
    }

    public static class MessageBoxDataExtensions
    {
        /// <summary>
        /// Shows the box on the unit's message box: one button is an OK box, two a Yes/No box.
        /// </summary>
        public static DialogResult ShowMessageBox(this ISigmaMessageBox box, MessageBoxData data)
        {
            MessageBoxButtons buttons = data.SecondButton != null ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return box.ShowMessageBox(data.Title, data.Description, MessageBoxIcon.None, buttons);
        }
    }
}
