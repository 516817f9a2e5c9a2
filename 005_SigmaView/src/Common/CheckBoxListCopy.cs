using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.Model.DataStorage;
using Sigma.Model.Interfaces;
using Sigma.Model.Utilities;

namespace Sigma.View.Common
{
    /// <summary>
    /// The copies the USB menu leads to: the files of one kind on the USB stick (or the saved
    /// results) are listed with check boxes, and Copy copies the checked ones: label lists and
    /// custom limits onto the unit, licences into the unit's features folder (only licences that
    /// pass the licence check), the saved results onto the stick.
    /// </summary>
    public partial class CheckBoxList : IViewCommonSetupBeforeShow
    {
        public const string CUSTOM_LIMIT_FOLDER = SettingsFiles.SIGMA_FOLDER + @"CustomLimits\";

        private CheckedListBox uiCheckedListBox;
        /// <summary>
        /// The reasons of the licences refused by the copy under way, shown with its count.
        /// </summary>
        private string mRefusals = string.Empty;

        public void SetupBeforeShow()
        {
            uiPanelBody.Controls.Clear();
            uiCheckedListBox = new CheckedListBox();
            uiCheckedListBox.Size = new System.Drawing.Size(250, 300);
            uiCheckedListBox.CheckOnClick = true;
            uiPanelBody.Controls.Add(uiCheckedListBox);
            foreach (string name in SourceNames())
            {
                uiCheckedListBox.Items.Add(name);
            }
            AddButton(LanguageKey.COPY).Click += new System.EventHandler(this.uiButtonCopy_Click);
        }

        private void uiButtonCopy_Click(object sender, EventArgs e)
        {
            CopyChecked();
        }

        private string SourceFolder()
        {
            switch (mCheckBoxListOp)
            {
                case CheckBoxListOpE.LbtCopy: return UsbStorage.LBT_FOLDER;
                case CheckBoxListOpE.CustomLimitCopy: return UsbStorage.CUSTOM_LIMIT_FOLDER;
                case CheckBoxListOpE.CopyLicense: return UsbStorage.LICENSE_FOLDER;
            }
            return null;
        }

        private List<string> SourceNames()
        {
            if (mCheckBoxListOp == CheckBoxListOpE.SiteResultsToUsbCopy)
            {
                return new List<string> { GetString(LanguageKey.ALL_RESULTS) };
            }
            string folder = SourceFolder();
            if (folder == null)
            {
                return new List<string>();
            }
            return FileHelper.GetFileList(folder, "*", false, false) ?? new List<string>();
        }

        /// <summary>
        /// Copies the checked items and tells how many were copied.
        /// </summary>
        public int CopyChecked()
        {
            int copied = 0;
            foreach (object item in uiCheckedListBox.CheckedItems)
            {
                if (CopyOne((string)item))
                {
                    copied++;
                }
            }
            mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mRefusals + string.Format(GetString(LanguageKey.N_COPIED), copied));
            mRefusals = string.Empty;
            return copied;
        }

        private bool CopyOne(string name)
        {
            switch (mCheckBoxListOp)
            {
                case CheckBoxListOpE.LbtCopy:
                    CopyFile(UsbStorage.LBT_FOLDER + name, SettingsFiles.LABEL_LIST_FOLDER + name);
                    return true;
                case CheckBoxListOpE.CustomLimitCopy:
                    CopyFile(UsbStorage.CUSTOM_LIMIT_FOLDER + name, CUSTOM_LIMIT_FOLDER + name);
                    AddToList("CustomLimits", Path.GetFileNameWithoutExtension(name));
                    return true;
                case CheckBoxListOpE.CopyLicense:
                    // Activation keeps the licence check: a licence that does not pass it is
                    // refused and not copied; its reason is shown with the count.
                    if (!mAbstractActionController.ModelMediatorFacade.LicensingOps.GetValidLicfiles(UsbStorage.LICENSE_FOLDER).Contains(name))
                    {
                        mRefusals += name + ": " +
                            mAbstractActionController.ModelMediatorFacade.LicensingOps.GetLicFileDetails(name, UsbStorage.LICENSE_FOLDER) + "\n";
                        return false;
                    }
                    CopyFile(UsbStorage.LICENSE_FOLDER + name, SettingsFiles.FEATURES_FOLDER + name);
                    return true;
                case CheckBoxListOpE.SiteResultsToUsbCopy:
                    if (!File.Exists(TestResultDatabase.DB_FILE))
                    {
                        return false;
                    }
                    CopyFile(TestResultDatabase.DB_FILE, UsbStorage.RESULTS_FOLDER + Path.GetFileName(TestResultDatabase.DB_FILE));
                    return true;
            }
            return false;
        }

        private static void CopyFile(string from, string to)
        {
            FileHelper.CreateFolderOfFile(to);
            File.Copy(from, to, true);
        }

        /// <summary>
        /// The unit's list of that kind (see TextFileListHandler) gets the name.
        /// </summary>
        private static void AddToList(string listName, string entry)
        {
            string file = TextFileListHandler.LIST_FOLDER + listName + ".txt";
            Directory.CreateDirectory(TextFileListHandler.LIST_FOLDER);
            List<string> entries = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
            if (!entries.Contains(entry))
            {
                entries.Add(entry);
                File.WriteAllLines(file, entries.ToArray());
            }
        }
    }
}
