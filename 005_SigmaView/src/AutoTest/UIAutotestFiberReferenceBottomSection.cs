/*
 * Shows a fixed-size reference panel: a remarks label sits above a 3x3 grid of bordered labels.
 * Column 0 holds wavelength captions, and columns 1 and 2 hold absolute power readings for the L-R
 * and R-L directions. The constructor builds this layout with placeholder text. SetProperty then
 * themes each label, hides the R-L column for single-wavelength receive, picks wavelength captions
 * by probe type and formats the four stored readings. SectionView hands the panel itself to
 * IReferenceSection callers.
 */
using System.Drawing;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.View.Autotest;

namespace Sigma.View.Autotest
{
    public class UIAutotestFiberReferenceBottomSection : Resco.UIElements.UIUserPanel, IReferenceSection
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.UIGridPanel uiGridPanelAbsolutePower;
        private Resco.UIElements.UILabel uiLabelAbsoluteRL;
        private Resco.UIElements.UILabel uiLabelRLLow;
        private Resco.UIElements.UILabel uiLabelRLHigh;
        private Resco.UIElements.UILabel uiLabelAbsoluteLR;
        private Resco.UIElements.UILabel uiLabelLRLow;
        private Resco.UIElements.UILabel uiLabelLRHigh;
        private Resco.UIElements.UILabel uiLabelWavelengthLow;
        private Resco.UIElements.UILabel uiLabelWavelengthHigh;
        private Resco.UIElements.UILabel uiLabelRemarks;

        public UIAutotestFiberReferenceBottomSection()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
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

