using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Autotest;
using Sigma.View.Skins;

namespace Sigma.View.AutoTest
{
    /// <summary>
    /// The parts the result screens show the held result with: the common header (label, limit,
    /// pass/fail) and the fiber network-limit row. Each is filled again whenever its screen shows.
    /// </summary>
    public static class AutoTestResultSections
    {
        private static UIElementPanelControl host(Control body, AbstractSkinTemplate theme, int height, int index)
        {
            UIElementPanelControl l_host = new UIElementPanelControl();
            l_host.Size = new Size(256, height);
            theme.applyUIElementControlTheme(l_host);
            body.Controls.Add(l_host);
            body.Controls.SetChildIndex(l_host, index);
            return l_host;
        }

        private static SigmaTestResult heldResult(AbstractGenericActionController c)
        {
            return c.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
        }

        public static AutoTestHeaderPanelCommon AttachHeader(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            AutoTestHeaderPanelCommon l_header = new AutoTestHeaderPanelCommon();
            l_header.InitThemes(theme);
            UIElementPanelControl l_host = host(body, theme, l_header.Size.Height, 0);
            l_host.Children.Add(l_header);
            screen.VisibleChanged += (s, e) =>
            {
                SigmaTestResult r = screen.Visible ? heldResult(c) : null;
                if (r == null) { return; }
                l_header.SetCurrentLabelText(r.autotestInfoCommonManaged.cableLabel);
                l_header.SetLimitLabel(r.autotestInfoCommonManaged.limitDbData.LimitName);
                l_header.UiImagePassFail.Image = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(r.autotestInfoCommonManaged.overallResult, theme);
            };
            return l_header;
        }

        /// <summary>
        /// The limit in use, with the loss margin left at each wavelength; a limit without a length
        /// budget shows the length as information only.
        /// </summary>
        public static UINetworkLimitTemplate AttachNetworkLimitRow(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            UINetworkLimitTemplate l_row = new UINetworkLimitTemplate();
            UIElementPanelControl l_host = host(body, theme, l_row.Size.Height, 1);
            l_host.Children.Add(l_row);
            screen.VisibleChanged += (s, e) =>
            {
                SigmaTestResult r = screen.Visible ? heldResult(c) : null;
                if (r == null || r.fxTestResultFullManaged == null) { return; }
                FxTestResultFullManaged fx = r.fxTestResultFullManaged;
                bool l_pass = true;
                string[] l_margins = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    if (i >= fx.lossDb.Length) { l_margins[i] = "-"; continue; }
                    float l_margin = fx.lossLimitDb[i] - fx.lossDb[i];
                    l_pass &= l_margin >= 0;
                    l_margins[i] = l_margin.ToString("0.00", CultureInfo.InvariantCulture);
                }
                l_row.LabelLimit = r.autotestInfoCommonManaged.limitDbData.LimitName;
                l_row.Lambda1 = l_margins[0];
                l_row.Lambda2 = l_margins[1];
                l_row.MarginResultImage = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(l_pass ? ResultType.PASS : ResultType.FAIL, theme);
                l_row.LengthResultImage = AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(ResultType.INFO, theme);
            };
            return l_row;
        }
    }
}
