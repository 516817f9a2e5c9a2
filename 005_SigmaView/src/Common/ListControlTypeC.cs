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
    public class ListControlTypeC : PlainScreen
    {
        public ListControlTypeC()
            : base("List")
        {
        }

        public void setStrategy(FiberEthernetStandard s)
        {
            uiLabelTitle.Text = "Ethernet";
        }

        public void setStrategy(FiberChannelStandard s)
        {
            uiLabelTitle.Text = "Fibre Channel";
        }

        public void setStrategy(FiberCustomLimit s)
        {
            uiLabelTitle.Text = "Custom Limit";
        }
    }
}
