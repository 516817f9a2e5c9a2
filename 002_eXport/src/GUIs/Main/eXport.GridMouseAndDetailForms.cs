/*
 * Handles mouse input on the test-results grid and opens a detail window for the chosen test.
 * MouseDown records the current row's test type and limit type and the hit test that DoubleClick
 * reads later. A left press starts a copy drag of the selected rows' Autotest_ID values. A right
 * press sets which context-menu items are enabled, from the selected rows and a copper result
 * loaded from the Database_1_0 object kept in the grid's Tag. DoubleClick reads the first selected
 * row's test type from dgv_summary_table, loads that test's detail through the same Tag object and
 * shows the matching detail form. Each detail form's FormClosed handler replaces the closed form
 * with a new instance. The column helpers pick which margin columns are visible for a test type
 * and set their number format.
 */
using System;
using System.IO;
using System.Windows.Forms;

using eXport.Localization;
using eXport.Properties;

using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using eXport.Structure;
using eXport.GUIs.DataPresentation;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Fires on both presses of a double click, so the hit test stored here is in place when
        /// DoubleClick runs. The menu state set here is kept in the fields that later clicks and
        /// menu handlers read.
        /// </summary>
        private void dataGridViewTestResults_MouseDown(object sender, MouseEventArgs e)
        {
            // The current row is read only when the grid has more than one row; otherwise
            // rowindex, limitType and testtype keep the values from an earlier click. Cells 4 and
            // 0 are taken by position, so moving grid columns changes what these fields hold.
            if (dataGridViewTestResults.Rows.Count > 1)
            {
                rowindex = dataGridViewTestResults.CurrentCell.RowIndex;
                limitType = dataGridViewTestResults.Rows[rowindex].Cells[4].Value.ToString();
                testtype = dataGridViewTestResults.Rows[rowindex].Cells[0].Value.ToString();
            }
            // Kept in a field because DoubleClick gets no mouse coordinates and needs this result
            // to ignore double clicks on a column header.
            this.hit_test = dataGridViewTestResults.HitTest(e.X, e.Y);

            // On the second press of a double click no drag is started and the menu state is left
            // alone; DoubleClick does the work.
            if (e.Clicks == 2)
            {
                return;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Left press on a fiber row disables the recertification and NVP entries, but only
                // if recertification is enabled at that moment.
                if (testtype == GlobalStrings.TestResult_Fiber && this.reCertificationToolStripMenuItem.Enabled == true)
                {
                    this.reCertificationToolStripMenuItem.Enabled = false;
                    this.toolStripForNVPValue.Enabled = false;    
                }
                // Runs only while recertification is disabled, and tests the copper_test_result
                // loaded by an earlier right press, not the row just clicked. The test is exact
                // equality: a value of bCrossover alone enables both entries, while any other
                // value, such as bCrossover together with bLength, disables recertification and
                // enables NVP.
                if (testtype == GlobalStrings.TestResult_Copper && this.reCertificationToolStripMenuItem.Enabled == false)
                {
                    if (copper_test_result.copper_summary.copper_parameters == CopperStructure.CopperTestParameter.bCrossover)
                    {
                        this.reCertificationToolStripMenuItem.Enabled = true;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                    else
                    {
                        this.reCertificationToolStripMenuItem.Enabled = false;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                }
                // A press on a header or scroll bar leaves before the drag code, so it never
                // starts a drag of the selected rows.
                if (this.hit_test.Type == DataGridViewHitTestType.ColumnHeader || this.hit_test.Type == DataGridViewHitTestType.HorizontalScrollBar || this.hit_test.Type == DataGridViewHitTestType.VerticalScrollBar)
                {
                    return;
                }
                // Emptied and refilled on every press, so the drag data holds only the rows
                // selected now.
                this.dragged_test_result.Clear();
                foreach (DataGridViewRow row in this.dataGridViewTestResults.SelectedRows)
                {
                    // Splitting the column definition on spaces and taking word 0 gives
                    // "Autotest_ID", the column name in dgv_summary_table. The grid row index is
                    // used as the table row index, so grid rows and table rows must be in the same
                    // order.
                    this.dragged_test_result.Add((string)this.dgv_summary_table.Rows[row.Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])]);
                }
                // DoDragDrop does not return until the drop ends or is cancelled. The drop target
                // receives the dragged_test_result list object itself.
                this.dataGridViewTestResults.DoDragDrop(this.dragged_test_result, DragDropEffects.Copy);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Rename works on one result, so it is enabled only when exactly one row is
                // selected.
                if ((this.dataGridViewTestResults.SelectedRows).Count > 1)
                {
                    this.renameToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.renameToolStripMenuItem.Enabled = true;
                }

                // Same fiber rule as the left press, applied before the context menu opens.
                if (testtype == GlobalStrings.TestResult_Fiber && this.reCertificationToolStripMenuItem.Enabled == true)
                {
                    this.reCertificationToolStripMenuItem.Enabled = false;
                    this.toolStripForNVPValue.Enabled = false;
                }
                // Unlike the left press, bCrossover is tested as a bit here. Any parameter set
                // that contains it disables recertification and enables NVP; a set without it
                // enables both. The loop below can override this.
                if (testtype == GlobalStrings.TestResult_Copper && this.reCertificationToolStripMenuItem.Enabled == false)
                {
                    if ((this.copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.bCrossover) > 0)
                    {
                        this.reCertificationToolStripMenuItem.Enabled = false;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                    else
                    {
                        this.reCertificationToolStripMenuItem.Enabled = true;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                }
                
                // Every selected row must be copper. The first non-copper row disables
                // recertification, NVP and conversion, then ends the loop, which overrides any
                // state set for copper rows visited before it.
                foreach (DataGridViewRow row in this.dataGridViewTestResults.SelectedRows)
                {
                    // Reads the test type by column name, while the lines below read it by
                    // position.
                    if ((string)row.Cells[GlobalStrings.Database_Test_Type].Value != GlobalStrings.TestResult_Copper)
                    {
                        this.reCertificationToolStripMenuItem.Enabled = false;
                        this.toolStripForNVPValue.Enabled = false;
                        this.conversionToolStripMenuItem.Enabled = false;
                        break;
                    }

                    // Taken from CurrentCell on each pass, so every pass reads the same row, not
                    // the row the loop is visiting.
                    rowindex = dataGridViewTestResults.CurrentCell.RowIndex;
                    limitType = dataGridViewTestResults.Rows[rowindex].Cells[4].Value.ToString();
                    testtype = dataGridViewTestResults.Rows[rowindex].Cells[0].Value.ToString();
                    // Copper details are loaded only when exactly one row is selected. With
                    // several rows, copper_test_result keeps the result from an earlier single-row
                    // press, and the checks below use that result.
                    if ((this.dataGridViewTestResults.SelectedRows).Count == 1)
                    {
                        string autotest_id = (string)this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])];
                        // The grid's Tag holds the database object that supplies detail results
                        // here and in DoubleClick.
                        Database_1_0 database_1_ = (Database_1_0)this.dataGridViewTestResults.Tag;
                        this.copper_test_result = database_1_.getDetailCopperResult(autotest_id);
                    }
                    // Both comparisons are evaluated, because | does not short-circuit. The
                    // branches trace as follows: bWiremap alone, or exactly
                    // bLength|bDealy|bDelayskew, disables both entries; bLength alone enables
                    // both; any other set that contains bCrossover disables recertification and
                    // enables NVP; everything else enables both.
                    if (this.copper_test_result.copper_summary.copper_parameters == CopperStructure.CopperTestParameter.bWiremap
                        | this.copper_test_result.copper_summary.copper_parameters == (CopperStructure.CopperTestParameter.bLength
                            | CopperStructure.CopperTestParameter.bDealy | CopperStructure.CopperTestParameter.bDelayskew))
                    {
                        this.reCertificationToolStripMenuItem.Enabled = false;
                        this.toolStripForNVPValue.Enabled = false;
                    }
                    else if (this.copper_test_result.copper_summary.copper_parameters == CopperStructure.CopperTestParameter.bLength)
                    {
                        this.reCertificationToolStripMenuItem.Enabled = true;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                    else if ((this.copper_test_result.copper_summary.copper_parameters & CopperStructure.CopperTestParameter.bCrossover) > 0)
                    {
                        this.reCertificationToolStripMenuItem.Enabled = false;
                        this.toolStripForNVPValue.Enabled = true;
                    }
                    else
                    {
                        this.reCertificationToolStripMenuItem.Enabled = true;
                        this.toolStripForNVPValue.Enabled = true;
                    }

                    this.conversionToolStripMenuItem.Enabled = true;

                    // Conversion needs exactly one result. Its copper details are loaded above, and
                    // this stays the copper_test_result used by the following clicks.
                    if ((this.dataGridViewTestResults.SelectedRows).Count == 1)
                    {
                        this.conversionToolStripMenuItem.Enabled = true;
                        // The pairing decides which of the two conversion directions is offered. A
                        // pairing that is neither string leaves both items as the previous right
                        // press set them.
                        if (this.copper_test_result.autotest_info_copper.cablepairing == "T568A")
                        {
                            this.t568AT568BToolStripMenuItem.Visible = true;
                            this.t568BT568AToolStripMenuItem.Visible = false;
                        }
                        else if (this.copper_test_result.autotest_info_copper.cablepairing == "T568B")
                        {
                            this.t568AT568BToolStripMenuItem.Visible = false;
                            this.t568BT568AToolStripMenuItem.Visible = true;
                        }
                    }
                    else
                    {
                        // With more than one copper row selected, conversion stays disabled.
                        this.conversionToolStripMenuItem.Enabled = false;
                    }
                }                
            }
        }
       
        /// <summary>
        /// Opens one detail view for the first selected row. Which view opens depends on the test
        /// type stored in dgv_summary_table.
        /// </summary>
        private void dataGridViewTestResults_DoubleClick(object sender, EventArgs e)
        {
            // SelectionChanged is detached while the detail view loads and is attached again on
            // both exit paths. Any new early return must attach it again, or the handler stays
            // detached.
            this.dataGridViewTestResults.SelectionChanged -= new EventHandler(dataGridViewTestResults_SelectionChanged);

            // hit_test comes from the MouseDown that started this double click, so a double click
            // on a column header opens nothing.
            if (dataGridViewTestResults.SelectedRows.Count == 0 || this.hit_test.Type == DataGridViewHitTestType.ColumnHeader)
            {
                this.dataGridViewTestResults.SelectionChanged += new EventHandler(dataGridViewTestResults_SelectionChanged);
                return;
            }
            // Removing a handler that is not attached does nothing, so each remove-then-add pair
            // leaves exactly one subscription. It holds for a form reused across double clicks and
            // for a new form created by a FormClosed handler.
            this.copper_detail_form.FormClosed -= new FormClosedEventHandler(copper_detail_form_FormClosed);
            this.copper_detail_form.FormClosed += new FormClosedEventHandler(copper_detail_form_FormClosed);
            this.fiber_detail_form.FormClosed -= new FormClosedEventHandler(fiber_detail_form_FormClosed);
            this.fiber_detail_form.FormClosed += new FormClosedEventHandler(fiber_detail_form_FormClosed);
            this.mpo_detail_form.FormClosed -= new FormClosedEventHandler(mpo_detail_form_FormClosed);
            this.mpo_detail_form.FormClosed += new FormClosedEventHandler(mpo_detail_form_FormClosed);
            this.mpolp_detail_form.FormClosed -= new FormClosedEventHandler(mpolp_detail_form_FormClosed);
            this.mpolp_detail_form.FormClosed += new FormClosedEventHandler(mpolp_detail_form_FormClosed);
            this.otdr_detail_form.FormClosed -= new FormClosedEventHandler(otdr_detail_form_FormClosed);
            this.otdr_detail_form.FormClosed += new FormClosedEventHandler(otdr_detail_form_FormClosed);
            this.ip_detail_form.FormClosed -= new FormClosedEventHandler(ip_detail_form_FormClosed);
            this.ip_detail_form.FormClosed += new FormClosedEventHandler(ip_detail_form_FormClosed);
            this.cm600_detail_form.FormClosed -= new FormClosedEventHandler(cm600_detail_form_FormClosed);
            this.cm600_detail_form.FormClosed += new FormClosedEventHandler(cm600_detail_form_FormClosed);
            this.axt_detail_form.FormClosed -= new FormClosedEventHandler(axt_detail_form_FormClosed);
            this.axt_detail_form.FormClosed += new FormClosedEventHandler(axt_detail_form_FormClosed);
            this.ofdr_detail_form.FormClosed -= new FormClosedEventHandler(ofdr_detail_form_FormClosed);
            this.ofdr_detail_form.FormClosed += new FormClosedEventHandler(ofdr_detail_form_FormClosed);

            // The status shows Processing during the database reads below and returns to Ready at
            // the end.
            this.updateAppStatus(eXport.AppStatus.Processing);


            // Only the first selected row is opened, even when several rows are selected.
            string text_StringID = (string)this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])];
            Database_1_0 database_1_ = (Database_1_0)this.dataGridViewTestResults.Tag;
            // Each branch reads and parses the row's Test_Type cell again. A type that no branch
            // lists opens nothing, and the status still returns to Ready.
            if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.COPPER)
            {
                this.copper_detail_form.inputTestResult(database_1_.getDetailCopperResult(text_StringID));
                // Visible is cleared first, so Show(this) starts from a hidden form even when this
                // instance is still open from an earlier double click. Passing this makes the main
                // form the owner.
                this.copper_detail_form.Visible = false;
                this.copper_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.FIBER_MM
                || CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.FIBER_SM
                || CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.POWER_METER)
            {
                // Multimode fiber, single-mode fiber and power-meter results share the fiber
                // detail form.
                this.fiber_detail_form.inputTestResult(database_1_.getDetailFiberResult(text_StringID));
                this.fiber_detail_form.Visible = false;
                this.fiber_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.MPO)
            {
                this.mpo_detail_form.inputTestResult(database_1_.getDetailMPOResult(text_StringID));
                this.mpo_detail_form.Visible = false;
                this.mpo_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.MPOLP)
            {
                this.mpolp_detail_form.inputTestResult(database_1_.getDetailMPOLPResult(text_StringID));
                this.mpolp_detail_form.Visible = false;
                this.mpolp_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.OTDR)
            {
                this.otdr_detail_form.inputTestResult(database_1_.getDetailOTDRResult(text_StringID));
                this.otdr_detail_form.Visible = false;
                this.otdr_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.INSPECTION_PROBE)
            {
                // For inspection-probe results the IP form is loaded with the flag false. The two
                // combined types below pass true to getDetailIPResult.
                this.ip_detail_form.inputTestResult(database_1_.getDetailIPResult(text_StringID, false));
                this.ip_detail_form.Visible = false;
                this.ip_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.OLTS85_IP
                || CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.MPOLP_IP)
            {
                this.ip_detail_form.inputTestResult(database_1_.getDetailIPResult(text_StringID, true));
                this.ip_detail_form.Visible = false;
                this.ip_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.CM600)
            {
                this.cm600_detail_form.inputTestResult(database_1_.getDetailCM600Result(text_StringID));
                this.cm600_detail_form.Visible = false;
                this.cm600_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.AXT)
            {
                this.axt_detail_form.inputTestResult(database_1_.getDetailAXTResult(text_StringID));
                this.axt_detail_form.Visible = false;
                this.axt_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.OFDR)
            {
                this.ofdr_detail_form.inputTestResult(database_1_.getDetailOFDRResult(text_StringID));
                this.ofdr_detail_form.Visible = false;
                this.ofdr_detail_form.Show(this);
            }
            else if (CommonStructure.getTestTypeFromString(this.dgv_summary_table.Rows[this.dataGridViewTestResults.SelectedRows[0].Index].ItemArray[this.dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(new char[] { ' ' })[0])].ToString()) == CommonStructure.TestType.FLUKE)
            {
                // This type has no detail form. Its stored file is handed to an external program
                // whose executable path is kept in the application settings.
                OpenFileDialog dlg = new OpenFileDialog();
                // When the saved executable path does not exist, a warning is shown and a file
                // dialog asks for an .exe.
                if (File.Exists(Settings.Default.LinkWare_EXE_Filepath) == false)
                {
                    // The flag limits the warning: it is cleared after showing, so the warning
                    // does not appear again until a file is chosen.
                    if (IsFirstLinkWareOpen == true)
                    {
                        IsFirstLinkWareOpen = false;

                        CustomMessageBox.Show(GlobalStrings.MessageBox_LinkWare_Not_Exist,
                            GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                    }

                    dlg.DefaultExt = "exe";
                    dlg.Filter = "Executable File (*.exe)|*.exe";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Choosing a file stores its path and sets the flag, so the launch below
                        // goes ahead in this same call. Cancelling leaves the flag false, and
                        // nothing launches. Only the in-memory setting is changed here.
                        Settings.Default.LinkWare_EXE_Filepath = dlg.FileName;
                        IsFirstLinkWareOpen = true;
                    }
                }
                // The launch needs the flag to be true. With a valid path and the flag true, the
                // user sees an information message and then the program starts. If a cancel left
                // the flag false, a valid path alone does not start it.
                if (IsFirstLinkWareOpen == true)
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Third_Party_Software_Launch, GlobalStrings.MessageBox_Information, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Information);
                    // The stored stream for this Autotest_ID is deserialized and passed to the
                    // launcher along with the executable path.
                    FlukePostProcessing.startLinkWare(Settings.Default.LinkWare_EXE_Filepath, 
                        FlukePostProcessing.deserializeFLWFile(database_1_.getFLWStream(text_StringID)));
                }
            }

            // Restores the Ready status, puts focus back on the grid and attaches SelectionChanged
            // again, undoing the detach made at the start.
            this.updateAppStatus(eXport.AppStatus.Ready);
            dataGridViewTestResults.Focus();
            this.dataGridViewTestResults.SelectionChanged += new EventHandler(dataGridViewTestResults_SelectionChanged);
        }

        /// <summary>
        /// Each column is looked up by its header-style name "&lt;name&gt; (dB)", so the grid must
        /// hold columns with exactly these names. Test types that are not listed leave visibility
        /// unchanged, but formatting is still applied.
        /// </summary>
        private void dataGridViewColumnsVisible(CommonStructure.TestType data_type)
        {
            switch (data_type)
            {
                // Copper-family results show the NEXT and RL margin columns and hide the two
                // worst-margin columns.
                case CommonStructure.TestType.COPPER:
                case CommonStructure.TestType.CM600:
                case CommonStructure.TestType.AXT:
                    dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Visible = true;
                    dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Visible = true;
                    dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Visible = false;
                    dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Visible = false;
                    break;

                case CommonStructure.TestType.FIBER_SM:
                case CommonStructure.TestType.FIBER_MM:
                case CommonStructure.TestType.POWER_METER:
                case CommonStructure.TestType.MPO:
                case CommonStructure.TestType.INSPECTION_PROBE:
                case CommonStructure.TestType.OTDR:
                case CommonStructure.TestType.OFDR:
                case CommonStructure.TestType.OLTS85_IP:
                case CommonStructure.TestType.MPOLP:
                case CommonStructure.TestType.MPOLP_IP:
                    // Decided by the test-type combo box text, not by data_type. With "MPO"
                    // selected, all four margin columns are hidden, and so is column 5, which is
                    // taken by position.
                    if (this.toolStripComboBoxTestType.Text == "MPO")
                    {
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Visible = false;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Visible = false;
                        this.dataGridViewTestResults.Columns[5].Visible = false;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Visible = false;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Visible = false;
                    }
                    else
                    {
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Visible = false;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Visible = false;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Visible = true;
                        this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Visible = true;
                    }
                    break;
            }
            // Formatting is applied again after every visibility change, whichever branch ran.
            this.dataGridViewColumnsFormat();
        }

        private void dataGridViewColumnsFormat()
        {
            // "0.00" shows two decimals for numeric cells; for example, 3.14159 displays as 3.14.
            // All four margin columns get the same format, whether visible or hidden.
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].DefaultCellStyle.Format = "0.00";
            this.dataGridViewTestResults.Columns[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].DefaultCellStyle.Format = "0.00";
        }
        
        /// <summary>
        /// DataSource is cleared before Rows.Clear, because a DataGridView refuses to clear rows
        /// while it is data-bound.
        /// </summary>
        private void clearDataGridRows()
        {
            dataGridViewTestResults.DataSource = null;
            dataGridViewTestResults.Rows.Clear();
            this.dataGridViewTestResults.Refresh();
        }
        
        /// <summary>
        /// A form shown with Show is disposed when it closes, so the field gets a new instance that
        /// DoubleClick can fill and show again. DoubleClick attaches this handler to the new
        /// instance.
        /// </summary>
        private void copper_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.copper_detail_form = new CopperDetailPresentation();
        }
        
        /// <summary>
        /// Same replacement for the form used by multimode fiber, single-mode fiber and power-meter
        /// results.
        /// </summary>
        private void fiber_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.fiber_detail_form = new FiberDetailPresentation();
        }
        
        private void mpo_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.mpo_detail_form = new MPODetailPresentation();
        }
        
        private void mpolp_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.mpolp_detail_form = new MPOLPDetailPresentation();
        }
        
        private void otdr_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.otdr_detail_form = new OTDRDetailPresentation();
        }
        
        /// <summary>
        /// One replacement covers all three test types that open the IP form.
        /// </summary>
        private void ip_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.ip_detail_form = new IPDetailPresentation();
        }
        
        private void cm600_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.cm600_detail_form = new CM600DetailPresentation();
        }
        
        private void axt_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.axt_detail_form = new AXTDetailPresentation();
        }
        
        private void ofdr_detail_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Last of the replacements. Every detail form field used in DoubleClick has a handler
            // of this kind.
            this.ofdr_detail_form = new OFDRDetailPresentation();
        }
    }
}
