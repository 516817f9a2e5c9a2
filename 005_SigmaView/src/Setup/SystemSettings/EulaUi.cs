/*
 * Shows the end user license agreement in a read-only, vertically scrolling text box above a
 * footer with Back and OK. SetupBeforeShow loads the text from a file on flash storage and shows
 * or hides the Back image according to the flag set by ShowBackButton. OK clears the EULA flag
 * through the model mediator and switches to the system settings menu state; Back returns to the
 * previous state only when enabled.
 */
using System;
using System.Drawing;

using Resco.UIElements;
using Resco.UIElements.Controls;
using System.IO;
using Resco.Drawing;
using Sigma.View.Skins;

namespace Sigma.View.Setup.SystemSettings
{
    public class EulaUi : Common.CommonView, Model.Interfaces.IViewCommonSetupBeforeShow
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.UIGridPanel uiGridPanelButtonFooter;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.UIElements.UIButton uiButton2;
        private Resco.UIElements.UIButton uiButtonOk;
        private Resco.UIElements.UIPanel uiPanelAboutUs;
        private Resco.UIElements.UILabel EulaTitle;
        private Resco.UIElements.UITextBox uiTextBoxAboutUs;
        private Resco.UIElements.UIScrollBar uiScrollBar1;

        /// <summary>
        /// False by default, so Back shows no image and ignores clicks until ShowBackButton(true)
        /// is called.
        /// </summary>
        private bool bBackButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box scrolls through uiScrollBar1, whose thumb stays 80 pixels because its
        /// minimal and maximal thumb sizes are equal.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonOk = new Resco.UIElements.UIButton();
            this.uiPanelAboutUs = new Resco.UIElements.UIPanel();
            this.EulaTitle = new Resco.UIElements.UILabel();
            this.uiTextBoxAboutUs = new Resco.UIElements.UITextBox();
            this.uiScrollBar1 = new Resco.UIElements.UIScrollBar();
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
            this.uiGridPanel.Children.Add(this.uiPanelAboutUs, 0, 0);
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
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonOk, 2, 0);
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
            // uiButtonOk
            // 
            this.uiButtonOk.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonOk.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonOk.IsFocusable = false;
            this.uiButtonOk.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonOk.Name = "uiButtonOk";
            this.uiButtonOk.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonOk.TabIndex = 2;
            // 
            // uiPanelAboutUs
            // 
            this.uiPanelAboutUs.BorderColor = System.Drawing.Color.Silver;
            this.uiPanelAboutUs.BorderThickness = 2;
            this.uiPanelAboutUs.Children.Add(this.EulaTitle);
            this.uiPanelAboutUs.Children.Add(this.uiTextBoxAboutUs);
            this.uiPanelAboutUs.EnableScroll = false;
            this.uiPanelAboutUs.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanelAboutUs.Name = "uiPanelAboutUs";
            this.uiPanelAboutUs.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanelAboutUs.RoundedCornerRadius = 10;
            this.uiPanelAboutUs.TabIndex = 1;
            // 
            // EulaTitle
            // 
            this.EulaTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.EulaTitle.ForeColor = System.Drawing.Color.Cyan;
            this.EulaTitle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 9, 9, 0, 0, 172, 39);
            this.EulaTitle.Name = "EulaTitle";
            this.EulaTitle.Text = "End User \r\nLicense Agreement";
            // 
            // uiTextBoxAboutUs
            // 
            this.uiTextBoxAboutUs.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiTextBoxAboutUs.IsFocusable = false;
            this.uiTextBoxAboutUs.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 58, 0, 0, 268, 313);
            this.uiTextBoxAboutUs.Multiline = true;
            this.uiTextBoxAboutUs.Name = "uiTextBoxAboutUs";
            this.uiTextBoxAboutUs.ReadOnly = true;
            this.uiTextBoxAboutUs.ScrollBarsMode = Resco.UIElements.ScrollBarsMode.ScrollBar;
            this.uiTextBoxAboutUs.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
            this.uiTextBoxAboutUs.TabIndex = 1;
            this.uiTextBoxAboutUs.Text = "EULA Here!";
            this.uiTextBoxAboutUs.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.uiTextBoxAboutUs.TextSelectionMode = Resco.UIElements.UITextBoxSelectionMode.None;
            this.uiTextBoxAboutUs.TouchScrollFriction = 60;
            this.uiTextBoxAboutUs.TouchScrollSensitivity = 60;
            this.uiTextBoxAboutUs.VerticalScrollBarSize = 35;
            this.uiTextBoxAboutUs.VerticalScroller = this.uiScrollBar1;
            // 
            // uiScrollBar1
            // 
            this.uiScrollBar1.LargeChange = 80;
            this.uiScrollBar1.MaximalThumbSize = 80;
            this.uiScrollBar1.MinimalThumbSize = 80;
            this.uiScrollBar1.Name = "uiScrollBar1";
            this.uiScrollBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // EulaUi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "EulaUi";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        public EulaUi()
        {
            InitializeComponent();
            initThemes();
            initEvents();
        }

        public void initThemes()
        {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButton2);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonOk);

            ThemeManager.applyUILabelHeaderTheme(this.EulaTitle);
            ThemeManager.applyUIPanelTheme(this.uiPanelAboutUs, false, true);

            this.uiButtonOk.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
        }

        public void initEvents()
        {
            this.uiButtonOk.Click += new UIMouseEventHandler(uiButtonOk_Click);
            this.uiButtonBack.Click += new UIMouseEventHandler(uiButtonBack_Click);
        }

        private void uiButtonBack_Click(object sender, UIMouseEventArgs e)
        {
            // With the flag off, the click does nothing even though the button stays in the
            // footer.
            if (bBackButton)
                mAbstractActionController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
        }

        private void uiButtonOk_Click(object sender, UIMouseEventArgs e)
        {
            // The flag is cleared before the state switch, so the next state already sees it
            // cleared.
            mAbstractActionController.ModelMediatorFacade.EulaViewMind.ClearEulaFlag(); 
            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(Model.Data.UIStates.eSystemSettingsMenu, true);
        }

        /// <summary>
        /// Call before SetupBeforeShow, which picks the Back image from this flag; a later change
        /// alters click handling at once but leaves the image unchanged until the next show.
        /// </summary>
        public void ShowBackButton(bool b)
        {
            bBackButton = b;
        }

        public void SetupBeforeShow()
        {
            this.uiButtonBack.Image = bBackButton ? ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back) : null;

            string path = @"\ResidentFlash2\Sigma\Help\EULA_Log.txt";

            // When the file is missing, the text box keeps its earlier text, at first the designer
            // placeholder.
            if (File.Exists(path))
            {
                // The using block closes the reader even if reading throws.
                using (StreamReader sr = File.OpenText(path))
                {
                    string text = sr.ReadToEnd();
                    // Leading and trailing whitespace, including blank lines, is dropped before
                    // display.
                    text = text.Trim();

                    this.uiTextBoxAboutUs.WordWrap = false;
                    this.uiTextBoxAboutUs.Text = text;
                    this.uiTextBoxAboutUs.WordWrap = true;
                }
            }
        }
    }
}
