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
    /// List screen of the network limits, in its plainest working form (see PlainScreen): the
    /// limits of the family, the one in use marked; a tap makes one the limit of the next autotest.
    /// </summary>
    public class ListControlTypeC : PlainScreen
    {
        public ListControlTypeC()
            : base("List")
        {
        }

        private ListControlTypeBStrategy mStrategy;

        public void setStrategy(FiberEthernetStandard s)
        {
            show(s);
        }

        public void setStrategy(FiberChannelStandard s)
        {
            show(s);
        }

        public void setStrategy(FiberCustomLimit s)
        {
            show(s);
        }

        private void show(ListControlTypeBStrategy s)
        {
            mStrategy = s;
            uiLabelTitle.Text = s.Title;
            fillList();
        }

        private void fillList()
        {
            uiPanelBody.Controls.Clear();
            foreach (string item in mStrategy.Items(mAbstractActionController.ModelMediatorFacade))
            {
                Button b = AddButton((mStrategy.IsOn(mAbstractActionController.ModelMediatorFacade, item) ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + item);
                b.Tag = item;
                b.Click += new System.EventHandler(this.uiButtonItem_Click);
            }
        }

        private void uiButtonItem_Click(object sender, EventArgs e)
        {
            mStrategy.Tap(mAbstractActionController.ModelMediatorFacade, (string)((Button)sender).Tag);
            fillList();
        }
    }
}
