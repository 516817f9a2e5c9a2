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
    /// Copy screen: the checked items go where SetCheckBoxOp says.
    /// </summary>
    public partial class CheckBoxList : PlainScreen
    {
        public CheckBoxList()
            : base(LanguageKey.COPY)
        {
        }

        private CheckBoxListOpE mCheckBoxListOp;

        /// <summary>
        /// Sets what the checked items are copied or sent to (the title stays "Copy").
        /// </summary>
        public void SetCheckBoxOp(CheckBoxListOpE op)
        {
            mCheckBoxListOp = op;
        }
    }
}
