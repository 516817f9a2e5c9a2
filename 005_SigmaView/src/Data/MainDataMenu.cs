using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Data
{
    /// <summary>
    /// Data screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class MainDataMenu : PlainScreen, IViewAutoRefreshValueDisplay
    {
        public MainDataMenu()
            : base("Data")
        {
            AddButton("Results").Click += new System.EventHandler(this.uiButtonResults_Click);
            AddStateButton("Sites", UIStates.SiteOpList_Sub);
            AddStateButton("Results to USB", UIStates.GetData_SendResultToUsb);
            AddStateButton("Results to Network", UIStates.GetData_SendResultToNetwork);
            AddStateButton("Results to Cloud", UIStates.GetData_SendResultToHttpNetwork);
            AddStateButton("Label Lists", UIStates.CopyLbtScreenCopy);
            AddStateButton("Copy Label Lists", UIStates.CopyLbtScreen_Sub);
            AddStateButton("Label Lists to Network", UIStates.GetData_CopyLbtToNetwork);
            AddStateButton("Label Lists to Cloud", UIStates.GetData_CopyLbtToHttpNetwork);
            AddStateButton("Custom Limits", UIStates.CustomLimitScreenCopy);
            AddStateButton("Copy Custom Limits", UIStates.CopyLimitScreen_Sub);
            AddStateButton("Licenses", UIStates.DeleteLicScreenCopy);
            AddStateButton("Copy Licenses", UIStates.CopyLicScreen_Sub);
            AddStateButton("Workflow", UIStates.GetData_ZalronexTasks);
            if (IsLocal())
            {
                AddStateButton("New Site", UIStates.Add_New_Copy_SubSite);
                AddStateButton("Edit Site", UIStates.Data_SubEditPick);
            }
        }

        private void uiButtonResults_Click(object sender, EventArgs e)
        {
            mAbstractActionController.DataViewList.ForceReloadOfList();
            mIStateMachineController.SetCurrentState(UIStates.DataMenuSub1);
        }

        public void AutoRefreshDisplay()
        {
        }
    }
}
