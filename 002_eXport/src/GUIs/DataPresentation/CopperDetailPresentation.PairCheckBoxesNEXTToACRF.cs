/*
 * Handles the copper test detail form's CSV export and the checkboxes that show or hide pair
 * curves on its NEXT, PSNEXT, ACRN, PSACRN and ACRF graphs. The export gets the ZedGraph control
 * from the clicked menu item's Tag. It writes one row per displayed sweep frequency and one column
 * per visible data curve, merges two adjacent limit curves into a single Limit column, then opens
 * the file. Each graph has local and remote group boxes that set all of their pair boxes at once.
 * Each pair handler shown maps one box to a fixed CurveList index, sets that curve's IsVisible and
 * invalidates the graph. The refresh methods call every pair handler of a graph with null
 * arguments, which copies all current check states onto the curves in one pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;

using ZedGraph;

using System.Drawing.Printing;
using Font = System.Drawing.Font;
using PdfSharp.Pdf;
using Graphics = System.Drawing.Graphics;
using PdfSharp.Drawing;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Exports the graph attached to the clicked menu item as CSV. Because the graph comes from
        /// the menu item's Tag, one handler can serve the export menus of several graphs. The
        /// frequency column always comes from copper_test_result's sweep, so row i pairs the i-th
        /// sweep frequency with the i-th point of each curve.
        /// </summary>
        private void csv_toolmenu_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = "csv";
            // Use a fix string here. Not want to put new string into Localization files
            dialog.Title = string.Format("{0} CSV", GlobalStrings.Dialog_Save_As);
            // The filter string takes the form description|pattern. With DefaultExt set, a name
            // typed without an extension gets .csv added.
            dialog.Filter = "Comma Seperated Value (*.csv)|*.csv";
            // If the dialog is cancelled, nothing is written and nothing is opened.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // This StreamWriter constructor overwrites any existing file of that name. The
                // save dialog's overwrite prompt, which is on by default, is the only check before
                // that happens.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(dialog.FileName))
                {
                    // The cast throws InvalidCastException unless the handler is wired to a
                    // ToolStripMenuItem whose Tag holds a ZedGraphControl.
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                    ZedGraphControl graph = (ZedGraphControl)menuItem.Tag;
                    GraphPane gp = graph.GraphPane;

                    // write header
                    file.Write("Frequency(MHz)");
                    file.Write(",");
                    // The break stops at the first curve with the limit label, so at most one
                    // Limit header cell is written however many limit curves exist. This matches
                    // the data loop, which merges two adjacent limit curves into one column. The
                    // Limit header is written regardless of that curve's visibility or colour.
                    foreach (ZedGraph.CurveItem curve in gp.CurveList)
                    {
                        if (curve.Label.Text == GlobalStrings.TestResult_Limit)
                        {
                            file.Write("Limit");
                            file.Write(",");
                            break;
                        }
                    }
                    // Markers are told apart from data curves only by colour. Any curve drawn in
                    // marker_color or worst_marker_color is left out. So is any curve hidden by
                    // its pair checkbox, which means the export follows what is shown on screen.
                    foreach (ZedGraph.CurveItem curve in gp.CurveList)
                    {
                        if (curve.IsVisible && curve.Color != marker_color && curve.Color != worst_marker_color &&
                            curve.Label.Text != GlobalStrings.TestResult_Limit)
                        {
                            file.Write(curve.Label.Text);
                            file.Write(",");
                        }
                    }
                    // Each header cell, like each data cell, is followed by a comma, so every line
                    // ends with a trailing comma.
                    file.WriteLine();

                    // write the values
                    for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
                    {
                        // Frequency is stored at 1000 times the MHz value given in the header. For
                        // example, a stored 250000 is written as 250. The loop bound is
                        // i_total_freq_pts_display, so only the points counted for display become
                        // rows.
                        file.Write(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001);
                        file.Write(",");

                        // An index loop is used instead of foreach because j is advanced inside
                        // the body to consume the second part of a split limit curve.
                        for (int j = 0; j < gp.CurveList.Count; j++)
                        {
                            // This uses the same visibility and colour filter as the header loop,
                            // so each cell written here belongs to one header column.
                            if (gp.CurveList[j].IsVisible && gp.CurveList[j].Color != marker_color && gp.CurveList[j].Color != worst_marker_color)
                            {
                                // A limit line may be split across two adjacent curves that carry
                                // the same label. The first part covers the low row indices and
                                // the second continues where the first ends. Both parts are
                                // written into the one Limit column.
                                if (gp.CurveList[j].Label.Text == GlobalStrings.TestResult_Limit)
                                {
                                    // The row is still inside the first limit part, so its value
                                    // is written. If the next curve is the second part, it is
                                    // skipped so that it doesn't get a column of its own.
                                    if (i < gp.CurveList[j].Points.Count)
                                    {
                                        if (gp.CurveList[j].Points.Count > 0)
                                            file.Write(gp.CurveList[j].Points[i].Y);
                                        if (gp.CurveList[j+1].Label.Text == GlobalStrings.TestResult_Limit)
                                            j++;
                                    }
                                    else if (gp.CurveList[j+1].Label.Text == GlobalStrings.TestResult_Limit)
                                    {
                                        // The row is past the end of the first part. The loop
                                        // moves to the second part and indexes it from zero by
                                        // subtracting the first part's length. Example: the first
                                        // part has 100 points and the second has 50, so row 120
                                        // writes point 20 of the second part. At row 160 the
                                        // offset is 60, which is past 50 points, so the cell stays
                                        // empty.
                                        j++;
                                        if (gp.CurveList[j].Points.Count > 0 && gp.CurveList[j].Points.Count > i - gp.CurveList[j - 1].Points.Count)
                                            file.Write(gp.CurveList[j].Points[i - gp.CurveList[j - 1].Points.Count].Y);
                                    }
                                }
                                else if (i < gp.CurveList[j].Points.Count)
                                {
                                    // For an ordinary curve, rows past its last point get an empty
                                    // cell instead of a value, which keeps the later columns
                                    // aligned.
                                    file.Write(gp.CurveList[j].Points[i].Y);
                                }
                                // The comma is written even when no value was, so an empty cell
                                // still takes up its column.
                                file.Write(",");
                            }
                        }
                        // Each frequency row ends here, after one cell per filtered curve.
                        file.WriteLine();
                    }
                    // The file is flushed and closed before Process.Start runs below. That way the
                    // program that opens it sees the complete content and no open handle from this
                    // writer.
                    file.Flush();
                    file.Close();
                }
                // Opens the saved file with whatever program the shell associates with .csv. If no
                // program is associated, Process.Start throws.
                System.Diagnostics.Process.Start(dialog.FileName);
            }
        }

        /// <summary>
        /// Master box for the six local NEXT pairs. It only sets the pair boxes and never touches
        /// curves itself. Setting Checked raises a box's CheckedChanged only when the value
        /// actually changes, so curve visibility follows through the handler attached to each pair
        /// box. Boxes already in the target state raise nothing.
        /// </summary>
        private void checkBoxNEXTLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNEXTLocalPairs.Checked)
            {
                checkBoxNEXTLocalPair1236.Checked = true;
                checkBoxNEXTLocalPair1245.Checked = true;
                checkBoxNEXTLocalPair1278.Checked = true;
                checkBoxNEXTLocalPair3645.Checked = true;
                checkBoxNEXTLocalPair3678.Checked = true;
                checkBoxNEXTLocalPair4578.Checked = true;
            }
            else
            {
                checkBoxNEXTLocalPair1236.Checked = false;
                checkBoxNEXTLocalPair1245.Checked = false;
                checkBoxNEXTLocalPair1278.Checked = false;
                checkBoxNEXTLocalPair3645.Checked = false;
                checkBoxNEXTLocalPair3678.Checked = false;
                checkBoxNEXTLocalPair4578.Checked = false;                

            }
            // graph refresh
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Works like the local group, but for the six remote pair boxes. Local and remote curves
        /// are drawn on the same NEXT graph, so this invalidates the same control.
        /// </summary>
        private void checkBoxNEXTRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNEXTRemotePairs.Checked)
            {
                checkBoxNEXTRemotePair1236.Checked = true;
                checkBoxNEXTRemotePair1245.Checked = true;
                checkBoxNEXTRemotePair1278.Checked = true;
                checkBoxNEXTRemotePair3645.Checked = true;
                checkBoxNEXTRemotePair3678.Checked = true;
                checkBoxNEXTRemotePair4578.Checked = true;
            }
            else
            {
                checkBoxNEXTRemotePair1236.Checked = false;
                checkBoxNEXTRemotePair1245.Checked = false;
                checkBoxNEXTRemotePair1278.Checked = false;
                checkBoxNEXTRemotePair3645.Checked = false;
                checkBoxNEXTRemotePair3678.Checked = false;
                checkBoxNEXTRemotePair4578.Checked = false;                
            }
            // graph refresh
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Shows or hides the curve at index LOCAL_PAIR_1236 in the NEXT graph's CurveList. The
        /// index has to match the order in which the curves were added, or a different curve is
        /// toggled. Invalidate only queues a repaint, so the change appears on the next paint.
        /// </summary>
        private void checkBoxNEXTLocalPair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_1236].IsVisible = checkBoxNEXTLocalPair1236.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Neither sender nor e is read. That is what allows the refresh methods to call this and
        /// every other pair handler with null.
        /// </summary>
        private void checkBoxNEXTLocalPair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_1245].IsVisible = checkBoxNEXTLocalPair1245.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// The state is copied straight from the box's Checked value rather than toggled, so
        /// calling this any number of times gives the same result.
        /// </summary>
        private void checkBoxNEXTLocalPair1278_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_1278].IsVisible = checkBoxNEXTLocalPair1278.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// This indexes CurveList directly, so the graph must already hold at least LOCAL_PAIR_3645
        /// + 1 curves, or an ArgumentOutOfRangeException is thrown.
        /// </summary>
        private void checkBoxNEXTLocalPair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_3645].IsVisible = checkBoxNEXTLocalPair3645.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Only IsVisible changes here. The curve keeps its points, so the CSV export and later
        /// toggles still see the same data.
        /// </summary>
        private void checkBoxNEXTLocalPair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_3678].IsVisible = checkBoxNEXTLocalPair3678.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// This is the last of the six local NEXT pair handlers that the local group box drives.
        /// </summary>
        private void checkBoxNEXTLocalPair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[LOCAL_PAIR_4578].IsVisible = checkBoxNEXTLocalPair4578.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Remote curves use REMOTE_PAIR_* indices into the same CurveList as the local ones. If a
        /// remote constant equalled a local one, both boxes would toggle the same curve.
        /// </summary>
        private void checkBoxNEXTRemotePair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_1236].IsVisible = checkBoxNEXTRemotePair1236.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Same mapping pattern as the local handlers, but read from the remote box.
        /// </summary>
        private void checkBoxNEXTRemotePair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_1245].IsVisible = checkBoxNEXTRemotePair1245.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// A remote box hides only its own curve. The matching local curve for the same pair keeps
        /// its state.
        /// </summary>
        private void checkBoxNEXTRemotePair1278_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_1278].IsVisible = checkBoxNEXTRemotePair1278.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Any change to the remote constants has to follow the order in which the NEXT graph adds
        /// its remote curves.
        /// </summary>
        private void checkBoxNEXTRemotePair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_3645].IsVisible = checkBoxNEXTRemotePair3645.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Runs both from a click on this box and from refreshNEXTPairsWithCheckState with null
        /// arguments.
        /// </summary>
        private void checkBoxNEXTRemotePair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_3678].IsVisible = checkBoxNEXTRemotePair3678.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// This is the last remote NEXT pair handler. Together with the five above, it covers every
        /// box the remote group sets.
        /// </summary>
        private void checkBoxNEXTRemotePair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXT.GraphPane.CurveList[REMOTE_PAIR_4578].IsVisible = checkBoxNEXTRemotePair4578.Checked;
            zedGraphControlNEXT.Invalidate();
        }

        /// <summary>
        /// Copies every NEXT pair box's current state onto its curve, even when no CheckedChanged
        /// event has fired. Each call invalidates the graph, but Windows merges pending
        /// invalidations, so a single paint results.
        /// </summary>
        private void refreshNEXTPairsWithCheckState()
        {
            checkBoxNEXTLocalPair1236_CheckedChanged(null, null);
            checkBoxNEXTLocalPair1245_CheckedChanged(null, null);
            checkBoxNEXTLocalPair1278_CheckedChanged(null, null);
            checkBoxNEXTLocalPair3645_CheckedChanged(null, null);
            checkBoxNEXTLocalPair3678_CheckedChanged(null, null);
            checkBoxNEXTLocalPair4578_CheckedChanged(null, null);
            checkBoxNEXTRemotePair1236_CheckedChanged(null, null);
            checkBoxNEXTRemotePair1245_CheckedChanged(null, null);
            checkBoxNEXTRemotePair1278_CheckedChanged(null, null);
            checkBoxNEXTRemotePair3645_CheckedChanged(null, null);
            checkBoxNEXTRemotePair3678_CheckedChanged(null, null);
            checkBoxNEXTRemotePair4578_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the PSNEXT local pairs. This graph has four pair boxes, 12, 36, 45 and
        /// 78, rather than the six pair combinations used by NEXT.
        /// </summary>
        private void checkBoxPSNEXTLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSNEXTLocalPairs.Checked)
            {
                checkBoxPSNEXTLocalPair12.Checked = true;
                checkBoxPSNEXTLocalPair36.Checked = true;
                checkBoxPSNEXTLocalPair45.Checked = true;
                checkBoxPSNEXTLocalPair78.Checked = true;
            }
            else
            {
                checkBoxPSNEXTLocalPair12.Checked = false;
                checkBoxPSNEXTLocalPair36.Checked = false;
                checkBoxPSNEXTLocalPair45.Checked = false;
                checkBoxPSNEXTLocalPair78.Checked = false;
            }
            // graph refresh
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// Remote counterpart of the PSNEXT local group. It drives the four remote boxes on the
        /// same PSNEXT graph.
        /// </summary>
        private void checkBoxPSNEXTRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSNEXTRemotePairs.Checked)
            {
                checkBoxPSNEXTRemotePair12.Checked = true;
                checkBoxPSNEXTRemotePair36.Checked = true;
                checkBoxPSNEXTRemotePair45.Checked = true;
                checkBoxPSNEXTRemotePair78.Checked = true;
            }
            else
            {
                checkBoxPSNEXTRemotePair12.Checked = false;
                checkBoxPSNEXTRemotePair36.Checked = false;
                checkBoxPSNEXTRemotePair45.Checked = false;
                checkBoxPSNEXTRemotePair78.Checked = false;
            }
            // graph refresh
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// The LOCAL_PAIR_12 group of constants indexes the PSNEXT graph's own CurveList. The same
        /// constants are used again for the PSACRN graph, so both graphs must add their curves in
        /// the same order.
        /// </summary>
        private void checkBoxPSNEXTLocalPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxPSNEXTLocalPair12.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// This indexes the PSNEXT control, not the NEXT control, even though the local pair naming
        /// is similar.
        /// </summary>
        private void checkBoxPSNEXTLocalPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxPSNEXTLocalPair36.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// The box's Checked value becomes the curve's visibility directly, so a hidden curve
        /// reappears unchanged when the box is checked again.
        /// </summary>
        private void checkBoxPSNEXTLocalPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxPSNEXTLocalPair45.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// This is the last of the four local PSNEXT handlers.
        /// </summary>
        private void checkBoxPSNEXTLocalPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxPSNEXTLocalPair78.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// REMOTE_PAIR_12 and its siblings must point at curves other than the local ones in this
        /// graph, or local and remote boxes would fight over one curve.
        /// </summary>
        private void checkBoxPSNEXTRemotePair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxPSNEXTRemotePair12.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// Same pattern as the local handlers, with the remote index and the remote box.
        /// </summary>
        private void checkBoxPSNEXTRemotePair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxPSNEXTRemotePair36.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// Called directly by refreshPSNEXTPairsWithCheckState as well as through the box's own
        /// event.
        /// </summary>
        private void checkBoxPSNEXTRemotePair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxPSNEXTRemotePair45.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// This is the last remote PSNEXT handler, which completes the eight curves this graph maps
        /// to boxes.
        /// </summary>
        private void checkBoxPSNEXTRemotePair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSNEXT.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxPSNEXTRemotePair78.Checked;
            zedGraphControlPSNEXT.Invalidate();
        }

        /// <summary>
        /// Copies all eight PSNEXT pair boxes onto their curves. The repeated Invalidate calls
        /// collapse into one repaint.
        /// </summary>
        private void refreshPSNEXTPairsWithCheckState()
        {
            checkBoxPSNEXTLocalPair12_CheckedChanged(null, null);
            checkBoxPSNEXTLocalPair36_CheckedChanged(null, null);
            checkBoxPSNEXTLocalPair45_CheckedChanged(null, null);
            checkBoxPSNEXTLocalPair78_CheckedChanged(null, null);
            checkBoxPSNEXTRemotePair12_CheckedChanged(null, null);
            checkBoxPSNEXTRemotePair36_CheckedChanged(null, null);
            checkBoxPSNEXTRemotePair45_CheckedChanged(null, null);
            checkBoxPSNEXTRemotePair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// Mirrors the NEXT local group on the ACRN graph, with the same six pairs.
        /// </summary>
        private void checkBoxACRNLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxACRNLocalPairs.Checked)
            {
                checkBoxACRNLocalPair1236.Checked = true;
                checkBoxACRNLocalPair1245.Checked = true;
                checkBoxACRNLocalPair1278.Checked = true;
                checkBoxACRNLocalPair3645.Checked = true;
                checkBoxACRNLocalPair3678.Checked = true;
                checkBoxACRNLocalPair4578.Checked = true;                
            }
            else
            {
                checkBoxACRNLocalPair1236.Checked = false;
                checkBoxACRNLocalPair1245.Checked = false;
                checkBoxACRNLocalPair1278.Checked = false;
                checkBoxACRNLocalPair3645.Checked = false;
                checkBoxACRNLocalPair3678.Checked = false;
                checkBoxACRNLocalPair4578.Checked = false;                
            }
            // graph refresh
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Remote ACRN group. It sets the six remote boxes, then invalidates the ACRN graph once.
        /// </summary>
        private void checkBoxACRNRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxACRNRemotePairs.Checked)
            {
                checkBoxACRNRemotePair1236.Checked = true;
                checkBoxACRNRemotePair1245.Checked = true;
                checkBoxACRNRemotePair1278.Checked = true;
                checkBoxACRNRemotePair3645.Checked = true;
                checkBoxACRNRemotePair3678.Checked = true;
                checkBoxACRNRemotePair4578.Checked = true;
            }
            else
            {
                checkBoxACRNRemotePair1236.Checked = false;
                checkBoxACRNRemotePair1245.Checked = false;
                checkBoxACRNRemotePair1278.Checked = false;
                checkBoxACRNRemotePair3645.Checked = false;
                checkBoxACRNRemotePair3678.Checked = false;
                checkBoxACRNRemotePair4578.Checked = false;
            }
            // graph refresh
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Uses the same LOCAL_PAIR_1236 index as the NEXT graph, so the ACRN graph's curves must
        /// be added in the same order as the NEXT graph's.
        /// </summary>
        private void checkBoxACRNLocalPair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_1236].IsVisible = checkBoxACRNLocalPair1236.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Only the ACRN control is touched. The NEXT curve for the same pair is not affected.
        /// </summary>
        private void checkBoxACRNLocalPair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_1245].IsVisible = checkBoxACRNLocalPair1245.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Visibility is taken from the box's current Checked value rather than toggled.
        /// </summary>
        private void checkBoxACRNLocalPair1278_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_1278].IsVisible = checkBoxACRNLocalPair1278.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// An index past the end of the ACRN CurveList throws ArgumentOutOfRangeException, just as
        /// it does for the other graphs.
        /// </summary>
        private void checkBoxACRNLocalPair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_3645].IsVisible = checkBoxACRNLocalPair3645.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Like every pair handler, this ignores sender and e.
        /// </summary>
        private void checkBoxACRNLocalPair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_3678].IsVisible = checkBoxACRNLocalPair3678.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// This is the last local ACRN pair handler.
        /// </summary>
        private void checkBoxACRNLocalPair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[LOCAL_PAIR_4578].IsVisible = checkBoxACRNLocalPair4578.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// The remote ACRN curves share the NEXT graph's REMOTE_PAIR_* indices, so the curve order
        /// constraint applies to them too.
        /// </summary>
        private void checkBoxACRNRemotePair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_1236].IsVisible = checkBoxACRNRemotePair1236.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Changes only the remote curve of this pair on the ACRN graph.
        /// </summary>
        private void checkBoxACRNRemotePair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_1245].IsVisible = checkBoxACRNRemotePair1245.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Same mapping as the other remote handlers, reading the remote 1278 box.
        /// </summary>
        private void checkBoxACRNRemotePair1278_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_1278].IsVisible = checkBoxACRNRemotePair1278.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Also called with null arguments from refreshACRNPairsWithCheckState.
        /// </summary>
        private void checkBoxACRNRemotePair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_3645].IsVisible = checkBoxACRNRemotePair3645.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// The index constant and the box must refer to the same pair, or the box would hide an
        /// unrelated curve.
        /// </summary>
        private void checkBoxACRNRemotePair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_3678].IsVisible = checkBoxACRNRemotePair3678.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// This is the last remote ACRN handler, covering the twelfth ACRN curve tied to a box.
        /// </summary>
        private void checkBoxACRNRemotePair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRN.GraphPane.CurveList[REMOTE_PAIR_4578].IsVisible = checkBoxACRNRemotePair4578.Checked;
            zedGraphControlACRN.Invalidate();
        }

        /// <summary>
        /// Copies all twelve ACRN pair boxes onto their curves in one pass.
        /// </summary>
        private void refreshACRNPairsWithCheckState()
        {
            checkBoxACRNLocalPair1236_CheckedChanged(null, null);
            checkBoxACRNLocalPair1245_CheckedChanged(null, null);
            checkBoxACRNLocalPair1278_CheckedChanged(null, null);
            checkBoxACRNLocalPair3645_CheckedChanged(null, null);
            checkBoxACRNLocalPair3678_CheckedChanged(null, null);
            checkBoxACRNLocalPair4578_CheckedChanged(null, null);
            checkBoxACRNRemotePair1236_CheckedChanged(null, null);
            checkBoxACRNRemotePair1245_CheckedChanged(null, null);
            checkBoxACRNRemotePair1278_CheckedChanged(null, null);
            checkBoxACRNRemotePair3645_CheckedChanged(null, null);
            checkBoxACRNRemotePair3678_CheckedChanged(null, null);
            checkBoxACRNRemotePair4578_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the PSACRN local pairs. It uses the same four-box layout as PSNEXT.
        /// </summary>
        private void checkBoxPSACRNLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSACRNLocalPairs.Checked)
            {
                checkBoxPSACRNLocalPair12.Checked = true;
                checkBoxPSACRNLocalPair36.Checked = true;
                checkBoxPSACRNLocalPair45.Checked = true;
                checkBoxPSACRNLocalPair78.Checked = true;
            }
            else
            {
                checkBoxPSACRNLocalPair12.Checked = false;
                checkBoxPSACRNLocalPair36.Checked = false;
                checkBoxPSACRNLocalPair45.Checked = false;
                checkBoxPSACRNLocalPair78.Checked = false;
            }
            // graph refresh
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Remote PSACRN group. It sets the four remote boxes, then invalidates the PSACRN graph.
        /// </summary>
        private void checkBoxPSACRNRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSACRNRemotePairs.Checked)
            {
                checkBoxPSACRNRemotePair12.Checked = true;
                checkBoxPSACRNRemotePair36.Checked = true;
                checkBoxPSACRNRemotePair45.Checked = true;
                checkBoxPSACRNRemotePair78.Checked = true;
            }
            else
            {
                checkBoxPSACRNRemotePair12.Checked = false;
                checkBoxPSACRNRemotePair36.Checked = false;
                checkBoxPSACRNRemotePair45.Checked = false;
                checkBoxPSACRNRemotePair78.Checked = false;
            }
            // graph refresh
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Shares the LOCAL_PAIR_12 index with the PSNEXT graph, so the two graphs' curve orders
        /// must agree.
        /// </summary>
        private void checkBoxPSACRNLocalPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxPSACRNLocalPair12.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Only the PSACRN control is changed. The PSNEXT graph keeps its own state for the same
        /// pair.
        /// </summary>
        private void checkBoxPSACRNLocalPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxPSACRNLocalPair36.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Visibility follows the box's Checked value directly.
        /// </summary>
        private void checkBoxPSACRNLocalPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxPSACRNLocalPair45.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// This is the last local PSACRN handler.
        /// </summary>
        private void checkBoxPSACRNLocalPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxPSACRNLocalPair78.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// The remote index must differ from every local index in this graph's CurveList.
        /// </summary>
        private void checkBoxPSACRNRemotePair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxPSACRNRemotePair12.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Same pattern, reading the remote 36 box.
        /// </summary>
        private void checkBoxPSACRNRemotePair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxPSACRNRemotePair36.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Also called with null arguments from refreshPSACRNPairsWithCheckState.
        /// </summary>
        private void checkBoxPSACRNRemotePair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxPSACRNRemotePair45.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// This is the last remote PSACRN handler.
        /// </summary>
        private void checkBoxPSACRNRemotePair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRN.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxPSACRNRemotePair78.Checked;
            zedGraphControlPSACRN.Invalidate();
        }

        /// <summary>
        /// Copies all eight PSACRN pair boxes onto their curves. The repeated invalidations end in
        /// one repaint.
        /// </summary>
        private void refreshPSACRNPairsWithCheckState()
        {
            checkBoxPSACRNLocalPair12_CheckedChanged(null, null);
            checkBoxPSACRNLocalPair36_CheckedChanged(null, null);
            checkBoxPSACRNLocalPair45_CheckedChanged(null, null);
            checkBoxPSACRNLocalPair78_CheckedChanged(null, null);
            checkBoxPSACRNRemotePair12_CheckedChanged(null, null);
            checkBoxPSACRNRemotePair36_CheckedChanged(null, null);
            checkBoxPSACRNRemotePair45_CheckedChanged(null, null);
            checkBoxPSACRNRemotePair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the ACRF local pairs. It drives twelve pair boxes, twice as many as the
        /// NEXT local group. Like the other groups, it only sets the boxes and then invalidates the
        /// ACRF graph once.
        /// </summary>
        private void checkBoxACRFLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxACRFLocalPairs.Checked)
            {
                checkBoxACRFLocalPair1278.Checked = true;
                checkBoxACRFLocalPair3612.Checked = true;
                checkBoxACRFLocalPair4512.Checked = true;
                checkBoxACRFLocalPair4536.Checked = true;
                checkBoxACRFLocalPair7836.Checked = true;
                checkBoxACRFLocalPair7845.Checked = true;
                checkBoxACRFLocalPair7812.Checked = true;
                checkBoxACRFLocalPair1236.Checked = true;
                checkBoxACRFLocalPair1245.Checked = true;
                checkBoxACRFLocalPair3645.Checked = true;
                checkBoxACRFLocalPair3678.Checked = true;
                checkBoxACRFLocalPair4578.Checked = true;
            }
            else
            {
                checkBoxACRFLocalPair1278.Checked = false;
                checkBoxACRFLocalPair3612.Checked = false;
                checkBoxACRFLocalPair4512.Checked = false;
                checkBoxACRFLocalPair4536.Checked = false;
                checkBoxACRFLocalPair7836.Checked = false;
                checkBoxACRFLocalPair7845.Checked = false;
                checkBoxACRFLocalPair7812.Checked = false;
                checkBoxACRFLocalPair1236.Checked = false;
                checkBoxACRFLocalPair1245.Checked = false;
                checkBoxACRFLocalPair3645.Checked = false;
                checkBoxACRFLocalPair3678.Checked = false;
                checkBoxACRFLocalPair4578.Checked = false;
            }
            // graph refresh
            zedGraphControlACRF.Invalidate();
        }
    }
}
