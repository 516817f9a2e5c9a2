using System;
using System.Windows.Forms;
using Sigma.Model.Interfaces;

namespace Sigma.View.CommonDialogs
{
    public class ButtonData
    {
        public ButtonData(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// A message and the buttons that answer it.
    /// </summary>
    public class MessageBoxData
    {
        public MessageBoxData(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
        public ButtonData FirstButton { get; set; }
    }

    public static class MessageBoxDataExtension
    {
        /// <summary>
        /// Shown by the unit's message box as a message with its OK button.
        /// </summary>
        public static DialogResult ShowMessageBox(this ISigmaMessageBox box, MessageBoxData data)
        {
            return box.ShowMessageBox(String.Empty, data.Description, MessageBoxIcon.None, MessageBoxButtons.OK);
        }
    }
}
