using System;
using System.Collections.Generic;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;

namespace Sigma.View.Common
{
    /// <summary>
    /// A list ListControlTypeA shows (operators, sites, label lists, ...): it fills the list, acts
    /// on a picked row and deletes the checked rows. The list view, its section, the controller
    /// and the behaviour are shared by all lists and set by ListControlTypeA before a list is shown.
    /// In the manage behaviour (InsideManage) the rows carry check boxes; otherwise a row is picked.
    /// </summary>
    public abstract class ListControlTypeAStrategy
    {
        protected static AbstractGenericActionController mAbstractGenericController;
        protected static OptionSection mOptionSection;
        protected static UIOptionView mUiOptionView;
        protected static ListControlTypeBehavior mListControlTypeBehavior;

        protected readonly ListControlTypeEnum mListControlType;

        protected ListControlTypeAStrategy(ListControlTypeEnum type)
        {
            mListControlType = type;
        }

        public static void SetListControlBehaviorVar(ListControlTypeBehavior b) { mListControlTypeBehavior = b; }
        public static void GetAbstractActionController(AbstractGenericActionController a) { mAbstractGenericController = a; }
        public static void GetOptionSection(OptionSection s) { mOptionSection = s; }
        public static void SetUiOptionView(UIOptionView v) { mUiOptionView = v; }

        public abstract void FillListViewWithDataHandler();
        public abstract bool SetFileListThenUpdateViewHandler(string data);
        public abstract int ReturnSelectedItemCount();
        public abstract bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll);
        public abstract bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed);

        /// <summary>
        /// The text of the picked row, or null.
        /// </summary>
        protected virtual string protGetSelectedItem()
        {
            OptionLabel l = mUiOptionView.SelectedItem;
            return l != null ? l.Label : null;
        }

        /// <summary>
        /// Replaces the rows with the given texts; isChecked is the first state of the check boxes
        /// of the manage behaviour.
        /// </summary>
        protected void ClearOptionSectionAndPushStringArray(string[] data, bool isChecked)
        {
            mOptionSection.Items.Clear();
            foreach (string s in data)
            {
                if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage)
                {
                    OptionCheckBox c = new OptionCheckBox();
                    c.Text = s;
                    c.Checked = isChecked;
                    mOptionSection.Items.Add(c);
                }
                else
                {
                    OptionLabel l = new OptionLabel();
                    l.Label = s;
                    mOptionSection.Items.Add(l);
                }
            }
            mUiOptionView.Invalidate();
        }

        protected List<String> getCheckedItemsFromOptionSection()
        {
            List<String> l = new List<String>();
            foreach (OptionItem i in mOptionSection.Items)
            {
                OptionCheckBox c = i as OptionCheckBox;
                if (c != null && c.Checked) { l.Add(c.Text.Trim()); }
            }
            return l;
        }

        public void ResetAllSelectedFlagToDefault()
        {
            setAllChecked(false);
        }

        /// <summary>
        /// Checks every row, or unchecks them all when all are checked already.
        /// </summary>
        public void SelectOrDeselectAll()
        {
            bool allChecked = true;
            foreach (OptionItem i in mOptionSection.Items)
            {
                OptionCheckBox c = i as OptionCheckBox;
                if (c != null && !c.Checked) { allChecked = false; }
            }
            setAllChecked(!allChecked);
        }

        private void setAllChecked(bool b)
        {
            foreach (OptionItem i in mOptionSection.Items)
            {
                OptionCheckBox c = i as OptionCheckBox;
                if (c != null) { c.Checked = b; }
            }
            mUiOptionView.Invalidate();
        }
    }

    /// <summary>
    /// A list whose Add button adds in place instead of opening an edit screen.
    /// </summary>
    public interface IAddable
    {
        void Add();
    }
}
