using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// A result screen in its plainest form: the result held for the screens (label, overall
    /// result, limit, time, test type) and a Save button while it is not saved.
    /// </summary>
    public class ResultScreen : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelResult;
        private Button mButtonSave;

        public ResultScreen(string title)
            : base(title)
        {
            mLabelResult = AddLine(string.Empty);
            mLabelResult.Height = 110;
            mButtonSave = AddButton("Save");
            mButtonSave.Click += new System.EventHandler(this.mButtonSave_Click);
            // The autotest menu leads on to the unit type's other result screens (charts, locator,
            // network limit); nothing else opens it.
            AddStateButton("Results Menu", UIStates.AutoTestMenu);
            Sigma.View.AutoTest.AutoTestResultSections.AttachHeader(this, uiPanelBody, mAbstractActionController, ThemeManager);
        }

        private void mButtonSave_Click(object sender, System.EventArgs e)
        {
            mAbstractActionController.AutotestCommonSaving.PerformSaveResult();
            SetupBeforeShow();
        }

        public void SetupBeforeShow()
        {
            SigmaTestResult r = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            if (r == null)
            {
                mLabelResult.Text = "No result";
                mButtonSave.Visible = false;
                return;
            }
            AutotestInfoCommonManaged i = r.autotestInfoCommonManaged;
            mLabelResult.Text = "Label: " + i.cableLabel + "\nResult: " + GlobalDictionaries.DataMenuDisplayStringFromResultType(i.overallResult)
                + "\nLimit: " + i.limitDbData.LimitName + "\nTime: " + i.timeStamp.ToString("yyyy-MM-dd HH:mm") + "\nTest: " + r.testType;
            mButtonSave.Visible = !mAbstractActionController.AutoTestOps.AutoTestOpsStatus.ResultSaved;
        }
    }
}
