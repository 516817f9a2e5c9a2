/*
 * Borderless modal dialog that either replaces one value with another or renames a value, and
 * returns the entered text through OldReplacement and NewReplacement. The constructor lays out the
 * controls, applies localized captions, then adapts the form to the dialog type and caps the input
 * length by the flag string. Dragging the group box moves the window: mouse-down stores the grab
 * point, mouse-move repositions the form while Dragging is set, and mouse-up clears it. Replace,
 * or Enter through AcceptButton, closes with DialogResult.OK, and Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using eXport.Localization;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Dialog that replaces cable labels with given condition
    /// </summary>
    public partial class ReplaceLabel : Form
    {
        #region Constructors

        /// <summary>
        /// The order matters here. initLocalizationText sets the find and replace labels and the
        /// cancel caption, then the switch sets the title and the action button text, which
        /// initLocalizationText does not touch.
        /// </summary>
        public ReplaceLabel(ReplaceDialogType dialog_type, String selected_value, String flag)
        {
            InitializeComponent();

            //init border dragging
            this.initBorderlessDragEvent();

            //init text
            this.initLocalizationText(dialog_type);

            switch (dialog_type)
            {
                case ReplaceDialogType.Replacement:
                    this.grouperReplace.GroupTitle = GlobalStrings.Context_Replace;
                    this.buttonReplace.Text = GlobalStrings.Context_Replace;
                    this.textBoxFind.Text = selected_value;
                    // Focus goes to the replacement box because the find box is already filled
                    // with the selected value.
                    this.textBoxReplace.Select();

                    // Replacement flags carry an R prefix ("RCableLabel", "ROperator") while
                    // Rename uses the bare names. Any other flag keeps the MaxLength from the
                    // resources. For example, flag "RCableLabel" limits the new value to 70
                    // characters.
                    if (flag == "RCableLabel")
                    {
                        this.textBoxReplace.MaxLength = 70;
                    }

                    if (flag == "ROperator")
                    {
                        this.textBoxReplace.MaxLength = 40;
                    }
                    break;

                case ReplaceDialogType.Rename:
                    this.grouperReplace.GroupTitle = GlobalStrings.Context_Rename;
                    this.buttonReplace.Text = GlobalStrings.Context_Rename;
                    // Rename has no search term, so the find row is hidden and the current value
                    // goes into the edit box for the user to change.
                    this.labelFind.Visible = false;
                    this.textBoxFind.Visible = false;
                    this.textBoxReplace.Text = selected_value;

                    if (flag == "CableLabel")
                    {
                        this.textBoxReplace.MaxLength = 70;
                    }

                    if (flag == "Operator")
                    {
                        this.textBoxReplace.MaxLength = 40;
                    }

                    //shift some controls up
                    const int rename_height_offset = 50;
                    // Hiding the find row leaves a 50-pixel gap, so the form shrinks by that much
                    // and each remaining control moves up by it. For example, a control at Y 80
                    // moves to Y 30.
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - rename_height_offset);
                    this.labelReplace.Location = new System.Drawing.Point(this.labelReplace.Location.X, this.labelReplace.Location.Y - rename_height_offset);
                    this.textBoxReplace.Location = new System.Drawing.Point(this.textBoxReplace.Location.X, this.textBoxReplace.Location.Y - rename_height_offset);
                    this.buttonReplace.Location = new System.Drawing.Point(this.buttonReplace.Location.X, this.buttonReplace.Location.Y - rename_height_offset);
                    this.buttonCancel.Location = new System.Drawing.Point(this.buttonCancel.Location.X, this.buttonCancel.Location.Y - rename_height_offset);

                    this.textBoxReplace.Select();
                    break;
            }

            // Pressing Enter clicks the action button, which closes the dialog with
            // DialogResult.OK.
            this.AcceptButton = this.buttonReplace;
        }

        #endregion

        #region Events

        #region initBorderlessDragEvent

        /// <summary>
        /// initiate mouse dragging event for borderless window
        /// </summary>
        private void initBorderlessDragEvent()
        {
            // Dragging is wired to the group box, the form's only direct child.
            this.grouperReplace.MouseDown += new MouseEventHandler(this.grouperReplace_MouseDown);
            this.grouperReplace.MouseUp += new MouseEventHandler(this.grouperReplace_MouseUp);
            this.grouperReplace.MouseMove += new MouseEventHandler(this.grouperReplace_MouseMove);
        }

        #endregion

        /// <summary>
        /// when the borderless window is in dragging mode
        /// </summary>
        private void tableLayoutPanelCompanyDetails_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Dragging)
            {
                Point currentScreenPos = PointToScreen(e.Location);
                Location = new Point(currentScreenPos.X - this.offset.X, currentScreenPos.Y - this.offset.Y);
            }
        }

        /// <summary>
        /// when dragging of the borderless window is stopped
        /// </summary>
        private void tableLayoutPanelCompanyDetails_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }

        /// <summary>
        /// when the borderless window has started dragging
        /// </summary>
        private void tableLayoutPanelCompanyDetails_MouseDown(object sender, MouseEventArgs e)
        {
            this.Dragging = true;
            this.offset = e.Location;
        }

        /// <summary>
        /// when the borderless window is in dragging state
        /// </summary>
        private void grouperReplace_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Dragging)
            {
                Point currentScreenPos = PointToScreen(e.Location);
                // The new location subtracts the grab offset from the cursor's screen position, so
                // the grabbed point stays under the cursor. For example, offset (30, 10) with the
                // cursor at screen (530, 410) puts the form at (500, 400).
                Location = new Point(currentScreenPos.X - this.offset.X, currentScreenPos.Y - this.offset.Y);
            }
        }

        /// <summary>
        /// when the dragging of the borderless window is stopped
        /// </summary>
        private void grouperReplace_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }

        /// <summary>
        /// when the borderless window has started dragging
        /// </summary>
        private void grouperReplace_MouseDown(object sender, MouseEventArgs e)
        {
            this.Dragging = true;
            // e.Location is relative to the control that raised the event, and the move handler
            // subtracts it to keep that grab point fixed.
            this.offset = e.Location;
        }

        /// <summary>
        /// user confirms replacement by pressing the Replace button
        /// </summary>
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// user confirms cancelling by pressing the Cancel button
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Properties

        #region OldReplacement

        public String OldReplacement
        {
            // In Rename mode the find box is hidden and the constructor does not fill it.
            get { return this.textBoxFind.Text; }
        }

        #endregion

        #region NewReplacement

        public String NewReplacement
        {
            // Returns the text as typed. Nothing here trims it or compares it with the find value,
            // and MaxLength is the only limit.
            get { return this.textBoxReplace.Text; }
        }

        #endregion

        #endregion

        /// <summary>
        /// determines the text to be shown in UI
        /// </summary>
        ///<param name="dialog_type">is the type of dialog being shown to user, replace or rename</param>
        private void initLocalizationText(ReplaceDialogType dialog_type)
        {
            // The find label is set for both types, even though Rename hides it.
            this.labelFind.Text = GlobalStrings.ReplaceLabel_Find;

            switch (dialog_type)
            {
                case ReplaceDialogType.Replacement:
                    this.labelReplace.Text = GlobalStrings.ReplaceLabel_Replace_With;
                    break;
                case ReplaceDialogType.Rename:
                    this.labelReplace.Text = GlobalStrings.ReplaceLabel_Rename_With;
                    break;
            }

            this.buttonCancel.Text = GlobalStrings.Button_Cancel;
        }

        /// <summary>
        /// Replacement shows both the find and replace rows. Rename hides the find row and shrinks
        /// the form.
        /// </summary>
        public enum ReplaceDialogType
        {
            Replacement,
            Rename
        }

        public string flag;
        /// <summary>
        /// True between mouse-down and mouse-up, and the move handlers ignore mouse movement
        /// otherwise.
        /// </summary>
        private bool Dragging;
        /// <summary>
        /// Cursor position at mouse-down, in the coordinates of the control that raised the event.
        /// </summary>
        private Point offset;
    }       
}
