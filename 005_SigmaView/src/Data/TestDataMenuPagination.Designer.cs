using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;

namespace Sigma.View.Data
{
    public partial class TestDataMenuPagination
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.smartGridTestData = new Resco.Controls.SmartGrid.SmartGrid();
            this.columnCheck = new Resco.Controls.SmartGrid.Column();
            this.columnPassFail = new Resco.Controls.SmartGrid.Column();
            this.columnCategory = new Resco.Controls.SmartGrid.Column();
            this.columnCableID = new Resco.Controls.SmartGrid.Column();
            this.columnDateTime = new Resco.Controls.SmartGrid.Column();
            this.styleHeaderCell = new Resco.Controls.SmartGrid.Style();
            this.styleRow = new Resco.Controls.SmartGrid.Style();
            this.styleSelectedRow = new Resco.Controls.SmartGrid.Style();
            this.stylePass = new Resco.Controls.SmartGrid.Style();
            this.styleFail = new Resco.Controls.SmartGrid.Style();
            this.styleSelectedPass = new Resco.Controls.SmartGrid.Style();
            this.styleSelectedFail = new Resco.Controls.SmartGrid.Style();
            this.vScrollBarTestData = new Resco.Controls.ScrollBar.VScrollBar();
            this.scrollBarThumbTestData = new Resco.Controls.ScrollBar.ScrollBarThumb();
            this.contextMenuTestDataGrid = new System.Windows.Forms.ContextMenu();
            this.menuItemRename = new System.Windows.Forms.MenuItem();
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanelFooterButton = new Resco.UIElements.UIGridPanel();
            this.uiButtonRight = new Resco.UIElements.UIButton();
            this.uiButtonMiddle = new Resco.UIElements.UIButton();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.btnLeft = new Resco.Controls.OutlookControls.ImageButton();
            this.btnidx0 = new Resco.Controls.OutlookControls.ImageButton();
            this.btnidx1 = new Resco.Controls.OutlookControls.ImageButton();
            this.btnidx2 = new Resco.Controls.OutlookControls.ImageButton();
            this.btnidx3 = new Resco.Controls.OutlookControls.ImageButton();
            this.btnRight = new Resco.Controls.OutlookControls.ImageButton();
            this.lblPleaseWait = new System.Windows.Forms.Label();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.pnlSubPanelLoading = new System.Windows.Forms.Panel();
            this.uiElementPanelControl.SuspendElementLayout();
            this.pnlLoading.SuspendLayout();
            this.pnlSubPanelLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // smartGridTestData
            // 
            this.smartGridTestData.AllowResize = false;
            this.smartGridTestData.AlternatingForeColor = System.Drawing.Color.White;
            this.smartGridTestData.AutoFocusOnClick = true;
            this.smartGridTestData.BackgroundColor = System.Drawing.Color.Black;
            this.smartGridTestData.BorderColor = System.Drawing.Color.Silver;
            this.smartGridTestData.ColumnHeaderHeight = 40;
            this.smartGridTestData.Columns.Add(this.columnCheck);
            this.smartGridTestData.Columns.Add(this.columnPassFail);
            this.smartGridTestData.Columns.Add(this.columnCategory);
            this.smartGridTestData.Columns.Add(this.columnCableID);
            this.smartGridTestData.Columns.Add(this.columnDateTime);
            this.smartGridTestData.CustomizeCellMode = Resco.Controls.SmartGrid.CustomizeCellMode.VirtualMode;
            this.smartGridTestData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.smartGridTestData.ForeColor = System.Drawing.Color.White;
            this.smartGridTestData.FullRowSelect = true;
            this.smartGridTestData.HeaderFont = new System.Drawing.Font("Arial", 10F);
            this.smartGridTestData.HeaderVistaStyle = true;
            this.smartGridTestData.Location = new System.Drawing.Point(0, 0);
            this.smartGridTestData.Name = "smartGridTestData";
            this.smartGridTestData.RowHeight = 80;
            this.smartGridTestData.Rows.Add(new Resco.Controls.SmartGrid.Row(80, new string[] {
            "",
            "PASS",
            "MPO",
            "A-1",
            "11/07/2014 11:09am"}));
            this.smartGridTestData.Rows.Add(new Resco.Controls.SmartGrid.Row(80, new string[] {
            "",
            "Pass",
            "Cat5e",
            "A-2",
            "11/07/2014 11:09am"}));
            this.smartGridTestData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.smartGridTestData.ScrollWidth = 30;
            this.smartGridTestData.SelectionVistaStyle = true;
            this.smartGridTestData.Size = new System.Drawing.Size(274, 342);
            this.smartGridTestData.Styles.Add(this.styleHeaderCell);
            this.smartGridTestData.Styles.Add(this.styleRow);
            this.smartGridTestData.Styles.Add(this.styleSelectedRow);
            this.smartGridTestData.Styles.Add(this.stylePass);
            this.smartGridTestData.Styles.Add(this.styleFail);
            this.smartGridTestData.Styles.Add(this.styleSelectedPass);
            this.smartGridTestData.Styles.Add(this.styleSelectedFail);
            this.smartGridTestData.TabIndex = 1;
            this.smartGridTestData.Text = "smartGridTestData";
            this.smartGridTestData.VScrollBar = this.vScrollBarTestData;
            // 
            // columnCheck
            // 
            this.columnCheck.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.columnCheck.AlternatingStyle = "styleRow";
            this.columnCheck.CellEdit = Resco.Controls.SmartGrid.CellEditType.CheckBox;
            this.columnCheck.EditMode = Resco.Controls.SmartGrid.EditMode.OnF2;
            this.columnCheck.HeaderStyle = "styleHeaderCell";
            this.columnCheck.Name = "columnCheck";
            this.columnCheck.SelectionStyle = "styleSelectedRow";
            this.columnCheck.Style = "styleRow";
            this.columnCheck.Width = 0;
            // 
            // columnPassFail
            // 
            this.columnPassFail.Alignment = Resco.Controls.SmartGrid.Alignment.Right;
            this.columnPassFail.AlternatingStyle = "styleRow";
            this.columnPassFail.CustomizeCells = true;
            this.columnPassFail.HeaderStyle = "styleHeaderCell";
            this.columnPassFail.HeaderText = "P/F";
            this.columnPassFail.Name = "columnPassFail";
            this.columnPassFail.SelectionStyle = "styleSelectedRow";
            this.columnPassFail.Style = "styleRow";
            this.columnPassFail.Width = 40;
            // 
            // columnCategory
            // 
            this.columnCategory.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.columnCategory.AlternatingStyle = "styleRow";
            this.columnCategory.HeaderStyle = "styleHeaderCell";
            this.columnCategory.HeaderText = "Cat";
            this.columnCategory.CustomizeCells = true;
            this.columnCategory.Name = "columnCategory";
            this.columnCategory.SelectionStyle = "styleSelectedRow";
            this.columnCategory.Style = "styleRow";
            this.columnCategory.Width = 35;
            // 
            // columnCableID
            // 
            this.columnCableID.Alignment = Resco.Controls.SmartGrid.Alignment.Right;
            this.columnCableID.AlternatingStyle = "styleRow";
            this.columnCableID.CustomizeCells = true;
            this.columnCableID.HeaderStyle = "styleHeaderCell";
            this.columnCableID.HeaderText = "Cable ID";
            this.columnCableID.Name = "columnCableID";
            this.columnCableID.SelectionStyle = "styleSelectedRow";
            this.columnCableID.Style = "styleRow";
            this.columnCableID.Width = 100;
            // 
            // columnDateTime
            // 
            this.columnDateTime.Alignment = Resco.Controls.SmartGrid.Alignment.Right;
            this.columnDateTime.AlternatingStyle = "styleRow";
            this.columnDateTime.CustomizeCells = true;
            this.columnDateTime.HeaderStyle = "styleHeaderCell";
            this.columnDateTime.HeaderText = "Time";
            this.columnDateTime.Name = "columnDateTime";
            this.columnDateTime.SelectionStyle = "styleSelectedRow";
            this.columnDateTime.Style = "styleRow";
            this.columnDateTime.Width = 80;
            // 
            // styleHeaderCell
            // 
            this.styleHeaderCell.BackColor = System.Drawing.Color.Black;
            this.styleHeaderCell.CheckBoxBackColor = System.Drawing.Color.Transparent;
            this.styleHeaderCell.CheckBoxForeColor = System.Drawing.Color.White;
            this.styleHeaderCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.styleHeaderCell.ForeColor = System.Drawing.Color.Cyan;
            this.styleHeaderCell.Name = "styleHeaderCell";
            // 
            // styleRow
            // 
            this.styleRow.BackColor = System.Drawing.Color.Black;
            this.styleRow.CheckBoxBackColor = System.Drawing.Color.Transparent;
            this.styleRow.CheckBoxForeColor = System.Drawing.Color.White;
            this.styleRow.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.styleRow.Name = "styleRow";
            // 
            // styleSelectedRow
            // 
            this.styleSelectedRow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.styleSelectedRow.CheckBoxBackColor = System.Drawing.Color.Transparent;
            this.styleSelectedRow.CheckBoxForeColor = System.Drawing.Color.White;
            this.styleSelectedRow.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.styleSelectedRow.Name = "styleSelectedRow";
            // 
            // stylePass
            // 
            this.stylePass.BackColor = System.Drawing.Color.Black;
            this.stylePass.CheckBoxForeColor = System.Drawing.Color.Transparent;
            this.stylePass.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.stylePass.ForeColor = System.Drawing.Color.LimeGreen;
            this.stylePass.Name = "stylePass";
            // 
            // styleFail
            // 
            this.styleFail.BackColor = System.Drawing.Color.Black;
            this.styleFail.CheckBoxForeColor = System.Drawing.Color.Transparent;
            this.styleFail.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.styleFail.ForeColor = System.Drawing.Color.Red;
            this.styleFail.Name = "styleFail";
            // 
            // styleSelectedPass
            // 
            this.styleSelectedPass.BackColor = System.Drawing.Color.Green;
            this.styleSelectedPass.CheckBoxForeColor = System.Drawing.Color.Transparent;
            this.styleSelectedPass.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.styleSelectedPass.Name = "styleSelectedPass";
            // 
            // styleSelectedFail
            // 
            this.styleSelectedFail.BackColor = System.Drawing.Color.Red;
            this.styleSelectedFail.CheckBoxForeColor = System.Drawing.Color.Transparent;
            this.styleSelectedFail.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.styleSelectedFail.Name = "styleSelectedFail";
            // 
            // vScrollBarTestData
            //
            this.vScrollBarTestData.ArrowButtonsLayout = Resco.Controls.ScrollBar.ScrollBarArrowButtonsLayout.NoButtons;
            this.vScrollBarTestData.BackColor = System.Drawing.Color.Black ;
            this.vScrollBarTestData.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.vScrollBarTestData.LargeChange = 0;
            this.vScrollBarTestData.Location = new System.Drawing.Point(244, 0);
            this.vScrollBarTestData.Maximum = 0;
            this.vScrollBarTestData.MinimumThumbHeight = 40;
            this.vScrollBarTestData.Name = "vScrollBarTestData";
            this.vScrollBarTestData.Size = new System.Drawing.Size(30, 342);
            this.vScrollBarTestData.SmallChange = 0;
            this.vScrollBarTestData.TabIndex = 2;
            this.vScrollBarTestData.TabStop = false;
            this.vScrollBarTestData.Thumb = this.scrollBarThumbTestData;
            // 
            // scrollBarThumbTestData
            // 
            this.scrollBarThumbTestData.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.scrollBarThumbTestData.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.Flat;
            this.scrollBarThumbTestData.GradientColor = new Resco.Controls.ScrollBar.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.DarkSlateGray, System.Drawing.Color.DarkSlateGray, System.Drawing.Color.Black, 50, 50, Resco.Controls.ScrollBar.FillDirection.LeftToRight);
            this.scrollBarThumbTestData.GripColor = System.Drawing.Color.White;
            // 
            // contextMenuTestDataGrid
            // 
            this.contextMenuTestDataGrid.MenuItems.Add(this.menuItemRename);
            // 
            // menuItemRename
            // 
            this.menuItemRename.Text = "Rename";
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.DarkSlateGray, System.Drawing.Color.DarkSlateGray, System.Drawing.Color.Black, 50, 50, Resco.Drawing.FillDirection.LeftToRight);
            this.uiElementPanelControl.Children.Add(this.uiGridPanelFooterButton);
            this.uiElementPanelControl.Location = new System.Drawing.Point(0, 390);
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 60);
            this.uiElementPanelControl.TabIndex = 2;
            // 
            // uiGridPanelFooterButton
            //
            this.uiGridPanelFooterButton.Children.Add(this.uiButtonRight, 2, 0);
            this.uiGridPanelFooterButton.Children.Add(this.uiButtonMiddle, 1, 0);
            this.uiGridPanelFooterButton.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelFooterButton.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelFooterButton.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelFooterButton.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelFooterButton.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelFooterButton.Name = "uiGridPanelFooterButton";
            this.uiGridPanelFooterButton.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Proportional, true));
            // 
            // uiButtonRight
            // 
            this.uiButtonRight.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonRight.IsFocusable = false;
            this.uiButtonRight.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonRight.Name = "uiButtonRight";
            this.uiButtonRight.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            // 
            // uiButtonMiddle
            //
            this.uiButtonMiddle.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonMiddle.IsFocusable = false;
            this.uiButtonMiddle.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonMiddle.Name = "uiButtonMiddle";
            this.uiButtonMiddle.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonMiddle.TabIndex = 1;
            // 
            // uiButtonBack
            // 
            this.uiButtonBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonBack.TabIndex = 2;
            // 
            // btnLeft
            //
            this.btnLeft.BackColor = System.Drawing.Color.Gray;
            this.btnLeft.BorderColor = System.Drawing.Color.Transparent;
            this.btnLeft.BorderCornerSize = 0;
            this.btnLeft.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnLeft.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnLeft.Location = new System.Drawing.Point(-1, 342);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(45,47);
            this.btnLeft.TabIndex = 3;
            this.btnLeft.Text = "<";
            // 
            // btnidx0
            // 
            this.btnidx0.BackColor = System.Drawing.Color.Gray;
            this.btnidx0.BorderColor = System.Drawing.Color.Transparent;
            this.btnidx0.BorderCornerSize = 0;
            this.btnidx0.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnidx0.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnidx0.Location = new System.Drawing.Point(45, 342);
            this.btnidx0.Name = "btnidx0";
            this.btnidx0.Size = new System.Drawing.Size(45, 47);
            this.btnidx0.TabIndex = 4;
            this.btnidx0.Text = "imageButton2";
            // 
            // btnidx1
            // 
            this.btnidx1.BackColor = System.Drawing.Color.Gray;
            this.btnidx1.BorderColor = System.Drawing.Color.Transparent;
            this.btnidx1.BorderCornerSize = 0;
            this.btnidx1.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnidx1.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnidx1.Location = new System.Drawing.Point(91, 342);
            this.btnidx1.Name = "btnidx1";
            this.btnidx1.Size = new System.Drawing.Size(45, 47);
            this.btnidx1.TabIndex = 5;
            this.btnidx1.Text = "imageButton3";
            // 
            // btnidx2
            // 
            this.btnidx2.BackColor = System.Drawing.Color.Gray;
            this.btnidx2.BorderColor = System.Drawing.Color.Transparent;
            this.btnidx2.BorderCornerSize = 0;
            this.btnidx2.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnidx2.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnidx2.Location = new System.Drawing.Point(137, 342);
            this.btnidx2.Name = "btnidx2";
            this.btnidx2.Size = new System.Drawing.Size(45, 47);
            this.btnidx2.TabIndex = 6;
            this.btnidx2.Text = "imageButton4";
            // 
            // btnidx3
            // 
            this.btnidx3.BackColor = System.Drawing.Color.Gray;
            this.btnidx3.BorderColor = System.Drawing.Color.Transparent;
            this.btnidx3.BorderCornerSize = 0;
            this.btnidx3.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnidx3.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnidx3.Location = new System.Drawing.Point(183, 342);
            this.btnidx3.Name = "btnidx3";
            this.btnidx3.Size = new System.Drawing.Size(45, 47);
            this.btnidx3.TabIndex = 7;
            this.btnidx3.Text = "imageButton5";
            // 
            // btnRight
            // 
            this.btnRight.BackColor = System.Drawing.Color.Gray;
            this.btnRight.BorderColor = System.Drawing.Color.Transparent;
            this.btnRight.BorderCornerSize = 0;
            this.btnRight.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Round;
            this.btnRight.ForeColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnRight.Location = new System.Drawing.Point(229, 342);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(45, 47);
            this.btnRight.TabIndex = 8;
            this.btnRight.Text = ">";
            // 
            // lblPleaseWait
            // 
            this.lblPleaseWait.BackColor = System.Drawing.Color.FromArgb(64,64,64);
            this.lblPleaseWait.ForeColor = System.Drawing.Color.White;
            this.lblPleaseWait.Location = new System.Drawing.Point(13, 26);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(207, 36);
            this.lblPleaseWait.Text = "Please Wait";
            this.lblPleaseWait.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPleaseWait.Visible = false;
            // 
            // pnlLoading
            //
            this.pnlLoading.BackColor = System.Drawing.Color.Silver;
            this.pnlLoading.Controls.Add(this.pnlSubPanelLoading);
            this.pnlLoading.Location = new System.Drawing.Point(3, 156);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(266, 100);
            // 
            // pnlSubPanelLoading
            //
            this.pnlSubPanelLoading.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnlSubPanelLoading.Controls.Add(this.lblPleaseWait);
            this.pnlSubPanelLoading.Location = new System.Drawing.Point(13, 11);
            this.pnlSubPanelLoading.Name = "pnlSubPanelLoading";
            this.pnlSubPanelLoading.Size = new System.Drawing.Size(240, 78);
            // 
            // TestDataMenuPagination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlLoading);
            this.Controls.Add(this.vScrollBarTestData);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnidx3);
            this.Controls.Add(this.btnidx2);
            this.Controls.Add(this.btnidx1);
            this.Controls.Add(this.btnidx0);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.uiElementPanelControl);
            this.Controls.Add(this.smartGridTestData);
            this.Name = "TestDataMenuPagination";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.pnlLoading.ResumeLayout(false);
            this.pnlSubPanelLoading.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.UIElements.UIGridPanel uiGridPanelFooterButton;
        private Resco.UIElements.UIButton uiButtonRight;
        private Resco.UIElements.UIButton uiButtonMiddle;
        private Resco.UIElements.UIButton uiButtonBack;
        private Resco.Controls.OutlookControls.ImageButton btnLeft;
        private Resco.Controls.OutlookControls.ImageButton btnidx0;
        private Resco.Controls.OutlookControls.ImageButton btnidx1;
        private Resco.Controls.OutlookControls.ImageButton btnidx2;
        private Resco.Controls.OutlookControls.ImageButton btnidx3;
        private Resco.Controls.OutlookControls.ImageButton btnRight;

        private Resco.Controls.SmartGrid.SmartGrid smartGridTestData;
        private Resco.Controls.SmartGrid.Column columnPassFail;
        private Resco.Controls.SmartGrid.Style styleHeaderCell;
        private Resco.Controls.SmartGrid.Column columnCableID;
        private Resco.Controls.SmartGrid.Column columnDateTime;
        private Resco.Controls.ScrollBar.VScrollBar vScrollBarTestData;
        private Resco.Controls.ScrollBar.ScrollBarThumb scrollBarThumbTestData;
        private Resco.Controls.SmartGrid.Column columnCheck;
        private Resco.Controls.SmartGrid.Style styleRow;
        private Resco.Controls.SmartGrid.Style styleSelectedRow;
        private System.Windows.Forms.ContextMenu contextMenuTestDataGrid;
        private System.Windows.Forms.MenuItem menuItemRename;
        private Resco.Controls.SmartGrid.Style stylePass;
        private Resco.Controls.SmartGrid.Style styleFail;
        private Resco.Controls.SmartGrid.Style styleSelectedPass;
        private Resco.Controls.SmartGrid.Style styleSelectedFail;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private Resco.Controls.SmartGrid.Column columnCategory;
        private System.Windows.Forms.Label lblPleaseWait;
        private System.Windows.Forms.Panel pnlLoading;
        private System.Windows.Forms.Panel pnlSubPanelLoading;
    }
}
