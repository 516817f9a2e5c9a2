/*
 * Builds Resco line charts from a GraphInfo. Each load starts by clearing the chart and adding an
 * invisible argument series that carries the X values, and xAxisIndex remembers where that series
 * sits. Then limit-margin series and one series per data plot are added. Limits and data are
 * scaled by the same multiplier, -1 for the reversed plot direction, so both share a sign. The
 * static helpers read and move the chart's X cross line, either by value or by series index,
 * clamping it to the axis range.
 */
using System;
using Sigma.Model.Data;
using Sigma.Model.ViewMind;
using Resco.Controls.OutlookControls.SVG;
using Resco.UICharts;
using System.Drawing;
using PointF = Resco.Controls.OutlookControls.SVG.PointF;

namespace Sigma.View.Base
{
	public class UiGraphUtility
	{
		/// <summary>
		/// Until ClearAndLoadNumericXAxisArgumentToGraph runs, xAxisIndex holds -5, which matches
		/// no series, so ClearGraph would treat every series as removable.
		/// </summary>
		const int INVALID_X_IDX = -5;
        int xAxisIndex = INVALID_X_IDX; // default is invalid, similar function to npos

		void setSeriesCommonAttrib(Resco.UICharts.Series s)
		{
			// Labels and markers are hidden on every series this class adds, so only the lines are
			// drawn.
			s.Labels.DisplayType = PointDisplayType.None;
			s.Markers.DisplayType = PointDisplayType.None;
			
		}
		public void ClearAndLoadNumericXAxisArgumentToGraph(UIChart uiChart)
		{
			uiChart.Series.Clear();
	        NumericSeries xAxisArgNser = new NumericSeries();
	        // FromArgb(0) has alpha 0, so the argument series supplies X values while staying
	        // invisible.
	        xAxisArgNser.Color = Color.FromArgb(0);
	        xAxisArgNser.Name = "X_AXIS";
	        xAxisArgNser.DisplayType = DisplayType.Line;
	        xAxisArgNser.ViewType = ViewType.Point;
            setSeriesCommonAttrib(xAxisArgNser);
	        uiChart.Series.Add(xAxisArgNser);
	        
	        xAxisIndex = uiChart.Series.IndexOf(xAxisArgNser);
			
		}
			
        public void ClearGraph(UIChart uiChart)
        {
            // After each RemoveAt the loop breaks and a fresh foreach starts, because changing the
            // collection invalidates the running enumerator. Removal stops when one series is
            // left, which is the one at xAxisIndex.
            while (uiChart.Series.Count != 1)
            {
                int idx = -1;
                foreach (Resco.UICharts.Series s in uiChart.Series)
                {
                    idx = uiChart.Series.IndexOf(s);
                    if (idx != xAxisIndex)
                    {
                        uiChart.Series.RemoveAt(idx);
                        break; // results are invalid
                    }
                }
            }
        }
        public void AddSeriesToGraph(UIChart uichart, NumericSeries nser)
        {
            nser.ViewType = ViewType.Line;
            setSeriesCommonAttrib(nser);
            uichart.Series.Add(nser);
        }
        
