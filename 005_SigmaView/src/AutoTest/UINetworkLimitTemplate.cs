/*
 * Shows a one-row, five-column strip: a limit label, two margin values and two result images. The
 * constructor binds each element's Text or Image to a source member named LabelLimit, Lambda1,
 * Lambda2, LengthResultImage or MarginResultImage. Those names match the write-only properties at
 * the end, which set the same elements directly. Result images come from a skin template kept in a
 * static field, shared by every instance, so SetAbstractSkinTemplate has to run before
 * getImageResultType.
 */
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls;
using Resco.UIElements;
using Sigma.View.Skins;
using Sigma.Model.Data;
using Sigma.View.Autotest;

namespace Sigma.View.AutoTest
{
    public class UINetworkLimitTemplate : Resco.UIElements.UIUserPanel
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.UIGridPanel uiGridPanelNetworkLimit;
        private Resco.UIElements.UILabel uiLabelLimit;
        private Resco.UIElements.UILabel uiLabelMarginLambda1;
        private Resco.UIElements.UILabel uiLabelMarginLambda2;
        private Resco.UIElements.UIImage uiImageLengthResult;
        private Resco.UIElements.UIImage uiImageMarginResult;
        private Resco.Controls.ImageListEx imageListExPassFail;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UINetworkLimitTemplate));
            this.uiGridPanelNetworkLimit = new Resco.UIElements.UIGridPanel();
            this.uiLabelLimit = new Resco.UIElements.UILabel();
            this.uiLabelMarginLambda1 = new Resco.UIElements.UILabel();
            this.uiLabelMarginLambda2 = new Resco.UIElements.UILabel();
            this.uiImageLengthResult = new Resco.UIElements.UIImage();
            this.uiImageMarginResult = new Resco.UIElements.UIImage();
            this.imageListExPassFail = new Resco.Controls.ImageListEx();
            this.SuspendLayout();

            this.uiGridPanelNetworkLimit.Children.Add(this.uiLabelLimit, 0, 0);
            this.uiGridPanelNetworkLimit.Children.Add(this.uiLabelMarginLambda1, 1, 0);
            this.uiGridPanelNetworkLimit.Children.Add(this.uiLabelMarginLambda2, 2, 0);
            this.uiGridPanelNetworkLimit.Children.Add(this.uiImageLengthResult, 3, 0);
            this.uiGridPanelNetworkLimit.Children.Add(this.uiImageMarginResult, 4, 0);
            this.uiGridPanelNetworkLimit.Columns.Add(new Resco.UIElements.GridLinePosition(80, Resco.UIElements.GridLineValueType.Absolute, true));
            this.uiGridPanelNetworkLimit.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelNetworkLimit.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelNetworkLimit.Columns.Add(new Resco.UIElements.GridLinePosition(50, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelNetworkLimit.Columns.Add(new Resco.UIElements.GridLinePosition(50, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelNetworkLimit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 253, 40);
            this.uiGridPanelNetworkLimit.Name = "uiGridPanelNetworkLimit";
            this.uiGridPanelNetworkLimit.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));

            this.uiLabelLimit.AutoSize = false;
            this.uiLabelLimit.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "uiLabelLimit", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabelLimit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.uiLabelLimit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 5, 2, 2, 0, 73, 38);
            this.uiLabelLimit.Name = "uiLabelLimit";
            this.uiLabelLimit.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelMarginLambda1.AutoSize = false;
            this.uiLabelMarginLambda1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.uiLabelMarginLambda1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 43, 40);
            this.uiLabelMarginLambda1.Name = "uiLabelMarginLambda1";
            this.uiLabelMarginLambda1.TabIndex = 1;
            this.uiLabelMarginLambda1.Text = "1.50";
            this.uiLabelMarginLambda1.TextAlignment = Resco.Drawing.Alignment.TopCenter;

            this.uiLabelMarginLambda2.AutoSize = false;
            this.uiLabelMarginLambda2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.uiLabelMarginLambda2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 43, 40);
            this.uiLabelMarginLambda2.Name = "uiLabelMarginLambda2";
            this.uiLabelMarginLambda2.TabIndex = 2;
            this.uiLabelMarginLambda2.Text = "1.50";
            this.uiLabelMarginLambda2.TextAlignment = Resco.Drawing.Alignment.TopCenter;

            this.uiImageLengthResult.ImageSizeMode = Resco.UIElements.ImageSizeMode.Centered;
            this.uiImageLengthResult.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 43, 40);
            this.uiImageLengthResult.Name = "uiImageLengthResult";
            this.uiImageLengthResult.TabIndex = 3;

            this.uiImageMarginResult.ImageSizeMode = Resco.UIElements.ImageSizeMode.Centered;
            this.uiImageMarginResult.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 43, 40);
            this.uiImageMarginResult.Name = "uiImageMarginResult";
            this.uiImageMarginResult.TabIndex = 4;

            this.imageListExPassFail.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListExPassFail.Images"))));
            this.imageListExPassFail.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListExPassFail.Images1"))));
            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanelNetworkLimit);
            this.Size = new System.Drawing.Size(253, 40);
            this.ResumeLayout();

        }
        #endregion
        /// <summary>
        /// Static, so one call changes the skin for every instance; it stays null until
        /// SetAbstractSkinTemplate is called.
        /// </summary>
        private static AbstractSkinTemplate mTheme;

        public static void SetAbstractSkinTemplate(AbstractSkinTemplate s)
        {
            mTheme = s;
        }

        /// <summary>
        /// Passes the shared mTheme to AutoTestUiStaticUtility, so the image depends on whichever
        /// skin was set last.
        /// </summary>
        private System.Drawing.Image getImageResultType(ResultType resType)
        {
            return AutoTestUiStaticUtility.GetSmallImageBasedFromResultsType(resType, mTheme);
        }

        /// <summary>
        /// Bindings are added after InitializeComponent because the elements must exist first;
        /// uiLabelLimit ends up with two Text bindings, the designer's one to "uiLabelLimit" and
        /// this one to "LabelLimit".
        /// </summary>
        public UINetworkLimitTemplate()
        {
            InitializeComponent();
            this.uiLabelLimit.DataBindings.Add(new ElementBinding("Text", "LabelLimit"));
            this.uiLabelMarginLambda1.DataBindings.Add(new ElementBinding("Text", "Lambda1"));
            this.uiLabelMarginLambda2.DataBindings.Add(new ElementBinding("Text", "Lambda2"));
            this.uiImageLengthResult.DataBindings.Add(new ElementBinding("Image", "LengthResultImage"));
            this.uiImageMarginResult.DataBindings.Add(new ElementBinding("Image", "MarginResultImage"));
        }


        /// <summary>
        /// Setters only: each writes straight to its element and nothing can be read back through
        /// these properties.
        /// </summary>
        public Image LengthResultImage { set { this.uiImageLengthResult.Image = value; } }
        public Image MarginResultImage { set { this.uiImageMarginResult.Image = value; } }
        public string LabelLimit { set { this.uiLabelLimit.Text = value; } }
        public string Lambda1 { set { this.uiLabelMarginLambda1.Text = value; } }
        public string Lambda2 { set { this.uiLabelMarginLambda2.Text = value; } }
    }
}
