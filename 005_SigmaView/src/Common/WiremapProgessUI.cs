using System;
using System.Drawing;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// Wiremap screen: the wiremap of the held copper result, pin by pin.
    /// </summary>
    public class WiremapProgessUI : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label uiLabelWiremap;

        public WiremapProgessUI()
            : base(LanguageKey.WIREMAP)
        {
            uiLabelWiremap = AddLine(string.Empty);
            uiLabelWiremap.Font = new Font(FontFamily.GenericMonospace, 8f);
            uiLabelWiremap.AutoSize = true;
        }

        public void SetupBeforeShow()
        {
            SigmaTestResult r = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            uiLabelWiremap.Text = (r == null || r.cuTestResultFullManaged == null) ? "No wiremap" : Sigma.View.Autotest.AutotestWiremap.WiremapLines(r.cuTestResultFullManaged);
        }
    }
}
