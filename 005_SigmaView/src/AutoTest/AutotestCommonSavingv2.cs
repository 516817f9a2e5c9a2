using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Common;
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
        /// Writes the held results to the database under the current label with the operator and
        /// site picked, then marks them saved and moves the labeling on to the next label.
        /// </summary>
        public void PerformSaveResult()
        {
            SigmaTestResult result = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            if (result == null) { return; }
            result.autotestInfoCommonManaged.operatorName = new OperatorListHandler().CurrentEntry;
            result.autotestInfoCommonManaged.siteName = new SiteListHandler().CurrentEntry;
            mAbstractActionController.ModelMediatorFacade.Db.SaveTestResult(result);
            mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate();
            mAbstractActionController.StrategyChanger.AutoRefreshAll();
            mAbstractActionController.AutoTestOps.AutoTestOpsStatus.ResultSaved = true;
            advanceLabel(result);
            SetupBeforeShow(mCurrentOrigin);
        }

        /// <summary>
        /// A result saved under the current label moves the labeling on: memory-based labels count
        /// on (back to Min past Max); in a label list the saved label is marked with its result and
        /// the next untested label after it becomes the current one. A reference keeps the label.
        /// </summary>
        private void advanceLabel(SigmaTestResult result)
        {
            ModelMediatorFacade model = mAbstractActionController.ModelMediatorFacade;
            if (DbUtilities.TrimCableLabel(result.autotestInfoCommonManaged.cableLabel) != model.LabelManagerController.GetCurrentTrimmedLabel()) { return; }
            LabelSettingsData labels = model.LabelSettingData.FetchData();
            if (labels.labelingType == LabelingTypeE.MemoryBasedLabeling)
            {
                MemoryBasedLabelListDataSettings mem = labels.memBasedData;
                mem.Current = mem.Current >= mem.Max ? mem.Min : mem.Current + 1;
                model.LabelSettingData.PushDataToMemoryAndFile(labels);
            }
            else if (labels.IsFileBasedLabeling())
            {
                AutotestInfoCommonManaged info = result.autotestInfoCommonManaged;
                model.LabelManagerController.FileBasedLabelList.UpdateStatus(info.cableLabel, lbtFlagOf(info.overallResult), info.testLimitGrade, result.testType);
                FileBasedLabelListDoneData done = model.LabelManagerController.GetFilebasedListDoneData();
                for (int i = done.CurrentIndex + 1; i < done.LabelNameList.Count; i++)
                {
                    if ((done.AttribFlag[i] & LbtAttribFlagE.UNTESTED) == LbtAttribFlagE.UNTESTED)
                    {
                        done.CurrentIndex = i;
                        break;
                    }
                }
                mAbstractActionController.DataViewList.ForceReloadOfList();
            }
        }

        /// <summary>
        /// The label-list status of an overall result (a starred result is shown as its borrowed flag).
        /// </summary>
        private static LbtAttribFlagE lbtFlagOf(ResultType r)
        {
            switch (r)
            {
                case ResultType.PASS: return LbtAttribFlagE.PASS;
                case ResultType.FAIL_STAR: return LbtAttribFlagE.LOCAL_BORROW_PASS_FLAG;
                case ResultType.PASS_STAR: return LbtAttribFlagE.LOCAL_BORROW_FAIL_FLAG;
                case ResultType.INFO: return LbtAttribFlagE.TEST_INFORMATION_ONLY;
                default: return LbtAttribFlagE.FAIL;
            }
        }
    }
}
