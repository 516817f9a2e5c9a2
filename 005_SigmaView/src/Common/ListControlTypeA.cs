/*
 * Drives a reusable list screen: a rounded panel holding a title and a scrollable option view,
 * above a footer with back, middle and right buttons. ResetListType must run before the list is
 * used. It stores the list type and behavior, pushes shared settings into static members of
 * ListControlTypeAStrategy, sets up the footer, sets the title, and creates the handler that fills
 * the list. Selection changes pass the trimmed item label to that handler. Footer clicks either
 * turn the (behavior, type) pair into a UI state for the state machine, or call handler actions
 * such as add, select-or-deselect-all and delete.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Sigma.Controller;
using Sigma.Model.Interfaces;
using Sigma.View.Base;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;
using Sigma.Model.Licensing.Product;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.View.Skins;

namespace Sigma.View.Common
{
    /// <summary>
    /// The control is also themed through IChangeThemeDynamic, which calls ChangeFontAndDisplayText
    /// to refresh the title's header styling.
    /// </summary>
    public class ListControlTypeA : CommonView, IChangeThemeDynamic
    {
        private System.ComponentModel.IContainer components;
        private UIElementPanelControl uiElementPanelControl;
        private UIGridPanel uiGridPanel;
        private UIGridPanel uiGridPanelButtonFooter;
        private UIButton uiButtonBack;
        private UIButton uibtnMiddle;
        private UIButton uiButtonRight;
        private UIPanel uiPanelNVP;
        private UILabel uilblTitle;
        private UILabel uiLabelSite;
        private UIOptionView muiOptionView;
        private OptionSection optionSection1;
        private OptionLabel optionLabel1;
        private OptionCheckBox optionCheckBox1;
        private OptionSwitchButton optionSwitchButton1;
        private UIScrollIndicator uiScrollIndicator;

        /// <summary>
        /// Together with mListControlTypeBehavior, this picks the title, the handler and the state
        /// that each footer button leads to; both are set only by ResetListType.
        /// </summary>
        private ListControlTypeEnum mListControlType;
        private ListControlTypeBehavior mListControlTypeBehavior;
        /// <summary>
        /// Holds the list handler created by ResetListType; the selection and footer handlers call
        /// it without a null check, so ResetListType has to run first.
        /// </summary>
        private ListControlTypeAStrategy mCurrentHandler;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer grid has one full-width column and two rows: the list panel takes what is left
        /// and the footer takes a fixed 60 pixels. The footer grid splits its width into three
        /// equal columns, one per button.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl = new UIElementPanelControl();
            this.uiGridPanel = new UIGridPanel();
            this.uiGridPanelButtonFooter = new UIGridPanel();
            this.uiButtonBack = new UIButton();
            this.uibtnMiddle = new UIButton();
            this.uiButtonRight = new UIButton();
            this.uiPanelNVP = new UIPanel();
            this.uilblTitle = new UILabel();
            this.muiOptionView = new UIOptionView();
            this.optionSection1 = new OptionSection();
            this.optionLabel1 = new OptionLabel();
            this.optionCheckBox1 = new OptionCheckBox();
            this.optionSwitchButton1 = new OptionSwitchButton();
            this.uiScrollIndicator = new UIScrollIndicator();
            this.uiLabelSite = new UILabel();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = Color.DimGray;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new Size(272, 450);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiPanelNVP, 0, 0);
            this.uiGridPanel.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new GridLinePosition(60D, GridLineValueType.Pixel, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uibtnMiddle, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonRight, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            // 
            // uiButtonBack
            // 
            this.uiButtonBack.BackColor = Color.DimGray;
            this.uiButtonBack.BorderColor = Color.DarkSlateGray;
            this.uiButtonBack.ImageTransparentColor = Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = Color.Transparent;
            // 
            // uibtnMiddle
            // 
            this.uibtnMiddle.BackColor = Color.DimGray;
            this.uibtnMiddle.BorderColor = Color.DarkSlateGray;
            this.uibtnMiddle.ForeColor = Color.White;
            this.uibtnMiddle.IsFocusable = false;
            this.uibtnMiddle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uibtnMiddle.Name = "uibtnMiddle";
            this.uibtnMiddle.PressedBackground.BackColor = Color.Transparent;
            this.uibtnMiddle.TabIndex = 1;
            // 
            // uiButtonRight
            // 
            this.uiButtonRight.BackColor = Color.DimGray;
            this.uiButtonRight.BorderColor = Color.DarkSlateGray;
            this.uiButtonRight.ForeColor = Color.White;
            this.uiButtonRight.ImageTransparentColor = Color.Black;
            this.uiButtonRight.IsFocusable = false;
            this.uiButtonRight.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonRight.Name = "uiButtonRight";
            this.uiButtonRight.PressedBackground.BackColor = Color.Transparent;
            this.uiButtonRight.TabIndex = 2;
            // 
            // uiPanelNVP
            // 
            this.uiPanelNVP.BorderColor = Color.Silver;
            this.uiPanelNVP.BorderThickness = 2;
            this.uiPanelNVP.Children.Add(this.uilblTitle);
            this.uiPanelNVP.Children.Add(this.muiOptionView);
            this.uiPanelNVP.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanelNVP.Name = "uiPanelNVP";
            this.uiPanelNVP.Padding = new Thickness(2);
            this.uiPanelNVP.RoundedCornerRadius = 10;
            this.uiPanelNVP.TabIndex = 1;
            // 
            // uilblTitle
            // 
            this.uilblTitle.Font = new Font("Verdana", 12F, FontStyle.Bold);
            this.uilblTitle.ForeColor = Color.Cyan;
            this.uilblTitle.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 9, 9, 0, 0, 189, 25);
            this.uilblTitle.Name = "uilblTitle";
            this.uilblTitle.Text = "Sites - Title Here";
            // 
            // muiOptionView
            // 
            this.muiOptionView.AllowedScrollDirection = ScrollDirection.Vertical;
            this.muiOptionView.BorderColor = Color.Silver;
            this.muiOptionView.BorderThickness = 1;
            this.muiOptionView.BounceMode = BounceMode.None;
            this.muiOptionView.ForeColor = Color.White;
            this.muiOptionView.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 9, 40, 0, 0, 245, 327);
            this.muiOptionView.Name = "muiOptionView";
            this.muiOptionView.Padding = new Thickness(1);
            this.muiOptionView.PageAnimationDelay = 0;
            this.muiOptionView.RoundedCornerRadius = 5;
            this.muiOptionView.RowColor = Color.Transparent;
            this.muiOptionView.ScrollBarsMode = ScrollBarsMode.Indicator;
            this.muiOptionView.ScrollBarsVisibility = ScrollBars.Vertical;
            this.muiOptionView.Sections.Add(this.optionSection1);
            this.muiOptionView.TabIndex = 4;
            this.muiOptionView.VerticalScrollBarSize = 11;
            this.muiOptionView.VerticalScroller = this.uiScrollIndicator;
            // 
            // optionSection1
            // 
            this.optionSection1.Items.Add(this.optionLabel1);
            this.optionSection1.Items.Add(this.optionCheckBox1);
            this.optionSection1.Items.Add(this.optionSwitchButton1);
            this.optionSection1.Name = "optionSection1";
            // 
            // optionLabel1
            // 
            this.optionLabel1.Name = "optionLabel1";
            this.optionLabel1.Text = "optionLabel1";
            // 
            // optionCheckBox1
            // 
            this.optionCheckBox1.Name = "optionCheckBox1";
            this.optionCheckBox1.Text = "optionCheckBox1";
            // 
            // optionSwitchButton1
            // 
            this.optionSwitchButton1.Name = "optionSwitchButton1";
            this.optionSwitchButton1.Text = "optionSwitchButton1";
            // 
            // uiScrollIndicator
            // 
            this.uiScrollIndicator.Name = "uiScrollIndicator";
            this.uiScrollIndicator.Orientation = Orientation.Vertical;
            this.uiScrollIndicator.Padding = new Thickness(-1, 0, 0, 0);
            // 
            // uiLabelSite
            // 
            this.uiLabelSite.BorderColor = Color.Silver;
            this.uiLabelSite.BorderThickness = 1;
            this.uiLabelSite.Font = new Font("Arial", 11F, FontStyle.Regular);
            this.uiLabelSite.ForeColor = Color.White;
            this.uiLabelSite.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 100, 20);
            this.uiLabelSite.Name = "uiLabelSite";
            // 
            // ListControlTypeA
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "ListControlTypeA";
            this.Size = new Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls must exist before themes are applied and events are wired, so the order of
        /// these three calls matters.
        /// </summary>
        public ListControlTypeA()
        {
            InitializeComponent();
            initThemesLocal();
            initEvents();
        }

        /// <summary>
        /// Skin colours from ThemeManager override the colours set in InitializeComponent.
        /// </summary>
        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            ThemeManager.applyUIButtonThemeFooterButton(this.uibtnMiddle);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonRight);

            ThemeManager.applyUIPanelTheme(this.uiPanelNVP);

            ThemeManager.applyUIScrollIndicator(this.uiScrollIndicator);

            ThemeManager.applyUIOptionViewTheme(this.muiOptionView, true, true);

            // Only the back button gets an image here, because ResetListType resets the middle and
            // right images for each list type.
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);
        }

        public void initEvents()
        {
            this.uiButtonBack.Click += new UIMouseEventHandler(uiButtonBack_Click);
            this.uibtnMiddle.Click += new UIMouseEventHandler(uibtnMiddle_Click);
            this.uiButtonRight.Click += new UIMouseEventHandler(uiButtonRight_Click);
            this.muiOptionView.SelectionChanged += new EventHandler(muiOptionView_SelectionChanged);
        }

        /// <summary>
        /// Selection changes are ignored while the control is hidden. A null selection or a label
        /// that trims to empty counts as a failed selection and is not passed to the handler.
        /// </summary>
        void muiOptionView_SelectionChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                String listItemString = null;
                    
                OptionLabel selectedItem = this.muiOptionView.SelectedItem;//Get Reference To Selected Item
                if (selectedItem != null)
                {
                    listItemString = StringHelper.SafeTrimmer(selectedItem.Label); //Return Selected Item String
                }
                if (!string.IsNullOrEmpty(listItemString))
                {
                    // The option view is marked as successfully selected before the handler acts
                    // on the trimmed label.
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(true, this.muiOptionView);
                    this.mCurrentHandler.SelectItemFromListViewHandlerPassATrimmedString(listItemString);
                }
                else
                {
                    ViewUtility.UiOptionViewBehaviorAfterItemSelected(false, this.muiOptionView);
                }
            }
        }

        /// <summary>
        /// Returns true only when ViewUtilityCrossCut accepts the result as OK or Yes, so both No
        /// and Cancel abort.
        /// </summary>
        private bool messageBoxQuestion()
        {
            
            DialogResult result = mAbstractActionController.SigmaMessageBox.ShowMessageBox(string.Empty, mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.MSG_DeleteFromList), System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxButtons.YesNoCancel);
            if (!ViewUtilityCrossCut.IsDialogResultOkOrYes(result))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For SelectionAddManage with Site, for example, the target becomes SITE_DETAIL_MANAGE. A
        /// pair with no case, including every InsideManage pair, leaves the target UNDEFINED_VALUE
        /// and falls through to the deletion path below.
        /// </summary>
        void uiButtonRight_Click(object sender, UIMouseEventArgs e)
        {
            UIStates targetState = UIStates.UNDEFINED_VALUE;           

            if (mListControlTypeBehavior == ListControlTypeBehavior.SelectionAddManage)
            {
                switch(mListControlType)
                {
                    case ListControlTypeEnum.Operator:
                        targetState = UIStates.OPERATOR_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.Site:
                        targetState = UIStates.SITE_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.CustomCopperCable:
                        targetState = UIStates.SETTING_CUSTOM_CABLE_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.CustomCopperConnector:
                        targetState = UIStates.SETTING_CUSTOM_CONNECTOR_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.CustomFiberCable:
                        targetState = UIStates.SETTING_FIBER_CUSTOM_CABLE_DETAIL_MANAGE;
                        break;
                }
            }
            else if (mListControlTypeBehavior == ListControlTypeBehavior.SelectionManageWithNoAdd)
            {
                switch (mListControlType)
                {
                    case ListControlTypeEnum.Lbt:
                        targetState = UIStates.LIST_LBT_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.ZalronexTasks:
                        targetState = UIStates.TASK_SELECTION;
                        break;
                    case ListControlTypeEnum.CustomLimit:
                        targetState = UIStates.SETTING_CUSTOM_LIMIT_DETAIL_MANAGE;
                        break;
                    case ListControlTypeEnum.DeleteLic:
                        targetState = UIStates.DeleteLic;
                        break;
                }
            }

            //Now Target State Should No Longer Be UNDEFINED if Designed State Change for Selection or Manage Feature.
            if (targetState != UIStates.UNDEFINED_VALUE)
            {
                // A defined target means this button navigates, and no deletion is attempted.
                mIStateMachineController.SetCurrentState(targetState);
            }
            else
            {
                // In InsideManage the right button deletes: with at least one selected item it
                // asks for confirmation, otherwise it shows an invalid-selection message.
                if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage)
                {
                    //Do Deletion Behavior.                    
                    if (this.mCurrentHandler.ReturnSelectedItemCount() != 0)
                    {
                        if (messageBoxQuestion())
                        {                            
                            // This call runs only after the user answered Yes in
                            // messageBoxQuestion.
                            this.mCurrentHandler.DeleteOnFileListThenUpdateViewHandler(false);
                        }
                    }
                    else
                    {
                        //Send Error Message Saying invaild selection.
                        mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.MSG_PleaseSelectSelectableItem));
                    }
                }
            }
        }

        /// <summary>
        /// For Operator the handler adds in place through IAddable and the target stays
        /// UNDEFINED_VALUE. The other SelectionAddManage types navigate to a "new" state. In
        /// InsideManage the button toggles selection of all items.
        /// </summary>
        void uibtnMiddle_Click(object sender, UIMouseEventArgs e)
        {
            UIStates targetState = UIStates.UNDEFINED_VALUE;
            IAddable callingAbstractCastedController = null;

            if (mListControlTypeBehavior == ListControlTypeBehavior.SelectionAddManage)
            {
                switch (mListControlType)
                {
                    case ListControlTypeEnum.Operator:
                        callingAbstractCastedController = this.mCurrentHandler as IAddable;
                        callingAbstractCastedController.Add();
                        break;
                    case ListControlTypeEnum.Site:                        
                        targetState = UIStates.SITE_DETAIL_NEW;
                        break;
                    case ListControlTypeEnum.CustomCopperCable:
                        targetState = UIStates.SETTING_CUSTOM_CABLE_NEW;
                        break;
                    case ListControlTypeEnum.CustomCopperConnector:
                        targetState = UIStates.SETTING_CUSTOM_CONNECTOR_NEW;
                        break;
                    case ListControlTypeEnum.CustomFiberCable:
                        targetState = UIStates.SETTING_FIBER_CUSTOM_CABLE_NEW;
                        break;
                }
            }
            else if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage)
            {
                this.mCurrentHandler.SelectOrDeselectAll();
            }

            // Runs for every behavior; when the target is still UNDEFINED_VALUE, the name says the
            // state is left as it is.
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentStateIfNotUndefined(targetState);
        }

        /// <summary>
        /// This will handler switching of the list type and initiate the implementation.
        /// </summary>        
        public void ResetListType(ListControlTypeEnum listControlType, ListControlTypeBehavior behaviorValue)
        {
            //First Initialize the OptionView
            this.mListControlType = listControlType;
            // Both values are read later by the click handlers, so switching lists here also
            // changes what the footer buttons do.
            this.mListControlTypeBehavior = behaviorValue;

            //Set Static Variable
            ListControlTypeAStrategy.SetListControlBehaviorVar(mListControlTypeBehavior);

            //Setup all Variables
            ListControlTypeAStrategy.GetAbstractActionController(mAbstractActionController);
            // These setters write static members, so every handler sees the settings from the most
            // recent call; they run before the new handler is created and filled.
            ListControlTypeAStrategy.GetOptionSection(optionSection1);
            ListControlTypeAStrategy.SetUiOptionView(this.muiOptionView);

            //Setup Footer.
            this.uibtnMiddle.Enabled = true;
            // The footer is reset on every call so that images, text or disabled states from the
            // previous list type do not carry over.
            this.uiButtonRight.Enabled = true;
            this.uibtnMiddle.Text = "";
            this.uiButtonRight.Text = "";
            this.uibtnMiddle.Image = null;
            this.uiButtonRight.Image = null;
            switch (this.mListControlTypeBehavior)
            {
                #region SETFOOTER
                // Only the right button gets an image. The middle button stays enabled but has no
                // action for this behavior, because uibtnMiddle_Click does nothing for
                // SelectionManageWithNoAdd.
                case ListControlTypeBehavior.SelectionManageWithNoAdd:
                    //We Single-out one Button we then overwrite it later.
                    //Single Out Manage Function.
                    this.uiButtonRight.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Detail_Manage);
                    break;
                // The middle image is for select-or-deselect-all and the right image is for
                // delete, matching the InsideManage paths in the two click handlers.
                case ListControlTypeBehavior.InsideManage:
                    //We Single-out one Button we then overwrite it later.
                    this.uibtnMiddle.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.SelectOrDeselectAll);
                    //Single Out Manage Function.
                    this.uiButtonRight.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Delete);
                    break;
                case ListControlTypeBehavior.SelectionAddManage:
                    this.uibtnMiddle.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Add);
                    this.uiButtonRight.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Detail_Manage);
                    break;
                // Only selection and Back stay usable; both footer action buttons are disabled.
                case ListControlTypeBehavior.SelectAndExit:
                    this.uibtnMiddle.Enabled = false;
                    this.uiButtonRight.Enabled = false;
                    break;
                #endregion
            }

            //Get Language Manager Object.
            ABaseLanguageManager lmgr = mAbstractActionController.ModelMediatorFacade.LanguageMgrController;

            //Now Start the Instantiation.
            switch (this.mListControlType)
            {
                #region SETTINGS
                // Each case pairs a localized title with a new handler instance, so calling
                // ResetListType again discards the previous handler.
                case ListControlTypeEnum.Operator:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.OPERATOR_MANAGEMENT);
                    this.mCurrentHandler = new OperatorListHandler();
                    break;
                case ListControlTypeEnum.Site:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.HATV_List_Title_Site);
                    this.mCurrentHandler = new SiteListHandler();
                    break;
                case ListControlTypeEnum.Lbt:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.LBT_List_Title_Lbt);
                    this.mCurrentHandler = new LbtListHandler();
                    break;
                case ListControlTypeEnum.CustomLimit:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.VALUE_CUSTOM_LIMIT);
                    this.mCurrentHandler = new CustomLimitListHandler();
                    break;
                case ListControlTypeEnum.CustomCopperCable:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.LIST_TITLE_CUSTOMCABLE);
                    this.mCurrentHandler = new CustomCableListHandler();
                    break;
                case ListControlTypeEnum.CustomCopperConnector:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.LIST_TITLE_CUSTOMCONNECTOR);
                    this.mCurrentHandler = new CustomConnectorListHandler();
                    break;
                case ListControlTypeEnum.CustomFiberCable:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.LIST_TITLE_CUSTOMCABLE);
                    this.mCurrentHandler = new CustomFiberCableListHandler();
                    break;
                // This title is a fixed literal, not a string from the language manager.
                case ListControlTypeEnum.ZalronexTasks:
                    uilblTitle.Text = "Workflow";
                    this.mCurrentHandler = new ZalronexTasks();
                    break;
                case ListControlTypeEnum.DeleteLic:
                    uilblTitle.Text = lmgr.GetString(LanguageKey.VPI_LicDeletion);
                    this.mCurrentHandler = new DeleteLicenses();
                    break;
                // Only the nine listed types create a handler, and the two calls below use the
                // handler without checking it.
                default:
                    this.mCurrentHandler = null;
                    break;
                #endregion
            }

            //Refill list with Updated Data.
            this.mCurrentHandler.FillListViewWithDataHandler();

            //Just Ensure all Said Flags has been run.
            this.mCurrentHandler.ResetAllSelectedFlagToDefault();            
        }

        /// <summary>
        /// Back always returns to the previous UI state, whatever the list type or behavior.
        /// </summary>
        void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            mIStateMachineController.BackPrevUIState();
        }

        /// <summary>
        /// langMgr is not used: only the title's header theme is reapplied, and the title text
        /// keeps the value set by ResetListType.
        /// </summary>
        public void ChangeFontAndDisplayText(Sigma.Model.Localization.ABaseLanguageManager langMgr)
        {
            ThemeManager.applyUILabelHeaderTheme(uilblTitle);
        }

    }
}
