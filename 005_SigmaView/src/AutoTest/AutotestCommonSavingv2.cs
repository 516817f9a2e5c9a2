using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Skins;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Saving of the current test result, shared by the result screens: each screen subscribes its
    /// save elements once, says which screen is showing (SetupBeforeShow), and saves through it.
    /// </summary>
    public interface IAutotestCommonSaving
    {
        void SetParentForm(Form f);
        void Subscribe(AutotestSaveDataUi ui);
        void SetupBeforeShow(SaveFromE origin);
        void PerformSaveResult();
    }

    public class AutotestCommonSavingv2 : IAutotestCommonSaving
    {
        private static AutotestCommonSavingv2 sInstance;

        private AbstractSkinTemplate mTheme;
        private AbstractGenericActionController mAbstractActionController;
        private Form mParentForm;
        private readonly Dictionary<SaveFromE, AutotestSaveDataUi> mSubscribers = new Dictionary<SaveFromE, AutotestSaveDataUi>();
        private SaveFromE mCurrentOrigin;

        public static AutotestCommonSavingv2 GetInstance()
        {
            if (sInstance == null) { sInstance = new AutotestCommonSavingv2(); }
            return sInstance;
        }

        public void SetAbstractSkinTemplate(AbstractSkinTemplate t) { mTheme = t; }

        public void SetAbstractActionController(AbstractGenericActionController a) { mAbstractActionController = a; }

        public void SetParentForm(Form f) { mParentForm = f; }

        public void Subscribe(AutotestSaveDataUi ui)
        {
            mSubscribers[ui.Origin] = ui;
        }

        /// <summary>
        /// The save button of the showing screen is enabled while its result is not saved yet.
        /// </summary>
        public void SetupBeforeShow(SaveFromE origin)
        {
            mCurrentOrigin = origin;
            AutotestSaveDataUi ui;
            if (mSubscribers.TryGetValue(origin, out ui) && ui.UiButtonSave != null)
            {
                ui.UiButtonSave.Enabled = !mAbstractActionController.AutoTestOps.AutoTestOpsStatus.ResultSaved;
            }
        }

        /// <summary>
        /// Writes the held results to the database under the current label, then marks them saved.
        /// </summary>
        public void PerformSaveResult()
        {
            SigmaTestResult result = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            if (result == null) { return; }
            mAbstractActionController.ModelMediatorFacade.Db.SaveTestResult(result);
            mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate();
            mAbstractActionController.StrategyChanger.AutoRefreshAll();
            mAbstractActionController.AutoTestOps.AutoTestOpsStatus.ResultSaved = true;
            SetupBeforeShow(mCurrentOrigin);
        }
    }
}
