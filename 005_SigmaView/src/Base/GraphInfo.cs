/*
 * Holds everything needed to draw one chart as public fields that callers fill in and read
 * directly. GetEmptyContainer gives a starting instance with margin drawing on, an empty
 * GraphPlotInfo container, and plotting from frequency data rather than indices. Every other field
 * keeps its default, so the chart, the arrays and the limit data stay null until a caller sets
 * them.
 */
using System.Windows.Forms;
using Sigma.Model.Localization;
using Sigma.View.Skins;
using Sigma.Model.Data;
using Resco.UIElements;
using System.Drawing.Drawing2D;
using Resco.UICharts;
using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;

namespace Sigma.View.Base
{
    public class GraphInfo
    {
        public UIChart uiChart;
        public int numPlots;
        public int numPointsToDisplay;
        public int limitMaxFreq;
        public int maxNumPoints;
        public MarginType marginType;
        public float[] limitMarginData;
        public Type3dBruleManaged type3dbRuleManaged;
        public double[] xFreqPoints;
        public int[] xFreqPointsInt;
        public double[] xFreqPointsIdx;
        public GraphPlotInfo graphPlotInfo;
        public PlotDirection plotDirection;
        public bool bDrawMargin;
        public bool useFreqIdxInsteadOfData;
        public TestLimitGrade testLimitGrade;

        public static GraphInfo GetEmptyContainer()
        {
            GraphInfo tmp = new GraphInfo();
            tmp.bDrawMargin = true;
            tmp.graphPlotInfo = GraphPlotInfo.GetEmptyContainer();
            tmp.useFreqIdxInsteadOfData = false;

            return tmp;
        }
    }
}
