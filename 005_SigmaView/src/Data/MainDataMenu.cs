/*
 * Builds the data screen's buttons once, in the constructor, through the PlainScreen helpers. Most
 * buttons switch the state machine straight to a state. The results button first makes the data
 * view list reload and then changes state. The new-site and edit-site buttons are added only when
 * IsLocal() holds at construction, so the set of buttons stays fixed for the life of the screen.
 * AutoRefreshDisplay has nothing to update.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Data
{
    /// <summary>
    /// Data screen: buttons to the saved results and sites, and to the screens that copy, send or
    /// delete results, label lists, custom limits and licences.
    /// </summary>
    public class MainDataMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public MainDataMenu()
            : base(LanguageKey.DATA)
        {
            // Results is a plain button, not a state button, so that its click can force the list
            // reload before the state change.
            AddButton(LanguageKey.RESULTS).Click += new System.EventHandler(this.uiButtonResults_Click);
            AddStateButton(LanguageKey.HATV_List_Title_Site, UIStates.SiteOpList_Sub);
            AddStateButton(LanguageKey.RESULTS_TO_USB, UIStates.GetData_SendResultToUsb);
            AddStateButton(LanguageKey.RESULTS_TO_NETWORK, UIStates.GetData_SendResultToNetwork);
            AddStateButton(LanguageKey.RESULTS_TO_CLOUD, UIStates.GetData_SendResultToHttpNetwork);
            AddStateButton(LanguageKey.LABEL_LISTS, UIStates.CopyLbtScreenCopy);
            AddStateButton(LanguageKey.COPY_LABEL_LISTS, UIStates.CopyLbtScreen_Sub);
            AddStateButton(LanguageKey.LABEL_LISTS_TO_NETWORK, UIStates.GetData_CopyLbtToNetwork);
            AddStateButton(LanguageKey.LABEL_LISTS_TO_CLOUD, UIStates.GetData_CopyLbtToHttpNetwork);
            AddStateButton(LanguageKey.CUSTOM_LIMITS, UIStates.CustomLimitScreenCopy);
            AddStateButton(LanguageKey.COPY_CUSTOM_LIMITS, UIStates.CopyLimitScreen_Sub);
            AddStateButton(LanguageKey.LICENSES, UIStates.DeleteLicScreenCopy);
            AddStateButton(LanguageKey.COPY_LICENSES, UIStates.CopyLicScreen_Sub);
            AddStateButton(LanguageKey.WORKFLOW, UIStates.GetData_ZalronexTasks);
            // IsLocal() is checked only once, here; if it changes later, these two buttons are not
            // added or removed.
            if (IsLocal())
            {
                AddStateButton(LanguageKey.NEW_SITE, UIStates.Add_New_Copy_SubSite);
                AddStateButton(LanguageKey.EDIT_SITE, UIStates.Data_SubEditPick);
            }
        }

        private void uiButtonResults_Click(object sender, EventArgs e)
        {
            // The reload runs before the state switch, so the list is rebuilt before the results
            // screen becomes current.
            mAbstractActionController.DataViewList.ForceReloadOfList();
            mIStateMachineController.SetCurrentState(UIStates.DataMenuSub1);
        }

        /// <summary>
        /// Empty because the screen shows only fixed buttons, so an auto-refresh call finds nothing
        /// to update.
        /// </summary>
        public void AutoRefreshDisplay()
        {
        }
    }
}