        public void ClearAndLoadGraphData(GraphInfo graphInfo)
        {
            UIChart uiChart = graphInfo.uiChart;
            int numPointsToDisplay = graphInfo.numPointsToDisplay;
            int numPlots = graphInfo.numPlots;
            // graph related info
            bool bRenderMarginSeries = false;
            MarginType e_MarginTypeToPlot = graphInfo.marginType;
            // With limitMaxFreq = 500 in GraphInfo, points whose xFreqPointsInt value exceeds
            // 500000 get no margin value.
            int limitMaxFreq = graphInfo.limitMaxFreq * 1000; // Marginn X vlaues are in Hz
            float[] limitMarginData = graphInfo.limitMarginData;
            int multiplier_for_limitMarginData = 1;

            /*

            plot direction impedance starts at 0 MHz and increases - we want show start at value say 10 MHz but plot is large reverse the x - axis - mult by -1
            plot direction attenuation starts at 2000 MHz and decreases - we want to show -1500 MHz so the axis remains the same mult by +1
             */
            if (graphInfo.plotDirection == PlotDirection.ReverseInAttenuteForwardImpedance /* backwards - */)
            {
                //axis is large to small -> multiply -1
                multiplier_for_limitMarginData = -1;
            }


            // This call clears every series, so margins and plots are rebuilt from scratch on each
            // load, and nserX is then found at the freshly recorded index.
            ClearAndLoadNumericXAxisArgumentToGraph(uiChart);

            NumericSeries nserX = (NumericSeries)uiChart.Series[xAxisIndex]; 

            if (graphInfo.useFreqIdxInsteadOfData == true)
            {
                nserX.Values = graphInfo.xFreqPointsIdx;
            }
            else
            {
                nserX.Values = graphInfo.xFreqPoints;
            }
            if (graphInfo.bDrawMargin)
            {
                double[] yArray, yArray2;

                float limit = 0.0f;
                int i = 0;
                bool bUse1sdMargin = false;
                bool bUse2ndMargin = false;
                int[] xpointidxInt = graphInfo.xFreqPointsInt;
                bool bRLHighlightTransitionOcurred = false;
                
                // When the 3 dB rule applies, a split index divides the margin into two lines.
                // Insertion loss splits at IL_3dB_freqPts. The crosstalk types split at
                // IL_4dB_freqPts only for Category 7 grades and above. Every other type falls back
                // to a single margin line.
                if (graphInfo.type3dbRuleManaged.b3dB_Rule_Applied)
                {
                    int rl_10db_idx = graphInfo.type3dbRuleManaged.IL_3dB_freqPts;
                    bRLHighlightTransitionOcurred = true;
				  	switch (e_MarginTypeToPlot)
				  	{
				  	    case MarginType.InsertionLoss:
                            rl_10db_idx = graphInfo.type3dbRuleManaged.IL_3dB_freqPts;
				  	        break;
                        case MarginType.alien:
                        case MarginType.NEXT:
                        case MarginType.PSNEXT:
                        case MarginType.PSANEXT:
                            if (graphInfo.testLimitGrade >= CopperTestLimitGrade.GradeCategory7)
				  		        rl_10db_idx = graphInfo.type3dbRuleManaged.IL_4dB_freqPts;
                            else
                                bRLHighlightTransitionOcurred = false;
                            break;
                        default:
                            bRLHighlightTransitionOcurred = false;
                            break;
                    }

                    // Sometimes at really high freqs Return loss does not go to 10db so force to not draw
                    // the dual limit lines.
                    if (0 == rl_10db_idx)
                        bRLHighlightTransitionOcurred = false;

                    if (bRLHighlightTransitionOcurred == true)
                    {
                        yArray = new double[numPointsToDisplay];
                        yArray2 = new double[numPointsToDisplay];
                        // Each valid point within the frequency limit goes into exactly one of the
                        // two arrays and the other gets NaN there. For example, with rl_10db_idx =
                        // 3, points 0–2 fill the green 2ND_MARGIN and points 3 onward fill the red
                        // 1ST_MARGIN.
                        for (i = 0; i < numPointsToDisplay; i++)
                        {
                             limit = multiplier_for_limitMarginData * limitMarginData[i];
                            
                            int ifreqhz = xpointidxInt[i];
                            
                            if (ifreqhz <= limitMaxFreq && CopperUtilities.IsLimitValueValid(limitMarginData[i]))
                            { 
                                if (i >= rl_10db_idx)
                                {
                                    yArray[i] = limit;
                                    yArray2[i] = double.NaN;
                                    if (bUse1sdMargin == false)
                                        bUse1sdMargin = true;
                                }
                                else
                                {
                                    yArray[i] = double.NaN;
                                    yArray2[i] = limit;
                                    if (bUse2ndMargin == false)
                                        bUse2ndMargin = true;
                                }
                            }
                            else
                            {
                                yArray[i] = double.NaN;
                                yArray2[i] = double.NaN;
                            }
                        }

                        if (bUse2ndMargin == true)
                        {
                          // A leading NaN is replaced by 0 for the same reason given in the
                          // single-margin branch below.
                          if (Double.IsNaN(yArray2[0]))
                            {
                                yArray2[0] = 0;
                            }
                            AddSeriesToGraph(uiChart, new NumericSeries(Color.Green, "2ND_MARGIN", yArray2));
                        }
                        if (bUse1sdMargin == true)
                        {
                          if (Double.IsNaN(yArray[0]))
                            {
                                yArray[0] = 0;
                            }
                            AddSeriesToGraph(uiChart, new NumericSeries(Color.Red, "1ST_MARGIN", yArray));
                        }
                    }
                }

                // The single margin runs when the rule is not applied, when the type gives no
                // split, or when the split index is 0. Once the two-line branch has run it is
                // skipped, even if neither of its lines had a valid point.
                if (bRLHighlightTransitionOcurred == false)
                {
                    yArray = new double[numPointsToDisplay];

                    for (i = 0; i < numPointsToDisplay; i++)
                    {
                        limit = limitMarginData[i];
						// trap bad numbers pre hardware addition.
                        if (CopperUtilities.IsLimitValueValid(limit) == true)
                        {
                            int ifreqhz = xpointidxInt[i];

                            if (ifreqhz <= limitMaxFreq)
                            {
 
                                yArray[i] = multiplier_for_limitMarginData * limit;

                                // The series is added only if at least one point passed both the
                                // validity and frequency checks.
                                bRenderMarginSeries = true;
                            }
                            else
                            {
                                yArray[i] = double.NaN;
                            }
                        }
                        else
                        {
                            yArray[i] = double.NaN;
                        }
                    }
                    
                    if (bRenderMarginSeries == true)
                    {
                        if (Double.IsNaN(yArray[0]))
                        {
                            // seems if first value is NaN some graphing stack corruption ensues ( drawing cut off )
                            yArray[0] = 0;
                        }
                      AddSeriesToGraph(uiChart, new NumericSeries(Color.Red, "FIRST_MARGIN", yArray));
                    }
                }
            }
            // Data plots are scaled by the same multiplier as the limits, so a reversed direction
            // flips both.
            graphDisplay(graphInfo, uiChart, multiplier_for_limitMarginData);
        }

