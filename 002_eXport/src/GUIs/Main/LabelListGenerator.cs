/*
 * Drives a borderless WinForms window that builds lists of cable labels, either from a building
 * hierarchy of up to six levels or from a From range paired with a To range, and then saves,
 * imports or sends those lists. Edits in the input boxes clear the output, mirror the delimiter or
 * copy start values into end boxes. Generate, or a tab switch, starts a BackgroundWorker that
 * marshals the generator back onto the UI thread and writes at most 1000 lines into the rich text
 * box. Generation takes a start string and an end string and steps between them with
 * incrementCharArray, which counts letters and digits position by position and carries leftwards.
 * Templates are three lines (a comma-separated header, a start line and an end line) written by
 * the save methods and read back by the load methods, whose header tags must match the same
 * constants. The output box is the shared state that every save, export and button-enable rule
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using CodeVendor.Controls;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using System.Devices;

using eXport.GUIs.Miscellaneous;
using eXport.Localization;
using eXport.APIs.Misc;
using eXport.Structure;
using eXport.Properties;
using ZALRONEX.MPO;
using ZALRONEX.Device;

namespace eXport.GUIs.Main
{
    public partial class LabelListGenerator : Form
    {
        #region variable and object declaration

        #region object declaration

        /// <summary>
        /// Duration in milliseconds passed to ToolTip.Show by the three GotFocus handlers, so each
        /// hint disappears three seconds after the box gains focus.
        /// </summary>
        private const int TOOLTIP_INTERVAL = 3000;
        #endregion

        #region boolean
        /// <summary>
        /// Set on MouseDown and cleared on MouseUp over the grouper or the outer table; the
        /// MouseMove handlers move the window only while it is true.
        /// </summary>
        bool Dragging = false;
        /// <summary>
        /// Mouse position at MouseDown, in the coordinates of the control that was pressed;
        /// MouseMove subtracts it so the point that was grabbed stays under the cursor.
        /// </summary>
        Point offset;
        /// <summary>
        /// Progress dialog shown while labels are generated or imported. updateAppStatus disposes
        /// it on Ready and assigns a fresh instance, so other code must always reach it through
        /// this field and never keep its own reference.
        /// </summary>
        private NotificationDialog status_msg_box = new NotificationDialog();
        /// <summary>
        /// Result of checkCableLabel_Length, set just before a CSV is written; the file is written
        /// only when it is true.
        /// </summary>
        bool isLength = false;
        #endregion

        #region string

        #region constant string

        /// <summary>
        /// Tags written into the first line of a hierarchy template by saveHierarchyLBT and matched
        /// by the switch in loadHierarchyLBT. Both sides must use the same text, so changing one
        /// makes files saved with the old tag fail to load. TELECOMROOM has no space, unlike the
        /// check box caption.
        /// </summary>
        private const string BUILDING = "Building";
        private const string FLOOR = "Floor";
        private const string TELECOMROOM = "TelecomRoom";
        private const string RACK = "Rack";
        private const string PANEL = "Panel";
        private const string PORT = "Port";

        /// <summary>
        /// Tags of the two entries in a point-to-point template header, written by saveFromToLBT
        /// and matched by loadFromToLBT.
        /// </summary>
        private const string FROM = "From";
        private const string TO = "To";
        #endregion

        /// <summary>
        /// Last key typed, kept as a one-character string so KeypressFilter can test it with
        /// IndexOfAny.
        /// </summary>
        private string TypedChar = String.Empty;
        /// <summary>
        /// Path of a small text file whose first line gives the save dialog's starting folder;
        /// btnSave_Click and btnCloud_Click rebuild this path on every call.
        /// </summary>
        string tempPathforLBT;
        /// <summary>
        /// Local paths of the temporary list file and the empty settings file written by
        /// createLBTFile_fromRichTextbox; buttonExportDevice_Click reads them right after that call
        /// to copy both files to the device.
        /// </summary>
        string localFilePath_LBT = String.Empty;
        string localFilePath_INI = String.Empty;
        /// <summary>
        /// Base name of the last imported CSV, offered as the default file name when sending to an
        /// instrument. clearCtrl and a successful Generate both reset it to empty.
        /// </summary>
        string CSV_FileName = String.Empty;
        /// <summary>
        /// Holds the first line read by ReadPath; when reading fails, ReadPath returns whatever
        /// this field held from the previous call.
        /// </summary>
        string line;

        #endregion
        #region integer

        #region constant integer
        /// <summary>
        /// Label length limit. validateLabelLength rejects a first label of 70 characters or more,
        /// while checkCableLabel_Length rejects only lines longer than 70, so a 70-character label
        /// passes the second test but not the first.
        /// </summary>
        private const int MaxCabelLabelLength = 70;  
        #endregion
        public static int textOption;
        /// <summary>
        /// Longest trimmed label seen by readLabels_fromCSV or readLabels_fromRichTextbox. It is
        /// only ever raised, is reset to 0 only by a CSV import, and becomes the Port length in the
        /// fixed header sent to a directly connected instrument.
        /// </summary>
        private int labelLength;
        #endregion
        #region control

        #endregion
        #region object

        /// <summary>
        /// Serial instrument created by connect_Tester. It stays open only when the connection
        /// check succeeds, and buttonExportDevice_Click disposes it after sending.
        /// </summary>
        private ZALRONEX.MPO.VMPO_ABaseDeviceHost device_MPOLx85 = null;
        private ABaseDeviceHost device_OLTS85 = null;

        #endregion

        #endregion

        #region Borderless Drag

        /// <summary>
        /// Hooks drag handlers to the grouper and the outer table, the two surfaces that cover the
        /// window, since a form with no border or title bar has nothing else to drag by.
        /// </summary>
        private void initBorderlessDragEvent()
        {
            this.grouperLabelListGenerator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grouperLabelListGenerator_MouseDown);
            this.grouperLabelListGenerator.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grouperLabelListGenerator_MouseUp);
            this.grouperLabelListGenerator.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grouperLabelListGenerator_MouseMove);
            this.tableLayoutPanelLabelList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelLabelList_MouseDown);
            this.tableLayoutPanelLabelList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelLabelList_MouseUp);
            this.tableLayoutPanelLabelList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelLabelList_MouseMove);
        }

        /// <summary>
        /// Moves the window by the distance the mouse has travelled since MouseDown. Example:
        /// pressed at (10,10), now at (15,12), so the window moves 5 right and 2 down; e.Location
        /// and offset share one coordinate frame, so the form's own position cancels out.
        /// </summary>
        private void tableLayoutPanelLabelList_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                Point screenPoint = this.PointToScreen(e.Location);
                Location = new Point(screenPoint.X - offset.X, screenPoint.Y - offset.Y);
            }
        }

        /// <summary>
        /// Ends the drag so later mouse moves leave the window where it is.
        /// </summary>
        private void tableLayoutPanelLabelList_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        /// <summary>
        /// Starts a drag and records where inside the table the button went down.
        /// </summary>
        private void tableLayoutPanelLabelList_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            offset = e.Location;
        }

        /// <summary>
        /// Same drag logic as the table handlers, for presses on the grouper's own surface; both
        /// pairs share Dragging and offset, so a drag begun on one surface continues while the
        /// cursor crosses to the other.
        /// </summary>
        private void grouperLabelListGenerator_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                Point screenPoint = this.PointToScreen(e.Location);
                Location = new Point(screenPoint.X - offset.X, screenPoint.Y - offset.Y);
            }
        }

        private void grouperLabelListGenerator_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        private void grouperLabelListGenerator_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            offset = e.Location;
        }
        #endregion

        #region Form Events

        #region LabelListGenerator_Load
        /// <summary>
        /// InitializeComponent must run first because every later call touches its controls.
        /// initLocalizationText then replaces the designer's captions, and initControlEvents adds
        /// handlers after the designer's, so on shared events they run second. buttons_ShowHide
        /// settles which button set is shown, and the SetStyle flags turn on double-buffered
        /// painting for the form.
        /// </summary>
        public LabelListGenerator()
        {
            InitializeComponent();
            initBorderlessDragEvent();
            initLocalizationText();
            initControlEvents();
            buttons_ShowHide();
            SetStyle(ControlStyles.UserPaint |
                                 ControlStyles.AllPaintingInWmPaint |
                                 ControlStyles.OptimizedDoubleBuffer, true);            
        }

        /// <summary>
        /// Shows and enables the four btn* buttons and hides and disables the five button* buttons,
        /// then lets buttonEnable_Disable disable the save and export buttons again while the
        /// output is blank. The designer's output text is a single space, which Trim turns into an
        /// empty string, so after construction those three start disabled.
        /// </summary>
        private void buttons_ShowHide()
        {
            bool eXportFalse = false;
            bool jReporterTrue = true;
            // These writes override the designer, where all four of these buttons start hidden and
            // disabled.
            btnImport.Visible = jReporterTrue;
            btnImport.Enabled = jReporterTrue;
            btnSave.Visible = jReporterTrue;
            btnSave.Enabled = jReporterTrue;
            btnExportInstrument.Visible = jReporterTrue;
            btnExportInstrument.Enabled = jReporterTrue;
            btnExportUSB.Visible = jReporterTrue;
            btnExportUSB.Enabled = jReporterTrue;

            // The second set already starts hidden and disabled in the designer; these writes keep
            // it that way after construction.
            buttonExportUSB.Visible = eXportFalse;
            buttonExportUSB.Enabled = eXportFalse;
            buttonExportToCSV.Visible = eXportFalse;
            buttonExportToCSV.Enabled = eXportFalse;
            buttonSaveTemplate.Visible = eXportFalse;
            buttonSaveTemplate.Enabled = eXportFalse;
            buttonLoadTemplate.Visible = eXportFalse;
            buttonLoadTemplate.Enabled = eXportFalse;
            buttonSaveLBT.Visible = eXportFalse;
            buttonSaveLBT.Enabled = eXportFalse;
            buttonEnable_Disable("Hierarchy");
        }

        #endregion

        /// <summary>
        /// Adds the handlers the designer does not wire. Hierarchy boxes get textBox_TextChanged,
        /// which empties the output on any edit. Point-to-point boxes get the delimiter-mirroring
        /// handler. Start boxes copy their text into the end box on LostFocus, focus shows hint
        /// tooltips, every input and the output box filter typed characters, and hierarchy end
        /// boxes compare start against end when they lose focus.
        /// </summary>
        private void initControlEvents()
        {
            #region Hierarchy

            this.textBoxBuilding.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxEndFloor.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxEndPanel.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxEndPort.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxEndRack.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxEndTelecomRoom.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxStartFloor.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxStartPanel.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxStartRack.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxStartPort.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxStartTelecomRoom.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxFloorDeliminator.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxPanelDeliminator.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxPortDeliminator.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxRackDeliminator.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxTelecomRoomDeliminator.TextChanged += new System.EventHandler(this.textBox_TextChanged);

            #endregion

            #region From To
            this.textBoxFromStart.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            this.textBoxFromEnd.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            this.textBoxToStart.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            this.textBoxToEnd.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            this.textBoxFromDeliminator.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            this.textBoxToDeliminator.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            #endregion

            #region Focus Event

            // Every start box, including the From and To start boxes, copies itself into its end
            // box when focus leaves. The building level has only one box, so it gets no copy
            // handler.
            this.textBoxStartFloor.LostFocus += new System.EventHandler(this.textBoxStartFloor_LostFocus);
            this.textBoxStartPanel.LostFocus += new System.EventHandler(this.textBoxStartPanel_LostFocus);
            this.textBoxStartRack.LostFocus += new System.EventHandler(this.textBoxStartRack_LostFocus);
            this.textBoxStartPort.LostFocus += new System.EventHandler(this.textBoxStartPort_LostFocus);
            this.textBoxStartTelecomRoom.LostFocus += new System.EventHandler(this.textBoxStartTelecomRoom_LostFocus);

            this.textBoxFromStart.LostFocus += new System.EventHandler(this.textBoxFromStart_LostFocus);
            this.textBoxToStart.LostFocus += new System.EventHandler(this.textBoxToStart_LostFocus);

            // End boxes show an end hint, start boxes a start hint, and delimiter boxes the list
            // of suggested punctuation; each focus creates a new ToolTip.
            this.textBoxEndFloor.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxEndPanel.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxEndPort.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxEndRack.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxToEnd.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxFromEnd.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);
            this.textBoxEndTelecomRoom.GotFocus += new System.EventHandler(this.textBoxEnd_GotFocus);

            this.textBoxStartFloor.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxStartPanel.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxStartRack.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxStartPort.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxStartTelecomRoom.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxToStart.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);
            this.textBoxFromStart.GotFocus += new System.EventHandler(this.textBoxStart_GotFocus);

            this.textBoxFloorDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxPanelDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxPortDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxRackDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxTelecomRoomDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxFromDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);
            this.textBoxToDeliminator.GotFocus += new System.EventHandler(this.textBoxDeliminator_GotFocus);

            // Delimiter boxes get txtDelimiter_KeyPress here and KeypressFilter further down; both
            // run on each key, in the order they were added.
            this.textBoxFloorDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxPanelDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxPortDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxRackDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxTelecomRoomDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxFromDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            this.textBoxToDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelimiter_KeyPress);
            #endregion

            #region KeyPress

            // The output box is filtered as well, so keys typed into the list by hand pass the
            // same reserved-character and apostrophe test as the inputs.
            this.textBoxBuilding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxEndFloor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxEndPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxEndPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxEndRack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxEndTelecomRoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxStartFloor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxStartPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxStartRack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxStartPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxStartTelecomRoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.richTextBoxLabelListGenerated.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxFromStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxFromEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxToStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxToEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxFloorDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxPanelDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxPortDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxRackDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxTelecomRoomDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxFromDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            this.textBoxToDeliminator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeypressFilter);
            #endregion

            #region LostFocus
            // Only the five hierarchy end boxes get the mismatch check; the point-to-point end
            // boxes are checked only when the list is built.
            this.textBoxEndFloor.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            this.textBoxEndPanel.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            this.textBoxEndPort.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            this.textBoxEndRack.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            this.textBoxEndTelecomRoom.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            // Switching tabs regenerates the list for the newly shown tab.
            this.tabControlLabelList.SelectedIndexChanged += new System.EventHandler(this.tabControlLabelList_SelectedIndexChanged);            
            #endregion
        }

        /// <summary>
        /// Refreshes the save and export buttons, then regenerates the list for the selected tab on
        /// the worker. RunWorkerAsync throws InvalidOperationException if a previous run is still
        /// busy.
        /// </summary>
        private void tabControlLabelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                buttonEnable_Disable("Hierarchy");
            else
                buttonEnable_Disable("P2P");

            backgroundWorkerGenerateLables.RunWorkerAsync(this);
        }
        #region buttonEnable_Disable
        /// <summary>
        /// Enables btnSave, btnExportInstrument and btnExportUSB only while the output holds
        /// non-blank text. Blank means empty after Trim, so an output of spaces or line breaks
        /// counts as empty.
        /// </summary>
        public void buttonEnable_Disable(String page)
        {
            if (richTextBoxLabelListGenerated.Text.Trim().Length > 0)
            {
                btnSave.Enabled = true;
                btnExportInstrument.Enabled = true;
                btnExportUSB.Enabled = true;

            }
            else
            {
                btnSave.Enabled = false;
                btnExportInstrument.Enabled = false;
                btnExportUSB.Enabled = false;
                
            }
           
        }
        #endregion

        #region checkLabelMisMatch

        /// <summary>
        /// Runs when a hierarchy end box loses focus. For each checked level with both boxes
        /// filled, it tests the pair with checkStringsValidity; on failure it warns and copies the
        /// start value into the end box, which always leaves a valid one-label range. Levels with
        /// an empty box are skipped.
        /// </summary>
        private void checkLabelMisMatch(object sender, EventArgs e)
        {
            // Unhooks this handler from all five end boxes while it runs, so focus moving to the
            // message box cannot start it again part way; the handlers are re-attached at the end.
            textBoxEndFloor.LostFocus -= new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndPanel.LostFocus -= new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndPort.LostFocus -= new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndRack.LostFocus -= new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndTelecomRoom.LostFocus -= new System.EventHandler(this.checkLabelMisMatch);

            // Example: start "01" with end "0A" fails, because the last position pairs a digit
            // with a letter and they differ, so the end box becomes "01".
            if (checkBoxFloor.Checked && !textBoxStartFloor.Text.Equals(string.Empty) && !textBoxEndFloor.Text.Equals(string.Empty))
            {
                if (!checkStringsValidity(textBoxStartFloor.Text, textBoxEndFloor.Text))
                {
                    CustomMessageBox.Show(string.Format("{0}: {1}", GlobalStrings.Context_Floor, GlobalStrings.MessageBox_Label_Mismatch), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                    textBoxEndFloor.Text = textBoxStartFloor.Text;
                }
            }

            if (checkBoxTelecomRoom.Checked && !textBoxStartTelecomRoom.Text.Equals(string.Empty) && !textBoxEndTelecomRoom.Text.Equals(string.Empty))
            {
                if (!checkStringsValidity(textBoxStartTelecomRoom.Text, textBoxEndTelecomRoom.Text))
                {
                    CustomMessageBox.Show(string.Format("{0}: {1}", GlobalStrings.Context_Telecom_Room, GlobalStrings.MessageBox_Label_Mismatch), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                    textBoxEndTelecomRoom.Text = textBoxStartTelecomRoom.Text;
                }
            }
            if (checkBoxRack.Checked && !textBoxStartRack.Text.Equals(string.Empty) && !textBoxEndRack.Text.Equals(string.Empty))
            {
                if (!checkStringsValidity(textBoxStartRack.Text, textBoxEndRack.Text))
                {
                    CustomMessageBox.Show(string.Format("{0}: {1}", GlobalStrings.Context_Rack, GlobalStrings.MessageBox_Label_Mismatch), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                    textBoxEndRack.Text = textBoxStartRack.Text;
                }
            }
            if (checkBoxPanel.Checked && !textBoxStartPanel.Text.Equals(string.Empty) && !textBoxEndPanel.Text.Equals(string.Empty))
            {
                if (!checkStringsValidity(textBoxStartPanel.Text, textBoxEndPanel.Text))
                {
                    CustomMessageBox.Show(string.Format("{0}: {1}", GlobalStrings.Context_Panel, GlobalStrings.MessageBox_Label_Mismatch), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                    textBoxEndPanel.Text = textBoxStartPanel.Text;
                }
            }
            if (checkBoxPort.Checked && !textBoxStartPort.Text.Equals(string.Empty) && !textBoxEndPort.Text.Equals(string.Empty))
            {
                if (!checkStringsValidity(textBoxStartPort.Text, textBoxEndPort.Text))
                {
                    CustomMessageBox.Show(string.Format("{0}: {1}", GlobalStrings.Context_Port, GlobalStrings.MessageBox_Label_Mismatch), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                    textBoxEndPort.Text = textBoxStartPort.Text;
                }
            }

            // Re-attaches the handlers removed at the top. Each removal and addition must stay
            // paired, or a box ends up with the check running twice or not at all.
            textBoxEndFloor.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndPanel.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndPort.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndRack.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
            textBoxEndTelecomRoom.LostFocus += new System.EventHandler(this.checkLabelMisMatch);
        }

        #endregion

        #region Check Events

        #region checkBox_Building_CheckedChanged
        /// <summary>
        /// Enables the building box only while its level is checked; the other level handlers do
        /// the same for their start, end and delimiter boxes, and each of them refreshes the save
        /// and export buttons.
        /// </summary>
        private void checkBoxBuilding_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxBuilding.Enabled = this.checkBoxBuilding.Checked;
            buttonEnable_Disable("Hierarchy");
        }

        #endregion

        #region checkBox_Floor_CheckedChanged
        /// <summary>
        /// An unchecked level is left out of the generated labels, out of the template header and
        /// out of the test in fnTextAvailablity_for_LBTT.
        /// </summary>
        private void checkBoxFloor_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxStartFloor.Enabled = this.checkBoxFloor.Checked;
            this.textBoxEndFloor.Enabled = this.checkBoxFloor.Checked;
            this.textBoxFloorDeliminator.Enabled = this.checkBoxFloor.Checked;
            buttonEnable_Disable("Hierarchy");
        }
        #endregion

        #region checkBox_Telecom_CheckedChanged
        private void checkBoxTelecomRoom_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxStartTelecomRoom.Enabled = this.checkBoxTelecomRoom.Checked;
            this.textBoxEndTelecomRoom.Enabled = this.checkBoxTelecomRoom.Checked;
            this.textBoxTelecomRoomDeliminator.Enabled = this.checkBoxTelecomRoom.Checked;
            buttonEnable_Disable("Hierarchy");
        }
        #endregion       

        #region checkBox_Rack_CheckedChanged
        private void checkBoxRack_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxStartRack.Enabled = this.checkBoxRack.Checked;
            this.textBoxEndRack.Enabled = this.checkBoxRack.Checked;
            this.textBoxRackDeliminator.Enabled = this.checkBoxRack.Checked;
            buttonEnable_Disable("Hierarchy");
        }
        #endregion

        #region checkBox_Panel_CheckedChanged
        private void checkBoxPanel_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxStartPanel.Enabled = this.checkBoxPanel.Checked;
            this.textBoxEndPanel.Enabled = this.checkBoxPanel.Checked;
            this.textBoxPanelDeliminator.Enabled = this.checkBoxPanel.Checked;
            buttonEnable_Disable("Hierarchy");

        }
        #endregion

        #region checkBox_Port_CheckedChanged
        private void checkBoxPort_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxStartPort.Enabled = this.checkBoxPort.Checked;
            this.textBoxEndPort.Enabled = this.checkBoxPort.Checked;
            this.textBoxPortDeliminator.Enabled = this.checkBoxPort.Checked;
            buttonEnable_Disable("Hierarchy");
        }
        #endregion
        #endregion

        #region textBoxStartTelecomRoom_LostFocus
        /// <summary>
        /// Copies the start value into the end box as soon as the start box loses focus, giving a
        /// one-label range by default. The write raises the end box's TextChanged, which empties
        /// the output.
        /// </summary>
        private void textBoxStartTelecomRoom_LostFocus(object sender, EventArgs e)
        {
            textBoxEndTelecomRoom.Text = textBoxStartTelecomRoom.Text;
        }
        #endregion

        #region textBoxStartPort_LostFocus
        private void textBoxStartPort_LostFocus(object sender, EventArgs e)
        {
            textBoxEndPort.Text = textBoxStartPort.Text;
        }
        #endregion

        #region textBoxStartRack_LostFocus
        private void textBoxStartRack_LostFocus(object sender, EventArgs e)
        {
            textBoxEndRack.Text = textBoxStartRack.Text;
        }
        #endregion

        #region textBoxStartPanel_LostFocus
        private void textBoxStartPanel_LostFocus(object sender, EventArgs e)
        {
            textBoxEndPanel.Text = textBoxStartPanel.Text;
        }
        #endregion
        #region textBoxStartFloor_LostFocus

        private void textBoxStartFloor_LostFocus(object sender, EventArgs e)
        {
            textBoxEndFloor.Text = textBoxStartFloor.Text;
        }
        #endregion

        #region textBoxToStart_LostFocus
        /// <summary>
        /// Point-to-point counterpart: the To end box is reset to the To start value. These writes
        /// do not empty the output, since point-to-point boxes are not hooked to
        /// textBox_TextChanged.
        /// </summary>
        private void textBoxToStart_LostFocus(object sender, EventArgs e)
        {
            textBoxToEnd.Text = textBoxToStart.Text;
        }
        #endregion

        #region textBoxFromStart_LostFocus
        private void textBoxFromStart_LostFocus(object sender, EventArgs e)
        {
            textBoxFromEnd.Text = textBoxFromStart.Text;
        }
        #endregion

        #region textBox_TextChanged

        /// <summary>
        /// Empties the output on any hierarchy edit, so a generated list never outlives a change to
        /// its inputs. Clearing also disables the save and export buttons through the output box's
        /// own TextChanged handler.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            this.richTextBoxLabelListGenerated.Text = String.Empty;
        }
        #endregion

        #region textBoxToFrom_TextChanged
        /// <summary>
        /// Keeps the two point-to-point delimiter boxes identical: whichever one changes, its text
        /// is written into both. Only the From delimiter is read when labels are built and saved,
        /// so the To box acts as a mirror. The handler is detached from both delimiter boxes during
        /// the writes so those writes cannot re-enter it.
        /// </summary>
        private void textBoxToFrom_TextChanged(object sender, EventArgs e)
        {
            // The cast holds because initControlEvents attaches this handler only to TextBox
            // controls.
            TextBox txtBox = ((TextBox)sender);
            textBoxFromDeliminator.TextChanged -= new System.EventHandler(this.textBoxToFrom_TextChanged);
            textBoxToDeliminator.TextChanged -= new System.EventHandler(this.textBoxToFrom_TextChanged);

            if (txtBox.Equals(textBoxFromDeliminator) || txtBox.Equals(textBoxToDeliminator))
            {
                this.textBoxFromDeliminator.Text = txtBox.Text;
                this.textBoxToDeliminator.Text = txtBox.Text;
            }

            textBoxFromDeliminator.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
            textBoxToDeliminator.TextChanged += new System.EventHandler(this.textBoxToFrom_TextChanged);
        }

        #endregion
        #region textBox_TextChanged

        /// <summary>
        /// Builds the hierarchy list. A start and an end label are assembled level by level:
        /// building text, then delimiter plus value for each checked level whose start and end have
        /// equal length and pass checkStringsValidity. Both are then checked and expanded by
        /// generateIncrementalLabel. Example: building "B", floor "-" 01..02 and port "." 1..2 give
        /// start "B-01.1" and end "B-02.2". A level failing its checks is dropped from both labels
        /// without a message.
        /// </summary>
        private void textBox_TextChanged()
        {
            StringBuilder sb_start = new StringBuilder();
            StringBuilder sb_end = new StringBuilder();           

            // The building has a single box, so the same text opens both labels and has no
            // delimiter before it.
            if (checkBoxBuilding.Checked)
            {
                sb_start.Append(this.textBoxBuilding.Text);
                sb_end.Append(this.textBoxBuilding.Text);
            }

            if (checkBoxFloor.Checked && textBoxStartFloor.Text.Length == textBoxEndFloor.Text.Length && checkStringsValidity(textBoxStartFloor.Text, textBoxEndFloor.Text))
            {
                sb_start.Append(this.textBoxFloorDeliminator.Text);
                sb_start.Append(this.textBoxStartFloor.Text);
                sb_end.Append(this.textBoxFloorDeliminator.Text);
                sb_end.Append(this.textBoxEndFloor.Text);
            }
            if (checkBoxTelecomRoom.Checked && textBoxStartTelecomRoom.Text.Length == textBoxEndTelecomRoom.Text.Length
                && checkStringsValidity(textBoxStartTelecomRoom.Text, textBoxEndTelecomRoom.Text))
            {
                sb_start.Append(this.textBoxTelecomRoomDeliminator.Text);
                sb_start.Append(this.textBoxStartTelecomRoom.Text);
                sb_end.Append(this.textBoxTelecomRoomDeliminator.Text);
                sb_end.Append(this.textBoxEndTelecomRoom.Text);
            }
            if (checkBoxRack.Checked && textBoxStartRack.Text.Length == textBoxEndRack.Text.Length
                && checkStringsValidity(textBoxStartRack.Text, textBoxEndRack.Text))
            {
                sb_start.Append(this.textBoxRackDeliminator.Text);
                sb_start.Append(this.textBoxStartRack.Text);
                sb_end.Append(this.textBoxRackDeliminator.Text);
                sb_end.Append(this.textBoxEndRack.Text);
            }
            if (checkBoxPanel.Checked && textBoxStartPanel.Text.Length == textBoxEndPanel.Text.Length
                && checkStringsValidity(textBoxStartPanel.Text, textBoxEndPanel.Text))
            {
                sb_start.Append(this.textBoxPanelDeliminator.Text);
                sb_start.Append(this.textBoxStartPanel.Text);
                sb_end.Append(this.textBoxPanelDeliminator.Text);
                sb_end.Append(this.textBoxEndPanel.Text);
            }
            if (checkBoxPort.Checked && textBoxStartPort.Text.Length == textBoxEndPort.Text.Length
                && checkStringsValidity(textBoxStartPort.Text, textBoxEndPort.Text))
            {
                sb_start.Append(this.textBoxPortDeliminator.Text);
                sb_start.Append(this.textBoxStartPort.Text);
                sb_end.Append(this.textBoxPortDeliminator.Text);
                sb_end.Append(this.textBoxEndPort.Text);
            }

            // Only the start label is measured; a start of 70 characters or more stops generation
            // with a warning and leaves the output as it was.
            if (!validateLabelLength(sb_start.ToString())) return;

            List<string> sortedList = new List<string>();
            sortedList.Add(sb_start.ToString());
            sortedList.Add(sb_end.ToString());
            sortedList.Sort(new NaturalComparer());

            // Every pair is checked for order with validateIncrementalString, including pairs of
            // unchecked levels, so an out-of-order pair in an unchecked level still stops
            // generation, with no message.
            if (validateIncrementalString(textBoxStartFloor.Text, textBoxEndFloor.Text) &&
                validateIncrementalString(textBoxStartTelecomRoom.Text, textBoxEndTelecomRoom.Text) &&
                validateIncrementalString(textBoxStartRack.Text, textBoxEndRack.Text) &&
                validateIncrementalString(textBoxStartPanel.Text, textBoxEndPanel.Text) &&
                validateIncrementalString(textBoxStartPort.Text, textBoxEndPort.Text))
            {
                // Expansion runs on the whole composed labels, so a carry passes from one level to
                // the next. With "B-01.1" to "B-02.2" the output is B-01.1, B-01.2, B-02.1,
                // B-02.2: the port resets to 1 when the floor steps.
                string result = generateIncrementalLabel(sb_start.ToString(), sb_end.ToString());
                string[] resultArray = result.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                StringBuilder sb = new StringBuilder();

                // The result ends with a line break, so the split leaves an empty last element.
                // Decrementing drops it and the cap keeps at most 1000 labels. Example: 6 labels
                // split into 7 pieces give size 6; 1500 labels give 1000.
                int size = resultArray.Length;
                size--;
                size = (size > 1000 ? 1000 : size);
                for (int i = 0; i < size; i++)
                {
                    sb.AppendLine(String.Format("{0}", resultArray[i]));
                }

                this.richTextBoxLabelListGenerated.Text = sb.ToString();
            }
        }
        #endregion

        #region SetText

        private delegate void SetTextCallback(string text);
        private void SetText(string text)
        {
            if (richTextBoxLabelListGenerated.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.richTextBoxLabelListGenerated.Text = text;
            }
        }
        #endregion

        #region validateLabelLength

        /// <summary>
        /// Returns false and warns when the text reaches MaxCabelLabelLength. Callers pass only the
        /// first label; every generated label has that same length, since incrementCharArray only
        /// changes characters in place, so one test covers the list.
        /// </summary>
        private bool validateLabelLength(string sb_start)
        {
            if (sb_start.Length >= MaxCabelLabelLength)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Max_Char_LBT, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region textBoxToFrom_TextChanged
        /// <summary>
        /// Builds the point-to-point list. Each side is expanded only when both its boxes are
        /// filled, equal in length, in natural order and valid for checkStringsValidity; if either
        /// side fails, the output is emptied. The two lists are joined line by line with the From
        /// delimiter, stopping at the shorter. Example: From A1..A3 and To B1..B2 with "-" give
        /// "A1-B1" and "A2-B2".
        /// </summary>
        private void textBoxToFrom_TextChanged()
        {
            string result_to = String.Empty;
            string result_from = String.Empty;

            if (!textBoxToStart.Text.Equals(String.Empty) && !textBoxToEnd.Text.Equals(String.Empty) && textBoxToStart.TextLength == textBoxToEnd.TextLength && validateIncrementalString(textBoxToStart.Text, textBoxToEnd.Text) && checkStringsValidity(textBoxToStart.Text, textBoxToEnd.Text))
            {
                result_to = generateIncrementalLabel(textBoxToStart.Text.ToString(), textBoxToEnd.Text.ToString());
            }

            if (!textBoxFromStart.Text.Equals(String.Empty) && !textBoxFromEnd.Text.Equals(String.Empty) && textBoxFromStart.TextLength == textBoxFromEnd.TextLength && validateIncrementalString(textBoxFromStart.Text, textBoxFromEnd.Text) && checkStringsValidity(textBoxFromStart.Text, textBoxFromEnd.Text))
            {
                result_from = generateIncrementalLabel(textBoxFromStart.Text.ToString(), textBoxFromEnd.Text.ToString());
            }


            if (!result_to.Equals(String.Empty) && !result_from.Equals(String.Empty))
            {
                string[] _toarray = result_to.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string[] _fromarray = result_from.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                StringBuilder sb = new StringBuilder();
                // Both lists end with an empty element from their final line break, so the shorter
                // length minus one is the number of real pairs; it is then capped at 1000.
                // Example: 4 and 3 elements give size 2.
                int size = _toarray.Length < _fromarray.Length ? _toarray.Length : _fromarray.Length;
                size--;
                
                size = (size > 1000 ? 1000 : size);


                // Every line has the same length, because each side's labels keep its start's
                // length and the delimiter is fixed, so measuring the first pair covers the whole
                // list.
                if (!validateLabelLength(String.Format("{0}{1}{2}", _fromarray[0], textBoxFromDeliminator.Text, _toarray[0]))) return;

                for (int i = 0; i < size; i++)
                {
                    sb.AppendLine(String.Format("{0}{1}{2}", _fromarray[i], textBoxFromDeliminator.Text, _toarray[i]));
                }

                richTextBoxLabelListGenerated.Text = sb.ToString();
            }
            else
            {
                richTextBoxLabelListGenerated.Text = String.Empty;
            }
        }
        #endregion

        #region textBoxStart_GotFocus

        /// <summary>
        /// Shows a start hint for TOOLTIP_INTERVAL milliseconds. The point is the box's location
        /// within its parent table, plus its width to the right and twice its height down, passed
        /// to Show as coordinates on the form.
        /// </summary>
        private void textBoxStart_GotFocus(object sender, EventArgs e)
        {
            TextBox txtBox = ((TextBox)sender);
            ToolTip t = new ToolTip();
            t.Show(String.Format("{0}:", GlobalStrings.LBT_Start_With), this, txtBox.Location.X + txtBox.Size.Width, txtBox.Location.Y + txtBox.Size.Height * 2, TOOLTIP_INTERVAL);
        }

        #endregion

        #region textBoxEnd_GotFocus

        /// <summary>
        /// End-box version of the focus hint, placed the same way.
        /// </summary>
        private void textBoxEnd_GotFocus(object sender, EventArgs e)
        {
            TextBox txtBox = ((TextBox)sender);
            ToolTip t = new ToolTip();
            t.Show(String.Format("{0}:", GlobalStrings.LBT_End_With), this, txtBox.Location.X + txtBox.Size.Width, txtBox.Location.Y + txtBox.Size.Height * 2, TOOLTIP_INTERVAL);
        }

        #endregion

        #region textBoxDeliminator_GotFocus

        /// <summary>
        /// Delimiter-box version of the focus hint; its text lists the punctuation characters
        /// offered for delimiters.
        /// </summary>
        private void textBoxDeliminator_GotFocus(object sender, EventArgs e)
        {
            TextBox txtBox = ((TextBox)sender);
            ToolTip t = new ToolTip();
            t.Show(String.Format("{0} {1}:", GlobalStrings.LBT_Deliminated_Char, "~`!@#$%^&()_-+={}[];,."), this, txtBox.Location.X + txtBox.Size.Width, txtBox.Location.Y + txtBox.Size.Height * 2, TOOLTIP_INTERVAL);
        }

        #endregion                

        #region generateIncrementalLabel

        /// <summary>
        /// Returns every label from s_start to s_end inclusive, one per line, each followed by
        /// Environment.NewLine. The start is written first; then c_arr_incre is stepped in place by
        /// incrementCharArray from the last position until it equals the end. Example: A1..B3 gives
        /// A1, A2, A3, B1, B2, B3: the digit counts to the end digit 3, resets to the start digit
        /// 1, and the letter carries. Equal inputs give only the start.
        /// </summary>
        private String generateIncrementalLabel(String s_start, String s_end)
        {

            StringBuilder sb_result = new StringBuilder();           
            char[] c_arr_start = s_start.ToCharArray();
            char[] c_arr_end = s_end.ToCharArray();
            // The working copy changed by incrementCharArray; c_arr_start and c_arr_end stay fixed
            // and supply the reset value and the bound for each position.
            char[] c_arr_incre = s_start.ToCharArray();
            int start_index = c_arr_start.Length - 1;

            // The start label is always emitted, even when the loop below adds nothing.
            sb_result.AppendLine(new String(c_arr_start));

            String string_incre = new String(c_arr_incre);
            String string_end = new String(c_arr_end);

            if (string_incre.Equals(string_end) == false)
            {
                // Any exception thrown while stepping ends the loop, and the labels built so far
                // are still returned.
                try
                {
                    // The loop ends only when the working copy equals the end string, so callers
                    // check order and validity before calling.
                    while (new String(c_arr_incre).Equals(string_end) == false)
                    {
                        sb_result.AppendLine(incrementCharArray(start_index, c_arr_incre, c_arr_start, c_arr_end));
                    }

                }
                catch (Exception ex)
                {

                }
            }

            return sb_result.ToString();
        }
        #endregion

        #region incrementCharArray

        /// <summary>
        /// Advances c_arr_incre in place by one step and returns the new label. It returns an empty
        /// string once start_index has moved past the left end. Letters count up only as far as the
        /// end string's letter at that position, then reset to the start letter and carry left.
        /// Digits carry in decimal (9 rolls to 0) while a digit further left in the same run has
        /// not reached its end value. Otherwise digits count up to the end digit (from 9 on to 0
        /// when the start digit is above it) and reset like letters. Any other character, or a
        /// letter whose case differs from the end string's, is skipped, so delimiters and fixed
        /// text never change.
        /// </summary>
        private String incrementCharArray(int start_index, char[] c_arr_incre, char[] c_arr_start, char[] c_arr_end)
        {
            StringBuilder sb_result = new StringBuilder();           
            // Once every position has carried, this returns an empty string, which
            // generateIncrementalLabel appends as an empty line.
            if (start_index < 0) return sb_result.ToString();

            if ((Char.IsLower(c_arr_incre[start_index]) && Char.IsLower(c_arr_end[start_index])) ||
                (Char.IsUpper(c_arr_incre[start_index]) && Char.IsUpper(c_arr_end[start_index])))
            {
                if (c_arr_incre[start_index].Equals(c_arr_end[start_index]) == false)
                {
                    c_arr_incre[start_index]++;
                    sb_result.Append(new String(c_arr_incre));                  

                }
                else
                {
                    // Resets this position and everything to its right to the start string, then
                    // carries into the next position to the left. Example: in A1..B3, A3 at the
                    // end digit becomes A1 before the letter steps to B.
                    revertToStartCharBackwards(start_index, c_arr_incre, c_arr_start);
                    sb_result.Append(incrementCharArray(start_index - 1, c_arr_incre, c_arr_start, c_arr_end));
                }
            }
            else if (Char.IsDigit(c_arr_incre[start_index]) && Char.IsDigit(c_arr_end[start_index]))
            {
                // Carry mode example: in 08..12 the last digit sees a 0 to its left that is not
                // yet 1, so it runs 8, 9, then rolls to 0 while the 0 becomes 1, giving 08, 09,
                // 10; after that the left digit has reached 1 and the last digit is bounded by 2.
                if (checkAdjacentIsDigit(start_index, c_arr_incre, c_arr_start, c_arr_end))
                {
                    if (c_arr_incre[start_index] == '9')
                    {
                        c_arr_incre[start_index] = '0';
                        sb_result.Append(incrementCharArray(start_index - 1, c_arr_incre, c_arr_start, c_arr_end));
                    }
                    else
                    {
                        c_arr_incre[start_index]++;
                        sb_result.Append(new String(c_arr_incre));                     
                    }
                }
                else
                {
                    // No digit to the left can take a carry, so this position is bounded by the
                    // end digit, the same way letters are. A start digit above the end digit goes
                    // on from 9 to 0, as in "08".."12", so A8..B1 gives A8, A9, A0, A1, B8, ...
                    if (c_arr_incre[start_index].Equals(c_arr_end[start_index]) == false)
                    {
                        c_arr_incre[start_index] = c_arr_incre[start_index] == '9' ? '0' : (char)(c_arr_incre[start_index] + 1);
                        sb_result.Append(new String(c_arr_incre));                      
                    }
                    else
                    {
                        revertToStartCharBackwards(start_index, c_arr_incre, c_arr_start);
                        sb_result.Append(incrementCharArray(start_index - 1, c_arr_incre, c_arr_start, c_arr_end));
                    }
                }
            }
            else
            {
                // Positions that are not a same-case letter pair or a digit pair, such as
                // delimiters, pass the step to the left and keep their character.
                sb_result.Append(incrementCharArray(start_index - 1, c_arr_incre, c_arr_start, c_arr_end));
            }

            return sb_result.ToString();

        }
        #endregion

        #region revertToStartCharBackwards

        /// <summary>
        /// Despite the name, it resets from start_index rightwards: that position and all after it
        /// take the start string's characters, so the lower positions restart their count after a
        /// carry.
        /// </summary>
        private void revertToStartCharBackwards(int start_index, char[] c_arr_incre, char[] c_arr_start)
        {
            for (int i = start_index; i < c_arr_incre.Length; i++)
            {
                c_arr_incre[i] = c_arr_start[i];
            }
        }
        #endregion

        #region checkAdjacentIsDigit

        /// <summary>
        /// Scans left from start_index - 1 across the run of digits next to it. Returns true at the
        /// first digit that differs from its end value, meaning the run can absorb a carry; false
        /// at the first non-digit, at the left edge, or when every digit in the run equals its end.
        /// Example: 08 against 12 at index 1 sees 0 versus 1, so true; 18 against 12 sees 1 equal
        /// 1, then the edge, so false.
        /// </summary>
        private bool checkAdjacentIsDigit(int start_index, char[] c_arr_incre, char[] c_arr_start, char[] c_arr_end)
        {
            for (int i = 1; i < c_arr_incre.Length; i++)
            {
                if (start_index - i < 0) break;
                if (Char.IsDigit(c_arr_incre[start_index - i]) && !(c_arr_incre[start_index - i].Equals(c_arr_end[start_index - i])))
                {
                    return true;
                }
                else if (!Char.IsDigit(c_arr_incre[start_index - i]))
                {
                    return false;
                }
            }
            return false;
        }

        #endregion

        #region checkStringsValidity
        /// <summary>
        /// Returns true when the two strings can bound a range: equal length, and at each position
        /// two letters of the same case with start not after end, two digits in any order, or the
        /// same character. Example: "A9" and "B1" pass, since digits are not compared; "B1" and
        /// "A1" fail on B after A; "a" against "B" fails, because mixed-case pairs must match
        /// exactly.
        /// </summary>
        private bool checkStringsValidity(String s_start, String s_end)
        {
            char[] c_arr_start = s_start.ToCharArray();
            char[] c_arr_end = s_end.ToCharArray();

            if (!c_arr_start.Length.Equals(c_arr_end.Length)) return false;
            for (int i = (c_arr_start.Length - 1); i >= 0; i--)
            {
                if ((Char.IsLower(c_arr_start[i]) && Char.IsLower(c_arr_end[i])) ||
                    (Char.IsUpper(c_arr_start[i]) && Char.IsUpper(c_arr_end[i])))
                {
                    if (c_arr_start[i] > c_arr_end[i])
                    {
                        return false;
                    }
                }
                else if (!Char.IsDigit(c_arr_start[i]) || !Char.IsDigit(c_arr_end[i]))
                {
                    if (!c_arr_start[i].Equals(c_arr_end[i])) return false;
                }

            }
            return true;
        }
        #endregion

        #region validateIncrementalString

        /// <summary>
        /// True when s_start sorts before or equal to s_end under NaturalComparer. Equal strings
        /// always pass because the first sorted entry equals s_start either way, and so do two
        /// empty strings, which lets empty levels through in textBox_TextChanged.
        /// </summary>
        private bool validateIncrementalString(String s_start, String s_end)
        {
            List<String> sortedList = new List<string>();
            sortedList.Add(s_start.ToString());
            sortedList.Add(s_end.ToString());
            sortedList.Sort(new NaturalComparer());
            if (sortedList[0].Equals(s_start.ToString()))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region buttonExportUSB_Click
        /// <summary>
        /// Opens the USB export dialog with the output prefixed by a header line: the first line of
        /// the hierarchy template, with level tags and lengths, on the hierarchy tab, or the
        /// literal Point2Point otherwise. Splitting on the characters of NewLine and taking element
        /// 0 keeps just that header line.
        /// </summary>
        private void buttonExportUSB_Click(object sender, EventArgs e)
        {
            ExportUSBDrive dialogUSB = new ExportUSBDrive(ExportUSBDrive.ExportType.Label_List);
            if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                dialogUSB.LabelList = string.Format("{0}{1}{2}", saveHierarchyLBT().Split(Environment.NewLine.ToCharArray())[0], Environment.NewLine, richTextBoxLabelListGenerated.Text);
            else
                dialogUSB.LabelList = string.Format("{0}{1}{2}", "Point2Point", Environment.NewLine, richTextBoxLabelListGenerated.Text);

            if (dialogUSB.ShowDialog() == DialogResult.OK)
                CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Export_Success, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
        }
        #endregion              

        #region buttonExportToCSV_Click

        /// <summary>
        /// Writes the output to a CSV only when no line is longer than MaxCabelLabelLength and the
        /// chosen file is not held open elsewhere. The text goes out as UTF-16 (Encoding.Unicode)
        /// exactly as shown, one label per line, and the file is then opened with its associated
        /// program. The suggested name is the form's Text.
        /// </summary>
        private void buttonExportToCSV_Click(object sender, EventArgs e)
        {
            isLength = checkCableLabel_Length();
            if (isLength == true)
            {
                // SaveFileDialog adds the default extension when the user types a name without
                // one.
                SaveFileDialog _saveFile = new SaveFileDialog
                {
                    DefaultExt = "CSV",
                    Title = string.Format("{0} CSV", GlobalStrings.Dialog_Save_As),
                    Filter = "Comma Seperated Values(*.csv)|*.csv",
                    FileName = string.Format("{0}", this.Text),
                };

                if (_saveFile.ShowDialog() == DialogResult.OK)
                {
                    if (!IsFileLocked(_saveFile.FileName))
                    {                        
                        // The false argument overwrites any existing file instead of appending to
                        // it.
                        using (StreamWriter _file = new StreamWriter(_saveFile.FileName, false, System.Text.Encoding.Unicode))
                        {
                            _file.WriteLine(richTextBoxLabelListGenerated.Text);
                            _file.Flush();
                        }

                        openSavedFile(_saveFile.FileName);

                    }
                }
            }
        }

        /// <summary>
        /// Opens the written file with its associated program; where none opens it, says the file
        /// is not accessible, as the detail windows do for their reports.
        /// </summary>
        private void openSavedFile(string file_path)
        {
            try
            {
                System.Diagnostics.Process.Start(file_path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }
        }

        /// <summary>
        /// Tests whether an existing file can be opened for reading and writing by briefly opening
        /// it. An IOException, such as another program holding the file, shows its message and
        /// returns true; a missing file returns false, since the caller will create it.
        /// </summary>
        protected bool IsFileLocked(string filePath)
        {
            Stream stream = null;
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    // The stream is disposed by the using block as soon as it opens; succeeding in
                    // opening it is the whole test.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open))
                    {
                        stream = fs;
                    }
                }
            }
            catch (IOException se)
            {
                CustomMessageBox.Show(se.Message, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            //file is not locked
            return false;
        }

        #region CSVFileNumber
        /// <summary>
        /// Returns a file name that does not exist yet by adding or replacing a "(n)" counter
        /// before the extension, assuming a four-character extension such as .csv. Example: with
        /// labels.csv and labels(1).csv present, the first pass gives labels(1).csv, the second
        /// strips back to labels and gives labels(2).csv. Everything from the last '(' of the base
        /// name is cut, so a(b).csv becomes a(1).csv.
        /// </summary>
        public string CSVFileNumber(string filename)
        {
            int i = 0;
            while (System.IO.File.Exists(filename))
            {
                filename = filename.Remove(filename.Length - 4);
                if (filename.Contains("("))
                {
                    int x = filename.LastIndexOf("(");
                    filename = filename.Substring(0, x);
                }
                i = i + 1;
                filename = string.Format("{0}({1}){2}", filename, i, ".csv");
            }
            return filename;
        }
        #endregion
        #endregion

        #region buttonSave_Click

        /// <summary>
        /// Writes a template (.LBTT) for the current tab, from saveHierarchyLBT on the hierarchy
        /// tab and saveFromToLBT otherwise. The file holds the header plus the start and end lines,
        /// not the generated list.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog _saveFile = new SaveFileDialog
            {
                DefaultExt = "LBTT",
                Title = string.Format("{0} LBT", GlobalStrings.Dialog_Save_As),
                Filter = "LBTT File (*.LBTT)|*.LBTT"
            };

            if (_saveFile.ShowDialog() == DialogResult.OK)
            {
                if (_saveFile.OverwritePrompt)
                {
                    using (StreamWriter _file = new StreamWriter(_saveFile.FileName))
                    {
                        if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                        {
                            _file.Write(saveHierarchyLBT());
                        }
                        else
                        {
                            _file.Write(saveFromToLBT());
                        }
                    }
                }
            }
        }
        #endregion

        #region buttonLoad_Click

        /// <summary>
        /// Clears the hierarchy inputs and the output before the dialog opens, so cancelling still
        /// leaves them empty, then imports the chosen .lbt or .LBTT file through fnImport.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            clearCtrl();

            OpenFileDialog _openFile = new OpenFileDialog
            {
                DefaultExt = "lbt",
                Title = string.Format("{0} LBT", GlobalStrings.Dialog_Open),
                Filter = "Files (*.lbt;*.LBTT)|*.lbt;*.LBTT"
            };

            if (_openFile.ShowDialog() == DialogResult.OK)
            {
                fnImport(Path.GetExtension(_openFile.FileName), _openFile.FileName);
            }
        }
        #endregion

        /// <summary>
        /// Resets the hierarchy text boxes, the output and CSV_FileName; point-to-point boxes and
        /// the level check boxes keep their values. Clearing the output disables the save and
        /// export buttons through its TextChanged handler.
        /// </summary>
        public void clearCtrl()
        {
            textBoxBuilding.Text = String.Empty;
            textBoxFloorDeliminator.Text = String.Empty;
            textBoxStartFloor.Text = String.Empty;
            textBoxEndFloor.Text = String.Empty;
            textBoxTelecomRoomDeliminator.Text = String.Empty;
            textBoxStartTelecomRoom.Text = String.Empty;
            textBoxEndTelecomRoom.Text = String.Empty;
            textBoxPanelDeliminator.Text = String.Empty;
            textBoxStartPanel.Text = String.Empty;
            textBoxEndPanel.Text = String.Empty;
            textBoxPortDeliminator.Text = String.Empty;
            textBoxStartPort.Text = String.Empty;
            textBoxStartPort.Text = String.Empty;
            textBoxEndPort.Text = String.Empty;
            textBoxRackDeliminator.Text = String.Empty;
            textBoxStartRack.Text = String.Empty;
            textBoxEndRack.Text = String.Empty;
            richTextBoxLabelListGenerated.Text = String.Empty;
            CSV_FileName = String.Empty;
        }

        #region buttonExit_Click

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region saveHierarchyLBT

        /// <summary>
        /// Serializes the hierarchy inputs as three lines: a header of tag, value length and
        /// delimiter length for each checked level, then the start label and the end label. The
        /// building entry has delimiter length 0 and uses one text for both labels, and the
        /// trailing comma is removed. Example: building "B" and floor "-" 01..02 give
        /// "Building,1,0,Floor,2,1", then "B-01" and "B-02".
        /// </summary>
        private String saveHierarchyLBT()
        {
            StringBuilder _file_format = new StringBuilder();
            StringBuilder _file_start = new StringBuilder();
            StringBuilder _file_end = new StringBuilder();

            if (checkBoxBuilding.Checked)
            {
                _file_format.Append(BUILDING);
                _file_format.Append(",");
                _file_format.Append(textBoxBuilding.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append("0");
                _file_format.Append(",");
                _file_start.Append(this.textBoxBuilding.Text);
                _file_end.Append(this.textBoxBuilding.Text);
            }

            if (checkBoxFloor.Checked)
            {
                _file_format.Append(FLOOR);
                _file_format.Append(",");
                // The stored length is the start value's; loadHierarchyLBT cuts the end value with
                // the same length.
                _file_format.Append(textBoxStartFloor.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append(textBoxFloorDeliminator.Text.Length.ToString());
                _file_format.Append(",");
                _file_start.Append(this.textBoxFloorDeliminator.Text);
                _file_start.Append(this.textBoxStartFloor.Text);
                _file_end.Append(this.textBoxFloorDeliminator.Text);
                _file_end.Append(this.textBoxEndFloor.Text);
            }
            if (checkBoxTelecomRoom.Checked)
            {
                _file_format.Append(TELECOMROOM);
                _file_format.Append(",");
                _file_format.Append(textBoxStartTelecomRoom.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append(textBoxTelecomRoomDeliminator.Text.Length.ToString());
                _file_format.Append(",");
                _file_start.Append(this.textBoxTelecomRoomDeliminator.Text);
                _file_start.Append(this.textBoxStartTelecomRoom.Text);
                _file_end.Append(this.textBoxTelecomRoomDeliminator.Text);
                _file_end.Append(this.textBoxEndTelecomRoom.Text);
            }
            if (checkBoxRack.Checked)
            {
                _file_format.Append(RACK);
                _file_format.Append(",");
                _file_format.Append(textBoxStartRack.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append(textBoxRackDeliminator.Text.Length.ToString());
                _file_format.Append(",");
                _file_start.Append(this.textBoxRackDeliminator.Text);
                _file_start.Append(this.textBoxStartRack.Text);
                _file_end.Append(this.textBoxRackDeliminator.Text);
                _file_end.Append(this.textBoxEndRack.Text);
            }

            if (checkBoxPanel.Checked)
            {
                _file_format.Append(PANEL);
                _file_format.Append(",");
                _file_format.Append(textBoxStartPanel.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append(textBoxPanelDeliminator.Text.Length.ToString());
                _file_format.Append(",");
                _file_start.Append(this.textBoxPanelDeliminator.Text);
                _file_start.Append(this.textBoxStartPanel.Text);
                _file_end.Append(this.textBoxPanelDeliminator.Text);
                _file_end.Append(this.textBoxEndPanel.Text);
            }

            if (checkBoxPort.Checked)
            {
                _file_format.Append(PORT);
                _file_format.Append(",");
                _file_format.Append(textBoxStartPort.Text.Length.ToString());
                _file_format.Append(",");
                _file_format.Append(textBoxPortDeliminator.Text.Length.ToString());
                _file_format.Append(",");
                _file_start.Append(this.textBoxPortDeliminator.Text);
                _file_start.Append(this.textBoxStartPort.Text);
                _file_end.Append(this.textBoxPortDeliminator.Text);
                _file_end.Append(this.textBoxEndPort.Text);
            }

            // Guards the case with no level checked, where the header is empty and there is no
            // trailing comma to remove.
            if (_file_format.Length > 0)
                _file_format.Remove(_file_format.Length - 1, 1);
            // Each of the three lines ends with a line break, so splitting the saved text on
            // NewLine gives an empty fourth element.
            _file_format.AppendLine();
            _file_format.AppendLine(_file_start.ToString());
            _file_format.AppendLine(_file_end.ToString());
            return _file_format.ToString();
        }
        #endregion

        #region loadHierarchyLBT

        /// <summary>
        /// Reads a template written by saveHierarchyLBT back into the boxes. A cursor, start_pt,
        /// walks both label lines in step: per entry the delimiter is cut first, then the value
        /// from the start and end lines. Example with "Building,1,0,Floor,2,1", "B-01", "B-02":
        /// Building takes "B" (cursor 1), the floor delimiter "-" (cursor 2), start "01" and end
        /// "02" (cursor 4). Returns false at the first unknown tag, so fnImport can try the
        /// point-to-point reader.
        /// </summary>
        private Boolean loadHierarchyLBT(string lbt_format)
        {
            // Fewer than three lines, a short header or a non-numeric length throws here or below;
            // fnImport catches the exception and reports an invalid template.
            string[] array_string = lbt_format.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            string _file_format = array_string[0];
            string _file_start = array_string[1];
            string _file_end = array_string[2];

            String[] _file_format_arr = _file_format.Split(',');

            int start_pt = 0;

            // Entries are read in header order, which must match the order their text appears in
            // the label lines, as saveHierarchyLBT writes them.
            for (int i = 0; i < _file_format_arr.Length; i += 3)
            {

                switch (_file_format_arr[i])
                {
                    case BUILDING:
                        {
                            // The building segment is read only from the start line, since both
                            // lines begin with the same building text.
                            textBoxBuilding.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            // Levels present in the file are checked; levels absent from it keep
                            // their current check state.
                            checkBoxBuilding.Checked = true;
                            break;
                        }
                    case FLOOR:
                        {
                            // The delimiter is cut from the end line; saveHierarchyLBT writes the
                            // same delimiter into both lines, so either line gives the same text.
                            textBoxFloorDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxStartFloor.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxEndFloor.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            checkBoxFloor.Checked = true;
                            break;
                        }


                    case TELECOMROOM:
                        {
                            textBoxTelecomRoomDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxStartTelecomRoom.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxEndTelecomRoom.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            checkBoxTelecomRoom.Checked = true;
                            break;
                        }


                    case RACK:
                        {
                            textBoxRackDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxStartRack.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxEndRack.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            checkBoxRack.Checked = true;
                            break;
                        }

                    case PANEL:
                        {
                            textBoxPanelDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxStartPanel.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxEndPanel.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            checkBoxPanel.Checked = true;
                            break;
                        }


                    case PORT:
                        {
                            textBoxPortDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxStartPort.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxEndPort.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            checkBoxPort.Checked = true;
                            break;
                        }


                    // An unknown tag, such as From or Point2Point, returns false, and boxes
                    // already filled from earlier entries keep their new values.
                    default:
                        return false;

                }

            }

            return true;

        }

        #endregion

        #region saveFromToLBT

        /// <summary>
        /// Serializes the point-to-point inputs: a header "From,&lt;from length&gt;,0,To,&lt;to
        /// length&gt;,&lt;delimiter length&gt;", then From start, delimiter and To start on one
        /// line, and From end, delimiter and To end on the next. Example: A1..A3, "-" and B1..B2
        /// give "From,2,0,To,2,1", "A1-B1" and "A3-B2". The From delimiter is written because the
        /// To box mirrors it.
        /// </summary>
        private String saveFromToLBT()
        {
            StringBuilder _file_format = new StringBuilder();
            StringBuilder _file_start = new StringBuilder();
            StringBuilder _file_end = new StringBuilder();
            // The From entry records delimiter length 0, since the delimiter is stored with the To
            // entry, between the two values.
            _file_format.Append(FROM);
            _file_format.Append(",");
            _file_format.Append(textBoxFromStart.Text.Length.ToString());
            _file_format.Append(",");
            _file_format.Append("0");
            _file_format.Append(",");
            _file_start.Append(this.textBoxFromStart.Text);
            _file_end.Append(this.textBoxFromEnd.Text);

            _file_format.Append(TO);
            _file_format.Append(",");
            _file_format.Append(textBoxToStart.Text.Length.ToString());
            _file_format.Append(",");
            _file_format.Append(textBoxFromDeliminator.Text.Length.ToString());
            _file_start.Append(this.textBoxFromDeliminator.Text);
            _file_end.Append(this.textBoxFromDeliminator.Text);
            _file_start.Append(this.textBoxToStart.Text);
            _file_end.Append(this.textBoxToEnd.Text);

            _file_format.AppendLine();
            _file_format.AppendLine(_file_start.ToString());
            _file_format.AppendLine(_file_end.ToString());
            return _file_format.ToString();
        }
        #endregion

        #region loadFromToLBT

        /// <summary>
        /// Reverse of saveFromToLBT, using the same cursor scheme as loadHierarchyLBT. Setting
        /// textBoxToDeliminator also copies the value into textBoxFromDeliminator through the
        /// mirroring handler. Example: "From,2,0,To,2,1" with "A1-B1" gives From "A1" (cursor 2),
        /// delimiter "-" (cursor 3) and To "B1".
        /// </summary>
        private Boolean loadFromToLBT(string lbt_format)
        {
            string[] array_string = lbt_format.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            string _file_format = array_string[0];
            string _file_start = array_string[1];
            string _file_end = array_string[2];

            String[] _file_format_arr = _file_format.Split(',');

            int start_pt = 0;

            for (int i = 0; i < _file_format_arr.Length; i += 3)
            {

                switch (_file_format_arr[i])
                {
                    case FROM:
                        {
                            textBoxFromStart.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxFromEnd.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);
                            break;
                        }
                    case TO:
                        {
                            textBoxToDeliminator.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 2]));
                            start_pt += Int32.Parse(_file_format_arr[i + 2]);

                            textBoxToStart.Text = _file_start.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            textBoxToEnd.Text = _file_end.Substring(start_pt, Int32.Parse(_file_format_arr[i + 1]));
                            start_pt += Int32.Parse(_file_format_arr[i + 1]);

                            break;
                        }

                    default:
                        return false;

                }

            }

            return true;

        }

        #endregion

        #region initLocalizationText

        /// <summary>
        /// Replaces designer captions with localized strings. The point-to-point column headers
        /// become TestResult_End followed by 1 and 2, and the row labels get a trailing colon.
        /// </summary>
        private void initLocalizationText()
        {
            grouperLabelListGenerator.GroupTitle = GlobalStrings.Menustrip_Label_List_Generator;
            buttonExit.Text = GlobalStrings.Menustrip_Exit;
            buttonSaveTemplate.Text = GlobalStrings.LBT_Save;
            buttonLoadTemplate.Text = GlobalStrings.LBT_Load;
            buttonExportUSB.Text = GlobalStrings.LBT_Export_USB;
            buttonExportToCSV.Text = GlobalStrings.LBT_Export_CSV;
            buttonSaveLBT.Text = GlobalStrings.LBT_SaveAs;
            labelListLimitRemark.Text = GlobalStrings.LBT_Limit_Remark;
            buttonGenerate.Text = GlobalStrings.LBT_Generate;
            tabPageHierarchy.Text = GlobalStrings.LBT_Hierarchy;
            tabPagePointToPoint.Text = GlobalStrings.LBT_Point_To_Point;

            checkBoxBuilding.Text = GlobalStrings.Context_Building;
            checkBoxFloor.Text = GlobalStrings.Context_Floor;
            checkBoxTelecomRoom.Text = GlobalStrings.Context_Telecom_Room;
            checkBoxRack.Text = GlobalStrings.Context_Rack;
            checkBoxPanel.Text = GlobalStrings.Context_Panel;
            checkBoxPort.Text = GlobalStrings.Context_Port;

            labelEnd1.Text = string.Format("{0} 1", GlobalStrings.TestResult_End);
            labelEnd2.Text = string.Format("{0} 2", GlobalStrings.TestResult_End);
            labelFirst.Text = string.Format("{0}:", GlobalStrings.LBT_First);
            labelLast.Text = string.Format("{0}:", GlobalStrings.LBT_Last);
        }
        #endregion      

        #region btnCloud_Click

        /// <summary>
        /// Saves to a user-chosen .lbt file. The dialog starts in the folder named by the first
        /// line of a pointer file kept in a subfolder of the parent of the ApplicationData folder;
        /// the subfolder name depends on eXport.JReporter. A missing pointer file is first created
        /// holding that subfolder's path, and fnSave does the actual write.
        /// </summary>
        private void btnCloud_Click(object sender, EventArgs e)
        {
            SaveFileDialog _saveFile = new SaveFileDialog();
            tempPathforLBT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int i = tempPathforLBT.LastIndexOf('\\');
            if (i != -1)
            {
                tempPathforLBT = tempPathforLBT.Substring(0, i);
            }

            string folderName = String.Empty;

            if (eXport.JReporter == 1)
            {
                folderName = "JReporter";
            }
            else
            {
                folderName = "eXportCloud";
            }

            if (!Directory.Exists(Path.Combine(tempPathforLBT, folderName)))
            {
                Directory.CreateDirectory(Path.Combine(tempPathforLBT, folderName));
            }

            string path = Path.Combine(tempPathforLBT, folderName);
            tempPathforLBT = path + @"\LBTFilePath.txt";

            if (!File.Exists(tempPathforLBT))
            {
                CreateAndWrite(path, tempPathforLBT);
            }
            // If the pointer file cannot be read, ReadPath returns whatever line value it last
            // held.
            _saveFile.InitialDirectory = ReadPath(tempPathforLBT);
            _saveFile.Title = string.Format("{0} LBT", GlobalStrings.Dialog_Save_As);
            _saveFile.FileName = string.Format("{0}", this.Text);
            _saveFile.DefaultExt = "lbt";
            _saveFile.Filter = "Label List File (*.lbt)|*.lbt";

            if (_saveFile.ShowDialog() == DialogResult.OK)
            {
                // Nothing is written when the target is held open elsewhere; IsFileLocked has
                // already shown the reason.
                if (!IsFileLocked(_saveFile.FileName) && _saveFile.OverwritePrompt)
                {
                    fnSave(Path.GetExtension(_saveFile.FileName), _saveFile.FileName);
                }
            }



        }

        /// <summary>
        /// Writes Message as the only line of FileName, replacing any content; a failure is only
        /// written to Trace.
        /// </summary>
        public void CreateAndWrite(string Message, string FileName)
        {
            try
            {
                using (TextWriter tw = new StreamWriter(FileName, false))
                {
                    tw.WriteLine(Message);
                }
            }
            catch (Exception driveEx)
            {
                Trace.Write(driveEx.ToString());
            }
        }

        /// <summary>
        /// Returns the first line of the file at path, which callers use as a dialog's starting
        /// folder. The line is kept in the line field, so after a read error the previous value of
        /// that field is returned.
        /// </summary>
        public string ReadPath(string path)
        {
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    line = sr.ReadLine();
                    sr.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
            finally
            {
                Console.WriteLine("Executing finally block.");
            }
            return line;
        }
        /// <summary>
        /// Uploads a file as the raw body of an HTTP POST to the address and port held by frmLogin,
        /// with user id, company and file name in the query string. The whole file is read into
        /// memory first, the request times out after 15000 ms, and any failure is shown in a
        /// message box. On success HeronGlobal.GlobalVar is set to 2.
        /// </summary>
        public void fileUpload(String fileName, String userid, String _company)
        {
            if (Convert.ToString(frmLogin._ipaddress) != String.Empty && Convert.ToString(frmLogin._port) != String.Empty)
            {
                String url = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//Upload_ToDevice.ashx";
                int i = fileName.LastIndexOf('\\');
                // Splits the path at its last backslash; the folder and name are joined again
                // below to open the file.
                String LBT_fileName = fileName.Substring(i + 1);
                String LBT_LocalDevicePath = fileName.Substring(0, fileName.LastIndexOf('\\'));

                // The query value carries user id, company and file name separated by colons.
                url = url + "?myfile=" + userid + ":" + _company + ":" + LBT_fileName;

                try
                {
                    FileStream fs = new FileStream(LBT_LocalDevicePath + "\\" + LBT_fileName, FileMode.Open);
                    BinaryReader br = new BinaryReader(fs);
                    Byte[] lbt_file_bytes = br.ReadBytes((Int32)fs.Length);
                    long numBytes = lbt_file_bytes.Length;
                    br.Close();
                    fs.Close();

                    WebRequest request = WebRequest.Create(url);
                    request.Method = "POST";
                    request.Timeout = 15000;
                    request.ContentLength = numBytes;
                    // ContentLength must be set before GetRequestStream and must equal the bytes
                    // written, here the whole file.
                    Stream s = request.GetRequestStream();

                    BinaryWriter writer = new BinaryWriter(s);
                    writer.Write(lbt_file_bytes);
                    writer.Close();
                    s.Close();
                    WebResponse response = request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream, Encoding.Default);
                    String responseFromServer = reader.ReadToEnd();
                    response.Close();
                    MessageBox.Show("LBT File Uploaded To eXport Cloud. \n A copy of the LBT file has been saved under :   " + fileName);
                    HeronGlobal.GlobalVar = 2;
                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message);
                }

            }
            else
                MessageBox.Show("IP Address and Port Number should be empty!");
        }
        #endregion

        private void grouperLabelListGenerator_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the save and export buttons on every hierarchy edit; the designer attaches it
        /// to all hierarchy text boxes, not only the building box.
        /// </summary>
        private void textBoxBuilding_TextChanged(object sender, EventArgs e)
        {
            buttonEnable_Disable("Hierarchy");
        }

        /// <summary>
        /// Keeps the hidden template and export buttons disabled once the form has loaded.
        /// </summary>
        private void LabelListGenerator_Load(object sender, EventArgs e)
        {
            buttonExportToCSV.Enabled = false;

            buttonSaveTemplate.Enabled = false;
            buttonSaveLBT.Enabled = false;
            buttonExportUSB.Enabled = false;
        }

        /// <summary>
        /// Designer handler for all six point-to-point boxes; it only refreshes the save and export
        /// buttons.
        /// </summary>
        private void textBoxFromStart_TextChanged(object sender, EventArgs e)
        {

            buttonEnable_Disable("P2P");
        }

        /// <summary>
        /// Returns false and warns if any output line is longer than MaxCabelLabelLength. The text
        /// is trimmed and split on '\n', the separator RichTextBox uses between lines; an empty
        /// output gives one empty line and passes.
        /// </summary>
        public bool checkCableLabel_Length()
        {
            string[] source = richTextBoxLabelListGenerated.Text.Trim().Split('\n');

            if (source.Length > 0)
            {
                for (int i = 0; i <= source.Length - 1; i++)
                {
                    if (source[i].Length > MaxCabelLabelLength)
                    {
                        CustomMessageBox.Show(GlobalStrings.MessageBox_Max_Len_LBT, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return false;
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// Checks every input on both tabs, whether or not its level is checked or its tab is
        /// shown, first against the nine characters Windows forbids in file names and then against
        /// the apostrophe, stopping at the first hit with a message. When all pass, generation
        /// starts on the worker.
        /// </summary>
        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            if (textBoxBuilding.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
            {
                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return;
            }
            else
                if (textBoxBuilding.Text.IndexOfAny(new char[] { '\'' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                else
                if (textBoxEndFloor.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                else
                    if (textBoxEndFloor.Text.IndexOfAny(new char[] { '\'' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    else
                    if (textBoxEndPanel.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                    {
                        CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    else
                        if (textBoxEndPanel.Text.IndexOfAny(new char[] { '\'' }) != -1)
                        {
                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            return;
                        }
                        else
                        if (textBoxEndPort.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                        {
                            CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            return;
                        }
                        else
                            if (textBoxEndPort.Text.IndexOfAny(new char[] { '\'' }) != -1)
                            {
                                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                return;
                            }
                            else

                            if (textBoxEndRack.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                            {
                                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                return;
                            }
                            else
                                if (textBoxEndRack.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                {
                                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                    return;
                                }
                                else


                                if (textBoxEndTelecomRoom.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                {
                                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                    return;
                                }
                                else
                                    if (textBoxEndTelecomRoom.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                    {
                                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        return;
                                    }
                                    else

                                    if (textBoxStartFloor.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                    {
                                        CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        return;
                                    }
                                    else
                                        if (textBoxStartFloor.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                        {
                                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                            return;
                                        }
                                        else
                                        if (textBoxStartPanel.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                        {
                                            CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                            return;
                                        }
                                        else
                                            if (textBoxStartPanel.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                            {
                                                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                return;
                                            }
                                            else

                                            if (textBoxStartRack.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                            {
                                                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                return;
                                            }
                                            else
                                                if (textBoxStartRack.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                {
                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                    return;
                                                }
                                                else


                                                if (textBoxStartPort.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                {
                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                    return;
                                                }
                                                else
                                                    if (textBoxStartPort.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                    {
                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                        return;
                                                    }
                                                    else

                                                    if (textBoxStartTelecomRoom.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                    {
                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                        return;
                                                    }
                                                    else
                                                        if (textBoxStartTelecomRoom.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                        {
                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                            return;
                                                        }
                                                        else

                                                        if (textBoxFromStart.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                        {
                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                            return;
                                                        }
                                                        else
                                                            if (textBoxFromStart.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                            {
                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                return;
                                                            }
                                                            else

                                                            if (textBoxFromEnd.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                            {
                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                return;
                                                            }
                                                            else
                                                                if (textBoxFromEnd.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                {
                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                    return;
                                                                }
                                                                else


                                                                if (textBoxToStart.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                {
                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                    return;
                                                                }
                                                                else
                                                                    if (textBoxToStart.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                    {
                                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                        return;
                                                                    }
                                                                    else

                                                                    if (textBoxToEnd.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                    {
                                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                        return;
                                                                    }
                                                                    else
                                                                        if (textBoxToEnd.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                        {
                                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                            return;
                                                                        }
                                                                    
                                                                        else

                                                                        if (textBoxFloorDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                        {
                                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                            return;
                                                                        }
                                                                        else
                                                                            if (textBoxFloorDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                            {
                                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                return;
                                                                            }
                                                                            else
                                                                            if (textBoxPanelDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                            {
                                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                return;
                                                                            }
                                                                            else
                                                                                if (textBoxPanelDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                {
                                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                    return;
                                                                                }
                                                                                else

                                                                                if (textBoxPortDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                                {
                                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                    return;
                                                                                }
                                                                                else
                                                                                    if (textBoxPortDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                    {
                                                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                        return;
                                                                                    }
                                                                                    else

                                                                                    if (textBoxRackDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                                    {
                                                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                        return;
                                                                                    }
                                                                                    else
                                                                                        if (textBoxRackDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                        {
                                                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                            return;
                                                                                        }
                                                                                        else

                                                                                        if (textBoxTelecomRoomDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                                        {
                                                                                            CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                            return;
                                                                                        }
                                                                                        else
                                                                                            if (textBoxTelecomRoomDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                            {
                                                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                                return;
                                                                                            }
                                                                                            else

                                                                                            if (textBoxFromDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                                            {
                                                                                                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                                return;
                                                                                            }
                                                                                            else
                                                                                                if (textBoxFromDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                                {
                                                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                                    return;
                                                                                                }
                                                                                                else

                                                                                                if (textBoxToDeliminator.Text.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                                                                                {
                                                                                                    CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                                    return;
                                                                                                }
                                                                                                else
                                                                                                    if (textBoxToDeliminator.Text.IndexOfAny(new char[] { '\'' }) != -1)
                                                                                                    {
                                                                                                        CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                                                                                        return;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                       
                                                                                                            this.backgroundWorkerGenerateLables.RunWorkerAsync(this);
                                                                                                        


                                                                                                    }
            // Reached only after the worker has been started, since every failed check returns
            // first; a later instrument export then no longer suggests the old CSV name.
            CSV_FileName = String.Empty;
        }


        #region updateAppStatus
        /// <summary>
        /// Shows the progress dialog owned by this form, then applies the status inside Invoke.
        /// Ready disposes the dialog and stores a new hidden one, which is how it closes;
        /// Processing updates its message and shows it if hidden. Other AppStatus values only
        /// refresh it. Every shown caller already runs on the UI thread, where Invoke runs the
        /// delegate directly.
        /// </summary>
        private void updateAppStatus(AppStatus app_status)
        {
            if (status_msg_box.Visible == false)
            {
                status_msg_box.Show(this);
            }

            this.Invoke(new MethodInvoker(() =>
            {
                switch (app_status)
                {
                    case AppStatus.Ready:
                        status_msg_box.Dispose();
                        status_msg_box = new NotificationDialog();
                        break;
                    case AppStatus.Processing:
                        status_msg_box.updateMessage(this.Text, GlobalStrings.AppStatus_Processing_Msg);
                        if (status_msg_box.Visible == false)
                        {
                            status_msg_box.Show(this);
                        }
                        break;
                }
                status_msg_box.Refresh();
            }));
        }
        #endregion

        #region backgroundWorkerGenerateLables_DoWork

        /// <summary>
        /// Runs on a thread-pool thread but does all its work inside Invoke, because the generators
        /// read and write controls, which only the UI thread may touch. The UI stays busy until
        /// generation ends; the click or tab handler that started the worker returns first. The
        /// selected tab picks which generator runs.
        /// </summary>
        private void backgroundWorkerGenerateLables_DoWork(object sender, DoWorkEventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            this.Invoke(new MethodInvoker(() =>
                {
                    updateAppStatus(AppStatus.Processing);                    
                    if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                        textBox_TextChanged();
                    else
                        textBoxToFrom_TextChanged();                    
                }));
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region backgroundWorkerGenerateLables_RunWorkerCompleted

        /// <summary>
        /// Runs on the UI thread after DoWork finishes and closes the progress dialog by setting
        /// Ready.
        /// </summary>
        private void backgroundWorkerGenerateLables_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateAppStatus(AppStatus.Ready);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        /// <summary>
        /// Same rule as buttonEnable_Disable, applied on every change to the output, including the
        /// clears done by textBox_TextChanged and clearCtrl.
        /// </summary>
        private void richTextBoxLabelListGenerated_TextChanged(object sender, EventArgs e)
        {
            if (richTextBoxLabelListGenerated.Text.Trim().Length > 0)
            {
                btnSave.Enabled = true;
                btnExportInstrument.Enabled = true;
                btnExportUSB.Enabled = true;

            }
            else
            {
                btnSave.Enabled = false;
                btnExportInstrument.Enabled = false;
                btnExportUSB.Enabled = false;
                                    
            }
        }

        /// <summary>
        /// Attached only to the seven delimiter boxes: letters and digits are marked handled, every
        /// other character is marked not handled.
        /// </summary>
        private void txtDelimiter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Attached to every input box and to the output box. A reserved file-name character or an
        /// apostrophe shows a message and is swallowed; any other key goes through. Only typed keys
        /// reach here, so pasted text is tested later by buttonGenerate_Click or the label readers.
        /// </summary>
        private void KeypressFilter(object sender, KeyPressEventArgs e)
        {
            TypedChar = e.KeyChar.ToString();
            if (TypedChar.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
            {
                CustomMessageBox.Show(GlobalStrings.MsgBox_LBL_CharFilter, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                e.Handled = true;
            }
            else
            {
                if (TypedChar.IndexOfAny(new char[] { '\'' }) != -1)
                {
                    CustomMessageBox.Show(GlobalStrings.MsgBox_ProjectName_CharFilter2, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private string browseCSVFile()
        {
            OpenFileDialog _openFile = new OpenFileDialog();
            _openFile.DefaultExt = "csv";
            _openFile.Filter = "Comma Seperated Values (*.csv)|*.csv";
            _openFile.Multiselect = false;
            _openFile.Title = "Select Cable Label List File";

            if (_openFile.ShowDialog() == DialogResult.OK)
            {
                return _openFile.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads a CSV as one label per line. FileShare.ReadWrite lets it read a file another
        /// program still has open, and ReadToEnd reads everything at once, so the loop runs once.
        /// Lines are split on '\n', trimmed, and blank ones dropped. A reserved file-name
        /// character, or a raw line over 75 characters counted before trimming, aborts with a
        /// message and an empty result. Labels are joined with '\n' and labelLength tracks the
        /// longest.
        /// </summary>
        private string readLabels_fromCSV(string filePath)
        {
            string line = String.Empty;
            string labelsList = String.Empty;

            try
            {
                string[] templines;
                StreamReader reader = new StreamReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                while (!reader.EndOfStream)
                {

                    line = reader.ReadToEnd();

                    if (!string.IsNullOrEmpty(line))
                    {
                        templines = line.Split('\n');

                        for (int i = 0; i < templines.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(templines[i]))
                            {
                                line = templines[i].Replace("\n", "").Replace("\r", "").Trim();

                                if (line.Length > 0)
                                {
                                    if (line.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                                    {
                                        CustomMessageBox.Show(GlobalStrings.MessageBox_Label_ValidCharCheck, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        return string.Empty;
                                    }

                                    if (templines[i].Length > 75)
                                    {
                                        CustomMessageBox.Show(GlobalStrings.MessageBox_Label_ValidCharLength, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        return string.Empty;
                                    }

                                    if (labelLength < line.Length)
                                    {
                                        labelLength = line.Length;
                                    }   

                                    if (labelsList.Length > 0)
                                    {
                                        labelsList = labelsList + "\n" + line;
                                    }
                                    else
                                    {
                                        labelsList = labelsList + line;
                                    }
                                }
                            }
                        }
                    }

                }

                reader.Close();
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(ex.Message, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }

            return labelsList.Replace("\r", "");
        }

        /// <summary>
        /// Sends the output list to an instrument. A serial instrument found by connect_Tester gets
        /// the list inline in a write command; otherwise a connected remote instrument gets files
        /// copied to it. Both routes ask for a name (default CSV_FileName), strip a trailing .lbt
        /// in any case and every dot, and reject empty names or reserved characters. Example:
        /// "rack.A.lbt" becomes "rackA".
        /// </summary>
        private void buttonExportDevice_Click(object sender, EventArgs e)
        {
            updateAppStatus(AppStatus.Processing);
            string line = String.Empty;
            string labelsList = String.Empty;

            if (connect_Tester())
            {
                if (device_MPOLx85.VMPO_IsConnected)
                {
                    labelsList = readLabels_fromRichTextbox();
                    // readLabels_fromRichTextbox returns an empty list after showing its own
                    // message when a line is invalid, and then nothing is sent.
                    if (!string.IsNullOrEmpty(labelsList.Trim().ToString()))
                    {
                        updateAppStatus(AppStatus.Ready);
                        string lblListFilename = Microsoft.VisualBasic.Interaction.InputBox(GlobalStrings.MessageBox_LBT_FileName_Inputbox, GlobalStrings.MessageBox_LBT_FileName_Inputbox_Title, CSV_FileName, -1, -1);
                        lblListFilename = lblListFilename.Trim();
                        if (lblListFilename.Length > 3 && lblListFilename.Substring(lblListFilename.Length - 4).ToLower() == ".lbt")
                            lblListFilename = lblListFilename.Remove(lblListFilename.Length - 4, 4);
                        lblListFilename = lblListFilename.Replace(".", "");
                        if (lblListFilename.Length > 0)
                        {
                            if (lblListFilename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) == -1)
                            {
                                if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                                {
                                    // The serial route uses a fixed header listing all six levels
                                    // with zero lengths, except Port, which carries labelLength.
                                    // Example: a longest label of 12 gives "...,Port,12,0"
                                    // followed by the labels joined with '\n'.
                                    labelsList = string.Format("{0}{1}{2}{3}{4}", "Building,0,0,Floor,0,0,TelecomRoom,0,0,Rack,0,0,Panel,0,0,Port,", labelLength, ",0", Environment.NewLine, labelsList);
                                }
                                else
                                    labelsList = string.Format("{0}{1}{2}", "Point2Point", Environment.NewLine, labelsList);

                                // Base64 text contains only letters, digits, '+', '/' and '=', so
                                // the list's line breaks and commas cannot break the quoted
                                // argument of the command.
                                line = convertTo_Base64Encode(labelsList);
                                device_MPOLx85.VMPO_executeWriteCommand(":SYSTEM:PROJ:CREA:LBL:LIST \"" + lblListFilename + "\",\"" + line + "\"");
                                CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Export_Success, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                            }
                            else
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_InvalidChar_LBT_FileName, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            }
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_LBT_FileName, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                    }
                    // The serial connection opened by connect_Tester is released here whether or
                    // not anything was sent.
                    device_MPOLx85.Dispose();

                }
                else if (DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.CONNECTED)
                {
                    labelsList = readLabels_fromRichTextbox();
                    if (!string.IsNullOrEmpty(labelsList.Trim().ToString()))
                    {
                        updateAppStatus(AppStatus.Ready);
                        string lblListFilename = Microsoft.VisualBasic.Interaction.InputBox(GlobalStrings.MessageBox_LBT_FileName_Inputbox, GlobalStrings.MessageBox_LBT_FileName_Inputbox_Title, CSV_FileName, -1, -1);
                        lblListFilename = lblListFilename.Trim();
                        if (lblListFilename.Length > 3 && lblListFilename.Substring(lblListFilename.Length - 4).ToLower() == ".lbt")
                            lblListFilename = lblListFilename.Remove(lblListFilename.Length - 4, 4);
                        lblListFilename = lblListFilename.Replace(".", "");
                        if (lblListFilename.Length > 0)
                        {
                            if (lblListFilename.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) == -1)
                            {
                                // The remote route instead uses the first line of the current
                                // template header, the labels joined with '\n', and a final line
                                // break, all written to a local file before copying.
                                if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                                    labelsList = string.Format("{0}{1}{2}{3}", saveHierarchyLBT().Split(Environment.NewLine.ToCharArray())[0], Environment.NewLine, labelsList, Environment.NewLine);
                                else
                                    labelsList = string.Format("{0}{1}{2}{3}", "Point2Point", Environment.NewLine, labelsList, Environment.NewLine);
                                // createLBTFile_fromRichTextbox must run before the copies because
                                // it sets localFilePath_LBT and localFilePath_INI. The list goes
                                // to Resources.LBT_DeviceFilePath plus the chosen name and .lbt,
                                // and the empty INI file to its own resource path and name.
                                if (createLBTFile_fromRichTextbox(labelsList))
                                {
                                    RemoteFile.CopyFileToDevice(eXport.wxpert, localFilePath_LBT, Resources.LBT_DeviceFilePath + lblListFilename + ".lbt", true);
                                    RemoteFile.CopyFileToDevice(eXport.wxpert, localFilePath_INI, Resources.INI_DeviceFilePath + Resources.INI_DeviceFileName, true);
                                    CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Export_Success, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                                }
                            }
                            else
                            {
                                CustomMessageBox.Show(GlobalStrings.MessageBox_InvalidChar_LBT_FileName, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            }
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_LBT_FileName, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        } 
                    }
                }
            }
            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Only Ready and Processing have cases in updateAppStatus; any other value just refreshes
        /// the dialog.
        /// </summary>
        enum AppStatus
        {
            Ready,
            Processing,
            Importing,
            Deleting,
            Merging,
            Loading
        }

        /// <summary>
        /// Same per-line rules as readLabels_fromCSV, applied to the output box: split on '\n',
        /// trim, drop blanks, abort with a message and an empty result on a reserved character or a
        /// raw line over 75 characters, and raise labelLength to the longest label. Labels are
        /// returned joined by '\n' with any '\r' removed.
        /// </summary>
        private string readLabels_fromRichTextbox()
        {
            string line = String.Empty;
            string labelsList = String.Empty;

            string[] templines = richTextBoxLabelListGenerated.Text.Split('\n');
            for (int i = 0; i < templines.Length; i++)
            {
                if (!string.IsNullOrEmpty(templines[i]))
                {
                    line = templines[i].Replace("\n", "").Replace("\r", "").Trim();

                    if (line.Length > 0)
                    {
                        if (line.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Label_ValidCharCheck, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            return string.Empty;
                        }

                        if (templines[i].Length > 75)
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Label_ValidCharLength, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                            return string.Empty;
                        }

                        if (labelLength < line.Length)
                        {
                            labelLength = line.Length;
                        }   

                        if (labelsList.Length > 0)
                        {
                            labelsList = labelsList + "\n" + line;
                        }
                        else
                        {
                            labelsList = labelsList + line;
                        }
                    }
                }
            }
            return labelsList.Replace("\r", "");
        }

        /// <summary>
        /// Encodes the text as UTF-8 and then Base64; null or empty input is returned unchanged.
        /// Example: "AB" becomes the bytes 0x41 0x42 and then "QUI=".
        /// </summary>
        private string convertTo_Base64Encode(string text)
        {
            if (String.IsNullOrEmpty(text))
                return text;
            var textToBytes = System.Text.Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(textToBytes);
        }
        /// <summary>
        /// Finds a usable instrument, first over a new serial connection, then through the global
        /// remote status. A serial device that reports connected, or answers VMPO_IDNQuery, stays
        /// in device_MPOLx85 and true is returned; otherwise it is disposed. If neither route
        /// works, a warning is shown and false returned.
        /// </summary>
        private bool connect_Tester()
        {
            bool deviceConnected_status = false;

            //Check for direct connection 
            if (deviceConnected_status == false)
            {
                device_MPOLx85 = null;
                ZALRONEX.MPO.VMPO_ABaseDeviceConnection myConnection = null;
                try
                {
                    // An UnauthorizedAccessException from the serial connection ends the search at
                    // once with false, without trying the remote route.
                    myConnection = new VMPO_SerialConnection();
                }
                catch (System.UnauthorizedAccessException)
                {
                    CustomMessageBox.Show("Cannot open serial port");
                    return false;
                }

                device_MPOLx85 = new VMPO_DeviceHost(myConnection);

                try
                {
                    // The query is sent only when the device does not already report a connection.
                    if (device_MPOLx85.VMPO_IsConnected || device_MPOLx85.VMPO_IDNQuery())
                    {
                        deviceConnected_status = true;
                        return deviceConnected_status;
                    }
                }
                catch (Exception ex)
                {
                    device_MPOLx85.Dispose();
                    deviceConnected_status = false;
                }

                device_MPOLx85.Dispose();
            }

            if (deviceConnected_status == false)
            {
                //Check for wxpert connection
                if (DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.CONNECTED)
                {
                    deviceConnected_status = true;
                    return deviceConnected_status;
                }

            }

            CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            return false;
        }

        /// <summary>
        /// Writes the list to a temporary file and creates an empty companion INI file, both in a
        /// fixed subfolder of the parent of ApplicationData, deleting older copies first. The paths
        /// are kept in localFilePath_LBT and localFilePath_INI for the caller's copy step. Returns
        /// true once both files exist, and false only if the list file is still there after the
        /// delete.
        /// </summary>
        private bool createLBTFile_fromRichTextbox(string labelsList)
        {
            localFilePath_LBT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            int i = localFilePath_LBT.LastIndexOf('\\');
            if (i != -1)
            {
                localFilePath_LBT = localFilePath_LBT.Substring(0, i);
            }

            //Creating local directory to store LBT and INI files
            localFilePath_INI = localFilePath_LBT;

            if (!Directory.Exists(Path.Combine(localFilePath_LBT, "JReporter")))
                Directory.CreateDirectory(Path.Combine(localFilePath_LBT, "JReporter"));

            if (!Directory.Exists(Path.Combine(localFilePath_INI, "JReporter")))
                Directory.CreateDirectory(Path.Combine(localFilePath_INI, "JReporter"));

            //Creating temporary lbt and ini files
            localFilePath_LBT = Path.Combine(localFilePath_LBT, "JReporter") + @"\" + Resources.LBT_DeviceFileName;
            localFilePath_INI = Path.Combine(localFilePath_INI, "JReporter") + @"\" + Resources.INI_DeviceFileName;

            if (File.Exists(localFilePath_LBT))
                File.Delete(localFilePath_LBT);
            if (File.Exists(localFilePath_INI))
                File.Delete(localFilePath_INI);

            if (!File.Exists(localFilePath_LBT))
            {
                using (StreamWriter sw = new StreamWriter(localFilePath_LBT))
                {
                    sw.Write(labelsList);
                }

                using (StreamWriter sw = new StreamWriter(localFilePath_INI))
                {
                    sw.Write(String.Empty);                   
                    return true;
                }

            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Clears the form, lets the user pick a .lbt, .LBTT or .csv file and imports it through
        /// fnImport. The final Ready closes the progress dialog that a CSV import opens.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            clearCtrl();

            OpenFileDialog _openFile = new OpenFileDialog
            {               
                Title = string.Format("{0} LBT", GlobalStrings.Dialog_Open),
                Filter = "Files (*.lbt;*.LBTT;*.csv)|*.lbt;*.LBTT;*.csv"
            };

            if (_openFile.ShowDialog() == DialogResult.OK)
            {
                fnImport(Path.GetExtension(_openFile.FileName), _openFile.FileName);
            }

            updateAppStatus(AppStatus.Ready);
        }

        /// <summary>
        /// Dispatches on the extension in upper case. A CSV replaces the output with its labels,
        /// first resetting labelLength so it reflects only this file, and keeps the base name for
        /// instrument export. A .lbt or .LBTT is read as a hierarchy template, then as a
        /// point-to-point one; selecting the matching tab regenerates the list when the tab
        /// changes. Any read exception reports an invalid template; other extensions do nothing.
        /// </summary>
        private void fnImport(string sFileType, string sFilePath)
        {
            
            switch (sFileType.ToUpper())
            {               
                case ".CSV":
                    {
                        updateAppStatus(AppStatus.Processing);

                        labelLength = 0;
                        richTextBoxLabelListGenerated.Text = readLabels_fromCSV(sFilePath);
                        CSV_FileName = Path.GetFileNameWithoutExtension(sFilePath);
                    }
                    
                    break;

                case ".LBT":
                case ".LBTT":
                    try
                    {
                        using (StreamReader _file = new StreamReader(sFilePath))
                        {
                            string str = _file.ReadToEnd();                            
                            
                            // A file that loadHierarchyLBT rejects part way may already have
                            // filled some hierarchy boxes before loadFromToLBT is tried.
                            if (loadHierarchyLBT(str))
                                tabControlLabelList.SelectedTab = tabPageHierarchy;
                            else if (loadFromToLBT(str))
                                tabControlLabelList.SelectedTab = tabPagePointToPoint;
                        }
                    }
                    catch
                    {
                        CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_TemplateFile, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);                        
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Offers CSV and .lbt, plus .LBTT when any input holds text, starting in the folder named
        /// by the pointer file as btnCloud_Click does. The chosen path goes to fnSave, which picks
        /// the format from the extension, and only when IsFileLocked finds the file free.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog _saveFile = new SaveFileDialog();
            tempPathforLBT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            int i = tempPathforLBT.LastIndexOf('\\');
            if (i != -1)
            {
                tempPathforLBT = tempPathforLBT.Substring(0, i);
            }

            string folderName = String.Empty;

            if (eXport.JReporter == 1)
            {
                folderName = "JReporter";
            }
            else
            {
                folderName = "eXportCloud";
            }

            if (!Directory.Exists(Path.Combine(tempPathforLBT, folderName)))
            {
                Directory.CreateDirectory(Path.Combine(tempPathforLBT, folderName));
            }

            string path = Path.Combine(tempPathforLBT, folderName);
            tempPathforLBT = path + @"\LBTFilePath.txt";

            if (!File.Exists(tempPathforLBT))
            {
                CreateAndWrite(path, tempPathforLBT);
            }
            _saveFile.InitialDirectory = ReadPath(tempPathforLBT);
            _saveFile.Title = string.Format("{0}" , GlobalStrings.Dialog_Save_As);
            _saveFile.FileName = string.Format("{0}", this.Text);
          
            if (fnTextAvailablity_for_LBTT())
            {
                _saveFile.Filter = "Comma Seperated Values (*.csv)|*.csv|Label List File (*.lbt)|*.lbt|Label List Template File (*.LBTT)|*.LBTT";
            }
            else
            {
                _saveFile.Filter = "Comma Seperated Values (*.csv)|*.csv|Label List File (*.lbt)|*.lbt";
            }

            if (_saveFile.ShowDialog() == DialogResult.OK)
            {
                if (!IsFileLocked(_saveFile.FileName) && _saveFile.OverwritePrompt)
                {
                    fnSave(Path.GetExtension(_saveFile.FileName), _saveFile.FileName);
                }
            }

        }

        /// <summary>
        /// True when the current tab has something a template could store: on the hierarchy tab,
        /// non-blank text in an enabled box of a checked level; on the point-to-point tab, any
        /// non-blank box.
        /// </summary>
        private bool fnTextAvailablity_for_LBTT()
        {
            bool _status = false;
            if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
            {
                if ((checkBoxBuilding.Checked && textBoxBuilding.Text.Trim().Length > 0 && textBoxBuilding.Enabled)
                || checkBoxFloor.Checked && (textBoxFloorDeliminator.Text.Trim().Length > 0 && textBoxFloorDeliminator.Enabled
                || textBoxStartFloor.Text.Trim().Length > 0 && textBoxStartFloor.Enabled
                || textBoxEndFloor.Text.Trim().Length > 0 && textBoxEndFloor.Enabled)
                || (checkBoxTelecomRoom.Checked && (textBoxTelecomRoomDeliminator.Text.Trim().Length > 0 && textBoxTelecomRoomDeliminator.Enabled
                || textBoxStartTelecomRoom.Text.Trim().Length > 0 && textBoxStartTelecomRoom.Enabled
                || textBoxEndTelecomRoom.Text.Trim().Length > 0 && textBoxEndTelecomRoom.Enabled))
                || (checkBoxRack.Checked && (textBoxRackDeliminator.Text.Trim().Length > 0 && textBoxRackDeliminator.Enabled
                || textBoxStartRack.Text.Trim().Length > 0 && textBoxStartRack.Enabled
                || textBoxEndRack.Text.Trim().Length > 0 && textBoxEndRack.Enabled))
                || (checkBoxPanel.Checked && (textBoxPanelDeliminator.Text.Trim().Length > 0 && textBoxPanelDeliminator.Enabled
                || textBoxStartPanel.Text.Trim().Length > 0 && textBoxStartPanel.Enabled
                || textBoxEndPanel.Text.Trim().Length > 0 && textBoxEndPanel.Enabled))
                || (checkBoxPort.Checked && (textBoxPortDeliminator.Text.Trim().Length > 0 && textBoxPortDeliminator.Enabled
                || textBoxStartPort.Text.Trim().Length > 0 && textBoxStartPort.Enabled
                || textBoxEndPort.Text.Trim().Length > 0 && textBoxEndPort.Enabled)))
                {
                    _status = true;
                }
            }
            else
            {
                if (textBoxFromStart.Text.Trim().Length > 0 || textBoxFromDeliminator.Text.Trim().Length > 0 || textBoxFromEnd.Text.Trim().Length > 0
                    || textBoxToStart.Text.Trim().Length > 0 || textBoxToDeliminator.Text.Trim().Length > 0 || textBoxToEnd.Text.Trim().Length > 0)
                {
                    _status = true;
                }
            }

            return _status;
        }

        /// <summary>
        /// Writes the chosen format. CSV: the output as UTF-16 after the length check, then opened
        /// for viewing. LBTT: the template for the current tab. LBT: the template's header line, or
        /// Point2Point, followed by the output list, so it carries labels instead of start and end
        /// values. Extensions are compared in upper case, so .lbt and .LBT are treated alike.
        /// </summary>
        private void fnSave(string sFileType, string sFilePath)
        {

            switch (sFileType.ToUpper())
            {
                case ".CSV":
                    {
                        isLength = checkCableLabel_Length();
                        if (isLength == true)
                        {
                            using (StreamWriter _file = new StreamWriter(sFilePath, false, System.Text.Encoding.Unicode))
                            {
                                _file.WriteLine(richTextBoxLabelListGenerated.Text);
                                _file.Flush();
                            }

                            openSavedFile(sFilePath);

                        }
                    }
                    break;

                case ".LBT":
                case ".LBTT":
                    {
                        // Both template extensions share this case; this test separates template
                        // files from list files.
                        if (sFileType.ToUpper() == ".LBTT")
                        {
                            using (StreamWriter _file = new StreamWriter(sFilePath))
                            {
                                if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                                {
                                    _file.Write(saveHierarchyLBT());
                                }
                                else
                                {
                                    _file.Write(saveFromToLBT());
                                }
                            }
                        }
                        else
                        {
                            using (StreamWriter _file = new StreamWriter(sFilePath))
                            {
                                // Splitting on the characters of NewLine and taking element 0
                                // keeps only the header line of the template.
                                if (tabControlLabelList.SelectedTab.Equals(tabPageHierarchy))
                                    _file.Write(string.Format("{0}{1}{2}", saveHierarchyLBT().Split(Environment.NewLine.ToCharArray())[0], Environment.NewLine, richTextBoxLabelListGenerated.Text));
                                else
                                    _file.Write(string.Format("{0}{1}{2}", "Point2Point", Environment.NewLine, richTextBoxLabelListGenerated.Text));
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Routes the visible button to the device export handler, which does not read its sender
        /// or arguments.
        /// </summary>
        private void btnExportInstrument_Click(object sender, EventArgs e)
        {
            buttonExportDevice_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Routes the visible USB button to the USB export handler, which does not read its sender
        /// or arguments.
        /// </summary>
        private void btnExportUSB_Click(object sender, EventArgs e)
        {
            buttonExportUSB_Click(new object(), new EventArgs());
        }
        #endregion
    }
}