        private void InitializeComponent()
        {
            this.uiGridPanelAbsolutePower = new Resco.UIElements.UIGridPanel();
            this.uiLabelAbsoluteRL = new Resco.UIElements.UILabel();
            this.uiLabelRLLow = new Resco.UIElements.UILabel();
            this.uiLabelRLHigh = new Resco.UIElements.UILabel();
            this.uiLabelAbsoluteLR = new Resco.UIElements.UILabel();
            this.uiLabelLRLow = new Resco.UIElements.UILabel();
            this.uiLabelLRHigh = new Resco.UIElements.UILabel();
            this.uiLabelWavelengthLow = new Resco.UIElements.UILabel();
            this.uiLabelWavelengthHigh = new Resco.UIElements.UILabel();
            this.uiLabelRemarks = new Resco.UIElements.UILabel();
            this.SuspendLayout();

            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelAbsoluteRL, 2, 0);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelRLLow, 2, 1);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelRLHigh, 2, 2);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelAbsoluteLR, 1, 0);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelLRLow, 1, 1);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelLRHigh, 1, 2);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelWavelengthLow, 0, 1);
            this.uiGridPanelAbsolutePower.Children.Add(this.uiLabelWavelengthHigh, 0, 2);
            this.uiGridPanelAbsolutePower.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelAbsolutePower.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelAbsolutePower.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelAbsolutePower.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 52, 0, 0, 255, 118);
            this.uiGridPanelAbsolutePower.Name = "uiGridPanelAbsolutePower";
            this.uiGridPanelAbsolutePower.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelAbsolutePower.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelAbsolutePower.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));

            this.uiLabelAbsoluteRL.AutoSize = false;
            this.uiLabelAbsoluteRL.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelAbsoluteRL.BorderThickness = 1;
            this.uiLabelAbsoluteRL.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelAbsoluteRL.Name = "uiLabelAbsoluteRL";
            this.uiLabelAbsoluteRL.Text = "Absolute\r\nR-L";
            this.uiLabelAbsoluteRL.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelRLLow.AutoSize = false;
            this.uiLabelRLLow.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelRLLow.BorderThickness = 1;
            this.uiLabelRLLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelRLLow.Name = "uiLabelRLLow";
            this.uiLabelRLLow.TabIndex = 1;
            this.uiLabelRLLow.Text = "0.00 dBm";
            this.uiLabelRLLow.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelRLHigh.AutoSize = false;
            this.uiLabelRLHigh.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelRLHigh.BorderThickness = 1;
            this.uiLabelRLHigh.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelRLHigh.Name = "uiLabelRLHigh";
            this.uiLabelRLHigh.TabIndex = 2;
            this.uiLabelRLHigh.Text = "0.00 dBm";
            this.uiLabelRLHigh.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelAbsoluteLR.AutoSize = false;
            this.uiLabelAbsoluteLR.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelAbsoluteLR.BorderThickness = 1;
            this.uiLabelAbsoluteLR.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelAbsoluteLR.Name = "uiLabelAbsoluteLR";
            this.uiLabelAbsoluteLR.TabIndex = 3;
            this.uiLabelAbsoluteLR.Text = "Absolute\r\nL-R";
            this.uiLabelAbsoluteLR.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelLRLow.AutoSize = false;
            this.uiLabelLRLow.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelLRLow.BorderThickness = 1;
            this.uiLabelLRLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelLRLow.Name = "uiLabelLRLow";
            this.uiLabelLRLow.TabIndex = 4;
            this.uiLabelLRLow.Text = "0.00 dBm";
            this.uiLabelLRLow.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelLRHigh.AutoSize = false;
            this.uiLabelLRHigh.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelLRHigh.BorderThickness = 1;
            this.uiLabelLRHigh.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelLRHigh.Name = "uiLabelLRHigh";
            this.uiLabelLRHigh.TabIndex = 5;
            this.uiLabelLRHigh.Text = "0.00 dBm";
            this.uiLabelLRHigh.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelWavelengthLow.AutoSize = false;
            this.uiLabelWavelengthLow.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelWavelengthLow.BorderThickness = 1;
            this.uiLabelWavelengthLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelWavelengthLow.Name = "uiLabelWavelengthLow";
            this.uiLabelWavelengthLow.TabIndex = 6;
            this.uiLabelWavelengthLow.Text = "850nm";
            this.uiLabelWavelengthLow.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelWavelengthHigh.AutoSize = false;
            this.uiLabelWavelengthHigh.BorderColor = System.Drawing.Color.Silver;
            this.uiLabelWavelengthHigh.BorderThickness = 1;
            this.uiLabelWavelengthHigh.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 85, 39);
            this.uiLabelWavelengthHigh.Name = "uiLabelWavelengthHigh";
            this.uiLabelWavelengthHigh.TabIndex = 7;
            this.uiLabelWavelengthHigh.Text = "1300nm";
            this.uiLabelWavelengthHigh.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            this.uiLabelRemarks.AutoSize = false;
            this.uiLabelRemarks.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 255, 52);
            this.uiLabelRemarks.Name = "uiLabelRemarks";
            this.uiLabelRemarks.TabIndex = 1;
            this.uiLabelRemarks.TextAlignment = Resco.Drawing.Alignment.TopRight;
            this.uiLabelRemarks.TextPadding = new Resco.UIElements.Thickness(10, 0, 0, 0);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanelAbsolutePower);
            this.Children.Add(this.uiLabelRemarks);
            this.Size = new System.Drawing.Size(255, 170);
            this.ResumeLayout();

        }
        #endregion

        /// <summary>
        /// Needs a non-null data with themeManager and setRefData set, since all three are
        /// dereferenced unchecked; repeated calls overwrite every text and visibility this method
        /// touches.
        /// </summary>
        public void SetProperty(UiImagePanelFiberData data)
        {
            // Every label except remarks is themed with false as the second argument; remarks uses
            // the one-argument overload.
            data.themeManager.applyUILabelRegularTheme(this.uiLabelAbsoluteLR, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelAbsoluteRL, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelLRHigh, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelLRLow, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelRemarks);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelRLHigh, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelRLLow, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelWavelengthHigh, false);
            data.themeManager.applyUILabelRegularTheme(this.uiLabelWavelengthLow, false);

            ZAHR_ProbeType zAHR_ProbeType = data.probeType;

            // Single-wavelength mode hides the whole R-L column and drops the direction suffix
            // from the L-R header; the else branch restores both, so a reused panel follows a mode
            // change either way.
            if (data.rxMethod == RxMethod.SINGLE_WAVELENGTH)
            {
                uiLabelAbsoluteLR.Text = "Absolute";
                uiLabelAbsoluteRL.Visible = false;
                uiLabelRLLow.Visible = false;
                uiLabelRLHigh.Visible = false;
            }
            else
            {
                uiLabelAbsoluteLR.Text = "Absolute\r\nL-R";
                uiLabelAbsoluteRL.Visible = true;
                uiLabelRLLow.Visible = true;
                uiLabelRLHigh.Visible = true;
            }

            // Any probe type other than SINGLEMODE gets the 850/1300 nm captions, which also
            // replace the designer's unspaced "850nm" text.
            if(zAHR_ProbeType == ZAHR_ProbeType.SINGLEMODE)
            {
                uiLabelWavelengthLow.Text = string.Format("{0} nm",1310);
                uiLabelWavelengthHigh.Text = string.Format("{0} nm", 1550);
            }
            else
            {
                uiLabelWavelengthLow.Text = string.Format("{0} nm",850);
                uiLabelWavelengthHigh.Text = string.Format("{0} nm",1300);
            }

            // Readings are stored in hundredths of a dBm: a stored -1234 divided by 100.0d gives
            // -12.34, shown as "-12.34 dBm"; Wavelength1 fills the Low row and Wavelength2 the
            // High row.
            uiLabelLRLow.Text = string.Format("{0:0.00} dBm", data.setRefData.dbm_Wavelength1_LocalToRemote / 100.0d);
            uiLabelLRHigh.Text = string.Format("{0:0.00} dBm", data.setRefData.dbm_Wavelength2_LocalToRemote / 100.0d);
            uiLabelRLLow.Text = string.Format("{0:0.00} dBm", data.setRefData.dbm_Wavelength1_RemoteToLocal / 100.0d);
            uiLabelRLHigh.Text = string.Format("{0:0.00} dBm", data.setRefData.dbm_Wavelength2_RemoteToLocal / 100.0d);
        }

        /// <summary>
        /// Returns this same instance.
        /// </summary>
        public UIUserPanel SectionView
        { get { return this; } }
           
    }
}
