/*
 * Shows stored test results as a paged, sortable grid with four page buttons, two arrow buttons
 * and a three-button footer. The host calls ForceReloadOfList, then SetupBeforeShow and
 * ProcessAfterShow. With the reload flag set, these two calls rebuild the list ops, the pagination
 * controller, the column widths and the footer behavior for the current operation type, and event
 * handlers are hooked once. Nested list-ops classes turn a grid row back into a database lookup or
 * a set of test ids. Nested footer-behavior classes replace one another so the same three footer
 * buttons mean view, rename or delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using Resco.Drawing;
using Resco.UIElements;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Labeling;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;
using Sigma.View.Autotest;
using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Skins;

namespace Sigma.View.Data
{
    /// <summary>
    /// TestDataMenuPage with pagination.
    /// </summary>
    public partial class TestDataMenuPagination : CommonView, IViewCommonSetupBeforeShow,
        IViewCommonProcessAfterShow, IViewCommonProcessViewAfterHide, IDataViewList, IChangeThemeDynamic
    {
        /// <summary>
        /// Holds the cell last clicked in AutoTestLbt mode, so RefreshCurrentRowChangeStatus can
        /// later rewrite that same row. It is destroyed once that row is refreshed with a pass
        /// result.
        /// </summary>
        private IGetSetDestroyObject<Cell> mTestDataMenuPaginationCell = GetDestroyObjectFactory.Get_GetSetDestroyObject<Cell>();
        /// <summary>
        /// Generic InterLock so that data will only be accessed by one thread. used when cell is clicked.
        /// </summary>
        private InterLocker interlock = new InterLocker();

        /// <summary>
        /// Interlock used to prevents multiple button clicks at a time. This causes errors.
        /// </summary>
        private InterLocker bButtonPressed = new InterLocker();

        /// <summary>
        /// Widths for the visible columns. The check column and the cable ID column share space:
        /// when the check column is shown, the cable ID width drops from 107 to 77, exactly the 30
        /// given to the checkbox.
        /// </summary>
        private const int CHECK_COLUMN_WIDTH = 30;
        private const int DATETIME_COLUMN_WIDTH = 68;
        private const int PASS_FAIL_COLUMN_WIDTH = 37;
        private const int CATEGORY_COLUMN_WIDTH = 32;
        private const int CABLE_ID_COLUMN_WIDTH = 107;

        // 5th column doen't have a column width because that column is hidden.

        private Color UNSELECTED_COLOR = Color.Gray;
        /// <summary>
        /// Background colors for the four page buttons. SetButtonColor paints the chosen index with
        /// the selected color and every other button with the unselected color.
        /// </summary>
        private Color SELECTED_COLOR = Color.Maroon;

        #region Fields

        /// <summary>
        /// Selects how the grid behaves: header sorting only in View, cell clicks only in
        /// AutoTestLbt, and which list ops and controller SetupBeforeShow builds. It is set through
        /// SetDataPaginationOperationType and only takes effect on the next forced reload.
        /// </summary>
        private TestDataMenuPaginationOperationTypeT mTestDataMenuPaginationOperationType = TestDataMenuPaginationOperationTypeT.View;

        /// <summary>
        /// Rebuilt on every forced reload as either the data-view or the autotest controller. It
        /// owns paging, sorting, filtering and the cached database rows that rename and delete
        /// match against.
        /// </summary>
        private ABaseDataViewPaginationController iDataViewPaginationCtrl;

        /// <summary>
        /// Matches the operation type. DataListOps can map rows to test ids; AutoTestLbtListOps
        /// throws on both of those operations.
        /// </summary>
        private AbstractDataListOps mIDataListOps;

        /// <summary>
        /// Wraps the please-wait label and loading panel, so footer actions can show or hide a wait
        /// overlay on top of the grid.
        /// </summary>
        private ITestDataMenuMessageBox mITestDataMenuMessageBox;

        /// <summary>
        /// Set on the first call to initEvents, so the repeated SetupBeforeShow calls do not
        /// subscribe the same handlers again.
        /// </summary>
        private bool bInitevents = false;

        /// <summary>
        /// Current footer behavior. It is replaced whenever the footer switches between view,
        /// manage and dummy modes, and the footer click handlers forward to whichever instance is
        /// stored here at click time.
        /// </summary>
        private ABaseBelowButtonBehavior mIBelowButtonBehavior;

        /// <summary>
        /// Raised by ForceReloadOfList and cleared at the end of ProcessAfterShow. While it is
        /// false, showing the view again keeps the existing list untouched.
        /// </summary>
        private bool mforcereload = false;

        #endregion

        /// <summary>
        /// Constructor for TestDataMenuPage
        /// </summary>
        public TestDataMenuPagination()
        {
            // The designer controls must exist first, because initControls and initThemesLocal
            // both touch the grid and the footer buttons.
            InitializeComponent();
            // Registers this view and the skin template in the static fields shared by all footer
            // behaviors, so the behaviors can reach this control.
            this.initControls();
            // Theme setup reads the unit info from the action controller, so that controller must
            // already be available while the constructor runs.
            this.initThemesLocal();
            // for the moment we will have this inside.
            mITestDataMenuMessageBox = new TestDataMenuMessageBox(this.lblPleaseWait, this.pnlLoading);
        }

        /// <summary>
        /// Initializes theme components in this object.
        /// </summary>
        public void initThemesLocal()
        {
            // Footer panel and its three buttons get their theme before
            // LoadDefaultBottomButtonImages assigns their images.
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonRight);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonMiddle);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);

            // The back image is always set. The middle and right images are set only in local
            // mode.
            this.LoadDefaultBottomButtonImages();
            // A local unit has no rename option, so the grid's right-click menu is removed
            // entirely.
            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
                // if its local, we don't need the context menu of the smart grid.
                this.smartGridTestData.ContextMenu = null;
            }
        }

        /// <summary>
        /// Used both at construction and by BelowButtonBehaviorManageShowDetails to restore the
        /// default footer images after the rename/delete images were shown.
        /// </summary>
        private void LoadDefaultBottomButtonImages()
        {
            // The back button image does not depend on the unit mode.
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
            // if local mode act like usual.
            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
                // Outside local mode the middle and right buttons get no image here, matching
                // initEvents, which only hooks their clicks on a local unit.
                this.uiButtonMiddle.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Detail);
                this.uiButtonRight.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Detail_Manage);
            }
        }

        /// <summary>
        /// Initializes Control event listeners and other control state.
        /// </summary>
        public void initControls()
        {
            // Overrides the designer's VirtualMode setting, so the CustomizeCell handler colors
            // cells from the row data already in the grid.
            this.smartGridTestData.CustomizeCellMode = CustomizeCellMode.Auto;
            // Both setters write static fields of the footer-behavior base class, so every
            // behavior instance acts on the most recently constructed view.
            ABaseBelowButtonBehavior.SetTestDataMenuPagination(this);
            ABaseBelowButtonBehavior.SetAbstractSkinTemplate(this.ThemeManager);
        }

        /// <summary>
        /// Initialize all events for handling button clicks, cell updates and  grid header clicks.
        /// </summary>
        public void initEvents()
        {
            // Handlers are attached at most once per instance, no matter how many times the view
            // is shown.
            if (!bInitevents)
            {
                bInitevents = true;
                // All four page buttons share one handler, which works out the page index by
                // comparing the sender.
                this.btnidx0.Click += new EventHandler(this.btnidx_Click);
                this.btnidx1.Click += new EventHandler(this.btnidx_Click);
                this.btnidx2.Click += new EventHandler(this.btnidx_Click);
                this.btnidx3.Click += new EventHandler(this.btnidx_Click);
                this.btnLeft.Click += new EventHandler(this.btnLeft_Click);
                this.btnRight.Click += new EventHandler(this.btnRight_Click);

                // Sorting by header is filtered inside the handler to View mode only.
                this.smartGridTestData.HeaderClick += new CellClickHandler(smartGridTestData_HeaderClick);
                // Only a local unit wires the middle and right footer buttons; elsewhere their
                // clicks do nothing here.
                if (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
                {
                    this.uiButtonMiddle.Click += new UIMouseEventHandler(uiButtonMiddle_Click);
                    this.uiButtonRight.Click += new UIMouseEventHandler(uiButtonRight_Click);
                }
                // The back button is wired on every unit type; what it does depends on the footer
                // behavior in place when clicked.
                this.uiButtonBack.Click += new UIMouseEventHandler(uiButtonBack_Click);
                this.smartGridTestData.CustomizeCell += new CustomizeCellHandler(smartGridTestData_CustomizeCell);
                this.smartGridTestData.CheckBoxEdit += new CheckBoxEditHandler(smartGridTestData_CheckBoxEdit);
                this.smartGridTestData.CellClick += new CellClickHandler(smartGridTestData_CellClick);
            }
        }

        /// <summary>
        /// Cell click handler, is responsible for various actions and skin changes for test result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smartGridTestData_CellClick(object sender, CellEventArgs e)
        {
            // The lock is non-blocking: a click that arrives while another click is still being
            // handled is dropped, not queued.
            if(interlock.CheckLockAndSetIfFree())
            {
                // Only AutoTestLbt does work on a cell click; View and AutoTestLanguagePack fall
                // through to the lock release.
                switch (mTestDataMenuPaginationOperationType)
                {
                    case TestDataMenuPaginationOperationTypeT.AutoTestLbt:
                        {
                            // perform the cell operations.
                            Cell currentCell = this.getSmartGridSelectedCell();
                            // A click on an empty or deselected row releases the lock before
                            // leaving, otherwise every later click would be ignored.
                            if ((currentCell == null) || (!currentCell.Selected) || (currentCell.Row.StringData == null))
                            {
                                interlock.ReleaseLock();
                                return;
                            }
                            // Keeps the clicked cell, so a later RefreshCurrentRowChangeStatus
                            // call can update this row once the label manager reports the new
                            // status.
                            mTestDataMenuPaginationCell.SetData(currentCell);
                            // Rebuilds cable ID, result, grade and test type from the row's text
                            // columns.
                            SingleDataPreviewOnList singlePreview = this.mIDataListOps.GetSinglePreviewDataFromCell(currentCell);


                            
                            ResultType resultType = singlePreview.passfailtype;
                            String newlabel = singlePreview.cableId;
                            // Makes the clicked row's label current in the label list before any
                            // autotest or result display uses it.
                            mAbstractActionController.ModelMediatorFacade.LabelManagerController.FileBasedLabelList.SetCurrentLabel(newlabel);
                            // For this result type the click starts an autotest on a pool thread
                            // instead of showing a stored result, so the UI thread returns while
                            // the test runs.
                            if (resultType == ResultType.APPLY_REMOTE_UPGRADE)
                            {
                                // The initiator is computed on the UI thread before the work item
                                // starts; only the PerformAutoTest call runs on the pool thread.
                                AutoTestInitiator autotestInitiator = AutoTestUiStaticUtility.TransformAutotestInitiatorIfFiberLocalOnly(mAbstractActionController);
                                ThreadPoolHelper.StaticStart(
                                        delegate()
                                        {
                                            mAbstractActionController.AutoTestOps.PerformAutoTest(autotestInitiator);
                                        }
                                    );
                            }
                            else
                            {
                                // Column 5 is the hidden column. It holds the test type as a
                                // numeric string, which is parsed into a byte and cast to the
                                // enum; a non-numeric value makes byte.Parse throw.
                                String testTypeString = StringHelper.SafeTrimmer(currentCell.Row[5].ToString());
                                TestType testTypeFromCurrentCell = (TestType)byte.Parse(testTypeString);

                                // Decides whether this unit type may show a result of the row's
                                // test type. If not, an explanatory message is shown instead of
                                // the result.
                                bool bSwitchingIsOk = false;
                                UnitInfoOnBootUp currentUnitType = mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp;
                                bSwitchingIsOk = mAbstractActionController.InterfaceSwitchingManager.DisplaySwitcher
                                    .CanSwitchBasedFromUnitInfoBootupType(currentUnitType,
                                                                          testTypeFromCurrentCell);
                                // The list ops must hold the row's test type before
                                // SelectCellFromGridView, which uses it when the category column
                                // does not name one.
                                mIDataListOps.SetTestType(testTypeFromCurrentCell);
                                // because Sigma 1 can view other services results
                                if (bSwitchingIsOk)
                                {
                                    // A modal message stays up while the stored result is loaded
                                    // and displayed.
                                    String tempString = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.VIEWING_OTHER_SERVICES_RESULT_MENU);
                                    mAbstractActionController.SigmaMessageBox.ShowModalMode(tempString);
                                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.DeviceState = DeviceState.DISPLAYING_DATA;
                                    // True means the result was loaded and shown; false means it
                                    // could not be switched to or was found deleted.
                                    bool TestResultIsShown = this.mIDataListOps.SelectCellFromGridView(currentCell);
                                    // Closes the message at once when the result is shown, and
                                    // after a delay of 1000 when it is not, so the user can read
                                    // any follow-up message.
                                    mAbstractActionController.SigmaMessageBox.CloseAsync(TestResultIsShown ? 0 : 1000);

                                }
                                else
                                {
                                    // The switcher may return null, in which case nothing is shown
                                    // and the click has no visible effect.
                                    String displayString = mAbstractActionController.InterfaceSwitchingManager.DisplaySwitcher.
                                        GetStringBasedFromUnitInfoAndSelectedTestType(currentUnitType, testTypeFromCurrentCell);
                                    if (displayString != null)
                                    {
                                        mAbstractActionController.SigmaMessageBox.ShowMessageBox("", displayString
                                            , MessageBoxIcon.None, MessageBoxButtons.OK);
                                    }
                                }
                            }
                            

                            break;
                        }
                    case TestDataMenuPaginationOperationTypeT.View:
                        {
                            break;
                        }
                    case TestDataMenuPaginationOperationTypeT.AutoTestLanguagePack:
                        {
                            break;
                        }
                }
                interlock.ReleaseLock();
            }
        }

        /// <summary>
        /// Gets the smart grid selected cell.
        /// </summary>
        /// <returns></returns>
        private Cell getSmartGridSelectedCell()
        {
            // The grid's own selected cell; callers still check Selected and StringData, because a
            // cell may be returned with no row data.
            return this.smartGridTestData.SelectedCell;
        }

        /// <summary>
        /// Event handler for when the header for the test list is clicked. The smartgrid already updates the 
        /// triangle on the header to visually display the current column pressed.
        /// In this method we pass the correct parameter to the updater to update the order.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smartGridTestData_HeaderClick(object sender, CellEventArgs e)
        {
            // Sorting is only offered in View mode; in other modes header clicks are ignored.
            if (mTestDataMenuPaginationOperationType == TestDataMenuPaginationOperationTypeT.View)
            {
                // Shares the page-button lock, so sorting cannot overlap with a page change or a
                // footer action.
                if(bButtonPressed.CheckLockAndSetIfFree())
                {
                    // Column 0 (the checkbox) and any other unmapped index keep Nothing, and
                    // RefreshGui is still called with that value.
                    DataViewSortingE sortColumn = DataViewSortingE.Nothing;
                    int columnIdx = e.Cell.ColumnIndex;
                    switch (columnIdx)
                    {
                        case 1: // pass fail
                            sortColumn = DataViewSortingE.Sort_By_Result;
                            break;
                        case 2: // category
                            sortColumn = DataViewSortingE.Sort_By_Cable_Grade;
                            break;
                        case 3: // cable id.
                            sortColumn = DataViewSortingE.Sort_By_Cable_Id;
                            break;
                        case 4: // datetime
                            sortColumn = DataViewSortingE.Sort_By_Time;
                            break;
                    }

                    // The controller requeries and redraws the current page with the chosen sort
                    // key.
                    this.iDataViewPaginationCtrl.RefreshGui(sortColumn);
                    bButtonPressed.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Increments the Page counter by one based on the current value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            if(bButtonPressed.CheckLockAndSetIfFree())
            {
                // Highlights the first page button only when the controller reports that the page
                // range actually moved; at the last page nothing changes.
                if (this.iDataViewPaginationCtrl.PageButtonPageIncrement())
                {
                    this.SetButtonColor(0);
                }
                bButtonPressed.ReleaseLock();
            }
        }

        /// <summary>
        /// Decrements the Page counter by one based on the current value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (bButtonPressed.CheckLockAndSetIfFree())
            {
                // Same as the right arrow: the first button is highlighted only when the
                // controller moved back a range.
                if (this.iDataViewPaginationCtrl.PageButtonPageDecrement())
                {
                    this.SetButtonColor(0);
                }
                bButtonPressed.ReleaseLock();
            }
        }

        /// <summary>
        /// Switches to the page of the clicked page button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnidx_Click(object sender, EventArgs e)
        {
            if (bButtonPressed.CheckLockAndSetIfFree())
            {
                // Stays -1 only if the sender is none of the four buttons. In that case
                // SetButtonColor clears every highlight and -1 is passed on to the controller.
                int newPage = -1;
                ImageButton imgBtnSender = sender as ImageButton;
                if (imgBtnSender.Equals(this.btnidx0))
                {
                    newPage = 0;
                }
                if (imgBtnSender.Equals(this.btnidx1))
                {
                    newPage = 1;
                }
                if (imgBtnSender.Equals(this.btnidx2))
                {
                    newPage = 2;
                }
                if (imgBtnSender.Equals(this.btnidx3))
                {
                    newPage = 3;
                }
                // The highlight is drawn before the controller loads the page, so the pressed
                // button shows its state while the page loads.
                this.SetButtonColor(newPage);
                this.iDataViewPaginationCtrl.PageButtonClick(newPage);
                bButtonPressed.ReleaseLock();
            }
        }

        /// <summary>
        /// Worked example: idxselected 2 paints btnidx2 maroon and btnidx0, btnidx1 and btnidx3
        /// gray. Any value outside 0..3 leaves all four gray.
        /// </summary>
        private void SetButtonColor(int idxselected)
        {
            Color[] colorToSet = new Color[4];
            for (int ii = 0; ii < 4; ii++)
            {
                if (idxselected == ii)
                {
                    colorToSet[ii] = this.SELECTED_COLOR;
                }
                else
                {
                    colorToSet[ii] = this.UNSELECTED_COLOR;
                }
            }
            // The post-increment walks the color array in button order 0, 1, 2, 3.
            int idxtoset = 0;
            this.btnidx0.BackColor = colorToSet[idxtoset++];
            this.btnidx1.BackColor = colorToSet[idxtoset++];
            this.btnidx2.BackColor = colorToSet[idxtoset++];
            this.btnidx3.BackColor = colorToSet[idxtoset++];

            // Forces a repaint so the new button colors appear before any slow page load that
            // follows.
            this.Refresh();
        }

        private void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            // The behavior is only null before the first forced reload; until then the back button
            // does nothing.
            if (this.mIBelowButtonBehavior != null)
            {
                this.mIBelowButtonBehavior.PerformBackButton();
            }
        }

        /// <summary>
        /// In dummy mode this reaches DummyButtonBehaviorManageShowDetails, whose actions return at
        /// once.
        /// </summary>
        private void uiButtonRight_Click(object sender, UIMouseEventArgs e)
        {
            if (this.mIBelowButtonBehavior != null)
            {
                this.mIBelowButtonBehavior.PerformRightButton();
            }
        }

        private void uiButtonMiddle_Click(object sender, UIMouseEventArgs e)
        {
            // The selected row is checked before taking the lock, so an empty selection never
            // blocks other buttons.
            Cell currentCell = this.getSmartGridSelectedCell();
            if ((currentCell == null) || (!currentCell.Selected) || (currentCell.Row.StringData == null))
            {
                return;
            }
            if (this.mIBelowButtonBehavior != null)
            {
                // Holds the shared button lock across the whole middle action, so page and header
                // clicks are dropped until the action returns.
                if(bButtonPressed.CheckLockAndSetIfFree())
                {
                    this.mIBelowButtonBehavior.PerformMiddleButton();
                    bButtonPressed.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Make the check column for deleting data show or not show.
        /// </summary>
        /// <param name="showColumnCheck">True if you want to show the delete column.</param>
        private void ColumnCheckResizeToggle(bool showColumnCheck)
        {
            // Hidden check column: the cable ID column gets its full width back and the footer
            // switches to rename/delete behavior. Shown: the cable ID column shrinks by the check
            // column's 30.
            if (!showColumnCheck)
            {
                this.columnCheck.Width = 0;
                this.columnCableID.Width = CABLE_ID_COLUMN_WIDTH;
                // Each branch installs a behavior and paints it. The footer-behavior callers
                // overwrite it right after this method returns, so what stays in place is decided
                // by the caller.
                this.mIBelowButtonBehavior = new BelowButtonBehaviorRenameDelete();
            }
            else
            {
                this.columnCheck.Width = CHECK_COLUMN_WIDTH;
                // this constant was discovered by trial and error.
                this.columnCableID.Width = 77;
                this.mIBelowButtonBehavior = new BelowButtonBehaviorManageShowDetails();
            }
            this.mIBelowButtonBehavior.ChangeButtonAppearance();
        }

        private void smartGridTestData_CheckBoxEdit(object sender, CheckBoxEditEventArgs e)
        {
            // this event is useless, and the check boxes don't seem to be doing anything either.
        }

        /// <summary>
        /// Handles the drawing of each cell in the grid. This event is supposed to
        /// allow each cell to be customized, but pagination is not implemented properly 
        /// when customizing each cell, instead use a virtual grid that asks for data only
        /// when being set manually.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smartGridTestData_CustomizeCell(object sender, CustomizeCellEventArgs e)
        {
            // BeginInit and EndInit bracket the style change so the grid repaints once per cell,
            // not on every property change.
            this.smartGridTestData.BeginInit();
            Cell currentCell = e.Cell;
            bool selected = currentCell.Selected;
            String styleNameToSet = null;
            // The pass/fail column is found by its name, so reordering the columns in the designer
            // keeps the lookup correct.
            int passfailIdx = this.smartGridTestData.Columns[this.columnPassFail.Name].Index;
            String passFail = "";
            Row row = currentCell.Row;
            // A row with no string data keeps passFail empty, so neither style branch matches.
            if (row.StringData != null)
            {
                string tempPassFail = row[passfailIdx].ToString();
                // remember that this color changing logic is based on the logic used in datadetailview;
                passFail = tempPassFail;
            }
            // Matching is exact and case-sensitive: "Pass" and "Fail" pick the green or red
            // styles. Any other text, such as "Fail*", "Info" or "UnTested", leaves the style name
            // null, and it is passed to the Styles lookup as is.
            if (passFail.Equals("Pass"))
            {
                if (selected)
                {
                    styleNameToSet = this.styleSelectedPass.Name;
                }
                else
                {
                    styleNameToSet = this.stylePass.Name;
                }
            }
            else if (passFail.Equals("Fail"))
            {
                if (selected)
                {
                    styleNameToSet = this.styleSelectedFail.Name;
                }
                else
                {
                    styleNameToSet = this.styleFail.Name;
                }
            }
            // The selected variants give the whole cell a green or red background instead of
            // colored text on black.
            e.Cell.Style = this.smartGridTestData.Styles[styleNameToSet];
            this.smartGridTestData.EndInit();
        }

        private void smartGridTestData_SelectionChanged(object sender, EventArgs e)
        {
        }

        #region Command Pattern code

        /// <summary>
        /// Sets the data pagination operation type.  only really used within the command patterns within this class.
        /// </summary>
        /// <param name="t">The T.</param>
        public void SetDataPaginationOperationType(TestDataMenuPaginationOperationTypeT t)
        {
            // Only stored here; the new mode takes effect when SetupBeforeShow next runs with the
            // reload flag set.
            this.mTestDataMenuPaginationOperationType = t;
        }

        /// <summary>
        /// Performs operations before the view is shown.
        /// </summary>
        public void SetupBeforeShow()
        {
            // Without a pending reload the list, controller and widths stay as they were; only the
            // one-time event hookup below runs.
            if (this.mforcereload)
            {
                // change the appearance based on the column being displayed
                this.columnDateTime.Width = DATETIME_COLUMN_WIDTH;
                this.columnCheck.Width = CHECK_COLUMN_WIDTH;
                this.columnCableID.Width = CABLE_ID_COLUMN_WIDTH;
                this.columnCategory.Width = CATEGORY_COLUMN_WIDTH;
                this.columnPassFail.Width = PASS_FAIL_COLUMN_WIDTH;
                // Cleared so a fresh list-ops instance is always built. The steps below rely on
                // one of the two mode branches having set both it and the controller.
                this.mIDataListOps = null;
                // The controller receives the four page buttons as an array, in index order, and
                // updates their text and visibility itself.
                ImageButton[] btnIdxArray = new ImageButton[] { this.btnidx0, this.btnidx1, this.btnidx2, this.btnidx3 };
                TestType testTypeGivenBasedOnCommand = TestType.OTHERS;
                if (mTestDataMenuPaginationOperationType == TestDataMenuPaginationOperationTypeT.View)
                {
                    // View mode takes its test type from the view mind and uses the message-box
                    // overlay for long queries.
                    mIDataListOps = new DataListOps();
                    iDataViewPaginationCtrl = new UiDataViewPaginationController(btnIdxArray,
                                                    mAbstractActionController, this.smartGridTestData,
                                                    this.mITestDataMenuMessageBox);
                    // reset the column for checkbox to setup
                    this.columnCheck.Width = 0;
                    this.columnCableID.Width = CABLE_ID_COLUMN_WIDTH;
                    this.columnDateTime.Width = DATETIME_COLUMN_WIDTH;
                    this.columnCategory.Width = CATEGORY_COLUMN_WIDTH;
                    // Starts in plain view mode, with the check column hidden and the footer
                    // showing detail and manage buttons.
                    this.mIBelowButtonBehavior = new BelowButtonBehaviorManageShowDetails();
                    testTypeGivenBasedOnCommand = mAbstractActionController.ModelMediatorFacade.TestViewMind.TestType;
                    // need to disable key navigation here because key navigation will cause an infinite loop of LanguageChanged which will
                    // cause the exception of "ClockDisplay" which will crash the whole application.
                    this.smartGridTestData.KeyNavigation = false;
                }
                // AutoTestLbt mode hides the time column and widens cable ID to 175 to use the
                // space. The footer is inert, and the test type is derived from the unit type the
                // device booted as.
                if (mTestDataMenuPaginationOperationType == TestDataMenuPaginationOperationTypeT.AutoTestLbt)
                {
                    mIDataListOps = new AutoTestLbtListOps();
                    this.iDataViewPaginationCtrl = new UiAutoTestLbtViewPaginationController(btnIdxArray,
                                                    mAbstractActionController, this.smartGridTestData);
                    // make the column zero width for the checkboxes
                    this.columnCheck.Width = 0;
                    this.columnCableID.Width = 175;
                    this.columnDateTime.Width = 0;
                    this.columnCategory.Width = CATEGORY_COLUMN_WIDTH;
                    this.mIBelowButtonBehavior = new DummyButtonBehaviorManageShowDetails();
                    // Mapping: CABLE_ONLY gives LBT, FIBER_ONLY gives LBTCABLEONLY and COPPER_ONLY
                    // gives MTP. Any other boot type throws before anything else is set up.
                    switch (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp)
                    {
                        case UnitInfoOnBootUp.CABLE_ONLY:
                            testTypeGivenBasedOnCommand = TestType.LBT;
                            break;
                        case UnitInfoOnBootUp.FIBER_ONLY:
                            testTypeGivenBasedOnCommand = TestType.LBTCABLEONLY;
                            break;
                        case UnitInfoOnBootUp.COPPER_ONLY:
                            testTypeGivenBasedOnCommand = TestType.MTP;
                            break;
                        default:
                            throw new Exception();
                    }
                    // Written back to the view mind so other parts of the program see the same
                    // test type as this list.
                    mAbstractActionController.ModelMediatorFacade.TestViewMind.TestType = testTypeGivenBasedOnCommand;
                    // Key navigation is turned back on here because only View mode turns it off.
                    this.smartGridTestData.KeyNavigation = true;
                }
                // Fiber means FIBER_ONLY and copper means CABLE_ONLY. COPPER_ONLY matches neither
                // check, so it reaches NotSupportedException unless its test type counts as an
                // "others" type.
                bool isCurrentUnitTypeFiber = (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp ==
                                               UnitInfoOnBootUp.FIBER_ONLY);
                bool isCurrentUnitTypeCopper = (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp ==
                                                UnitInfoOnBootUp.CABLE_ONLY);
                // Example: a FIBER_ONLY unit showing a non-others type gets LBTCABLEONLY and
                // ShowFiberOnly, whatever type the mode branch picked.
                DataViewFilteringE filter;
                // other tests viewing is handled in a much different way.
                if (GlobalDictionaries.IsTestTypeOthers(testTypeGivenBasedOnCommand))
                {
                    filter = DataViewFilteringE.ShowAllTestResults;
                }
                else if (isCurrentUnitTypeFiber)
                {
                    testTypeGivenBasedOnCommand = TestType.LBTCABLEONLY;
                    filter = DataViewFilteringE.ShowFiberOnly;
                }
                else if (isCurrentUnitTypeCopper)
                {
                    testTypeGivenBasedOnCommand = TestType.LBT;
                    filter = DataViewFilteringE.ShowCopperOnly;
                }
                else
                {
                    // no other unit is supported yet.
                    throw new NotSupportedException();
                }
                // The controller and test type must be set before any row is turned into a preview
                // or a database lookup.
                this.mIDataListOps.SetAbstractController(mAbstractActionController);
                this.mIDataListOps.SetTestType(testTypeGivenBasedOnCommand);
                this.mIBelowButtonBehavior.ChangeButtonAppearance();
                //hide button to mimic a rolling screen processed in controller
                this.btnidx0.Visible = false;
                this.btnidx1.Visible = false;
                this.btnidx2.Visible = false;
                this.btnidx3.Visible = false;
                // The first page button is highlighted to match the controller starting on the
                // first page.
                this.SetButtonColor(0);
                btnidx0.Text = String.Empty;
                btnidx1.Text = String.Empty;
                btnidx2.Text = String.Empty;
                btnidx3.Text = String.Empty;
                // Old rows are cleared before the new filter and headers are applied, so no rows
                // from the previous mode remain visible.
                this.smartGridTestData.Rows.Clear();
                this.iDataViewPaginationCtrl.SetFilter(filter);
                this.iDataViewPaginationCtrl.SetDefaultHeaderTextGridView();
                // The controller sets up before the view is shown; the page itself is loaded in
                // ProcessAfterShowGui.
                this.iDataViewPaginationCtrl.ProcessBeforeShowGui();
            }

            // Runs on every show, but initEvents subscribes only on its first call.
            initEvents();
        }

        /// <summary>
        /// Performs Operations after the view is shown.
        /// </summary>
        public void ProcessAfterShow()
        {
            // Loading after the view is visible lets the wait overlay appear during the query.
            // Clearing the flag here makes the next show reuse the list unless a reload is
            // requested again.
            if (this.mforcereload)
            {
                // we need to force a reset of all the cached cells and a reload of the page.
                this.iDataViewPaginationCtrl.ProcessAfterShowGui();
                mforcereload = false;
            }
            // Focus goes to the grid even when nothing was reloaded, so key navigation (where
            // enabled) works at once.
            smartGridTestData.Focus();
        }

        /// <summary>
        /// Performs operations after the view is hidden.
        /// </summary>
        public void ProcessViewAfterHide()
        {
            // Hides any wait overlay left from a footer action, so it is not seen when the view
            // returns.
            mITestDataMenuMessageBox.Hide();
        }

        /// <summary>
        /// Forces a reload of the page.
        /// </summary>
        public void ForceReloadOfList()
        {
            mforcereload = true;
        }

        /// <summary>
        /// Refreshes the current row change status.
        /// Use this when label manager receives changes and updates the filebasedlabellist.
        /// </summary>
        public void RefreshCurrentRowChangeStatus()
        {
            // Reads the entry at the label list's current index; all the parallel lists (names,
            // flags, grades, types) are indexed by that same position.
            FileBasedLabelListDoneData fileBasedLabelListDoneData = mAbstractActionController.ModelMediatorFacade.LabelManagerController.GetFilebasedListDoneData();
            int idx = fileBasedLabelListDoneData.CurrentIndex;
            LbtAttribFlagE lbtAttributeFlag = fileBasedLabelListDoneData.AttribFlag[idx];
            TestDataMenuRowData testDataMenuRowData = new TestDataMenuRowData();
            testDataMenuRowData.CableId = fileBasedLabelListDoneData.LabelNameList[idx];
            // The grade text is taken before the flags are checked, because the untested case
            // below clears it.
            String testLimitGradeString = CopperDictionary.GetStringFromTestLimitGradeForDataAndLbtView(fileBasedLabelListDoneData.TestLimitGrades[idx]);
            // if a pass result:
            if ((LbtAttribFlagE.PASS & lbtAttributeFlag) == LbtAttribFlagE.PASS)
            {
                testDataMenuRowData.PassFail = "Pass";
            }
            // if a fail result
            if ((LbtAttribFlagE.FAIL & lbtAttributeFlag) == LbtAttribFlagE.FAIL)
            {
                testDataMenuRowData.PassFail = "Fail";
            }
            // if local borrowed a pass.
            if ((LbtAttribFlagE.LOCAL_BORROW_PASS_FLAG & lbtAttributeFlag) == LbtAttribFlagE.LOCAL_BORROW_PASS_FLAG)
            {
                testDataMenuRowData.PassFail = "Fail*";
            }
            // if local borrowed a fail... should never happen.
            if ((LbtAttribFlagE.LOCAL_BORROW_FAIL_FLAG & lbtAttributeFlag) == LbtAttribFlagE.LOCAL_BORROW_FAIL_FLAG)
            {
                testDataMenuRowData.PassFail = "Pass*";
            }
            // if it has been informed
            if ((LbtAttribFlagE.TEST_INFORMATION_ONLY & lbtAttributeFlag) == LbtAttribFlagE.TEST_INFORMATION_ONLY)
            {
                testDataMenuRowData.PassFail = "Info";
            }
            // if it is untested
            if ((LbtAttribFlagE.UNTESTED & lbtAttributeFlag) == LbtAttribFlagE.UNTESTED)
            {
                testDataMenuRowData.PassFail = "UnTested";
                testLimitGradeString = String.Empty;
            }
            // The time stamp is not set here; the private overload writes whatever Datetime the
            // row data holds.
            testDataMenuRowData.Category = testLimitGradeString;
            testDataMenuRowData.SetTestTypeString(fileBasedLabelListDoneData.TestTypes[idx]);
            // The overload does the grid update on the UI thread, since this method may be called
            // from the label manager's thread.
            this.RefreshCurrentRowChangeStatus(testDataMenuRowData);
        }

        private void RefreshCurrentRowChangeStatus(TestDataMenuRowData testDataMenuRowData)
        {
            // Runs through ViewMethodAutoInvokeIfNeeded, so the grid is only touched from the UI
            // thread.
            DelegateVoidReturnVoidParam refreshRow = delegate()
            {
                Cell currentCell = this.mTestDataMenuPaginationCell.GetCachedData();
                // Without a cell cached by a click in AutoTestLbt mode, the grid is left
                // unchanged; only the pass check below still runs.
                if (currentCell != null)
                {
                    this.smartGridTestData.BeginInit();
                    Row selectedRow = currentCell.Row;
                    int selectedRowIdx = currentCell.RowIndex;
                    // update the row values.
                    selectedRow.StringData[1] = testDataMenuRowData.PassFail;
                    selectedRow.StringData[2] = testDataMenuRowData.Category;
                    selectedRow.StringData[3] = testDataMenuRowData.CableId;
                    selectedRow.StringData[4] = testDataMenuRowData.Datetime;
                    selectedRow.StringData[5] = testDataMenuRowData.TestTypeEnumString;
                    // fire rowchanged event.
                    this.smartGridTestData.Rows.RemoveAt(selectedRowIdx);
                    this.smartGridTestData.Rows.Insert(selectedRowIdx, selectedRow);
                    this.smartGridTestData.EndInit();
                    this.smartGridTestData.Refresh();
                }
                // A pass (case-insensitive) drops the cached cell, so later status changes do not
                // rewrite a row that is already complete.
                if (testDataMenuRowData.PassFail.ToUpper() == "PASS")
                {
                    mTestDataMenuPaginationCell.DestroyData();
                }
            };
            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, refreshRow);
        }

        public void ClearForGc()
        {
            // The controller is released on the UI thread. When no forced reload has ever created
            // a controller, this does nothing.
            DelegateVoidReturnVoidParam clearER = delegate()
                                                      {
                                                          if (iDataViewPaginationCtrl != null)
                                                          {
                                                              iDataViewPaginationCtrl.ClearForGc();
                                                          }
                                                      };
            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, clearER);
        }

        /// <summary>
        /// Used after a rename or delete: the flag must be set first, or SetupBeforeShow and
        /// ProcessAfterShow would skip the reload.
        /// </summary>
        private void ForceReloadListAndShowAgain()
        {
            this.ForceReloadOfList();
            this.SetupBeforeShow();
            this.ProcessAfterShow();
        }

        /// <summary>
        /// Base for turning grid rows back into test data. The concrete classes differ only in how
        /// rows map to database test ids and how deletion is done.
        /// </summary>
        public abstract class AbstractDataListOps
        {
            /// <summary>
            /// Fallback test type used by GetSinglePreviewDataFromCell when the category text does
            /// not name a test type.
            /// </summary>
            protected TestType mTestType;

            protected AbstractGenericActionController mAbstractActionCtrl;

            /// <summary>
            /// Both cachedDataRow arrays are the pagination controller's cached rows for the
            /// current filter, which the grid rows are matched against.
            /// </summary>
            public abstract int[] GetIndexFromRows(Row[] rows, DataRow[] cachedDataRow);
            public abstract bool DeleteData(Row[] rows, DataRow[] cachedDataRow);

            public void SetAbstractController(AbstractGenericActionController a)
            {
                this.mAbstractActionCtrl = a;
            }
            public void SetTestType(TestType t)
            {
                this.mTestType = t;
            }
            public SingleDataPreviewOnList GetSinglePreviewDataFromCell(Cell c)
            {
                // Returns null for a deselected cell or an empty row; callers that do not check
                // this would dereference null.
                if ((!c.Selected) || (c.Row.StringData == null))
                {
                    return null;
                }
                DateTime? datetime = null;
                // Column 4 is the displayed time. It is parsed back with the same format the list
                // uses to print it; a blank or unparsable value gives a null date.
                String tempString = c.Row.StringData[4];
                tempString = StringHelper.SafeTrimmer(tempString);
                if (!string.IsNullOrEmpty(tempString))
                {
                    try
                    {
                        CultureInfo culture = CultureInfo.InvariantCulture;
                        // The format comes from the current system settings, so a row printed
                        // under an older format setting no longer parses and yields null.
                        string stringFormat = mAbstractActionController.ModelMediatorFacade.SigmaDateTime.GetDateTimeStringFormat(
                                mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().DateTimeFormat, true);

                        datetime = DateTime.ParseExact(tempString, stringFormat, culture);
                    }
                    catch
                    {
                        datetime = null;
                    }
                }
                // Cable ID comes from column 3 and the displayed result text from column 1; the
                // result text is turned into the enum by the shared dictionary.
                tempString = c.Row.StringData[3];
                tempString = StringHelper.SafeTrimmer(tempString);
                String cableId = tempString;
                tempString = c.Row.StringData[1];
                tempString = StringHelper.SafeTrimmer(tempString);
                ResultType resultType = GlobalDictionaries.DataMenuDisplayResultTypeFromString(tempString);
                tempString = c.Row.StringData[2];
                tempString = StringHelper.SafeTrimmer(tempString);
                // An unrecognized category such as "MPO" leaves OFF_GRADE, because the parse
                // failure is swallowed.
                TestLimitGrade testLimitGrade = TestLimitGrade.OFF_GRADE;
                try
                {
                    testLimitGrade = (TestLimitGrade)Enum.Parse(typeof(TestLimitGrade), tempString, true);
                }
                catch
                {
                }
                TestType tempTestType = this.mTestType; // temporal test type.
                // Exact, case-sensitive category values override the test type: "PM" gives PM,
                // "MPO" gives MTP and "IP" gives IP. Anything else keeps mTestType.
                switch (tempString)
                {
                    case "PM":
                        tempTestType = TestType.PM;
                        break;
                    case "MPO":
                        tempTestType = TestType.MTP;
                        break;
                    case "IP":
                        tempTestType = TestType.IP;
                        break;
                    default:
                        break; // do not change the test type.
                }
                return new SingleDataPreviewOnList
                {
                    cableId = cableId,
                    dateTime = datetime,
                    passfailtype = resultType,
                    testType = tempTestType,
                    testLimitGrade = testLimitGrade
                };
            }

            /// <summary>
            /// Selects a test to become the current cell.
            /// </summary>
            /// <param name="c">The c.</param>
            /// <returns>true if it acutally selected the test from data, false if it wasn't able to query for data</returns>
            public bool SelectCellFromGridView(Cell c)
            {
                // Returns false only when this unit cannot switch to the row's test type or when
                // the stored result no longer exists. A null or deselected cell counts as success.
                bool retVal;
                // MUTUAL EXCLUSION SECTION
                // Keep this section simple, it should be deterministic, with clearly defined
                // decision points. Please note that while the mutual exclusion is present, the 
                // queries below are costly. Only proceed if the determinant factors are safe.
                // to prevent data corruption
                try
                {
                    // Communication is paused for the whole lookup and resumed in the finally
                    // block, including on the early returns and on exceptions.
                    mAbstractActionController.ModelMediatorFacade.ComplexCloudController.CommInterface.PauseComm();
                    // select the current test, only if a cell was successfully clicked.
                    retVal = true;
                    if ((c != null) && (c.Selected))
                    {
                        SingleDataPreviewOnList singlePreview = GetSinglePreviewDataFromCell(c);
                        SigmaTestResult testResult = null;
                        IDisplaySwitcher mswitch = mAbstractActionController.InterfaceSwitchingManager.DisplaySwitcher;
                        // The view mind's test type is changed before the switch check, so it
                        // holds the row's type even when the check fails.
                        mAbstractActionCtrl.ModelMediatorFacade.TestViewMind.TestType = singlePreview.testType;
                        DebuggerFactory.DefaultDebugger.WriteLine("In SelectCellFromGridView:" + singlePreview.testType.ToString());
                        // Getting test type from current test.
                        // Based on test type, type check the results and change mode accordingly.
                        bool gonogo = mswitch.CanSwitchBasedFromUnitInfoBootupType(
                            mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp,
                            singlePreview.testType);

                        // On a refused switch a message naming the cable ID is shown, closes after
                        // 2000, and false is returned.
                        if (!gonogo)
                        {
                            mAbstractActionController.SigmaMessageBox.ShowModalMode(
                                mAbstractActionController.ModelMediatorFacade.LanguageMgrController
                                                   .GetString(LanguageKey.NotaConfiguredUNIT) +
                                StringHelper.SafeTrimmer(singlePreview.cableId));
                            mAbstractActionController.SigmaMessageBox.CloseAsync(2000);
                            return false;
                        }

                        // Each case switches the display group before loading, so the result is
                        // shown in the matching UI. PM and IP set their own UI state and return at
                        // once, skipping the shared display below.
                        switch (singlePreview.testType)
                        {
                            case TestType.LBT:
                                mswitch.Switch(TestTypeGroup.COPPER, singlePreview.testType);
                                testResult = mAbstractActionCtrl.ModelMediatorFacade.Db.getCopperResults(singlePreview);
                                // Copper results also update the copper rules and the locator peak
                                // from the stored data before being shown.
                                if (testResult != null)
                                {
                                    SigmaTestResultUtilityCopper.UpdateCopperRulesFromData(testResult);
                                    mAbstractActionController.ModelMediatorFacade.LocatorViewMind.LocatorPeakFromData(testResult);
                                }
                                break;
                            case TestType.FiberRemoteMode:
                            case TestType.LBTCABLEONLY:
                                mswitch.Switch(TestTypeGroup.FIBER, singlePreview.testType);
                                testResult = mAbstractActionCtrl.ModelMediatorFacade.Db.getFiberResult(singlePreview);
                                break;
                            case TestType.MTP:
                                mswitch.Switch(TestTypeGroup.MPO, singlePreview.testType);
                                testResult = mAbstractActionCtrl.ModelMediatorFacade.Db.getMPOResult(singlePreview);
                                break;
                            case TestType.PM:
                                mswitch.Switch(TestTypeGroup.FIBERPM, singlePreview.testType);
                                testResult = mAbstractActionCtrl.ModelMediatorFacade.Db.getFiberResult(singlePreview);
                                mAbstractActionCtrl.StrategyAutotestDataToGuiManager.SetTestResult(TestResultContainerOriginE.Client, testResult, true);
                                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.TESTRESULT_FIBERPM);
                                return retVal;
                            case TestType.IP:
                                mswitch.Switch(TestTypeGroup.INSPECTION, singlePreview.testType);
                                testResult = mAbstractActionCtrl.ModelMediatorFacade.Db.getInspectionResult(singlePreview);
                                // The probe's state after taking the result decides between the
                                // disabled and the normal inspection screen.
                                InspectionProbeStateE probeState = mAbstractActionController.ModelMediatorFacade.InspectionProbeOps.setTestResult(testResult);
                                if (probeState == InspectionProbeStateE.Disabled)
                                {
                                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.TESTRESULT_INSPECTOR_DISABLED);
                                }
                                else
                                {
                                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.TESTRESULT_INSPECTOR);
                                }
                                return retVal;
                            default:
                                // unsupported test type.
                                throw new Exception();
                        }
                        // LBT, fiber and MTP results reach this point. Found results are shown as
                        // a post-mortem view through the autotest display path.
                        if (testResult != null)
                        {
                            mAbstractActionCtrl.ModelMediatorFacade.TestResultsContainer.SetTestResult(TestResultContainerOriginE.Client, testResult);
                            // change the behavior, so that the data is shown as a post-mortem result.
                            AutoTestUiMindData container = AutoTestUiMindData.GetContainer();
                            container.strategy = AutotestMenuStrategyE.ViewPostMortemResult;
                            ABaseAutoTestDataDisplay adisp;
                            adisp = mAbstractActionCtrl.AutoTestDataDisplayOps;
                            adisp.ChangeBehaviorAndPrepareViewAndProcessTestResult(container, true);
                            retVal = true;
                        }
                        else
                        {
                            // A missing result is treated as deleted: the current label is marked
                            // untested with OFF_GRADE and LBT, and the row is redrawn through
                            // RefreshCurrentRowChangeStatus.
                            mAbstractActionController.SigmaMessageBox.ShowModalMode(
                                mAbstractActionController.ModelMediatorFacade.LanguageMgrController
                                                   .GetString(LanguageKey.CABLE_DATA_DELETED));
                            mAbstractActionCtrl.ModelMediatorFacade.LabelManagerController.
                                FileBasedLabelList.UpdateStatus(
                                mAbstractActionCtrl.ModelMediatorFacade.LabelManagerController
                                                   .GetCurrentTrimmedLabel(),
                                LbtAttribFlagE.UNTESTED, TestLimitGrade.OFF_GRADE, TestType.LBT);
                            mAbstractActionController.DataViewList.RefreshCurrentRowChangeStatus();
                            retVal = false;
                        }
                    }
                    else
                    {
                        // Nothing to select is not treated as a failure, so callers do not show a
                        // deletion or error path.
                        retVal = true;
                    }
                }
                finally
                {
                    mAbstractActionController.ModelMediatorFacade.ComplexCloudController.CommInterface.ResumeComm();
                }
                return retVal;
            }
        }

        public class DataListOps : AbstractDataListOps
        {
            /// <summary>
            /// Matches each row to a database row by overall result byte, cable label and the time
            /// as the row shows it. Only the first match not yet taken is used for each row, so rows
            /// that share all three get one id each. Rows with no match are skipped.
            /// </summary>
            public override int[] GetIndexFromRows(Row[] rows, DataRow[] cachedDataRow)
            {
                // create the list to compare against
                List<int> indexList = new List<int>();
                // The database time stamp is formatted with this same format and culture so it can
                // be compared as text with the grid's time column.
                string timeFormat = mAbstractActionController.ModelMediatorFacade.SigmaDateTime.GetDateTimeStringFormat(
                    mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().DateTimeFormat, true);
                // iterate through the rows and get the index from the filtered database.

                // iterate through each of the rows with a fetched datarow
                foreach (Row currentRow in rows)
                {
                    String labelID = Convert.ToString(currentRow.StringData[3]);
                    String pass_fail_temp = currentRow.StringData[1];
                    // we are converting into the value as defined by the enum.
                    ResultType resultType = GlobalDictionaries.DataMenuDisplayResultTypeFromString(pass_fail_temp);
                    // The enum's byte value is compared directly with the Overall_Result_E column.
                    byte byteValue = (byte)resultType;
                    // iterate the (filtered) list from the database
                    // cellIdentifier cotains the label + - + date time.
                    foreach (DataRow dataRow in cachedDataRow)
                    {
                        // grab the overall result from this row
                        byte overalltestResult = (byte)dataRow["Overall_Result_E"];
                        // if matches.. which is more complex than just matching the label, we need to check the status
                        if (overalltestResult == byteValue)
                        {
                            // grab the label from this row
                            String labelfromdb = (String)dataRow["Cable_Label"];

                            // Example: a row showing "Pass", label A-1 and a time string matches
                            // only a database row whose result byte, label and formatted time are
                            // all equal.
                            String dateTimeToString = ((DateTime)dataRow["Time_Stamp"]).ToString(timeFormat, CultureInfo.InvariantCulture);
                            // if match
                            if (labelfromdb == labelID && dateTimeToString == currentRow.StringData[4] &&
                                !indexList.Contains((int)dataRow["Autotest_ID_AutoInc"]))
                            {
                                //add the autotest id of the row selected/clicked on the file that it was inside the list
                                indexList.Add((int)dataRow["Autotest_ID_AutoInc"]);
                                // Stops at the first free match, so the returned array follows the
                                // row order and may be shorter than rows.
                                break;
                            }
                        }
                    }
                }
                return indexList.ToArray();
            }

            public override bool DeleteData(Row[] rows, DataRow[] cachedDataRow)
            {
                // Ids come from the cached rows, so only tests on the currently loaded page range
                // can be found.
                int[] autotestIdsToDelete = this.GetIndexFromRows(rows, cachedDataRow);
                // remove the selected tests from the database.
                if (autotestIdsToDelete.Length != 0)
                {
                    // Returns true only when at least one id matched; the caller reloads the list
                    // only in that case.
                    mAbstractActionCtrl.ModelMediatorFacade.Db.removeTestResults(autotestIdsToDelete);
                    return true;
                }
                return false;
            }

        }

        public class AutoTestLbtListOps : AbstractDataListOps
        {
            public override int[] GetIndexFromRows(Row[] rows, DataRow[] cachedDataRow)
            {
                // Both operations throw for any call. In AutoTestLbt mode the footer uses the
                // dummy behavior, so rename and delete are not reached through its buttons.
                throw new Exception("The method or operation is not implemented.");
            }

            public override bool DeleteData(Row[] rows, DataRow[] cachedDataRow)
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Footer behaviors follow a state pattern. Each subclass defines the images and the
        /// actions of the back, middle and right buttons, and a subclass may install the next
        /// behavior on the view.
        /// </summary>
        public abstract class ABaseBelowButtonBehavior
        {
            /// <summary>
            /// Static, so all behavior instances share one view and one skin template; setting
            /// these for a new view redirects every behavior.
            /// </summary>
            protected static TestDataMenuPagination mTestDataMenuPagination;

            protected static AbstractSkinTemplate mAbstractSkinTemplate;

            /// <summary>
            /// abstract method for changing the appearance of each button in the footer.
            /// </summary>
            public abstract void ChangeButtonAppearance();
            public abstract void PerformBackButton();
            public abstract void PerformRightButton();
            public abstract void PerformMiddleButton();
            public static void SetTestDataMenuPagination(TestDataMenuPagination t)
            {
                ABaseBelowButtonBehavior.mTestDataMenuPagination = t;
            }
            public static void SetAbstractSkinTemplate(AbstractSkinTemplate a)
            {
                ABaseBelowButtonBehavior.mAbstractSkinTemplate = a;
            }
        }

        public class BelowButtonBehaviorManageShowDetails : ABaseBelowButtonBehavior
        {
            /// <summary>
            /// ColumnCheckResizeToggle(true) installs and paints a ManageShowDetails behavior. The
            /// next two lines must follow it to leave RenameDelete active with its rename and
            /// delete images.
            /// </summary>
            public override void PerformRightButton()
            {
                mTestDataMenuPagination.ColumnCheckResizeToggle(true);
                mTestDataMenuPagination.mIBelowButtonBehavior = new BelowButtonBehaviorRenameDelete();
                mTestDataMenuPagination.mIBelowButtonBehavior.ChangeButtonAppearance();
            }

            public override void PerformBackButton()
            {
                // Back in view mode leaves the screen by returning to the previous UI state.
                mAbstractActionController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            }

            public override void PerformMiddleButton()
            {
                // The wait overlay is shown before the retrieval starts, so it is visible while
                // data is fetched.
                mTestDataMenuPagination.mITestDataMenuMessageBox.ShowAndSetText(
                    mAbstractActionController.ModelMediatorFacade.LanguageMgrController
                                             .GetString(LanguageKey.WARNING_WAIT_FOR_DATA_RETRIEVAL));
                DelegateVoidReturnVoidParam tt = delegate()
                {
                    // The static lock makes sure only one retrieval runs at a time across all
                    // instances of this behavior.
                    lock (objlock)
                    {
                        Cell currentCell = mTestDataMenuPagination.getSmartGridSelectedCell();
                        bool isDataRetrieved = mTestDataMenuPagination.mIDataListOps.SelectCellFromGridView(currentCell);
                        // On success the result display takes over the screen. On failure the
                        // overlay is hidden on the UI thread, since this delegate runs on a pool
                        // thread.
                        if (!isDataRetrieved)
                        {
                            DelegateVoidReturnVoidParam deletedata = delegate()
                            {
                                mTestDataMenuPagination.mITestDataMenuMessageBox.Hide();
                            };
                            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(deletedata);
                        }
                    }
                };
                // The message box is closed after StaticStartJoin returns, once the delegate has
                // been handed over.
                ThreadPoolHelper.StaticStartJoin(tt);
                // close the sigma messagebox!
                mAbstractActionController.SigmaMessageBox.CloseAsync();
            }

            public override void ChangeButtonAppearance()
            {
                // Restores the default images and clears any button text left from another
                // behavior.
                mTestDataMenuPagination.LoadDefaultBottomButtonImages();
                mTestDataMenuPagination.uiButtonMiddle.Text = string.Empty;
                mTestDataMenuPagination.uiButtonRight.Text = string.Empty;
            }

            private static readonly object objlock = new Object();
        }

        public class BelowButtonBehaviorRenameDelete : ABaseBelowButtonBehavior
        {

            public override void PerformRightButton()
            {
                // Label settings are fetched before the confirmation prompt.
                mAbstractActionController.ModelMediatorFacade.LabelSettingData.FetchData();
                // prompt the user.
                DialogResult dr = mAbstractActionController.SigmaMessageBox.ShowMessageBox(string.Empty,
                                                                                           mAbstractActionController
                                                                                               .
                                                                                               ModelMediatorFacade.
                                                                                               LanguageMgrController
                                                                                               .GetString(
                                                                                                   LanguageKey.
                                                                                                       PROMPT_DELETE_SELECTED_TEST),
                                                                                           MessageBoxIcon.Question,
                                                                                           MessageBoxButtons.YesNoCancel);
                // process the user response.
                if (!ViewUtilityCrossCut.IsDialogResultOkOrYes(dr))
                {
                    // Any answer other than OK or Yes cancels without touching the database.
                    return;
                }
                List<Row> rowList = new List<Row>();
                // iterate through the GUI and only delete the rows that have been checked.
                foreach (Row row in mTestDataMenuPagination.smartGridTestData.Rows)
                {
                    // Column 0 holds the checkbox state as text. A row counts as checked when that
                    // text contains "TRUE" in any letter case.
                    String tempString = row.StringData[0];
                    if (tempString.ToUpper().IndexOf(@"TRUE") != -1)
                    {
                        rowList.Add(row);
                    }
                }
                // Deletion matches rows against the controller's cached database rows. The list is
                // reloaded only when at least one test was removed.
                bool deletehasbeenperformed = mTestDataMenuPagination.mIDataListOps.DeleteData(rowList.ToArray(),
                                                                                               mTestDataMenuPagination.
                                                                                                   iDataViewPaginationCtrl
                                                                                                   .GetCachedDataRows());
                if (deletehasbeenperformed)
                {
                    mTestDataMenuPagination.ForceReloadListAndShowAgain();
                }
            }

            public override void PerformMiddleButton()
            {
                // rename selected test.
                Cell currentCell = mTestDataMenuPagination.getSmartGridSelectedCell();
                // The label is taken from the selected cell. An empty or missing label ends the
                // rename without prompting.
                SingleDataPreviewOnList singleDataPreview = mTestDataMenuPagination.mIDataListOps.GetSinglePreviewDataFromCell(currentCell);
                // trim the label
                String currentLabel = null;
                if (singleDataPreview != null)
                {
                    currentLabel = StringHelper.SafeTrimmer(singleDataPreview.cableId);
                }
                if (!String.IsNullOrEmpty(currentLabel))
                {
                    // prompt the user.
                    KeyboardInputOutputData kioData = mAbstractActionController.ViewKeyboardInputBox.ShowMultilineKeyboard(string.Empty, string.Empty, false, KeyboardMode.Configuration, 40);
                    // process the user response.
                    String newLabel = kioData.DataStringTrimmed;

                    // A cancelled keyboard or blank input ends the rename without changes.
                    if (kioData.IsDataAccepted && !String.IsNullOrEmpty(newLabel))
                    {
                        // we trim the labels here before renaming.
                        newLabel = DbUtilities.TrimCableLabel(newLabel);
                        // we RECHECK only at this point if the label exists as it could have been changed
                        // while prompting the user to rename
                        bool bLabelexists;
                        // Rechecked after the prompt, because the label may have been created
                        // while the keyboard was open. A duplicate only shows a message.
                        bLabelexists = mAbstractActionController.ModelMediatorFacade.Db.CheckIfLabelIdExist(newLabel);
                        bool dorename = false;
                        if (bLabelexists)
                        {
                            mAbstractActionController.SigmaMessageBox
                                .ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController
                                                  .GetString(LanguageKey.DUPLICATE_CABLE_ID));
                        }
                        else
                        {
                            dorename = true;
                        }
                        if (dorename)
                        {
                            // Only the selected row is mapped to ids. Rows that share its result,
                            // label and time map to separate ids, and this single row gets the
                            // first free one.
                            int[] ids = mTestDataMenuPagination.mIDataListOps.GetIndexFromRows(new Row[] { currentCell.Row },
                                mTestDataMenuPagination.iDataViewPaginationCtrl.GetCachedDataRows());
                            mAbstractActionController.ModelMediatorFacade.Db.renameTestResult(ids, newLabel);
                            // reload the screen.
                            mTestDataMenuPagination.ForceReloadListAndShowAgain();
                        }
                    }
                }

            }

            public override void PerformBackButton()
            {
                // ColumnCheckResizeToggle(false) installs RenameDelete, and the next two lines
                // replace it so ManageShowDetails with its default images ends up active.
                mTestDataMenuPagination.ColumnCheckResizeToggle(false);
                mTestDataMenuPagination.mIBelowButtonBehavior = new BelowButtonBehaviorManageShowDetails();
                mTestDataMenuPagination.mIBelowButtonBehavior.ChangeButtonAppearance();
            }


            public override void ChangeButtonAppearance()
            {
                // Rename and delete images replace the default detail images on the middle and
                // right buttons. The back image stays unchanged.
                mTestDataMenuPagination.uiButtonMiddle.Image = mAbstractSkinTemplate.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Rename);
                mTestDataMenuPagination.uiButtonRight.Image = mAbstractSkinTemplate.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Delete);
                
            }
        }

        public class DummyButtonBehaviorManageShowDetails : ABaseBelowButtonBehavior
        {
            /// <summary>
            /// Used in AutoTestLbt mode: all three footer images are removed and every action
            /// returns at once.
            /// </summary>
            public override void ChangeButtonAppearance()
            {
                mTestDataMenuPagination.uiButtonBack.Image = null;
                mTestDataMenuPagination.uiButtonMiddle.Image = null;
                mTestDataMenuPagination.uiButtonRight.Image = null;
            }

            public override void PerformBackButton()
            {
                return; // do nothing.
            }

            public override void PerformRightButton()
            {
                return; // do nothing.
            }

            public override void PerformMiddleButton()
            {
                return; // do nothing.
            }
        }
        #endregion

        #region IChangeThemeDynamic Members

        /// <summary>
        /// inits the theme using the IChangeThemeDynamic interface. This is the global theme mechanism.
        /// </summary>
        public void ChangeFontAndDisplayText(Sigma.Model.Localization.ABaseLanguageManager langMgr)
        {
            // Reapplies fonts and colors when the global theme changes; the designer's fixed fonts
            // on the grid and header style are replaced.
            ThemeManager.applyLabelRegularTheme(this.lblPleaseWait);
            ThemeManager.applySmartGridTheme(this.smartGridTestData);
            ThemeManager.applySmartGridStyleHeaderTheme(this.styleHeaderCell);
        }

        #endregion
    }
}
