/*
 * Drives the two result graphs, PSANEXT and PSAACRF, and their result grids on this form. It fits
 * each pane's axes to its visible data and translates and extends the graph context menu with CSV
 * export and marker toggles. It draws vertical reference markers and a worst-margin marker, and
 * links grid selection to the pair checkboxes. Marker curves are told apart from data curves by
 * marker_color and worst_marker_color, so scaling and CSV export skip them. Each marker's curve
 * label and text Tag share one name, which is how showLimitMarker and removeWorstVerticalMarker
 * find them again.
 */
using eXport.Structure;
using eXport.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
namespace eXport.GUIs.DataPresentation
{
    public partial class AXTDetailPresentation : Form
    {
        /// <summary>
        /// Re-applies the current state of each PSAACRF pair checkbox by calling its change handler
        /// directly, with null sender and args, so the handlers must not depend on either argument.
        /// </summary>
        private void refreshPSAACRFPairsWithCheckState() {
            checkBoxPSAACRFLocalPair12_CheckedChanged(null, null);
            checkBoxPSAACRFLocalPair36_CheckedChanged(null, null);
            checkBoxPSAACRFLocalPair45_CheckedChanged(null, null);
            checkBoxPSAACRFLocalPair78_CheckedChanged(null, null);
            checkBoxPSAACRFRemotePair12_CheckedChanged(null, null);
            checkBoxPSAACRFRemotePair36_CheckedChanged(null, null);            
            checkBoxPSAACRFRemotePair45_CheckedChanged(null, null);
            checkBoxPSAACRFRemotePair78_CheckedChanged(null, null);   
        }

        /// <summary>
        /// Styles the pane, then sets the X and Y scales to the combined range of the visible
        /// curves not drawn in marker_color, and limits scrolling to that range. The final
        /// AxisChange and Invalidate make the new scales take effect and repaint.
        /// </summary>
        private void setGraphPaneSettings(ZedGraphControl zgc) {
            GraphPane gp = zgc.GraphPane;
            // Double.MinValue is the negation of Double.MaxValue, so these four start values add
            // up to exactly 0; the loop uses that sum to recognise that no curve has been measured
            // yet.
            double max_y_value = Double.MinValue, min_y_value = Double.MaxValue;
            double max_x_value = Double.MinValue, min_x_value = Double.MaxValue;
            gp.XAxis.MajorGrid.Color = Color.Gray;
            gp.XAxis.MajorGrid.IsVisible = true;
            gp.YAxis.MajorGrid.Color = Color.Gray;
            gp.YAxis.MajorGrid.IsVisible = true;
            gp.Fill.Color = SystemColors.InactiveCaption;
            gp.Fill.SecondaryValueGradientColor = Color.White;
            gp.Fill.Type = ZedGraph.FillType.GradientByColorValue;
            // Honours the menu's inverted setting by reversing the Y axis before the scale is
            // recalculated.
            gp.YAxis.Scale.IsReverse = invertedToolStripMenuItem.Checked;
            gp.AxisChange();

            // Hooks the context menu builder each time settings are applied; the builder checks
            // for existing keys before it adds items.
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgc_ContextMenuBuilder);
            double temp_max1, temp_max2, temp_min1, temp_min2;
            foreach (CurveItem ci in gp.CurveList) {
                ci.Label.IsVisible = false;
                // Standard-marker lines span the whole old Y scale, so they are left out to keep
                // them from widening the new range; hidden curves are ignored too.
                if (ci.IsVisible && ci.Color != marker_color) {
                    // ZedGraph returns xMin, xMax, yMin, yMax in that order, so the "2" variables
                    // hold X bounds and the "1" variables hold Y bounds.
                    ci.GetRange(out temp_min2, out temp_max2, out temp_min1, out temp_max1, true, true, gp);
                    // While the sum is still 0, the first measured curve sets all four bounds
                    // outright; later curves only widen them.
                    if (max_y_value + min_y_value + max_x_value + min_x_value == 0) {
                        max_y_value = temp_max1; min_y_value = temp_min1;
                        max_x_value = temp_max2; min_x_value = temp_min2;
                    } else {
                        if (temp_max1 > max_y_value) max_y_value = temp_max1;
                        if (temp_max2 > max_x_value) max_x_value = temp_max2;
                        if (temp_min2 < min_x_value) min_x_value = temp_min2;
                        if (temp_min1 < min_y_value) min_y_value = temp_min1;
                    }
                }
            }
            gp.XAxis.Scale.Max = max_x_value;
            gp.XAxis.Scale.Min = min_x_value;
            gp.YAxis.Scale.Max = max_y_value;
            // The Y axis starts at 0 unless the data dips below it: data from 5 to 60 gives 0..60,
            // while data from -12 to 40 gives -12..40.
            if (min_y_value < 0)
                gp.YAxis.Scale.Min = min_y_value;
            else
                gp.YAxis.Scale.Min = 0;

