/*
 * Backs a list screen of configurations from ComplexCloudController, each shown after
 * FileHelper.Decodestring. Picking one asks the user to confirm a session reset, loads the
 * configuration, reports the outcome and, on success, sets the UI to SYSTEM_IDLE. The return value
 * is true only when the user answered Yes and the load succeeded. Deleting removes each checked
 * entry's JSON file and its workflow label file. If file-based labeling was using one of them,
 * labeling switches to memory-based labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sigma.Model.Data;
using System.Windows.Forms;
using Sigma.Model.Localization;
using Sigma.View.Skins;
using Sigma.Model.Utilities;
using Sigma.Model.Mediator;
using Sigma.Model.Labeling;
using Sigma.Model.UIStateMachine;

namespace Sigma.View.Common
{
    public class ZalronexTasks : ListControlTypeAStrategy
    {
        public ZalronexTasks()
            : base(ListControlTypeEnum.ZalronexTasks)
        {
        }

        public override void FillListViewWithDataHandler()
        {
            // The names are decoded in place, so the list shows decoded names and hands them back
            // that way. The delete passes them re-encoded with Encodestring to the label manager.
            String[] lDataToPass = mAbstractGenericController.ModelMediatorFacade.ComplexCloudController.GetConfigList();
            int i = 0;
            for (i = 0; i < lDataToPass.Length; i++)
            {
                lDataToPass[i] = FileHelper.Decodestring(lDataToPass[i]);
            }
            ClearOptionSectionAndPushStringArray(lDataToPass, false);
        }

        public override bool SetFileListThenUpdateViewHandler(string data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int ReturnSelectedItemCount()
        {
            List<String> mCheckedItems = this.getCheckedItemsFromOptionSection();
            return mCheckedItems.Count;
        }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            bool lNeedsResetIfInUse = false;
            if (deleteAll)
            {
                throw new Exception("Not implemented");
            }
            else
            {
                List<String> mCheckedItems = this.getCheckedItemsFromOptionSection();

                if (mCheckedItems.Count != 0)
                {
                    String lInUse = String.Empty;

                    // The in-use label list name is trimmed and decoded the same way as the listed
                    // names, so the Contains check compares like with like.
                    if (mAbstractGenericController.ModelMediatorFacade.LabelSettingData.FetchData().IsFileBasedLabeling())
                    {
                        lInUse = StringHelper.SafeTrimmer(mAbstractGenericController.ModelMediatorFacade.LabelManagerController.FileBasedLabelList.GetName());
                        lInUse = FileHelper.Decodestring(lInUse);
                        if (mCheckedItems.Contains(lInUse))
                        {
                            lNeedsResetIfInUse = true;
                        }
                    }
                }
                // Every checked name is deleted, including the one in use; the labeling reset
                // after the refill covers that case.
                if (mCheckedItems.Count != 0)
                {
                    foreach (String d in mCheckedItems)
                    {
                        String lFileToDelete = (String)OrioleUtility.GetJsonFullPath(d,false);
                        FileHelper.DeleteUnconditional(lFileToDelete);
                        mAbstractGenericController.ModelMediatorFacade.LabelManagerController.FileBasedLabelManager.DeleteWorkflowLbtFile(FileHelper.Encodestring(d));
                    }
                }
            }

            // Refilled before any labeling reset, so the list already reflects the deleted files.
            FillListViewWithDataHandler();
            if (lNeedsResetIfInUse)
            {
                // Replaces the removed file-based labeling with memory-based labels using Max
                // 9999, Min 1 and StartingString A.
                MemoryBasedLabelListDataSettings lMemBasedData = MemoryBasedLabelListDataSettings.GetContainer();
                lMemBasedData.Max = 9999;
                lMemBasedData.Min = 1;
                lMemBasedData.StartingString = "A";

                LabelUiCommonData lUiData = LabelUiCommonData.GetContainer();
                lUiData.LabelType = LabelingTypeE.MemoryBasedLabeling;
                lUiData.memBasedData = lMemBasedData;
                mAbstractGenericController.ModelMediatorFacade.LabelUiOps.SetLabelingParameter(lUiData);
            }

            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            DialogResult response = mAbstractGenericController.SigmaMessageBox.ShowMessageBox(String.Empty,
                mAbstractGenericController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.RestartingWillResetSessionTestStates),
                MessageBoxIcon.None, MessageBoxButtons.YesNo);

            // Any answer other than Yes returns false without loading anything.
            if (response == DialogResult.Yes)
            {
                // datatrimmed is the decoded name as listed and is passed to LoadConfig unchanged.
                bool lSucess = mAbstractGenericController.ModelMediatorFacade.ComplexCloudController.LoadConfig(datatrimmed);
                if (!lSucess)
                {
                    mAbstractGenericController.SigmaMessageBox.ShowMessageBoxOk(
                        mAbstractGenericController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.FailureToLoad));
                    return false;                    
                }
                else
                {
                    mAbstractGenericController.SigmaMessageBox.ShowMessageBoxOk(
                        mAbstractGenericController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.ManualLoad));
                    // Only a successful load moves the UI to SYSTEM_IDLE; on failure the current
                    // screen stays.
                    mAbstractGenericController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.SYSTEM_IDLE, true);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Always empty; picks are handled in SelectItemFromListViewHandlerPassATrimmedString.
        /// </summary>
        protected override string protGetSelectedItem()
        {

            return String.Empty;
        }

    }
}
