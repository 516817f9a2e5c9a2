using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// Edit screen: the name of a new site, or of
    /// the site in use (added anew when it is no longer listed), typed in and saved to the sites
    /// list; the saved site becomes the one in use.
    /// </summary>
    public class EditableControlTypeA : PlainScreen
    {
        private TextBox uiTextBoxName;
        private Button uiButtonSave;

        public EditableControlTypeA()
            : base(LanguageKey.EDIT_SITE)
        {
            uiTextBoxName = AddTextBox(LanguageKey.SITE_NAME);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        private EditableControlTypeEnum mEditableControlType;

        public void resetControl(EditableControlTypeEnum type)
        {
            mEditableControlType = type;
            SetText(uiLabelTitle, type == EditableControlTypeEnum.SiteCreate ? LanguageKey.NEW_SITE : LanguageKey.EDIT_SITE);
            uiTextBoxName.Text = type == EditableControlTypeEnum.SiteCreate ? string.Empty : new SiteListHandler().CurrentEntry;
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            SiteListHandler sites = new SiteListHandler();
            string name = StringHelper.SafeTrimmer(uiTextBoxName.Text);
            bool saved = mEditableControlType == EditableControlTypeEnum.SiteCreate || !sites.ReadEntries().Contains(sites.CurrentEntry)
                ? sites.AddEntry(name)
                : sites.RenameEntry(sites.CurrentEntry, name);
            if (!saved)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.TYPE_NEW_SITE_NAME));
                return;
            }
            sites.MakeCurrent(name);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