        void graphDisplay(GraphInfo graphInfo, Resco.UICharts.UIChart uiChart,int multiplier)
        {
            GraphPlotInfo pinfo = graphInfo.graphPlotInfo;
            int numPlots = graphInfo.numPlots;
            int numPtsToDisplay = graphInfo.numPointsToDisplay;

            int i, p; // series number to plot and point y value 
            // Each plot's float array is converted to double and scaled. It must hold at least
            // numPointsToDisplay values, or the indexing throws. All plot series share the name
            // "NAME".
            for (p = 0; p < pinfo.Count; p++)
            {
                float[] yArray = (float[])pinfo.arrayOfFloat[p];
                Color c = pinfo.color[p];
                double[] dblArray = new double[numPtsToDisplay];
                for (i = 0; i < numPtsToDisplay; i++)
                {
                    dblArray[i] = multiplier * yArray[i];
                }
                AddSeriesToGraph(uiChart, new NumericSeries(c, "NAME", dblArray));
            }
        }

        /// <summary>
        /// Clamps the cross line's value into the axis range: a negative value becomes 0, and one
        /// above TotalRange.Max becomes Max - 1, so with Max 100 a value of 150 gives 99. Only X is
        /// set.
        /// </summary>
        public static PointF GetCrossLine(UIChart uiChart)
        {
            PointF p = new PointF();

            float crossLineVal = (float)uiChart.AxisX.CrossLineValue;
            if (crossLineVal < 0)
            {
                crossLineVal = 0;
            }
            else if (crossLineVal > uiChart.AxisX.Series.TotalRange.Max)
            {
                crossLineVal = (float)(uiChart.AxisX.Series.TotalRange.Max - 1);
            }
            p.X = crossLineVal;

            return p;
        }
        //sotred a freqVal in FreqVal so add increment FreqVal
        public static PointF GetCrossLineFromValueToIndex(UIChart uiChart)
        {
            // ToIndex maps the cross line's X value to the position of that value in the axis
            // series.
            PointF p = new PointF();
            float crossLineVal = (float)uiChart.AxisX.CrossLineValue;

            int idx = uiChart.AxisX.Series.ToIndex(crossLineVal);
            p.X = idx;

            return p;
        }
        /// <summary>
        /// Steps the cross line by one X-value unit after truncation, so 4.7 becomes 4 and then 5.
        /// The result is clamped to [0, Count - 1], and SetCrossLineValue may still reject it
        /// against TotalRange.Max.
        /// </summary>
        public static bool IncreaseOrDecreaseCrossLineValue(UIChart chart, bool increaseVal)
        {
            PointF p = GetCrossLine(chart);

            int crosslineVal = (int)p.X;
            if (increaseVal)
            {
                crosslineVal = crosslineVal + 1;
            }
            else
            {
                crosslineVal = crosslineVal - 1;
            }
            if (crosslineVal < 0)
            {
                crosslineVal = 0;
            }
            if (crosslineVal >= chart.AxisX.Series.Count)
            {
             	crosslineVal = chart.AxisX.Series.Count-1;
            }
            return SetCrossLineValue(chart, crosslineVal);
        }
        /// <summary>
        /// Steps by series position instead of value. With X values {0, 10, 20} and the cross line
        /// at 10, index 1 becomes 2 and the line moves to 20. The index is clamped to the series
        /// bounds first.
        /// </summary>
        public static bool IncreaseOrDecreaseCrossLineValueUseValue(UIChart chart, bool increaseVal)
        {
            PointF p = GetCrossLineFromValueToIndex(chart);

            int crosslineIdx = (int)p.X;
            if (increaseVal)
            {
                crosslineIdx = crosslineIdx + 1;
            }
            else
            {
                crosslineIdx = crosslineIdx - 1;
            }

            if (crosslineIdx < 0)
            {
                crosslineIdx = 0;
            }

            if (crosslineIdx >= chart.AxisX.Series.Count)
            {
                crosslineIdx = chart.AxisX.Series.Count-1;
            }
            return SetCrossLineValueFromIndex(chart, crosslineIdx);
        }
        public static bool SetCrossLineValue(UIChart chart, float crosslineVal)
        {
            // The value is truncated to an int before the check, and the cross line is left
            // unchanged when the result falls outside [0, TotalRange.Max].
            int crslineVal = (int)crosslineVal;
            if (crslineVal < 0 || crslineVal > chart.AxisX.Series.TotalRange.Max)
            {
                return false;
            }
            chart.AxisX.CrossLineValue = crslineVal;
            return true;
        }
        public static bool SetCrossLineValueFromIndex (UIChart chart, float crosslineIdx)
        {
            // The X value stored at that index becomes the new cross-line value, so the line
            // always lands on an existing point.
            object o = chart.AxisX.Series[(int)crosslineIdx];
            double val =  Convert.ToDouble(o);
            chart.AxisX.CrossLineValue = val;
            return true;
        }
	}
}