            // The scroll limits copy the scale just set, so panning stays inside the data extent.
            zgc.IsShowHScrollBar=true;
            zgc.IsShowVScrollBar=true;
            zgc.ScrollMinX = gp.XAxis.Scale.Min;
            zgc.ScrollMaxX = gp.XAxis.Scale.Max;
            zgc.ScrollMinY = gp.YAxis.Scale.Min;
            zgc.ScrollMaxY = gp.YAxis.Scale.Max;
            gp.AxisChange();
            zgc.Invalidate();
        }

        /// <summary>
        /// Translates the built-in ZedGraph menu items by their keys and removes the default-reset
        /// and printing entries. It then appends CSV export and the two marker toggles, each tagged
        /// with the control that raised the menu.
        /// </summary>
        private void zgc_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState) {
            menuStrip.Items["copy"].Text = GlobalStrings.Context_Copy;
            menuStrip.Items["save_as"].Text = GlobalStrings.Context_Save_Image_As;
            menuStrip.Items["show_val"].Text = GlobalStrings.Context_Show_Point_Values;
            menuStrip.Items["unzoom"].Text = GlobalStrings.Context_Unzoom;
            menuStrip.Items["undo_all"].Text = GlobalStrings.Context_Undo_All_Zoom;
            menuStrip.Items.RemoveByKey("set_default");
            menuStrip.Items.RemoveByKey("print");
            menuStrip.Items.RemoveByKey("page_setup");
            
            // The ContainsKey guards keep only one of each added item if the builder runs more
            // than once for the same strip.
            if (!menuStrip.Items.ContainsKey("save_as_csv_data")) {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "save_as_csv_data";
                // The Tag carries the originating graph control, which csv_toolmenu_Click reads to
                // know which pane to export.
                item.Tag = sender;
                item.Text = GlobalStrings.Context_Save_As_CSV;
                item.Click += new EventHandler(csv_toolmenu_Click);
                menuStrip.Items.Add(item);
            }

            if (!menuStrip.Items.ContainsKey("ethernet_marker")) {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "ethernet_marker";
                item.Tag = sender;
                item.Text = GlobalStrings.Menustrip_Ethernet_Standards;
                // The check mark mirrors the main menu item, so both menus show the same marker
                // state.
                item.Checked = ethernetStandardsToolStripMenuItem.Checked;
                item.Click += new EventHandler(ethernet_marker_toolmenu_Click);
                menuStrip.Items.Add(item);
            }

            if (!menuStrip.Items.ContainsKey("worst_marker")) {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "worst_marker";
                item.Tag = sender;
                item.Text = GlobalStrings.Menustrip_Worst_Margin;
                item.Checked = worstMarginToolStripMenuItem.Checked;
                item.Click += new EventHandler(worst_marker_toolmenu_Click);
                menuStrip.Items.Add(item);
            }
        }

        /// <summary>
        /// Forwards to the main menu item so the toggle logic and its check state live in one
        /// place.
        /// </summary>
        void worst_marker_toolmenu_Click(object sender, EventArgs e) {
            worstMarginToolStripMenuItem.PerformClick();
        }

        void ethernet_marker_toolmenu_Click(object sender, EventArgs e) {
            ethernetStandardsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Asks for a file name and writes one CSV row per frequency point of the tagged graph.
        /// Visible curves that are not markers each get a column, blank where a curve is shorter
        /// than the row index. The file is then opened with its associated application.
        /// </summary>
        void csv_toolmenu_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.Title = string.Format("{0} CSV", GlobalStrings.Dialog_Save_As);
            saveFileDialog.Filter = "Comma Seperated Value (*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName)) {
                    ToolStripMenuItem ts = (ToolStripMenuItem)sender;
                    ZedGraphControl zgc = (ZedGraphControl)ts.Tag;
                    GraphPane gp = zgc.GraphPane;
                    // The header lists a fixed point column and a Limit column, then the label of
                    // each visible non-marker curve except the limit curves.
                    sw.Write("Frequency(MHz)");
                    sw.Write(",");
                    sw.Write("Limit");
                    sw.Write(",");
                    foreach (CurveItem ci in gp.CurveList) {
                        if (ci.IsVisible && ci.Color != marker_color && ci.Color != worst_marker_color && ci.Label.Text != GlobalStrings.TestResult_Limit) {
                            sw.Write(ci.Label.Text);
                            sw.Write(",");
                        }
                    }
                    sw.WriteLine();
                    // The row count comes from axt_test_result.max_no_freq_point, not from any
                    // single curve, so shorter curves leave empty cells.
                    for (int j = 0; j < axt_test_result.max_no_freq_point; j++) {
                        // The first column is the 1-based point index j + 1, not the frequency
                        // value.
                        sw.Write(j + 1);
                        sw.Write(",");
                        for (int i = 0; i < gp.CurveList.Count; i++) {

                            if (gp.CurveList[i].IsVisible && gp.CurveList[i].Color != marker_color && gp.CurveList[i].Color != worst_marker_color) {
                                // A limit line may be split across two consecutive curves both
                                // labelled Limit; they are written as one column whose points run
                                // from the first curve into the second.
                                if (gp.CurveList[i].Label.Text == GlobalStrings.TestResult_Limit) {
                                    if (j < gp.CurveList[i].Points.Count) {
                                        if (gp.CurveList[i].Points.Count > 0) {
                                            sw.Write(gp.CurveList[i].Points[j].Y);
                                        }
                                        // Within the first limit curve's range, the second limit
                                        // curve is skipped so the limit fills only one column for
                                        // this row.
                                        if (gp.CurveList[i + 1].Label.Text == GlobalStrings.TestResult_Limit) i++;
                                    } else if (gp.CurveList[i + 1].Label.Text == GlobalStrings.TestResult_Limit) {
                                        // Past the first curve's points, indexing moves into the
                                        // second curve by subtracting the first curve's count:
                                        // with 100 points in the first and 50 in the second, row j
                                        // = 120 writes point 20 of the second.
                                        i++;
                                        if (gp.CurveList[i].Points.Count > 0 && gp.CurveList[i].Points.Count > j - gp.CurveList[i - 1].Points.Count) {
                                            sw.Write(gp.CurveList[i].Points[j - gp.CurveList[i - 1].Points.Count].Y); 
                                        }
                                    }
                                } else if (j < gp.CurveList[i].Points.Count) {
                                    sw.Write(gp.CurveList[i].Points[j].Y);
                                }
                                // A comma follows every included curve, even when no value was
                                // written, so columns stay aligned.
                                sw.Write(",");
                            }
                        }
                        sw.WriteLine();
                    }
                    sw.Flush();
                    sw.Close();
                }
                // Opens the saved file with whatever program the system associates with .csv.
                System.Diagnostics.Process.Start(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Re-runs scaling and styling on both panes, for example after markers are shown or
        /// hidden.
        /// </summary>
        private void refreshAllGraphPane() {
            setGraphPaneSettings(zedGraphControlPSANEXT);
            setGraphPaneSettings(zedGraphControlPSAACRF);
        }

        private void drawAllGraphLimitMarker() {
            drawLimitMarker(zedGraphControlPSANEXT.GraphPane);
            drawLimitMarker(zedGraphControlPSAACRF.GraphPane);
        }

        /// <summary>
        /// Adds one labelled vertical marker per named constant at a fixed X position in MHz. Each
        /// marker uses the current Y scale, so the scale should be set before this runs.
        /// </summary>
        private void drawLimitMarker(GraphPane gp) {
            insertVerticalMarker(gp, TEN_BASE_T, 20, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, HUNDRED_BASE_T, 31.25, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, THOUSAND_BASE_T, 62.5, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, TEN_G_BASE_T, 413, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, FORTY_G_BASE_T, 1600, gp.YAxis.Scale.Max);
        }

        /// <summary>
        /// Builds a vertical line from Scale.Min to Scale.Max at x_point, plus a rotated label,
        /// both named by text and shown only while the Ethernet standards menu item is checked.
        /// </summary>
        private void insertVerticalMarker(GraphPane gp, string text, double x_point, double y_point) {
            PointPairList ppl = new PointPairList();
            ppl.Add(x_point, gp.YAxis.Scale.Min);
            ppl.Add(x_point, gp.YAxis.Scale.Max);
            LineItem li = new LineItem(text, ppl, marker_color, SymbolType.None);
            li.Line.Style = DashStyle.Solid;
            li.Line.Width = 2;
            li.IsVisible = ethernetStandardsToolStripMenuItem.Checked;
            // The legend entry is hidden; the line's label text serves only as a lookup key.
            li.Label.IsVisible = false;
            gp.CurveList.Add(li);
            TextObj text_obj;
            // Moves the label down from y_point by an amount that depends on the major step: 2
            // steps if the step is 10 or less, 1.5 if 20 or less, 1 if 30 or less, none above
            // that. With a top of 60 and a step of 10, the label sits at 40.
            if (gp.YAxis.Scale.MajorStep <= 10) {
                y_point -= gp.YAxis.Scale.MajorStep * 2;
            } else if (gp.YAxis.Scale.MajorStep <= 20) {
                y_point -= (gp.YAxis.Scale.MajorStep * 1.5);
            } else if (gp.YAxis.Scale.MajorStep <= 30) {
                y_point -= gp.YAxis.Scale.MajorStep;
            }
            text_obj = new TextObj(text, x_point, y_point, CoordType.AxisXY2Scale);
            // The Tag matches the curve label so showLimitMarker can find this label by name in
            // GraphObjList.
            text_obj.Tag = text;
            text_obj.Location.AlignH = AlignH.Center;
            text_obj.Location.AlignV = AlignV.Center;
            text_obj.FontSpec.Angle = 90.0f;
            text_obj.FontSpec.Border.IsVisible = true;
            text_obj.FontSpec.Fill = new ZedGraph.Fill(Color.White, SystemColors.GradientActiveCaption, 45.0f);            
            text_obj.FontSpec.StringAlignment = StringAlignment.Center;
            text_obj.FontSpec.Size = 20.0f;
            // Clipping hides the label whenever its position falls outside the plotted area after
            // a zoom.
            text_obj.IsClippedToChartRect = true;
            text_obj.IsVisible = ethernetStandardsToolStripMenuItem.Checked;
            gp.GraphObjList.Add(text_obj);
        }

        /// <summary>
        /// Shows or hides the standard markers on each pane whose grid has rows, then rescales both
        /// panes.
        /// </summary>
        private void displayLimitMarker(bool IsVisible) {
            if (dataGridViewPSANEXT.Rows.Count > 0) {
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, FORTY_G_BASE_T, IsVisible);
            }
            if (dataGridViewPSAACRF.Rows.Count > 0) {
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, FORTY_G_BASE_T, IsVisible);
            }
            refreshAllGraphPane();
        }

        /// <summary>
        /// Looks up the curve by its label and the text object by its Tag using the same name; it
        /// is used for both standard markers and WORST_MARKER.
        /// </summary>
        private void showLimitMarker(GraphPane gp, string marker_name, bool IsVisible) {
            gp.CurveList[marker_name].IsVisible = IsVisible;
            gp.GraphObjList[marker_name].IsVisible = IsVisible;
        }

        /// <summary>
        /// Arrow keys move the grid selection, so the double-click logic is re-run to keep the
        /// graph in step with the selected row.
        /// </summary>
        private void dataGridViewPSANEXT_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewPSANEXT_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewPSAACRF_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewPSAACRF_DoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears every PSANEXT pair checkbox, including the group box for all local and all remote
        /// pairs. It then checks only the box named by the first cell of the selected row and zooms
        /// the graph fully out.
        /// </summary>
        void dataGridViewPSANEXT_DoubleClick(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            checkBoxPSANEXTLocalPairs.Checked = false;
            checkBoxPSANEXTLocalPair12.Checked = false;
            checkBoxPSANEXTLocalPair36.Checked = false;
            checkBoxPSANEXTLocalPair45.Checked = false;
            checkBoxPSANEXTLocalPair78.Checked = false;
            checkBoxPSANEXTRemotePairs.Checked = false;
            checkBoxPSANEXTRemotePair12.Checked = false;
            checkBoxPSANEXTRemotePair36.Checked = false;
            checkBoxPSANEXTRemotePair45.Checked = false;
            checkBoxPSANEXTRemotePair78.Checked = false;
            // With no selection or an empty first cell, every box stays unchecked; a value
            // matching no pair constant has the same effect.
            if (dgv.SelectedRows.Count > 0 && dgv.SelectedRows[0].Cells[0].Value != null) {
                switch (dgv.SelectedRows[0].Cells[0].Value.ToString()) {
                    case LOCAL_PAIR_12: checkBoxPSANEXTLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36: checkBoxPSANEXTLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45: checkBoxPSANEXTLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78: checkBoxPSANEXTLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12: checkBoxPSANEXTRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36: checkBoxPSANEXTRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45: checkBoxPSANEXTRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78: checkBoxPSANEXTRemotePair78.Checked = true;
                        break;
                }
            }
            zedGraphControlPSANEXT.ZoomOutAll(zedGraphControlPSANEXT.GraphPane);
        }

        /// <summary>
        /// Does the same for PSAACRF: clears its pair checkboxes, checks the one matching the
        /// selected row's first cell, and zooms fully out.
        /// </summary>
        void dataGridViewPSAACRF_DoubleClick(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            checkBoxPSAACRFLocalPairs.Checked = false;
            checkBoxPSAACRFLocalPair12.Checked = false;
            checkBoxPSAACRFLocalPair36.Checked = false;
            checkBoxPSAACRFLocalPair45.Checked = false;
            checkBoxPSAACRFLocalPair78.Checked = false;
            checkBoxPSAACRFRemotePairs.Checked = false;
            checkBoxPSAACRFRemotePair12.Checked = false;
            checkBoxPSAACRFRemotePair36.Checked = false;
            checkBoxPSAACRFRemotePair45.Checked = false;
            checkBoxPSAACRFRemotePair78.Checked = false;
            if (dgv.SelectedRows.Count > 0 && dgv.SelectedRows[0].Cells[0].Value != null) {
                switch (dgv.SelectedRows[0].Cells[0].Value.ToString()) {
                    case LOCAL_PAIR_12: checkBoxPSAACRFLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36: checkBoxPSAACRFLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45: checkBoxPSAACRFLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78: checkBoxPSAACRFLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12: checkBoxPSAACRFRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36: checkBoxPSAACRFRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45: checkBoxPSAACRFRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78: checkBoxPSAACRFRemotePair78.Checked = true;
                        break;
                }
            }
            zedGraphControlPSAACRF.ZoomOutAll(zedGraphControlPSAACRF.GraphPane);
        }

        /// <summary>
        /// Moves the worst-margin marker to the frequency in column 5 of the newly selected row,
        /// then recalculates the axes and repaints.
        /// </summary>
        void dataGridViewPSAACRF_SelectionChanged(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0) {
                removeWorstVerticalMarker(zedGraphControlPSAACRF.GraphPane);
                // Column 5 holds the frequency, as written by inputWorstValues2Row.
                insertWorstVerticalMarker(zedGraphControlPSAACRF.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                zedGraphControlPSAACRF.GraphPane.AxisChange();
                zedGraphControlPSAACRF.Invalidate();
            }
        }

        /// <summary>
        /// Same as the PSAACRF handler, for the PSANEXT pane: replaces the worst-margin marker at
        /// the selected row's frequency.
        /// </summary>
        void dataGridViewPSANEXT_SelectionChanged(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0) {
                removeWorstVerticalMarker(zedGraphControlPSANEXT.GraphPane);
                insertWorstVerticalMarker(zedGraphControlPSANEXT.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                zedGraphControlPSANEXT.GraphPane.AxisChange();
                zedGraphControlPSANEXT.Invalidate();
            }
        }

        /// <summary>
        /// Adds a vertical line at x_point across the current Y scale and a label at its visual
        /// top. The line's Tag holds the label so removeWorstVerticalMarker can remove both
        /// together.
        /// </summary>
        private void insertWorstVerticalMarker(GraphPane gp, double x_point) {
            PointPairList ppl = new PointPairList();
            ppl.Add(x_point, gp.YAxis.Scale.Min);
            ppl.Add(x_point, gp.YAxis.Scale.Max);
            LineItem li = new LineItem(WORST_MARKER, ppl, worst_marker_color, SymbolType.None);
            li.Line.Style = DashStyle.Solid;
            li.Line.Width = 2;
            li.IsVisible = worstMarginToolStripMenuItem.Checked;
            li.Label.IsVisible = false;
            TextObj text_obj;

            // On a reversed axis Scale.Min is drawn at the top, so the label is anchored there;
            // otherwise it is anchored at Scale.Max.
            if (gp.YAxis.Scale.IsReverse) {
                text_obj = new TextObj(GlobalStrings.Menustrip_Worst_Margin, x_point, gp.YAxis.Scale.Min, CoordType.AxisXY2Scale);
            } else {
                text_obj = new TextObj(GlobalStrings.Menustrip_Worst_Margin, x_point, gp.YAxis.Scale.Max, CoordType.AxisXY2Scale);
            }

            text_obj.Tag = WORST_MARKER;
            text_obj.FontSpec.Border.IsVisible = true;
            text_obj.FontSpec.Fill = new ZedGraph.Fill(Color.White, worst_marker_color, 45.0f);
            text_obj.FontSpec.StringAlignment = StringAlignment.Center;
            text_obj.FontSpec.Size = 15.0f;
            // Near the right edge the label is right-aligned so it extends leftward. With font
            // size 15 and a 12-character WORST_MARKER, any x beyond Scale.Max - 90 is
            // right-aligned.
            text_obj.Location.AlignH = x_point > gp.XAxis.Scale.Max - text_obj.FontSpec.Size * (WORST_MARKER.Length * 0.5) ? AlignH.Right : AlignH.Left;
            text_obj.Location.AlignV = AlignV.Top;
            text_obj.IsClippedToChartRect = true;
            text_obj.IsVisible = worstMarginToolStripMenuItem.Checked;
            li.Tag = text_obj;
            gp.GraphObjList.Add(text_obj);
            gp.CurveList.Add(li);
        }

        /// <summary>
        /// Removes the first curve whose label contains WORST_MARKER, together with the text object
        /// stored in its Tag.
        /// </summary>
        private void removeWorstVerticalMarker(GraphPane gp) {
            foreach (CurveItem ci in gp.CurveList) {
                if (ci.Label.Text.Contains(WORST_MARKER)) {
                    gp.GraphObjList.Remove((TextObj)ci.Tag);
                    gp.CurveList.Remove(ci);
                    // The loop stops at once because the curve list has just been changed, and
                    // continuing to enumerate it would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// For each pane whose grid has rows, rebuilds the worst-margin marker at the selected
        /// row's frequency, or at the first row's if none is selected. It applies the menu's check
        /// state to the marker and then rescales both panes.
        /// </summary>
        void worstMarginToolStripMenuItem_Click(object sender, EventArgs e) {
            if (dataGridViewPSANEXT.Rows.Count > 0) {
                removeWorstVerticalMarker(zedGraphControlPSANEXT.GraphPane);
                if (dataGridViewPSANEXT.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(zedGraphControlPSANEXT.GraphPane, Convert.ToDouble(dataGridViewPSANEXT.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(zedGraphControlPSANEXT.GraphPane, Convert.ToDouble(dataGridViewPSANEXT.Rows[0].Cells[5].Value));
                }
                showLimitMarker(zedGraphControlPSANEXT.GraphPane, WORST_MARKER, worstMarginToolStripMenuItem.Checked);
            }
            if (dataGridViewPSAACRF.Rows.Count > 0) {
                removeWorstVerticalMarker(zedGraphControlPSAACRF.GraphPane);
                if (dataGridViewPSAACRF.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(zedGraphControlPSAACRF.GraphPane, Convert.ToDouble(dataGridViewPSAACRF.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(zedGraphControlPSAACRF.GraphPane, Convert.ToDouble(dataGridViewPSAACRF.Rows[0].Cells[5].Value));
                }
                showLimitMarker(zedGraphControlPSAACRF.GraphPane, WORST_MARKER, worstMarginToolStripMenuItem.Checked);
            }
            refreshAllGraphPane();
        }

        /// <summary>
        /// Builds the point tooltip text: the title, then frequency and magnitude, each rounded to
        /// one decimal with midpoints away from zero, so 31.25 MHz shows as 31.3.
        /// </summary>
        private string generateCurveLineTagMHz(string title, double x, double y){
            return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB", title, GlobalStrings.TestResult_Frequency, Math.Round(x, 1,MidpointRounding.AwayFromZero), GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Adds a margin line whose sign depends on the axis direction: with limit 40 and y 35.26,
        /// inverted gives 4.7 (limit - y) and normal gives -4.7 (y - limit).
        /// </summary>
        private string generateCurveLineTagMHz(string title, double x, double y, double limit, bool IsInverted) {
            if (IsInverted) {
                return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB\n{5}: {6} dB", title, GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero), GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero), GlobalStrings.TestResult_Margin, Math.Round(limit - y, 1, MidpointRounding.AwayFromZero));
            } else {
                return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB\n{5}: {6} dB", title, GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero), GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero), GlobalStrings.TestResult_Margin, Math.Round(-(limit - y), 1, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// Maps a result type to its status icon; any type not listed gets null_img.
        /// </summary>
        private Image getPassFailImg(CommonStructure.ResultType result) {
            switch (result) {
                case CommonStructure.ResultType.PASS: return Properties.Resources.Tick_no_border;
                case CommonStructure.ResultType.FAIL: return Properties.Resources.cross_no_border;
                case CommonStructure.ResultType.MPAS: return Properties.Resources.star_pass;
                case CommonStructure.ResultType.MFAI: return Properties.Resources.star_fail;
                case CommonStructure.ResultType.INFO: return Properties.Resources.info_icon;
            }
            return Properties.Resources.null_img;
        }

        /// <summary>
        /// Fixes the worst-value grid layout: 0 pair, 1 type, 2 value, 3 limit, 4 margin, 5
        /// frequency. The double-click handlers read column 0, the selection handlers column 5 and
        /// sortMarginDGV column 4.
        /// </summary>
        private void inputWorstValues2Row(DataGridViewRow row, string pair, string type, double value, double limit, double margin, double freq) {
            row.Cells[0].Value = pair;
            row.Cells[1].Value = type;
            row.Cells[2].Value = value;
            row.Cells[3].Value = limit;
            row.Cells[4].Value = margin;
            row.Cells[5].Value = freq;
        }

        /// <summary>
        /// Sorts by margin in column 4 in ascending order, then selects only the first row, which
        /// holds the smallest margin; an empty grid is left with no selection.
        /// </summary>
        private void sortMarginDGV(DataGridView dgv) {
            dgv.Sort(dgv.Columns[4], ListSortDirection.Ascending);
            dgv.ClearSelection();
            if (dgv.Rows.Count > 0) dgv.Rows[0].Selected = true;
        }     
     }
}
