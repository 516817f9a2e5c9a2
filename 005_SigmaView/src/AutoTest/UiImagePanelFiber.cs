/*
 * Shows a fiber-setup picture with its length and, outside link valuation, connection and splice
 * counts on a small themed panel. InitializeComponent builds the four child elements once, and
 * SetProperty is then called with a UiImagePanelFiberData to theme them, fill the labels and pick
 * the picture. The picture is chosen from the calibration method, receive side, test direction and
 * probe type. When no branch matches, it falls back to Fiber_1L_MM. The panel returns itself as
 * SectionView for IReferenceSection.
 */
using System.Windows.Forms;
using Resco.Drawing;
using Resco.UIElements;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;
using Sigma.Model.Data;
using Sigma.View.Skins;

namespace Sigma.View.Autotest
{
    public class UiImagePanelFiber : UIUserPanel, IReferenceSection
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.UILabel uilblLength;
        private Resco.UIElements.UIImage uiImgFiberConf;
        private Resco.UIElements.UILabel uilblConnection;
        private Resco.UIElements.UILabel uilblSplices;

        /// <summary>
        /// Returns the panel itself, so whoever holds it as an IReferenceSection embeds this same
        /// control.
        /// </summary>
        public Resco.UIElements.UIUserPanel SectionView { get { return this; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the image at the top and three labels over it at fixed offsets inside the 272x177
        /// panel. The label texts are placeholders that SetProperty either replaces or hides.
        /// </summary>
        private void InitializeComponent()
        {
            this.uilblLength = new Resco.UIElements.UILabel();
            this.uiImgFiberConf = new Resco.UIElements.UIImage();
            this.uilblConnection = new Resco.UIElements.UILabel();
            this.uilblSplices = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // uilblLength
            // 
            this.uilblLength.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 77, 71, 0, 0, 44, 15);
            this.uilblLength.Name = "uilblLength";
            this.uilblLength.TabIndex = 2;
            this.uilblLength.Text = "uiLabel1";
            // 
            // uiImgFiberConf
            // 
            this.uiImgFiberConf.BorderThickness = 1;
            this.uiImgFiberConf.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 6, 0, 0, 0, 258, 168);
            this.uiImgFiberConf.Name = "uiImgFiberConf";
            this.uiImgFiberConf.TabIndex = 1;
            // 
            // uilblConnection
            // 
            this.uilblConnection.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 71, 117, 0, 0, 44, 15);
            this.uilblConnection.Name = "uilblConnection";
            this.uilblConnection.TabIndex = 4;
            this.uilblConnection.Text = "uiLabel4";
            // 
            // uilblSplices
            // 
            this.uilblSplices.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 71, 144, 0, 0, 44, 15);
            this.uilblSplices.Name = "uilblSplices";
            this.uilblSplices.TabIndex = 4;
            this.uilblSplices.Text = "uiLabel5";
            // 
            // UiImagePanelFiber
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiImgFiberConf);
            this.Children.Add(this.uilblLength);
            this.Children.Add(this.uilblConnection);
            this.Children.Add(this.uilblSplices);
            this.Size = new System.Drawing.Size(272, 177);
            this.ResumeLayout();
        }

        public UiImagePanelFiber()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Themes are applied before texts and the image are set. data and its themeManager must be
        /// non-null, and langMgr is read only when isLinkVal is false. Calling it again refreshes
        /// the panel, because the length text, the visibility of the count labels and the image are
        /// set on every call.
        /// </summary>
        public void SetProperty(UiImagePanelFiberData data )
        {
            data.themeManager.applyUIImageTheme(this.uiImgFiberConf);
            data.themeManager.applyUILabelRegularTheme(this.uilblLength);
            data.themeManager.applyUILabelRegularTheme(this.uilblConnection);
            data.themeManager.applyUILabelRegularTheme(this.uilblSplices);
            // Outside link valuation, each count is shown as a localized caption, a colon and the
            // number with no space, e.g. the caption followed by ":3". In link valuation both
            // labels are hidden and keep whatever text they had before.
            if (!data.isLinkVal)
            {
                uilblConnection.Text = data.langMgr.GetString(LanguageKey.UI_LINKVALUATION_CONNECTION_PRESENTATION) + ":" + data.numConnection.ToString();
                uilblSplices.Text = data.langMgr.GetString(LanguageKey.UI_LINKVALUATION_SPLICES_PRESENTATION) + ":" + data.numSplices.ToString();
                this.uilblConnection.Visible = true;
                this.uilblSplices.Visible = true;
            }
            else
            {
                this.uilblConnection.Visible = false;
                this.uilblSplices.Visible = false;               
            }

            // Length arrives in meters and is printed with two decimals, e.g. 1.5 becomes "1.50m".
            // Any other unit is first converted to feet and gets "ft" appended.
            if (data.lengthUnit == LengthUnit.Meter)
            {
                uilblLength.Text = data.length.ToString("F2") + "m";
            }
            else
            {
                uilblLength.Text = ConversionUtility.ConvertMeterToFeet(data.length).ToString("F2") + "ft";
            }

            CalibMethod calibMethodtype = data.calibmethod;
            TestMethod testMethodtype = data.testmethod;
            RxMethod rxType = data.rxMethod;

            // This default picture is kept whenever a case below does not match. That covers a
            // calibration method outside the three listed, an Rx method other than Left or Right,
            // a test method other than Unidirectional or Bidirectional, or a probe type other than
            // the three Femto types.
            AutotestFiberImgProbeIDX imgidx = AutotestFiberImgProbeIDX.Fiber_1L_MM;

            var probe_type = data.probeType;

            bool probeTypeMultimode = probe_type == ZAHR_ProbeType.FemtoMM;
            bool probeTypeSingleMode = probe_type == ZAHR_ProbeType.FemtoSM;
            bool probeTypeMMEF = probe_type == ZAHR_ProbeType.FemtoMMEF;

            bool methodType_RxLeft = rxType == RxMethod.Left;
            bool methodType_RxRight = rxType == RxMethod.Right;

            bool methodType_Single = testMethodtype == TestMethod.Unidirectional;
            bool methodType_Bi = testMethodtype == TestMethod.Bidirectional;

            // Only the three master calibration methods select a picture, and they share one
            // table. It is keyed by receive side (L or R), direction (Bi suffix when
            // bidirectional) and probe (MM, SM, MMEF). Example: Master1, Right, Bidirectional,
            // FemtoSM gives Fiber_1R_SM_Bi.
            switch(calibMethodtype)
            {
                
                case CalibMethod.Master2Mandatory:
                case CalibMethod.Master1:
                case CalibMethod.Master2Recommended:
                    if (methodType_RxLeft)
                    {
                        if (methodType_Single)
                        {
                            if (probeTypeMultimode) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_MM;
                            else if (probeTypeSingleMode) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_SM;
                            else if (probeTypeMMEF) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_MMEF;
                        }
                        else if (methodType_Bi)
                        {
                            if (probeTypeMultimode) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_MM_Bi;
                            else if (probeTypeSingleMode) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_SM_Bi;
                            else if (probeTypeMMEF) imgidx = AutotestFiberImgProbeIDX.Fiber_1L_MMEF_Bi;
                        }
                    }
                    else if (methodType_RxRight)
                    {
                        if (methodType_Single)
                        {
                            if (probeTypeMultimode) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_MM;
                            else if (probeTypeSingleMode) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_SM;
                            else if (probeTypeMMEF) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_MMEF;
                        }

                        else if (methodType_Bi)
                        {
                            if (probeTypeMultimode) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_MM_Bi;
                            else if (probeTypeSingleMode) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_SM_Bi;
                            else if (probeTypeMMEF) imgidx = AutotestFiberImgProbeIDX.Fiber_1R_MMEF_Bi;
                        }

                        
                    }
                    break;

            }
            // The chosen index is turned into an image by the theme manager carried in data.
            uiImgFiberConf.Image = data.themeManager.GetImageAutotestFiberImgList(imgidx);                 
      
        }
    }
}
