/*
 * Chooses and shows the reference-setup picture for a fiber test. SetProperty reads the
 * calibration method, receiver origin, test method and probe type from a UiImagePanelFiberData. A
 * nested switch and if chain turns their combination into one AutotestFiberImgProbeIDX value. That
 * image is then loaded through the theme manager carried in the same data object into the panel's
 * single UIImage. SectionView hands the panel itself to IReferenceSection callers, and
 * InitializeComponent must run before SetProperty, since SetProperty writes into the image element
 * it creates.
 */
using Resco.UIElements;
using Sigma.View.Autotest;
using Sigma.View.Skins;
using System.Drawing;
using System.Windows.Forms;
using Sigma.Model.Data;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Instance of this class is to display fiber reference.
    /// </summary>
    public class UIFiberReferenceTopSection : UIUserPanel, IReferenceSection
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only child element, 255 by 170 to fill the panel; each SetProperty call replaces its
        /// Image.
        /// </summary>
        private UIImage uiImageFiberConfiguration;
        
        public UIFiberReferenceTopSection()
        {
            // Creates uiImageFiberConfiguration, which SetProperty needs before it can assign a
            // picture.
            this.InitializeComponent();
        }

        /// <summary>
        /// The calibration method picks the number in the index name (JumperMethod 1,
        /// PatchChord_2L_2R 2, PatchChord_3L_3R 3) and ORef or ORem picks L or R. SingleMode or
        /// BiDMode then picks the plain or _Bi form, and the probe type picks MM, SM or MMEF.
        /// Example: PatchChord_2L_2R, ORem, BiDMode, ProbeType_SM give Fiber_2R_SM_Bi.
        /// </summary>
        public void SetProperty(UiImagePanelFiberData data)
        {
            CalibMethod fiberCalMethod = data.calibmethod;
            TestMethod fiberTestMethod = data.testmethod;
            RxMethod fiberRxMethod = data.rxMethod;

            // Fallback kept whenever a level matches none of its branches. That covers a
            // calibration method outside the three cases, an Rx method other than ORef or ORem, a
            // test method other than the two tested, or another probe type. JumperMethod, ORef,
            // SingleMode and ProbeType_MM also pick this value explicitly.
            AutotestFiberImgProbeIDX imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_MM;

            ZAHR_ProbeType probeType = data.probeType;

            // Each flag compares the same probe type, so at most one is true and each else-if
            // chain sets at most one suffix.
            bool isMMEF = probeType == ZAHR_ProbeType.ProbeType_MMEF;
            bool isMM = probeType == ZAHR_ProbeType.ProbeType_MM;
            bool isSM = probeType == ZAHR_ProbeType.ProbeType_SM;

            // Also exclusive. When neither holds, the case body sets nothing and the fallback
            // stays.
            bool isOriginRef = fiberRxMethod == RxMethod.ORef;
            bool isOriginRem = fiberRxMethod == RxMethod.ORem;


            // If neither mode holds, the origin branch sets nothing and the fallback stays.
            bool isSingleMode = fiberTestMethod == TestMethod.SingleMode;
            bool isBidMode = fiberTestMethod == TestMethod.BiDMode;

            // Every case has the same shape of 2 origins by 2 modes by 3 probe types, so 12 names
            // per case. A new calibration method needs a full block with its own 12 names.
            switch (fiberCalMethod)
            {
                case CalibMethod.JumperMethod:
                    // ORef selects the L family of names for this calibration method.
                    if(isOriginRef)
                    {
                        // The plain names are used in single mode; the _Bi variants are used in
                        // the BiD branch below.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            // BiD mode uses the _Bi variant of the same L name for each probe
                            // type.
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1L_MMEF_Bi;
                            }
                        }
                           
                    }
                    else if (isOriginRem)
                    {
                        // ORem branch, same structure with the R family of names.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_1R_MMEF_Bi;
                            }
                        }
                    }                   
                    // Leaves the switch with whichever index was set, or the fallback.
                    break;
                // Same decision tree as the jumper case, producing the 2L and 2R names.
                case CalibMethod.PatchChord_2L_2R:
                    if (isOriginRef)
                    {
                        // Example: ORef, SingleMode and ProbeType_MMEF give Fiber_2L_MMEF.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2L_MMEF_Bi;
                            }
                        }
                    }
                    else if (isOriginRem)
                    {
                        // Remote origin for this calibration method gives the 2R names.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_2R_MMEF_Bi;
                            }
                        }
                    }
                    break;
                // Same decision tree again, producing the 3L and 3R names.
                case CalibMethod.PatchChord_3L_3R:
                    if (isOriginRef)
                    {
                        // Example: ORef, SingleMode and ProbeType_SM give Fiber_3L_SM.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3L_MMEF_Bi;
                            }
                        }
                    }
                    else if (isOriginRem)
                    {
                        // Remote origin gives the 3R names; with BiDMode and ProbeType_MM the
                        // result is Fiber_3R_MM_Bi.
                        if (isSingleMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_MM;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_SM;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_MMEF;
                            }
                        }
                        else if (isBidMode)
                        {
                            if (isMM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_MM_Bi;
                            }
                            else if (isSM)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_SM_Bi;
                            }
                            else if (isMMEF)
                            {
                                imgFiberProbeIdx = AutotestFiberImgProbeIDX.Fiber_3R_MMEF_Bi;
                            }
                        }
                    }
                    break;
            }
            // Runs even when no branch matched, so the fallback picture is shown then. The image
            // comes from the theme manager passed in data, not from a static one.
            this.uiImageFiberConfiguration.Image = data.themeManager.GetImageSetRefFiberImgList(imgFiberProbeIdx);
        
        }

        public UIUserPanel SectionView
        {
            get
            {
                // Returns this panel, so the caller places the same instance it configures with
                // SetProperty.
                return this;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is released here; when components is null the check
            // skips it.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiImageFiberConfiguration = new UIImage();


            this.SuspendLayout();

            // 
            // uiImageFiberConfiguration
            //

            this.uiImageFiberConfiguration.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 255, 170);
            this.uiImageFiberConfiguration.Name = "uiImageFiberConfiguration";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiImageFiberConfiguration);


            this.Size = new Size(255, 170);

            this.ResumeLayout();
        }
        #endregion
    }//class
}
