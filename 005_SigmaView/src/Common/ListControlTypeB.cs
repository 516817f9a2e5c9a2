/*
 * The strategy supplies the rows, their on state and what a tap does, and this screen only draws
 * them as buttons. Each tap hands the row's text to the strategy and then rebuilds every button,
 * so the marks show the settings the strategy just changed.
 */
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
    /// List screen: the rows of its strategy, those
    /// that are on marked, a tap on a row handed to the strategy.
    /// </summary>
    public class ListControlTypeB : PlainScreen
    {
        public const string ON_MARK = "[x] ";
        public const string OFF_MARK = "[ ] ";

        public ListControlTypeB()
            : base("List")
        {
        }

        private ListControlTypeBStrategy mStrategy;

        public void SetStrategy(ListControlTypeBStrategy s)
        {
            mStrategy = s;
            SetText(uiLabelTitle, s.Title);
            fillList();
        }

        private void fillList()
        {
            // Old buttons are removed first, so a refill does not stack rows.
            uiPanelBody.Controls.Clear();
            foreach (string item in mStrategy.Items(mAbstractActionController.ModelMediatorFacade))
            {
                Button b = AddButton((mStrategy.IsOn(mAbstractActionController.ModelMediatorFacade, item) ? ON_MARK : OFF_MARK) + item);
                // Tag holds the unmarked text, so the strategy gets the name without the ON_MARK
                // or OFF_MARK prefix.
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
