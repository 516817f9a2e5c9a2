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
    /// List screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ListControlTypeB : PlainScreen
    {
        public ListControlTypeB()
            : base("List")
        {
        }

        public void SetStrategy(ListControlTypeBStrategy s)
        {
            uiLabelTitle.Text = s.Title;
        }
    }
}
