/*
 * Draws one measurement of a copper result on a chart and returns a text summary with a legend and
 * the worst margin. ShowResult picks the curves and the limit through SelectPlots, using the chart
 * options held in the shared GraphViewMind. It fills a GraphInfo with both a MHz axis and a
 * point-index axis and hands it to UiGraphUtility. It then finds the smallest margin with
 * WorstMargin. SelectPlots, WorstMargin and MarginTypeName are static so other result screens
 * pick, judge and name measurements the same way.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;
using Sigma.View.Base;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Charts screen: the measurement the chart options choose (insertion loss or PSNEXT per pair,
    /// NEXT per pair combination) over the frequency sweep of the copper result, with its limit
    /// line, drawn through UiGraphUtility in the plot direction of the system settings.
    /// </summary>
    public class AutotestCharting : ResultScreen
    {
        private const int CHART_HEIGHT = 180;

        private Resco.UICharts.UIChart uiChart;
        private UiGraphUtility mGraphUtility = new UiGraphUtility();

        public AutotestCharting()
            : base(LanguageKey.CHARTS)
        {
            uiChart = new Resco.UICharts.UIChart();
            uiChart.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 250, CHART_HEIGHT);
            UIElementPanelControl l_host = Sigma.View.AutoTest.AutoTestResultSections.host(uiPanelBody, ThemeManager, CHART_HEIGHT, 1);
            l_host.Children.Add(uiChart);
            // Starts with an empty chart and a numeric x axis.
            mGraphUtility.ClearAndLoadNumericXAxisArgumentToGraph(uiChart);
            AddStateButton(LanguageKey.CHART_OPTIONS, UIStates.FilterMenu);
        }

        /// <summary>
        /// The curves and the limit line of a measurement; loss is under its limit, crosstalk
        /// above it.
        /// </summary>
        public static void SelectPlots(CuTestResultFullManaged cu, MarginType type, out float[][] plots, out float[] limit, out string[] names)
        {
            // Any type other than NEXT and PSNEXT, insertion loss included, falls to the default
            // and gets the insertion loss curves.
            switch (type)
            {
                case MarginType.NEXT:
                    plots = cu.nextDb;
                    limit = cu.nextLimitDb;
                    names = PAIR_COMBINATION_NAMES;
                    break;
                case MarginType.PSNEXT:
                    plots = cu.psnextDb;
                    limit = cu.psnextLimitDb;
                    names = PAIR_NAMES;
                    break;
                default:
                    plots = cu.insertionLossDb;
                    limit = cu.insertionLossLimitDb;
                    names = PAIR_NAMES;
                    break;
            }
        }

        /// <summary>
        /// The smallest margin of any curve to the limit line, and the point it is at.
        /// </summary>
        public static float WorstMargin(float[][] plots, float[] limit, MarginType type, out int curve, out int point)
        {
            // Starts at float.MaxValue so the first point always replaces it; with no curves or no
            // points the result stays float.MaxValue while curve and point stay 0.
            float l_worst = float.MaxValue;
            curve = 0;
            point = 0;
            for (int c = 0; c < plots.Length; c++)
            {
                for (int i = 0; i < limit.Length; i++)
                {
                    // Insertion loss must stay under its limit, so the margin is limit minus
                    // reading (limit 20, reading 18 gives 2). NEXT and PSNEXT must stay above the
                    // limit, so the margin is reading minus limit (reading 35, limit 30 gives 5).
                    // A negative margin means the limit is crossed.
                    float l_margin = type == MarginType.InsertionLoss ? limit[i] - plots[c][i] : plots[c][i] - limit[i];
                    // Strict less-than keeps the first curve and point found when margins tie.
                    if (l_margin < l_worst) { l_worst = l_margin; curve = c; point = i; }
                }
            }
            return l_worst;
        }

        protected override string ShowResult(SigmaTestResult r)
        {
            CuTestResultFullManaged cu = r.cuTestResultFullManaged;
            // Cleared before the sweep check, so a result without a sweep leaves an empty chart
            // rather than the previous curves.
            mGraphUtility.ClearAndLoadNumericXAxisArgumentToGraph(uiChart);
            // Results saved without a frequency sweep have no chart.
            if (cu == null || cu.freqPointsKHz == null) { return GetString(LanguageKey.NO_FREQUENCY_DATA); }
            GraphViewMind l_mind = mAbstractActionController.ModelMediatorFacade.GraphViewMind;
            float[][] l_plots;
            float[] l_limit;
            string[] l_names;
            SelectPlots(cu, l_mind.ChartMarginType, out l_plots, out l_limit, out l_names);
            int l_points = cu.freqPointsKHz.Length;

            GraphInfo g = GraphInfo.GetEmptyContainer();
            g.uiChart = uiChart;
            g.numPlots = l_plots.Length;
            g.numPointsToDisplay = l_points;
            g.maxNumPoints = l_points;
            g.marginType = l_mind.ChartMarginType;
            g.limitMarginData = l_limit;
            // Highest sweep frequency rounded up to whole MHz with integer kHz values: 100500
            // gives (100500 + 999) / 1000 = 101, while 250000 stays 250.
            g.limitMaxFreq = (cu.freqPointsKHz[l_points - 1] + 999) / 1000;
            g.type3dbRuleManaged = cu.type3dbRuleManaged;
            g.testLimitGrade = r.autotestInfoCommonManaged.testLimitGrade;
            g.plotDirection = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().plotDirection;
            g.bDrawMargin = l_mind.ChartDrawLimit;
            g.useFreqIdxInsteadOfData = l_mind.ChartByPointIndex;
            g.xFreqPointsInt = cu.freqPointsKHz;
            // Both x axes are filled, MHz and plain point index, and useFreqIdxInsteadOfData
            // chooses which one the graph uses.
            g.xFreqPoints = new double[l_points];
            g.xFreqPointsIdx = new double[l_points];
            for (int i = 0; i < l_points; i++)
            {
                g.xFreqPoints[i] = cu.freqPointsKHz[i] / 1000.0;
                g.xFreqPointsIdx[i] = i;
            }
            Color[] l_colors = mAbstractActionController.ModelMediatorFacade.GraphViewMind.PlotColors;
            StringBuilder l_text = new StringBuilder(string.Format(GetString(LanguageKey.DB_OVER), MarginTypeName(l_mind.ChartMarginType), l_mind.ChartByPointIndex ? GetString(LanguageKey.POINT) : "MHz") + "\n");
            for (int p = 0; p < l_plots.Length; p++)
            {
                g.graphPlotInfo.arrayOfFloat.Add(l_plots[p]);
                // A curve without its own plot colour falls back to the skin text colour and is
                // listed as "-" in the legend.
                g.graphPlotInfo.color.Add(l_colors.Length > p ? l_colors[p] : ThemeManager.getTextColor());
                // Three legend entries per line: the first of each three has no leading spaces,
                // and the third ends the line.
                l_text.Append((p % 3 == 0 ? string.Empty : "  ") + l_names[p] + ": " + (l_colors.Length > p ? l_colors[p].Name : "-") + (p % 3 == 2 ? "\n" : string.Empty));
            }
            mGraphUtility.ClearAndLoadGraphData(g);
            uiChart.AxisX.RangeMode = Resco.UICharts.RangeMode.Auto;

            int l_curve;
            int l_point;
            float l_margin = WorstMargin(l_plots, l_limit, l_mind.ChartMarginType, out l_curve, out l_point);
            // The worst point is reported in MHz from xFreqPoints, even when the chart runs by
            // point index.
            l_text.Append("\n" + GetString(LanguageKey.WORST_MARGIN) + " " + FormatValue(l_margin) + " dB (" + l_names[l_curve] + ", " + g.xFreqPoints[l_point].ToString("0.0", CultureInfo.InvariantCulture) + " MHz)");
            // When the last legend line already ended in a newline (3 or 6 curves), the newline
            // before the worst margin would leave a blank line; this collapses it.
            return l_text.ToString().Replace("\n\n", "\n");
        }

        /// <summary>
        /// NEXT and PSNEXT are fixed abbreviations; every other type gets the localized insertion
        /// loss text, matching SelectPlots' default.
        /// </summary>
        public static string MarginTypeName(MarginType type)
        {
            switch (type)
            {
                case MarginType.NEXT: return "NEXT";
                case MarginType.PSNEXT: return "PSNEXT";
                default: return GetString(LanguageKey.INSERTION_LOSS);
            }
        }
    }
}
