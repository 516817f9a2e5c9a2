/*
 * Reports the used and free megabytes of the drive holding the Sigma folder, and the count of
 * saved results. GetFlashDrive resolves the folder to a full path and picks the ready drive with
 * the longest matching root. SetupBeforeShow then turns that drive's sizes into text, leaving the
 * space lines unchanged when no drive matches. AutoRefreshDisplay reruns SetupBeforeShow through
 * ViewUtility.AutoRefreshDisplayIfVisible.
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
using Sigma.View.Base;
using System.IO;

namespace Sigma.View.Setup.SystemSettings
{
    /// <summary>
    /// Storage screen: the used and free space of
    /// the flash that holds the results, and the count of saved results.
    /// </summary>
    public class StorageMenu : PlainScreen, IViewAutoRefreshValueDisplay, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// A binary megabyte of 1,048,576 bytes, so 52,428,800 free bytes show as 50.0 MB.
        /// </summary>
        private const double BYTES_PER_MB = 1024.0 * 1024.0;

        private Label uiLabelUsed;
        private Label uiLabelFree;
        private Label uiLabelRecords;

        public StorageMenu()
            : base(LanguageKey.miscStorage)
        {
            uiLabelUsed = AddLine(string.Empty);
            uiLabelFree = AddLine(string.Empty);
            uiLabelRecords = AddLine(string.Empty);
        }

        /// <summary>
        /// The drive of the Sigma folder: the mounted drive whose root is the longest start of its
        /// full path.
        /// </summary>
        private static DriveInfo GetFlashDrive()
        {
            // The full path is used so that a relative settings path can be compared with drive
            // roots by prefix.
            string l_path = Path.GetFullPath(SettingsFiles.SIGMA_FOLDER);
            DriveInfo l_found = null;
            foreach (DriveInfo l_drive in DriveInfo.GetDrives())
            {
                string l_root = l_drive.RootDirectory.FullName;
                // Drives that are not ready are skipped, since reading their sizes would throw.
                // The match is an ordinal, case-sensitive prefix test, and the longest root wins:
                // roots "\" and "\Storage\" both match "\Storage\Sigma", and the second is chosen.
                if (l_drive.IsReady && l_path.StartsWith(l_root, StringComparison.Ordinal) &&
                    (l_found == null || l_root.Length > l_found.RootDirectory.FullName.Length))
                {
                    l_found = l_drive;
                }
            }
            return l_found;
        }

        public void SetupBeforeShow()
        {
            DriveInfo l_drive = GetFlashDrive();
            // With no matching drive, the used and free lines keep their earlier text, which is
            // empty on the first show; the record count is still updated.
            if (l_drive != null)
            {
                // Used space is the total minus the space available to the current user, so 100 MB
                // total with 40 MB available shows 60.0 MB used.
                uiLabelUsed.Text = string.Format("{0}: {1:0.0} MB", GetString(LanguageKey.USED_SPACE), (l_drive.TotalSize - l_drive.AvailableFreeSpace) / BYTES_PER_MB);
                uiLabelFree.Text = string.Format("{0}: {1:0.0} MB", GetString(LanguageKey.FREE_SPACE), l_drive.AvailableFreeSpace / BYTES_PER_MB);
            }
            uiLabelRecords.Text = GetString(LanguageKey.SAVED_RESULTS) + ": " + mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Count;
        }

        public void AutoRefreshDisplay()
        {
            ViewUtility.AutoRefreshDisplayIfVisible(SetupBeforeShow, this);
        }
    }
}
