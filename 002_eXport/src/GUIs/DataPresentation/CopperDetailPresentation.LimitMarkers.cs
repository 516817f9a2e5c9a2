/*
 * Draws five vertical reference lines (at X = 20, 31.25, 62.5, 413 and 1600), each with a rotated
 * text label, on every measurement graph of the copper detail form, and shows or hides them from a
 * menu toggle; it also handles the remote impedance pair checkboxes. drawAllGraphLimitMarker adds
 * one line curve and one label object per marker to each pane. Both are keyed by the same string,
 * so displayLimitMarker can later find them by name through showLimitMarker and change their
 * visibility. The menu item's Checked value is read when markers are created and again when it is
 * clicked, so new markers start in the current toggle state.
 */
namespace eXport.GUIs.DataPresentation
{
    using eXport;
    using eXport.Properties;
    using Microsoft.VisualBasic;
    using PdfSharp.Pdf;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class CopperDetailPresentation : Form
    {
        #region Functions
        private void checkBoxImpedanceRemotePair36_CheckedChanged(object sender, EventArgs e)
        {
            // Curves are reached by fixed index constants, so these must match the order in which
            // the pair curves were added to the impedance pane. Invalidate makes the control
            // repaint with the new visibility.
            zedGraphControlImpedance.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxImpedanceRemotePair36.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        private void checkBoxImpedanceRemotePair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxImpedanceRemotePair45.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        private void checkBoxImpedanceRemotePair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxImpedanceRemotePair78.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        /// <summary>
        /// Re-applies every pair checkbox's state to the impedance curves by calling the handlers
        /// directly with null sender and args. This works for the remote handlers shown because
        /// they read only their own checkbox, not their arguments.
        /// </summary>
        private void refreshImpedancePairsWithCheckState()
        {
            checkBoxImpedanceLocalPair12_CheckedChanged(null, null);
            checkBoxImpedanceLocalPair36_CheckedChanged(null, null);
            checkBoxImpedanceLocalPair45_CheckedChanged(null, null);
            checkBoxImpedanceLocalPair78_CheckedChanged(null, null);
            checkBoxImpedanceRemotePair12_CheckedChanged(null, null);
            checkBoxImpedanceRemotePair36_CheckedChanged(null, null);
            checkBoxImpedanceRemotePair45_CheckedChanged(null, null);
            checkBoxImpedanceRemotePair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// Run this after the panes' axis scales are set, because each marker copies the pane's
        /// current Y scale Min and Max into its line points and its label position.
        /// </summary>
        private void drawAllGraphLimitMarker()
        {
            drawLimitMarker(zedGraphControlACRF.GraphPane);
            drawLimitMarker(zedGraphControlACRN.GraphPane);
            drawLimitMarker(zedGraphControlInsertionLoss.GraphPane);
            drawLimitMarker(zedGraphControlNEXT.GraphPane);
            drawLimitMarker(zedGraphControlPSACRF.GraphPane);
            drawLimitMarker(zedGraphControlPSACRN.GraphPane);
            drawLimitMarker(zedGraphControlPSNEXT.GraphPane);
            drawLimitMarker(zedGraphControlReturnLoss.GraphPane);
            drawLimitMarker(zedGraphControlImpedance.GraphPane);
        }

        private void drawLimitMarker(GraphPane gp)
        {
            // Passes the pane's current Y Max as the starting label height; insertVerticalMarker
            // then lowers it according to the major step.
            insertVerticalMarker(gp, TEN_BASE_T, 20d, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, HUNDRED_BASE_T, 31.25, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, THOUSAND_BASE_T, 62.5, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, TEN_G_BASE_T, 413d, gp.YAxis.Scale.Max);
            insertVerticalMarker(gp, FORTY_G_BASE_T, 1600d, gp.YAxis.Scale.Max);
        }

        private void insertVerticalMarker(GraphPane gp, string text, double x_point, double y_point)
        {
            // The line spans the Y scale as it stands at this moment. The points are stored as
            // fixed numbers, so a later rescale leaves the line at its old extent.
            PointPairList linePoints = new PointPairList();
            linePoints.Add(x_point, gp.YAxis.Scale.Min);
            linePoints.Add(x_point, gp.YAxis.Scale.Max);

            // The curve label is the marker string, which showLimitMarker uses to find this curve
            // in CurveList. The marker curves are appended, so they do not shift the index of
            // curves added earlier.
            LineItem markerCurve = new LineItem(text, linePoints, marker_color, SymbolType.None);
            markerCurve.Line.Style = DashStyle.Solid;
            markerCurve.Line.Width = 2f;
            // Start in the menu item's current state, so markers drawn while the toggle is off
            // stay hidden until it is turned on.
            markerCurve.IsVisible = ethernetStandardsToolStripMenuItem.Checked;
            // Hides the marker from the legend while keeping its label text available for name
            // lookup.
            markerCurve.Label.IsVisible = false;
            gp.CurveList.Add(markerCurve);

            // Lowers the centre of the rotated label below the top of the chart. With Max 100: a
            // step of 10 gives 80, a step of 20 gives 70 and a step of 25 gives 75. A step above
            // 30 leaves the label at Max.
            if(gp.YAxis.Scale.MajorStep <= 10)
            {
                y_point -= gp.YAxis.Scale.MajorStep * 2;
            }
            else if(gp.YAxis.Scale.MajorStep <= 20)
            {
                y_point -= gp.YAxis.Scale.MajorStep * 1.5;
            }
            else if (gp.YAxis.Scale.MajorStep <= 30)
            {
                y_point -= gp.YAxis.Scale.MajorStep;
            }

            // AxisXYScale places the label in data units, so it sits on the vertical line at
            // x_point.
            TextObj lowLimitLabel = new TextObj(text, x_point, y_point, CoordType.AxisXYScale);
            // The Tag holds the same string as the curve label; showLimitMarker finds this object
            // through GraphObjList's string indexer, which matches on Tag.
            lowLimitLabel.Tag = text;
            lowLimitLabel.Location.AlignH = AlignH.Center;
            lowLimitLabel.Location.AlignV = AlignV.Center;
            // Rotating the text 90 degrees makes it run along the vertical line. Combined with
            // centre alignment, y_point becomes the midpoint of the text.
            lowLimitLabel.FontSpec.Angle = 90f;
            lowLimitLabel.FontSpec.Border.IsVisible = true;
            lowLimitLabel.FontSpec.Fill = new Fill(Color.White, SystemColors.GradientActiveCaption, 45f);
            lowLimitLabel.FontSpec.StringAlignment = StringAlignment.Center;
            lowLimitLabel.FontSpec.Size = 20f;
            // Any part of the label that extends past the plotting area is not drawn.
            lowLimitLabel.IsClippedToChartRect = true;
            lowLimitLabel.IsVisible = ethernetStandardsToolStripMenuItem.Checked;

            gp.GraphObjList.Add(lowLimitLabel);
        }

        /// <summary>
        /// Applies the visibility flag only to panes whose data grid has rows; panes with empty
        /// grids keep their current marker state. The impedance pane has no grid check and is
        /// updated on every call. refreshAllGraphPane runs once, after all flags are set.
        /// </summary>
        private void displayLimitMarker(bool IsVisible)
        {
            if(dataGridViewInsertionLoss.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlInsertionLoss.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlInsertionLoss.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlInsertionLoss.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlInsertionLoss.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlInsertionLoss.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewReturnLoss.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlReturnLoss.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlReturnLoss.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlReturnLoss.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlReturnLoss.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlReturnLoss.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewNEXT.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlNEXT.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlNEXT.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlNEXT.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlNEXT.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlNEXT.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewPSNEXT.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlPSNEXT.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSNEXT.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSNEXT.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSNEXT.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSNEXT.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewACRF.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlACRF.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRF.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRF.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRF.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRF.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewPSACRF.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlPSACRF.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRF.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRF.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRF.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRF.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if(dataGridViewACRN.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlACRN.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRN.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRN.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRN.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlACRN.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            if (dataGridViewPSACRN.Rows.Count > 0)
            {
                showLimitMarker(zedGraphControlPSACRN.GraphPane, TEN_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRN.GraphPane, HUNDRED_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRN.GraphPane, THOUSAND_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRN.GraphPane, TEN_G_BASE_T, IsVisible);
                showLimitMarker(zedGraphControlPSACRN.GraphPane, FORTY_G_BASE_T, IsVisible);
            }

            // Impedance markers are toggled whatever that pane's data holds.
            showLimitMarker(zedGraphControlImpedance.GraphPane, TEN_BASE_T, IsVisible);
            showLimitMarker(zedGraphControlImpedance.GraphPane, HUNDRED_BASE_T, IsVisible);
            showLimitMarker(zedGraphControlImpedance.GraphPane, THOUSAND_BASE_T, IsVisible);
            showLimitMarker(zedGraphControlImpedance.GraphPane, TEN_G_BASE_T, IsVisible);
            showLimitMarker(zedGraphControlImpedance.GraphPane, FORTY_G_BASE_T, IsVisible);
            refreshAllGraphPane();
        }

        /// <summary>
        /// Finds the curve by its label and the text object by its Tag, both using marker_name, and
        /// gives them the same visibility so the line and its label show or hide together. The
        /// Count checks skip panes whose lists are empty.
        /// </summary>
        private void showLimitMarker(GraphPane gp, string marker_name, bool IsVisible)
        {
            if(gp.CurveList.Count > 0)
            {
                gp.CurveList[marker_name].IsVisible = IsVisible;
            }

            if(gp.GraphObjList.Count > 0)
            {
                gp.GraphObjList[marker_name].IsVisible = IsVisible;
            }
        }
        #endregion

        #region ToolStrip Events
        /// <summary>
        /// Passes the menu item's Checked value to the markers of every pane. The same value also
        /// sets the starting visibility of any markers that insertVerticalMarker creates later.
        /// </summary>
        private void ethernetStandardsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            displayLimitMarker(ethernetStandardsToolStripMenuItem.Checked);
        }
        #endregion
    }
}
