/*
 * Shows site names as a checkbox list in a dialog. Import Selected gathers the checked names into
 * SelectedSite and closes with OK. Import All gathers every name and closes with OK. Exit closes
 * with Cancel. Callers read SelectedSite after the dialog returns, and clicking an item's text
 * toggles its checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    public partial class OLTSProjectImport : Form
    {
        /// <summary>
        /// Filled only by the import handlers just before the dialog closes with OK, and exposed
        /// through SelectedSite.
        /// </summary>
        List<string> selectedSite = new List<string>();
        public OLTSProjectImport(string[] list_sites)
        {
            InitializeComponent();
            // Replaces the designer's fixed texts with localized ones, so it must run after
            // InitializeComponent has created the controls.
            initLocalizationText();
            listViewSite.Items.Clear();
            foreach (string site in list_sites)
            {
                this.listViewSite.Items.Add(site);
            }
        }
        private void buttonImportSelected_Click(object sender, EventArgs e)
        {            
            foreach (ListViewItem item in listViewSite.Items)
            {
                if (item.Checked == true)
                {
                    this.selectedSite.Add(item.Text);            
                }
            }
            // With nothing checked, the warning leaves the dialog open and DialogResult unset, so
            // the user can check items and try again.
            if (selectedSite.Count == 0)
            {
                CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_Select_Site, Localization.GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonImportAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewSite.Items)
            {
                this.selectedSite.Add(item.Text); 
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        public List<string> SelectedSite
        {
            get { return selectedSite; }
        }

        private void initLocalizationText()
        {
            this.Text = Localization.GlobalStrings.Context_Site;
            this.labelProcedure.Text = Localization.GlobalStrings.ImportView_Procedure;
            this.buttonImportSelected.Text = Localization.GlobalStrings.Button_Import_Selected;
            this.buttonImportAll.Text = Localization.GlobalStrings.Button_Import_All;
            this.buttonExit.Text = Localization.GlobalStrings.Menustrip_Exit;
        }

        private void listViewSite_Click(object sender, EventArgs e)
        {
            // Converts the current mouse position to list view coordinates to find what part of an
            // item was clicked.
            var hit = this.listViewSite.HitTest(this.listViewSite.PointToClient(Control.MousePosition));
            // A click on the checkbox already toggles it, so toggling again here would undo the
            // user's click.
            if (hit.Location == ListViewHitTestLocations.StateImage)
            {
                return;
            }
            if (this.listViewSite.SelectedItems.Count > 0)
            {
                // Flips each selected item, so with two selected items, a checked one becomes
                // unchecked and an unchecked one becomes checked.
                foreach (ListViewItem i in this.listViewSite.SelectedItems)
                {
                    i.Checked = !i.Checked;
                }
            }
        }
    }
}
