namespace eXport.GUIs.DataPresentation {
    partial class OFDRDetailPresentation {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle distanceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle reflectionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OFDRDetailPresentation));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tabControlCableParameters = new System.Windows.Forms.TabControl();
            this.tabPageSummary = new System.Windows.Forms.TabPage();
            this.tabControlSummary = new System.Windows.Forms.TabControl();
            this.tabPageOverview = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.shadowPanel1 = new ShadowPanel.ShadowPanel();
            this.dataGridViewEventTable = new System.Windows.Forms.DataGridView();
            this.PassFail = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumnDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnReflection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBoxEventMap = new System.Windows.Forms.PictureBox();
            this.tabPageTestSettings = new System.Windows.Forms.TabPage();
            this.shadowPanel2 = new ShadowPanel.ShadowPanel();
            this.dataGridViewTestSettings = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageTestProbes = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.shadowPanel8 = new ShadowPanel.ShadowPanel();
            this.dataGridViewRemoteTestProbe = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnRemote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shadowPanel9 = new ShadowPanel.ShadowPanel();
            this.dataGridViewLocalTestProbe = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnLocal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip.SuspendLayout();
            this.tabControlCableParameters.SuspendLayout();
            this.tabPageSummary.SuspendLayout();
            this.tabControlSummary.SuspendLayout();
            this.tabPageOverview.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.shadowPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEventTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEventMap)).BeginInit();
            this.tabPageTestSettings.SuspendLayout();
            this.shadowPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestSettings)).BeginInit();
            this.tabPageTestProbes.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.shadowPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteTestProbe)).BeginInit();
            this.shadowPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocalTestProbe)).BeginInit();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(1685, 28);
            this.menuStrip.TabIndex = 6;
            this.menuStrip.Text = "menuStrip1";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "File";
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(102, 24);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // exportToolStripMenuItem
            //
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pDFToolStripMenuItem,
            this.cSVToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(64, 24);
            this.exportToolStripMenuItem.Text = "Export";
            //
            // pDFToolStripMenuItem
            //
            this.pDFToolStripMenuItem.Image = global::eXport.Properties.Resources.pdf_icon;
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(104, 24);
            this.pDFToolStripMenuItem.Text = "PDF";
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            //
            // cSVToolStripMenuItem
            //
            this.cSVToolStripMenuItem.Image = global::eXport.Properties.Resources.excel_icon;
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Size = new System.Drawing.Size(104, 24);
            this.cSVToolStripMenuItem.Text = "CSV";
            this.cSVToolStripMenuItem.Visible = false;
            //
            // statusStrip
            //
            this.statusStrip.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.statusStrip.Location = new System.Drawing.Point(0, 816);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip.Size = new System.Drawing.Size(1685, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 7;
            this.statusStrip.Text = "statusStrip1";
            //
            // tabControlCableParameters
            //
            this.tabControlCableParameters.Controls.Add(this.tabPageSummary);
            this.tabControlCableParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCableParameters.HotTrack = true;
            this.tabControlCableParameters.ItemSize = new System.Drawing.Size(55, 40);
            this.tabControlCableParameters.Location = new System.Drawing.Point(0, 28);
            this.tabControlCableParameters.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlCableParameters.Name = "tabControlCableParameters";
            this.tabControlCableParameters.SelectedIndex = 0;
            this.tabControlCableParameters.Size = new System.Drawing.Size(1685, 788);
            this.tabControlCableParameters.TabIndex = 8;
            //
            // tabPageSummary
            //
            this.tabPageSummary.Controls.Add(this.tabControlSummary);
            this.tabPageSummary.Location = new System.Drawing.Point(4, 44);
            this.tabPageSummary.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPageSummary.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageSummary.Size = new System.Drawing.Size(1677, 740);
            this.tabPageSummary.TabIndex = 0;
            this.tabPageSummary.Text = "Summary";
            this.tabPageSummary.UseVisualStyleBackColor = true;
            //
            // tabControlSummary
            //
            this.tabControlSummary.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlSummary.Controls.Add(this.tabPageOverview);
            this.tabControlSummary.Controls.Add(this.tabPageTestSettings);
            this.tabControlSummary.Controls.Add(this.tabPageTestProbes);
            this.tabControlSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSummary.HotTrack = true;
            this.tabControlSummary.ItemSize = new System.Drawing.Size(58, 30);
            this.tabControlSummary.Location = new System.Drawing.Point(4, 4);
            this.tabControlSummary.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControlSummary.Name = "tabControlSummary";
            this.tabControlSummary.SelectedIndex = 0;
            this.tabControlSummary.Size = new System.Drawing.Size(1669, 732);
            this.tabControlSummary.TabIndex = 1;
            //
            // tabPageOverview
            //
            this.tabPageOverview.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOverview.Controls.Add(this.tableLayoutPanel1);
            this.tabPageOverview.Location = new System.Drawing.Point(4, 4);
            this.tabPageOverview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageOverview.Name = "tabPageOverview";
            this.tabPageOverview.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageOverview.Size = new System.Drawing.Size(1661, 694);
            this.tabPageOverview.TabIndex = 0;
            this.tabPageOverview.Text = "Overview";
            this.tabPageOverview.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
            this.tableLayoutPanel1.Controls.Add(this.shadowPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxEventMap, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1653, 686);
            this.tableLayoutPanel1.TabIndex = 16;
            //
            // shadowPanel1
            //
            this.shadowPanel1.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel1.Controls.Add(this.dataGridViewEventTable);
            this.shadowPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel1.Location = new System.Drawing.Point(623, 4);
            this.shadowPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shadowPanel1.Name = "shadowPanel1";
            this.shadowPanel1.PanelColor = System.Drawing.Color.Empty;
            this.shadowPanel1.Size = new System.Drawing.Size(1026, 678);
            this.shadowPanel1.TabIndex = 15;
            //
            // dataGridViewEventTable
            //
            this.dataGridViewEventTable.AllowUserToAddRows = false;
            this.dataGridViewEventTable.AllowUserToDeleteRows = false;
            this.dataGridViewEventTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEventTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewEventTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewEventTable.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewEventTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEventTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PassFail,
            this.dataGridViewTextBoxColumnDistance,
            this.dataGridViewTextBoxColumnReflection});
            this.dataGridViewEventTable.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEventTable.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridViewEventTable.Name = "dataGridViewEventTable";
            this.dataGridViewEventTable.ReadOnly = true;
            this.dataGridViewEventTable.RowHeadersVisible = false;
            this.dataGridViewEventTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEventTable.Size = new System.Drawing.Size(1019, 671);
            this.dataGridViewEventTable.TabIndex = 1;
            //
            // PassFail
            //
            this.PassFail.HeaderText = "";
            this.PassFail.Name = "PassFail";
            this.PassFail.ReadOnly = true;
            //
            // dataGridViewTextBoxColumnDistance
            //
            this.dataGridViewTextBoxColumnDistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            distanceCellStyle.Format = "N1";
            this.dataGridViewTextBoxColumnDistance.DefaultCellStyle = distanceCellStyle;
            this.dataGridViewTextBoxColumnDistance.HeaderText = "Distance (m)";
            this.dataGridViewTextBoxColumnDistance.Name = "dataGridViewTextBoxColumnDistance";
            this.dataGridViewTextBoxColumnDistance.ReadOnly = true;
            //
            // dataGridViewTextBoxColumnReflection
            //
            this.dataGridViewTextBoxColumnReflection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            reflectionCellStyle.Format = "N1";
            this.dataGridViewTextBoxColumnReflection.DefaultCellStyle = reflectionCellStyle;
            this.dataGridViewTextBoxColumnReflection.HeaderText = "Reflection (dB)";
            this.dataGridViewTextBoxColumnReflection.Name = "dataGridViewTextBoxColumnReflection";
            this.dataGridViewTextBoxColumnReflection.ReadOnly = true;
            //
            // pictureBoxEventMap
            //
            this.pictureBoxEventMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxEventMap.Location = new System.Drawing.Point(4, 4);
            this.pictureBoxEventMap.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBoxEventMap.Name = "pictureBoxEventMap";
            this.pictureBoxEventMap.Size = new System.Drawing.Size(611, 678);
            this.pictureBoxEventMap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxEventMap.TabIndex = 16;
            this.pictureBoxEventMap.TabStop = false;
            //
            // tabPageTestSettings
            //
            this.tabPageTestSettings.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTestSettings.Controls.Add(this.shadowPanel2);
            this.tabPageTestSettings.Location = new System.Drawing.Point(4, 4);
            this.tabPageTestSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageTestSettings.Name = "tabPageTestSettings";
            this.tabPageTestSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageTestSettings.Size = new System.Drawing.Size(1659, 677);
            this.tabPageTestSettings.TabIndex = 1;
            this.tabPageTestSettings.Text = "Test Settings";
            this.tabPageTestSettings.UseVisualStyleBackColor = true;
            //
            // shadowPanel2
            //
            this.shadowPanel2.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel2.Controls.Add(this.dataGridViewTestSettings);
            this.shadowPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel2.Location = new System.Drawing.Point(4, 4);
            this.shadowPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shadowPanel2.Name = "shadowPanel2";
            this.shadowPanel2.PanelColor = System.Drawing.Color.Empty;
            this.shadowPanel2.Size = new System.Drawing.Size(1651, 669);
            this.shadowPanel2.TabIndex = 3;
            //
            // dataGridViewTestSettings
            //
            this.dataGridViewTestSettings.AllowUserToAddRows = false;
            this.dataGridViewTestSettings.AllowUserToDeleteRows = false;
            this.dataGridViewTestSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTestSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTestSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewTestSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTestSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column4});
            this.dataGridViewTestSettings.Location = new System.Drawing.Point(4, 4);
            this.dataGridViewTestSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridViewTestSettings.Name = "dataGridViewTestSettings";
            this.dataGridViewTestSettings.ReadOnly = true;
            this.dataGridViewTestSettings.RowHeadersVisible = false;
            this.dataGridViewTestSettings.Size = new System.Drawing.Size(1640, 659);
            this.dataGridViewTestSettings.TabIndex = 3;
            //
            // Column3
            //
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            //
            // Column4
            //
            this.Column4.HeaderText = "";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            //
            // tabPageTestProbes
            //
            this.tabPageTestProbes.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTestProbes.Controls.Add(this.tableLayoutPanel23);
            this.tabPageTestProbes.Location = new System.Drawing.Point(4, 4);
            this.tabPageTestProbes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageTestProbes.Name = "tabPageTestProbes";
            this.tabPageTestProbes.Size = new System.Drawing.Size(1659, 677);
            this.tabPageTestProbes.TabIndex = 2;
            this.tabPageTestProbes.Text = "Test Probes";
            this.tabPageTestProbes.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel23
            //
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 99.35588F));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.6441224F));
            this.tableLayoutPanel23.Controls.Add(this.shadowPanel8, 1, 0);
            this.tableLayoutPanel23.Controls.Add(this.shadowPanel9, 0, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(1659, 677);
            this.tableLayoutPanel23.TabIndex = 0;
            //
            // shadowPanel8
            //
            this.shadowPanel8.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel8.Controls.Add(this.dataGridViewRemoteTestProbe);
            this.shadowPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel8.Location = new System.Drawing.Point(1652, 4);
            this.shadowPanel8.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shadowPanel8.Name = "shadowPanel8";
            this.shadowPanel8.PanelColor = System.Drawing.Color.Empty;
            this.shadowPanel8.Size = new System.Drawing.Size(3, 669);
            this.shadowPanel8.TabIndex = 5;
            //
            // dataGridViewRemoteTestProbe
            //
            this.dataGridViewRemoteTestProbe.AllowUserToAddRows = false;
            this.dataGridViewRemoteTestProbe.AllowUserToDeleteRows = false;
            this.dataGridViewRemoteTestProbe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRemoteTestProbe.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewRemoteTestProbe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRemoteTestProbe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnRemote,
            this.dataGridViewTextBoxColumn57});
            this.dataGridViewRemoteTestProbe.Location = new System.Drawing.Point(4, 4);
            this.dataGridViewRemoteTestProbe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridViewRemoteTestProbe.Name = "dataGridViewRemoteTestProbe";
            this.dataGridViewRemoteTestProbe.ReadOnly = true;
            this.dataGridViewRemoteTestProbe.RowHeadersVisible = false;
            this.dataGridViewRemoteTestProbe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRemoteTestProbe.Size = new System.Drawing.Size(0, 659);
            this.dataGridViewRemoteTestProbe.TabIndex = 5;
            //
            // dataGridViewTextBoxColumnRemote
            //
            this.dataGridViewTextBoxColumnRemote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumnRemote.HeaderText = "Remote";
            this.dataGridViewTextBoxColumnRemote.Name = "dataGridViewTextBoxColumnRemote";
            this.dataGridViewTextBoxColumnRemote.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn57
            //
            this.dataGridViewTextBoxColumn57.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn57.HeaderText = "";
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.ReadOnly = true;
            //
            // shadowPanel9
            //
            this.shadowPanel9.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel9.Controls.Add(this.dataGridViewLocalTestProbe);
            this.shadowPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel9.Location = new System.Drawing.Point(4, 4);
            this.shadowPanel9.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shadowPanel9.Name = "shadowPanel9";
            this.shadowPanel9.PanelColor = System.Drawing.Color.Empty;
            this.shadowPanel9.Size = new System.Drawing.Size(1640, 669);
            this.shadowPanel9.TabIndex = 6;
            //
            // dataGridViewLocalTestProbe
            //
            this.dataGridViewLocalTestProbe.AllowUserToAddRows = false;
            this.dataGridViewLocalTestProbe.AllowUserToDeleteRows = false;
            this.dataGridViewLocalTestProbe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLocalTestProbe.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewLocalTestProbe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLocalTestProbe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnLocal,
            this.dataGridViewTextBoxColumn2});
            this.dataGridViewLocalTestProbe.Location = new System.Drawing.Point(5, 5);
            this.dataGridViewLocalTestProbe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridViewLocalTestProbe.Name = "dataGridViewLocalTestProbe";
            this.dataGridViewLocalTestProbe.ReadOnly = true;
            this.dataGridViewLocalTestProbe.RowHeadersVisible = false;
            this.dataGridViewLocalTestProbe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLocalTestProbe.Size = new System.Drawing.Size(1628, 658);
            this.dataGridViewLocalTestProbe.TabIndex = 6;
            //
            // dataGridViewTextBoxColumnLocal
            //
            this.dataGridViewTextBoxColumnLocal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumnLocal.HeaderText = "Local";
            this.dataGridViewTextBoxColumnLocal.Name = "dataGridViewTextBoxColumnLocal";
            this.dataGridViewTextBoxColumnLocal.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn2
            //
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            //
            // OFDRDetailPresentation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1685, 838);
            this.Controls.Add(this.tabControlCableParameters);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OFDRDetailPresentation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OFDRDetailPresentation";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControlCableParameters.ResumeLayout(false);
            this.tabPageSummary.ResumeLayout(false);
            this.tabControlSummary.ResumeLayout(false);
            this.tabPageOverview.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.shadowPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEventTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEventMap)).EndInit();
            this.tabPageTestSettings.ResumeLayout(false);
            this.shadowPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestSettings)).EndInit();
            this.tabPageTestProbes.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.shadowPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteTestProbe)).EndInit();
            this.shadowPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocalTestProbe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TabControl tabControlCableParameters;
        private System.Windows.Forms.TabPage tabPageSummary;
        private System.Windows.Forms.TabControl tabControlSummary;
        private System.Windows.Forms.TabPage tabPageOverview;
        private ShadowPanel.ShadowPanel shadowPanel1;
        private System.Windows.Forms.DataGridView dataGridViewEventTable;
        private System.Windows.Forms.TabPage tabPageTestSettings;
        private ShadowPanel.ShadowPanel shadowPanel2;
        private System.Windows.Forms.DataGridView dataGridViewTestSettings;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.TabPage tabPageTestProbes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private ShadowPanel.ShadowPanel shadowPanel8;
        private System.Windows.Forms.DataGridView dataGridViewRemoteTestProbe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRemote;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
        private ShadowPanel.ShadowPanel shadowPanel9;
        private System.Windows.Forms.DataGridView dataGridViewLocalTestProbe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnLocal;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBoxEventMap;
        private System.Windows.Forms.DataGridViewImageColumn PassFail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReflection;
    }
}
