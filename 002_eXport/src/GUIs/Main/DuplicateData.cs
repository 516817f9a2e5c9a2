/*
 * Shows a dialog that lists import records clashing with stored records and lets the user choose,
 * row by row, which import rows to drop or mark before the import continues. The constructor
 * copies the three tables it is given. The Load handler puts a checkbox column in front of the
 * duplicate table's columns and binds that table to the grid. The checkbox handlers keep the
 * Select All box and the row boxes in step through the doNow and IsHeaderCheckBoxClicked flags.
 * Proceed pairs each grid row with the import row at the same index by Autotest_ID, removes or
 * marks import rows by the chosen option, and records the choice in the public actionResult, next
 * to the public dtImport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

using eXport.GUIs;
using eXport.GUIs.Main;
using eXport.Localization;
using eXport.Structure;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// The form has ControlBox set to false, so the title bar shows no close button and the visible
    /// ways out are the Proceed and Cancel buttons.
    /// </summary>
    public class DuplicateData : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpImportOption;
        private System.Windows.Forms.RadioButton optAllowDuplicate;
        private System.Windows.Forms.RadioButton optIgnore;
        private System.Windows.Forms.RadioButton optOverwrite;
        private System.Windows.Forms.Button buttonProceed;
        private System.Windows.Forms.DataGridView dataGridViewTestResults;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// Copy of the duplicate records. It is the grid's data source, and loadSummaryView reads
        /// its rows at the same index as the selected grid row.
        /// </summary>
        DataTable dtDuplicate = new DataTable();
        /// <summary>
        /// Copy of the import records. Proceed removes rows from it or rewrites their
        /// Duplicate_Order, and being public it carries that result out of the form.
        /// </summary>
        public DataTable dtImport = new DataTable();
        DataTable dtProject = new DataTable();
        /// <summary>
        /// Set to "Cancel", "Proceed_Ignore", "Proceed_Overwrite" or "Proceed_AllowDuplicate" just
        /// before the form closes.
        /// </summary>
        public string actionResult;
        /// <summary>
        /// While false, chkSelectAll_CheckedChanged leaves the row checkboxes alone.
        /// RowCheckBoxClick clears it around its own change to Select All so that change does not
        /// rewrite every row.
        /// </summary>
        bool doNow = true;
        /// <summary>
        /// True while code writes many cells at once, so dataGridViewTestResults_CellValueChanged
        /// skips RowCheckBoxClick for each of those writes.
        /// </summary>
        bool IsHeaderCheckBoxClicked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the grid's CellValueChanged, CurrentCellDirtyStateChanged
        /// and SelectionChanged events, the two button clicks, the Select All change and the form's
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuplicateData));
            this.dataGridViewTestResults = new System.Windows.Forms.DataGridView();
            this.buttonProceed = new System.Windows.Forms.Button();
            this.grpImportOption = new System.Windows.Forms.GroupBox();
            this.optAllowDuplicate = new System.Windows.Forms.RadioButton();
            this.optIgnore = new System.Windows.Forms.RadioButton();
            this.optOverwrite = new System.Windows.Forms.RadioButton();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestResults)).BeginInit();
            this.grpImportOption.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewTestResults
            // 
            this.dataGridViewTestResults.AllowUserToAddRows = false;
            this.dataGridViewTestResults.AllowUserToDeleteRows = false;
            this.dataGridViewTestResults.AllowUserToResizeRows = false;
            this.dataGridViewTestResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTestResults.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewTestResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTestResults.Location = new System.Drawing.Point(7, 43);
            this.dataGridViewTestResults.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewTestResults.Name = "dataGridViewTestResults";
            this.dataGridViewTestResults.RowHeadersWidth = 55;
            this.dataGridViewTestResults.RowTemplate.Height = 24;
            this.dataGridViewTestResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTestResults.Size = new System.Drawing.Size(1147, 604);
            this.dataGridViewTestResults.TabIndex = 1;
            this.dataGridViewTestResults.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTestResults_CellValueChanged);
            this.dataGridViewTestResults.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewTestResults_CurrentCellDirtyStateChanged);
            this.dataGridViewTestResults.SelectionChanged += new System.EventHandler(this.dataGridViewTestResults_SelectionChanged);
            // 
            // buttonProceed
            // 
            this.buttonProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonProceed.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonProceed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonProceed.Location = new System.Drawing.Point(787, 32);
            this.buttonProceed.Margin = new System.Windows.Forms.Padding(4);
            this.buttonProceed.Name = "buttonProceed";
            this.buttonProceed.Size = new System.Drawing.Size(119, 28);
            this.buttonProceed.TabIndex = 2;
            this.buttonProceed.Text = "Proceed";
            this.buttonProceed.UseVisualStyleBackColor = false;
            this.buttonProceed.Click += new System.EventHandler(this.buttonProceed_Click);
            // 
            // grpImportOption
            // 
            this.grpImportOption.Controls.Add(this.optAllowDuplicate);
            this.grpImportOption.Controls.Add(this.optIgnore);
            this.grpImportOption.Controls.Add(this.optOverwrite);
            this.grpImportOption.Location = new System.Drawing.Point(2, 12);
            this.grpImportOption.Name = "grpImportOption";
            this.grpImportOption.Size = new System.Drawing.Size(333, 69);
            this.grpImportOption.TabIndex = 0;
            this.grpImportOption.TabStop = false;
            this.grpImportOption.Text = "Import Options";
            // 
            // optAllowDuplicate
            // 
            this.optAllowDuplicate.AutoSize = true;
            this.optAllowDuplicate.Location = new System.Drawing.Point(189, 27);
            this.optAllowDuplicate.Name = "optAllowDuplicate";
            this.optAllowDuplicate.Size = new System.Drawing.Size(124, 21);
            this.optAllowDuplicate.TabIndex = 2;
            this.optAllowDuplicate.Text = "Allow Duplicate";
            this.optAllowDuplicate.UseVisualStyleBackColor = true;
            // 
            // optIgnore
            // 
            this.optIgnore.AutoSize = true;
            this.optIgnore.Location = new System.Drawing.Point(114, 27);
            this.optIgnore.Name = "optIgnore";
            this.optIgnore.Size = new System.Drawing.Size(69, 21);
            this.optIgnore.TabIndex = 1;
            this.optIgnore.Text = "Ignore";
            this.optIgnore.UseVisualStyleBackColor = true;
            // 
            // optOverwrite
            // 
            this.optOverwrite.AutoSize = true;
            this.optOverwrite.Location = new System.Drawing.Point(19, 27);
            this.optOverwrite.Name = "optOverwrite";
            this.optOverwrite.Size = new System.Drawing.Size(89, 21);
            this.optOverwrite.TabIndex = 0;
            this.optOverwrite.Text = "Overwrite";
            this.optOverwrite.UseVisualStyleBackColor = true;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(14, 15);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(88, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(914, 32);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dataGridViewTestResults);
            this.groupBox2.Controls.Add(this.chkSelectAll);
            this.groupBox2.Location = new System.Drawing.Point(2, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1161, 654);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // DuplicateData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(1175, 775);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.grpImportOption);
            this.Controls.Add(this.buttonProceed);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DuplicateData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Duplicate Data";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.DuplicateData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestResults)).EndInit();
            this.grpImportOption.ResumeLayout(false);
            this.grpImportOption.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Takes the caller's tables and window geometry. The grid is filled later, in the Load
        /// handler, from the copies made here.
        /// </summary>
        public DuplicateData(DataTable ProjectData,DataTable ImportData,DataTable DuplicateData,System.Drawing.Point MDiLocation,System.Drawing.Size MDiSize,string CurrectProjectName)
        {
        	
            try {
                InitializeComponent();
                // Localized captions replace the fixed English texts set in InitializeComponent.
                grpImportOption.Text = GlobalStrings.grpImportOption_Text;
			    optOverwrite.Text = GlobalStrings.optOverwrite_Text;
			    optIgnore.Text = GlobalStrings.optIgnore_Text;
			    optAllowDuplicate.Text = GlobalStrings.optAllowDuplicate_Text;
			    buttonProceed.Text = GlobalStrings.buttonProceed_Text;
			    buttonCancel.Text = GlobalStrings.buttonCancel_Text;
			    chkSelectAll.Text = GlobalStrings.chkSelectAll_Text;
			    
			    this.Location = MDiLocation;
                // Shrinks each dimension by a tenth using integer division, e.g. a height of 805
                // gives 805 - 80 = 725.
                MDiSize.Height = MDiSize.Height - (MDiSize.Height / 10);
                MDiSize.Width = MDiSize.Width - (MDiSize.Width / 10);
                this.Size = MDiSize;
                // The title is the project name with the product name swapped for "Duplicate
                // Data".
                this.Text = CurrectProjectName.Replace(AboutBox.AssemblyProduct, "Duplicate Data");
                // DataTable.Copy takes both structure and data, so removals made on this form
                // leave the caller's tables untouched.
                dtDuplicate = DuplicateData.Copy();
                dtImport = ImportData.Copy();
                dtProject = ProjectData.Copy();
                               
            }
            catch (Exception ex) {
                
                // A failure here is only written to the console, and the form still opens with
                // whatever was set up before it.
                Console.WriteLine(ex.Message);
            }
            
            
        }

        void DuplicateData_Load(object sender, EventArgs e)
        {
            try {
            	
		
                //Add Checkbox to DataGridView    
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                chk.HeaderText = "";
                chk.Width = 70;
                // Inserted before the DataSource is set, so the checkbox stays at index 0 and the
                // bound columns follow it. The cell-change handler relies on that index.
                this.dataGridViewTestResults.Columns.Insert(0, chk);
                //Setting up the ReadOnly property of ColumnHeader and GridRow 
                this.dataGridViewTestResults.Columns[0].Name = "chkBoxSelect";
                this.dataGridViewTestResults.Columns[0].Visible = true;
                this.dataGridViewTestResults.Columns[0].ReadOnly = false;
                
                //Bind Table to DataGridView 
                this.dataGridViewTestResults.DataSource = dtDuplicate;
                
                //Setting up the ReadOnly property of each column
                foreach (DataGridViewColumn RDataGridviewColumn in this.dataGridViewTestResults.Columns)
                {
                    // Only the checkbox column stays editable. Every bound column becomes
                    // read-only.
                    if (RDataGridviewColumn.Name == "chkBoxSelect")
                    {
                        RDataGridviewColumn.ReadOnly = false;
                    }
                    else
                    {
                        RDataGridviewColumn.ReadOnly = true;
                    }
                    if (RDataGridviewColumn.Name == GlobalStrings.Duplicate_Order)
                    {
                        RDataGridviewColumn.Visible = false;
                    }
                    
                    
                    // Splitting on spaces keeps the first word, here "Local_Tester_CalDue", which
                    // is the column name being matched.
                    if (RDataGridviewColumn.Name == "Local_Tester_CalDue nvarchar(20)".Split(' ')[0])
                    {
                        RDataGridviewColumn.Visible = false;
                    }
                    if (RDataGridviewColumn.Name == "Remote_Tester_CalDue nvarchar(20)".Split(' ')[0])
                    {
                        RDataGridviewColumn.Visible = false;
                    }
                    
                    
                    if (RDataGridviewColumn.Name == "Local_Software_Ver nvarchar(20)".Split(' ')[0])
                    {
                        RDataGridviewColumn.Visible = false;
                    }
                    // With sorting off, grid row N keeps showing dtDuplicate row N. Proceed and
                    // loadSummaryView index tables by the grid row index and depend on this.
                    RDataGridviewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                //Format Datagridview DataColumn
                dataGridViewColumnsFormat();
                //Add row number to data grid view
                setRowNumber();
                this.dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                this.dataGridViewTestResults.Refresh();
            }
            catch (Exception ex) {
                
                // An exception stops the rest of the setup, for example the row numbers and column
                // resizing, and is only logged.
                Console.WriteLine(ex.Message);
            }
        }

        void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // Stops each cell write below from triggering RowCheckBoxClick, which would
                // otherwise scan every row for each row written.
                IsHeaderCheckBoxClicked = true;
                bool CheckBoxValue = false;
                // False only while RowCheckBoxClick itself changes Select All. Then the row boxes
                // already have the state that caused the change.
                if (doNow)
                {
                    if (this.chkSelectAll.Checked)
                    {
                        CheckBoxValue = true;
                    }
                    foreach (DataGridViewRow RDataGridviewRow in dataGridViewTestResults.Rows)
                    {
                        // The value goes into the checkbox cell by column name, so the column's
                        // position does not matter here.
                        RDataGridviewRow.Cells["chkBoxSelect"].Value = CheckBoxValue;
                    }
                }
                IsHeaderCheckBoxClicked = false;
			}
            catch (Exception ex) {
                
                Console.WriteLine(ex.Message);
            }
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching dtImport.
            this.actionResult = "Cancel";
            this.Close();
        }

        void buttonProceed_Click(object sender, EventArgs e)
        {
            try {
                // With no option chosen, an error box appears and the form stays open.
                if (!optOverwrite.Checked && !optIgnore.Checked && !optAllowDuplicate.Checked )
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Duplicate_Import_Option, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    return;
                }
                bool IsChoose;
                string AutotestID;
                List<string> ignoreAutotest = new List<string>();
                foreach (DataGridViewRow RDataGridview in dataGridViewTestResults.Rows)
                {
                    // Convert.ToBoolean returns false for a null value, so a checkbox the user
                    // never touched counts as unchecked.
                    IsChoose = Convert.ToBoolean(RDataGridview.Cells["chkBoxSelect"].Value);
                    // Reads Autotest_ID from the dtImport row at the same index as the grid row,
                    // so dtImport is expected to list the duplicates in the same order as
                    // dtDuplicate.
                    AutotestID = (string)dtImport.Rows[RDataGridview.Index].ItemArray[dtImport.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                    if (IsChoose)
                    {
                        // Ignore drops the checked rows from the import. Allow Duplicate keeps
                        // them but marks them. Overwrite, handled in the else branch, drops the
                        // unchecked rows so only checked duplicates stay.
                        if (optIgnore.Checked)
                        {
                            ignoreAutotest.Add(AutotestID);
                        }
                        else if (optAllowDuplicate.Checked)
                        {
                            // Single quotes are doubled for the filter literal, e.g. an ID A'1
                            // becomes the filter Autotest_ID='A''1'. Every import row with that ID
                            // is updated, not only the paired one.
                            foreach (DataRow RDataRowUpdate in dtImport.Select("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0] + "='" + AutotestID.Replace("'", "''") + "'"))
                            {
                                // Every import row with a chosen ID gets the Duplicate_Order value
                                // "9999".
                                RDataRowUpdate["Duplicate_Order nvarchar(5)".Split(' ')[0]] = "9999";
                            }
                        }
                    }
                    else
                    {
                        if (optOverwrite.Checked)
                        {
                            ignoreAutotest.Add(AutotestID);
                        }
                    }
                }
                
                // Rows are removed only after the first loop, so the index pairing above stays
                // valid while it runs. Select returns an array, so removing rows inside the inner
                // loop does not disturb the enumeration.
                foreach (string RAutotestID in ignoreAutotest)
                {
                    foreach (DataRow RDataRowUpdate in dtImport.Select("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0] + "='" + RAutotestID.Replace("'", "''") + "'"))
                    {
                        dtImport.Rows.Remove(RDataRowUpdate);
                    }
                }
                
                // The string records which option was used. Under Allow Duplicate no row is
                // removed, and unchecked rows are left unchanged.
                if (optIgnore.Checked)
                {
                    this.actionResult = "Proceed_Ignore";
                }
                else if (optOverwrite.Checked)
                {
                    this.actionResult = "Proceed_Overwrite";
                }
                else if (optAllowDuplicate.Checked)
                {
                    this.actionResult = "Proceed_AllowDuplicate";
                }
                this.Close();
            }
            catch (Exception ex) {
                
                // On an exception the form stays open and the error is only logged.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Numbers the row headers from 1, e.g. the row at index 0 shows "1". The flag stops these
        /// writes from reaching RowCheckBoxClick.
        /// </summary>
        private void setRowNumber()
        {
            IsHeaderCheckBoxClicked = true;
            foreach (DataGridViewRow RDatagridRow in dataGridViewTestResults.Rows)
            {
                RDatagridRow.HeaderCell.Value = (RDatagridRow.Index + 1).ToString();
            }
            IsHeaderCheckBoxClicked = false;
        }
        /// <summary>
        /// Sets Select All to checked only when no row checkbox holds false, e.g. with three rows,
        /// two checked and one unchecked give an unchecked Select All.
        /// </summary>
        private void RowCheckBoxClick(DataGridViewCheckBoxCell RCheckBox)
        {
            if (RCheckBox != null)
            {
                bool b = true;
                string CheckCountCell;
                foreach (DataGridViewRow RDataGridviewRow in dataGridViewTestResults.Rows)
                {
                    // A boolean converts to the text "True" or "False", so one "False" cell is
                    // enough to clear b.
                    CheckCountCell = RDataGridviewRow.Cells["chkBoxSelect"].Value.ToString();
                    if (CheckCountCell == "False")
                    {
                        b = false;
                    }
                }
                // doNow is cleared while Select All changes, so its handler does not push the
                // value back onto every row.
                doNow = false;
                if (b)
                {
                    chkSelectAll.Checked = true;
                }
                else
                {
                    chkSelectAll.Checked = false;
                }
                doNow = true;
            }
        }
        /// <summary>
        /// Looks up columns by their localized header names. If a name is missing, the collection
        /// indexer returns null, and the property access throws into the caller's catch.
        /// </summary>
        private void dataGridViewColumnsFormat()
        {
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].DefaultCellStyle.Format = "0.00";
            // Shows dates day first with a 12-hour clock and an AM/PM marker.
            this.dataGridViewTestResults.Columns[GlobalStrings.Database_Time_Stamp].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss tt";
        }

        void dataGridViewTestResults_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try {
                // Reacts only to the checkbox column, index 0, and only to changes not made in
                // bulk by code.
                if (!this.IsHeaderCheckBoxClicked && e.ColumnIndex == 0)
                {
                    this.RowCheckBoxClick((DataGridViewCheckBoxCell)this.dataGridViewTestResults[e.ColumnIndex, e.RowIndex]);
                }
            }
            catch (Exception ex) {
                
                Console.WriteLine(ex.Message);
            }
		}

        void dataGridViewTestResults_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try {
                if (this.dataGridViewTestResults.CurrentCell is DataGridViewCheckBoxCell)
                {
                    // A checkbox edit normally commits only when the cell loses focus. Committing
                    // here makes CellValueChanged fire on the click itself, so Select All updates
                    // at once.
                    this.dataGridViewTestResults.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            } catch (Exception ex) {
                
                Console.WriteLine(ex.Message);
            }
		}

        void dataGridViewTestResults_SelectionChanged(object sender, EventArgs e)
        {
            try {
                // Runs on every selection change, including the first selection made when the grid
                // fills.
                this.loadSummaryView();
            } catch (Exception ex) {
                
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Reads the Test_Type of the dtDuplicate row behind the first selected grid row and shows
        /// the margin columns that suit that type.
        /// </summary>
        private void loadSummaryView()
        {
            #region Copper
            // With no row selected, or with a type that matches no branch below, column visibility
            // stays as it was.
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.COPPER)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.COPPER);
                    return;
                }
                #endregion
                #region SM
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.FIBER_SM)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.FIBER_SM);
                    return;
                }
                #endregion
                #region MM
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.FIBER_MM)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.FIBER_MM);
                    return;
                }
                #endregion
                #region Power Meter
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.POWER_METER)
                {
                    // POWER_METER is passed on as FIBER_MM. Both fall into the same case of
                    // dataGridViewColumnsVisible, so the visible columns are the same either way.
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.FIBER_MM);
                    return;
                }
                #endregion
                #region MPO
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.MPO)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.MPO);
                    return;
                }
                #endregion
                #region MPOLP
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.MPOLP)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.MPOLP);
                    return;
                }
                #endregion
                #region OTDR
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.OTDR)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.OTDR);
                    return;
                }
                #endregion
                #region Inspection Probe
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.INSPECTION_PROBE)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.INSPECTION_PROBE);
                    return;
                }
                #endregion
                #region OLTS85
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.OLTS85_IP)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.OLTS85_IP);
                    return;
                }
                #endregion
                #region MPOLP_IP
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.MPOLP_IP)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.MPOLP_IP);
                    return;
                }
                #endregion
                #region CM600
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.CM600)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.CM600);
                    return;
                }
                #endregion
                #region AXT
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.AXT)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.AXT);
                    return;
                }
                #endregion
                #region OFDR
                if (Structure.CommonStructure.getTestTypeFromString(dtDuplicate.Rows[dataGridViewTestResults.SelectedRows[0].Index].ItemArray[dtDuplicate.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == Structure.CommonStructure.TestType.OFDR)
                {
                    this.dataGridViewColumnsVisible(Structure.CommonStructure.TestType.OFDR);
                    return;
                }
                #endregion
                

            }
        }
        /// <summary>
        /// Copper-type records (COPPER, CM600, AXT) show the NEXT and RL margin columns. Every
        /// fiber-type record shows the W1 and W2 worst margins instead. Other types change nothing.
        /// </summary>
        private void dataGridViewColumnsVisible(Structure.CommonStructure.TestType data_type)
        {
            switch (data_type)
            {
                #region COPPER
                case Structure.CommonStructure.TestType.COPPER:
                case Structure.CommonStructure.TestType.CM600:
                case Structure.CommonStructure.TestType.AXT:
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Visible = true;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Visible = true;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Visible = false;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Visible = false;
                    break;
                #endregion
                #region FIBER_SM
                // Each fiber type from here down falls through to the shared block under MPOLP_IP.
                case Structure.CommonStructure.TestType.FIBER_SM:
                #endregion
                #region FIBER_MM
                case Structure.CommonStructure.TestType.FIBER_MM:
                #endregion
                #region POWER_METER
                case Structure.CommonStructure.TestType.POWER_METER:
                #endregion
                #region MPO
                case Structure.CommonStructure.TestType.MPO:
                #endregion
                #region INSPECTION_PROBE
                case Structure.CommonStructure.TestType.INSPECTION_PROBE:
                #endregion
                #region OTDR
                case Structure.CommonStructure.TestType.OTDR:
                #endregion
                #region OFDR
                case Structure.CommonStructure.TestType.OFDR:
                 #endregion
                #region OLTS85_IP
                case Structure.CommonStructure.TestType.OLTS85_IP:
                #endregion
                #region MPOLP
                case Structure.CommonStructure.TestType.MPOLP:
                #endregion
                #region MPOLP_IP
                case Structure.CommonStructure.TestType.MPOLP_IP:
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Visible = false;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Visible = false;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Visible = true;
                    this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Visible = true;
                    break;
                #endregion
            }
        }
    }
}
