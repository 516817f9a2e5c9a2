/*
 * Draws and maintains a vertical "worst" marker line with a caption on each measurement chart of
 * the copper detail form. A grid row supplies the marker's x position from cell 5, which
 * inputWorstValues2Row fills with the frequency. The selection handlers and the menu click handler
 * each remove the pane's existing marker, build a new line and caption through
 * insertWorstVerticalMarker, then redraw. The line keeps its caption in its Tag, which lets
 * removeWorstVerticalMarker delete both together. Two menu items feed every marker: one sets
 * visibility and the other chooses the caption text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;

using ZedGraph;
using System.Drawing.Drawing2D;

namespace eXport.GUIs.DataPresentation {
    public partial class CopperDetailPresentation : Form {
        #region WORST MARKER HANDLING...
        /// <summary>
        /// Serves as the marker curve's label and the caption's Tag. Removal matches any curve
        /// whose label text contains this string, so other curve labels must not include it.
        /// </summary>
        private const string WORST_MARKER = "Worst Marker";
        /// <summary>
        /// Each chart is paired with a grid of the same measurement, and cell 5 of that grid's
        /// selected row sets the marker's x position on the chart.
        /// </summary>
        ZedGraphControl zedGraphControlNEXT;
        DataGridView dataGridViewNEXT;
        ZedGraphControl zedGraphControlPSNEXT;
        DataGridView dataGridViewPSNEXT;
        ZedGraphControl zedGraphControlACRF;
        DataGridView dataGridViewACRF;
        ZedGraphControl zedGraphControlPSACRF;
        DataGridView dataGridViewPSACRF;
        ZedGraphControl zedGraphControlInsertionLoss;
        DataGridView dataGridViewInsertionLoss;
        ZedGraphControl zedGraphControlACRN;
        DataGridView dataGridViewACRN;
        ZedGraphControl zedGraphControlPSACRN;
        DataGridView dataGridViewPSACRN;


        void dataGridViewPSNEXT_SelectionChanged(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlPSNEXT.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlPSNEXT.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                // AxisChange recalculates the scales after the curve list changes. Invalidate
                // forces a repaint so the moved marker appears right away.
                this.zedGraphControlPSNEXT.GraphPane.AxisChange();
                this.zedGraphControlPSNEXT.Invalidate();
            }
        }
        /// <summary>
        /// Applies the PSNEXT selection pattern to the ACRF grid and chart.
        /// </summary>
        void dataGridViewACRF_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlACRF.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlACRF.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlACRF.GraphPane.AxisChange();
                this.zedGraphControlACRF.Invalidate();
            }
        }
        void dataGridViewPSACRF_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlPSACRF.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlPSACRF.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlPSACRF.GraphPane.AxisChange();
                this.zedGraphControlPSACRF.Invalidate();
            }
        }
        /// <summary>
        /// Applies the same remove, insert and redraw sequence to the ACRN pair.
        /// </summary>
        void dataGridViewACRN_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlACRN.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlACRN.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlACRN.GraphPane.AxisChange();
                this.zedGraphControlACRN.Invalidate();
            }
        }
        void dataGridViewPSACRN_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlPSACRN.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlPSACRN.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlPSACRN.GraphPane.AxisChange();
                this.zedGraphControlPSACRN.Invalidate();
            }
        }
        /// <summary>
        /// The NEXT and RL locator charts follow the same pattern on selection. The menu click
        /// handler below does not refresh them.
        /// </summary>
        void dataGridViewNEXTLocator_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlNEXTLocator.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlNEXTLocator.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlNEXTLocator.GraphPane.AxisChange();
                this.zedGraphControlNEXTLocator.Invalidate();
            }
        }
        void dataGridViewRLLocator_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlRLLocator.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlRLLocator.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlRLLocator.GraphPane.AxisChange();
                this.zedGraphControlRLLocator.Invalidate();
            }
        }
        /// <summary>
        /// These two fields make the impedance pair available to both its selection handler and the
        /// menu click handler.
        /// </summary>
        private ZedGraphControl zedGraphControlImpedance;
        private DataGridView dataGridViewImpedance;
        void dataGridViewImpedance_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlImpedance.GraphPane);
                insertWorstVerticalMarker(this.zedGraphControlImpedance.GraphPane, Convert.ToDouble(dgv.SelectedRows[0].Cells[5].Value));
                this.zedGraphControlImpedance.GraphPane.AxisChange();
                this.zedGraphControlImpedance.Invalidate();
            }
        }



        /// <summary>
        /// Only Up and Down trigger the grid's double-click handling. By KeyUp the grid has already
        /// moved the current row, so keyboard navigation acts on the newly reached row as a
        /// double-click would.
        /// </summary>
        private void dataGridViewPSACRF_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewPSACRF_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewACRF_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewACRF_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewPSACRN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                dataGridViewPSACRN_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewACRN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                dataGridViewACRN_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewPSNEXT_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewPSNEXT_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewNEXT_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewNEXT_DoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The return loss grid gets the same arrow-key routing, although it has no selection
        /// handler in this file.
        /// </summary>
        private void dataGridViewReturnLoss_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewReturnLoss_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewInsertionLoss_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                dataGridViewInsertionLoss_DoubleClick(sender, EventArgs.Empty);
            }
        }

        private void dataGridViewImpedance_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                dataGridViewImpedance_DoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds a two-point vertical line at x_point and a caption anchored at its top, then adds
        /// both to the pane. Call removeWorstVerticalMarker on the pane first, or the pane will
        /// hold several markers.
        /// </summary>
        private void insertWorstVerticalMarker(GraphPane gp, double x_point) {
            PointPairList list_of_points = new PointPairList();
            // The endpoints copy the Y scale's Min and Max at this moment. If the scale later
            // changes, the line keeps its old length.
            list_of_points.Add(x_point, gp.YAxis.Scale.Min);
            list_of_points.Add(x_point, gp.YAxis.Scale.Max);
            // The marker has no symbols, so only the line is drawn.
            LineItem worst_marker = new LineItem(
                WORST_MARKER,
                list_of_points,
                worst_marker_color,
                ZedGraph.SymbolType.None);
            worst_marker.Line.Style = DashStyle.Solid;
            worst_marker.Line.Width = 2;
            // Visibility follows worstMarginToolStripMenuItem at creation time. Toggling that item
            // later has no effect until the marker is rebuilt.
            worst_marker.IsVisible = this.worstMarginToolStripMenuItem.Checked;
            // Hides the marker from the legend while keeping the curve label that removal matches
            // on.
            worst_marker.Label.IsVisible = false;

            TextObj worst_marker_caption;
            string caption;
            // The second menu item decides only the caption text: the margin string when checked,
            // the value string otherwise.
            if (this.worstMarginToolStripMenuItem1.Checked) {
                caption = eXport.Localization.GlobalStrings.Menustrip_Worst_Margin;
            } else {
                caption = eXport.Localization.GlobalStrings.Menustrip_Worst_Value;
            }
            // On a reversed Y axis the scale Min is drawn at the top. Anchoring at Min there, and
            // at Max otherwise, keeps the caption at the visual top of the line.
            if (gp.YAxis.Scale.IsReverse) {
                worst_marker_caption = new TextObj(
                    caption, x_point, gp.YAxis.Scale.Min);
            } else {
                worst_marker_caption = new TextObj(
                    caption, x_point, gp.YAxis.Scale.Max);
            }
            worst_marker_caption.Tag = WORST_MARKER;
            worst_marker_caption.FontSpec.Border.IsVisible = true;
            // The caption background is a gradient from white to the marker color at a 45 degree
            // angle.
            worst_marker_caption.FontSpec.Fill = new Fill(Color.White, worst_marker_color, 45.0f);
            worst_marker_caption.FontSpec.StringAlignment = StringAlignment.Center;
            worst_marker_caption.FontSpec.Size = 15;
            // The threshold is XAxis.Max minus 15 times 12 times 0.5, which is 90. With Max at
            // 500, an x_point of 420 is past 410, so the caption aligns right and sits left of the
            // line. An x_point of 300 aligns left.
            if (x_point > gp.XAxis.Scale.Max - (worst_marker_caption.FontSpec.Size * WORST_MARKER.Length * 0.5)) {
                worst_marker_caption.Location.AlignH = AlignH.Right;
            } else {
                worst_marker_caption.Location.AlignH = AlignH.Left;
            }
            worst_marker_caption.Location.AlignV = AlignV.Top;
            // Clipping keeps the caption inside the chart rectangle when the line is near an edge.
            worst_marker_caption.IsClippedToChartRect = true;
            worst_marker_caption.IsVisible = this.worstMarginToolStripMenuItem.Checked;
            // Storing the caption in the line's Tag is what lets removeWorstVerticalMarker find
            // and remove the caption together with the line.
            worst_marker.Tag = worst_marker_caption;
            // The caption goes into GraphObjList and the line into CurveList. Removal must clear
            // both lists.
            gp.GraphObjList.Add(worst_marker_caption);
            gp.CurveList.Add(worst_marker);
        }

        /// <summary>
        /// Finds the first curve whose label contains WORST_MARKER, then removes its Tag caption
        /// and the curve itself. If no curve matches, nothing changes. The cast assumes the Tag
        /// holds the caption that insertWorstVerticalMarker stored.
        /// </summary>
        private void removeWorstVerticalMarker(GraphPane gp) {
            foreach (CurveItem item in gp.CurveList) {
                if (item.Label.Text.Contains(WORST_MARKER)) {
                    gp.GraphObjList.Remove((GraphObj)item.Tag);
                    gp.CurveList.Remove(item);
                    // The break is required because changing CurveList during the foreach would
                    // make the next iteration throw. It also means only one marker is removed per
                    // call.
                    break;
                }
            }
        }
        /// <summary>
        /// Rebuilds the marker on nine chart and grid pairs, from insertion loss to impedance. Each
        /// pair follows the same steps: skip if the grid is empty, remove the old marker, then
        /// insert at the selected row's frequency or, without a selection, the first row's. All
        /// panes are refreshed once at the end.
        /// </summary>
        private void worstMarkerToolStripMenuItem_Click(object sender, EventArgs e) {
            // An empty grid is skipped because Rows[0] would throw.
            if (this.dataGridViewInsertionLoss.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlInsertionLoss.GraphPane);
                if (this.dataGridViewInsertionLoss.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(this.zedGraphControlInsertionLoss.GraphPane, Convert.ToDouble(this.dataGridViewInsertionLoss.SelectedRows[0].Cells[5].Value));
                } else {
                    // After sortMarginDGV or sortValueDGV the first row is the smallest margin or
                    // the largest value, so the fallback places the marker at that row's
                    // frequency.
                    insertWorstVerticalMarker(this.zedGraphControlInsertionLoss.GraphPane, Convert.ToDouble(this.dataGridViewInsertionLoss.Rows[0].Cells[5].Value));
                }



                // Passes the marker name and the current checked state of
                // worstMarginToolStripMenuItem to showLimitMarker for this pane.
                showLimitMarker(this.zedGraphControlInsertionLoss.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewReturnLoss.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlReturnLoss.GraphPane);
                if (this.dataGridViewReturnLoss.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(this.zedGraphControlReturnLoss.GraphPane, Convert.ToDouble(this.dataGridViewReturnLoss.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(this.zedGraphControlReturnLoss.GraphPane, Convert.ToDouble(this.dataGridViewReturnLoss.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlReturnLoss.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewNEXT.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlNEXT.GraphPane);
                if (this.dataGridViewNEXT.SelectedRows.Count > 0) {


                    insertWorstVerticalMarker(this.zedGraphControlNEXT.GraphPane, Convert.ToDouble(this.dataGridViewNEXT.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(this.zedGraphControlNEXT.GraphPane, Convert.ToDouble(this.dataGridViewNEXT.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlNEXT.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewPSNEXT.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlPSNEXT.GraphPane);
                if (this.dataGridViewPSNEXT.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(this.zedGraphControlPSNEXT.GraphPane, Convert.ToDouble(this.dataGridViewPSNEXT.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(this.zedGraphControlPSNEXT.GraphPane, Convert.ToDouble(this.dataGridViewPSNEXT.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlPSNEXT.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewACRF.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlACRF.GraphPane);
                if (this.dataGridViewACRF.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(this.zedGraphControlACRF.GraphPane, Convert.ToDouble(this.dataGridViewACRF.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(this.zedGraphControlACRF.GraphPane, Convert.ToDouble(this.dataGridViewACRF.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlACRF.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewPSACRF.Rows.Count > 0) {
                removeWorstVerticalMarker(this.zedGraphControlPSACRF.GraphPane);
                if (this.dataGridViewPSACRF.SelectedRows.Count > 0) {
                    insertWorstVerticalMarker(this.zedGraphControlPSACRF.GraphPane, Convert.ToDouble(this.dataGridViewPSACRF.SelectedRows[0].Cells[5].Value));
                } else {
                    insertWorstVerticalMarker(this.zedGraphControlPSACRF.GraphPane, Convert.ToDouble(this.dataGridViewPSACRF.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlPSACRF.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewACRN.Rows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlACRN.GraphPane);
                if (this.dataGridViewACRN.SelectedRows.Count > 0)
                {
                    insertWorstVerticalMarker(this.zedGraphControlACRN.GraphPane, Convert.ToDouble(this.dataGridViewACRN.SelectedRows[0].Cells[5].Value));
                }
                else
                {
                    insertWorstVerticalMarker(this.zedGraphControlACRN.GraphPane, Convert.ToDouble(this.dataGridViewACRN.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlACRN.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewPSACRN.Rows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlPSACRN.GraphPane);
                if (this.dataGridViewPSACRN.SelectedRows.Count > 0)
                {
                    insertWorstVerticalMarker(this.zedGraphControlPSACRN.GraphPane, Convert.ToDouble(this.dataGridViewPSACRN.SelectedRows[0].Cells[5].Value));
                }
                else
                {
                    insertWorstVerticalMarker(this.zedGraphControlPSACRN.GraphPane, Convert.ToDouble(this.dataGridViewPSACRN.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlPSACRN.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            if (this.dataGridViewImpedance.Rows.Count > 0)
            {
                removeWorstVerticalMarker(this.zedGraphControlImpedance.GraphPane);
                if (this.dataGridViewImpedance.SelectedRows.Count > 0)
                {
                    insertWorstVerticalMarker(this.zedGraphControlImpedance.GraphPane, Convert.ToDouble(this.dataGridViewImpedance.SelectedRows[0].Cells[5].Value));
                }
                else
                {
                    insertWorstVerticalMarker(this.zedGraphControlImpedance.GraphPane, Convert.ToDouble(this.dataGridViewImpedance.Rows[0].Cells[5].Value));
                }
                showLimitMarker(this.zedGraphControlImpedance.GraphPane, WORST_MARKER, this.worstMarginToolStripMenuItem.Checked);
            }
            // Runs once after every pane has been updated, not once per pane.
            refreshAllGraphPane();
            
            
        }

        #endregion
        /// <summary>
        /// Its Checked state sets the visibility of every newly built marker line and caption.
        /// </summary>
        ToolStripMenuItem worstMarginToolStripMenuItem;

        /// <summary>
        /// Puts the last point of start_line at the front of end_line so the two plotted curves
        /// meet with no gap. If either list is empty, nothing is inserted.
        /// </summary>
        private void joinCurves(PointPairList start_line, PointPairList end_line) {
            if (start_line.Count > 0 && end_line.Count > 0) {
                end_line.Insert(0, start_line[start_line.Count - 1]);
            }
        }
        /// <summary>
        /// Its Checked state chooses the caption text: the margin string when checked, the value
        /// string otherwise.
        /// </summary>
        ToolStripMenuItem worstMarginToolStripMenuItem1;
        /// <summary>
        /// One color is shared by the marker line and the caption's gradient fill.
        /// </summary>
        Color worst_marker_color = Color.OrangeRed;

        /// <summary>
        /// Column layout is pair, type, value, limit, margin and frequency. The sort helpers use
        /// columns 4 and 2, and the marker code uses column 5.
        /// </summary>
        private void inputWorstValues2Row(DataGridViewRow row,string pair, string type, double value, double limit, double margin, double freq) {
            row.Cells[0].Value = pair;
            row.Cells[1].Value = type;
            row.Cells[2].Value = value;
            // A limit of -120 or higher is shown with its margin. For example, -130 fills both
            // cells with "-", so the margin column can hold strings among numbers.
            if (limit >= -120d) {
                row.Cells[3].Value = limit;
                row.Cells[4].Value = margin;
            } else {
                row.Cells[3].Value = "-";
                row.Cells[4].Value = "-"; ;
            }
            // The frequency is always written, even when the limit is blanked, so every row can
            // position a marker.
            row.Cells[5].Value = freq;
        }

        /// <summary>
        /// Sorts the margin column ascending so the smallest margin comes first. ClearSelection
        /// followed by selecting row 0 raises SelectionChanged with that row selected. An empty
        /// grid is left with no selection.
        /// </summary>
        private void sortMarginDGV(DataGridView dgv) {
            dgv.Sort(dgv.Columns[4], ListSortDirection.Ascending);
            dgv.ClearSelection();
            if (dgv.Rows.Count > 0) {
                dgv.Rows[0].Selected = true;
            }
        }
        /// <summary>
        /// Sorts the value column descending so the largest value is first, then selects that row
        /// in the same way as sortMarginDGV.
        /// </summary>
        private void sortValueDGV(DataGridView dgv) {
            dgv.Sort(dgv.Columns[2], ListSortDirection.Descending);
            dgv.ClearSelection();
            if (dgv.Rows.Count > 0) {
                dgv.Rows[0].Selected = true;
            }
        }
    }
}
