using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// Edit screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class EditableControlTypeA : PlainScreen
    {
        public EditableControlTypeA()
            : base("Edit")
        {
        }

        private EditableControlTypeEnum mEditableControlType;

        public void resetControl(EditableControlTypeEnum type)
        {
            mEditableControlType = type;
            uiLabelTitle.Text = type == EditableControlTypeEnum.SiteCreate ? "New Site" : "Edit Site";
        }
    }
}
