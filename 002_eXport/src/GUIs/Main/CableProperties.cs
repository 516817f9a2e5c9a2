/*
 * Shows the site and cable details of one stored test result in a borderless dialog so the user
 * can edit and save some of them. Each constructor builds the controls, applies localized
 * captions, hooks up mouse dragging, and then copies fields from the given result type into the
 * boxes. Copper, fiber and inspection-probe results are read from autotest_info_common, and the
 * two MPO kinds from MpoTestInfo.commonMPOInfo. On OK, the operator, contact, address and note
 * texts are written back through a database opened from the path of the Db property, for the row
 * named by autoid.
 */
using CodeVendor.Controls;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using eXport.APIs.DatabaseModule;
using eXport.Localization;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.InspectionProbeStructure;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// The Fuchsia BackColor equals the TransparencyKey, so the form's own background is not drawn.
    /// Only the rounded grouper, which fills the 644x577 client area, is visible.
    /// </summary>
    public class CableProperties : Form
    {
        private System.ComponentModel.IContainer components;
        private CodeVendor.Controls.Grouper grouperProperties;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProperties;
        private System.Windows.Forms.Label labelCableLabelTitle;
        private System.Windows.Forms.TextBox textBoxCableLabel;
        private System.Windows.Forms.Label labelOperatorTitle;
        private System.Windows.Forms.TextBox textBoxCableType;
        private System.Windows.Forms.TextBox textBoxOperator;
        private System.Windows.Forms.Label labelCableTypeTitle;
        private System.Windows.Forms.Label labelSiteNote;
        private System.Windows.Forms.RichTextBox richTextBoxSiteNote;
        private System.Windows.Forms.Label labelSiteAddress;
        private System.Windows.Forms.Label labelSiteContact;
        private System.Windows.Forms.RichTextBox richTextBoxSiteContact;
        private System.Windows.Forms.RichTextBox richTextBoxSiteAddress;
        private System.Windows.Forms.Label lblSuccess;

        /// <summary>
        /// Shared by the drag handlers of both the grouper and the table panel. It is set on mouse
        /// down, cleared on mouse up, and read on each mouse move.
        /// </summary>
        private bool Dragging;
        /// <summary>
        /// The press point in the pressed control's own client coordinates. It is subtracted from
        /// the cursor's screen position so the form keeps the same point under the cursor while it
        /// moves.
        /// </summary>
        private Point offset;

        /// <summary>
        /// Only its filepath is used; buttonOK_Click opens a fresh Database_1_0 on that path. It
        /// must be set through Db before OK is clicked, because the handler dereferences it.
        /// </summary>
        private Database_1_0 mDb;
        /// <summary>
        /// Passed unchanged to SiteInfoUpdate as the key of the row to update. It is set through
        /// autoid.
        /// </summary>
        private string _autoid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grouperProperties = new CodeVendor.Controls.Grouper();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
            this.labelSiteNote = new System.Windows.Forms.Label();
            this.textBoxCableType = new System.Windows.Forms.TextBox();
            this.textBoxOperator = new System.Windows.Forms.TextBox();
            this.labelOperatorTitle = new System.Windows.Forms.Label();
            this.labelCableLabelTitle = new System.Windows.Forms.Label();
            this.textBoxCableLabel = new System.Windows.Forms.TextBox();
            this.labelCableTypeTitle = new System.Windows.Forms.Label();
            this.richTextBoxSiteNote = new System.Windows.Forms.RichTextBox();
            this.labelSiteAddress = new System.Windows.Forms.Label();
            this.labelSiteContact = new System.Windows.Forms.Label();
            this.richTextBoxSiteContact = new System.Windows.Forms.RichTextBox();
            this.richTextBoxSiteAddress = new System.Windows.Forms.RichTextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.grouperProperties.SuspendLayout();
            this.tableLayoutPanelProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperProperties
            // 
            this.grouperProperties.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperProperties.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperProperties.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperProperties.BorderColor = System.Drawing.Color.Black;
            this.grouperProperties.BorderThickness = 1F;
            this.grouperProperties.Controls.Add(this.lblSuccess);
            this.grouperProperties.Controls.Add(this.tableLayoutPanelProperties);
            this.grouperProperties.Controls.Add(this.buttonCancel);
            this.grouperProperties.Controls.Add(this.buttonOK);
            this.grouperProperties.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperProperties.GroupImage = null;
            this.grouperProperties.GroupTitle = "Cable Properties";
            this.grouperProperties.Location = new System.Drawing.Point(0, 0);
            this.grouperProperties.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grouperProperties.Name = "grouperProperties";
            this.grouperProperties.Padding = new System.Windows.Forms.Padding(30, 31, 30, 31);
            this.grouperProperties.PaintGroupBox = false;
            this.grouperProperties.RoundCorners = 10;
            this.grouperProperties.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperProperties.ShadowControl = false;
            this.grouperProperties.ShadowThickness = 3;
            this.grouperProperties.Size = new System.Drawing.Size(644, 577);
            this.grouperProperties.TabIndex = 0;
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = true;
            this.lblSuccess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblSuccess.Location = new System.Drawing.Point(261, 548);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(219, 20);
            this.lblSuccess.TabIndex = 1;
            this.lblSuccess.Text = "Record Updated Successfully";
            // 
            // tableLayoutPanelProperties
            // 
            this.tableLayoutPanelProperties.ColumnCount = 2;
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.95062F));
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.04938F));
            this.tableLayoutPanelProperties.Controls.Add(this.labelSiteNote, 0, 5);
            this.tableLayoutPanelProperties.Controls.Add(this.textBoxCableType, 1, 2);
            this.tableLayoutPanelProperties.Controls.Add(this.textBoxOperator, 1, 1);
            this.tableLayoutPanelProperties.Controls.Add(this.labelOperatorTitle, 0, 1);
            this.tableLayoutPanelProperties.Controls.Add(this.labelCableLabelTitle, 0, 0);
            this.tableLayoutPanelProperties.Controls.Add(this.textBoxCableLabel, 1, 0);
            this.tableLayoutPanelProperties.Controls.Add(this.labelCableTypeTitle, 0, 2);
            this.tableLayoutPanelProperties.Controls.Add(this.richTextBoxSiteNote, 1, 5);
            this.tableLayoutPanelProperties.Controls.Add(this.labelSiteAddress, 0, 4);
            this.tableLayoutPanelProperties.Controls.Add(this.labelSiteContact, 0, 3);
            this.tableLayoutPanelProperties.Controls.Add(this.richTextBoxSiteContact, 1, 3);
            this.tableLayoutPanelProperties.Controls.Add(this.richTextBoxSiteAddress, 1, 4);
            this.tableLayoutPanelProperties.Location = new System.Drawing.Point(18, 40);
            this.tableLayoutPanelProperties.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelProperties.Name = "tableLayoutPanelProperties";
            this.tableLayoutPanelProperties.RowCount = 6;
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProperties.Size = new System.Drawing.Size(608, 457);
            this.tableLayoutPanelProperties.TabIndex = 21;
            // 
            // labelSiteNote
            // 
            this.labelSiteNote.AutoSize = true;
            this.labelSiteNote.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelSiteNote.Location = new System.Drawing.Point(58, 275);
            this.labelSiteNote.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSiteNote.Name = "labelSiteNote";
            this.labelSiteNote.Size = new System.Drawing.Size(83, 182);
            this.labelSiteNote.TabIndex = 6;
            this.labelSiteNote.Text = "Site Notes";
            this.labelSiteNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxCableType
            // 
            this.textBoxCableType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCableType.Location = new System.Drawing.Point(149, 67);
            this.textBoxCableType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxCableType.MaxLength = 40;
            this.textBoxCableType.Name = "textBoxCableType";
            this.textBoxCableType.ReadOnly = true;
            this.textBoxCableType.Size = new System.Drawing.Size(455, 26);
            this.textBoxCableType.TabIndex = 5;
            // 
            // textBoxOperator
            // 
            this.textBoxOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxOperator.Location = new System.Drawing.Point(149, 36);
            this.textBoxOperator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxOperator.MaxLength = 40;
            this.textBoxOperator.Name = "textBoxOperator";
            this.textBoxOperator.Size = new System.Drawing.Size(455, 26);
            this.textBoxOperator.TabIndex = 3;
            // 
            // labelOperatorTitle
            // 
            this.labelOperatorTitle.AutoSize = true;
            this.labelOperatorTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelOperatorTitle.Location = new System.Drawing.Point(69, 31);
            this.labelOperatorTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperatorTitle.Name = "labelOperatorTitle";
            this.labelOperatorTitle.Size = new System.Drawing.Size(72, 31);
            this.labelOperatorTitle.TabIndex = 2;
            this.labelOperatorTitle.Text = "Operator";
            this.labelOperatorTitle.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelCableLabelTitle
            // 
            this.labelCableLabelTitle.AutoSize = true;
            this.labelCableLabelTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelCableLabelTitle.Location = new System.Drawing.Point(48, 0);
            this.labelCableLabelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCableLabelTitle.Name = "labelCableLabelTitle";
            this.labelCableLabelTitle.Size = new System.Drawing.Size(93, 31);
            this.labelCableLabelTitle.TabIndex = 0;
            this.labelCableLabelTitle.Text = "Cable Label";
            this.labelCableLabelTitle.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBoxCableLabel
            // 
            this.textBoxCableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCableLabel.Location = new System.Drawing.Point(149, 5);
            this.textBoxCableLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxCableLabel.MaxLength = 50;
            this.textBoxCableLabel.Name = "textBoxCableLabel";
            this.textBoxCableLabel.ReadOnly = true;
            this.textBoxCableLabel.Size = new System.Drawing.Size(455, 26);
            this.textBoxCableLabel.TabIndex = 1;
            // 
            // labelCableTypeTitle
            // 
            this.labelCableTypeTitle.AutoSize = true;
            this.labelCableTypeTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelCableTypeTitle.Location = new System.Drawing.Point(53, 62);
            this.labelCableTypeTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCableTypeTitle.Name = "labelCableTypeTitle";
            this.labelCableTypeTitle.Size = new System.Drawing.Size(88, 31);
            this.labelCableTypeTitle.TabIndex = 4;
            this.labelCableTypeTitle.Text = "Cable Type";
            this.labelCableTypeTitle.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // richTextBoxSiteNote
            // 
            this.richTextBoxSiteNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxSiteNote.Location = new System.Drawing.Point(149, 280);
            this.richTextBoxSiteNote.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBoxSiteNote.MaxLength = 300;
            this.richTextBoxSiteNote.Name = "richTextBoxSiteNote";
            this.richTextBoxSiteNote.Size = new System.Drawing.Size(455, 172);
            this.richTextBoxSiteNote.TabIndex = 7;
            this.richTextBoxSiteNote.Text = " ";
            // 
            // labelSiteAddress
            // 
            this.labelSiteAddress.AutoSize = true;
            this.labelSiteAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSiteAddress.Location = new System.Drawing.Point(4, 184);
            this.labelSiteAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSiteAddress.Name = "labelSiteAddress";
            this.labelSiteAddress.Size = new System.Drawing.Size(137, 91);
            this.labelSiteAddress.TabIndex = 8;
            this.labelSiteAddress.Text = "Site Address";
            this.labelSiteAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSiteContact
            // 
            this.labelSiteContact.AutoSize = true;
            this.labelSiteContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSiteContact.Location = new System.Drawing.Point(4, 93);
            this.labelSiteContact.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSiteContact.Name = "labelSiteContact";
            this.labelSiteContact.Size = new System.Drawing.Size(137, 91);
            this.labelSiteContact.TabIndex = 9;
            this.labelSiteContact.Text = "Site Contact";
            this.labelSiteContact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // richTextBoxSiteContact
            // 
            this.richTextBoxSiteContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxSiteContact.Location = new System.Drawing.Point(149, 98);
            this.richTextBoxSiteContact.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBoxSiteContact.MaxLength = 60;
            this.richTextBoxSiteContact.Name = "richTextBoxSiteContact";
            this.richTextBoxSiteContact.Size = new System.Drawing.Size(455, 81);
            this.richTextBoxSiteContact.TabIndex = 10;
            this.richTextBoxSiteContact.Text = " ";
            // 
            // richTextBoxSiteAddress
            // 
            this.richTextBoxSiteAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxSiteAddress.Location = new System.Drawing.Point(149, 189);
            this.richTextBoxSiteAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBoxSiteAddress.MaxLength = 100;
            this.richTextBoxSiteAddress.Name = "richTextBoxSiteAddress";
            this.richTextBoxSiteAddress.Size = new System.Drawing.Size(455, 81);
            this.richTextBoxSiteAddress.TabIndex = 11;
            this.richTextBoxSiteAddress.Text = " ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(438, 506);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(188, 35);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(242, 506);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(188, 35);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // CableProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(644, 577);
            this.ControlBox = false;
            this.Controls.Add(this.grouperProperties);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CableProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record Properties";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperProperties.ResumeLayout(false);
            this.grouperProperties.PerformLayout();
            this.tableLayoutPanelProperties.ResumeLayout(false);
            this.tableLayoutPanelProperties.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The form has no title bar, so these handlers let the user move it by dragging the
        /// grouper or the table panel. Presses on the text boxes do not start a drag.
        /// </summary>
        private void initBorderlessDragEvent()
        {
            grouperProperties.MouseDown += grouperProperties_MouseDown;
            grouperProperties.MouseUp += grouperProperties_MouseUp;
            grouperProperties.MouseMove += grouperProperties_MouseMove;
            tableLayoutPanelProperties.MouseDown += tableLayoutPanelProperties_MouseDown;
            tableLayoutPanelProperties.MouseUp += tableLayoutPanelProperties_MouseUp;
            tableLayoutPanelProperties.MouseMove += tableLayoutPanelProperties_MouseMove;
        }

        void tableLayoutPanelProperties_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                // Because the form has no border, its client origin is its screen location, so
                // this gives location plus cursor point. For example, with the form at (100,100),
                // a press at (20,10), and a move to (25,14), the screen point is (125,114). The
                // new location is (105,104), a shift equal to the cursor's movement.
                Point currentScreenPosition = PointToScreen(e.Location);
                this.Location = new Point(currentScreenPosition.X - offset.X, currentScreenPosition.Y - offset.Y);
            }
        }

        void tableLayoutPanelProperties_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        void tableLayoutPanelProperties_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            // Storing the point relative to the panel rather than the form works because the move
            // handler uses the same panel-relative e.Location. The panel's own offset within the
            // form cancels out.
            offset = e.Location;
        }

        void grouperProperties_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                Point currentScreenPosition = PointToScreen(e.Location);
                this.Location = new Point(currentScreenPosition.X - offset.X, currentScreenPosition.Y - offset.Y);
            }
        }

        void grouperProperties_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        void grouperProperties_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            offset = e.Location;
        }

        // for copper test
        public CableProperties(CopperTestResult copper_test_result)
        {
            // Controls must exist before the captions and handlers are attached, and
            // inputTestResult then overwrites the group title with the localized properties title.
            // The other four constructors follow the same order.
            InitializeComponent();
            initLocalizationText();
            initBorderlessDragEvent();

            inputTestResult(copper_test_result);
        }

        // for fiber test
        public CableProperties(FiberTier1TestResult fiber_test_result)
        {
            InitializeComponent();
            initLocalizationText();
            initBorderlessDragEvent();
            
            inputTestResult(fiber_test_result);
        }

        //MPO fiber test
        public CableProperties(MpoTestResult mpo_test_result)
        {
            InitializeComponent();
            initLocalizationText();
            initBorderlessDragEvent();

            inputTestResult(mpo_test_result);
        }

        #region MPO LeaglePath Test
        public CableProperties(MpolpTestResult mpolp_test_result)
        {
            InitializeComponent();
            initLocalizationText();
            initBorderlessDragEvent();

            inputTestResult(mpolp_test_result);
        }
        #endregion

        // for inspection probe test
        public CableProperties(InspectionProbeTestResult ip_test_result)
        {
            InitializeComponent();
            initLocalizationText();
            initBorderlessDragEvent();

            inputTestResult(ip_test_result);
        }

        /// <summary>
        /// Both properties are write-only and hold state that is read only when OK is clicked.
        /// </summary>
        public Database_1_0 Db { set { mDb = value; } }
        public string autoid { set { _autoid = value; } }

        /// <summary>
        /// Public, so the same form can be refilled with another result. Each call also hides the
        /// success label left from an earlier save. Cable label and cable type go into read-only
        /// boxes and are never written back.
        /// </summary>
        public void inputTestResult(FiberTier1TestResult fiber_test_result)
        {
            lblSuccess.Visible = false;
            grouperProperties.GroupTitle = GlobalStrings.Context_Properties;
            textBoxCableLabel.Text = fiber_test_result.autotest_info_common.cablelabel;
            textBoxOperator.Text = fiber_test_result.autotest_info_common.operator_name;
            textBoxCableType.Text = fiber_test_result.autotest_info_common.cableType;
            richTextBoxSiteNote.Text = fiber_test_result.autotest_info_common.siteNotes;
            richTextBoxSiteContact.Text = fiber_test_result.autotest_info_common.siteContact;
            richTextBoxSiteAddress.Text = fiber_test_result.autotest_info_common.siteAddress;
        }

        public void inputTestResult(CopperTestResult copper_test_result)
        {
            lblSuccess.Visible = false;
            grouperProperties.GroupTitle = GlobalStrings.Context_Properties;
            textBoxCableLabel.Text = copper_test_result.autotest_info_common.cablelabel;
            textBoxOperator.Text = copper_test_result.autotest_info_common.operator_name;
            textBoxCableType.Text = copper_test_result.autotest_info_common.cableType;
            richTextBoxSiteNote.Text = copper_test_result.autotest_info_common.siteNotes;
            richTextBoxSiteContact.Text = copper_test_result.autotest_info_common.siteContact;
            richTextBoxSiteAddress.Text = copper_test_result.autotest_info_common.siteAddress;
        }

        /// <summary>
        /// MPO results keep these fields under MpoTestInfo.commonMPOInfo instead of
        /// autotest_info_common, and the same holds for the MPO LeaglePath overload below.
        /// </summary>
        public void inputTestResult(MpoTestResult mpo_test_result)
        {
            lblSuccess.Visible = false;
            grouperProperties.GroupTitle = GlobalStrings.Context_Properties;
            textBoxCableLabel.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel;
            textBoxOperator.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.operator_name;
            textBoxCableType.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.cableType;
            richTextBoxSiteNote.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.siteNotes;
            richTextBoxSiteContact.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.siteContact;
            richTextBoxSiteAddress.Text = mpo_test_result.MpoTestInfo.commonMPOInfo.siteAddress;
        }

        #region MPO LeaglePath Test
        public void inputTestResult(MpolpTestResult mpolp_test_result)
        {
            lblSuccess.Visible = false;
            grouperProperties.GroupTitle = GlobalStrings.Context_Properties;
            textBoxCableLabel.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel;
            textBoxOperator.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.operator_name;
            textBoxCableType.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.cableType;
            richTextBoxSiteNote.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.siteNotes;
            richTextBoxSiteContact.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.siteContact;
            richTextBoxSiteAddress.Text = mpolp_test_result.MpoTestInfo.commonMPOInfo.siteAddress;
        }
        #endregion

        public void inputTestResult(InspectionProbeTestResult ip_test_result)
        {
            lblSuccess.Visible = false;
            grouperProperties.GroupTitle = GlobalStrings.Context_Properties;
            textBoxCableLabel.Text = ip_test_result.autotest_info_common.cablelabel;
            textBoxOperator.Text = ip_test_result.autotest_info_common.operator_name;
            textBoxCableType.Text = ip_test_result.autotest_info_common.cableType;
            richTextBoxSiteNote.Text = ip_test_result.autotest_info_common.siteNotes;
            richTextBoxSiteContact.Text = ip_test_result.autotest_info_common.siteContact;
            richTextBoxSiteAddress.Text = ip_test_result.autotest_info_common.siteAddress;
        }

        /// <summary>
        /// Saves only the four editable fields, in the order operator, contact, address, note,
        /// followed by the row id.
        /// </summary>
        private void buttonOK_Click(Object sender, EventArgs e)
        {
            Database_1_0 db = new Database_1_0(mDb.filepath);
            db.SiteInfoUpdate(textBoxOperator.Text, richTextBoxSiteContact.Text, richTextBoxSiteAddress.Text, richTextBoxSiteNote.Text, _autoid);
            lblSuccess.Visible = true;
            if (lblSuccess.Visible)
            {
                // Lets the success label paint before the UI thread is blocked for two seconds.
                // The form then closes without setting DialogResult.
                Application.DoEvents();   
                Thread.Sleep(2000);
                this.Close();
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Nothing is saved, and any edits in the boxes are discarded when the form closes.
            DialogResult = DialogResult.Cancel;
            Close();
        }
     
        /// <summary>
        /// Replaces the fixed English captions from InitializeComponent with localized strings. The
        /// group title is set separately in inputTestResult.
        /// </summary>
        private void initLocalizationText()
        {
            labelCableLabelTitle.Text = GlobalStrings.Database_Cable_Label;
            labelCableTypeTitle.Text = GlobalStrings.TestResult_Cable_Type;
            labelOperatorTitle.Text = GlobalStrings.TestResult_Operator;
            labelSiteNote.Text = GlobalStrings.TestResult_Site_Note;
            labelSiteAddress.Text = GlobalStrings.TestResult_Site_Address;
            labelSiteContact.Text = GlobalStrings.TestResult_Site_Contact;
        }
    }
}
