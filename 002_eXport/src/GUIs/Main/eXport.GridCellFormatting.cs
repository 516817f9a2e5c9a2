/*
 * Colors and labels the test-results grid using the summary table behind it, matching the two by
 * row index, so both must hold the same rows in the same order. The formatting pass reads each
 * row's overall result and test type from the table to color the result and margin cells. It then
 * sets the thread culture to zh-SG and the timestamp column's display format from the saved date
 * and time settings. Separate passes number the row headers and gray the rows the table marks as
 * duplicate orders.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Xml.XPath;
using System.Globalization;
using eXport.Localization;
using eXport.Properties;
using eXport.GUIs.Main;
using eXport.Structure;
using ErikEJ.SqlCe;
using Parallel = Uk.Org.Adcock.Parallel.Parallel;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using ShadowPanel;
using ICSharpCode.SharpZipLib.Zip;
#pragma warning disable 0109

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// This function will format all cell in the data grid view
        /// Change fore color of cell
        /// </summary>
        private void datagridviewCellFormatting()
        {
            // Layout is suspended while every row's styles change and resumed at the end, so the
            // grid lays out once rather than after each style change.
            dataGridViewTestResults.SuspendLayout();

            //set formats
            for (int row_pointer = 0; row_pointer < dataGridViewTestResults.Rows.Count; row_pointer++)
            {
                //language
                initLocalization(false);

                //overall result
                if (dgv_summary_table.Rows[row_pointer]["Overall_Result nvarchar(4)".Split(' ')[0]] != DBNull.Value)
                {
                    // The column name is the text before the first space of the schema string, so
                    // "Overall_Result nvarchar(4)" gives "Overall_Result". PASS and MPAS count as a
                    // pass.
                    if (CommonStructure.getResultTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Overall_Result nvarchar(4)".Split(' ')[0]]) == CommonStructure.ResultType.PASS ||
                        CommonStructure.getResultTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Overall_Result nvarchar(4)".Split(' ')[0]]) == CommonStructure.ResultType.MPAS)
                    {
                        dataGridViewTestResults.Rows[row_pointer].Cells[GlobalStrings.Database_Overall_Result].Style.ForeColor = Color.LimeGreen;
                    }
                    else if (CommonStructure.getResultTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Overall_Result nvarchar(4)".Split(' ')[0]]) == CommonStructure.ResultType.FAIL ||
                             CommonStructure.getResultTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Overall_Result nvarchar(4)".Split(' ')[0]]) == CommonStructure.ResultType.MFAI)
                    {
                        // A result that maps to neither pair, such as an unknown string, keeps the
                        // cell's default fore color.
                        dataGridViewTestResults.Rows[row_pointer].Cells[GlobalStrings.Database_Overall_Result].Style.ForeColor = Color.Red;
                    }
                }

                //test type
                if (dgv_summary_table.Rows[row_pointer]["Test_Type nvarchar(20)".Split(' ')[0]] != DBNull.Value)
                {
                    // The test type picks which margin columns are colored: copper uses the RL and
                    // NEXT margins, multimode and single-mode fiber use the W1 and W2 worst
                    // margins, and any other type colors no margins. Each grid column name is the
                    // database name with " (dB)" appended.
                    if(CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Test_Type nvarchar(20)".Split(' ')[0]]) == CommonStructure.TestType.COPPER)
                    {
                        //rl
                        if (this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Value != DBNull.Value)
                        {
                            // The (float) cast unboxes the cell value, so it must hold a boxed
                            // float; a boxed double or decimal would throw InvalidCastException.
                            // The color comes from getPassFailColorFromMargin given that margin.
                            this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Style.ForeColor = getPassFailColorFromMargin((float)this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_RL_Margin)].Value);
                        }

                        // NEXT margin, checked for DBNull like the RL margin above.
                        if (this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value != DBNull.Value)
                        {
                            this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Style.ForeColor = getPassFailColorFromMargin((float)this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_NEXT_Margin)].Value);
                        }
                    }
                    else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Test_Type nvarchar(20)".Split(' ')[0]]) == CommonStructure.TestType.FIBER_MM ||
                        CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[row_pointer]["Test_Type nvarchar(20)".Split(' ')[0]]) == CommonStructure.TestType.FIBER_SM)
                    {
                        //worst margin (w1)
                        if (this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value != DBNull.Value)
                        {
                            // Fiber rows carry one worst margin per wavelength field, W1 and W2,
                            // and each is colored on its own when present.
                            this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Style.ForeColor = getPassFailColorFromMargin((float)this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W1_Worst_Margin)].Value);
                        }

                        //worst margin (w2)
                        if (this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Value != DBNull.Value)
                        {
                            this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Style.ForeColor = getPassFailColorFromMargin((float)this.dataGridViewTestResults.Rows[row_pointer].Cells[string.Format("{0} (dB)", GlobalStrings.Database_W2_Worst_Margin)].Value);
                        }
                    }
                }
            }

            //culture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-SG");

            //date time format
            dataGridViewTestResults.Columns[GlobalStrings.Database_Time_Stamp].DefaultCellStyle.Format = Settings.Default.dateFormat + " " + Settings.Default.timeFomat;
            
            // Pairs with SuspendLayout at the start. The culture and timestamp format set just
            // above apply to every row, so they are set once after the loop.
            dataGridViewTestResults.ResumeLayout();
        }

        /// <summary>
        /// This function will update the row header with the counter (row number)
        /// </summary>
        private void dataGridViewSetRowNumber()
        {
            // Headers are 1-based: grid row 0 shows "1" and row 9 shows "10". They are plain
            // strings, so they are not renumbered if rows are later sorted or removed.
            for (int row_pointer = 0; row_pointer < dataGridViewTestResults.Rows.Count; row_pointer++) dataGridViewTestResults.Rows[row_pointer].HeaderCell.Value = Convert.ToString(row_pointer + 1);
        }

        /// <summary>
        /// When attached to the grid's DataError event, this empty handler marks the error as
        /// handled, so a cell value that fails to format or parse is silently left as is and no
        /// default error dialog is shown.
        /// </summary>
        private void dataGridViewTestResults_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// This function will change the row color of the repeated orders within the current database view. The repeated orders will be shown in gray color. 
        /// </summary>
        private void dataGridView_ChangeRowColor()
        {
            try
            {
                // The loop starts at index 1, so row 0 is never grayed.
                for(int i = 1; i< dataGridViewTestResults.Rows.Count; i++)
                {
                    // A row counts as a repeated order when its Duplicate_Order value is anything
                    // other than DBNull, including an empty string. If the table has no such
                    // column, IndexOf returns -1 and the indexer throws, which is caught below.
                    if (!Convert.IsDBNull(dgv_summary_table.Rows[i].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Duplicate_Order)]))
                    {
                        dataGridViewTestResults.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is only written to the console. The loop stops at the first
                // failure, so rows after it keep their previous back color.
                Console.WriteLine(e.Message);
            }
        }
    }
}
