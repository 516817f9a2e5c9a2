/*
 * Sets up the result charts and pair checkboxes of a copper test detail form built on ZedGraph
 * controls. enablePairCheckbox reads a pair-list string and enables the checkboxes for each wire
 * pair it finds and for each pair combination it finds; every other such checkbox is disabled. The
 * generateCurveLineTag helpers build multi-line point tags whose values are rounded to one
 * decimal. setGraphPaneSettings styles one chart, reverses its Y axis from the Inverted menu item,
 * fits the axes to the visible data curves and hooks the context-menu builder. refreshAllGraphPane
 * and clearAllGraphPane apply that setup, or empty the charts, across the same eleven controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ZedGraph;
using eXport.Localization;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Every pair and pair-combination checkbox is set on both branches, so each call fully
        /// replaces the previous state rather than adding to it. no_of_pairs must not be null,
        /// because Contains is called on it directly. Matching is an ordinal, case-sensitive
        /// substring test, so the separators and order inside the string do not matter.
        /// </summary>
        private void enablePairCheckbox(String no_of_pairs)
        {
            // Single-pair block: the twelve per-pair checkboxes for pair 12 follow this one token.
            // The same pattern repeats below for P36, P45 and P78.
            if (no_of_pairs.Contains("P12"))
            {
                checkBoxInsertionLossPair12.Enabled = true;
                checkBoxReturnLossLocalPair12.Enabled = true;
                checkBoxReturnLossRemotePair12.Enabled = true;
                checkBoxPSNEXTLocalPair12.Enabled = true;
                checkBoxPSNEXTRemotePair12.Enabled = true;
                checkBoxPSACRFLocalPair12.Enabled = true;
                checkBoxPSACRFRemotePair12.Enabled = true;
                checkBoxPSACRNLocalPair12.Enabled = true;
                checkBoxPSACRNRemotePair12.Enabled = true;
                checkBoxRLLocatorPair12.Enabled = true;
                checkBoxImpedanceLocalPair12.Enabled = true;
                checkBoxImpedanceRemotePair12.Enabled = true;
            }
            else
            {
                checkBoxInsertionLossPair12.Enabled = false;
                checkBoxReturnLossLocalPair12.Enabled = false;
                checkBoxReturnLossRemotePair12.Enabled = false;
                checkBoxPSNEXTLocalPair12.Enabled = false;
                checkBoxPSNEXTRemotePair12.Enabled = false;
                checkBoxPSACRFLocalPair12.Enabled = false;
                checkBoxPSACRFRemotePair12.Enabled = false;
                checkBoxPSACRNLocalPair12.Enabled = false;
                checkBoxPSACRNRemotePair12.Enabled = false;
                checkBoxRLLocatorPair12.Enabled = false;
                checkBoxImpedanceLocalPair12.Enabled = false;
                checkBoxImpedanceRemotePair12.Enabled = false;
            }
            // Independent of the P12 test, so any subset of the four pairs can be enabled
            // together.
            if (no_of_pairs.Contains("P36"))
            {
                checkBoxInsertionLossPair36.Enabled = true;
                checkBoxReturnLossLocalPair36.Enabled = true;
                checkBoxReturnLossRemotePair36.Enabled = true;
                checkBoxPSNEXTLocalPair36.Enabled = true;
                checkBoxPSNEXTRemotePair36.Enabled = true;
                checkBoxPSACRFLocalPair36.Enabled = true;
                checkBoxPSACRFRemotePair36.Enabled = true;
                checkBoxPSACRNLocalPair36.Enabled = true;
                checkBoxPSACRNRemotePair36.Enabled = true;
                checkBoxRLLocatorPair36.Enabled = true;
                checkBoxImpedanceLocalPair36.Enabled = true;
                checkBoxImpedanceRemotePair36.Enabled = true;
            }
            else
            {
                checkBoxInsertionLossPair36.Enabled = false;
                checkBoxReturnLossLocalPair36.Enabled = false;
                checkBoxReturnLossRemotePair36.Enabled = false;
                checkBoxPSNEXTLocalPair36.Enabled = false;
                checkBoxPSNEXTRemotePair36.Enabled = false;
                checkBoxPSACRFLocalPair36.Enabled = false;
                checkBoxPSACRFRemotePair36.Enabled = false;
                checkBoxPSACRNLocalPair36.Enabled = false;
                checkBoxPSACRNRemotePair36.Enabled = false;
                checkBoxRLLocatorPair36.Enabled = false;
                checkBoxImpedanceLocalPair36.Enabled = false;
                checkBoxImpedanceRemotePair36.Enabled = false;
            }
            // Pair 45 checkboxes depend only on the P45 token.
            if (no_of_pairs.Contains("P45"))
            {
                checkBoxInsertionLossPair45.Enabled = true;
                checkBoxReturnLossLocalPair45.Enabled = true;
                checkBoxReturnLossRemotePair45.Enabled = true;
                checkBoxPSNEXTLocalPair45.Enabled = true;
                checkBoxPSNEXTRemotePair45.Enabled = true;
                checkBoxPSACRFLocalPair45.Enabled = true;
                checkBoxPSACRFRemotePair45.Enabled = true;
                checkBoxPSACRNLocalPair45.Enabled = true;
                checkBoxPSACRNRemotePair45.Enabled = true;
                checkBoxRLLocatorPair45.Enabled = true;
                checkBoxImpedanceLocalPair45.Enabled = true;
                checkBoxImpedanceRemotePair45.Enabled = true;
            }

            else
            {
                checkBoxInsertionLossPair45.Enabled = false;
                checkBoxReturnLossLocalPair45.Enabled = false;
                checkBoxReturnLossRemotePair45.Enabled = false;
                checkBoxPSNEXTLocalPair45.Enabled = false;
                checkBoxPSNEXTRemotePair45.Enabled = false;
                checkBoxPSACRFLocalPair45.Enabled = false;
                checkBoxPSACRFRemotePair45.Enabled = false;
                checkBoxPSACRNLocalPair45.Enabled = false;
                checkBoxPSACRNRemotePair45.Enabled = false;
                checkBoxRLLocatorPair45.Enabled = false;
                checkBoxImpedanceLocalPair45.Enabled = false;
                checkBoxImpedanceRemotePair45.Enabled = false;
            }
            // Last single-pair block; the pair-combination blocks follow.
            if (no_of_pairs.Contains("P78"))
            {
                checkBoxInsertionLossPair78.Enabled = true;
                checkBoxReturnLossLocalPair78.Enabled = true;
                checkBoxReturnLossRemotePair78.Enabled = true;
                checkBoxPSNEXTLocalPair78.Enabled = true;
                checkBoxPSNEXTRemotePair78.Enabled = true;
                checkBoxPSACRFLocalPair78.Enabled = true;
                checkBoxPSACRFRemotePair78.Enabled = true;
                checkBoxPSACRNLocalPair78.Enabled = true;
                checkBoxPSACRNRemotePair78.Enabled = true;
                checkBoxRLLocatorPair78.Enabled = true;
                checkBoxImpedanceLocalPair78.Enabled = true;
                checkBoxImpedanceRemotePair78.Enabled = true;
            }

            else
            {
                checkBoxInsertionLossPair78.Enabled = false;
                checkBoxReturnLossLocalPair78.Enabled = false;
                checkBoxReturnLossRemotePair78.Enabled = false;
                checkBoxPSNEXTLocalPair78.Enabled = false;
                checkBoxPSNEXTRemotePair78.Enabled = false;
                checkBoxPSACRFLocalPair78.Enabled = false;
                checkBoxPSACRFRemotePair78.Enabled = false;
                checkBoxPSACRNLocalPair78.Enabled = false;
                checkBoxPSACRNRemotePair78.Enabled = false;
                checkBoxRLLocatorPair78.Enabled = false;
                checkBoxImpedanceLocalPair78.Enabled = false;
                checkBoxImpedanceRemotePair78.Enabled = false;
            }
            // Combination blocks need both tokens to be present. For example, "P12 P45" enables
            // the 12 and 45 single-pair boxes and only the 1245 combination block, and disables
            // the other five combinations. Each block enables the NEXT, ACRN and ACRF boxes for
            // the pair order it names, plus the ACRF boxes for the reverse order, here 3612.
            if (no_of_pairs.Contains("P12") && no_of_pairs.Contains("P36"))
            {
                checkBoxNEXTLocatorPair1236.Enabled = true;
                checkBoxNEXTLocalPair1236.Enabled = true;
                checkBoxNEXTRemotePair1236.Enabled = true;
                checkBoxACRNLocalPair1236.Enabled = true;
                checkBoxACRNRemotePair1236.Enabled = true;
                checkBoxACRFLocalPair1236.Enabled = true;
                checkBoxACRFRemotePair1236.Enabled = true;
                checkBoxACRFLocalPair3612.Enabled = true;
                checkBoxACRFRemotePair3612.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair1236.Enabled = false;
                checkBoxNEXTLocalPair1236.Enabled = false;
                checkBoxNEXTRemotePair1236.Enabled = false;
                checkBoxACRNLocalPair1236.Enabled = false;
                checkBoxACRNRemotePair1236.Enabled = false;
                checkBoxACRFLocalPair1236.Enabled = false;
                checkBoxACRFRemotePair1236.Enabled = false;
                checkBoxACRFLocalPair3612.Enabled = false;
                checkBoxACRFRemotePair3612.Enabled = false;
            }
            // Pairs 12 and 45, including the reverse-order ACRF boxes for 4512.
            if (no_of_pairs.Contains("P12") && no_of_pairs.Contains("P45"))
            {
                checkBoxNEXTLocatorPair1245.Enabled = true;
                checkBoxNEXTLocalPair1245.Enabled = true;
                checkBoxNEXTRemotePair1245.Enabled = true;
                checkBoxACRNLocalPair1245.Enabled = true;
                checkBoxACRNRemotePair1245.Enabled = true;
                checkBoxACRFLocalPair1245.Enabled = true;
                checkBoxACRFRemotePair1245.Enabled = true;
                checkBoxACRFLocalPair4512.Enabled = true;
                checkBoxACRFRemotePair4512.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair1245.Enabled = false;
                checkBoxNEXTLocalPair1245.Enabled = false;
                checkBoxNEXTRemotePair1245.Enabled = false;
                checkBoxACRNLocalPair1245.Enabled = false;
                checkBoxACRNRemotePair1245.Enabled = false;
                checkBoxACRFLocalPair1245.Enabled = false;
                checkBoxACRFRemotePair1245.Enabled = false;
                checkBoxACRFLocalPair4512.Enabled = false;
                checkBoxACRFRemotePair4512.Enabled = false;
            }
            // Pairs 12 and 78, including the reverse-order ACRF boxes for 7812.
            if (no_of_pairs.Contains("P12") && no_of_pairs.Contains("P78"))
            {
                checkBoxNEXTLocatorPair1278.Enabled = true;
                checkBoxNEXTLocalPair1278.Enabled = true;
                checkBoxNEXTRemotePair1278.Enabled = true;
                checkBoxACRNLocalPair1278.Enabled = true;
                checkBoxACRNRemotePair1278.Enabled = true;
                checkBoxACRFLocalPair1278.Enabled = true;
                checkBoxACRFRemotePair1278.Enabled = true;
                checkBoxACRFLocalPair7812.Enabled = true;
                checkBoxACRFRemotePair7812.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair1278.Enabled = false;
                checkBoxNEXTLocalPair1278.Enabled = false;
                checkBoxNEXTRemotePair1278.Enabled = false;
                checkBoxACRNLocalPair1278.Enabled = false;
                checkBoxACRNRemotePair1278.Enabled = false;
                checkBoxACRFLocalPair1278.Enabled = false;
                checkBoxACRFRemotePair1278.Enabled = false;
                checkBoxACRFLocalPair7812.Enabled = false;
                checkBoxACRFRemotePair7812.Enabled = false;
            }
            // Pairs 36 and 45, including the reverse-order ACRF boxes for 4536.
            if (no_of_pairs.Contains("P36") && no_of_pairs.Contains("P45"))
            {
                checkBoxNEXTLocatorPair3645.Enabled = true;
                checkBoxNEXTLocalPair3645.Enabled = true;
                checkBoxNEXTRemotePair3645.Enabled = true;
                checkBoxACRNLocalPair3645.Enabled = true;
                checkBoxACRNRemotePair3645.Enabled = true;
                checkBoxACRFLocalPair3645.Enabled = true;
                checkBoxACRFRemotePair3645.Enabled = true;
                checkBoxACRFLocalPair4536.Enabled = true;
                checkBoxACRFRemotePair4536.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair3645.Enabled = false;
                checkBoxNEXTLocalPair3645.Enabled = false;
                checkBoxNEXTRemotePair3645.Enabled = false;
                checkBoxACRNLocalPair3645.Enabled = false;
                checkBoxACRNRemotePair3645.Enabled = false;
                checkBoxACRFLocalPair3645.Enabled = false;
                checkBoxACRFRemotePair3645.Enabled = false;
                checkBoxACRFLocalPair4536.Enabled = false;
                checkBoxACRFRemotePair4536.Enabled = false;
            }
            // Pairs 36 and 78, including the reverse-order ACRF boxes for 7836.
            if (no_of_pairs.Contains("P36") && no_of_pairs.Contains("P78"))
            {
                checkBoxNEXTLocatorPair3678.Enabled = true;
                checkBoxNEXTLocalPair3678.Enabled = true;
                checkBoxNEXTRemotePair3678.Enabled = true;
                checkBoxACRNLocalPair3678.Enabled = true;
                checkBoxACRNRemotePair3678.Enabled = true;
                checkBoxACRFLocalPair3678.Enabled = true;
                checkBoxACRFRemotePair3678.Enabled = true;
                checkBoxACRFLocalPair7836.Enabled = true;
                checkBoxACRFRemotePair7836.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair3678.Enabled = false;
                checkBoxNEXTLocalPair3678.Enabled = false;
                checkBoxNEXTRemotePair3678.Enabled = false;
                checkBoxACRNLocalPair3678.Enabled = false;
                checkBoxACRNRemotePair3678.Enabled = false;
                checkBoxACRFLocalPair3678.Enabled = false;
                checkBoxACRFRemotePair3678.Enabled = false;
                checkBoxACRFLocalPair7836.Enabled = false;
                checkBoxACRFRemotePair7836.Enabled = false;
            }
            // Pairs 45 and 78. The four pairs give six combinations in total, each handled by one
            // block.
            if (no_of_pairs.Contains("P45") && no_of_pairs.Contains("P78"))
            {
                checkBoxNEXTLocatorPair4578.Enabled = true;
                checkBoxNEXTLocalPair4578.Enabled = true;
                checkBoxNEXTRemotePair4578.Enabled = true;
                checkBoxACRNLocalPair4578.Enabled = true;
                checkBoxACRNRemotePair4578.Enabled = true;
                checkBoxACRFLocalPair4578.Enabled = true;
                checkBoxACRFRemotePair4578.Enabled = true;
                checkBoxACRFLocalPair7845.Enabled = true;
                checkBoxACRFRemotePair7845.Enabled = true;
            }
            else
            {
                checkBoxNEXTLocatorPair4578.Enabled = false;
                checkBoxNEXTLocalPair4578.Enabled = false;
                checkBoxNEXTRemotePair4578.Enabled = false;
                checkBoxACRNLocalPair4578.Enabled = false;
                checkBoxACRNRemotePair4578.Enabled = false;
                checkBoxACRFLocalPair4578.Enabled = false;
                checkBoxACRFRemotePair4578.Enabled = false;
                checkBoxACRFLocalPair7845.Enabled = false;
                checkBoxACRFRemotePair7845.Enabled = false;
            }
        }

        /// <summary>
        /// Generate Curveline Tag for freq/mag points
        /// </summary>
        /// <param name="title">Title of the curveline</param>
        /// <param name="x">X-axis in MHz</param>
        /// <param name="y">Y-axis in dB</param>
        /// <returns></returns>
        private string generateCurveLineTagMHz(string title, double x, double y)
        {
            // Rounding uses AwayFromZero, so a midpoint such as 12.25 becomes 12.3, not the 12.2
            // that default banker's rounding would give. The labels come from localized
            // GlobalStrings, while the "MHz" and "dB" unit suffixes are fixed text.
            return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB",
                title,
                GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Generate Curveline Tag for freq/Ohm points
        /// </summary>
        /// <param name="title">Title of the curveline</param>
        /// <param name="x">X-axis in MHz</param>
        /// <param name="y">Y-axis in Ohms</param>
        /// <returns></returns>
        private string generateCurveLineTagOhms(string title, double x, double y)
        {
            // Same layout and rounding as the dB tag, but the second value is labelled with the
            // impedance string and given an "Ohms" suffix.
            return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} Ohms",
                title,
                GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Impedance, Math.Round(y, 1, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Generate Curveline Tag for freq/mag points, with Margin value
        /// </summary>
        /// <param name="title">Title of the curveline</param>
        /// <param name="x">X-axis in MHz</param>
        /// <param name="y">Y-axis in dB</param>
        /// <param name="limit">Limit of the test</param>
        /// <returns></returns>
        private string generateCurveLineTagMHz(string title, double x, double y, double limit, bool IsInverted)
        {
            // For Insertion Loss, ACRF
            if (IsInverted)
            {
                // The margin sign depends on IsInverted. When it is true, the margin is limit
                // minus y, so a limit of 24 with y = 20.5 gives 3.5 dB. When it is false, the
                // method falls through to the second format and the margin is y minus limit, so a
                // limit of 10 with y = 15 gives 5 dB. The margin is rounded after the subtraction,
                // and frequency and magnitude are rounded separately, so the rounded values shown
                // may not subtract exactly to the shown margin.
                return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB\n{5}: {6} dB",
                    title,
                    GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                    GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero),
                    GlobalStrings.TestResult_Margin, Math.Round(limit - y, 1, MidpointRounding.AwayFromZero));
            }
            // For Others
            return string.Format("{0}\n{1}: {2} MHz\n{3}: {4} dB\n{5}: {6} dB",
                title,
                GlobalStrings.TestResult_Frequency, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Margin, Math.Round(-(limit - y), 1, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Generate Curveline Tag for distance/magnitude points
        /// </summary>
        /// <param name="title">Title of the curveline</param>
        /// <param name="x">X-axis in meters or feet</param>
        /// <param name="y">Y-axis in units</param>
        /// <returns></returns>
        private string generateCurveLineTagDist(string title, double x, double y)
        {
            // The distance unit suffix follows the saved LengthUnit setting: 0 shows metres and
            // any other value shows feet. The x value is printed as given, with no conversion
            // between units here.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                return string.Format("{0}\n{1}: {2} m\n{3}: {4} Units",
                title,
                GlobalStrings.TestResult_Distance, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero));
            }
            else
            {
                return string.Format("{0}\n{1}: {2} ft\n{3}: {4} Units",
                title,
                GlobalStrings.TestResult_Distance, Math.Round(x, 1, MidpointRounding.AwayFromZero),
                GlobalStrings.TestResult_Magnitude, Math.Round(y, 1, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// Maps each test result to its small status icon. NONE and any enum value not listed fall
        /// to the default branch and get the null_img resource.
        /// </summary>
        private Image getPassFailImg(eXport.Structure.CommonStructure.ResultType result)
        {
            // MPAS and MFAI use the star icons, so they stay visually distinct from the plain PASS
            // and FAIL tick and cross.
            switch (result)
            {
                case eXport.Structure.CommonStructure.ResultType.PASS:
                    return Properties.Resources.Tick_no_border_small1;
                case eXport.Structure.CommonStructure.ResultType.FAIL:
                    return Properties.Resources.cross_no_border_small1;
                case eXport.Structure.CommonStructure.ResultType.MPAS:
                    return Properties.Resources.star_pass_small;
                case eXport.Structure.CommonStructure.ResultType.MFAI:
                    return Properties.Resources.star_fail_small;
                case eXport.Structure.CommonStructure.ResultType.INFO:
                    return Properties.Resources.info_icon_small;
                case eXport.Structure.CommonStructure.ResultType.NONE:
                default:
                    return Properties.Resources.null_img;
            }
        }

        /// <summary>
        /// Applies the shared appearance to one chart, then fits the axes to the union of the data
        /// ranges of its visible curves. It also limits the scrollbars to that fitted range. It
        /// must run after the curves are added, since the fit reads panel.CurveList at call time.
        /// </summary>
        private void setGraphPaneSettings(ZedGraphControl zgc)
        {
            GraphPane panel = zgc.GraphPane;
            // The min/max trackers start at opposite extremes. Because double.MinValue is exactly
            // -double.MaxValue, their sum starts at zero, which the loop below uses to detect that
            // no curve has been merged yet.
            double ymax = Double.MinValue;
            double ymin = double.MaxValue;
            double xmax = double.MinValue;
            double xmin = double.MaxValue;
            double maxX, minX, maxY, minY;
            
            // Grid lines are drawn on both axes in gray.
            panel.XAxis.MajorGrid.Color = Color.Gray;
            panel.XAxis.MajorGrid.IsVisible = true;
            panel.YAxis.MajorGrid.Color = Color.Gray;
            panel.YAxis.MajorGrid.IsVisible = true;

            // Set the Background Color for the GraphPane
            panel.Fill.Color = SystemColors.InactiveCaption;
            // The pane background is a gradient from the system InactiveCaption colour to white.
            panel.Fill.SecondaryValueGradientColor = Color.White;
            panel.Fill.Type = FillType.GradientByColorValue;

            // Charts whose title contains "Locator" use the opposite reversal to the other charts,
            // so one Inverted menu setting flips all charts consistently from their own default
            // orientation.
            if (!panel.Title.Text.Contains("Locator"))
            {
                panel.YAxis.Scale.IsReverse = invertedToolStripMenuItem.Checked;
            }
            else
            {
                // The Locator Y-Axis is inverted by default.
                panel.YAxis.Scale.IsReverse = !invertedToolStripMenuItem.Checked;
            }

            // Recalculates the scale after the reversal change, before the curve ranges are read
            // against this pane.
            panel.AxisChange();

            // The builder relabels and extends the right-click menu whenever it opens; see
            // zgc_ContextMenuBuilder for the guards that keep the added items from appearing
            // twice.
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgc_ContextMenuBuilder);
            foreach (CurveItem curve in panel.CurveList)
            {
                // Hides every curve's legend entry, including hidden and marker curves, before any
                // curve is filtered out below.
                curve.Label.IsVisible = false;

                // Hidden curves and curves drawn in marker_color are left out of the axis fit, so
                // markers do not stretch the visible range.
                if (!curve.IsVisible || curve.Color.Equals(marker_color))
                    continue;
                // Gets this curve's data extent as measured against this pane.
                curve.GetRange(out minX, out maxX, out minY, out maxY, true, true, panel);
                // The first qualifying curve sees the zero sum of the sentinels and copies its
                // range directly. For example, a first curve spanning x 1 to 250 and y -40 to 0
                // sets those four values, and later curves only widen them.
                if (ymax + ymin + xmax + xmin == 0d)
                {
                    ymax = maxY;
                    ymin = minY;
                    xmax = maxX;
                    xmin = minX;
                }
                else
                {
                    if (maxY > ymax)
                        ymax = maxY;
                    if (maxX > xmax)
                        xmax = maxX;
                    if (minX < xmin)
                        xmin = minX;
                    if (minY < ymin)
                        ymin = minY;
                }
            }
            // If no curve qualified, the sentinel extremes are written here unchanged, so Max ends
            // up at double.MinValue and Min at double.MaxValue.
            panel.XAxis.Scale.Max = xmax;
            panel.XAxis.Scale.Min = xmin;
            panel.YAxis.Scale.Max = ymax;
            panel.YAxis.Scale.Min = ymin;

            // Scroll limits are copied from the just-fitted scales, so panning after a zoom stays
            // within the data extent found above.
            zgc.IsShowHScrollBar = true;
            zgc.IsShowVScrollBar = true;
            zgc.ScrollMinX = panel.XAxis.Scale.Min;
            zgc.ScrollMaxX = panel.XAxis.Scale.Max;
            zgc.ScrollMinY = panel.YAxis.Scale.Min;
            zgc.ScrollMaxY = panel.YAxis.Scale.Max;
            // Second AxisChange so the manually set limits are applied before Invalidate triggers
            // the repaint.
            panel.AxisChange();
            zgc.Invalidate();
        }

        /// <summary>
        /// Runs setGraphPaneSettings on all eleven chart controls, which re-applies the inverted
        /// state and refits each chart to its current curves. It is meant to run after the curves
        /// are filled or the Inverted option changes.
        /// </summary>
        private void refreshAllGraphPane()
        {
            // Setting Linear Graph's Graphpane
            setGraphPaneSettings(zedGraphControlACRF);
            setGraphPaneSettings(zedGraphControlACRN);
            setGraphPaneSettings(zedGraphControlInsertionLoss);
            setGraphPaneSettings(zedGraphControlNEXT);
            setGraphPaneSettings(zedGraphControlPSACRF);
            setGraphPaneSettings(zedGraphControlPSACRN);
            setGraphPaneSettings(zedGraphControlPSNEXT);
            setGraphPaneSettings(zedGraphControlReturnLoss);

            // Setting Locator Graph's Graphpane
            setGraphPaneSettings(zedGraphControlRLLocator);
            setGraphPaneSettings(zedGraphControlNEXTLocator);

            // Setting Impedance Graph's Graphpane
            setGraphPaneSettings(zedGraphControlImpedance);
        }

        /// <summary>
        /// Empties both the curve list and the graph-object list of each of the eleven charts that
        /// refreshAllGraphPane sets up. The controls themselves and their styling stay in place,
        /// and the axis scales keep their last values until the next refresh.
        /// </summary>
        private void clearAllGraphPane()
        {
            // Clearing ZedgraphControl
            zedGraphControlInsertionLoss.GraphPane.GraphObjList.Clear();
            zedGraphControlInsertionLoss.GraphPane.CurveList.Clear();

            zedGraphControlACRF.GraphPane.GraphObjList.Clear();
            zedGraphControlACRF.GraphPane.CurveList.Clear();

            zedGraphControlNEXT.GraphPane.GraphObjList.Clear();
            zedGraphControlNEXT.GraphPane.CurveList.Clear();

            zedGraphControlPSACRF.GraphPane.GraphObjList.Clear();
            zedGraphControlPSACRF.GraphPane.CurveList.Clear();

            zedGraphControlPSNEXT.GraphPane.GraphObjList.Clear();
            zedGraphControlPSNEXT.GraphPane.CurveList.Clear();

            zedGraphControlReturnLoss.GraphPane.GraphObjList.Clear();
            zedGraphControlReturnLoss.GraphPane.CurveList.Clear();

            zedGraphControlACRN.GraphPane.GraphObjList.Clear();
            zedGraphControlACRN.GraphPane.CurveList.Clear();

            zedGraphControlPSACRN.GraphPane.GraphObjList.Clear();
            zedGraphControlPSACRN.GraphPane.CurveList.Clear();

            zedGraphControlRLLocator.GraphPane.GraphObjList.Clear();
            zedGraphControlRLLocator.GraphPane.CurveList.Clear();

            zedGraphControlNEXTLocator.GraphPane.GraphObjList.Clear();
            zedGraphControlNEXTLocator.GraphPane.CurveList.Clear();

            // Clearing Impedance Section
            zedGraphControlImpedance.GraphPane.GraphObjList.Clear();
            zedGraphControlImpedance.GraphPane.CurveList.Clear();
        }

        /// <summary>
        /// Runs while ZedGraph builds the right-click menu of a chart. The built-in item keys
        /// "copy", "save_as", "show_val", "unzoom" and "undo_all" must exist, because indexing
        /// Items by a missing key returns null and setting Text on it throws.
        /// </summary>
        private void zgc_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // The built-in items are relabelled with localized strings each time the menu is
            // built.
            menuStrip.Items["copy"].Text = GlobalStrings.Context_Copy;
            menuStrip.Items["save_as"].Text = GlobalStrings.Context_Save_Image_As;
            menuStrip.Items["show_val"].Text = GlobalStrings.Context_Show_Point_Values;
            menuStrip.Items["unzoom"].Text = GlobalStrings.Context_Unzoom;
            menuStrip.Items["undo_all"].Text = GlobalStrings.Context_Undo_All_Zoom;

            // RemoveByKey does nothing when the key is absent, so these lines are harmless if an
            // item is already gone.
            menuStrip.Items.RemoveByKey("set_default");
            menuStrip.Items.RemoveByKey("print");
            menuStrip.Items.RemoveByKey("page_setup");

            // Each custom item is added only if its key is not present yet. This keeps one copy
            // even when the builder runs more than once for the same menu.
            if (!menuStrip.Items.ContainsKey("save_as_csv_data"))
            {
                ToolStripMenuItem csv_toolmenu = new ToolStripMenuItem();

                csv_toolmenu.Name = "save_as_csv_data";
                // The Tag holds the chart that opened the menu, so the CSV click handler can tell
                // which chart to export.
                csv_toolmenu.Tag = sender;
                csv_toolmenu.Text = GlobalStrings.Context_Save_As_CSV;
                csv_toolmenu.Click += new System.EventHandler(csv_toolmenu_Click);

                menuStrip.Items.Add(csv_toolmenu);
            }
            if (!menuStrip.Items.ContainsKey("ethernet_marker"))
            {
                ToolStripMenuItem eth_marker_toolmenu = new ToolStripMenuItem();

                eth_marker_toolmenu.Name = "ethernet_marker";
                eth_marker_toolmenu.Tag = sender;
                eth_marker_toolmenu.Text = GlobalStrings.Menustrip_Ethernet_Standards;
                // The check state is copied from the main-form menu item at build time, so it
                // shows the current ethernet-standards setting when the menu opens.
                eth_marker_toolmenu.Checked = ethernetStandardsToolStripMenuItem.Checked;
                eth_marker_toolmenu.Click += new System.EventHandler(ethernet_marker_toolmenu_Click);

                menuStrip.Items.Add(eth_marker_toolmenu);
            }
            if (!menuStrip.Items.ContainsKey("worst_marker"))
            {
                ToolStripMenuItem worst_marker_toolmenu = new ToolStripMenuItem();

                worst_marker_toolmenu.Name = "worst_marker";
                worst_marker_toolmenu.Tag = sender;
                worst_marker_toolmenu.Text = GlobalStrings.Menustrip_Worst_Margin;
                // The check state mirrors the main worst-margin menu item when the menu is built.
                worst_marker_toolmenu.Checked = worstMarginToolStripMenuItem.Checked;
                worst_marker_toolmenu.Click += new System.EventHandler(worst_marker_toolmenu_Click);

                menuStrip.Items.Add(worst_marker_toolmenu);
            }
        }

        /// <summary>
        /// Routes the context-menu click through the main worst-margin menu item, so its existing
        /// click handler does the work and the behaviour matches the main menu.
        /// </summary>
        private void worst_marker_toolmenu_Click(object sender, EventArgs e)
        {
            worstMarginToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Routes the context-menu click through the main ethernet-standards menu item, so its
        /// existing click handler does the work and the behaviour matches the main menu.
        /// </summary>
        private void ethernet_marker_toolmenu_Click(object sender, EventArgs e)
        {
            ethernetStandardsToolStripMenuItem.PerformClick();
        }
    }
}
