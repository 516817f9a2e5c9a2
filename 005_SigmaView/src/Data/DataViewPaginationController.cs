/*
 * Shows result rows in a grid one page at a time, ROWS_PER_PAGE rows to a page, with a row of page
 * buttons that shows a window of consecutive page numbers. The abstract base keeps the window
 * start and the current page. Every move ends in loadPage: a reset, a window step, a button tap or
 * a sort change. loadPage asks the subclass for PageCount and GetPageRows and relabels the
 * buttons. One subclass reads saved results from the DataViewDataManager with the chosen filter
 * and sort. The other builds rows from the done data of the current label list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Localization;

namespace Sigma.View.Data
{
    /// <summary>
    /// Pages the results list: the grid holds one page of rows, the four page buttons show the
    /// numbers of a window of four pages, and the arrows move that window. Grid columns: 0 check,
    /// 1 pass/fail, 2 category, 3 cable id, 4 time, 5 test type.
    /// </summary>
    public abstract class ABaseDataViewPaginationController
    {
        protected const int ROWS_PER_PAGE = 8;

        protected readonly ImageButton[] mPageButtons;
        protected readonly AbstractGenericActionController mAbstractActionController;
        protected readonly SmartGrid mGrid;
        protected DataViewFilteringE mFilter = DataViewFilteringE.ShowAllTestResults;
        protected DataViewSortingE mSort = DataViewSortingE.Nothing;
        /// <summary>
        /// The page index under the first button. It starts at 0 and moves only in steps of the
        /// button count, so it stays a multiple of that count.
        /// </summary>
        private int mFirstPageShown;
        /// <summary>
        /// The zero-based index of the page in the grid.
        /// </summary>
        private int mCurrentPage;

        protected ABaseDataViewPaginationController(ImageButton[] pageButtons, AbstractGenericActionController a, SmartGrid grid)
        {
            mPageButtons = pageButtons;
            mAbstractActionController = a;
            mGrid = grid;
        }

        protected abstract int PageCount();
        protected abstract List<string[]> GetPageRows(int pageIndex, int pageSize);

        public void SetFilter(DataViewFilteringE filter) { mFilter = filter; }

        /// <summary>
        /// The column headers keep the texts the screen's designer gave them.
        /// </summary>
        public void SetDefaultHeaderTextGridView()
        {
        }

        /// <summary>
        /// Goes back to the first page and the first window without loading anything; the grid is
        /// filled only by ProcessAfterShowGui, which uses these values.
        /// </summary>
        public void ProcessBeforeShowGui()
        {
            mFirstPageShown = 0;
            mCurrentPage = 0;
        }

        public virtual void ProcessAfterShowGui()
        {
            loadPage();
        }

        /// <summary>
        /// A new sort starts again on the first page, because the old page index would now point at
        /// other rows.
        /// </summary>
        public void RefreshGui(DataViewSortingE sort)
        {
            mSort = sort;
            mFirstPageShown = 0;
            mCurrentPage = 0;
            loadPage();
        }

        public bool PageButtonPageIncrement()
        {
            // Steps only when a page lies past the window. With 4 buttons and 10 pages the windows
            // start at 0, 4 and 8; from 8, 8 + 4 >= 10 returns false.
            if (mFirstPageShown + mPageButtons.Length >= PageCount()) { return false; }
            mFirstPageShown += mPageButtons.Length;
            // The grid jumps to the first page of the new window.
            mCurrentPage = mFirstPageShown;
            loadPage();
            return true;
        }

        public bool PageButtonPageDecrement()
        {
            if (mFirstPageShown == 0) { return false; }
            // Max keeps the start at 0 or above.
            mFirstPageShown = Math.Max(0, mFirstPageShown - mPageButtons.Length);
            mCurrentPage = mFirstPageShown;
            loadPage();
            return true;
        }

        public void PageButtonClick(int buttonIndex)
        {
            // A tap maps to an existing page because loadPage hides every button whose page is
            // past the last one.
            mCurrentPage = mFirstPageShown + buttonIndex;
            loadPage();
        }

        /// <summary>
        /// The stored rows of the page shown, in grid order.
        /// </summary>
        public virtual DataRow[] GetCachedDataRows()
        {
            return new DataRow[0];
        }

        public void ClearForGc()
        {
            mGrid.Rows.Clear();
        }

        private void loadPage()
        {
            // PageCount is read once and used to hide buttons past the last page. With 6 pages and
            // the window at 4, buttons 0 and 1 show 5 and 6, and buttons 2 and 3 are hidden.
            int pages = PageCount();
            mGrid.Rows.Clear();
            foreach (string[] data in GetPageRows(mCurrentPage, ROWS_PER_PAGE))
            {
                mGrid.Rows.Add(new Row(data));
            }
            for (int i = 0; i < mPageButtons.Length; i++)
            {
                int page = mFirstPageShown + i;
                mPageButtons[i].Visible = page < pages;
                mPageButtons[i].Text = (page + 1).ToString();
            }
        }
    }

    /// <summary>
    /// The saved results, filtered and sorted as the screen asks, from the results store.
    /// </summary>
    public class UiDataViewPaginationController : ABaseDataViewPaginationController
    {
        private readonly ITestDataMenuMessageBox mMessageBox;

        public UiDataViewPaginationController(ImageButton[] pageButtons, AbstractGenericActionController a, SmartGrid grid, ITestDataMenuMessageBox messageBox)
            : base(pageButtons, a, grid)
        {
            mMessageBox = messageBox;
        }

        /// <summary>
        /// Each read first sets the manager's view to the current filter and sort, so PageCount and
        /// GetPage always match mFilter and mSort.
        /// </summary>
        private DataViewDataManager Manager
        {
            get
            {
                DataViewDataManager m = mAbstractActionController.ModelMediatorFacade.DataViewDataManager;
                m.SetView(mFilter, mSort);
                return m;
            }
        }

        protected override int PageCount()
        {
            return Manager.PageCount(ROWS_PER_PAGE);
        }

        public override void ProcessAfterShowGui()
        {
            mMessageBox.ShowAndSetText(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LOADING));
            try
            {
                // The base load comes after Invalidate, so it sees the store as read again. The
                // finally hides the loading message even when loading throws.
                mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate(); // a reload reads the store again (after a rename or delete)
                base.ProcessAfterShowGui();
            }
            finally
            {
                mMessageBox.Hide();
            }
        }

        private DataRow[] mCachedRows = new DataRow[0];

        public override DataRow[] GetCachedDataRows()
        {
            return mCachedRows;
        }

        protected override List<string[]> GetPageRows(int pageIndex, int pageSize)
        {
            // Keeps the page's rows so that GetCachedDataRows returns them in the same order as
            // the grid.
            mCachedRows = Manager.GetPage(pageIndex, pageSize);
            string timeFormat = mAbstractActionController.ModelMediatorFacade.SigmaDateTime.GetDateTimeStringFormat(
                mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().DateTimeFormat, true);
            List<string[]> rows = new List<string[]>();
            foreach (DataRow r in mCachedRows)
            {
                // These are unboxing casts, so each column must hold exactly that type: int for
                // type and grade, byte for result. Any other type throws InvalidCastException.
                TestType type = (TestType)(int)r[TestResultDatabase.COL_TYPE];
                // The time uses the invariant culture, so only the format string from the system
                // setting shapes it.
                rows.Add(new string[] {
                    string.Empty,
                    GlobalDictionaries.DataMenuDisplayStringFromResultType((ResultType)(byte)r[TestResultDatabase.COL_RESULT]),
                    CopperDictionary.GetStringFromTestLimitGradeForDataAndLbtView((TestLimitGrade)(int)r[TestResultDatabase.COL_GRADE]),
                    (string)r[TestResultDatabase.COL_LABEL],
                    ((DateTime)r[TestResultDatabase.COL_TIME]).ToString(timeFormat, CultureInfo.InvariantCulture),
                    ((int)type).ToString(),
                });
            }
            return rows;
        }
    }

    /// <summary>
    /// The labels of the current label list with what was tested on each, for the label-list
    /// test-next mode.
    /// </summary>
    public class UiAutoTestLbtViewPaginationController : ABaseDataViewPaginationController
    {
        public UiAutoTestLbtViewPaginationController(ImageButton[] pageButtons, AbstractGenericActionController a, SmartGrid grid)
            : base(pageButtons, a, grid)
        {
        }

        private FileBasedLabelListDoneData Done
        {
            get { return mAbstractActionController.ModelMediatorFacade.LabelManagerController.GetFilebasedListDoneData(); }
        }

        protected override int PageCount()
        {
            // Rounds up: 17 labels at 8 rows a page give (17 + 7) / 8 = 3 pages, and no labels
            // give 0 pages.
            return (Done.LabelNameList.Count + ROWS_PER_PAGE - 1) / ROWS_PER_PAGE;
        }

        protected override List<string[]> GetPageRows(int pageIndex, int pageSize)
        {
            FileBasedLabelListDoneData done = Done;
            List<string[]> rows = new List<string[]>();
            // Takes indices from pageIndex * pageSize up to the end of the label list. For page 2
            // of 17 labels at 8 a page, that is index 16 only.
            for (int i = pageIndex * pageSize; i < Math.Min(done.LabelNameList.Count, (pageIndex + 1) * pageSize); i++)
            {
                // The grade, type and flag lists can be shorter than the label list; a label
                // without an entry shows an empty cell.
                string grade = i < done.TestLimitGrades.Count ? CopperDictionary.GetStringFromTestLimitGradeForDataAndLbtView(done.TestLimitGrades[i]) : string.Empty;
                string type = i < done.TestTypes.Count ? ((int)done.TestTypes[i]).ToString() : string.Empty;
                string result = i < done.AttribFlag.Count ? LbtStatusText.Of(done.AttribFlag[i]) : string.Empty;
                // The time column stays empty, and the cells follow the column layout of the base.
                rows.Add(new string[] { string.Empty, result, grade, done.LabelNameList[i], string.Empty, type });
            }
            return rows;
        }
    }
}
