/*
 * Backs a list screen of license files that LicensingOps reports in the
 * \\ResidentFlash3\\Features\\ folder. Deleting removes each checked file by joining that folder
 * and the listed name, then refills the list. Picking a file shows the details text LicensingOps
 * returns for it in an OK message box, unless that text is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sigma.Model.Data;
using System.Windows.Forms;
using Sigma.Model.Localization;
using Sigma.View.Skins;
using Sigma.Model.Utilities;

namespace Sigma.View.Common
{
    public class DeleteLicenses : ListControlTypeAStrategy
    {
        public DeleteLicenses()
            : base(ListControlTypeEnum.DeleteLic)
        {
        }

        public override void FillListViewWithDataHandler()
        {

            // Delete joins each listed name to this same folder, so the path here and in the
            // delete must match.
            List<string> lFileinfo = mAbstractGenericController.ModelMediatorFacade.LicensingOps.GetValidLicfiles("\\ResidentFlash3\\Features\\");
            string[] lFileDataToPass = lFileinfo.ToArray();
            ClearOptionSectionAndPushStringArray(lFileDataToPass, false);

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
            if (deleteAll)
            {

                throw new Exception("Not implemented");
            }
            else
            {
                List<String> mCheckedItems = this.getCheckedItemsFromOptionSection();
                // With nothing checked, no file is touched and the list is not refilled.
                if (mCheckedItems.Count != 0)
                {
                    for (int i = 0; i < mCheckedItems.Count; i++)
                    {
                        FileHelper.DeleteUnconditional((String)("\\ResidentFlash3\\Features\\" + mCheckedItems[i]));
                    }

                    this.FillListViewWithDataHandler();
                }
            }
            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            string warning = mAbstractGenericController.ModelMediatorFacade.LicensingOps.GetLicFileDetails(datatrimmed, "\\ResidentFlash3\\Features\\");
            // An empty details string shows nothing; the pick still returns true.
            if (warning != "")
            { mAbstractGenericController.SigmaMessageBox.ShowMessageBoxOk(warning); }

            return true;

        }

        protected override string protGetSelectedItem()
        {

            return String.Empty;
        }

    }
}
