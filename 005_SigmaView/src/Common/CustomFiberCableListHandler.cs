/*
 * Backs a list screen of custom fiber cable definitions held by CustomFiberCableManager. It fills
 * the list with cable names and acts on the user's checks and picks. Picking a name pushes that
 * cable into the managed test settings, sends the settings to the remote side and steps the UI
 * state machine back one state. Deleting removes the checked cables, or all of them through the
 * manager's reset, and then refills the list. If the cable currently in the test settings was
 * among the checked names, it is replaced by a generic single-mode or multimode default chosen by
 * the near device's probe type, and that default is pushed out the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sigma.Model.Data;
using System.Windows.Forms;
using Sigma.Model.Localization;
using Sigma.View.Skins;
using Sigma.Model.Utilities;
using Sigma.Model.Mediator;
using Sigma.Model.UIStateMachine;
using Sigma.View.Base;

namespace Sigma.View.Common
{
    public class CustomFiberCableListHandler : ListControlTypeAStrategy
    {
        public CustomFiberCableListHandler()
            : base(ListControlTypeEnum.CustomFiberCable)
        {
        }

        /// <summary>
        /// Names are listed in the order the manager returns CustomCables.
        /// </summary>
        public override void FillListViewWithDataHandler()
        {
            List<String> lDataList = new List<string>();
            CustomFiberCableDbData lListData = ((CustomFiberCableManager) mAbstractGenericController.ModelMediatorFacade.CustomFiberCableManager).GetDataList();
            foreach (FiberCableDbData l in lListData.CustomCables)
            {
                lDataList.Add(l.Name);
            }

            String[] lDataToPass = lDataList.ToArray();
            ClearOptionSectionAndPushStringArray(lDataToPass, false);
        }

        public override bool SetFileListThenUpdateViewHandler(string data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int ReturnSelectedItemCount()
        {
            List<String> lCheckedItem = this.getCheckedItemsFromOptionSection();
            return lCheckedItem.Count;
        }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            ConsolidatedSettings lManaged = mAbstractGenericController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            FiberCableDbData lCurFiberCable = lManaged.TestSettingsFx.fiber_cable;
            String lCurFiberCableName = lCurFiberCable.Name;
            // Only checked names are compared, so with deleteAll the current cable is reset only
            // if it was also checked.
            bool hasTheChangeChangedSelected = false;

            // Read before deleting, because refilling the list afterwards clears and rebuilds the
            // option section.
            List<String> mCheckedItems = this.getCheckedItemsFromOptionSection(); 

            foreach (String d in mCheckedItems)
            {
                if (d == lCurFiberCableName)
                {
                    hasTheChangeChangedSelected = true;
                }
            }


            if (deleteAll)
            {
                ((CustomFiberCableManager)mAbstractGenericController.ModelMediatorFacade.CustomFiberCableManager).DeleteAllDataAndResetDefaultList();
            }
            else
            {
                ((CustomFiberCableManager)mAbstractGenericController.ModelMediatorFacade.CustomFiberCableManager).DeleteElementsAndPushToFile(mCheckedItems.ToArray());
            }

            // The list is refilled after the manager has changed its data, so removed names
            // disappear from the screen.
            FillListViewWithDataHandler();


            if (hasTheChangeChangedSelected)
            {
                DualDeviceInfoManaged lDdInfo = mAbstractGenericController.ModelMediatorFacade.DalrovoFacade.Common.GetManagedDualDeviceInfo();
                // A single-mode probe gets the OS1 G652D defaults, and any other probe gets OM1 50
                // multimode; both use a refractive index of 1.4930.
                if (FiberDictionary.IsSMProbe(lDdInfo.NearDeviceInfo.probeInfo.probeType))
                {
                    lCurFiberCable.Name = "OS1";
                    lCurFiberCable.Manufacturer = "Generic SMF";
                    lCurFiberCable.CableType = FiberCableType.SM;
                    lCurFiberCable.PerformanceGrade = FiberCableGradeType.G652D;
                    lCurFiberCable.RefractiveIndex = 1.4930f;
                }
                else
                {
                    lCurFiberCable.Name = "OM1_50";
                    lCurFiberCable.Manufacturer = "Generic MMF";
                    lCurFiberCable.CableType = FiberCableType.MM50;
                    lCurFiberCable.PerformanceGrade = FiberCableGradeType.OM1;
                    lCurFiberCable.RefractiveIndex = 1.4930f;
                }

                // Same order as a pick: update the managed test settings first, then send the
                // settings to the remote side.
                mAbstractGenericController.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings(lCurFiberCable, TestSettingParameterUpdate.FiberCable);
                mAbstractGenericController.ModelMediatorFacade.PushMessageController.PushSettingsToRemote();
            }
            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            // datatrimmed is the name shown in the list and is looked up in the manager by that
            // name.
            FiberCableDbData lTmpData = ((CustomFiberCableManager)mAbstractGenericController.ModelMediatorFacade.CustomFiberCableManager).GetElementFromList(datatrimmed);

            mAbstractGenericController.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings(lTmpData, TestSettingParameterUpdate.FiberCable);
            mAbstractGenericController.ModelMediatorFacade.PushMessageController.PushSettingsToRemote();
            // Steps back one UI state so the list screen closes after a pick.
            mAbstractGenericController.ModelMediatorFacade.StateMachineController.BackPrevUIStateNumJumps(1);
            return true;
        }

        /// <summary>
        /// Always empty; selection is handled through
        /// SelectItemFromListViewHandlerPassATrimmedString.
        /// </summary>
        protected override string protGetSelectedItem()
        {

            return String.Empty;
        }

    }
}
