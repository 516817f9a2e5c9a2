using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Autotest;
using Sigma.View.Base;
using Sigma.View.Skins;

namespace Sigma.View.AutoTest
{
    /// <summary>
    /// The parts the result screens show the held result with: the common header (label, limit,
    /// pass/fail), the fiber network-limit row and the copper locator chart. Each is filled again
    /// whenever its screen shows.
    /// </summary>
    public static class AutoTestResultSections
    {
        /// <summary>
        /// A host for a section, placed at index among the screen's body.
        /// </summary>
        public static UIElementPanelControl host(Control body, AbstractSkinTemplate theme, int height, int index)
        {
            UIElementPanelControl l_host = new UIElementPanelControl();
            l_host.Size = new Size(250, height);
            theme.applyUIElementControlTheme(l_host);
            body.Controls.Add(l_host);
            body.Controls.SetChildIndex(l_host, index);
            return l_host;
        }

        private static SigmaTestResult heldResult(AbstractGenericActionController c)
        {
            return c.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
        }

        /// <summary>
        /// A section of one screen: shown at index among the screen's body and filled from the
        /// held result each time the screen shows.
        /// </summary>
        private abstract class Section
        {
            private readonly Control mScreen;
            protected readonly AbstractGenericActionController mController;
            protected readonly AbstractSkinTemplate mTheme;

            protected Section(Control screen, AbstractGenericActionController c, AbstractSkinTemplate theme)
            {
                mScreen = screen;
                mController = c;
                mTheme = theme;
                screen.VisibleChanged += new System.EventHandler(this.screen_VisibleChanged);
            }

            protected void Attach(Control body, UIElement element, int height, int index)
            {
                host(body, mTheme, height, index).Children.Add(element);
            }

            private void screen_VisibleChanged(object sender, EventArgs e)
            {
                if (!mScreen.Visible) { return; }
                Fill(heldResult(mController));
            }

            protected abstract void Fill(SigmaTestResult r);
        }

        public static AutoTestHeaderPanelCommon AttachHeader(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            return new HeaderSection(screen, body, c, theme).mHeader;
        }

        /// <summary>
        /// The header of one screen, filled from the held result when the screen shows.
        /// </summary>
        private class HeaderSection : Section
        {
            public readonly AutoTestHeaderPanelCommon mHeader = new AutoTestHeaderPanelCommon();

            public HeaderSection(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
                : base(screen, c, theme)
            {
                mHeader.InitThemes(theme);
                // The limit name ends before the body's scroll bar, so it wraps instead of being cut.
                mHeader.UiLabelLimit.Layout.Width = 240 - mHeader.UiLabelLimit.Layout.Left;
                Attach(body, mHeader, mHeader.Size.Height, 0);
            }

            protected override void Fill(SigmaTestResult r)
            {
                // Without a result the header is blank rather than showing its designer texts.
                mHeader.SetCurrentLabelText(r == null ? string.Empty : r.autotestInfoCommonManaged.cableLabel);
                mHeader.SetLimitLabel(r == null ? string.Empty : r.autotestInfoCommonManaged.limitDbData.LimitName);
                if (r == null) { return; }
                mHeader.UiImagePassFail.Image = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(r.autotestInfoCommonManaged.overallResult, mTheme);
            }
        }

        /// <summary>
        /// The limit in use, with the loss margin left at each wavelength; a limit without a length
        /// budget shows the length as information only.
        /// </summary>
        public static UINetworkLimitTemplate AttachNetworkLimitRow(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            return new NetworkLimitSection(screen, body, c, theme).mRow;
        }

        /// <summary>
        /// The network-limit row of one screen, filled from the held fiber result when the screen
        /// shows.
        /// </summary>
        private class NetworkLimitSection : Section
        {
            public readonly UINetworkLimitTemplate mRow = new UINetworkLimitTemplate();

