/*
 * Shows the fiber autotest reference-value screen: a titled panel whose two grid rows are filled
 * by a set-reference page object, above a three-button footer with Back and Save wired to
 * handlers. The constructor builds and themes the controls, registers the Save button with the
 * shared autotest saving component under the fiber-reference origin, and passes the controller and
 * theme manager to the page base class. Callers must run setStrategy before SetupBeforeShow, which
 * puts that page's section views into the grid, refreshes its pages and prepares the saving
 * component. Save hands off to the saving component, and Back returns to the previous UI state.
 */
using System;
using Sigma.Model.Interfaces;
using Sigma.Model.Data;

using Resco.UIElements;

using Resco.UIElements.Controls;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// general view for:
    /// reference set for Fiber Autotest
    /// </summary>
    public class AutotestFiberReference : CommonView, IViewCommonSetupBeforeShow, IChangeThemeDynamic
    {
        #region Member
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.UIGridPanel uiGridPanelButtonFooter;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.UIElements.UIButton uiButton2;
        private Resco.UIElements.UIButton uiButtonSave;
        private Resco.UIElements.UIPanel uiPanelSetReference;
        private Resco.UIElements.UILabel uiLabelSetReferenceTitle;
        private Resco.UIElements.UIGridPanel uiGridPanelSetReference;

        /// <summary>
        /// Supplies the top and bottom section views; it is null until setStrategy runs, and
        /// SetupBeforeShow dereferences it.
        /// </summary>
        private ABaseSetReferencePage strategy;
        #endregion

        #region Designer section
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer grid gives the footer a fixed 60-pixel row and the reference panel the
        /// remaining percent row; the footer's three equal 100-percent columns give each button a
        /// third of the width, and the reference grid's two equal rows hold the top and bottom
        /// section views.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonSave = new Resco.UIElements.UIButton();
            this.uiPanelSetReference = new Resco.UIElements.UIPanel();
            this.uiLabelSetReferenceTitle = new Resco.UIElements.UILabel();
            this.uiGridPanelSetReference = new Resco.UIElements.UIGridPanel();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.DimGray;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiPanelSetReference, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60D, Resco.UIElements.GridLineValueType.Pixel, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonSave, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiButtonBack
            // 
            this.uiButtonBack.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonBack.TabIndex = 3;
            // 
            // uiButton2
            // 
            this.uiButton2.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButton2.IsFocusable = false;
            this.uiButton2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton2.TabIndex = 1;
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonSave.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonSave.IsFocusable = false;
            this.uiButtonSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonSave.TabIndex = 2;
            // 
            // uiPanelSetReference
            // 
            this.uiPanelSetReference.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiPanelSetReference.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelSetReference.BorderThickness = 2;
            this.uiPanelSetReference.Children.Add(this.uiLabelSetReferenceTitle);
            this.uiPanelSetReference.Children.Add(this.uiGridPanelSetReference);
            this.uiPanelSetReference.EnableScroll = false;
            this.uiPanelSetReference.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanelSetReference.Name = "uiPanelSetReference";
            this.uiPanelSetReference.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelSetReference.RoundedCornerRadius = 10;
            this.uiPanelSetReference.TabIndex = 1;
            // 
            // uiLabelSetReferenceTitle
            // 
            this.uiLabelSetReferenceTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabelSetReferenceTitle.ForeColor = System.Drawing.Color.Cyan;
            this.uiLabelSetReferenceTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 9, 0, 0, 147, 20);
            this.uiLabelSetReferenceTitle.Name = "uiLabelSetReferenceTitle";
            this.uiLabelSetReferenceTitle.Text = "Reference Value";
            // 
            // uiGridPanelSetReference
            // 
            this.uiGridPanelSetReference.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelSetReference.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 29, 0, 0, 255, 341);
            this.uiGridPanelSetReference.Name = "uiGridPanelSetReference";
            this.uiGridPanelSetReference.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelSetReference.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelSetReference.TabIndex = 1;
            // 
            // AutotestFiberReference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "AutotestFiberReference";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructur
        public AutotestFiberReference()
        {
            // Controls must exist before theming and event wiring, which dereference them.
            InitializeComponent();
            this.initThemesLocal();
            this.initEvents();
            // Called on the type, so the controller and theme manager are set at class level for
            // the set-reference pages, before setStrategy creates one.
            ABaseSetReferencePage.SetControllerAndThemeManager(mAbstractActionController, this.ThemeManager);
        }
        #endregion

        #region Theme and Layout section
        public void initThemesLocal()
        {
            this.ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            this.ThemeManager.applyUILabelHeaderTheme(this.uiLabelSetReferenceTitle);

            this.ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            this.ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);
            this.ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonSave);

            this.ThemeManager.applyUIPanelTheme(this.uiPanelSetReference);
            
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(Skins.AbstractSkinTemplate.FooterButtonImgIDX.Back);

            //CommonSaving section
            AutotestSaveDataUi containerSaveData = AutotestSaveDataUi.GetContainer(); //SINGLETON!!
            // The container is a single shared instance, so its origin and Save button are set
            // before Subscribe hands it to the saving component.
            containerSaveData.Origin = SaveFromE.eOriginFiberReference;
            containerSaveData.UiButtonSave = this.uiButtonSave;
            mAbstractActionController.AutotestCommonSaving.Subscribe(containerSaveData);
        }
        public void initEvents()
        {
            this.uiButtonBack.Click += new UIMouseEventHandler(this.uiButtonBack_Click);
            this.uiButtonSave.Click += new UIMouseEventHandler(this.uiButtonSave_Click);
        }
        #endregion

        #region EventHandling section
        /// <summary>
        /// Saving goes entirely through the saving component, which received this view's Save
        /// button in initThemesLocal.
        /// </summary>
        private void uiButtonSave_Click(object sender, UIMouseEventArgs e)
        {
            // Save in DB
            mAbstractActionController.AutotestCommonSaving.PerformSaveResult();
        }

        private void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
        }
        #endregion

        #region IViewCommonSetupBeforeShow Members
        /// <summary>
        /// Runs each time the view is shown: clearing first stops views of an earlier strategy from
        /// staying in the grid, then the top view goes to row 0 and the completed bottom view to
        /// row 1, pages are updated, and saving is prepared for the fiber-reference origin.
        /// </summary>
        public void SetupBeforeShow()
        {
            //unregister for possibly registered pages of last strategy
            this.uiGridPanelSetReference.Children.Clear();

            //Add section views of current strategy to panel
            this.uiGridPanelSetReference.Children.Add(strategy.TopView.SectionView, 0, 0);
            this.uiGridPanelSetReference.Children.Add(strategy.BottomViewCompleted.SectionView, 0, 1);

            strategy.updatePages();

            mAbstractActionController.AutotestCommonSaving.SetupBeforeShow(SaveFromE.eOriginFiberReference);
        }
        #endregion

        #region local methods
        public void setStrategy()
        {
            // Each call replaces the previous page; its views appear only after the next
            // SetupBeforeShow.
            this.strategy = new FiberSetReferencePage();
        }
        #endregion

        #region IChangeThemeDynamic
        public void ChangeFontAndDisplayText(Sigma.Model.Localization.ABaseLanguageManager langMgr)
        {
            // The header theme is reapplied before the title text is replaced with a fixed string.
            this.ThemeManager.applyUILabelHeaderTheme(this.uiLabelSetReferenceTitle);
            this.uiLabelSetReferenceTitle.Text = "Set Reference Value";
        }
        #endregion
    }
}
