using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// A result screen: the result held for the screens (label, overall
    /// result, limit, time, test type), the values of the result the screen is named for (see
    /// ShowResult) and a Save button while it is not saved.
    /// </summary>
    public class ResultScreen : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelResult;
        private Button mButtonSave;
        /// <summary>
        /// The table of the screen's values, in a fixed-width font so that its columns line up.
        /// </summary>
        protected Label mLabelValues;

        public ResultScreen(LanguageKey title)
            : this(string.Empty)
        {
            SetText(uiLabelTitle, title);
        }

        public ResultScreen(string title)
            : base(title)
        {
            mLabelResult = AddLine(string.Empty);
            mLabelResult.Height = 110;
            mButtonSave = AddButton(LanguageKey.SAVE);
            mButtonSave.Click += new System.EventHandler(this.mButtonSave_Click);
            // The autotest menu leads on to the unit type's other result screens (charts, locator,
            // network limit); nothing else opens it.
            AddStateButton(LanguageKey.RESULTS_MENU, UIStates.AutoTestMenu);
            mLabelValues = AddLine(string.Empty);
            mLabelValues.Font = new Font(FontFamily.GenericMonospace, 8f);
            mLabelValues.AutoSize = true;
            mLabelValues.MaximumSize = new Size(250, 0);
            uiPanelBody.Controls.SetChildIndex(mLabelValues, uiPanelBody.Controls.GetChildIndex(mLabelResult) + 1);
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
                mLabelResult.Text = GetString(LanguageKey.NO_RESULT);
                mLabelValues.Text = string.Empty;
                mButtonSave.Visible = false;
                return;
            }
            AutotestInfoCommonManaged i = r.autotestInfoCommonManaged;
            mLabelResult.Text = GetString(LanguageKey.LABEL) + ": " + i.cableLabel + "\n" + GetString(LanguageKey.RESULT) + ": " + ResultText(i.overallResult)
                + "\n" + GetString(LanguageKey.LIMIT) + ": " + i.limitDbData.LimitName + "\n" + GetString(LanguageKey.TIME) + ": " + i.timeStamp.ToString("yyyy-MM-dd HH:mm") + "\n" + GetString(LanguageKey.TEST) + ": "
                + GetString(TestTypeKey(r.testType));
            mButtonSave.Visible = !mAbstractActionController.AutoTestOps.AutoTestOpsStatus.ResultSaved;
            mLabelValues.Text = ShowResult(r);
        }

        /// <summary>
        /// The name of a test type as the screens show it.
        /// </summary>
        private static LanguageKey TestTypeKey(TestType type)
        {
            switch (type)
            {
                case TestType.LBT: return LanguageKey.COPPER_AUTOTEST;
                case TestType.MTP: return LanguageKey.MPO_AUTOTEST;
                case TestType.PM: return LanguageKey.POWER_METER;
                case TestType.IP: return LanguageKey.INSPECTION_PROBE;
                default: return LanguageKey.FIBER_AUTOTEST;
            }
        }

        /// <summary>
        /// The values of the result this screen shows, as lines of text; empty for the common
        /// part alone.
        /// </summary>
        protected virtual string ShowResult(SigmaTestResult r)
        {
            return string.Empty;
        }

        /// <summary>
        /// A length in the unit set in the system settings.
        /// </summary>
        protected internal static string FormatLength(float meters)
        {
            if (float.IsInfinity(meters) || float.IsNaN(meters)) { return "-"; }
            if (mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().LengthMetricUnit == LengthUnit.Feet)
            {
                return ConversionUtility.ConvertMeterToFeet(meters).ToString("0.0", CultureInfo.InvariantCulture) + " ft";
            }
            return meters.ToString("0.0", CultureInfo.InvariantCulture) + " m";
        }

        /// <summary>
        /// A value with two decimals; an open circuit or a reading not taken shows as Open.
        /// </summary>
        protected static string FormatValue(float value)
        {
            if (float.IsInfinity(value) || float.IsNaN(value)) { return GetString(LanguageKey.OPEN); }
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        protected static string PassFail(bool pass)
        {
            return GetString(pass ? LanguageKey.PASS : LanguageKey.FAIL);
        }

        /// <summary>
        /// A test's overall result in the language chosen; a marginal one keeps its star.
        /// </summary>
        protected static string ResultText(ResultType r)
        {
            if (r > ResultType.PASS_STAR) { return GlobalDictionaries.DataMenuDisplayStringFromResultType(r); }
            return PassFail(r == ResultType.PASS || r == ResultType.PASS_STAR) + (r >= ResultType.FAIL_STAR ? "*" : string.Empty);
        }

        /// <summary>
        /// The pair names of the copper results, and of the pair combinations in the order the
        /// unit gives them.
        /// </summary>
        protected internal static readonly string[] PAIR_NAMES = { "12", "36", "45", "78" };
        protected static readonly string[] PAIR_COMBINATION_NAMES = { "12-36", "12-45", "12-78", "36-45", "36-78", "45-78" };
    }
}