            public NetworkLimitSection(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
                : base(screen, c, theme)
            {
                Attach(body, mRow, mRow.Size.Height, 1);
            }

            protected override void Fill(SigmaTestResult r)
            {
                if (r == null || r.fxTestResultFullManaged == null) { return; }
                FxTestResultFullManaged fx = r.fxTestResultFullManaged;
                bool l_pass = true;
                string[] l_margins = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    if (i >= fx.lossDb.Length) { l_margins[i] = "-"; continue; }
                    float l_margin = fx.lossLimitDb[i] - fx.lossDb[i];
                    l_pass &= l_margin >= 0;
                    l_margins[i] = fx.wavelengthNm[i] + " nm\n" + l_margin.ToString("0.00", CultureInfo.InvariantCulture);
                }
                mRow.LabelLimit = r.autotestInfoCommonManaged.limitDbData.LimitName;
                mRow.Lambda1 = l_margins[0];
                mRow.Lambda2 = l_margins[1];
                mRow.MarginResultImage = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(l_pass ? ResultType.PASS : ResultType.FAIL, mTheme);
                mRow.LengthResultImage = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(ResultType.INFO, mTheme);
            }
        }

        private const int LOCATOR_POINTS = 101;

        /// <summary>
        /// The reflection of each pair at the distance the locator finds it, in the system
        /// settings' length unit, over the result's length limit (or the longest pair, where it
        /// is longer).
        /// </summary>
        public static ILocatorGraphUtility AttachLocatorChart(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            return new LocatorSection(screen, body, c, theme).mLocator;
        }

        /// <summary>
        /// The locator chart of one screen, drawn from the held copper result when the screen
        /// shows.
        /// </summary>
        private class LocatorSection : Section
        {
            private readonly Resco.UICharts.UIChart mChart = new Resco.UICharts.UIChart();
            public readonly ILocatorGraphUtility mLocator;

            public LocatorSection(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
                : base(screen, c, theme)
            {
                mChart.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 250, 160);
                Attach(body, mChart, 160, 1);
                mLocator = new UiGraphUtilityLocator(mChart);
            }

            protected override void Fill(SigmaTestResult r)
            {
                if (r == null || r.cuTestResultFullManaged == null) { return; }
                mController.ModelMediatorFacade.LocatorViewMind.LocatorPeakFromData(r);
                float[] l_peaks = mController.ModelMediatorFacade.LocatorViewMind.PeakDistanceMeters;
                float l_max = Math.Max(1f, r.cuTestResultFullManaged.lengthLimitMeters);
                foreach (float l_p in l_peaks) { l_max = Math.Max(l_max, l_p); }
                GraphInfo g = GraphInfo.GetEmptyContainer();
                g.uiChart = mChart;
                g.bDrawMargin = false;
                g.numPlots = l_peaks.Length;
                g.numPointsToDisplay = LOCATOR_POINTS;
                g.maxNumPoints = LOCATOR_POINTS;
                g.xFreqPoints = new double[LOCATOR_POINTS];
                double l_span = mController.ModelMediatorFacade.ManagedSystemSetting.FetchData().LengthMetricUnit == LengthUnit.Feet ? ConversionUtility.ConvertMeterToFeet(l_max) : l_max;
                for (int i = 0; i < LOCATOR_POINTS; i++) { g.xFreqPoints[i] = l_span * i / (LOCATOR_POINTS - 1); }
                Color[] l_colors = mController.ModelMediatorFacade.GraphViewMind.PlotColors;
                for (int p = 0; p < l_peaks.Length; p++)
                {
                    float[] l_trace = new float[LOCATOR_POINTS];
                    if (l_peaks[p] > 0) { l_trace[(int)Math.Round(l_peaks[p] / l_max * (LOCATOR_POINTS - 1))] = 100f; }
                    g.graphPlotInfo.arrayOfFloat.Add(l_trace);
                    g.graphPlotInfo.color.Add(l_colors.Length > p ? l_colors[p] : mTheme.getTextColor());
                }
                mLocator.ClearGraph();
                mLocator.LoadGraph(g);
            }
        }
    }
}
