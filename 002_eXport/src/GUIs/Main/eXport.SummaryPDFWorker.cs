/*
 * Builds the summary PDF from the test-results grid on a background worker, and prepares the
 * summary CSV export. The PDF worker gets an ExportOption whose Tag holds the target path. It
 * walks either the selected rows or all grid rows, and for each row it fills a SummaryResult and a
 * matching row in dtPDFSummary, whose schema create_dtPDFSummary lays out. The table is then
 * sorted and handed with the list to PDFSummaryReport, which saves and opens the file. The
 * completion handler puts the app back to Ready. The CSV handler counts the selected rows by test
 * type into form fields, asks for the export scope and file, and starts backgroundWorkerSummaryCSV
 * with the path in the option's Tag.
 */
using System;
using System.Media;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using eXport.Properties;
using eXport.Localization;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.SummaryStructure;
using eXport.APIs.ReportModule;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace eXport.GUIs.Main
{
  public partial class eXport : Form
  {
    #region BackgroundWorker for SummaryReport PDF
    /// <summary>
    /// Reset the application status once the BackgroundWorker is finished.
    /// </summary>
    private void backgroundWorkerSummaryPDF_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // Runs after DoWork returns or throws, and sets Ready without reading e.Error, so a failed
      // export also ends in Ready.
      updateAppStatus(AppStatus.Ready);
    }

    /// <summary>
    /// BackgroundWorker to create, save and open the summary PDF.
    /// </summary>
    private void backgroundWorkerSummaryPDF_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      // The argument must be an ExportOption, and its Tag must be the save path string; any other
      // type throws here.
      ExportOption param = ((ExportOption)e.Argument);
      string fileName = (string)param.Tag;
      int wrkCount = 0;

      initLocalization(false);

      // The document is created before any content; createSummary fills it later and savePDF
      // writes it.
      PDFSummaryReport pdfReport = new PDFSummaryReport();
      pdfReport.createPDFDocument();

      List<SummaryResult> lstSummaryResult = new List<SummaryResult>();
      // One SummaryResult is created here and refilled on each loop pass before it is added to
      // lstSummaryResult.
      SummaryResult summaryResult = new SummaryResult();

      // Rebuilds dtPDFSummary from scratch so no rows from an earlier export remain; it must run
      // before the loops call NewRow.
      create_dtPDFSummary();
      DataRow drow = null;
      // The two branches differ in which rows they walk, and in that only the ALL branch copies
      // Natural_Cable_Label, the later sort key.
      if ((int)param.ExportOptionResult == (int)ExportOption.ExportOptions.SELECTED)
      {
        foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
        {
          // wrkCount is passed before it is incremented, so with 5 selected rows the bar receives
          // 0 through 4 out of 5.
          updateProgressBar(wrkCount++, dataGridViewTestResults.SelectedRows.Count);

          // Test type and overall result are read from dgv_summary_table at the grid row's index,
          // so grid rows and table rows must stay in the same order. "Test_Type
          // nvarchar(20)".Split(' ')[0] yields the column name Test_Type.
          summaryResult.test_type = getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]);
          summaryResult.cable_label = (string)row.Cells[GlobalStrings.Database_Cable_Label].Value.ToString();
          summaryResult.result_type = getResultTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Overall_Result nvarchar(4)".Split(' ')[0])]);
          summaryResult.limit = (string)row.Cells[GlobalStrings.Database_Limit].Value.ToString();

          // The margin source is chosen in order: the NEXT margin cell if it holds a value,
          // otherwise the W1/W2 wavelength margins, otherwise 0.
          if (row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value != DBNull.Value)
          {
            // This is an unboxing cast, so the cell value must be a boxed float; a double or any
            // other type throws InvalidCastException.
            summaryResult.worst_next = (float)row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value;
          }
          else if (row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value != DBNull.Value)
          {
            // Both cells are read as text so the parses below can fall back instead of throwing; a
            // DBNull W2 cell becomes an empty string, which fails to parse.
            string _WORST_LM = row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value.ToString();
            string _WORST_LM_1310 = row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Value.ToString();
            float dbl_WORST_LM = 0, dbl_WORST_LM_1310 = float.MaxValue;
            // Each margin is parsed separately. W1 falls back to 0 when it can't be parsed, and a
            // blank W2 is left out, so W1 = -1.5 with no W2 yields -1.5, labelled with W1.
            try { dbl_WORST_LM = (float)Convert.ToDouble(_WORST_LM); }
            catch { }
            try { dbl_WORST_LM_1310 = (float)Convert.ToDouble(_WORST_LM_1310); }
            catch { }
            // The smaller of the two wavelength margins wins, and ties go to W2. With W1 = 2.3 and
            // W2 = 1.8, worst_next is 1.8 and the label names the W2 column.
            if (dbl_WORST_LM < dbl_WORST_LM_1310)
            {
              summaryResult.worst_next = dbl_WORST_LM;
              summaryResult.Str_worst_lamda = string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin);
            }
            else
            {
              summaryResult.worst_next = dbl_WORST_LM_1310;
              summaryResult.Str_worst_lamda = string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin);
            }
          }
          else
          {
            summaryResult.worst_next = 0;
          }

          // length
          if (Settings.Default.LengthUnit == (int)LengthUnit.METRIC)
          {
            // Only the first space-separated token is parsed, so cell text "12.5 m" gives 12.5.
            // Convert.ToSingle uses the current culture, and a non-numeric token throws.
            if (row.Cells[string.Format("{0} (m)", GlobalStrings.Database_Overall_Length)].Value != DBNull.Value)
              summaryResult.length = Convert.ToSingle(row.Cells[string.Format("{0} (m)", GlobalStrings.Database_Overall_Length)].Value.ToString().Split(' ')[0]);
            else
              summaryResult.length = 0;
          }
          else
          {
            // The feet column is used for any LengthUnit setting other than METRIC.
            if (row.Cells[string.Format("{0} (ft)", GlobalStrings.Database_Overall_Length)].Value != DBNull.Value)
              summaryResult.length = Convert.ToSingle(row.Cells[string.Format("{0} (ft)", GlobalStrings.Database_Overall_Length)].Value.ToString().Split(' ')[0]);
            else
              summaryResult.length = 0;
          }
          summaryResult.datetime = (string)row.Cells[GlobalStrings.Database_Time_Stamp].Value.ToString();
          // A DBNull cell becomes an empty string through ToString.
          summaryResult.local_caldue_date = row.Cells["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]].Value.ToString();
          summaryResult.remote_caldue_date = row.Cells["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]].Value.ToString();
          summaryResult.device_software_ver = row.Cells["Local_Software_Ver nvarchar(20)".Split(' ')[0]].Value.ToString();

          lstSummaryResult.Add(summaryResult);

          // Each grid row also gets a matching dtPDFSummary row, and it is this table that gets
          // sorted before the report is built.
          drow = dtPDFSummary.NewRow();

         drow["Test_Type nvarchar(20)".Split(' ')[0]] = summaryResult.test_type;
         drow["Cable_Label nvarchar(255)".Split(' ')[0]] = summaryResult.cable_label;
         drow["Overall_Result nvarchar(4)".Split(' ')[0]] = summaryResult.result_type;
         // The Overall_Length column is typed float despite the "int" in the literal, so a
         // fractional length such as 12.5 is kept.
         drow["Overall_Length int".Split(' ')[0]] = summaryResult.length;
         drow["NEXT_Margin smallint".Split(' ')[0]] = summaryResult.worst_next;
         drow["RL_Margin smallint".Split(' ')[0]] = summaryResult.worst_rl;
         drow["Limit nvarchar(40)".Split(' ')[0]] = summaryResult.limit;
         drow["Time_Stamp datetime".Split(' ')[0]] = summaryResult.datetime;
         // This column holds the name of the wavelength column that supplied worst_next, not a
         // number, which is why create_dtPDFSummary types it as string.
         drow["W1_Worst_Margin smallint".Split(' ')[0]] = summaryResult.Str_worst_lamda;
         drow["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]] = summaryResult.local_caldue_date;
         drow["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]] = summaryResult.remote_caldue_date;
         drow["Local_Software_Ver nvarchar(20)".Split(' ')[0]] = summaryResult.device_software_ver;
         // Site is copied straight from the grid cell, bypassing summaryResult.
         drow["Site nvarchar(40)".Split(' ')[0]] = row.Cells["Site nvarchar(40)".Split(' ')[0]].Value.ToString();
          dtPDFSummary.Rows.Add(drow);
        }
      }
      else if (param.ExportOptionResult == ExportOption.ExportOptions.ALL)
      {
        // Walks every grid row, whether selected or not.
        foreach (DataGridViewRow row in dataGridViewTestResults.Rows)
        {
          updateProgressBar(wrkCount++, dataGridViewTestResults.Rows.Count);

          summaryResult.test_type = getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]);
          summaryResult.cable_label = (string)row.Cells[GlobalStrings.Database_Cable_Label].Value.ToString();
          summaryResult.result_type = getResultTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Overall_Result nvarchar(4)".Split(' ')[0])]);
          summaryResult.limit = (string)row.Cells[GlobalStrings.Database_Limit].Value.ToString();

          if (row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value != DBNull.Value)
          {
            summaryResult.worst_next = (float)row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value;
          }
          else if (row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value != DBNull.Value)
          {
            string _WORST_LM = row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value.ToString();
            string _WORST_LM_1310 = row.Cells[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Value.ToString();
            float dbl_WORST_LM = 0, dbl_WORST_LM_1310 = float.MaxValue;
            try { dbl_WORST_LM = (float)Convert.ToDouble(_WORST_LM); }
            catch { }
            try { dbl_WORST_LM_1310 = (float)Convert.ToDouble(_WORST_LM_1310); }
            catch { }
            if (dbl_WORST_LM < dbl_WORST_LM_1310)
            {
              summaryResult.worst_next = dbl_WORST_LM;
              summaryResult.Str_worst_lamda = string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin);
            }
            else
            {
              summaryResult.worst_next = dbl_WORST_LM_1310;
              summaryResult.Str_worst_lamda = string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin);
            }
          }
          else
          {
            summaryResult.worst_next = 0;
          }

          // length
          if (Settings.Default.LengthUnit == (int)LengthUnit.METRIC)
          {
            if (row.Cells[string.Format("{0} (m)", GlobalStrings.Database_Overall_Length)].Value != DBNull.Value)
              summaryResult.length = Convert.ToSingle(row.Cells[string.Format("{0} (m)", GlobalStrings.Database_Overall_Length)].Value.ToString().Split(' ')[0]);
            else
              summaryResult.length = 0;
          }
          else
          {
            if (row.Cells[string.Format("{0} (ft)", GlobalStrings.Database_Overall_Length)].Value != DBNull.Value)
              summaryResult.length = Convert.ToSingle(row.Cells[string.Format("{0} (ft)", GlobalStrings.Database_Overall_Length)].Value.ToString().Split(' ')[0]);
            else
              summaryResult.length = 0;
          }
          summaryResult.datetime = (string)row.Cells[GlobalStrings.Database_Time_Stamp].Value.ToString();
          summaryResult.local_caldue_date = row.Cells["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]].Value.ToString();
          summaryResult.remote_caldue_date = row.Cells["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]].Value.ToString();
          summaryResult.device_software_ver = row.Cells["Local_Software_Ver nvarchar(20)".Split(' ')[0]].Value.ToString();

          lstSummaryResult.Add(summaryResult);

          drow = dtPDFSummary.NewRow();

        drow["Test_Type nvarchar(20)".Split(' ')[0]] = summaryResult.test_type;
        drow["Cable_Label nvarchar(255)".Split(' ')[0]] = summaryResult.cable_label;
        drow["Overall_Result nvarchar(4)".Split(' ')[0]] = summaryResult.result_type;
        drow["Overall_Length int".Split(' ')[0]] = summaryResult.length;
        drow["NEXT_Margin smallint".Split(' ')[0]] = summaryResult.worst_next;
        drow["RL_Margin smallint".Split(' ')[0]] = summaryResult.worst_rl;
        drow["Limit nvarchar(40)".Split(' ')[0]] = summaryResult.limit;
        drow["Time_Stamp datetime".Split(' ')[0]] = summaryResult.datetime;
        drow["W1_Worst_Margin smallint".Split(' ')[0]] = summaryResult.Str_worst_lamda;
        drow["Local_Tester_CalDue nvarchar(20)".Split(' ')[0]] = summaryResult.local_caldue_date;
        drow["Remote_Tester_CalDue nvarchar(20)".Split(' ')[0]] = summaryResult.remote_caldue_date;
        drow["Local_Software_Ver nvarchar(20)".Split(' ')[0]] = summaryResult.device_software_ver;
        drow["Site nvarchar(40)".Split(' ')[0]] = row.Cells["Site nvarchar(40)".Split(' ')[0]].Value.ToString();
          // Copied unchanged into the int column that the sort below orders by.
          drow["Natural_Cable_Label"] = row.Cells["Natural_Cable_Label"].Value;
          dtPDFSummary.Rows.Add(drow);
        }
      }

      // Reads the grid's current selection count, not the chosen option, so a multi-row selection
      // also reverses the list in ALL mode. Only lstSummaryResult is reversed, not dtPDFSummary.
      if (dataGridViewTestResults.SelectedRows.Count > 1)
      {
        lstSummaryResult.Reverse();
      }

      // Sorting by Cable label name
      dtPDFSummary.DefaultView.Sort = "Natural_Cable_Label ASC";
      // ToTable copies rows in the view's order, so dtPDFSummary becomes a new table sorted
      // ascending by Natural_Cable_Label. Because the column is int, labels 10, 2 and 7 come out
      // as 2, 7, 10 rather than 10, 2, 7.
      dtPDFSummary = dtPDFSummary.DefaultView.ToTable();

      // The list, in loop order or reversed, and the sorted table are passed together.
      pdfReport.createSummary(lstSummaryResult, dtPDFSummary);

      try
      {
        // One catch covers both saving and opening: Process.Start opens the file with its
        // associated application, and a failure in either step shows the file-not-accessible
        // message.
        pdfReport.savePDF(fileName);
        System.Diagnostics.Process.Start(fileName);
      }
      catch
      {
        CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
      }
      // Resets the bar after the save attempt, whatever its outcome; an exception thrown earlier
      // in DoWork skips this reset.
      updateProgressBar(0, 0);
    }
    #endregion

    /// <summary>
    /// Each column name is the text before the first space of its literal, matching the names
    /// DoWork indexes by. Natural_Cable_Label is an int, so sorting on it is numeric.
    /// </summary>
    void create_dtPDFSummary()
    {
      dtPDFSummary = new DataTable();

      dtPDFSummary.Columns.Add("Test_Type nvarchar(20)".Split(' ')[0], typeof(string));          //TEST_TYPE
      dtPDFSummary.Columns.Add("Cable_Label nvarchar(255)".Split(' ')[0], typeof(string));       //CABLE_LABEL
      dtPDFSummary.Columns.Add("Overall_Result nvarchar(4)".Split(' ')[0], typeof(string));      //OVERALL_RESULT
      dtPDFSummary.Columns.Add("Overall_Length int".Split(' ')[0], typeof(float));      //OVERALL_LENGTH_METERS
      dtPDFSummary.Columns.Add("NEXT_Margin smallint".Split(' ')[0], typeof(float));            //NEXT_MARGIN
      dtPDFSummary.Columns.Add("RL_Margin smallint".Split(' ')[0], typeof(float));              //RL_MARGIN
      dtPDFSummary.Columns.Add("Limit nvarchar(40)".Split(' ')[0], typeof(string));            //LIMIT_USED
      dtPDFSummary.Columns.Add("Time_Stamp datetime".Split(' ')[0], typeof(string));            //TEST_TIME
      dtPDFSummary.Columns.Add("W1_Worst_Margin smallint".Split(' ')[0], typeof(string));        //WorstLM As helping column
      dtPDFSummary.Columns.Add("Local_Tester_CalDue nvarchar(20)".Split(' ')[0], typeof(string)); //Local CalDate
      dtPDFSummary.Columns.Add("Remote_Tester_CalDue nvarchar(20)".Split(' ')[0], typeof(string));//Remote CalDate
      dtPDFSummary.Columns.Add("Local_Software_Ver nvarchar(20)".Split(' ')[0], typeof(string));  //Device Software
      dtPDFSummary.Columns.Add("Site nvarchar(40)".Split(' ')[0], typeof(string));
      dtPDFSummary.Columns.Add("Natural_Cable_Label", typeof(int));
    }


    #region BackgroundWorker for SummaryReport CSV
    private void summaryCSVToolStripMenuItem_Click_old(object sender, EventArgs e)
    {
      // These counters are form fields; they are reset here and then filled from the selected rows
      // only.
      cntmpolp = 0;
      cntMPOandMPOLP = 0;
      cntFiberRecord = 0;
      selectedRows = 0;
      totalCnt = 0;
      foreach (DataGridViewRow row in dataGridViewTestResults.SelectedRows)
      {
        // Multimode fiber, singlemode fiber and power-meter rows all count as fiber records.
        if (getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.FIBER_MM ||
            getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.FIBER_SM ||
            getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.POWER_METER)
        {
          //Calculating total testResult for Fiber cable
          cntFiberRecord++;
        }
        if (getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.MPO ||
         getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.MPOLP)
        {
          // MPOLP rows count both here and in cntmpolp, so 3 MPO and 2 MPOLP rows give
          // cntMPOandMPOLP 5 and cntmpolp 2. selectedRows and totalCnt are set only when at least
          // one such row is selected; otherwise they stay 0.
          cntMPOandMPOLP++;
          selectedRows = dataGridViewTestResults.SelectedRows.Count;
          totalCnt = dataGridViewTestResults.Rows.Count;
        }

        if (getTestTypeFromString((string)dgv_summary_table.Rows[row.Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])]) == Structure.CommonStructure.TestType.MPOLP)
        {
          cntmpolp++;
        }
      }
      // A csvLayout of 0 selects layout A, and any other value selects B. The letter is appended
      // to the suggested file name, so a project node "Site1" with layout 1 suggests "Site1_B".
      if (Settings.Default.csvLayout == 0)
      {
        SummaryLayOut = "A";
      }
      else
      {
        SummaryLayOut = "B";
      }
      {
        SaveFileDialog sfdCSV = new SaveFileDialog();
        {
          ExportOptionSumCsv ex = new ExportOptionSumCsv();

          // The empty-grid check runs after the counting loop and before any dialog, so no dialog
          // opens when the grid has no rows.
          if (dataGridViewTestResults.Rows.Count == 0)
          {
            CustomMessageBox.Show(GlobalStrings.MessageBox_Data_View_Empty, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            return;
          }

          sfdCSV.DefaultExt = "csv";
          sfdCSV.Title = string.Format("{0} CSV", GlobalStrings.Dialog_Save_As);
          sfdCSV.Filter = "Comma Seperated Values(*.csv)|*.csv";
          if (treeViewProject.SelectedNode != null)
          {
            sfdCSV.FileName = string.Format("{0}", treeViewProject.SelectedNode.Text) + "_" + SummaryLayOut;
          }
          // Cancelling the scope dialog ends the handler before the save dialog appears.
          if (ex.ShowDialog() != DialogResult.OK) return;

          // Only SELECTED scope with layout B is narrowed. CheckSelectionValidity must return one
          // of the four copper or fiber options, which then replaces the choice; any other result
          // shows the selection error and stops.
          if ((int)ex.ExportOptionResult == (int)ExportOptionSumCsv.ExportOptions.SELECTED && (int)Settings.Default.csvLayout == 1)
          {
            var value = CheckSelectionValidity();
            if (value == ExportOptionSumCsv.ExportOptions.ALLCOPPER || value == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER || value == ExportOptionSumCsv.ExportOptions.ALLFIBER || value == ExportOptionSumCsv.ExportOptions.SELECTEDFIBER)
            {
              ex.ExportOptionResult = value;
            }
            else
            {
              CustomMessageBox.Show(GlobalStrings.ExportCSV_SelectionError_Msg, GlobalStrings.ExportCSV_SelectionError, CustomMessageBox.CustomButtons.OK);
              updateProgressBar(0, 0);
              return;
            }
          }
          // The worker starts only when a path is confirmed and IsFileLocked reports it as not
          // locked; otherwise the handler returns with the status unchanged.
          if (sfdCSV.ShowDialog() == DialogResult.OK && !IsFileLocked(sfdCSV.FileName))
          {
            updateAppStatus(AppStatus.Processing);
            // The path travels to the CSV worker in Tag, the same way the PDF worker reads its
            // path from ExportOption.Tag.
            ex.Tag = sfdCSV.FileName;
            this.backgroundWorkerSummaryCSV.RunWorkerAsync(ex);
          }
        }
      }
    }
    #endregion
  }
}
