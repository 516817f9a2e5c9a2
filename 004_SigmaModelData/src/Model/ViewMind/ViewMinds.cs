using System;
using System.Drawing;
using Sigma.Model.Data;

namespace Sigma.Model.ViewMind
{
    /// <summary>
    /// The EULA is shown at first start, until it is accepted (ShowEula in the system settings).
    /// </summary>
    public class EulaViewMind
    {
        private readonly ManagedSetting<SystemSettingsData> mSystemSetting;

        public EulaViewMind(ManagedSetting<SystemSettingsData> systemSetting)
        {
            mSystemSetting = systemSetting;
        }

        public bool IsShowEula()
        {
            return mSystemSetting.FetchData().ShowEula;
        }

        public void ClearEulaFlag()
        {
            SystemSettingsData l_data = mSystemSetting.FetchData();
            l_data.ShowEula = false;
            mSystemSetting.PushDataToMemoryAndFile(l_data);
        }
    }

    /// <summary>
    /// The curve colours of the copper charts, from the theme, and what the charts draw: the
    /// measurement (insertion loss, NEXT or PSNEXT), its limit line, and the frequency axis by
    /// frequency or by measurement point.
    /// </summary>
    public class GraphViewMind
    {
        public Color[] PlotColors { get; private set; }
        public MarginType ChartMarginType { get; set; }
        public bool ChartDrawLimit { get; set; }
        public bool ChartByPointIndex { get; set; }

        public GraphViewMind()
        {
            PlotColors = new Color[0];
            ChartMarginType = MarginType.InsertionLoss;
            ChartDrawLimit = true;
        }

        public void SetPlotColorArray(Color[] colors)
        {
            PlotColors = colors ?? new Color[0];
        }
    }

    /// <summary>
    /// The fault locator: the distance of the strongest reflection of a copper result.
    /// </summary>
    public class LocatorViewMind
    {
        public float[] PeakDistanceMeters { get; private set; }

        public LocatorViewMind()
        {
            PeakDistanceMeters = new float[4];
        }

        /// <summary>
        /// A pair reflects where it ends: at its length, or where it is open.
        /// </summary>
        public void LocatorPeakFromData(SigmaTestResult result)
        {
            float[] l_len = result.cuTestResultFullManaged.pairLengthMeters;
            PeakDistanceMeters = (float[])l_len.Clone();
        }
    }

    /// <summary>
    /// The test type the test screens show.
    /// </summary>
    public class TestViewMind
    {
        public TestType TestType { get; set; }
    }

    /// <summary>
    /// The test type the next autotest runs, as the test screens set it.
    /// </summary>
    public class TestMind
    {
        private readonly TestViewMind mTestViewMind;

        public TestMind(TestViewMind testViewMind)
        {
            mTestViewMind = testViewMind;
        }

        public TestType getCurrentTestType()
        {
            return mTestViewMind.TestType;
        }
    }
}
