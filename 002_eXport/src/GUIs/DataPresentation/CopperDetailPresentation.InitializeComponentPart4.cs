using System.Collections.Generic;
using System;
using CodeVendor.Controls;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Resources;
namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
	{
		private void InitializeComponentPart4()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopperDetailPresentation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            checkBoxPSACRFRemotePair36.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSACRFRemotePair36.ForeColor = System.Drawing.Color.Black;
            checkBoxPSACRFRemotePair36.Name = "checkBoxPSACRFRemotePair36";
            checkBoxPSACRFRemotePair36.UseVisualStyleBackColor = true;
            checkBoxPSACRFRemotePair36.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFRemotePair36_CheckedChanged);
            // 
            // checkBoxPSACRFRemotePair12
            // 
            resources.ApplyResources(this.checkBoxPSACRFRemotePair12, "checkBoxPSACRFRemotePair12");
            this.checkBoxPSACRFRemotePair12.Checked = true;
            this.checkBoxPSACRFRemotePair12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFRemotePair12.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRFRemotePair12.Name = "checkBoxPSACRFRemotePair12";
            this.checkBoxPSACRFRemotePair12.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFRemotePair12.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFRemotePair12_CheckedChanged);
            // 
            // checkBoxPSACRFRemotePairs
            // 
            resources.ApplyResources(this.checkBoxPSACRFRemotePairs, "checkBoxPSACRFRemotePairs");
            this.checkBoxPSACRFRemotePairs.Checked = true;
            this.checkBoxPSACRFRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFRemotePairs.Name = "checkBoxPSACRFRemotePairs";
            this.checkBoxPSACRFRemotePairs.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFRemotePairs.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalPSACRF
            // 
            resources.ApplyResources(this.groupBoxLocalPSACRF, "groupBoxLocalPSACRF");
            this.groupBoxLocalPSACRF.Controls.Add(this.checkBoxPSACRFLocalPair78);
            this.groupBoxLocalPSACRF.Controls.Add(this.checkBoxPSACRFLocalPair45);
            this.groupBoxLocalPSACRF.Controls.Add(this.checkBoxPSACRFLocalPair36);
            this.groupBoxLocalPSACRF.Controls.Add(this.checkBoxPSACRFLocalPair12);
            this.groupBoxLocalPSACRF.Controls.Add(this.checkBoxPSACRFLocalPairs);
            this.groupBoxLocalPSACRF.Name = "groupBoxLocalPSACRF";
            this.groupBoxLocalPSACRF.TabStop = false;
            // 
            // checkBoxPSACRFLocalPair78
            // 
            resources.ApplyResources(this.checkBoxPSACRFLocalPair78, "checkBoxPSACRFLocalPair78");
            this.checkBoxPSACRFLocalPair78.Checked = true;
            this.checkBoxPSACRFLocalPair78.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFLocalPair78.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRFLocalPair78.Name = "checkBoxPSACRFLocalPair78";
            this.checkBoxPSACRFLocalPair78.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFLocalPair78.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFLocalPair78_CheckedChanged);
            // 
            // checkBoxPSACRFLocalPair45
            // 
            resources.ApplyResources(this.checkBoxPSACRFLocalPair45, "checkBoxPSACRFLocalPair45");
            this.checkBoxPSACRFLocalPair45.Checked = true;
            this.checkBoxPSACRFLocalPair45.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFLocalPair45.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRFLocalPair45.Name = "checkBoxPSACRFLocalPair45";
            this.checkBoxPSACRFLocalPair45.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFLocalPair45.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFLocalPair45_CheckedChanged);
            // 
            // checkBoxPSACRFLocalPair36
            // 
            resources.ApplyResources(this.checkBoxPSACRFLocalPair36, "checkBoxPSACRFLocalPair36");
            this.checkBoxPSACRFLocalPair36.Checked = true;
            this.checkBoxPSACRFLocalPair36.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFLocalPair36.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRFLocalPair36.Name = "checkBoxPSACRFLocalPair36";
            this.checkBoxPSACRFLocalPair36.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFLocalPair36.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFLocalPair36_CheckedChanged);
            // 
            // checkBoxPSACRFLocalPair12
            // 
            resources.ApplyResources(this.checkBoxPSACRFLocalPair12, "checkBoxPSACRFLocalPair12");
            this.checkBoxPSACRFLocalPair12.Checked = true;
            this.checkBoxPSACRFLocalPair12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFLocalPair12.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRFLocalPair12.Name = "checkBoxPSACRFLocalPair12";
            this.checkBoxPSACRFLocalPair12.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFLocalPair12.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFLocalPair12_CheckedChanged);
            // 
            // checkBoxPSACRFLocalPairs
            // 
            resources.ApplyResources(this.checkBoxPSACRFLocalPairs, "checkBoxPSACRFLocalPairs");
            this.checkBoxPSACRFLocalPairs.Checked = true;
            this.checkBoxPSACRFLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRFLocalPairs.Name = "checkBoxPSACRFLocalPairs";
            this.checkBoxPSACRFLocalPairs.UseVisualStyleBackColor = true;
            this.checkBoxPSACRFLocalPairs.CheckedChanged += new System.EventHandler(this.checkBoxPSACRFLocalPairs_CheckedChanged);
            // 
            // tabPageACRN
            // 
            this.tabPageACRN.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPageACRN, "tabPageACRN");
            this.tabPageACRN.Name = "tabPageACRN";
            this.tabPageACRN.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.shadowPanel14, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // shadowPanel14
            // 
            this.shadowPanel14.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel14.Controls.Add(this.zedGraphControlACRN);
            resources.ApplyResources(this.shadowPanel14, "shadowPanel14");
            this.shadowPanel14.Name = "shadowPanel14";
            this.shadowPanel14.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlACRN
            // 
            resources.ApplyResources(this.zedGraphControlACRN, "zedGraphControlACRN");
            this.zedGraphControlACRN.IsAntiAlias = true;
            this.zedGraphControlACRN.IsAutoScrollRange = true;
            this.zedGraphControlACRN.IsShowPointValues = true;
            this.zedGraphControlACRN.Name = "zedGraphControlACRN";
            this.zedGraphControlACRN.ScrollGrace = 0;
            this.zedGraphControlACRN.ScrollMaxX = 0;
            this.zedGraphControlACRN.ScrollMaxY = 0;
            this.zedGraphControlACRN.ScrollMaxY2 = 0;
            this.zedGraphControlACRN.ScrollMinX = 0;
            this.zedGraphControlACRN.ScrollMinY = 0;
            this.zedGraphControlACRN.ScrollMinY2 = 0;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grouperACRNWorstCase, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grouperACRNSettings, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // grouperACRNWorstCase
            // 
            this.grouperACRNWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperACRNWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperACRNWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperACRNWorstCase.BorderColor = System.Drawing.Color.Black;
            this.grouperACRNWorstCase.BorderThickness = 1F;
            this.grouperACRNWorstCase.Controls.Add(this.dataGridViewACRN);
            this.grouperACRNWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperACRNWorstCase, "grouperACRNWorstCase");
            this.grouperACRNWorstCase.GroupImage = null;
            this.grouperACRNWorstCase.GroupTitle = "Worst Case";
            this.grouperACRNWorstCase.Name = "grouperACRNWorstCase";
            this.grouperACRNWorstCase.PaintGroupBox = false;
            this.grouperACRNWorstCase.RoundCorners = 10;
            this.grouperACRNWorstCase.ShadowColor = System.Drawing.Color.Gray;
            this.grouperACRNWorstCase.ShadowControl = true;
            this.grouperACRNWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewACRN
            // 
            this.dataGridViewACRN.AllowUserToAddRows = false;
            this.dataGridViewACRN.AllowUserToDeleteRows = false;
            this.dataGridViewACRN.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewACRN.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewACRN.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewACRN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewACRN.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnACRNPairHide,
            this.dataGridViewTextBoxColumnACRNPair,
            this.dataGridViewTextBoxColumnACRNValue,
            this.dataGridViewTextBoxColumnACRNLimit,
            this.dataGridViewTextBoxColumnACRNMargin,
            this.dataGridViewTextBoxColumnACRNFreq});
            resources.ApplyResources(this.dataGridViewACRN, "dataGridViewACRN");
            this.dataGridViewACRN.Name = "dataGridViewACRN";
            this.dataGridViewACRN.ReadOnly = true;
            this.dataGridViewACRN.RowHeadersVisible = false;
            this.dataGridViewACRN.RowTemplate.Height = 28;
            this.dataGridViewACRN.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnACRNPairHide
            // 
            dataGridViewCellStyle1.Format = "N2";
            this.dataGridViewTextBoxColumnACRNPairHide.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNPairHide, "dataGridViewTextBoxColumnACRNPairHide");
            this.dataGridViewTextBoxColumnACRNPairHide.Name = "dataGridViewTextBoxColumnACRNPairHide";
            this.dataGridViewTextBoxColumnACRNPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRNPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNPair, "dataGridViewTextBoxColumnACRNPair");
            this.dataGridViewTextBoxColumnACRNPair.Name = "dataGridViewTextBoxColumnACRNPair";
            this.dataGridViewTextBoxColumnACRNPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRNValue
            // 
            dataGridViewCellStyle2.Format = "N1";
            this.dataGridViewTextBoxColumnACRNValue.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNValue, "dataGridViewTextBoxColumnACRNValue");
            this.dataGridViewTextBoxColumnACRNValue.Name = "dataGridViewTextBoxColumnACRNValue";
            this.dataGridViewTextBoxColumnACRNValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRNLimit
            // 
            dataGridViewCellStyle3.Format = "N1";
            this.dataGridViewTextBoxColumnACRNLimit.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNLimit, "dataGridViewTextBoxColumnACRNLimit");
            this.dataGridViewTextBoxColumnACRNLimit.Name = "dataGridViewTextBoxColumnACRNLimit";
            this.dataGridViewTextBoxColumnACRNLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRNMargin
            // 
            dataGridViewCellStyle4.Format = "N1";
            this.dataGridViewTextBoxColumnACRNMargin.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNMargin, "dataGridViewTextBoxColumnACRNMargin");
            this.dataGridViewTextBoxColumnACRNMargin.Name = "dataGridViewTextBoxColumnACRNMargin";
            this.dataGridViewTextBoxColumnACRNMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRNFreq
            // 
            dataGridViewCellStyle5.Format = "N2";
            this.dataGridViewTextBoxColumnACRNFreq.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumnACRNFreq, "dataGridViewTextBoxColumnACRNFreq");
            this.dataGridViewTextBoxColumnACRNFreq.Name = "dataGridViewTextBoxColumnACRNFreq";
            this.dataGridViewTextBoxColumnACRNFreq.ReadOnly = true;
            // 
            // grouperACRNSettings
            // 
            this.grouperACRNSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperACRNSettings.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperACRNSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperACRNSettings.BorderColor = System.Drawing.Color.Black;
            this.grouperACRNSettings.BorderThickness = 1F;
            this.grouperACRNSettings.Controls.Add(this.groupBoxRemoteACRN);
            this.grouperACRNSettings.Controls.Add(this.groupBoxLocalACRN);
            this.grouperACRNSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperACRNSettings, "grouperACRNSettings");
            this.grouperACRNSettings.GroupImage = null;
            this.grouperACRNSettings.GroupTitle = "Settings";
            this.grouperACRNSettings.Name = "grouperACRNSettings";
            this.grouperACRNSettings.PaintGroupBox = false;
            this.grouperACRNSettings.RoundCorners = 10;
            this.grouperACRNSettings.ShadowColor = System.Drawing.Color.Gray;
            this.grouperACRNSettings.ShadowControl = true;
            this.grouperACRNSettings.ShadowThickness = 3;
            // 
            // groupBoxRemoteACRN
            // 
            resources.ApplyResources(this.groupBoxRemoteACRN, "groupBoxRemoteACRN");
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair4578);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair3678);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair3645);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair1278);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair1245);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePair1236);
            this.groupBoxRemoteACRN.Controls.Add(this.checkBoxACRNRemotePairs);
            this.groupBoxRemoteACRN.Name = "groupBoxRemoteACRN";
            this.groupBoxRemoteACRN.TabStop = false;
            // 
            // checkBoxACRNRemotePair4578
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair4578, "checkBoxACRNRemotePair4578");
            this.checkBoxACRNRemotePair4578.Checked = true;
            this.checkBoxACRNRemotePair4578.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair4578.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair4578.Name = "checkBoxACRNRemotePair4578";
            this.checkBoxACRNRemotePair4578.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair4578.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair4578_CheckedChanged);
            // 
            // checkBoxACRNRemotePair3678
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair3678, "checkBoxACRNRemotePair3678");
            this.checkBoxACRNRemotePair3678.Checked = true;
            this.checkBoxACRNRemotePair3678.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair3678.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair3678.Name = "checkBoxACRNRemotePair3678";
            this.checkBoxACRNRemotePair3678.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair3678.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair3678_CheckedChanged);
            // 
            // checkBoxACRNRemotePair3645
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair3645, "checkBoxACRNRemotePair3645");
            this.checkBoxACRNRemotePair3645.Checked = true;
            this.checkBoxACRNRemotePair3645.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair3645.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair3645.Name = "checkBoxACRNRemotePair3645";
            this.checkBoxACRNRemotePair3645.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair3645.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair3645_CheckedChanged);
            // 
            // checkBoxACRNRemotePair1278
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair1278, "checkBoxACRNRemotePair1278");
            this.checkBoxACRNRemotePair1278.Checked = true;
            this.checkBoxACRNRemotePair1278.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair1278.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair1278.Name = "checkBoxACRNRemotePair1278";
            this.checkBoxACRNRemotePair1278.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair1278.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair1278_CheckedChanged);
            // 
            // checkBoxACRNRemotePair1245
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair1245, "checkBoxACRNRemotePair1245");
            this.checkBoxACRNRemotePair1245.Checked = true;
            this.checkBoxACRNRemotePair1245.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair1245.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair1245.Name = "checkBoxACRNRemotePair1245";
            this.checkBoxACRNRemotePair1245.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair1245.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair1245_CheckedChanged);
            // 
            // checkBoxACRNRemotePair1236
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePair1236, "checkBoxACRNRemotePair1236");
            this.checkBoxACRNRemotePair1236.Checked = true;
            this.checkBoxACRNRemotePair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePair1236.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNRemotePair1236.Name = "checkBoxACRNRemotePair1236";
            this.checkBoxACRNRemotePair1236.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePair1236.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePair1236_CheckedChanged);
            // 
            // checkBoxACRNRemotePairs
            // 
            resources.ApplyResources(this.checkBoxACRNRemotePairs, "checkBoxACRNRemotePairs");
            this.checkBoxACRNRemotePairs.Checked = true;
            this.checkBoxACRNRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNRemotePairs.Name = "checkBoxACRNRemotePairs";
            this.checkBoxACRNRemotePairs.UseVisualStyleBackColor = true;
            this.checkBoxACRNRemotePairs.CheckedChanged += new System.EventHandler(this.checkBoxACRNRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalACRN
            // 
            resources.ApplyResources(this.groupBoxLocalACRN, "groupBoxLocalACRN");
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair4578);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair3678);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair3645);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair1278);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair1245);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPair1236);
            this.groupBoxLocalACRN.Controls.Add(this.checkBoxACRNLocalPairs);
            this.groupBoxLocalACRN.Name = "groupBoxLocalACRN";
            this.groupBoxLocalACRN.TabStop = false;
            // 
            // checkBoxACRNLocalPair4578
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair4578, "checkBoxACRNLocalPair4578");
            this.checkBoxACRNLocalPair4578.Checked = true;
            this.checkBoxACRNLocalPair4578.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair4578.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair4578.Name = "checkBoxACRNLocalPair4578";
            this.checkBoxACRNLocalPair4578.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair4578.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair4578_CheckedChanged);
            // 
            // checkBoxACRNLocalPair3678
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair3678, "checkBoxACRNLocalPair3678");
            this.checkBoxACRNLocalPair3678.Checked = true;
            this.checkBoxACRNLocalPair3678.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair3678.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair3678.Name = "checkBoxACRNLocalPair3678";
            this.checkBoxACRNLocalPair3678.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair3678.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair3678_CheckedChanged);
            // 
            // checkBoxACRNLocalPair3645
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair3645, "checkBoxACRNLocalPair3645");
            this.checkBoxACRNLocalPair3645.Checked = true;
            this.checkBoxACRNLocalPair3645.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair3645.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair3645.Name = "checkBoxACRNLocalPair3645";
            this.checkBoxACRNLocalPair3645.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair3645.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair3645_CheckedChanged);
            // 
            // checkBoxACRNLocalPair1278
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair1278, "checkBoxACRNLocalPair1278");
            this.checkBoxACRNLocalPair1278.Checked = true;
            this.checkBoxACRNLocalPair1278.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair1278.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair1278.Name = "checkBoxACRNLocalPair1278";
            this.checkBoxACRNLocalPair1278.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair1278.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair1278_CheckedChanged);
            // 
            // checkBoxACRNLocalPair1245
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair1245, "checkBoxACRNLocalPair1245");
            this.checkBoxACRNLocalPair1245.Checked = true;
            this.checkBoxACRNLocalPair1245.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair1245.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair1245.Name = "checkBoxACRNLocalPair1245";
            this.checkBoxACRNLocalPair1245.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair1245.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair1245_CheckedChanged);
            // 
            // checkBoxACRNLocalPair1236
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPair1236, "checkBoxACRNLocalPair1236");
            this.checkBoxACRNLocalPair1236.Checked = true;
            this.checkBoxACRNLocalPair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPair1236.ForeColor = System.Drawing.Color.Black;
            this.checkBoxACRNLocalPair1236.Name = "checkBoxACRNLocalPair1236";
            this.checkBoxACRNLocalPair1236.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPair1236.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPair1236_CheckedChanged);
            // 
            // checkBoxACRNLocalPairs
            // 
            resources.ApplyResources(this.checkBoxACRNLocalPairs, "checkBoxACRNLocalPairs");
            this.checkBoxACRNLocalPairs.Checked = true;
            this.checkBoxACRNLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxACRNLocalPairs.Name = "checkBoxACRNLocalPairs";
            this.checkBoxACRNLocalPairs.UseVisualStyleBackColor = true;
            this.checkBoxACRNLocalPairs.CheckedChanged += new System.EventHandler(this.checkBoxACRNLocalPairs_CheckedChanged);
            // 
            // tabPagePSACRN
            // 
            this.tabPagePSACRN.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabPagePSACRN, "tabPagePSACRN");
            this.tabPagePSACRN.Name = "tabPagePSACRN";
            this.tabPagePSACRN.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.shadowPanel15, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // shadowPanel15
            // 
            this.shadowPanel15.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel15.Controls.Add(this.zedGraphControlPSACRN);
            resources.ApplyResources(this.shadowPanel15, "shadowPanel15");
            this.shadowPanel15.Name = "shadowPanel15";
            this.shadowPanel15.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlPSACRN
            // 
            resources.ApplyResources(this.zedGraphControlPSACRN, "zedGraphControlPSACRN");
            this.zedGraphControlPSACRN.IsAntiAlias = true;
            this.zedGraphControlPSACRN.IsShowPointValues = true;
            this.zedGraphControlPSACRN.Name = "zedGraphControlPSACRN";
            this.zedGraphControlPSACRN.ScrollGrace = 0;
            this.zedGraphControlPSACRN.ScrollMaxX = 0;
            this.zedGraphControlPSACRN.ScrollMaxY = 0;
            this.zedGraphControlPSACRN.ScrollMaxY2 = 0;
            this.zedGraphControlPSACRN.ScrollMinX = 0;
            this.zedGraphControlPSACRN.ScrollMinY = 0;
            this.zedGraphControlPSACRN.ScrollMinY2 = 0;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.grouperPSACRNWorstCase, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.grouperPSACRNSettings, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // grouperPSACRNWorstCase
            // 
            this.grouperPSACRNWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperPSACRNWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperPSACRNWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperPSACRNWorstCase.BorderColor = System.Drawing.Color.Black;
            this.grouperPSACRNWorstCase.BorderThickness = 1F;
            this.grouperPSACRNWorstCase.Controls.Add(this.dataGridViewPSACRN);
            this.grouperPSACRNWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperPSACRNWorstCase, "grouperPSACRNWorstCase");
            this.grouperPSACRNWorstCase.GroupImage = null;
            this.grouperPSACRNWorstCase.GroupTitle = "Worst Case";
            this.grouperPSACRNWorstCase.Name = "grouperPSACRNWorstCase";
            this.grouperPSACRNWorstCase.PaintGroupBox = false;
            this.grouperPSACRNWorstCase.RoundCorners = 10;
            this.grouperPSACRNWorstCase.ShadowColor = System.Drawing.Color.Gray;
            this.grouperPSACRNWorstCase.ShadowControl = true;
            this.grouperPSACRNWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewPSACRN
            // 
            this.dataGridViewPSACRN.AllowUserToAddRows = false;
            this.dataGridViewPSACRN.AllowUserToDeleteRows = false;
            this.dataGridViewPSACRN.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPSACRN.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewPSACRN.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewPSACRN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPSACRN.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnPSACRNPairHide,
            this.dataGridViewTextBoxColumnPSACRNPair,
            this.dataGridViewTextBoxColumnPSACRNValue,
            this.dataGridViewTextBoxColumnPSACRNLimit,
            this.dataGridViewTextBoxColumnPSACRNMargin,
            this.dataGridViewTextBoxColumnPSACRNFreq});
            resources.ApplyResources(this.dataGridViewPSACRN, "dataGridViewPSACRN");
            this.dataGridViewPSACRN.Name = "dataGridViewPSACRN";
            this.dataGridViewPSACRN.ReadOnly = true;
            this.dataGridViewPSACRN.RowHeadersVisible = false;
            this.dataGridViewPSACRN.RowTemplate.Height = 28;
            this.dataGridViewPSACRN.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnPSACRNPairHide
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNPairHide, "dataGridViewTextBoxColumnPSACRNPairHide");
            this.dataGridViewTextBoxColumnPSACRNPairHide.Name = "dataGridViewTextBoxColumnPSACRNPairHide";
            this.dataGridViewTextBoxColumnPSACRNPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRNPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNPair, "dataGridViewTextBoxColumnPSACRNPair");
            this.dataGridViewTextBoxColumnPSACRNPair.Name = "dataGridViewTextBoxColumnPSACRNPair";
            this.dataGridViewTextBoxColumnPSACRNPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRNValue
            // 
            dataGridViewCellStyle6.Format = "N1";
            this.dataGridViewTextBoxColumnPSACRNValue.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNValue, "dataGridViewTextBoxColumnPSACRNValue");
            this.dataGridViewTextBoxColumnPSACRNValue.Name = "dataGridViewTextBoxColumnPSACRNValue";
            this.dataGridViewTextBoxColumnPSACRNValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRNLimit
            // 
            dataGridViewCellStyle7.Format = "N1";
            this.dataGridViewTextBoxColumnPSACRNLimit.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNLimit, "dataGridViewTextBoxColumnPSACRNLimit");
            this.dataGridViewTextBoxColumnPSACRNLimit.Name = "dataGridViewTextBoxColumnPSACRNLimit";
            this.dataGridViewTextBoxColumnPSACRNLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRNMargin
            // 
            dataGridViewCellStyle8.Format = "N1";
            this.dataGridViewTextBoxColumnPSACRNMargin.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNMargin, "dataGridViewTextBoxColumnPSACRNMargin");
            this.dataGridViewTextBoxColumnPSACRNMargin.Name = "dataGridViewTextBoxColumnPSACRNMargin";
            this.dataGridViewTextBoxColumnPSACRNMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRNFreq
            // 
            dataGridViewCellStyle9.Format = "N2";
            this.dataGridViewTextBoxColumnPSACRNFreq.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dataGridViewTextBoxColumnPSACRNFreq, "dataGridViewTextBoxColumnPSACRNFreq");
            this.dataGridViewTextBoxColumnPSACRNFreq.Name = "dataGridViewTextBoxColumnPSACRNFreq";
            this.dataGridViewTextBoxColumnPSACRNFreq.ReadOnly = true;
            // 
            // grouperPSACRNSettings
            // 
            this.grouperPSACRNSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperPSACRNSettings.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperPSACRNSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperPSACRNSettings.BorderColor = System.Drawing.Color.Black;
            this.grouperPSACRNSettings.BorderThickness = 1F;
            this.grouperPSACRNSettings.Controls.Add(this.groupBoxRemotePSACRN);
            this.grouperPSACRNSettings.Controls.Add(this.groupBoxLocalPSACRN);
            this.grouperPSACRNSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperPSACRNSettings, "grouperPSACRNSettings");
            this.grouperPSACRNSettings.GroupImage = null;
            this.grouperPSACRNSettings.GroupTitle = "Settings";
            this.grouperPSACRNSettings.Name = "grouperPSACRNSettings";
            this.grouperPSACRNSettings.PaintGroupBox = false;
            this.grouperPSACRNSettings.RoundCorners = 10;
            this.grouperPSACRNSettings.ShadowColor = System.Drawing.Color.Gray;
            this.grouperPSACRNSettings.ShadowControl = true;
            this.grouperPSACRNSettings.ShadowThickness = 3;
            // 
            // groupBoxRemotePSACRN
            // 
            resources.ApplyResources(this.groupBoxRemotePSACRN, "groupBoxRemotePSACRN");
            this.groupBoxRemotePSACRN.Controls.Add(this.checkBoxPSACRNRemotePair78);
            this.groupBoxRemotePSACRN.Controls.Add(this.checkBoxPSACRNRemotePair45);
            this.groupBoxRemotePSACRN.Controls.Add(this.checkBoxPSACRNRemotePair36);
            this.groupBoxRemotePSACRN.Controls.Add(this.checkBoxPSACRNRemotePair12);
            this.groupBoxRemotePSACRN.Controls.Add(this.checkBoxPSACRNRemotePairs);
            this.groupBoxRemotePSACRN.Name = "groupBoxRemotePSACRN";
            this.groupBoxRemotePSACRN.TabStop = false;
            // 
            // checkBoxPSACRNRemotePair78
            // 
            resources.ApplyResources(this.checkBoxPSACRNRemotePair78, "checkBoxPSACRNRemotePair78");
            this.checkBoxPSACRNRemotePair78.Checked = true;
            this.checkBoxPSACRNRemotePair78.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNRemotePair78.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNRemotePair78.Name = "checkBoxPSACRNRemotePair78";
            this.checkBoxPSACRNRemotePair78.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNRemotePair78.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNRemotePair78_CheckedChanged);
            // 
            // checkBoxPSACRNRemotePair45
            // 
            resources.ApplyResources(this.checkBoxPSACRNRemotePair45, "checkBoxPSACRNRemotePair45");
            this.checkBoxPSACRNRemotePair45.Checked = true;
            this.checkBoxPSACRNRemotePair45.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNRemotePair45.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNRemotePair45.Name = "checkBoxPSACRNRemotePair45";
            this.checkBoxPSACRNRemotePair45.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNRemotePair45.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNRemotePair45_CheckedChanged);
            // 
            // checkBoxPSACRNRemotePair36
            // 
            resources.ApplyResources(this.checkBoxPSACRNRemotePair36, "checkBoxPSACRNRemotePair36");
            this.checkBoxPSACRNRemotePair36.Checked = true;
            this.checkBoxPSACRNRemotePair36.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNRemotePair36.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNRemotePair36.Name = "checkBoxPSACRNRemotePair36";
            this.checkBoxPSACRNRemotePair36.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNRemotePair36.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNRemotePair36_CheckedChanged);
            // 
            // checkBoxPSACRNRemotePair12
            // 
            resources.ApplyResources(this.checkBoxPSACRNRemotePair12, "checkBoxPSACRNRemotePair12");
            this.checkBoxPSACRNRemotePair12.Checked = true;
            this.checkBoxPSACRNRemotePair12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNRemotePair12.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNRemotePair12.Name = "checkBoxPSACRNRemotePair12";
            this.checkBoxPSACRNRemotePair12.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNRemotePair12.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNRemotePair12_CheckedChanged);
            // 
            // checkBoxPSACRNRemotePairs
            // 
            resources.ApplyResources(this.checkBoxPSACRNRemotePairs, "checkBoxPSACRNRemotePairs");
            this.checkBoxPSACRNRemotePairs.Checked = true;
            this.checkBoxPSACRNRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNRemotePairs.Name = "checkBoxPSACRNRemotePairs";
            this.checkBoxPSACRNRemotePairs.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNRemotePairs.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalPSACRN
            // 
            resources.ApplyResources(this.groupBoxLocalPSACRN, "groupBoxLocalPSACRN");
            this.groupBoxLocalPSACRN.Controls.Add(this.checkBoxPSACRNLocalPair78);
            this.groupBoxLocalPSACRN.Controls.Add(this.checkBoxPSACRNLocalPair45);
            this.groupBoxLocalPSACRN.Controls.Add(this.checkBoxPSACRNLocalPair36);
            this.groupBoxLocalPSACRN.Controls.Add(this.checkBoxPSACRNLocalPair12);
            this.groupBoxLocalPSACRN.Controls.Add(this.checkBoxPSACRNLocalPairs);
            this.groupBoxLocalPSACRN.Name = "groupBoxLocalPSACRN";
            this.groupBoxLocalPSACRN.TabStop = false;
            // 
            // checkBoxPSACRNLocalPair78
            // 
            resources.ApplyResources(this.checkBoxPSACRNLocalPair78, "checkBoxPSACRNLocalPair78");
            this.checkBoxPSACRNLocalPair78.Checked = true;
            this.checkBoxPSACRNLocalPair78.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNLocalPair78.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNLocalPair78.Name = "checkBoxPSACRNLocalPair78";
            this.checkBoxPSACRNLocalPair78.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNLocalPair78.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNLocalPair78_CheckedChanged);
            // 
            // checkBoxPSACRNLocalPair45
            // 
            resources.ApplyResources(this.checkBoxPSACRNLocalPair45, "checkBoxPSACRNLocalPair45");
            this.checkBoxPSACRNLocalPair45.Checked = true;
            this.checkBoxPSACRNLocalPair45.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNLocalPair45.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNLocalPair45.Name = "checkBoxPSACRNLocalPair45";
            this.checkBoxPSACRNLocalPair45.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNLocalPair45.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNLocalPair45_CheckedChanged);
            // 
            // checkBoxPSACRNLocalPair36
            // 
            resources.ApplyResources(this.checkBoxPSACRNLocalPair36, "checkBoxPSACRNLocalPair36");
            this.checkBoxPSACRNLocalPair36.Checked = true;
            this.checkBoxPSACRNLocalPair36.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNLocalPair36.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNLocalPair36.Name = "checkBoxPSACRNLocalPair36";
            this.checkBoxPSACRNLocalPair36.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNLocalPair36.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNLocalPair36_CheckedChanged);
            // 
            // checkBoxPSACRNLocalPair12
            // 
            resources.ApplyResources(this.checkBoxPSACRNLocalPair12, "checkBoxPSACRNLocalPair12");
            this.checkBoxPSACRNLocalPair12.Checked = true;
            this.checkBoxPSACRNLocalPair12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNLocalPair12.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPSACRNLocalPair12.Name = "checkBoxPSACRNLocalPair12";
            this.checkBoxPSACRNLocalPair12.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNLocalPair12.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNLocalPair12_CheckedChanged);
            // 
            // checkBoxPSACRNLocalPairs
            // 
            resources.ApplyResources(this.checkBoxPSACRNLocalPairs, "checkBoxPSACRNLocalPairs");
            this.checkBoxPSACRNLocalPairs.Checked = true;
            this.checkBoxPSACRNLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSACRNLocalPairs.Name = "checkBoxPSACRNLocalPairs";
            this.checkBoxPSACRNLocalPairs.UseVisualStyleBackColor = true;
            this.checkBoxPSACRNLocalPairs.CheckedChanged += new System.EventHandler(this.checkBoxPSACRNLocalPairs_CheckedChanged);
            // 
            // tabPageLengthDelay
            // 
            this.tabPageLengthDelay.BackColor = System.Drawing.Color.Transparent;
            this.tabPageLengthDelay.Controls.Add(this.tableLayoutPanel17);
            resources.ApplyResources(this.tabPageLengthDelay, "tabPageLengthDelay");
            this.tabPageLengthDelay.Name = "tabPageLengthDelay";
            this.tabPageLengthDelay.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel17
            // 
            resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
            this.tableLayoutPanel17.Controls.Add(this.shadowPanel18, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.shadowPanel11, 0, 0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            // 
            // shadowPanel18
            // 
            this.shadowPanel18.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel18.Controls.Add(this.grpBxDelay);
            resources.ApplyResources(this.shadowPanel18, "shadowPanel18");
            this.shadowPanel18.Name = "shadowPanel18";
            this.shadowPanel18.PanelColor = System.Drawing.Color.Empty;
            // 
            // grpBxDelay
            // 
            this.grpBxDelay.Controls.Add(this.dataGridViewDelay);
            resources.ApplyResources(this.grpBxDelay, "grpBxDelay");
            this.grpBxDelay.Name = "grpBxDelay";
            this.grpBxDelay.TabStop = false;
            // 
            // dataGridViewDelay
            // 
            this.dataGridViewDelay.AllowUserToAddRows = false;
            this.dataGridViewDelay.AllowUserToDeleteRows = false;
            this.dataGridViewDelay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDelay.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewDelay.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewDelay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDelay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn2,
            this.dataGridViewTextBoxColumnDelayPair,
            this.dataGridViewTextBoxColumnDelay,
            this.dataGridViewTextBoxColumnDelayLimit});
            resources.ApplyResources(this.dataGridViewDelay, "dataGridViewDelay");
            this.dataGridViewDelay.Name = "dataGridViewDelay";
            this.dataGridViewDelay.ReadOnly = true;
            this.dataGridViewDelay.RowHeadersVisible = false;
            this.dataGridViewDelay.RowTemplate.Height = 28;
            this.dataGridViewDelay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // shadowPanel11
            // 
            this.shadowPanel11.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel11.Controls.Add(this.grpBxLength);
            resources.ApplyResources(this.shadowPanel11, "shadowPanel11");
            this.shadowPanel11.Name = "shadowPanel11";
            this.shadowPanel11.PanelColor = System.Drawing.Color.Empty;
            // 
            // grpBxLength
            // 
            this.grpBxLength.Controls.Add(this.dataGridViewLength);
            resources.ApplyResources(this.grpBxLength, "grpBxLength");
            this.grpBxLength.Name = "grpBxLength";
            this.grpBxLength.TabStop = false;
            // 
            // dataGridViewLength
            // 
            this.dataGridViewLength.AllowUserToAddRows = false;
            this.dataGridViewLength.AllowUserToDeleteRows = false;
            this.dataGridViewLength.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLength.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewLength.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewLength.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLength.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.dataGridViewTextBoxColumnLengthPair,
            this.dataGridViewTextBoxColumnLength,
            this.dataGridViewTextBoxColumnLengthLimit});
            resources.ApplyResources(this.dataGridViewLength, "dataGridViewLength");
            this.dataGridViewLength.Name = "dataGridViewLength";
            this.dataGridViewLength.ReadOnly = true;
            this.dataGridViewLength.RowHeadersVisible = false;
            this.dataGridViewLength.RowTemplate.Height = 28;
            this.dataGridViewLength.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageResistance
            // 
            this.tabPageResistance.BackColor = System.Drawing.Color.Transparent;
            this.tabPageResistance.Controls.Add(this.shadowPanel12);
            resources.ApplyResources(this.tabPageResistance, "tabPageResistance");
            this.tabPageResistance.Name = "tabPageResistance";
            this.tabPageResistance.UseVisualStyleBackColor = true;
            // 
            // shadowPanel12
            // 
            this.shadowPanel12.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel12.Controls.Add(this.tableLayoutPanelResistance);
            resources.ApplyResources(this.shadowPanel12, "shadowPanel12");
            this.shadowPanel12.Name = "shadowPanel12";
            this.shadowPanel12.PanelColor = System.Drawing.Color.Empty;
            // 
            // tableLayoutPanelResistance
            // 
            resources.ApplyResources(this.tableLayoutPanelResistance, "tableLayoutPanelResistance");
            this.tableLayoutPanelResistance.Controls.Add(this.grpBxDCRUP2P, 0, 2);
            this.tableLayoutPanelResistance.Controls.Add(this.grpBxDCRUIP, 0, 1);
            this.tableLayoutPanelResistance.Controls.Add(this.grpBxDCLoopResistance, 0, 0);
            this.tableLayoutPanelResistance.Name = "tableLayoutPanelResistance";
            // 
            // grpBxDCRUP2P
            // 
            this.grpBxDCRUP2P.Controls.Add(this.dataGridViewDCRUP2P);
            resources.ApplyResources(this.grpBxDCRUP2P, "grpBxDCRUP2P");
            this.grpBxDCRUP2P.Name = "grpBxDCRUP2P";
            this.grpBxDCRUP2P.TabStop = false;
            // 
            // dataGridViewDCRUP2P
            // 
            this.dataGridViewDCRUP2P.AllowUserToAddRows = false;
            this.dataGridViewDCRUP2P.AllowUserToDeleteRows = false;
            this.dataGridViewDCRUP2P.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDCRUP2P.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewDCRUP2P.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewDCRUP2P.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDCRUP2P.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn4,
            this.dataGridViewTextBoxDCRUPair,
            this.dataGridViewTextBoxDCRUValOhms,
            this.dataGridViewTextBoxDCRULimitOhms,
            this.dataGridViewTextBoxDCRUValPercen,
            this.dataGridViewTextBoxDCRULimitPercen});
            resources.ApplyResources(this.dataGridViewDCRUP2P, "dataGridViewDCRUP2P");
            this.dataGridViewDCRUP2P.Name = "dataGridViewDCRUP2P";
            this.dataGridViewDCRUP2P.ReadOnly = true;
            this.dataGridViewDCRUP2P.RowHeadersVisible = false;
            this.dataGridViewDCRUP2P.RowTemplate.Height = 28;
            this.dataGridViewDCRUP2P.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // grpBxDCRUIP
            // 
            this.grpBxDCRUIP.Controls.Add(this.dataGridViewDCRUInP);
            resources.ApplyResources(this.grpBxDCRUIP, "grpBxDCRUIP");
            this.grpBxDCRUIP.Name = "grpBxDCRUIP";
            this.grpBxDCRUIP.TabStop = false;
            // 
            // dataGridViewDCRUInP
            // 
            this.dataGridViewDCRUInP.AllowUserToAddRows = false;
            this.dataGridViewDCRUInP.AllowUserToDeleteRows = false;
            this.dataGridViewDCRUInP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDCRUInP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewDCRUInP.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewDCRUInP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDCRUInP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImagePair2,
            this.dataGridViewTextBoxDCRUIPPair,
            this.dataGridViewTextBoxDCRUIPValueOhms,
            this.dataGridViewTextBoxDCRUIPLimitOhms,
            this.dataGridViewTextBoxDCRUIPValuePercent,
            this.dataGridViewTextBoxDCRUIPLimitPercent});
            resources.ApplyResources(this.dataGridViewDCRUInP, "dataGridViewDCRUInP");
            this.dataGridViewDCRUInP.Name = "dataGridViewDCRUInP";
            this.dataGridViewDCRUInP.ReadOnly = true;
            this.dataGridViewDCRUInP.RowHeadersVisible = false;
            this.dataGridViewDCRUInP.RowTemplate.Height = 28;
            this.dataGridViewDCRUInP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // grpBxDCLoopResistance
            // 
            this.grpBxDCLoopResistance.Controls.Add(this.dataGridViewResistance);
            resources.ApplyResources(this.grpBxDCLoopResistance, "grpBxDCLoopResistance");
            this.grpBxDCLoopResistance.Name = "grpBxDCLoopResistance";
            this.grpBxDCLoopResistance.TabStop = false;
            // 
            // dataGridViewResistance
            // 
            this.dataGridViewResistance.AllowUserToAddRows = false;
            this.dataGridViewResistance.AllowUserToDeleteRows = false;
            this.dataGridViewResistance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewResistance.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewResistance.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewResistance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewResistance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn1,
            this.dataGridViewTextBoxColumnResistancePair,
            this.dataGridViewTextBoxColumnResistance,
            this.dataGridViewTextBoxColumnResistanceLimit});
            resources.ApplyResources(this.dataGridViewResistance, "dataGridViewResistance");
            this.dataGridViewResistance.Name = "dataGridViewResistance";
            this.dataGridViewResistance.ReadOnly = true;
            this.dataGridViewResistance.RowHeadersVisible = false;
            this.dataGridViewResistance.RowTemplate.Height = 28;
            this.dataGridViewResistance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageNEXTLocator
            // 
            this.tabPageNEXTLocator.Controls.Add(this.tableLayoutPanel41);
            resources.ApplyResources(this.tabPageNEXTLocator, "tabPageNEXTLocator");
            this.tabPageNEXTLocator.Name = "tabPageNEXTLocator";
            this.tabPageNEXTLocator.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel41
            // 
            resources.ApplyResources(this.tableLayoutPanel41, "tableLayoutPanel41");
            this.tableLayoutPanel41.Controls.Add(this.shadowPanel21, 0, 0);
            this.tableLayoutPanel41.Controls.Add(this.tableLayoutPanel42, 0, 1);
            this.tableLayoutPanel41.Name = "tableLayoutPanel41";
            // 
            // shadowPanel21
            // 
            this.shadowPanel21.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel21.Controls.Add(this.zedGraphControlNEXTLocator);
            resources.ApplyResources(this.shadowPanel21, "shadowPanel21");
            this.shadowPanel21.Name = "shadowPanel21";
            this.shadowPanel21.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlNEXTLocator
            // 
            resources.ApplyResources(this.zedGraphControlNEXTLocator, "zedGraphControlNEXTLocator");
            this.zedGraphControlNEXTLocator.IsAntiAlias = true;
            this.zedGraphControlNEXTLocator.IsShowPointValues = true;
            this.zedGraphControlNEXTLocator.Name = "zedGraphControlNEXTLocator";
            this.zedGraphControlNEXTLocator.ScrollGrace = 0;
            this.zedGraphControlNEXTLocator.ScrollMaxX = 0;
            this.zedGraphControlNEXTLocator.ScrollMaxY = 0;
            this.zedGraphControlNEXTLocator.ScrollMaxY2 = 0;
            this.zedGraphControlNEXTLocator.ScrollMinX = 0;
            this.zedGraphControlNEXTLocator.ScrollMinY = 0;
            this.zedGraphControlNEXTLocator.ScrollMinY2 = 0;
            // 
            // tableLayoutPanel42
            // 
            resources.ApplyResources(this.tableLayoutPanel42, "tableLayoutPanel42");
            this.tableLayoutPanel42.Controls.Add(this.grouperNEXTLocatorWorstCase, 0, 0);
            this.tableLayoutPanel42.Controls.Add(this.grouperNEXTLocatorSettings, 0, 0);
            this.tableLayoutPanel42.Name = "tableLayoutPanel42";
            // 
            // grouperNEXTLocatorWorstCase
            // 
            this.grouperNEXTLocatorWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperNEXTLocatorWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperNEXTLocatorWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperNEXTLocatorWorstCase.BorderColor = System.Drawing.Color.Black;
            this.grouperNEXTLocatorWorstCase.BorderThickness = 1F;
            this.grouperNEXTLocatorWorstCase.Controls.Add(this.dataGridViewNEXTLocator);
            this.grouperNEXTLocatorWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperNEXTLocatorWorstCase, "grouperNEXTLocatorWorstCase");
            this.grouperNEXTLocatorWorstCase.GroupImage = null;
            this.grouperNEXTLocatorWorstCase.GroupTitle = "Worst Case";
            this.grouperNEXTLocatorWorstCase.Name = "grouperNEXTLocatorWorstCase";
            this.grouperNEXTLocatorWorstCase.PaintGroupBox = false;
            this.grouperNEXTLocatorWorstCase.RoundCorners = 10;
            this.grouperNEXTLocatorWorstCase.ShadowColor = System.Drawing.Color.Gray;
            this.grouperNEXTLocatorWorstCase.ShadowControl = true;
            this.grouperNEXTLocatorWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewNEXTLocator
            // 
            this.dataGridViewNEXTLocator.AllowUserToAddRows = false;
            this.dataGridViewNEXTLocator.AllowUserToDeleteRows = false;
            this.dataGridViewNEXTLocator.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewNEXTLocator.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewNEXTLocator.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewNEXTLocator.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNEXTLocator.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnNEXTLocatorPairHide,
            this.dataGridViewTextBoxColumnNEXTLocatorPair,
            this.dataGridViewTextBoxColumnNEXTLocatorValue,
            this.dataGridViewTextBoxColumnNEXTLocatorLimit,
            this.dataGridViewTextBoxColumnNEXTLocatorMargin,
            this.dataGridViewTextBoxColumnNEXTLocatorFreq});
            resources.ApplyResources(this.dataGridViewNEXTLocator, "dataGridViewNEXTLocator");
            this.dataGridViewNEXTLocator.Name = "dataGridViewNEXTLocator";
            this.dataGridViewNEXTLocator.ReadOnly = true;
            this.dataGridViewNEXTLocator.RowHeadersVisible = false;
            this.dataGridViewNEXTLocator.RowTemplate.Height = 28;
            this.dataGridViewNEXTLocator.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorPairHide
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorPairHide, "dataGridViewTextBoxColumnNEXTLocatorPairHide");
            this.dataGridViewTextBoxColumnNEXTLocatorPairHide.Name = "dataGridViewTextBoxColumnNEXTLocatorPairHide";
            this.dataGridViewTextBoxColumnNEXTLocatorPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorPair
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorPair, "dataGridViewTextBoxColumnNEXTLocatorPair");
            this.dataGridViewTextBoxColumnNEXTLocatorPair.Name = "dataGridViewTextBoxColumnNEXTLocatorPair";
            this.dataGridViewTextBoxColumnNEXTLocatorPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorValue
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorValue, "dataGridViewTextBoxColumnNEXTLocatorValue");
            this.dataGridViewTextBoxColumnNEXTLocatorValue.Name = "dataGridViewTextBoxColumnNEXTLocatorValue";
            this.dataGridViewTextBoxColumnNEXTLocatorValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorLimit
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorLimit, "dataGridViewTextBoxColumnNEXTLocatorLimit");
            this.dataGridViewTextBoxColumnNEXTLocatorLimit.Name = "dataGridViewTextBoxColumnNEXTLocatorLimit";
            this.dataGridViewTextBoxColumnNEXTLocatorLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorMargin
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorMargin, "dataGridViewTextBoxColumnNEXTLocatorMargin");
            this.dataGridViewTextBoxColumnNEXTLocatorMargin.Name = "dataGridViewTextBoxColumnNEXTLocatorMargin";
            this.dataGridViewTextBoxColumnNEXTLocatorMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnNEXTLocatorFreq
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnNEXTLocatorFreq, "dataGridViewTextBoxColumnNEXTLocatorFreq");
            this.dataGridViewTextBoxColumnNEXTLocatorFreq.Name = "dataGridViewTextBoxColumnNEXTLocatorFreq";
            this.dataGridViewTextBoxColumnNEXTLocatorFreq.ReadOnly = true;
            // 
            // grouperNEXTLocatorSettings
            // 
            this.grouperNEXTLocatorSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperNEXTLocatorSettings.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperNEXTLocatorSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouperNEXTLocatorSettings.BorderColor = System.Drawing.Color.Black;
            this.grouperNEXTLocatorSettings.BorderThickness = 1F;
            this.grouperNEXTLocatorSettings.Controls.Add(this.groupBoxNEXTLocator);
            this.grouperNEXTLocatorSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperNEXTLocatorSettings, "grouperNEXTLocatorSettings");
            this.grouperNEXTLocatorSettings.GroupImage = null;
            this.grouperNEXTLocatorSettings.GroupTitle = "Settings";
            this.grouperNEXTLocatorSettings.Name = "grouperNEXTLocatorSettings";
            this.grouperNEXTLocatorSettings.PaintGroupBox = false;
            this.grouperNEXTLocatorSettings.RoundCorners = 10;
            this.grouperNEXTLocatorSettings.ShadowColor = System.Drawing.Color.Gray;
            this.grouperNEXTLocatorSettings.ShadowControl = true;
            this.grouperNEXTLocatorSettings.ShadowThickness = 3;
            // 
            // groupBoxNEXTLocator
            // 
            resources.ApplyResources(this.groupBoxNEXTLocator, "groupBoxNEXTLocator");
            this.groupBoxNEXTLocator.Controls.Add(this.checkBoxNEXTLocatorPair4578);
            this.groupBoxNEXTLocator.Controls.Add(this.checkBoxNEXTLocatorPair3678);
		}
	}
}
