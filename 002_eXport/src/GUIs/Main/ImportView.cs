using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eXport.Localization;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Lists the site files found on the tester or a USB drive; the ones the user imports are
    /// handed back in SiteFilePaths when the dialog closes with OK.
    /// </summary>
    public class ImportView : Form
    {
        private CheckedListBox checkedListBoxSites;

        public ImportView(string[] site_file_paths)
        {
            SiteFilePaths = new List<string>();
            Label labelProcedure = new Label();
            labelProcedure.Text = GlobalStrings.ImportView_Procedure;
            labelProcedure.Dock = DockStyle.Top;
            labelProcedure.Height = 30;
            checkedListBoxSites = new CheckedListBox();
            checkedListBoxSites.Dock = DockStyle.Fill;
            checkedListBoxSites.CheckOnClick = true;
            foreach (string path in site_file_paths)
            {
                checkedListBoxSites.Items.Add(path);
            }
            Button buttonImportSelected = new Button();
            buttonImportSelected.Text = GlobalStrings.Button_Import_Selected;
            buttonImportSelected.Click += new System.EventHandler(this.buttonImportSelected_Click);
            Button buttonImportAll = new Button();
            buttonImportAll.Text = GlobalStrings.Button_Import_All;
            buttonImportAll.Click += new System.EventHandler(this.buttonImportAll_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = GlobalStrings.Button_Cancel;
            buttonCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonImportAll, buttonImportSelected });
            Controls.Add(checkedListBoxSites);
            Controls.Add(labelProcedure);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
            Text = GlobalStrings.Menustrip_Import;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);
        }

        public List<string> SiteFilePaths { get; private set; }

        private void buttonImportSelected_Click(object sender, EventArgs e)
        {
            closeWith(false);
        }

        private void buttonImportAll_Click(object sender, EventArgs e)
        {
            closeWith(true);
        }

        private void closeWith(bool all)
        {
            SiteFilePaths.Clear();
            for (int i = 0; i < checkedListBoxSites.Items.Count; i++)
            {
                if (all || checkedListBoxSites.GetItemChecked(i))
                {
                    SiteFilePaths.Add((string)checkedListBoxSites.Items[i]);
                }
            }
            DialogResult = SiteFilePaths.Count > 0 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
