namespace eXport.GUIs.Main
{
    partial class LabelListGenerator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grouperLabelListGenerator = new CodeVendor.Controls.Grouper();
            this.buttonExit = new System.Windows.Forms.Button();
            this.btnExportInstrument = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExportUSB = new System.Windows.Forms.Button();
            this.pictureBoxFromToDiagram = new System.Windows.Forms.PictureBox();
            this.labelListLimitRemark = new System.Windows.Forms.Label();
            this.tableLayoutPanelLabelList = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlLabelList = new System.Windows.Forms.TabControl();
            this.tabPageHierarchy = new System.Windows.Forms.TabPage();
            this.tableLayoutPaneHierarchy = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxBuilding = new System.Windows.Forms.CheckBox();
            this.checkBoxTelecomRoom = new System.Windows.Forms.CheckBox();
            this.checkBoxFloor = new System.Windows.Forms.CheckBox();
            this.checkBoxRack = new System.Windows.Forms.CheckBox();
            this.checkBoxPanel = new System.Windows.Forms.CheckBox();
            this.checkBoxPort = new System.Windows.Forms.CheckBox();
            this.textBoxStartFloor = new System.Windows.Forms.TextBox();
            this.textBoxStartTelecomRoom = new System.Windows.Forms.TextBox();
            this.textBoxStartRack = new System.Windows.Forms.TextBox();
            this.textBoxStartPanel = new System.Windows.Forms.TextBox();
            this.textBoxStartPort = new System.Windows.Forms.TextBox();
            this.textBoxBuilding = new System.Windows.Forms.TextBox();
            this.textBoxEndFloor = new System.Windows.Forms.TextBox();
            this.textBoxEndTelecomRoom = new System.Windows.Forms.TextBox();
            this.textBoxEndRack = new System.Windows.Forms.TextBox();
            this.textBoxEndPanel = new System.Windows.Forms.TextBox();
            this.textBoxEndPort = new System.Windows.Forms.TextBox();
            this.textBoxFloorDeliminator = new System.Windows.Forms.TextBox();
            this.textBoxTelecomRoomDeliminator = new System.Windows.Forms.TextBox();
            this.textBoxRackDeliminator = new System.Windows.Forms.TextBox();
            this.textBoxPanelDeliminator = new System.Windows.Forms.TextBox();
            this.textBoxPortDeliminator = new System.Windows.Forms.TextBox();
            this.tabPagePointToPoint = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelToFrom = new System.Windows.Forms.TableLayoutPanel();
            this.labelEnd2 = new System.Windows.Forms.Label();
            this.labelFirst = new System.Windows.Forms.Label();
            this.labelLast = new System.Windows.Forms.Label();
            this.labelEnd1 = new System.Windows.Forms.Label();
            this.textBoxFromStart = new System.Windows.Forms.TextBox();
            this.textBoxFromEnd = new System.Windows.Forms.TextBox();
            this.textBoxToEnd = new System.Windows.Forms.TextBox();
            this.textBoxToStart = new System.Windows.Forms.TextBox();
            this.textBoxFromDeliminator = new System.Windows.Forms.TextBox();
            this.textBoxToDeliminator = new System.Windows.Forms.TextBox();
            this.richTextBoxLabelListGenerated = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.buttonSaveLBT = new System.Windows.Forms.Button();
            this.buttonLoadTemplate = new System.Windows.Forms.Button();
            this.buttonSaveTemplate = new System.Windows.Forms.Button();
            this.buttonExportToCSV = new System.Windows.Forms.Button();
            this.buttonExportUSB = new System.Windows.Forms.Button();
            this.backgroundWorkerGenerateLables = new System.ComponentModel.BackgroundWorker();
            this.grouperLabelListGenerator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFromToDiagram)).BeginInit();
            this.tableLayoutPanelLabelList.SuspendLayout();
            this.tabControlLabelList.SuspendLayout();
            this.tabPageHierarchy.SuspendLayout();
            this.tableLayoutPaneHierarchy.SuspendLayout();
            this.tabPagePointToPoint.SuspendLayout();
            this.tableLayoutPanelToFrom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperLabelListGenerator
            // 
            this.grouperLabelListGenerator.AllowDrop = true;
            this.grouperLabelListGenerator.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperLabelListGenerator.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperLabelListGenerator.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperLabelListGenerator.BorderColor = System.Drawing.Color.Black;
            this.grouperLabelListGenerator.BorderThickness = 1F;
            this.grouperLabelListGenerator.Controls.Add(this.buttonExit);
            this.grouperLabelListGenerator.Controls.Add(this.btnExportInstrument);
            this.grouperLabelListGenerator.Controls.Add(this.btnSave);
            this.grouperLabelListGenerator.Controls.Add(this.btnImport);
            this.grouperLabelListGenerator.Controls.Add(this.btnExportUSB);
            this.grouperLabelListGenerator.Controls.Add(this.pictureBoxFromToDiagram);
            this.grouperLabelListGenerator.Controls.Add(this.labelListLimitRemark);
            this.grouperLabelListGenerator.Controls.Add(this.tableLayoutPanelLabelList);
            this.grouperLabelListGenerator.Controls.Add(this.buttonSaveLBT);
            this.grouperLabelListGenerator.Controls.Add(this.buttonLoadTemplate);
            this.grouperLabelListGenerator.Controls.Add(this.buttonSaveTemplate);
            this.grouperLabelListGenerator.Controls.Add(this.buttonExportToCSV);
            this.grouperLabelListGenerator.Controls.Add(this.buttonExportUSB);
            this.grouperLabelListGenerator.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperLabelListGenerator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperLabelListGenerator.GroupImage = null;
            this.grouperLabelListGenerator.GroupTitle = "Label List Generator";
            this.grouperLabelListGenerator.Location = new System.Drawing.Point(0, 0);
            this.grouperLabelListGenerator.Margin = new System.Windows.Forms.Padding(4);
            this.grouperLabelListGenerator.Name = "grouperLabelListGenerator";
            this.grouperLabelListGenerator.Padding = new System.Windows.Forms.Padding(27, 25, 27, 25);
            this.grouperLabelListGenerator.PaintGroupBox = false;
            this.grouperLabelListGenerator.RoundCorners = 10;
            this.grouperLabelListGenerator.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperLabelListGenerator.ShadowControl = false;
            this.grouperLabelListGenerator.ShadowThickness = 3;
            this.grouperLabelListGenerator.Size = new System.Drawing.Size(1067, 692);
            this.grouperLabelListGenerator.TabIndex = 2;
            this.grouperLabelListGenerator.Load += new System.EventHandler(this.grouperLabelListGenerator_Load);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(848, 230);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(205, 28);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // btnExportInstrument
            // 
            this.btnExportInstrument.Enabled = false;
            this.btnExportInstrument.Location = new System.Drawing.Point(848, 162);
            this.btnExportInstrument.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnExportInstrument.Name = "btnExportInstrument";
            this.btnExportInstrument.Size = new System.Drawing.Size(205, 28);
            this.btnExportInstrument.TabIndex = 13;
            this.btnExportInstrument.Text = "Export to Instrument";
            this.btnExportInstrument.UseVisualStyleBackColor = true;
            this.btnExportInstrument.Visible = false;
            this.btnExportInstrument.Click += new System.EventHandler(this.btnExportInstrument_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(848, 129);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(205, 28);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(848, 94);
            this.btnImport.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(205, 28);
            this.btnImport.TabIndex = 11;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExportUSB
            // 
            this.btnExportUSB.Enabled = false;
            this.btnExportUSB.Location = new System.Drawing.Point(848, 196);
            this.btnExportUSB.Margin = new System.Windows.Forms.Padding(4);
            this.btnExportUSB.Name = "btnExportUSB";
            this.btnExportUSB.Size = new System.Drawing.Size(205, 28);
            this.btnExportUSB.TabIndex = 14;
            this.btnExportUSB.Text = "Export to USB";
            this.btnExportUSB.UseVisualStyleBackColor = true;
            this.btnExportUSB.Visible = false;
            this.btnExportUSB.Click += new System.EventHandler(this.btnExportUSB_Click);
            // 
            // pictureBoxFromToDiagram
            // 
            this.pictureBoxFromToDiagram.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pictureBoxFromToDiagram.Image = global::eXport.Properties.Resources.LBT_fromto_diagram;
            this.pictureBoxFromToDiagram.Location = new System.Drawing.Point(140, 161);
            this.pictureBoxFromToDiagram.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxFromToDiagram.Name = "pictureBoxFromToDiagram";
            this.pictureBoxFromToDiagram.Size = new System.Drawing.Size(681, 52);
            this.pictureBoxFromToDiagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxFromToDiagram.TabIndex = 8;
            this.pictureBoxFromToDiagram.TabStop = false;
            this.pictureBoxFromToDiagram.Visible = false;
            // 
            // labelListLimitRemark
            // 
            this.labelListLimitRemark.AutoSize = true;
            this.labelListLimitRemark.Location = new System.Drawing.Point(846, 272);
            this.labelListLimitRemark.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelListLimitRemark.Name = "labelListLimitRemark";
            this.labelListLimitRemark.Size = new System.Drawing.Size(90, 17);
            this.labelListLimitRemark.TabIndex = 7;
            this.labelListLimitRemark.Text = "Limit Remark";
            // 
            // tableLayoutPanelLabelList
            // 
            this.tableLayoutPanelLabelList.ColumnCount = 1;
            this.tableLayoutPanelLabelList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLabelList.Controls.Add(this.tabControlLabelList, 0, 0);
            this.tableLayoutPanelLabelList.Controls.Add(this.richTextBoxLabelListGenerated, 0, 2);
            this.tableLayoutPanelLabelList.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanelLabelList.Location = new System.Drawing.Point(16, 31);
            this.tableLayoutPanelLabelList.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanelLabelList.Name = "tableLayoutPanelLabelList";
            this.tableLayoutPanelLabelList.RowCount = 3;
            this.tableLayoutPanelLabelList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 262F));
            this.tableLayoutPanelLabelList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelLabelList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 171F));
            this.tableLayoutPanelLabelList.Size = new System.Drawing.Size(821, 651);
            this.tableLayoutPanelLabelList.TabIndex = 0;
            // 
            // tabControlLabelList
            // 
            this.tabControlLabelList.Controls.Add(this.tabPageHierarchy);
            this.tabControlLabelList.Controls.Add(this.tabPagePointToPoint);
            this.tabControlLabelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLabelList.Location = new System.Drawing.Point(4, 4);
            this.tabControlLabelList.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlLabelList.Name = "tabControlLabelList";
            this.tabControlLabelList.SelectedIndex = 0;
            this.tabControlLabelList.Size = new System.Drawing.Size(813, 254);
            this.tabControlLabelList.TabIndex = 0;
            // 
            // tabPageHierarchy
            // 
            this.tabPageHierarchy.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tabPageHierarchy.Controls.Add(this.tableLayoutPaneHierarchy);
            this.tabPageHierarchy.Location = new System.Drawing.Point(4, 25);
            this.tabPageHierarchy.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageHierarchy.Name = "tabPageHierarchy";
            this.tabPageHierarchy.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageHierarchy.Size = new System.Drawing.Size(805, 225);
            this.tabPageHierarchy.TabIndex = 0;
            this.tabPageHierarchy.Text = "Hierarchy";
            this.tabPageHierarchy.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPaneHierarchy
            // 
            this.tableLayoutPaneHierarchy.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPaneHierarchy.ColumnCount = 4;
            this.tableLayoutPaneHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPaneHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPaneHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPaneHierarchy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxBuilding, 0, 0);
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxTelecomRoom, 0, 2);
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxFloor, 0, 1);
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxRack, 0, 3);
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxPanel, 0, 4);
            this.tableLayoutPaneHierarchy.Controls.Add(this.checkBoxPort, 0, 5);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxStartFloor, 2, 1);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxStartTelecomRoom, 2, 2);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxStartRack, 2, 3);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxStartPanel, 2, 4);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxStartPort, 2, 5);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxBuilding, 2, 0);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxEndFloor, 3, 1);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxEndTelecomRoom, 3, 2);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxEndRack, 3, 3);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxEndPanel, 3, 4);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxEndPort, 3, 5);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxFloorDeliminator, 1, 1);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxTelecomRoomDeliminator, 1, 2);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxRackDeliminator, 1, 3);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxPanelDeliminator, 1, 4);
            this.tableLayoutPaneHierarchy.Controls.Add(this.textBoxPortDeliminator, 1, 5);
            this.tableLayoutPaneHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPaneHierarchy.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPaneHierarchy.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPaneHierarchy.Name = "tableLayoutPaneHierarchy";
            this.tableLayoutPaneHierarchy.RowCount = 6;
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPaneHierarchy.Size = new System.Drawing.Size(797, 217);
            this.tableLayoutPaneHierarchy.TabIndex = 0;
            // 
            // checkBoxBuilding
            // 
            this.checkBoxBuilding.AutoSize = true;
            this.checkBoxBuilding.Checked = true;
            this.checkBoxBuilding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBuilding.Location = new System.Drawing.Point(6, 6);
            this.checkBoxBuilding.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBuilding.Name = "checkBoxBuilding";
            this.checkBoxBuilding.Size = new System.Drawing.Size(80, 21);
            this.checkBoxBuilding.TabIndex = 0;
            this.checkBoxBuilding.Text = "Building";
            this.checkBoxBuilding.UseVisualStyleBackColor = true;
            this.checkBoxBuilding.CheckedChanged += new System.EventHandler(this.checkBoxBuilding_CheckedChanged);
            // 
            // checkBoxTelecomRoom
            // 
            this.checkBoxTelecomRoom.AutoSize = true;
            this.checkBoxTelecomRoom.Checked = true;
            this.checkBoxTelecomRoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTelecomRoom.Location = new System.Drawing.Point(6, 76);
            this.checkBoxTelecomRoom.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxTelecomRoom.Name = "checkBoxTelecomRoom";
            this.checkBoxTelecomRoom.Size = new System.Drawing.Size(125, 21);
            this.checkBoxTelecomRoom.TabIndex = 6;
            this.checkBoxTelecomRoom.Text = "Telecom Room";
            this.checkBoxTelecomRoom.UseVisualStyleBackColor = true;
            this.checkBoxTelecomRoom.CheckedChanged += new System.EventHandler(this.checkBoxTelecomRoom_CheckedChanged);
            // 
            // checkBoxFloor
            // 
            this.checkBoxFloor.AutoSize = true;
            this.checkBoxFloor.Checked = true;
            this.checkBoxFloor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFloor.Location = new System.Drawing.Point(6, 41);
            this.checkBoxFloor.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFloor.Name = "checkBoxFloor";
            this.checkBoxFloor.Size = new System.Drawing.Size(62, 21);
            this.checkBoxFloor.TabIndex = 2;
            this.checkBoxFloor.Text = "Floor";
            this.checkBoxFloor.UseVisualStyleBackColor = true;
            this.checkBoxFloor.CheckedChanged += new System.EventHandler(this.checkBoxFloor_CheckedChanged);
            // 
            // checkBoxRack
            // 
            this.checkBoxRack.AutoSize = true;
            this.checkBoxRack.Checked = true;
            this.checkBoxRack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRack.Location = new System.Drawing.Point(6, 111);
            this.checkBoxRack.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRack.Name = "checkBoxRack";
            this.checkBoxRack.Size = new System.Drawing.Size(62, 21);
            this.checkBoxRack.TabIndex = 10;
            this.checkBoxRack.Text = "Rack";
            this.checkBoxRack.UseVisualStyleBackColor = true;
            this.checkBoxRack.CheckedChanged += new System.EventHandler(this.checkBoxRack_CheckedChanged);
            // 
            // checkBoxPanel
            // 
            this.checkBoxPanel.AutoSize = true;
            this.checkBoxPanel.Checked = true;
            this.checkBoxPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPanel.Location = new System.Drawing.Point(6, 146);
            this.checkBoxPanel.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPanel.Name = "checkBoxPanel";
            this.checkBoxPanel.Size = new System.Drawing.Size(66, 21);
            this.checkBoxPanel.TabIndex = 13;
            this.checkBoxPanel.Text = "Panel";
            this.checkBoxPanel.UseVisualStyleBackColor = true;
            this.checkBoxPanel.CheckedChanged += new System.EventHandler(this.checkBoxPanel_CheckedChanged);
            // 
            // checkBoxPort
            // 
            this.checkBoxPort.AutoSize = true;
            this.checkBoxPort.Checked = true;
            this.checkBoxPort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPort.Location = new System.Drawing.Point(6, 181);
            this.checkBoxPort.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPort.Name = "checkBoxPort";
            this.checkBoxPort.Size = new System.Drawing.Size(56, 21);
            this.checkBoxPort.TabIndex = 17;
            this.checkBoxPort.Text = "Port";
            this.checkBoxPort.UseVisualStyleBackColor = true;
            this.checkBoxPort.CheckedChanged += new System.EventHandler(this.checkBoxPort_CheckedChanged);
            // 
            // textBoxStartFloor
            // 
            this.textBoxStartFloor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStartFloor.Location = new System.Drawing.Point(295, 41);
            this.textBoxStartFloor.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStartFloor.Name = "textBoxStartFloor";
            this.textBoxStartFloor.Size = new System.Drawing.Size(243, 22);
            this.textBoxStartFloor.TabIndex = 4;
            this.textBoxStartFloor.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxStartTelecomRoom
            // 
            this.textBoxStartTelecomRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStartTelecomRoom.Location = new System.Drawing.Point(295, 76);
            this.textBoxStartTelecomRoom.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStartTelecomRoom.Name = "textBoxStartTelecomRoom";
            this.textBoxStartTelecomRoom.Size = new System.Drawing.Size(243, 22);
            this.textBoxStartTelecomRoom.TabIndex = 8;
            this.textBoxStartTelecomRoom.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxStartRack
            // 
            this.textBoxStartRack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStartRack.Location = new System.Drawing.Point(295, 111);
            this.textBoxStartRack.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStartRack.Name = "textBoxStartRack";
            this.textBoxStartRack.Size = new System.Drawing.Size(243, 22);
            this.textBoxStartRack.TabIndex = 11;
            this.textBoxStartRack.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxStartPanel
            // 
            this.textBoxStartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStartPanel.Location = new System.Drawing.Point(295, 146);
            this.textBoxStartPanel.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStartPanel.Name = "textBoxStartPanel";
            this.textBoxStartPanel.Size = new System.Drawing.Size(243, 22);
            this.textBoxStartPanel.TabIndex = 15;
            this.textBoxStartPanel.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxStartPort
            // 
            this.textBoxStartPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStartPort.Location = new System.Drawing.Point(295, 181);
            this.textBoxStartPort.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStartPort.Name = "textBoxStartPort";
            this.textBoxStartPort.Size = new System.Drawing.Size(243, 22);
            this.textBoxStartPort.TabIndex = 19;
            this.textBoxStartPort.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxBuilding
            // 
            this.textBoxBuilding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBuilding.Location = new System.Drawing.Point(295, 6);
            this.textBoxBuilding.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBuilding.Name = "textBoxBuilding";
            this.textBoxBuilding.Size = new System.Drawing.Size(243, 22);
            this.textBoxBuilding.TabIndex = 1;
            this.textBoxBuilding.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxEndFloor
            // 
            this.textBoxEndFloor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndFloor.Location = new System.Drawing.Point(548, 41);
            this.textBoxEndFloor.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEndFloor.Name = "textBoxEndFloor";
            this.textBoxEndFloor.Size = new System.Drawing.Size(243, 22);
            this.textBoxEndFloor.TabIndex = 5;
            this.textBoxEndFloor.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxEndTelecomRoom
            // 
            this.textBoxEndTelecomRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndTelecomRoom.Location = new System.Drawing.Point(548, 76);
            this.textBoxEndTelecomRoom.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEndTelecomRoom.Name = "textBoxEndTelecomRoom";
            this.textBoxEndTelecomRoom.Size = new System.Drawing.Size(243, 22);
            this.textBoxEndTelecomRoom.TabIndex = 9;
            this.textBoxEndTelecomRoom.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxEndRack
            // 
            this.textBoxEndRack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndRack.Location = new System.Drawing.Point(548, 111);
            this.textBoxEndRack.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEndRack.Name = "textBoxEndRack";
            this.textBoxEndRack.Size = new System.Drawing.Size(243, 22);
            this.textBoxEndRack.TabIndex = 12;
            this.textBoxEndRack.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxEndPanel
            // 
            this.textBoxEndPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndPanel.Location = new System.Drawing.Point(548, 146);
            this.textBoxEndPanel.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEndPanel.Name = "textBoxEndPanel";
            this.textBoxEndPanel.Size = new System.Drawing.Size(243, 22);
            this.textBoxEndPanel.TabIndex = 16;
            this.textBoxEndPanel.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxEndPort
            // 
            this.textBoxEndPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndPort.Location = new System.Drawing.Point(548, 181);
            this.textBoxEndPort.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEndPort.Name = "textBoxEndPort";
            this.textBoxEndPort.Size = new System.Drawing.Size(243, 22);
            this.textBoxEndPort.TabIndex = 20;
            this.textBoxEndPort.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxFloorDeliminator
            // 
            this.textBoxFloorDeliminator.Location = new System.Drawing.Point(208, 41);
            this.textBoxFloorDeliminator.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFloorDeliminator.Name = "textBoxFloorDeliminator";
            this.textBoxFloorDeliminator.Size = new System.Drawing.Size(76, 22);
            this.textBoxFloorDeliminator.TabIndex = 3;
            this.textBoxFloorDeliminator.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxTelecomRoomDeliminator
            // 
            this.textBoxTelecomRoomDeliminator.Location = new System.Drawing.Point(208, 76);
            this.textBoxTelecomRoomDeliminator.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTelecomRoomDeliminator.Name = "textBoxTelecomRoomDeliminator";
            this.textBoxTelecomRoomDeliminator.Size = new System.Drawing.Size(76, 22);
            this.textBoxTelecomRoomDeliminator.TabIndex = 7;
            this.textBoxTelecomRoomDeliminator.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxRackDeliminator
            // 
            this.textBoxRackDeliminator.Location = new System.Drawing.Point(208, 111);
            this.textBoxRackDeliminator.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRackDeliminator.Name = "textBoxRackDeliminator";
            this.textBoxRackDeliminator.Size = new System.Drawing.Size(76, 22);
            this.textBoxRackDeliminator.TabIndex = 10;
            this.textBoxRackDeliminator.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxPanelDeliminator
            // 
            this.textBoxPanelDeliminator.Location = new System.Drawing.Point(208, 146);
            this.textBoxPanelDeliminator.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPanelDeliminator.Name = "textBoxPanelDeliminator";
            this.textBoxPanelDeliminator.Size = new System.Drawing.Size(76, 22);
            this.textBoxPanelDeliminator.TabIndex = 14;
            this.textBoxPanelDeliminator.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // textBoxPortDeliminator
            // 
            this.textBoxPortDeliminator.Location = new System.Drawing.Point(208, 181);
            this.textBoxPortDeliminator.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPortDeliminator.Name = "textBoxPortDeliminator";
            this.textBoxPortDeliminator.Size = new System.Drawing.Size(76, 22);
            this.textBoxPortDeliminator.TabIndex = 18;
            this.textBoxPortDeliminator.TextChanged += new System.EventHandler(this.textBoxBuilding_TextChanged);
            // 
            // tabPagePointToPoint
            // 
            this.tabPagePointToPoint.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tabPagePointToPoint.Controls.Add(this.tableLayoutPanelToFrom);
            this.tabPagePointToPoint.Location = new System.Drawing.Point(4, 25);
            this.tabPagePointToPoint.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePointToPoint.Name = "tabPagePointToPoint";
            this.tabPagePointToPoint.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePointToPoint.Size = new System.Drawing.Size(805, 225);
            this.tabPagePointToPoint.TabIndex = 1;
            this.tabPagePointToPoint.Text = "Point to Point";
            this.tabPagePointToPoint.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelToFrom
            // 
            this.tableLayoutPanelToFrom.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanelToFrom.ColumnCount = 4;
            this.tableLayoutPanelToFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.74037F));
            this.tableLayoutPanelToFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.55109F));
            this.tableLayoutPanelToFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanelToFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.70854F));
            this.tableLayoutPanelToFrom.Controls.Add(this.labelEnd2, 3, 0);
            this.tableLayoutPanelToFrom.Controls.Add(this.labelFirst, 0, 1);
            this.tableLayoutPanelToFrom.Controls.Add(this.labelLast, 0, 2);
            this.tableLayoutPanelToFrom.Controls.Add(this.labelEnd1, 1, 0);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxFromStart, 1, 1);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxFromEnd, 1, 2);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxToEnd, 3, 2);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxToStart, 3, 1);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxFromDeliminator, 2, 1);
            this.tableLayoutPanelToFrom.Controls.Add(this.textBoxToDeliminator, 2, 2);
            this.tableLayoutPanelToFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelToFrom.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanelToFrom.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanelToFrom.Name = "tableLayoutPanelToFrom";
            this.tableLayoutPanelToFrom.RowCount = 3;
            this.tableLayoutPanelToFrom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanelToFrom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40.69767F));
            this.tableLayoutPanelToFrom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40.69767F));
            this.tableLayoutPanelToFrom.Size = new System.Drawing.Size(797, 217);
            this.tableLayoutPanelToFrom.TabIndex = 0;
            // 
            // labelEnd2
            // 
            this.labelEnd2.AutoSize = true;
            this.labelEnd2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEnd2.Location = new System.Drawing.Point(498, 2);
            this.labelEnd2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEnd2.Name = "labelEnd2";
            this.labelEnd2.Size = new System.Drawing.Size(293, 38);
            this.labelEnd2.TabIndex = 1;
            this.labelEnd2.Text = "To";
            this.labelEnd2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFirst
            // 
            this.labelFirst.AutoSize = true;
            this.labelFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFirst.Location = new System.Drawing.Point(6, 42);
            this.labelFirst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFirst.Name = "labelFirst";
            this.labelFirst.Size = new System.Drawing.Size(98, 85);
            this.labelFirst.TabIndex = 2;
            this.labelFirst.Text = "Start With:";
            this.labelFirst.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLast
            // 
            this.labelLast.AutoSize = true;
            this.labelLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLast.Location = new System.Drawing.Point(6, 129);
            this.labelLast.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLast.Name = "labelLast";
            this.labelLast.Size = new System.Drawing.Size(98, 86);
            this.labelLast.TabIndex = 6;
            this.labelLast.Text = "End With:";
            this.labelLast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEnd1
            // 
            this.labelEnd1.AutoSize = true;
            this.labelEnd1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEnd1.Location = new System.Drawing.Point(114, 2);
            this.labelEnd1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEnd1.Name = "labelEnd1";
            this.labelEnd1.Size = new System.Drawing.Size(305, 38);
            this.labelEnd1.TabIndex = 0;
            this.labelEnd1.Text = "From";
            this.labelEnd1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFromStart
            // 
            this.textBoxFromStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFromStart.Location = new System.Drawing.Point(114, 70);
            this.textBoxFromStart.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxFromStart.Name = "textBoxFromStart";
            this.textBoxFromStart.Size = new System.Drawing.Size(305, 22);
            this.textBoxFromStart.TabIndex = 0;
            this.textBoxFromStart.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // textBoxFromEnd
            // 
            this.textBoxFromEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFromEnd.Location = new System.Drawing.Point(114, 157);
            this.textBoxFromEnd.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxFromEnd.Name = "textBoxFromEnd";
            this.textBoxFromEnd.Size = new System.Drawing.Size(305, 22);
            this.textBoxFromEnd.TabIndex = 3;
            this.textBoxFromEnd.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // textBoxToEnd
            // 
            this.textBoxToEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxToEnd.Location = new System.Drawing.Point(498, 157);
            this.textBoxToEnd.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxToEnd.Name = "textBoxToEnd";
            this.textBoxToEnd.Size = new System.Drawing.Size(293, 22);
            this.textBoxToEnd.TabIndex = 5;
            this.textBoxToEnd.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // textBoxToStart
            // 
            this.textBoxToStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxToStart.Location = new System.Drawing.Point(498, 70);
            this.textBoxToStart.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxToStart.Name = "textBoxToStart";
            this.textBoxToStart.Size = new System.Drawing.Size(293, 22);
            this.textBoxToStart.TabIndex = 2;
            this.textBoxToStart.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // textBoxFromDeliminator
            // 
            this.textBoxFromDeliminator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFromDeliminator.Location = new System.Drawing.Point(429, 70);
            this.textBoxFromDeliminator.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxFromDeliminator.Name = "textBoxFromDeliminator";
            this.textBoxFromDeliminator.Size = new System.Drawing.Size(59, 22);
            this.textBoxFromDeliminator.TabIndex = 1;
            this.textBoxFromDeliminator.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // textBoxToDeliminator
            // 
            this.textBoxToDeliminator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxToDeliminator.Location = new System.Drawing.Point(429, 157);
            this.textBoxToDeliminator.Margin = new System.Windows.Forms.Padding(4, 28, 4, 4);
            this.textBoxToDeliminator.Name = "textBoxToDeliminator";
            this.textBoxToDeliminator.Size = new System.Drawing.Size(59, 22);
            this.textBoxToDeliminator.TabIndex = 4;
            this.textBoxToDeliminator.TextChanged += new System.EventHandler(this.textBoxFromStart_TextChanged);
            // 
            // richTextBoxLabelListGenerated
            // 
            this.richTextBoxLabelListGenerated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxLabelListGenerated.Location = new System.Drawing.Point(4, 308);
            this.richTextBoxLabelListGenerated.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxLabelListGenerated.Name = "richTextBoxLabelListGenerated";
            this.richTextBoxLabelListGenerated.Size = new System.Drawing.Size(813, 339);
            this.richTextBoxLabelListGenerated.TabIndex = 2;
            this.richTextBoxLabelListGenerated.Text = " ";
            this.richTextBoxLabelListGenerated.TextChanged += new System.EventHandler(this.richTextBoxLabelListGenerated_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonGenerate);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 266);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(815, 34);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Location = new System.Drawing.Point(317, 7);
            this.buttonGenerate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(205, 28);
            this.buttonGenerate.TabIndex = 0;
            this.buttonGenerate.Text = "Generate Labels";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // buttonSaveLBT
            // 
            this.buttonSaveLBT.Enabled = false;
            this.buttonSaveLBT.Location = new System.Drawing.Point(848, 196);
            this.buttonSaveLBT.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.buttonSaveLBT.Name = "buttonSaveLBT";
            this.buttonSaveLBT.Size = new System.Drawing.Size(205, 28);
            this.buttonSaveLBT.TabIndex = 5;
            this.buttonSaveLBT.Text = "Save as LBT";
            this.buttonSaveLBT.UseVisualStyleBackColor = true;
            this.buttonSaveLBT.Visible = false;
            this.buttonSaveLBT.Click += new System.EventHandler(this.btnCloud_Click);
            // 
            // buttonLoadTemplate
            // 
            this.buttonLoadTemplate.Enabled = false;
            this.buttonLoadTemplate.Location = new System.Drawing.Point(848, 162);
            this.buttonLoadTemplate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLoadTemplate.Name = "buttonLoadTemplate";
            this.buttonLoadTemplate.Size = new System.Drawing.Size(205, 28);
            this.buttonLoadTemplate.TabIndex = 4;
            this.buttonLoadTemplate.Text = "Load Template";
            this.buttonLoadTemplate.UseVisualStyleBackColor = true;
            this.buttonLoadTemplate.Visible = false;
            this.buttonLoadTemplate.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSaveTemplate
            // 
            this.buttonSaveTemplate.Enabled = false;
            this.buttonSaveTemplate.Location = new System.Drawing.Point(848, 128);
            this.buttonSaveTemplate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveTemplate.Name = "buttonSaveTemplate";
            this.buttonSaveTemplate.Size = new System.Drawing.Size(205, 28);
            this.buttonSaveTemplate.TabIndex = 3;
            this.buttonSaveTemplate.Text = "Save Template";
            this.buttonSaveTemplate.UseVisualStyleBackColor = true;
            this.buttonSaveTemplate.Visible = false;
            this.buttonSaveTemplate.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonExportToCSV
            // 
            this.buttonExportToCSV.Enabled = false;
            this.buttonExportToCSV.Location = new System.Drawing.Point(848, 94);
            this.buttonExportToCSV.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExportToCSV.Name = "buttonExportToCSV";
            this.buttonExportToCSV.Size = new System.Drawing.Size(205, 28);
            this.buttonExportToCSV.TabIndex = 2;
            this.buttonExportToCSV.Text = "Export to CSV";
            this.buttonExportToCSV.UseVisualStyleBackColor = true;
            this.buttonExportToCSV.Visible = false;
            this.buttonExportToCSV.Click += new System.EventHandler(this.buttonExportToCSV_Click);
            // 
            // buttonExportUSB
            // 
            this.buttonExportUSB.Enabled = false;
            this.buttonExportUSB.Location = new System.Drawing.Point(848, 60);
            this.buttonExportUSB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExportUSB.Name = "buttonExportUSB";
            this.buttonExportUSB.Size = new System.Drawing.Size(205, 28);
            this.buttonExportUSB.TabIndex = 1;
            this.buttonExportUSB.Text = "Export to USB";
            this.buttonExportUSB.UseVisualStyleBackColor = true;
            this.buttonExportUSB.Visible = false;
            this.buttonExportUSB.Click += new System.EventHandler(this.buttonExportUSB_Click);
            // 
            // backgroundWorkerGenerateLables
            // 
            this.backgroundWorkerGenerateLables.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGenerateLables_DoWork);
            this.backgroundWorkerGenerateLables.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGenerateLables_RunWorkerCompleted);
            // 
            // LabelListGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(1067, 692);
            this.ControlBox = false;
            this.Controls.Add(this.grouperLabelListGenerator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LabelListGenerator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LabelListGenerator";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.LabelListGenerator_Load);
            this.grouperLabelListGenerator.ResumeLayout(false);
            this.grouperLabelListGenerator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFromToDiagram)).EndInit();
            this.tableLayoutPanelLabelList.ResumeLayout(false);
            this.tabControlLabelList.ResumeLayout(false);
            this.tabPageHierarchy.ResumeLayout(false);
            this.tableLayoutPaneHierarchy.ResumeLayout(false);
            this.tableLayoutPaneHierarchy.PerformLayout();
            this.tabPagePointToPoint.ResumeLayout(false);
            this.tableLayoutPanelToFrom.ResumeLayout(false);
            this.tableLayoutPanelToFrom.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CodeVendor.Controls.Grouper grouperLabelListGenerator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLabelList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPaneHierarchy;
        private System.Windows.Forms.CheckBox checkBoxBuilding;
        private System.Windows.Forms.CheckBox checkBoxTelecomRoom;
        private System.Windows.Forms.CheckBox checkBoxFloor;
        private System.Windows.Forms.CheckBox checkBoxRack;
        private System.Windows.Forms.CheckBox checkBoxPanel;
        private System.Windows.Forms.CheckBox checkBoxPort;
        private System.Windows.Forms.TextBox textBoxEndPort;
        private System.Windows.Forms.TextBox textBoxEndPanel;
        private System.Windows.Forms.TextBox textBoxStartPanel;
        private System.Windows.Forms.TextBox textBoxEndRack;
        private System.Windows.Forms.TextBox textBoxStartRack;
        private System.Windows.Forms.TextBox textBoxEndTelecomRoom;
        private System.Windows.Forms.TextBox textBoxStartTelecomRoom;
        private System.Windows.Forms.TextBox textBoxEndFloor;
        private System.Windows.Forms.TextBox textBoxStartFloor;
        private System.Windows.Forms.TextBox textBoxBuilding;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.TextBox textBoxStartPort;
        private System.Windows.Forms.Button buttonLoadTemplate;
        private System.Windows.Forms.Button buttonSaveTemplate;
        private System.Windows.Forms.Button buttonExportUSB;
        private System.Windows.Forms.RichTextBox richTextBoxLabelListGenerated;
        private System.Windows.Forms.TabControl tabControlLabelList;
        private System.Windows.Forms.TabPage tabPageHierarchy;
        private System.Windows.Forms.TabPage tabPagePointToPoint;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelToFrom;
        private System.Windows.Forms.Label labelEnd2;
        private System.Windows.Forms.Label labelFirst;
        private System.Windows.Forms.Label labelLast;
        private System.Windows.Forms.Label labelEnd1;
        private System.Windows.Forms.TextBox textBoxFromStart;
        private System.Windows.Forms.TextBox textBoxFromEnd;
        private System.Windows.Forms.TextBox textBoxToEnd;
        private System.Windows.Forms.TextBox textBoxToStart;
        private System.Windows.Forms.Label labelListLimitRemark;
        private System.Windows.Forms.TextBox textBoxFloorDeliminator;
        private System.Windows.Forms.TextBox textBoxTelecomRoomDeliminator;
        private System.Windows.Forms.TextBox textBoxRackDeliminator;
        private System.Windows.Forms.TextBox textBoxPanelDeliminator;
        private System.Windows.Forms.TextBox textBoxPortDeliminator;
        private System.Windows.Forms.TextBox textBoxFromDeliminator;
        private System.Windows.Forms.TextBox textBoxToDeliminator;
        private System.Windows.Forms.PictureBox pictureBoxFromToDiagram;
        private System.Windows.Forms.Button buttonExportToCSV;
        private System.Windows.Forms.Button buttonSaveLBT;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGenerate;
        private System.ComponentModel.BackgroundWorker backgroundWorkerGenerateLables;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnExportInstrument;
        private System.Windows.Forms.Button btnExportUSB;
    }
}
