/*
 * Shows a borderless, read-only grid of cable rows passed in as a DataTable and lets the user
 * export their labels to a USB drive or just close. The constructor binds the table, fits the
 * columns once, hands the bound grid to AXTPostProcessing.getListOfVictim and defers row numbering
 * to the Shown event. Pressing, moving and releasing the mouse on the group panel drags the whole
 * form, with the three mouse handlers sharing the Dragging and offset fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;

using eXport.Localization;
using eXport.APIs.PostProcessingModule;

namespace eXport.GUIs.Main
{
    public partial class VictimList : Form
    {
        /// <summary>
        /// True only between a MouseDown and the next MouseUp on the group panel, so plain mouse
        /// movement never moves the form.
        /// </summary>
        bool Dragging;
        /// <summary>
        /// Press point in the panel's coordinates; the panel is docked to fill the form at (0,0),
        /// so this also matches the form's client coordinates.
        /// </summary>
        Point offset;

        #region initialize the control button and drag event
        /// <summary>
        /// This is the new code to initialize the drag event
        /// </summary>
        private void initBorderlessDragEvent()
        {
            grouperVictimList.MouseDown += grouperReCertification_MouseDown;
            grouperVictimList.MouseUp += grouperReCertification_MouseUp;
            grouperVictimList.MouseMove += grouperReCertification_MouseMove;
        }


        /// <summary>
        /// This is the new code to move the borderless winforms
        /// </summary>
        private void grouperReCertification_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Dragging)
            {
                // Keeps the pressed point under the cursor: with offset (30,10) and the cursor at
                // screen (535,310), the form moves to (505,300).
                Point mousePointInForm = this.PointToScreen(e.Location);
                this.Location = new Point(mousePointInForm.X - this.offset.X, mousePointInForm.Y - this.offset.Y);
            }
        }
        
        /// <summary>
        /// This is the new code to move the borderless winforms
        /// </summary>
        private void grouperReCertification_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }

        private void grouperReCertification_MouseDown(object sender, MouseEventArgs e)
        {
            this.Dragging = true;
            this.offset = e.Location;
        }
        #endregion

        /// <summary>
        /// Constructor for the Victim List
        /// </summary>
        /// <param name="victim_list">DataTable: victim list as a data table</param>
        public VictimList(DataTable victim_list)
        {
            InitializeComponent();

            //call the drag initialize
            initBorderlessDragEvent();

            dataGridViewVictimList.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Replaces the designer's Fill mode so that column widths come from the one-time fit
            // to displayed cells below and are then left alone.
            dataGridViewVictimList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridViewVictimList.DataSource = victim_list;
            dataGridViewVictimList.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            AXTPostProcessing.getListOfVictim(dataGridViewVictimList);
            this.Shown += new System.EventHandler(VictimList_Shown);
        }

        private void VictimList_Shown(object sender, EventArgs e)
        {
            // Numbering waits until the form is shown, after binding and post-processing have
            // settled the rows.
            dataGridViewSetRowNumber();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonExportUSB_Click(object sender, EventArgs e)
        {
            ExportUSBDrive usbDrive = new ExportUSBDrive(ExportUSBDrive.ExportType.AXT_Label_List);
            StringBuilder buildLabelList = new StringBuilder();

            for (int count = 0; count < this.dataGridViewVictimList.Rows.Count; count++)
            {
                // Each row must have a column named by GlobalStrings.Database_Cable_Label; a
                // DBNull cell becomes an empty line in the list.
                buildLabelList.AppendLine(this.dataGridViewVictimList.Rows[count].Cells[GlobalStrings.Database_Cable_Label].Value.ToString());
            }

            usbDrive.LabelList = buildLabelList.ToString();

            // The success message appears only on OK; any other dialog result returns silently.
            if (usbDrive.ShowDialog() == DialogResult.OK)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_USB_Export_Success, GlobalStrings.MessageBox_Information,
                    CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
            }

        }

        private void dataGridViewSetRowNumber()
        {
            //set values to row headers
            for (int row_pointer = 0; row_pointer < this.dataGridViewVictimList.Rows.Count; row_pointer++)
            {
                // Headers are 1-based: row 0 shows "1", row 1 shows "2".
                this.dataGridViewVictimList.Rows[row_pointer].HeaderCell.Value = Convert.ToString(row_pointer + 1);
            }
        }
        
    }
}
