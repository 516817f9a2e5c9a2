/*
 * Each time the screen is set up before showing, it runs an autotest with the managed test
 * settings and shows the copper part of the result as wiremap text lines. A result with no copper
 * part leaves the text empty.
 */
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
    /// Wiremap tool: the unit measures the cable in the fixture and shows its wiremap, pin by pin.
    /// </summary>
    public class WiremapProgessUI : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label uiLabelWiremap;

        public WiremapProgessUI()
            : base(LanguageKey.WIREMAP)
        {
            uiLabelWiremap = AddLine(string.Empty);
            // A monospaced font keeps the characters of each line in fixed columns, and AutoSize
            // lets the label grow past AddLine's fixed 250 by 20 size.
            uiLabelWiremap.Font = new Font(FontFamily.GenericMonospace, 8f);
            uiLabelWiremap.AutoSize = true;
        }

        public void SetupBeforeShow()
        {
            // The call returns the result itself, so the text is set only once the test has
            // finished.
            SigmaTestResult r = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.RunAutotest(mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData(), string.Empty);
            uiLabelWiremap.Text = r.cuTestResultFullManaged == null ? string.Empty : Sigma.View.Autotest.AutotestWiremap.WiremapLines(r.cuTestResultFullManaged);
        }
    }
}
