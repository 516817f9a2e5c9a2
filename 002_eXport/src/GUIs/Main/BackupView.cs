/*
 * Lets the user pick backup files to import. The constructor fills a checkbox list from the given
 * paths, and each item's Tag holds its full path. The import buttons copy those tagged paths into
 * file_paths and close the dialog with OK, and the caller reads them back through SiteFilePaths.
 * Exit closes with Cancel and leaves the list empty. Clicking a row toggles its check box, and the
 * window cannot be moved with the system move command.
 */
using eXport.Localization;
using eXport.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    public partial class BackupView : Form
    {
        #region variable
        /// <summary>
        /// Filled only by the two import handlers, and handed out by reference through
        /// SiteFilePaths.
        /// </summary>
        List<string> file_paths = new List<string>();     
        #endregion



        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public BackupView(String[] list_sites)
        {
            InitializeComponent();

            initLocalizationText();

            // A null array leaves the list empty, so Import Selected warns, while Import All
            // closes with OK and no paths.
            if (list_sites != null)
            {
                foreach (string site in list_sites)
                {
                    // Paths that contain the DEV_DATA_DIRECTORY resource show only the file name;
                    // any other path gets its parent folder as a prefix, e.g. C:\a\b.xml shows as
                    // "a - b".
                    if (site.Contains(Resources.DEV_DATA_DIRECTORY))
                    {
                        listViewSite.Items.Add(Path.GetFileNameWithoutExtension(site));
                        listViewSite.Items[listViewSite.Items.Count - 1].Tag = site;
                        listViewSite.Items[listViewSite.Items.Count - 1].ImageIndex = 0;
                    }
                    else
                    {
                        listViewSite.Items.Add(string.Format("{0} - {1}", new DirectoryInfo(Path.GetDirectoryName(site)).Name, Path.GetFileNameWithoutExtension(site), Path.GetFileNameWithoutExtension(site) ));
                        listViewSite.Items[listViewSite.Items.Count - 1].Tag = site;
                        listViewSite.Items[listViewSite.Items.Count - 1].ImageIndex = 0;
                    }
                }
                listViewSite.Sort();
            }
        }
        #endregion

        #region event handle
        
        private void buttonImportSelected_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewSite.Items)
            {
                if (item.Checked == true)
                {
                    // The Tag holds the full path stored by the constructor; the display text is
                    // never used as a path.
                    file_paths.Add((string)item.Tag);
                }
            }

            // If nothing is checked, the dialog stays open after the warning so the user can tick
            // items and try again.
            if (file_paths.Count == 0)
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Select_Site, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buttonImportAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewSite.Items)
            {
                    // Every item is added, whether it is checked or not.
                    file_paths.Add((string)item.Tag);
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region public function
        /// <summary>
        /// Gets the file paths
        /// </summary>
        public List<string> SiteFilePaths { get { return file_paths; } }
        #endregion

        #region Window Procedure Function

        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x112;
            const int SC_MOVE = 0xF010;
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // The system uses the low four bits of a WM_SYSCOMMAND wParam, so they are
                    // masked off before the comparison; returning without calling the base stops
                    // the move.
                    int command = m.WParam.ToInt32() & 0xfff0;
                    if (command == SC_MOVE)
                        return;
                    break;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region private function
        private void initLocalizationText()
        {
            this.Text = GlobalStrings.BackupView_Title;
            labelProcedure.Text = GlobalStrings.BackupView_Procedure;
            buttonImportSelected.Text = GlobalStrings.Button_Import_Selected;
            buttonImportAll.Text = GlobalStrings.Button_Import_All;
            buttonExit.Text = GlobalStrings.Menustrip_Exit;
        }

        
        /// <summary>
        /// With OneClick activation, clicking a row flips the check box of every selected item, so
        /// clicking anywhere on a row ticks or unticks it.
        /// </summary>
        private void listViewSite_Click(object sender, EventArgs e)
        {
            if (listViewSite.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listViewSite.SelectedItems)
                {
                    item.Checked = !item.Checked;
                }
            }
        }
        #endregion


    }
}
