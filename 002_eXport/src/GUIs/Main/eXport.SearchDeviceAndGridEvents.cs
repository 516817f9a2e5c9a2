/*
 * Handles the main window's toolbar search, the link to a connected remote device, and the
 * test-results grid. A search reads the chosen criterion and asks the current project's
 * Database_1_0 for a summary table. It then sorts that table by AUTOTEST_ID, binds it to the grid,
 * reapplies cell formatting, row numbers and row colours, and hides internal columns. The
 * header-click sort repeats the same refresh sequence. The shared field dgv_summary_table holds
 * the bound table, and grid row indexes are used as its row indexes, so the two must stay in the
 * same order. Device handling polls for the first connected device on a background worker and
 * replaces its RemoteDeviceManager on each disconnect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SortOrder = System.Windows.Forms.SortOrder;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using ZedGraph;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Devices;
using eXport.Localization;
using eXport.Structure;
using eXport.APIs;
using eXport.APIs.DatabaseModule;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {

        # region Toolbar Strip - Search Criteria, Search
        // if selection is made, the textbox or comboBox is shown next to search criteria selection comboBox

        private void toolStripComboBoxSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is cast straight to SearchType, so the search combo's items must
            // be in the same order as the enum. An index of -1, or one past the last named value,
            // matches no case and leaves the controls as they are.
            switch ((Database_1_0.SearchType)toolStripComboBoxSearch.SelectedIndex)
            {
                // Text-based criteria show only the free-text box. The test-type handler is
                // detached here so that changing the hidden combo runs no search.
                case Database_1_0.SearchType.CABLE_NAME:
                case Database_1_0.SearchType.LIMIT:
                case Database_1_0.SearchType.LENGTH_LONGER:
                case Database_1_0.SearchType.LENGTH_SHORTER:
                case Database_1_0.SearchType.DUPLICATE_DATA:
                    toolStripTextBoxSearch.Enabled = true;
                    toolStripTextBoxSearch.Visible = true;
                    toolStripComboBoxTestType.Visible = false;
                    dateTimePickerSearch.Visible = false;
                    toolStripComboBoxTestType.SelectedIndexChanged -= new EventHandler(toolStripComboBoxTestType_SelectedIndexChanged);
                    break;
                // The test-type combo replaces the text box, and its SelectedIndexChanged handler
                // is attached, so each pick runs a search at once without the button. The text box
                // stays enabled but hidden.
                case Database_1_0.SearchType.TEST_TYPE:
                    toolStripTextBoxSearch.Enabled = true;
                    toolStripTextBoxSearch.Visible = false;
                    toolStripComboBoxTestType.Visible = true;
                    dateTimePickerSearch.Visible = false;
                    toolStripComboBoxTestType.SelectedIndexChanged += new EventHandler(toolStripComboBoxTestType_SelectedIndexChanged);
                    break;
                // Date criteria disable and hide the text box and show only the date picker. The
                // picker's CloseUp and Enter key handlers then run the search.
                case Database_1_0.SearchType.TIME_LATER:
                case Database_1_0.SearchType.TIME_BEFORE:
                    toolStripTextBoxSearch.Enabled = false;
                    toolStripTextBoxSearch.Visible = false;
                    toolStripComboBoxTestType.Visible = false;
                    dateTimePickerSearch.Visible = true;
                    toolStripComboBoxTestType.SelectedIndexChanged -= new EventHandler(toolStripComboBoxTestType_SelectedIndexChanged);
                    break;
            }
        }

        // when search button is pressed, data gridView is shown based on summary table result from database file

        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            // Every case reads the database from the current project node's Tag, so a search needs
            // at least one node in the project tree. With an empty tree only a warning is shown.
            if (this.treeViewProject.Nodes.Count > 0)
            {
                Database_1_0 db;
                double dbl;

                // Each case follows the same refresh sequence and differs only in the search type
                // and the value passed to searchSummaryResult.
                switch ((Database_1_0.SearchType)toolStripComboBoxSearch.SelectedIndex)
                {
                    case Database_1_0.SearchType.CABLE_NAME:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        // Columns are cleared before rebinding so the grid builds them from the
                        // new table instead of keeping those of the previous result.
                        dataGridViewTestResults.Columns.Clear();
                        dgv_summary_table = db.searchSummaryResult(toolStripTextBoxSearch.Text.Replace("'", ""), Database_1_0.SearchType.CABLE_NAME);
                        // Auto-sizing is off while the new source is bound and the helpers run,
                        // then columns are sized once over all cells afterwards.
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        // Sorting the DefaultView and copying it with ToTable gives a new table
                        // already ordered by AUTOTEST_ID. This keeps grid row indexes and
                        // dgv_summary_table row indexes in step, which the click and row-selection
                        // code rely on.
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        // Formatting, row numbers and row colours are reapplied after every
                        // rebinding, in this order, as in each other refresh path here.
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        // Storing the database in the grid's Tag marks that a search result is
                        // bound; the selection handler returns early while Tag is null.
                        dataGridViewTestResults.Tag = db;
                        break;
                    // Same sequence as the cable-name search, with the typed text searched as a
                    // limit.
                    case Database_1_0.SearchType.LIMIT:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        dataGridViewTestResults.Columns.Clear();
                        dgv_summary_table = db.searchSummaryResult(toolStripTextBoxSearch.Text.Replace("'", ""), Database_1_0.SearchType.LIMIT);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        dataGridViewTestResults.Tag = db;
                        break;
                    case Database_1_0.SearchType.TEST_TYPE:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        dataGridViewTestResults.Columns.Clear();
                        // The test type is sent as the combo's selected index in text form, so the
                        // combo's item order decides which test type is searched. With no
                        // selection the value is "-1".
                        dgv_summary_table = db.searchSummaryResult(toolStripComboBoxTestType.SelectedIndex.ToString(), Database_1_0.SearchType.TEST_TYPE);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        dataGridViewTestResults.Tag = db;
                        break;
                    case Database_1_0.SearchType.LENGTH_LONGER:
                        // double.TryParse follows the current culture's number format, so the
                        // decimal separator depends on the machine's settings. Text that does not
                        // parse leaves the grid unchanged and shows an invalid-format message.
                        if (double.TryParse(toolStripTextBoxSearch.Text.Replace("'", ""), out dbl))
                        {
                            // The typed length is scaled by 10 before searching, so lengths are
                            // compared in tenths of a unit. For example, 12.34 becomes 123.4,
                            // which Convert.ToInt32 rounds to 123. Input beyond the Int32 range
                            // of the int length column is held at its nearest limit.
                            dbl = dbl * 10.0;
                            db = (Database_1_0)getCurrentProjectNode().Tag;
                            dataGridViewTestResults.Columns.Clear();
                            dgv_summary_table = db.searchSummaryResult(Convert.ToInt32(Math.Max(int.MinValue, Math.Min(int.MaxValue, dbl))).ToString(), Database_1_0.SearchType.LENGTH_LONGER);
                            dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                            dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                            dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                            dataGridViewTestResults.DataSource = dgv_summary_table;
                            datagridviewCellFormatting();
                            dataGridViewSetRowNumber();
                            dataGridView_ChangeRowColor();
                            dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                            dataGridViewTestResults.Refresh();
                            dataGridViewTestResults.Tag = db;
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_Format, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                        break;
                    case Database_1_0.SearchType.LENGTH_SHORTER:
                        if (double.TryParse(toolStripTextBoxSearch.Text.Replace("'", ""), out dbl))
                        {
                            // Scaled by 10 and clamped to the Int32 range as in the longer-than
                            // search, then rounded to an integer string.
                            dbl = dbl * 10.0;
                            db = (Database_1_0)getCurrentProjectNode().Tag;
                            dataGridViewTestResults.Columns.Clear();
                            dgv_summary_table = db.searchSummaryResult(Convert.ToInt32(Math.Max(int.MinValue, Math.Min(int.MaxValue, dbl))).ToString(), Database_1_0.SearchType.LENGTH_SHORTER);
                            dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                            dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                            dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                            dataGridViewTestResults.DataSource = dgv_summary_table;
                            datagridviewCellFormatting();
                            dataGridViewSetRowNumber();
                            dataGridView_ChangeRowColor();
                            dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                            dataGridViewTestResults.Refresh();
                            dataGridViewTestResults.Tag = db;
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_Format, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                        break;
                    case Database_1_0.SearchType.TIME_LATER:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        dataGridViewTestResults.Columns.Clear();
                        // The picker's date is sent as eight digits, year then month then day,
                        // with the time of day dropped.
                        dgv_summary_table = db.searchSummaryResult(dateTimePickerSearch.Value.ToString("yyyyMMdd"), Database_1_0.SearchType.TIME_LATER);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        dataGridViewTestResults.Tag = db;
                        break;
                    // Same date format as the later-than search, with TIME_BEFORE as the search
                    // type.
                    case Database_1_0.SearchType.TIME_BEFORE:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        dataGridViewTestResults.Columns.Clear();
                        dgv_summary_table = db.searchSummaryResult(dateTimePickerSearch.Value.ToString("yyyyMMdd"), Database_1_0.SearchType.TIME_BEFORE);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        dataGridViewTestResults.Tag = db;
                        break;
                    case Database_1_0.SearchType.DUPLICATE_DATA:
                        db = (Database_1_0)getCurrentProjectNode().Tag;
                        dataGridViewTestResults.Columns.Clear();
                        // The duplicate-data search also takes the typed text, with single quotes
                        // removed, as its value.
                        dgv_summary_table = db.searchSummaryResult(toolStripTextBoxSearch.Text.Replace("'", ""), Database_1_0.SearchType.DUPLICATE_DATA);
                        dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dataGridViewTestResults.Refresh();
                        dataGridViewTestResults.Tag = db;
                        break;
                }

                // hide internal columns.
                if (dataGridViewTestResults.Columns.Count > 0)
                {
                    // Each name is the text before the first space of a column definition, so this
                    // line hides the column named Local_Tester_CalDue, and the next lines work the
                    // same way. This block also runs after a rejected length search, on the
                    // previous result's columns.
                    dataGridViewTestResults.Columns["Local_Tester_CalDue nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Remote_Tester_CalDue nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Local_Software_Ver nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Site nvarchar(40)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
                }
            }
            else
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Data_View_Empty, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
            }
        }

        /// <summary>
        /// Runs a test-type search as soon as the test-type combo changes; it is attached only
        /// while TEST_TYPE is the chosen criterion. Unlike the button path, it keeps the database
        /// in prx_db and enables the grid's context menu according to the row count.
        /// </summary>
        private void toolStripComboBoxTestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (treeViewProject.Nodes.Count != 0)
            {
                // prx_db is a field, so the database used for this search stays available to other
                // handlers after this method returns.
                this.prx_db = (Database_1_0)getCurrentProjectNode().Tag;
                dataGridViewTestResults.Columns.Clear();
                dgv_summary_table = prx_db.searchSummaryResult(toolStripComboBoxTestType.SelectedIndex.ToString(), Database_1_0.SearchType.TEST_TYPE);
                dataGridViewTestResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgv_summary_table.DefaultView.Sort = "AUTOTEST_ID ASC";
                dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                dataGridViewTestResults.DataSource = dgv_summary_table;
                datagridviewCellFormatting();
                dataGridViewSetRowNumber();
                dataGridView_ChangeRowColor();
                dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                dataGridViewTestResults.Refresh();

                // A result with rows enables the grid's context menu. An empty result disables it
                // and clears the summary view so no earlier record stays on display.
                if (dataGridViewTestResults.RowCount > 0)
                {
                    contextMenuStripDataGrid.Enabled = true;
                }
                else
                {
                    contextMenuStripDataGrid.Enabled = false;
                    clearSummaryView();
                }
                dataGridViewTestResults.Tag = prx_db;

                // hide internal columns.
                if (dataGridViewTestResults.Columns.Count > 0)
                {
                    dataGridViewTestResults.Columns["Local_Tester_CalDue nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Remote_Tester_CalDue nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Local_Software_Ver nvarchar(20)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Site nvarchar(40)".Split(new char[] { ' ' })[0]].Visible = false;
                    dataGridViewTestResults.Columns["Natural_Cable_Label"].Visible = false;
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the search text box runs the same search as the button. Control.Invoke
        /// with an EventHandler delegate passes this form as sender and EventArgs.Empty as
        /// arguments.
        /// </summary>
        private void toolStripTextBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Invoke(new EventHandler(toolStripButtonSearch_Click));
            }
        }

        /// <summary>
        /// Enter in the date picker runs the search on the currently chosen date.
        /// </summary>
        private void dateTimePickerSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Invoke(new EventHandler(toolStripButtonSearch_Click));
            }
        }

        /// <summary>
        /// Closing the picker's drop-down calendar runs the search straight away, so choosing a
        /// date needs no further key or click.
        /// </summary>
        private void dateTimePickerSearch_CloseUp(object sender, EventArgs e)
        {
            this.Invoke(new EventHandler(toolStripButtonSearch_Click));
        }

        /// <summary>
        /// Enter in the test-type combo also runs the button's search, using the combo's current
        /// index.
        /// </summary>
        private void toolStripComboBoxTestType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Invoke(new EventHandler(toolStripButtonSearch_Click));
            }
        }
        # endregion

        #region Synchronization of data in instrument / PC
        // initialize all the status and messages within the app

        #region Device Connectivity
        private void initDevice()
        {
            // Any exception during set-up is only written to the console. The UI state is then
            // chosen from wxpert alone, so a failure before its assignment leaves its earlier
            // value in place.
            try
            {
                activesync = new RemoteDeviceManager();
                // The keep-alive worker starts before the connect and disconnect events are
                // subscribed; it refreshes wxpert only while bKeepAlive is set.
                this.backgroundWorkerRAPIKeepAlive.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorkerRAPIKeepAlive_DoWork);
                this.backgroundWorkerRAPIKeepAlive.RunWorkerAsync();
                activesync.DeviceConnected += new EventHandler<RemoteDeviceConnectEventArgs>(activesync_DeviceConnected);
                activesync.DeviceDisconnected += new EventHandler<RemoteDeviceConnectEventArgs>(activesync_DeviceDisconnected);
                // The first connected device decides the start-up state; null means nothing is
                // attached.
                wxpert = activesync.Devices.FirstConnectedDevice;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            if (wxpert != null)
            {
                // When connected, the device controls are enabled, the connect menu item is
                // disabled and the shared DeviceInfoStatus is set to CONNECTED.
                toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Connected;
                toolStripStatusLabelConnectionImage.Image = global::eXport.Properties.Resources.connected32x32;
                toolStripSplitButtonDeviceControl.Enabled = true;
                connectToDeviceToolStripMenuItem.Enabled = false;
                deviceInformationToolStripMenuItem.Enabled = true;
                remoteDisplayToolStripMenuItem.Visible = true;
                DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.CONNECTED;             
            }
            else
            {
                // When disconnected, the connect item is enabled, device information and remote
                // display are unavailable, and the user is asked to attach the device.
                toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Disconnected;
                toolStripStatusLabelConnectionImage.Image = global::eXport.Properties.Resources.offline32x32;
                connectToDeviceToolStripMenuItem.Enabled = true;
                deviceInformationToolStripMenuItem.Enabled = false;
                remoteDisplayToolStripMenuItem.Visible = false;
                DeviceInfoStatus.devicestatus = DeviceInfoStatus.Status.DISCONNECTED;

                CustomMessageBox.Show("Connect the device to PC using USB cable");
            }
        }

        // start thread to wait for instrument connection

        private void backgroundWorkerRAPIKeepAlive_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The loop has no exit, so the worker keeps waking every 500 ms for the life of the
            // process. While bKeepAlive is false it only sleeps. wxpert is written from this
            // worker thread and read on the UI thread.
            while (true)
            {
                if (this.bKeepAlive)
                {
                    // activesync is read on each pass, so after a disconnect replaces the manager,
                    // the poll uses the new one once bKeepAlive is true again.
                    wxpert = activesync.Devices.FirstConnectedDevice;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        // when instrument disconnected
        private void activesync_DeviceDisconnected(object sender, EventArgs e)
        {
            // Keep-alive is cleared first so the worker stops reading devices from the manager
            // before it is disposed.
            bKeepAlive = false;
            updateDeviceStatusIndication(global::eXport.Structure.DeviceInfoStatus.Status.DISCONNECTED);
            // The old manager is disposed and CeRapiUninit is called. A fresh manager is then
            // created with only the connect handler; the disconnect handler is attached again on
            // the next connect.
            activesync.Dispose();
            CeRapiUninit();
            activesync = new RemoteDeviceManager();
            activesync.DeviceConnected += new EventHandler<RemoteDeviceConnectEventArgs>(activesync_DeviceConnected);

        }

        // when instrument connected
        private void activesync_DeviceConnected(object sender, EventArgs e)
        {
            // Keep-alive is set and CeRapiInit is called before the status update, so the worker
            // resumes polling the current manager.
            bKeepAlive = true;
            CeRapiInit();

            // Every running process whose name is exactly wmdc is ended before the UI shows the
            // device as connected.
            Process[] processArray = Process.GetProcesses();

            foreach (Process p in processArray)
            {
                if (p.ProcessName.CompareTo("wmdc") == 0)
                {
                    p.Kill();
                }
            }

            updateDeviceStatusIndication(global::eXport.Structure.DeviceInfoStatus.Status.CONNECTED);
            // Attaching the disconnect handler here puts it on the manager created after the last
            // disconnect. Any earlier subscription is removed first so the handler runs once.
            activesync.DeviceDisconnected -= new EventHandler<RemoteDeviceConnectEventArgs>(activesync_DeviceDisconnected);
            activesync.DeviceDisconnected += new EventHandler<RemoteDeviceConnectEventArgs>(activesync_DeviceDisconnected);
        }
        #endregion

        #endregion

        #region DataGridView Event Handlers
        /// <summary>
        /// Selects the grid row whose Autotest_ID equals the remembered autoTest_ID by walking
        /// dgv_summary_table in order. selRowIndex ends 1-based: with three rows and a match on the
        /// second, it is 2 and Rows[1] is selected. With no match it ends at the row count, so the
        /// last row is selected. An empty table selects nothing and leaves selRowIndex unchanged.
        /// </summary>
        private void dataGridViewTestResults_setSelectedRow()
        {
            if (dgv_summary_table.Rows.Count > 0)
            {
                // selRowIndex is a field, and the header-click handler later uses it to scroll the
                // selected row into view.
                this.selRowIndex = 0;

                foreach (DataRow row in dgv_summary_table.Rows)
                {
                    this.selRowIndex++;
                    // The column name used here is the text before the first space, Autotest_ID.
                    if (autoTest_ID == row["Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0]].ToString())
                    {
                        break;
                    }
                }

                dataGridViewTestResults.Rows[selRowIndex - 1].Selected = true;
            }
        }

        /// <summary>
        /// Scrolls only when the row lies outside the displayed range, and ignores indexes outside
        /// 0 to RowCount-1, such as -1 when selRowIndex is 0. For example, with ten rows shown from
        /// row 5, asking for row 20 sets the first displayed row to 11, so row 20 is the last one
        /// shown. Asking for row 3 makes row 3 the first one shown.
        /// </summary>
        private void dataGridViewTestResults_EnsureVisibleRow(DataGridView view, int rowToShow)
        {
            if (rowToShow >= 0 && rowToShow < view.RowCount)
            {
                int countVisible = view.DisplayedRowCount(false);
                int firstVisible = view.FirstDisplayedScrollingRowIndex;
                if (rowToShow < firstVisible)
                {
                    view.FirstDisplayedScrollingRowIndex = rowToShow;
                }
                else if (rowToShow >= firstVisible + countVisible)
                {
                    view.FirstDisplayedScrollingRowIndex = rowToShow - countVisible + 1;
                }
            }
        }

        /// <summary>
        /// Remembers the Autotest_ID of the selected row so that row can be found again after
        /// sorting. The grid row index is used as the row index of dgv_summary_table, so both must
        /// be in the same order. With several rows selected, the last one visited wins.
        /// </summary>
        private void dataGridViewTestResults_Click(object sender, EventArgs e)
        {
            if (dataGridViewTestResults.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow listItem in dataGridViewTestResults.SelectedRows)
                {
                    this.autoTest_ID = (string)dgv_summary_table.Rows[listItem.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(new char[] { ' ' })[0])];
                }


            }
            
        }
        #region sorting 

        // sorting of data shown on datagridview
        private void dataGridViewTestResults_Sorted(object sender, EventArgs e)
        {
            // Any selection is dropped once the grid finishes a sort of its own.
            dataGridViewTestResults.ClearSelection();
        }

        /// <summary>
        /// Sorts on a header click, with the direction kept in sort_order. That single field serves
        /// all columns, so the direction alternates on each click whichever column is clicked. The
        /// cable-label column is sorted in the table and rebound, and its first click sorts
        /// ascending; any other column is sorted by the grid, and its first click sorts descending.
        /// </summary>
        private void dataGridViewTestResults_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgvr = (DataGridView)sender;


            // The clicked event and column index are kept in prev_sort and SortIndex for use
            // outside this handler.
            this.prev_sort = e;
            this.SortIndex = e.ColumnIndex;
            updateAppStatus(AppStatus.Processing);

            // The selection handler is detached for the re-sort. Each branch attaches it again, so
            // it stays subscribed exactly once.
            this.dataGridViewTestResults.SelectionChanged -= new EventHandler(this.dataGridViewTestResults_SelectionChanged);

            // The cable-label column is sorted through the table's hidden Natural_Cable_Label
            // column rather than by the grid.
            if (e.ColumnIndex == dgvr.Columns[GlobalStrings.Database_Cable_Label].Index)
            {
                switch (this.sort_order)
                {
                    case SortOrder.None:
                    case SortOrder.Ascending:
                        // A sorted copy replaces the bound table, and sort_order is then flipped
                        // so the next click sorts the other way.
                        dgv_summary_table.DefaultView.Sort = "Natural_Cable_Label ASC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        this.dataGridViewTestResults.SelectionChanged += new EventHandler(this.dataGridViewTestResults_SelectionChanged);
                        dgvr.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvr.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dgvr.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dgvr.Refresh();
                        // The glyph is set by hand because the grid did not sort this column
                        // itself; the table was rebound already in order.
                        dgvr.Columns[GlobalStrings.Database_Cable_Label].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        this.sort_order = SortOrder.Descending;
                        break;
                    case SortOrder.Descending:
                        dgv_summary_table.DefaultView.Sort = "Natural_Cable_Label DESC";
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        this.dataGridViewTestResults.SelectionChanged += new EventHandler(this.dataGridViewTestResults_SelectionChanged);
                        dgvr.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgvr.DataSource = dgv_summary_table;
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        dgvr.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        dgvr.Refresh();
                        dgvr.Columns[GlobalStrings.Database_Cable_Label].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        this.sort_order = SortOrder.Ascending;
                        break;
                }
            }
            else
            {
                this.dataGridViewTestResults.SelectionChanged += new EventHandler(this.dataGridViewTestResults_SelectionChanged);
                switch (this.sort_order)
                {
                    case SortOrder.None:
                    case SortOrder.Ascending:
                        // Sorting through the grid reorders the bound view. Copying that view with
                        // ToTable puts dgv_summary_table in the same row order before the
                        // remembered row is looked up.
                        dgvr.Sort(dgvr.Columns[e.ColumnIndex], ListSortDirection.Descending);
                        dgv_summary_table = (DataTable)dgvr.DataSource;
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        // The row remembered by the last click is selected again at its new
                        // position.
                        dataGridViewTestResults_setSelectedRow();
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        this.sort_order = SortOrder.Descending;
                        break;
                    case SortOrder.Descending:
                        dgvr.Sort(dgvr.Columns[e.ColumnIndex], ListSortDirection.Ascending);
                        dgv_summary_table = (DataTable)dgvr.DataSource;
                        dgv_summary_table = dgv_summary_table.DefaultView.ToTable();
                        dataGridViewTestResults_setSelectedRow();
                        datagridviewCellFormatting();
                        dataGridViewSetRowNumber();
                        dataGridView_ChangeRowColor();
                        this.sort_order = SortOrder.Ascending;
                        break;
                }

                // The selection handler is run directly so the record counter and summary view
                // follow the reselected row.
                this.Invoke(new EventHandler(dataGridViewTestResults_SelectionChanged));
            }


            // selRowIndex is 1-based, hence the minus one. In the cable-label branch it keeps
            // whatever value the last other-column sort left.
            dataGridViewTestResults_EnsureVisibleRow(this.dataGridViewTestResults, (this.selRowIndex - 1));

            updateAppStatus(AppStatus.Ready);
        }
        # endregion

        // datagridview sorting algorithm

        private void dataGridViewTestResults_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // the first column is not compared
            if (e.Column.Index == 0) 
            {
                // Setting Handled without a SortResult leaves the result at its default, so rows
                // count as equal in the first column.
                e.Handled = true;
            }

        }

        // datagridview change selection

        private void dataGridViewTestResults_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row, or before any search has put a database in Tag, only the
            // record counter is reset to 0.
            if (this.dataGridViewTestResults.SelectedRows.Count == 0 || dataGridViewTestResults.Tag == null)
            {
                updateRecordNoIndicator(0);
                return;
            }

            if (dataGridViewTestResults.CurrentRow != null)
            {
                // The counter is 1-based: the first grid row shows as record 1.
                updateRecordNoIndicator(dataGridViewTestResults.CurrentRow.Index + 1);
            }
            else
            {
                updateRecordNoIndicator(0);
            }

            // Each detail form's FormClosed handler is removed and then added, so it is attached
            // exactly once however often the selection changes.
            this.copper_detail_form.FormClosed -= new FormClosedEventHandler(this.copper_detail_form_FormClosed);
            this.copper_detail_form.FormClosed += new FormClosedEventHandler(this.copper_detail_form_FormClosed);
            this.fiber_detail_form.FormClosed -= new FormClosedEventHandler(this.fiber_detail_form_FormClosed);
            this.fiber_detail_form.FormClosed += new FormClosedEventHandler(this.fiber_detail_form_FormClosed);
            this.mpo_detail_form.FormClosed -= new FormClosedEventHandler(this.mpo_detail_form_FormClosed);
            this.mpo_detail_form.FormClosed += new FormClosedEventHandler(this.mpo_detail_form_FormClosed);
            this.mpolp_detail_form.FormClosed -= new FormClosedEventHandler(this.mpolp_detail_form_FormClosed);
            this.mpolp_detail_form.FormClosed += new FormClosedEventHandler(this.mpolp_detail_form_FormClosed);
            this.otdr_detail_form.FormClosed -= new FormClosedEventHandler(this.otdr_detail_form_FormClosed);
            this.otdr_detail_form.FormClosed += new FormClosedEventHandler(this.otdr_detail_form_FormClosed);
            this.ip_detail_form.FormClosed -= new FormClosedEventHandler(this.ip_detail_form_FormClosed);
            this.ip_detail_form.FormClosed += new FormClosedEventHandler(this.ip_detail_form_FormClosed);
            this.cm600_detail_form.FormClosed -= new FormClosedEventHandler(this.cm600_detail_form_FormClosed);
            this.cm600_detail_form.FormClosed += new FormClosedEventHandler(this.cm600_detail_form_FormClosed);
            this.axt_detail_form.FormClosed -= new FormClosedEventHandler(this.axt_detail_form_FormClosed);
            this.axt_detail_form.FormClosed += new FormClosedEventHandler(this.axt_detail_form_FormClosed);
            this.ofdr_detail_form.FormClosed -= new FormClosedEventHandler(this.ofdr_detail_form_FormClosed);
            this.ofdr_detail_form.FormClosed += new FormClosedEventHandler(this.ofdr_detail_form_FormClosed);
            // The summary view is reloaded for the new selection, then focus returns to the grid
            // so keyboard navigation continues there.
            loadSummaryView();
            // back focus to the form
            this.dataGridViewTestResults.Focus();
        }
        #endregion
    }
}
