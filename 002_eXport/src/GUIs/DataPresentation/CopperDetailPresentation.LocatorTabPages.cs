/*
 * Builds the two locator graphs of the copper detail form: a NEXT locator graph with one curve for
 * each combination of two wire pairs, and an RL locator graph with one curve for each single pair.
 * Both loaders walk the shared copper_test_result point by point. They take x from the locator
 * position arrays and y from the locator data arrays, and add a point to a curve's list only when
 * the cable's pair info contains the pairs that curve needs. When the length unit setting is not
 * 0, positions are multiplied by 3.28, matching the feet label on the axis. Each loader then
 * clears its ZedGraphControl pane, sets titles and axis labels, adds every curve in a fixed order
 * and colour, and calls the check-state refresh and then the shared pane settings, in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;
using static eXport.Structure.CopperStructure;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {

        // labels for graphs of the copper tab pages
        private const string PAIR_12 = "Pair 12";
        private const string PAIR_36 = "Pair 36";
        private const string PAIR_45 = "Pair 45";
        private const string PAIR_78 = "Pair 78";
        /// <summary>
        /// Each combination label names two pairs. For example, "Pair 1236" is the NEXT curve for
        /// pairs 12 and 36, fed from index 0 of the NEXT position and data arrays. These constants
        /// are the names passed to AddCurve, while the L_PAIR_ fields are only passed on to
        /// generateCurveLineTagDist for the point tags.
        /// </summary>
        private const string PAIR_1236 = "Pair 1236";
        private const string PAIR_1245 = "Pair 1245";
        private const string PAIR_1278 = "Pair 1278";
        private const string PAIR_3645 = "Pair 3645";
        private const string PAIR_3678 = "Pair 3678";
        private const string PAIR_4578 = "Pair 4578";

        #region Graph Objects

        /// <summary>
        /// Holds the NEXT locator curves; loadNEXTLocatorTabPage empties and refills its pane on
        /// every call.
        /// </summary>
        private ZedGraphControl zedGraphControlNEXTLocator;
        /// <summary>
        /// Holds the RL locator curves; loadRLLocatorTabPage empties and refills its pane on every
        /// call.
        /// </summary>
        private ZedGraphControl zedGraphControlRLLocator;

        /// <summary>
        /// Source of every value plotted here. It must be assigned, with its locator data and
        /// autotest info filled, before either loader runs, since both read its members directly
        /// without any null check.
        /// </summary>
        private CopperTestResult copper_test_result;

        // variables hold points for copper graphs
        private PointPairList NEXT_locator_pair1236,NEXT_locator_pair1245,NEXT_locator_pair1278,NEXT_locator_pair3645,NEXT_locator_pair3678,NEXT_locator_pair4578;
        /// <summary>
        /// Point lists for the four single-pair RL curves, filled from indices 0 to 3 of the RL
        /// arrays in the order 12, 36, 45, 78. Each load replaces them with new lists.
        /// </summary>
        private PointPairList RL_locator_pair12,RL_locator_pair36,RL_locator_pair45,RL_locator_pair78;

        // labels for graph lines of the copper tab pages
        private string L_PAIR_12,L_PAIR_36,L_PAIR_45,L_PAIR_78;
	 // labels for graph lines of the copper tab pages
		private string L_PAIR_1236,L_PAIR_1245,L_PAIR_1278,L_PAIR_3645,L_PAIR_3678,L_PAIR_4578;
        #region NEXT Locator

        /// <summary>
        /// Rebuilds the NEXT locator graph from copper_test_result; showAsOverview affects only
        /// whether the pane title is visible, not the plotted data.
        /// </summary>
        private void loadNEXTLocatorTabPage(bool showAsOverview)
        {
            // New lists on each call, so points from an earlier load never carry over into this
            // one. They map to NEXT array indices 0 to 5 as 1236, 1245, 1278, 3645, 3678, 4578,
            // the same index used for both the position and the data array of a curve.
            NEXT_locator_pair1236 = new PointPairList();
            NEXT_locator_pair1245 = new PointPairList();
            NEXT_locator_pair1278 = new PointPairList();
            NEXT_locator_pair3645 = new PointPairList();
            NEXT_locator_pair3678 = new PointPairList();
            NEXT_locator_pair4578 = new PointPairList();

            // The count comes from iNEXTlocator_PtNumber, so each of the six position and six data
            // arrays read below must hold at least that many entries. With a count of 0 the loop
            // body never runs, and all six curves are still added below with no points.
            for (int iDataPointCount = 0; iDataPointCount < copper_test_result.copper_locator_data.iNEXTlocator_PtNumber; iDataPointCount++)
            {
                // The unit setting is checked once per point inside the loop. A combination gets a
                // point only when the pair info contains both of its pairs. For example, a cable
                // listing P12 and P36 but not P45 fills the 1236 curve and leaves 1245 and 3645
                // empty. In the metres branch positions are plotted as stored. In the other branch
                // they are multiplied by 3.28, so a stored 10 is plotted at 32.8. Magnitudes are
                // never scaled, and each tag is built from the same x and y that are plotted.
                if (eXport.Properties.Settings.Default.LengthUnit == 0)
                {
                    // Pair 1236
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        NEXT_locator_pair1236.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1236,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 1245
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        NEXT_locator_pair1245.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1245,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 1278
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair1278.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1278,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 3645
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        NEXT_locator_pair3645.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_3645,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 3678
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair3678.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_3678,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 4578
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair4578.Add(Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_4578,Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points[iDataPointCount]))
                        );
                }
                else
                {
                    // Pair 1236
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        NEXT_locator_pair1236.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1236,copper_test_result.copper_locator_data.NEXTlocatorPosition[0].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[0].f_pair_data_points[iDataPointCount]))
                            );
                    // Pair 1245
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        NEXT_locator_pair1245.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1245,copper_test_result.copper_locator_data.NEXTlocatorPosition[1].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[1].f_pair_data_points[iDataPointCount]))
                            );
                    // Pair 1278
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair1278.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_1278,copper_test_result.copper_locator_data.NEXTlocatorPosition[2].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[2].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 3645
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        NEXT_locator_pair3645.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_3645,copper_test_result.copper_locator_data.NEXTlocatorPosition[3].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[3].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 3678
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair3678.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_3678,copper_test_result.copper_locator_data.NEXTlocatorPosition[4].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[4].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 4578
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45")
                        && copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        NEXT_locator_pair4578.Add(copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_4578,copper_test_result.copper_locator_data.NEXTlocatorPosition[5].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.NEXTlocatorData[5].f_pair_data_points[iDataPointCount]))
                        );
                }
            }

            // Both pane lists are cleared before curves are added, so a repeated load does not
            // stack new curves and graph objects on top of those from the earlier call.
            zedGraphControlNEXTLocator.GraphPane.GraphObjList.Clear();
            zedGraphControlNEXTLocator.GraphPane.CurveList.Clear();

            // The title text is set in every case; only its visibility depends on showAsOverview
            // just below.
            zedGraphControlNEXTLocator.GraphPane.Title.Text = GlobalStrings.TestResult_NEXT_Locator;
            //Only if the graph is displayed as an overview, the title should be shown
            if (showAsOverview)
                zedGraphControlNEXTLocator.GraphPane.Title.IsVisible = true; 
            else
                zedGraphControlNEXTLocator.GraphPane.Title.IsVisible = false;
            
            // Uses the same LengthUnit test as the point loop, so the unit in the axis label
            // always matches the scaling applied to the x values.
            if (eXport.Properties.Settings.Default.LengthUnit == 0)
                zedGraphControlNEXTLocator.GraphPane.XAxis.Title.Text = String.Format("{0} (m)", GlobalStrings.TestResult_Distance);
            else
                zedGraphControlNEXTLocator.GraphPane.XAxis.Title.Text = String.Format("{0} (ft)", GlobalStrings.TestResult_Distance);

            // The magnitude label keeps its fixed "(Units)" suffix whatever length unit is chosen,
            // since y values are never converted.
            zedGraphControlNEXTLocator.GraphPane.YAxis.Title.Text = String.Format("{0} (Units)", GlobalStrings.TestResult_Magnitude);

            // All six curves are added whether or not their lists received points. After the clear
            // above, CurveList therefore always holds them in this order, index 0 to 5, each drawn
            // as a plain line with no symbols and its own colour.
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_1236, NEXT_locator_pair1236, Color.Orange, ZedGraph.SymbolType.None);
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_1245, NEXT_locator_pair1245, Color.Coral, ZedGraph.SymbolType.None);
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_1278, NEXT_locator_pair1278, Color.Blue, ZedGraph.SymbolType.None);
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_3645, NEXT_locator_pair3645, Color.Brown, ZedGraph.SymbolType.None);
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_3678, NEXT_locator_pair3678, Color.OliveDrab, ZedGraph.SymbolType.None);
            zedGraphControlNEXTLocator.GraphPane.AddCurve(PAIR_4578, NEXT_locator_pair4578, Color.Fuchsia, ZedGraph.SymbolType.None);

            // Called only after the six curves are in the pane, so it works on the curves just
            // added rather than on those the clear removed.
            refreshNEXTLocatorPairsWithCheckState();

            // The shared pane settings come last, after titles, axis labels and curves are already
            // in place.
            setGraphPaneSettings(zedGraphControlNEXTLocator);
        }

        #endregion


        #region RL Locator
   

        /// <summary>
        /// Rebuilds the RL locator graph in the same steps as the NEXT loader, but for the four
        /// single pairs. A pair's curve gets points when the pair info contains that one pair name,
        /// with no second pair needed.
        /// </summary>
        private void loadRLLocatorTabPage(bool showAsOverview)
        {
           // New lists on each call, as in the NEXT loader, so a reload starts from empty curves.
           RL_locator_pair12 = new PointPairList();
           RL_locator_pair36 = new PointPairList();
           RL_locator_pair45 = new PointPairList();
           RL_locator_pair78 = new PointPairList();

            // The bound is iRLlocator_PtNumber, kept apart from the NEXT count, so the two graphs
            // can hold different numbers of points. Each of the four RL position and data arrays
            // must have at least this many entries, and a count of 0 leaves all four curves empty.
            for (int iDataPointCount = 0; iDataPointCount < copper_test_result.copper_locator_data.iRLlocator_PtNumber; iDataPointCount++)
            {
                // Unit 0 plots stored positions unchanged; any other value plots them times 3.28,
                // so a stored 5 lands at 16.4. The tag for each point gets the label and the same
                // scaled x and unscaled y that are plotted.
                if (eXport.Properties.Settings.Default.LengthUnit == 0)
                {
                    // Pair 12
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                        RL_locator_pair12.Add(Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_12,Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 36
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        RL_locator_pair36.Add(Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_36,Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 45
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        RL_locator_pair45.Add(Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_45,Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 78
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        RL_locator_pair78.Add(Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points[iDataPointCount]),
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_78,Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points[iDataPointCount]),
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points[iDataPointCount]))
                        );
                }
                else
                {
                    // Pair 12
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                        RL_locator_pair12.Add(copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points[iDataPointCount]),
                             generateCurveLineTagDist(L_PAIR_12,copper_test_result.copper_locator_data.RLlocatorPosition[0].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[0].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 36
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                        RL_locator_pair36.Add(copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points[iDataPointCount]),
                             generateCurveLineTagDist(L_PAIR_36,copper_test_result.copper_locator_data.RLlocatorPosition[1].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[1].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 45
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                        RL_locator_pair45.Add(copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points[iDataPointCount]),
                             generateCurveLineTagDist(L_PAIR_45,copper_test_result.copper_locator_data.RLlocatorPosition[2].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[2].f_pair_data_points[iDataPointCount]))
                        );
                    // Pair 78
                    if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                        RL_locator_pair78.Add(copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points[iDataPointCount] * 3.28,
                            Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points[iDataPointCount]),
                            generateCurveLineTagDist(L_PAIR_78,copper_test_result.copper_locator_data.RLlocatorPosition[3].f_pair_data_points[iDataPointCount] * 3.28,
                                Convert.ToDouble(copper_test_result.copper_locator_data.RLlocatorData[3].f_pair_data_points[iDataPointCount]))
                        );
                }
            }

            // Emptied before rebuilding, so repeated loads replace the RL curves instead of adding
            // a second set.
            zedGraphControlRLLocator.GraphPane.GraphObjList.Clear();
            zedGraphControlRLLocator.GraphPane.CurveList.Clear();

            // The title text is always set; only its visibility depends on showAsOverview.
            zedGraphControlRLLocator.GraphPane.Title.Text = GlobalStrings.TestResult_RL_Locator;

            //Only if the graph is displayed as an overview, the title should be shown
            if (showAsOverview)
                zedGraphControlRLLocator.GraphPane.Title.IsVisible = true; 
            else
                zedGraphControlRLLocator.GraphPane.Title.IsVisible = false;

            
            // Follows the same LengthUnit test as the RL loop, keeping the axis unit in step with
            // the x scaling.
            if (eXport.Properties.Settings.Default.LengthUnit == 0)
                zedGraphControlRLLocator.GraphPane.XAxis.Title.Text = String.Format("{0} (m)", GlobalStrings.TestResult_Distance);
            else
                zedGraphControlRLLocator.GraphPane.XAxis.Title.Text = String.Format("{0} (ft)", GlobalStrings.TestResult_Distance);

            // Fixed "(Units)" suffix, as on the NEXT graph; magnitudes are never converted.
            zedGraphControlRLLocator.GraphPane.YAxis.Title.Text = String.Format("{0} (Units)", GlobalStrings.TestResult_Magnitude);

            // All four curves are always added in this order, whatever pairs the cable has, so
            // CurveList index 0 to 3 matches pairs 12, 36, 45, 78. They reuse the first four NEXT
            // colours, so RL curve 0 (Pair 12) is orange like NEXT curve 0 (Pair 1236).
            zedGraphControlRLLocator.GraphPane.AddCurve(PAIR_12, RL_locator_pair12, Color.Orange, ZedGraph.SymbolType.None);
            zedGraphControlRLLocator.GraphPane.AddCurve(PAIR_36, RL_locator_pair36, Color.Coral, ZedGraph.SymbolType.None);
            zedGraphControlRLLocator.GraphPane.AddCurve(PAIR_45, RL_locator_pair45, Color.Blue, ZedGraph.SymbolType.None);
            zedGraphControlRLLocator.GraphPane.AddCurve(PAIR_78, RL_locator_pair78, Color.Brown, ZedGraph.SymbolType.None);

            // Called only after the four curves are in the pane, so it acts on this load's curves.
            refreshRLLocatorPairsWithCheckState();

            // The shared pane settings are applied last, once the RL titles and curves are set.
            setGraphPaneSettings(zedGraphControlRLLocator);
        }

        #endregion

        #endregion


    }
}
