/*
 * Exposes UiGraphUtility through ILocatorGraphUtility for the chart given at construction. The
 * constructor loads the invisible X-axis series at once, so ClearGraph has an index to keep.
 * LoadGraph draws into the chart named in the GraphInfo and then sets the X axis range to
 * automatic.
 */
using Sigma.Model.Data;
using Sigma.Model.ViewMind;
using Resco.UICharts;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    public class UiGraphUtilityLocator : ILocatorGraphUtility
    {
        UiGraphUtility uigraphutil = new UiGraphUtility();
        Resco.UICharts.UIChart mUIChart;

        public UiGraphUtilityLocator(Resco.UICharts.UIChart uichart)
        {
            mUIChart = uichart;
            ClearAndLoadNumericXAxisArgumentToGraph();
        }

        public void ClearGraph()
        {
            uigraphutil.ClearGraph(mUIChart);
        }
        public void ClearAndLoadNumericXAxisArgumentToGraph()
        {
            uigraphutil.ClearAndLoadNumericXAxisArgumentToGraph(mUIChart);
        }

        public void LoadGraph(GraphInfo g)
        {
       		// The shared UiGraphUtility records xAxisIndex from g.uiChart here, and later
       		// ClearGraph calls on mUIChart use that same index.
       		uigraphutil.ClearAndLoadGraphData(g);
            Resco.UICharts.UIChart uiChart = g.uiChart;
            ArrayHelper.GetMax(g.xFreqPoints, g.xFreqPoints.Length);
            int numPointsToDisplay = g.numPointsToDisplay;

            // The axis range is set to Auto after all series are added, so the chart sizes the X
            // axis from the loaded values.
            uiChart.AxisX.RangeMode = RangeMode.Auto;
     
        }
    }
}
