namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation: System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopperDetailPresentation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewColumn[] columns2;
            System.Windows.Forms.ToolStripItem[] items10;
            this.worstCaseToolStripMenuItem.DropDownItems.AddRange(items10 = new System.Windows.Forms.ToolStripItem[] {
							this.worstMarginToolStripMenuItem1,
							this.worstValueToolStripMenuItem});
            this.worstCaseToolStripMenuItem.Name = "worstCaseToolStripMenuItem";
            resources.ApplyResources(this.worstCaseToolStripMenuItem, "worstCaseToolStripMenuItem");
            // 
            // worstMarginToolStripMenuItem1
            // 
            this.worstMarginToolStripMenuItem1.Checked = true;
            this.worstMarginToolStripMenuItem1.CheckOnClick = true;
            this.worstMarginToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.worstMarginToolStripMenuItem1.Name = "worstMarginToolStripMenuItem1";
            resources.ApplyResources(this.worstMarginToolStripMenuItem1, "worstMarginToolStripMenuItem1");
            this.worstMarginToolStripMenuItem1.Click += new System.EventHandler(this.worstMarginToolStripMenuItem1_Click);
            // 
            // worstValueToolStripMenuItem
            // 
            this.worstValueToolStripMenuItem.CheckOnClick = true;
            this.worstValueToolStripMenuItem.Name = "worstValueToolStripMenuItem";
            resources.ApplyResources(this.worstValueToolStripMenuItem, "worstValueToolStripMenuItem");
            this.worstValueToolStripMenuItem.Click += new System.EventHandler(this.worstValueToolStripMenuItem_Click);
            // 
            // tableLayoutPanel20
            // 
            resources.ApplyResources(this.tableLayoutPanel20, "tableLayoutPanel20");
            this.tableLayoutPanel20.Controls.Add(this.dataGridView1, 0, 1);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(columns2 = new System.Windows.Forms.DataGridViewColumn[] {
							this.dataGridViewTextBoxColumn15,
							this.dataGridViewTextBoxColumn16,
							this.dataGridViewTextBoxColumn17,
							this.dataGridViewTextBoxColumn18});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 28;
            // 
            // dataGridViewTextBoxColumn15
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn15, "dataGridViewTextBoxColumn15");
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle22.Format = "N1";
            dataGridViewCellStyle22.NullValue = "-";
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.dataGridViewTextBoxColumn16, "dataGridViewTextBoxColumn16");
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle23.Format = "N1";
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.dataGridViewTextBoxColumn17, "dataGridViewTextBoxColumn17");
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle24.Format = "N1";
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle24;
            resources.ApplyResources(this.dataGridViewTextBoxColumn18, "dataGridViewTextBoxColumn18");
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView2.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(columns2 = new System.Windows.Forms.DataGridViewColumn[] {
							this.dataGridViewTextBoxColumn19,
							this.dataGridViewTextBoxColumn20,
							this.dataGridViewTextBoxColumn21,
							this.dataGridViewTextBoxColumn22});
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 28;
            // 
            // dataGridViewTextBoxColumn19
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn19, "dataGridViewTextBoxColumn19");
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle25.Format = "N1";
            dataGridViewCellStyle25.NullValue = "-";
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.dataGridViewTextBoxColumn20, "dataGridViewTextBoxColumn20");
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle26.Format = "N1";
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle26;
            resources.ApplyResources(this.dataGridViewTextBoxColumn21, "dataGridViewTextBoxColumn21");
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            dataGridViewCellStyle27.Format = "N1";
            this.dataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this.dataGridViewTextBoxColumn22, "dataGridViewTextBoxColumn22");
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumnLengthPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnLengthPair, "dataGridViewTextBoxColumnLengthPair");
            this.dataGridViewTextBoxColumnLengthPair.Name = "dataGridViewTextBoxColumnLengthPair";
            this.dataGridViewTextBoxColumnLengthPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnLength
            // 
            this.dataGridViewTextBoxColumnLength.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle28.Format = "N1";
            dataGridViewCellStyle28.NullValue = "-";
            this.dataGridViewTextBoxColumnLength.DefaultCellStyle = dataGridViewCellStyle28;
            resources.ApplyResources(this.dataGridViewTextBoxColumnLength, "dataGridViewTextBoxColumnLength");
            this.dataGridViewTextBoxColumnLength.Name = "dataGridViewTextBoxColumnLength";
            this.dataGridViewTextBoxColumnLength.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnLengthLimit
            // 
            this.dataGridViewTextBoxColumnLengthLimit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle29.Format = "N1";
            dataGridViewCellStyle29.NullValue = "-";
            this.dataGridViewTextBoxColumnLengthLimit.DefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this.dataGridViewTextBoxColumnLengthLimit, "dataGridViewTextBoxColumnLengthLimit");
            this.dataGridViewTextBoxColumnLengthLimit.Name = "dataGridViewTextBoxColumnLengthLimit";
            this.dataGridViewTextBoxColumnLengthLimit.ReadOnly = true;
            // 
            // dataGridViewImageColumn2
            // 
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumnDelayPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnDelayPair, "dataGridViewTextBoxColumnDelayPair");
            this.dataGridViewTextBoxColumnDelayPair.Name = "dataGridViewTextBoxColumnDelayPair";
            this.dataGridViewTextBoxColumnDelayPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnDelay
            // 
            this.dataGridViewTextBoxColumnDelay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle30.Format = "N1";
            this.dataGridViewTextBoxColumnDelay.DefaultCellStyle = dataGridViewCellStyle30;
            resources.ApplyResources(this.dataGridViewTextBoxColumnDelay, "dataGridViewTextBoxColumnDelay");
            this.dataGridViewTextBoxColumnDelay.Name = "dataGridViewTextBoxColumnDelay";
            this.dataGridViewTextBoxColumnDelay.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnDelayLimit
            // 
            this.dataGridViewTextBoxColumnDelayLimit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle31.Format = "N1";
            dataGridViewCellStyle31.NullValue = "-";
            this.dataGridViewTextBoxColumnDelayLimit.DefaultCellStyle = dataGridViewCellStyle31;
            resources.ApplyResources(this.dataGridViewTextBoxColumnDelayLimit, "dataGridViewTextBoxColumnDelayLimit");
            this.dataGridViewTextBoxColumnDelayLimit.Name = "dataGridViewTextBoxColumnDelayLimit";
            this.dataGridViewTextBoxColumnDelayLimit.ReadOnly = true;
            // 
            // dataGridViewImageColumn1
            // 
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxColumnResistancePair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnResistancePair, "dataGridViewTextBoxColumnResistancePair");
            this.dataGridViewTextBoxColumnResistancePair.Name = "dataGridViewTextBoxColumnResistancePair";
            this.dataGridViewTextBoxColumnResistancePair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnResistance
            // 
            this.dataGridViewTextBoxColumnResistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle32.Format = "N1";
            this.dataGridViewTextBoxColumnResistance.DefaultCellStyle = dataGridViewCellStyle32;
            resources.ApplyResources(this.dataGridViewTextBoxColumnResistance, "dataGridViewTextBoxColumnResistance");
            this.dataGridViewTextBoxColumnResistance.Name = "dataGridViewTextBoxColumnResistance";
            this.dataGridViewTextBoxColumnResistance.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnResistanceLimit
            // 
            dataGridViewCellStyle33.Format = "N1";
            this.dataGridViewTextBoxColumnResistanceLimit.DefaultCellStyle = dataGridViewCellStyle33;
            resources.ApplyResources(this.dataGridViewTextBoxColumnResistanceLimit, "dataGridViewTextBoxColumnResistanceLimit");
            this.dataGridViewTextBoxColumnResistanceLimit.Name = "dataGridViewTextBoxColumnResistanceLimit";
            this.dataGridViewTextBoxColumnResistanceLimit.ReadOnly = true;
            this.dataGridViewTextBoxColumnResistanceLimit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewImagePair2
            // 
            resources.ApplyResources(this.dataGridViewImagePair2, "dataGridViewImagePair2");
            this.dataGridViewImagePair2.Name = "dataGridViewImagePair2";
            this.dataGridViewImagePair2.ReadOnly = true;
            this.dataGridViewImagePair2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImagePair2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxDCRUIPPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRUIPPair, "dataGridViewTextBoxDCRUIPPair");
            this.dataGridViewTextBoxDCRUIPPair.Name = "dataGridViewTextBoxDCRUIPPair";
            this.dataGridViewTextBoxDCRUIPPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRUIPValueOhms
            // 
            this.dataGridViewTextBoxDCRUIPValueOhms.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle34.Format = "N3";
            dataGridViewCellStyle34.NullValue = null;
            this.dataGridViewTextBoxDCRUIPValueOhms.DefaultCellStyle = dataGridViewCellStyle34;
            resources.ApplyResources(this.dataGridViewTextBoxDCRUIPValueOhms, "dataGridViewTextBoxDCRUIPValueOhms");
            this.dataGridViewTextBoxDCRUIPValueOhms.Name = "dataGridViewTextBoxDCRUIPValueOhms";
            this.dataGridViewTextBoxDCRUIPValueOhms.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRUIPLimitOhms
            // 
            dataGridViewCellStyle35.Format = "N3";
            dataGridViewCellStyle35.NullValue = null;
            this.dataGridViewTextBoxDCRUIPLimitOhms.DefaultCellStyle = dataGridViewCellStyle35;
            resources.ApplyResources(this.dataGridViewTextBoxDCRUIPLimitOhms, "dataGridViewTextBoxDCRUIPLimitOhms");
            this.dataGridViewTextBoxDCRUIPLimitOhms.Name = "dataGridViewTextBoxDCRUIPLimitOhms";
            this.dataGridViewTextBoxDCRUIPLimitOhms.ReadOnly = true;
            this.dataGridViewTextBoxDCRUIPLimitOhms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxDCRUIPValuePercent
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRUIPValuePercent, "dataGridViewTextBoxDCRUIPValuePercent");
            this.dataGridViewTextBoxDCRUIPValuePercent.Name = "dataGridViewTextBoxDCRUIPValuePercent";
            this.dataGridViewTextBoxDCRUIPValuePercent.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRUIPLimitPercent
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRUIPLimitPercent, "dataGridViewTextBoxDCRUIPLimitPercent");
            this.dataGridViewTextBoxDCRUIPLimitPercent.Name = "dataGridViewTextBoxDCRUIPLimitPercent";
            this.dataGridViewTextBoxDCRUIPLimitPercent.ReadOnly = true;
            // 
            // dataGridViewImageColumn4
            // 
            resources.ApplyResources(this.dataGridViewImageColumn4, "dataGridViewImageColumn4");
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxDCRUPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRUPair, "dataGridViewTextBoxDCRUPair");
            this.dataGridViewTextBoxDCRUPair.Name = "dataGridViewTextBoxDCRUPair";
            this.dataGridViewTextBoxDCRUPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRUValOhms
            // 
            this.dataGridViewTextBoxDCRUValOhms.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle36.Format = "N3";
            dataGridViewCellStyle36.NullValue = null;
            this.dataGridViewTextBoxDCRUValOhms.DefaultCellStyle = dataGridViewCellStyle36;
            resources.ApplyResources(this.dataGridViewTextBoxDCRUValOhms, "dataGridViewTextBoxDCRUValOhms");
            this.dataGridViewTextBoxDCRUValOhms.Name = "dataGridViewTextBoxDCRUValOhms";
            this.dataGridViewTextBoxDCRUValOhms.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRULimitOhms
            // 
            dataGridViewCellStyle37.Format = "N3";
            dataGridViewCellStyle37.NullValue = null;
            this.dataGridViewTextBoxDCRULimitOhms.DefaultCellStyle = dataGridViewCellStyle37;
            resources.ApplyResources(this.dataGridViewTextBoxDCRULimitOhms, "dataGridViewTextBoxDCRULimitOhms");
            this.dataGridViewTextBoxDCRULimitOhms.Name = "dataGridViewTextBoxDCRULimitOhms";
            this.dataGridViewTextBoxDCRULimitOhms.ReadOnly = true;
            this.dataGridViewTextBoxDCRULimitOhms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxDCRUValPercen
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRUValPercen, "dataGridViewTextBoxDCRUValPercen");
            this.dataGridViewTextBoxDCRUValPercen.Name = "dataGridViewTextBoxDCRUValPercen";
            this.dataGridViewTextBoxDCRUValPercen.ReadOnly = true;
            // 
            // dataGridViewTextBoxDCRULimitPercen
            // 
            resources.ApplyResources(this.dataGridViewTextBoxDCRULimitPercen, "dataGridViewTextBoxDCRULimitPercen");
            this.dataGridViewTextBoxDCRULimitPercen.Name = "dataGridViewTextBoxDCRULimitPercen";
            this.dataGridViewTextBoxDCRULimitPercen.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shadowPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.KeyPreview = true;
            this.Name = "CopperDetailPresentation";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.shadowPanel.ResumeLayout(false);
            this.tabControlCableParameters.ResumeLayout(false);
            this.tabPageSummary.ResumeLayout(false);
            this.tabControlSummary.ResumeLayout(false);
            this.tabPageOverview.ResumeLayout(false);
            this.tabPageOverview.PerformLayout();
            this.shadowPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWireMap)).EndInit();
            this.shadowPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOverviewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSummaryCable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSummaryLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSummaryRemote)).EndInit();
            this.tabPageTestSettings.ResumeLayout(false);
            this.shadowPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestSettings)).EndInit();
            this.tabPageTestProbes.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.shadowPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteTestProbe)).EndInit();
            this.shadowPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocalTestProbe)).EndInit();
            this.tabPageTestOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestOptions)).EndInit();
            this.tabPageCrossover.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCO1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCO2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCO4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCO5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCO3)).EndInit();
            this.tabPageInsertionLoss.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.shadowPanel6.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.grouperInsertionLossWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInsertionLoss)).EndInit();
            this.grouperInsertionLossSettings.ResumeLayout(false);
            this.groupBoxInsertionLoss.ResumeLayout(false);
            this.groupBoxInsertionLoss.PerformLayout();
            this.tabPageReturnLoss.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.shadowPanel7.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.grouperReturnLossWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReturnLoss)).EndInit();
            this.grouperReturnLossSettings.ResumeLayout(false);
            this.groupBoxRemoteReturnLoss.ResumeLayout(false);
            this.groupBoxRemoteReturnLoss.PerformLayout();
            this.groupBoxLocalReturnLoss.ResumeLayout(false);
            this.groupBoxLocalReturnLoss.PerformLayout();
            this.tabPageNEXT.ResumeLayout(false);
            this.tableLayoutPanel25.ResumeLayout(false);
            this.shadowPanel13.ResumeLayout(false);
            this.tableLayoutPanel26.ResumeLayout(false);
            this.grouperNEXTWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNEXT)).EndInit();
            this.grouperNEXTSettings.ResumeLayout(false);
            this.groupBoxRemoteNEXT.ResumeLayout(false);
            this.groupBoxRemoteNEXT.PerformLayout();
            this.groupBoxLocalNEXT.ResumeLayout(false);
            this.groupBoxLocalNEXT.PerformLayout();
            this.tabPagePSNEXT.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.shadowPanel3.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.grouperPSNEXTWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSNEXT)).EndInit();
            this.grouperPSNEXTSettings.ResumeLayout(false);
            this.groupBoxRemotePSNEXT.ResumeLayout(false);
            this.groupBoxRemotePSNEXT.PerformLayout();
            this.groupBoxLocalPSNEXT.ResumeLayout(false);
            this.groupBoxLocalPSNEXT.PerformLayout();
            this.tabPageACRF.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.shadowPanel4.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.grouperACRFWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewACRF)).EndInit();
            this.grouperACRFSettings.ResumeLayout(false);
            this.groupBoxRemoteACRF.ResumeLayout(false);
            this.groupBoxRemoteACRF.PerformLayout();
            this.groupBoxLocalACRF.ResumeLayout(false);
            this.groupBoxLocalACRF.PerformLayout();
            this.tabPagePSACRF.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.shadowPanel5.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.grouperPSACRFWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSACRF)).EndInit();
            this.grouperPSACRFSettings.ResumeLayout(false);
            this.groupBoxRemotePSACRF.ResumeLayout(false);
            this.groupBoxRemotePSACRF.PerformLayout();
            this.groupBoxLocalPSACRF.ResumeLayout(false);
            this.groupBoxLocalPSACRF.PerformLayout();
            this.tabPageACRN.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.shadowPanel14.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grouperACRNWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewACRN)).EndInit();
            this.grouperACRNSettings.ResumeLayout(false);
            this.groupBoxRemoteACRN.ResumeLayout(false);
            this.groupBoxRemoteACRN.PerformLayout();
            this.groupBoxLocalACRN.ResumeLayout(false);
            this.groupBoxLocalACRN.PerformLayout();
            this.tabPagePSACRN.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.shadowPanel15.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.grouperPSACRNWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSACRN)).EndInit();
            this.grouperPSACRNSettings.ResumeLayout(false);
            this.groupBoxRemotePSACRN.ResumeLayout(false);
            this.groupBoxRemotePSACRN.PerformLayout();
            this.groupBoxLocalPSACRN.ResumeLayout(false);
            this.groupBoxLocalPSACRN.PerformLayout();
            this.tabPageLengthDelay.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.shadowPanel18.ResumeLayout(false);
            this.grpBxDelay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDelay)).EndInit();
            this.shadowPanel11.ResumeLayout(false);
            this.grpBxLength.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLength)).EndInit();
            this.tabPageResistance.ResumeLayout(false);
            this.shadowPanel12.ResumeLayout(false);
            this.shadowPanel12.PerformLayout();
            this.tableLayoutPanelResistance.ResumeLayout(false);
            this.grpBxDCRUP2P.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDCRUP2P)).EndInit();
            this.grpBxDCRUIP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDCRUInP)).EndInit();
            this.grpBxDCLoopResistance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResistance)).EndInit();
            this.tabPageNEXTLocator.ResumeLayout(false);
            this.tableLayoutPanel41.ResumeLayout(false);
            this.shadowPanel21.ResumeLayout(false);
            this.tableLayoutPanel42.ResumeLayout(false);
            this.grouperNEXTLocatorWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNEXTLocator)).EndInit();
            this.grouperNEXTLocatorSettings.ResumeLayout(false);
            this.groupBoxNEXTLocator.ResumeLayout(false);
            this.groupBoxNEXTLocator.PerformLayout();
            this.tabPageRLLocator.ResumeLayout(false);
            this.tableLayoutPanel43.ResumeLayout(false);
            this.shadowPanel22.ResumeLayout(false);
            this.tableLayoutPanel44.ResumeLayout(false);
            this.grouperRLLocatorWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRLLocator)).EndInit();
            this.grouperRLLocatorSettings.ResumeLayout(false);
            this.groupBoxRLLocator.ResumeLayout(false);
            this.groupBoxRLLocator.PerformLayout();
            this.tabPageImpedance.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.shadowPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.grouperImpedanceWorstCase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImpedance)).EndInit();
            this.grouperImpedanceSettings.ResumeLayout(false);
            this.groupBoxRemoteImpedance.ResumeLayout(false);
            this.groupBoxRemoteImpedance.PerformLayout();
            this.groupBoxLocalImpedance.ResumeLayout(false);
            this.groupBoxLocalImpedance.PerformLayout();
            this.tabPagePlotsOverview.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.shadowPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocalTestProbeOverview)).EndInit();
            this.shadowPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemoteTestProbeOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInsertionLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReturnLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxACRF)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLengthDelayResistanceWorstValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLengthDelayResistance)).EndInit();
            this.DCRUtableLayoutPanel.Panel1.ResumeLayout(false);
            this.DCRUtableLayoutPanel.Panel2.ResumeLayout(false);
            this.DCRUtableLayoutPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDCRU_IP)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDCRU_P2P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxACRN)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
