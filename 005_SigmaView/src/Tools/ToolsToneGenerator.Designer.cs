#region

using Resco.Controls.OutlookControls;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.View.Skins;
using System.Drawing;
using System.Windows.Forms;

#endregion


namespace Sigma.View.Tools {
    partial class ToolsToneGenerator {
        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.UIElements.UIGridPanel uiGridPanel;

        private Resco.UIElements.UIGridPanel uiGridPanelButtonFooter;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.UIElements.UIButton uiButtonInfo;
        private Resco.UIElements.UIButton uiButtonConfirm;

        private Resco.UIElements.UIPanel uiPanel;
        private Resco.Controls.ImageBox.ImageBox imageBox1;
        private Resco.UIElements.UIImage uiImageTone;
        private Resco.UIElements.UILabel uiLabelToneGenTxt;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();

            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButtonInfo = new Resco.UIElements.UIButton();
            this.uiButtonConfirm = new Resco.UIElements.UIButton();

            this.uiPanel = new Resco.UIElements.UIPanel();
            this.uiImageTone = new Resco.UIElements.UIImage();
            this.uiLabelToneGenTxt = new Resco.UIElements.UILabel();
            this.imageBox1 = new Resco.Controls.ImageBox.ImageBox();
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
            this.uiGridPanel.Children.Add(this.uiPanel, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60d, Resco.UIElements.GridLineValueType.Pixel, true));
            //
            // uiGridPanelButtonFooter
            //
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonInfo, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonConfirm, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100d, Resco.UIElements.GridLineValueType.Weight, true));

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
            // uiButtonInfo
            //
            this.uiButtonInfo.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonInfo.IsFocusable = false;
            this.uiButtonInfo.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonInfo.Name = "uiButtonInfo";
            this.uiButtonInfo.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonInfo.TabIndex = 1;
            //
            // uiButtonConfirm
            //
            this.uiButtonConfirm.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonConfirm.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.IsFocusable = false;
            this.uiButtonConfirm.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonConfirm.TabIndex = 2;
            //
            // uiPanel
            //
            this.uiPanel.AllowedScrollDirection = default(Resco.UIElements.ScrollDirection);
            this.uiPanel.BorderColor = System.Drawing.Color.Silver;
            this.uiPanel.BorderThickness = 2;
            this.uiPanel.Children.Add(this.uiImageTone);
            this.uiPanel.Children.Add(this.uiLabelToneGenTxt);
            this.uiPanel.EnableScroll = false;
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanel.Name = "uiPanel";
            this.uiPanel.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanel.RoundedCornerRadius = 10;
            this.uiPanel.TabIndex = 1;
            //
            // uiImageTone
            //
            this.uiImageTone.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 69, 0, 0, 245, 253);
            this.uiImageTone.Name = "uiImageTone";
            this.uiImageTone.TabIndex = 4;
            //
            // uiLabelToneGenTxt
            //
            this.uiLabelToneGenTxt.AutoSize = false;
            this.uiLabelToneGenTxt.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 15, 108, 0, 160, 227, 114);
            this.uiLabelToneGenTxt.Name = "uiLabelToneGenTxt";
            this.uiLabelToneGenTxt.TabIndex = 3;
            this.uiLabelToneGenTxt.Text = "uiLabel1";
            this.uiLabelToneGenTxt.TextAlignment = Resco.Drawing.Alignment.Left;

            //
            // imageBox1
            //
            this.imageBox1.Location = new System.Drawing.Point(0, 0);
            this.imageBox1.Name = "imageBox1";
            this.imageBox1.Size = new System.Drawing.Size(150, 150);
            this.imageBox1.TabIndex = 0;
            //
            // ToolsToneGenerator
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "ToolsToneGenerator";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
