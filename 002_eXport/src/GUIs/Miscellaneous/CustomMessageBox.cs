/*
 * Builds a modal message box from code alone: a table holds the icon and the wrapped text on its
 * first row and a right-aligned row of buttons below them. The static Show overloads fill in
 * defaults, construct a box, show it and dispose of it. A positive timeout arms a timer when the
 * box is first shown; when the timer fires, the box closes by itself. layOutWithOK is a separate
 * helper that other windows use for their own layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eXport
{
    /// <summary>
    /// The program's message box: a text, a caption, a set of buttons and an icon, optionally
    /// closing itself after a time. Show returns the button the user pressed (a timed box that
    /// closes by itself returns DialogResult.None).
    /// </summary>
    public class CustomMessageBox : Form
    {
        public enum CustomButtons { OK, OKCancel, YesNo }

        public enum CustomIcon { Error, Find, Information, Question, Stop, Warning }

        /// <summary>
        /// The constructor is private, so the box is only built through Show, which also disposes
        /// of it.
        /// </summary>
        private CustomMessageBox(string text, string caption, CustomButtons buttons, CustomIcon icon, int timeout)
        {
            Text = caption ?? String.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // Auto-sizing lets the window grow and shrink to fit the label and the buttons instead
            // of using a fixed size.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
            layout.Controls.Add(new PictureBox { Image = getIcon(icon).ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
            // A maximum height of 0 means no limit, so the text wraps at 480 pixels and the label
            // grows downward for long messages.
            layout.Controls.Add(new Label { Text = text ?? String.Empty, AutoSize = true, MaximumSize = new Size(480, 0), Padding = new Padding(8, 8, 8, 16) }, 1, 0);
            // Right-to-left flow puts the first button added at the far right. For OKCancel,
            // Cancel is added first and appears rightmost, with OK to its left.
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            layout.Controls.Add(buttonPanel, 0, 1);
            // The button row spans both columns, so it lies under the icon and the text together.
            layout.SetColumnSpan(buttonPanel, 2);
            Controls.Add(layout);

            switch (buttons)
            {
                // In every case the positive button is made the AcceptButton, so Enter chooses OK
                // or Yes.
                case CustomButtons.OKCancel:
                    addButton(buttonPanel, "Cancel", DialogResult.Cancel);
                    AcceptButton = addButton(buttonPanel, "OK", DialogResult.OK);
                    break;
                case CustomButtons.YesNo:
                    addButton(buttonPanel, "No", DialogResult.No);
                    AcceptButton = addButton(buttonPanel, "Yes", DialogResult.Yes);
                    break;
                default:
                    AcceptButton = addButton(buttonPanel, "OK", DialogResult.OK);
                    break;
            }

            // With timeout 3000 the box closes about three seconds after it appears; 0 or a
            // negative value leaves it open until the user acts.
            if (timeout > 0)
            {
                timer = new Timer { Interval = timeout };
                timer.Tick += new System.EventHandler(this.timer_Tick);
                // The timer starts only once the box is shown, so the countdown does not include
                // the time spent building the window.
                Shown += new System.EventHandler(this.CustomMessageBox_Shown);
                FormClosed += new FormClosedEventHandler(this.CustomMessageBox_FormClosed);
            }
        }

        private Timer timer;

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before Close so that a later tick cannot close the box a second
            // time.
            timer.Stop();
            Close();
        }

        private void CustomMessageBox_Shown(object sender, EventArgs e)
        {
            timer.Start();
        }

        private void CustomMessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is attached only when a timeout was given, so this handler runs only in
            // that case.
            timer.Dispose();
        }

        /// <summary>
        /// Lays a window out as a dialog of one control filling it and OK at the bottom, which
        /// Enter presses.
        /// </summary>
        internal static void layOutWithOK(Form form, Control body)
        {
            Button buttonOK = new Button();
            buttonOK.Text = Localization.GlobalStrings.Button_OK;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Bottom;
            // The body is added before the bottom-docked OK button, so the button is docked first
            // and the body fills the rest of the window.
            form.Controls.Add(body);
            form.Controls.Add(buttonOK);
            form.AcceptButton = buttonOK;
        }

        private Button addButton(FlowLayoutPanel panel, string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result, AutoSize = true };
            panel.Controls.Add(button);
            // The button is returned so that the caller can make it the AcceptButton.
            return button;
        }

        private static Icon getIcon(CustomIcon icon)
        {
            switch (icon)
            {
                case CustomIcon.Error:
                // Stop shares the error icon.
                case CustomIcon.Stop: return SystemIcons.Error;
                case CustomIcon.Question: return SystemIcons.Question;
                case CustomIcon.Warning: return SystemIcons.Warning;
                // Find and Information both fall through to the information icon.
                default: return SystemIcons.Information;
            }
        }

        /// <summary>
        /// The shorter overloads pass an empty caption, OK, the information icon and no timeout for
        /// anything they leave out.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return Show(text, String.Empty, CustomButtons.OK, CustomIcon.Information, 0);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, CustomButtons.OK, CustomIcon.Information, 0);
        }

        public static DialogResult Show(string text, string caption, CustomButtons buttons)
        {
            return Show(text, caption, buttons, CustomIcon.Information, 0);
        }

        public static DialogResult Show(string text, string caption, CustomButtons buttons, CustomIcon icon)
        {
            return Show(text, caption, buttons, icon, 0);
        }

        /// <param name="timeout">milliseconds after which the box closes by itself; 0 waits for the user</param>
        public static DialogResult Show(string text, string caption, CustomButtons buttons, CustomIcon icon, int timeout)
        {
            // The using block disposes of the box once ShowDialog returns, because a modal form is
            // not disposed when it closes.
            using (CustomMessageBox box = new CustomMessageBox(text, caption, buttons, icon, timeout))
            {
                return box.ShowDialog();
            }
        }
    }
}
