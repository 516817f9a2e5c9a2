/*
 * Lays out the chart, grid and pair-checkbox tab pages, starting every pair checkbox checked.
 */
namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopperDetailPresentation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // checkBoxNEXTRemotePair1236
            // 
            resources.ApplyResources(checkBoxNEXTRemotePair1236, "checkBoxNEXTRemotePair1236");
            checkBoxNEXTRemotePair1236.Checked = true;
            checkBoxNEXTRemotePair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTRemotePair1236.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTRemotePair1236.Name = "checkBoxNEXTRemotePair1236";
            checkBoxNEXTRemotePair1236.UseVisualStyleBackColor = true;
            checkBoxNEXTRemotePair1236.CheckedChanged += new System.EventHandler(checkBoxNEXTRemotePair1236_CheckedChanged);
            // 
            // checkBoxNEXTRemotePairs
            // 
            resources.ApplyResources(checkBoxNEXTRemotePairs, "checkBoxNEXTRemotePairs");
            checkBoxNEXTRemotePairs.Checked = true;
            checkBoxNEXTRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTRemotePairs.Name = "checkBoxNEXTRemotePairs";
            checkBoxNEXTRemotePairs.UseVisualStyleBackColor = true;
            checkBoxNEXTRemotePairs.CheckedChanged += new System.EventHandler(checkBoxNEXTRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalNEXT
            // 
            resources.ApplyResources(groupBoxLocalNEXT, "groupBoxLocalNEXT");
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair4578);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair3678);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair3645);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair1278);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair1245);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPair1236);
            groupBoxLocalNEXT.Controls.Add(checkBoxNEXTLocalPairs);
            groupBoxLocalNEXT.Name = "groupBoxLocalNEXT";
            groupBoxLocalNEXT.TabStop = false;
            // 
            // checkBoxNEXTLocalPair4578
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair4578, "checkBoxNEXTLocalPair4578");
            checkBoxNEXTLocalPair4578.Checked = true;
            checkBoxNEXTLocalPair4578.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair4578.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair4578.Name = "checkBoxNEXTLocalPair4578";
            checkBoxNEXTLocalPair4578.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair4578.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair4578_CheckedChanged);
            // 
            // checkBoxNEXTLocalPair3678
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair3678, "checkBoxNEXTLocalPair3678");
            checkBoxNEXTLocalPair3678.Checked = true;
            checkBoxNEXTLocalPair3678.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair3678.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair3678.Name = "checkBoxNEXTLocalPair3678";
            checkBoxNEXTLocalPair3678.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair3678.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair3678_CheckedChanged);
            // 
            // checkBoxNEXTLocalPair3645
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair3645, "checkBoxNEXTLocalPair3645");
            checkBoxNEXTLocalPair3645.Checked = true;
            checkBoxNEXTLocalPair3645.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair3645.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair3645.Name = "checkBoxNEXTLocalPair3645";
            checkBoxNEXTLocalPair3645.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair3645.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair3645_CheckedChanged);
            // 
            // checkBoxNEXTLocalPair1278
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair1278, "checkBoxNEXTLocalPair1278");
            checkBoxNEXTLocalPair1278.Checked = true;
            checkBoxNEXTLocalPair1278.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair1278.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair1278.Name = "checkBoxNEXTLocalPair1278";
            checkBoxNEXTLocalPair1278.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair1278.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair1278_CheckedChanged);
            // 
            // checkBoxNEXTLocalPair1245
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair1245, "checkBoxNEXTLocalPair1245");
            checkBoxNEXTLocalPair1245.Checked = true;
            checkBoxNEXTLocalPair1245.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair1245.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair1245.Name = "checkBoxNEXTLocalPair1245";
            checkBoxNEXTLocalPair1245.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair1245.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair1245_CheckedChanged);
            // 
            // checkBoxNEXTLocalPair1236
            // 
            resources.ApplyResources(checkBoxNEXTLocalPair1236, "checkBoxNEXTLocalPair1236");
            checkBoxNEXTLocalPair1236.Checked = true;
            checkBoxNEXTLocalPair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPair1236.ForeColor = System.Drawing.Color.Black;
            checkBoxNEXTLocalPair1236.Name = "checkBoxNEXTLocalPair1236";
            checkBoxNEXTLocalPair1236.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPair1236.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPair1236_CheckedChanged);
            // 
            // checkBoxNEXTLocalPairs
            // 
            resources.ApplyResources(checkBoxNEXTLocalPairs, "checkBoxNEXTLocalPairs");
            checkBoxNEXTLocalPairs.Checked = true;
            checkBoxNEXTLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNEXTLocalPairs.Name = "checkBoxNEXTLocalPairs";
            checkBoxNEXTLocalPairs.UseVisualStyleBackColor = true;
            checkBoxNEXTLocalPairs.CheckedChanged += new System.EventHandler(checkBoxNEXTLocalPairs_CheckedChanged);
            // 
            // tabPagePSNEXT
            // 
            tabPagePSNEXT.BackColor = System.Drawing.Color.Transparent;
            tabPagePSNEXT.Controls.Add(tableLayoutPanel5);
            resources.ApplyResources(tabPagePSNEXT, "tabPagePSNEXT");
            tabPagePSNEXT.Name = "tabPagePSNEXT";
            tabPagePSNEXT.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(tableLayoutPanel5, "tableLayoutPanel5");
            tableLayoutPanel5.Controls.Add(shadowPanel3, 0, 0);
            tableLayoutPanel5.Controls.Add(tableLayoutPanel6, 0, 1);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // shadowPanel3
            // 
            shadowPanel3.BorderColor = System.Drawing.Color.Empty;
            shadowPanel3.Controls.Add(zedGraphControlPSNEXT);
            resources.ApplyResources(shadowPanel3, "shadowPanel3");
            shadowPanel3.Name = "shadowPanel3";
            shadowPanel3.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlPSNEXT
            // 
            resources.ApplyResources(zedGraphControlPSNEXT, "zedGraphControlPSNEXT");
            zedGraphControlPSNEXT.IsAntiAlias = true;
            zedGraphControlPSNEXT.IsShowPointValues = true;
            zedGraphControlPSNEXT.Name = "zedGraphControlPSNEXT";
            zedGraphControlPSNEXT.ScrollGrace = 0D;
            zedGraphControlPSNEXT.ScrollMaxX = 0D;
            zedGraphControlPSNEXT.ScrollMaxY = 0D;
            zedGraphControlPSNEXT.ScrollMaxY2 = 0D;
            zedGraphControlPSNEXT.ScrollMinX = 0D;
            zedGraphControlPSNEXT.ScrollMinY = 0D;
            zedGraphControlPSNEXT.ScrollMinY2 = 0D;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(tableLayoutPanel6, "tableLayoutPanel6");
            tableLayoutPanel6.Controls.Add(grouperPSNEXTWorstCase, 0, 0);
            tableLayoutPanel6.Controls.Add(grouperPSNEXTSettings, 0, 0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // grouperPSNEXTWorstCase
            // 
            grouperPSNEXTWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperPSNEXTWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            grouperPSNEXTWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperPSNEXTWorstCase.BorderColor = System.Drawing.Color.Black;
            grouperPSNEXTWorstCase.BorderThickness = 1F;
            grouperPSNEXTWorstCase.Controls.Add(dataGridViewPSNEXT);
            grouperPSNEXTWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperPSNEXTWorstCase, "grouperPSNEXTWorstCase");
            grouperPSNEXTWorstCase.GroupImage = null;
            grouperPSNEXTWorstCase.GroupTitle = "Worst Case";
            grouperPSNEXTWorstCase.Name = "grouperPSNEXTWorstCase";
            grouperPSNEXTWorstCase.PaintGroupBox = false;
            grouperPSNEXTWorstCase.RoundCorners = 10;
            grouperPSNEXTWorstCase.ShadowColor = System.Drawing.Color.Gray;
            grouperPSNEXTWorstCase.ShadowControl = true;
            grouperPSNEXTWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewPSNEXT
            // 
            dataGridViewPSNEXT.AllowUserToAddRows = false;
            dataGridViewPSNEXT.AllowUserToDeleteRows = false;
            dataGridViewPSNEXT.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPSNEXT.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewPSNEXT.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewPSNEXT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewPSNEXT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumnPSNEXTPairHide,
            dataGridViewTextBoxColumnPSNEXTPair,
            dataGridViewTextBoxColumnPSNEXTValue,
            dataGridViewTextBoxColumnPSNEXTLimit,
            dataGridViewTextBoxColumnPSNEXTMargin,
            dataGridViewTextBoxColumnPSNEXTFreq});
            resources.ApplyResources(dataGridViewPSNEXT, "dataGridViewPSNEXT");
            dataGridViewPSNEXT.Name = "dataGridViewPSNEXT";
            dataGridViewPSNEXT.ReadOnly = true;
            dataGridViewPSNEXT.RowHeadersVisible = false;
            dataGridViewPSNEXT.RowTemplate.Height = 28;
            dataGridViewPSNEXT.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnPSNEXTPairHide
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTPairHide, "dataGridViewTextBoxColumnPSNEXTPairHide");
            dataGridViewTextBoxColumnPSNEXTPairHide.Name = "dataGridViewTextBoxColumnPSNEXTPairHide";
            dataGridViewTextBoxColumnPSNEXTPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSNEXTPair
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTPair, "dataGridViewTextBoxColumnPSNEXTPair");
            dataGridViewTextBoxColumnPSNEXTPair.Name = "dataGridViewTextBoxColumnPSNEXTPair";
            dataGridViewTextBoxColumnPSNEXTPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSNEXTValue
            // 
            dataGridViewCellStyle2.Format = "N1";
            dataGridViewTextBoxColumnPSNEXTValue.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTValue, "dataGridViewTextBoxColumnPSNEXTValue");
            dataGridViewTextBoxColumnPSNEXTValue.Name = "dataGridViewTextBoxColumnPSNEXTValue";
            dataGridViewTextBoxColumnPSNEXTValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSNEXTLimit
            // 
            dataGridViewCellStyle3.Format = "N1";
            dataGridViewTextBoxColumnPSNEXTLimit.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTLimit, "dataGridViewTextBoxColumnPSNEXTLimit");
            dataGridViewTextBoxColumnPSNEXTLimit.Name = "dataGridViewTextBoxColumnPSNEXTLimit";
            dataGridViewTextBoxColumnPSNEXTLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSNEXTMargin
            // 
            dataGridViewCellStyle4.Format = "N1";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewTextBoxColumnPSNEXTMargin.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTMargin, "dataGridViewTextBoxColumnPSNEXTMargin");
            dataGridViewTextBoxColumnPSNEXTMargin.Name = "dataGridViewTextBoxColumnPSNEXTMargin";
            dataGridViewTextBoxColumnPSNEXTMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSNEXTFreq
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewTextBoxColumnPSNEXTFreq.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(dataGridViewTextBoxColumnPSNEXTFreq, "dataGridViewTextBoxColumnPSNEXTFreq");
            dataGridViewTextBoxColumnPSNEXTFreq.Name = "dataGridViewTextBoxColumnPSNEXTFreq";
            dataGridViewTextBoxColumnPSNEXTFreq.ReadOnly = true;
            // 
            // grouperPSNEXTSettings
            // 
            grouperPSNEXTSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperPSNEXTSettings.BackgroundGradientColor = System.Drawing.Color.White;
            grouperPSNEXTSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperPSNEXTSettings.BorderColor = System.Drawing.Color.Black;
            grouperPSNEXTSettings.BorderThickness = 1F;
            grouperPSNEXTSettings.Controls.Add(groupBoxRemotePSNEXT);
            grouperPSNEXTSettings.Controls.Add(groupBoxLocalPSNEXT);
            grouperPSNEXTSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperPSNEXTSettings, "grouperPSNEXTSettings");
            grouperPSNEXTSettings.GroupImage = null;
            grouperPSNEXTSettings.GroupTitle = "Settings";
            grouperPSNEXTSettings.Name = "grouperPSNEXTSettings";
            grouperPSNEXTSettings.PaintGroupBox = false;
            grouperPSNEXTSettings.RoundCorners = 10;
            grouperPSNEXTSettings.ShadowColor = System.Drawing.Color.Gray;
            grouperPSNEXTSettings.ShadowControl = true;
            grouperPSNEXTSettings.ShadowThickness = 3;
            // 
            // groupBoxRemotePSNEXT
            // 
            resources.ApplyResources(groupBoxRemotePSNEXT, "groupBoxRemotePSNEXT");
            groupBoxRemotePSNEXT.Controls.Add(checkBoxPSNEXTRemotePair78);
            groupBoxRemotePSNEXT.Controls.Add(checkBoxPSNEXTRemotePair45);
            groupBoxRemotePSNEXT.Controls.Add(checkBoxPSNEXTRemotePair36);
            groupBoxRemotePSNEXT.Controls.Add(checkBoxPSNEXTRemotePair12);
            groupBoxRemotePSNEXT.Controls.Add(checkBoxPSNEXTRemotePairs);
            groupBoxRemotePSNEXT.Name = "groupBoxRemotePSNEXT";
            groupBoxRemotePSNEXT.TabStop = false;
            // 
            // checkBoxPSNEXTRemotePair78
            // 
            resources.ApplyResources(checkBoxPSNEXTRemotePair78, "checkBoxPSNEXTRemotePair78");
            checkBoxPSNEXTRemotePair78.Checked = true;
            checkBoxPSNEXTRemotePair78.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTRemotePair78.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTRemotePair78.Name = "checkBoxPSNEXTRemotePair78";
            checkBoxPSNEXTRemotePair78.UseVisualStyleBackColor = true;
            checkBoxPSNEXTRemotePair78.CheckedChanged += new System.EventHandler(checkBoxPSNEXTRemotePair78_CheckedChanged);
            // 
            // checkBoxPSNEXTRemotePair45
            // 
            resources.ApplyResources(checkBoxPSNEXTRemotePair45, "checkBoxPSNEXTRemotePair45");
            checkBoxPSNEXTRemotePair45.Checked = true;
            checkBoxPSNEXTRemotePair45.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTRemotePair45.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTRemotePair45.Name = "checkBoxPSNEXTRemotePair45";
            checkBoxPSNEXTRemotePair45.UseVisualStyleBackColor = true;
            checkBoxPSNEXTRemotePair45.CheckedChanged += new System.EventHandler(checkBoxPSNEXTRemotePair45_CheckedChanged);
            // 
            // checkBoxPSNEXTRemotePair36
            // 
            resources.ApplyResources(checkBoxPSNEXTRemotePair36, "checkBoxPSNEXTRemotePair36");
            checkBoxPSNEXTRemotePair36.Checked = true;
            checkBoxPSNEXTRemotePair36.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTRemotePair36.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTRemotePair36.Name = "checkBoxPSNEXTRemotePair36";
            checkBoxPSNEXTRemotePair36.UseVisualStyleBackColor = true;
            checkBoxPSNEXTRemotePair36.CheckedChanged += new System.EventHandler(checkBoxPSNEXTRemotePair36_CheckedChanged);
            // 
            // checkBoxPSNEXTRemotePair12
            // 
            resources.ApplyResources(checkBoxPSNEXTRemotePair12, "checkBoxPSNEXTRemotePair12");
            checkBoxPSNEXTRemotePair12.Checked = true;
            checkBoxPSNEXTRemotePair12.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTRemotePair12.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTRemotePair12.Name = "checkBoxPSNEXTRemotePair12";
            checkBoxPSNEXTRemotePair12.UseVisualStyleBackColor = true;
            checkBoxPSNEXTRemotePair12.CheckedChanged += new System.EventHandler(checkBoxPSNEXTRemotePair12_CheckedChanged);
            // 
            // checkBoxPSNEXTRemotePairs
            // 
            resources.ApplyResources(checkBoxPSNEXTRemotePairs, "checkBoxPSNEXTRemotePairs");
            checkBoxPSNEXTRemotePairs.Checked = true;
            checkBoxPSNEXTRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTRemotePairs.Name = "checkBoxPSNEXTRemotePairs";
            checkBoxPSNEXTRemotePairs.UseVisualStyleBackColor = true;
            checkBoxPSNEXTRemotePairs.CheckedChanged += new System.EventHandler(checkBoxPSNEXTRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalPSNEXT
            // 
            resources.ApplyResources(groupBoxLocalPSNEXT, "groupBoxLocalPSNEXT");
            groupBoxLocalPSNEXT.Controls.Add(checkBoxPSNEXTLocalPair78);
            groupBoxLocalPSNEXT.Controls.Add(checkBoxPSNEXTLocalPair45);
            groupBoxLocalPSNEXT.Controls.Add(checkBoxPSNEXTLocalPair36);
            groupBoxLocalPSNEXT.Controls.Add(checkBoxPSNEXTLocalPair12);
            groupBoxLocalPSNEXT.Controls.Add(checkBoxPSNEXTLocalPairs);
            groupBoxLocalPSNEXT.Name = "groupBoxLocalPSNEXT";
            groupBoxLocalPSNEXT.TabStop = false;
            // 
            // checkBoxPSNEXTLocalPair78
            // 
            resources.ApplyResources(checkBoxPSNEXTLocalPair78, "checkBoxPSNEXTLocalPair78");
            checkBoxPSNEXTLocalPair78.Checked = true;
            checkBoxPSNEXTLocalPair78.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTLocalPair78.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTLocalPair78.Name = "checkBoxPSNEXTLocalPair78";
            checkBoxPSNEXTLocalPair78.UseVisualStyleBackColor = true;
            checkBoxPSNEXTLocalPair78.CheckedChanged += new System.EventHandler(checkBoxPSNEXTLocalPair78_CheckedChanged);
            // 
            // checkBoxPSNEXTLocalPair45
            // 
            resources.ApplyResources(checkBoxPSNEXTLocalPair45, "checkBoxPSNEXTLocalPair45");
            checkBoxPSNEXTLocalPair45.Checked = true;
            checkBoxPSNEXTLocalPair45.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTLocalPair45.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTLocalPair45.Name = "checkBoxPSNEXTLocalPair45";
            checkBoxPSNEXTLocalPair45.UseVisualStyleBackColor = true;
            checkBoxPSNEXTLocalPair45.CheckedChanged += new System.EventHandler(checkBoxPSNEXTLocalPair45_CheckedChanged);
            // 
            // checkBoxPSNEXTLocalPair36
            // 
            resources.ApplyResources(checkBoxPSNEXTLocalPair36, "checkBoxPSNEXTLocalPair36");
            checkBoxPSNEXTLocalPair36.Checked = true;
            checkBoxPSNEXTLocalPair36.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTLocalPair36.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTLocalPair36.Name = "checkBoxPSNEXTLocalPair36";
            checkBoxPSNEXTLocalPair36.UseVisualStyleBackColor = true;
            checkBoxPSNEXTLocalPair36.CheckedChanged += new System.EventHandler(checkBoxPSNEXTLocalPair36_CheckedChanged);
            // 
            // checkBoxPSNEXTLocalPair12
            // 
            resources.ApplyResources(checkBoxPSNEXTLocalPair12, "checkBoxPSNEXTLocalPair12");
            checkBoxPSNEXTLocalPair12.Checked = true;
            checkBoxPSNEXTLocalPair12.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTLocalPair12.ForeColor = System.Drawing.Color.Black;
            checkBoxPSNEXTLocalPair12.Name = "checkBoxPSNEXTLocalPair12";
            checkBoxPSNEXTLocalPair12.UseVisualStyleBackColor = true;
            checkBoxPSNEXTLocalPair12.CheckedChanged += new System.EventHandler(checkBoxPSNEXTLocalPair12_CheckedChanged);
            // 
            // checkBoxPSNEXTLocalPairs
            // 
            resources.ApplyResources(checkBoxPSNEXTLocalPairs, "checkBoxPSNEXTLocalPairs");
            checkBoxPSNEXTLocalPairs.Checked = true;
            checkBoxPSNEXTLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSNEXTLocalPairs.Name = "checkBoxPSNEXTLocalPairs";
            checkBoxPSNEXTLocalPairs.UseVisualStyleBackColor = true;
            checkBoxPSNEXTLocalPairs.CheckedChanged += new System.EventHandler(checkBoxPSNEXTLocalPairs_CheckedChanged);
            // 
            // tabPageACRF
            // 
            tabPageACRF.BackColor = System.Drawing.Color.Transparent;
            tabPageACRF.Controls.Add(tableLayoutPanel7);
            resources.ApplyResources(tabPageACRF, "tabPageACRF");
            tabPageACRF.Name = "tabPageACRF";
            tabPageACRF.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(tableLayoutPanel7, "tableLayoutPanel7");
            tableLayoutPanel7.Controls.Add(shadowPanel4, 0, 0);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel8, 0, 1);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // shadowPanel4
            // 
            shadowPanel4.BorderColor = System.Drawing.Color.Empty;
            shadowPanel4.Controls.Add(zedGraphControlACRF);
            resources.ApplyResources(shadowPanel4, "shadowPanel4");
            shadowPanel4.Name = "shadowPanel4";
            shadowPanel4.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlACRF
            // 
            resources.ApplyResources(zedGraphControlACRF, "zedGraphControlACRF");
            zedGraphControlACRF.IsAntiAlias = true;
            zedGraphControlACRF.IsShowPointValues = true;
            zedGraphControlACRF.Name = "zedGraphControlACRF";
            zedGraphControlACRF.ScrollGrace = 0D;
            zedGraphControlACRF.ScrollMaxX = 0D;
            zedGraphControlACRF.ScrollMaxY = 0D;
            zedGraphControlACRF.ScrollMaxY2 = 0D;
            zedGraphControlACRF.ScrollMinX = 0D;
            zedGraphControlACRF.ScrollMinY = 0D;
            zedGraphControlACRF.ScrollMinY2 = 0D;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(tableLayoutPanel8, "tableLayoutPanel8");
            tableLayoutPanel8.Controls.Add(grouperACRFWorstCase, 0, 0);
            tableLayoutPanel8.Controls.Add(grouperACRFSettings, 0, 0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // grouperACRFWorstCase
            // 
            grouperACRFWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperACRFWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            grouperACRFWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperACRFWorstCase.BorderColor = System.Drawing.Color.Black;
            grouperACRFWorstCase.BorderThickness = 1F;
            grouperACRFWorstCase.Controls.Add(dataGridViewACRF);
            grouperACRFWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperACRFWorstCase, "grouperACRFWorstCase");
            grouperACRFWorstCase.GroupImage = null;
            grouperACRFWorstCase.GroupTitle = "Worst Case";
            grouperACRFWorstCase.Name = "grouperACRFWorstCase";
            grouperACRFWorstCase.PaintGroupBox = false;
            grouperACRFWorstCase.RoundCorners = 10;
            grouperACRFWorstCase.ShadowColor = System.Drawing.Color.Gray;
            grouperACRFWorstCase.ShadowControl = true;
            grouperACRFWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewACRF
            // 
            dataGridViewACRF.AllowUserToAddRows = false;
            dataGridViewACRF.AllowUserToDeleteRows = false;
            dataGridViewACRF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewACRF.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewACRF.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewACRF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewACRF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumnACRFPairHide,
            dataGridViewTextBoxColumnACRFPair,
            dataGridViewTextBoxColumnACRFValue,
            dataGridViewTextBoxColumnACRFLimit,
            dataGridViewTextBoxColumnACRFMargin,
            dataGridViewTextBoxColumnACRFFreq});
            resources.ApplyResources(dataGridViewACRF, "dataGridViewACRF");
            dataGridViewACRF.Name = "dataGridViewACRF";
            dataGridViewACRF.ReadOnly = true;
            dataGridViewACRF.RowHeadersVisible = false;
            dataGridViewACRF.RowTemplate.Height = 28;
            dataGridViewACRF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnACRFPairHide
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnACRFPairHide, "dataGridViewTextBoxColumnACRFPairHide");
            dataGridViewTextBoxColumnACRFPairHide.Name = "dataGridViewTextBoxColumnACRFPairHide";
            dataGridViewTextBoxColumnACRFPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRFPair
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnACRFPair, "dataGridViewTextBoxColumnACRFPair");
            dataGridViewTextBoxColumnACRFPair.Name = "dataGridViewTextBoxColumnACRFPair";
            dataGridViewTextBoxColumnACRFPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRFValue
            // 
            dataGridViewCellStyle7.Format = "N1";
            dataGridViewTextBoxColumnACRFValue.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(dataGridViewTextBoxColumnACRFValue, "dataGridViewTextBoxColumnACRFValue");
            dataGridViewTextBoxColumnACRFValue.Name = "dataGridViewTextBoxColumnACRFValue";
            dataGridViewTextBoxColumnACRFValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRFLimit
            // 
            dataGridViewCellStyle8.Format = "N1";
            dataGridViewTextBoxColumnACRFLimit.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(dataGridViewTextBoxColumnACRFLimit, "dataGridViewTextBoxColumnACRFLimit");
            dataGridViewTextBoxColumnACRFLimit.Name = "dataGridViewTextBoxColumnACRFLimit";
            dataGridViewTextBoxColumnACRFLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRFMargin
            // 
            dataGridViewCellStyle9.Format = "N1";
            dataGridViewTextBoxColumnACRFMargin.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(dataGridViewTextBoxColumnACRFMargin, "dataGridViewTextBoxColumnACRFMargin");
            dataGridViewTextBoxColumnACRFMargin.Name = "dataGridViewTextBoxColumnACRFMargin";
            dataGridViewTextBoxColumnACRFMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnACRFFreq
            // 
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewTextBoxColumnACRFFreq.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(dataGridViewTextBoxColumnACRFFreq, "dataGridViewTextBoxColumnACRFFreq");
            dataGridViewTextBoxColumnACRFFreq.Name = "dataGridViewTextBoxColumnACRFFreq";
            dataGridViewTextBoxColumnACRFFreq.ReadOnly = true;
            // 
            // grouperACRFSettings
            // 
            grouperACRFSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperACRFSettings.BackgroundGradientColor = System.Drawing.Color.White;
            grouperACRFSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperACRFSettings.BorderColor = System.Drawing.Color.Black;
            grouperACRFSettings.BorderThickness = 1F;
            grouperACRFSettings.Controls.Add(groupBoxRemoteACRF);
            grouperACRFSettings.Controls.Add(groupBoxLocalACRF);
            grouperACRFSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperACRFSettings, "grouperACRFSettings");
            grouperACRFSettings.GroupImage = null;
            grouperACRFSettings.GroupTitle = "Settings";
            grouperACRFSettings.Name = "grouperACRFSettings";
            grouperACRFSettings.PaintGroupBox = false;
            grouperACRFSettings.RoundCorners = 10;
            grouperACRFSettings.ShadowColor = System.Drawing.Color.Gray;
            grouperACRFSettings.ShadowControl = true;
            grouperACRFSettings.ShadowThickness = 3;
            // 
            // groupBoxRemoteACRF
            // 
            resources.ApplyResources(groupBoxRemoteACRF, "groupBoxRemoteACRF");
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair4578);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair3678);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair3645);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair1245);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair1236);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair7812);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair7845);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair7836);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair4536);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair4512);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair3612);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePair1278);
            groupBoxRemoteACRF.Controls.Add(checkBoxACRFRemotePairs);
            groupBoxRemoteACRF.Name = "groupBoxRemoteACRF";
            groupBoxRemoteACRF.TabStop = false;
            // 
            // checkBoxACRFRemotePair4578
            // 
            resources.ApplyResources(checkBoxACRFRemotePair4578, "checkBoxACRFRemotePair4578");
            checkBoxACRFRemotePair4578.Checked = true;
            checkBoxACRFRemotePair4578.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair4578.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair4578.Name = "checkBoxACRFRemotePair4578";
            checkBoxACRFRemotePair4578.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair4578.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair4578_CheckedChanged);
            // 
            // checkBoxACRFRemotePair3678
            // 
            resources.ApplyResources(checkBoxACRFRemotePair3678, "checkBoxACRFRemotePair3678");
            checkBoxACRFRemotePair3678.Checked = true;
            checkBoxACRFRemotePair3678.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair3678.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair3678.Name = "checkBoxACRFRemotePair3678";
            checkBoxACRFRemotePair3678.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair3678.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair3678_CheckedChanged);
            // 
            // checkBoxACRFRemotePair3645
            // 
            resources.ApplyResources(checkBoxACRFRemotePair3645, "checkBoxACRFRemotePair3645");
            checkBoxACRFRemotePair3645.Checked = true;
            checkBoxACRFRemotePair3645.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair3645.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair3645.Name = "checkBoxACRFRemotePair3645";
            checkBoxACRFRemotePair3645.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair3645.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair3645_CheckedChanged);
            // 
            // checkBoxACRFRemotePair1245
            // 
            resources.ApplyResources(checkBoxACRFRemotePair1245, "checkBoxACRFRemotePair1245");
            checkBoxACRFRemotePair1245.Checked = true;
            checkBoxACRFRemotePair1245.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair1245.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair1245.Name = "checkBoxACRFRemotePair1245";
            checkBoxACRFRemotePair1245.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair1245.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair1245_CheckedChanged);
            // 
            // checkBoxACRFRemotePair1236
            // 
            resources.ApplyResources(checkBoxACRFRemotePair1236, "checkBoxACRFRemotePair1236");
            checkBoxACRFRemotePair1236.Checked = true;
            checkBoxACRFRemotePair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair1236.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair1236.Name = "checkBoxACRFRemotePair1236";
            checkBoxACRFRemotePair1236.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair1236.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair1236_CheckedChanged);
            // 
            // checkBoxACRFRemotePair7812
            // 
            resources.ApplyResources(checkBoxACRFRemotePair7812, "checkBoxACRFRemotePair7812");
            checkBoxACRFRemotePair7812.Checked = true;
            checkBoxACRFRemotePair7812.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair7812.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair7812.Name = "checkBoxACRFRemotePair7812";
            checkBoxACRFRemotePair7812.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair7812.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair7812_CheckedChanged);
            // 
            // checkBoxACRFRemotePair7845
            // 
            resources.ApplyResources(checkBoxACRFRemotePair7845, "checkBoxACRFRemotePair7845");
            checkBoxACRFRemotePair7845.Checked = true;
            checkBoxACRFRemotePair7845.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair7845.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair7845.Name = "checkBoxACRFRemotePair7845";
            checkBoxACRFRemotePair7845.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair7845.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair7845_CheckedChanged);
            // 
            // checkBoxACRFRemotePair7836
            // 
            resources.ApplyResources(checkBoxACRFRemotePair7836, "checkBoxACRFRemotePair7836");
            checkBoxACRFRemotePair7836.Checked = true;
            checkBoxACRFRemotePair7836.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair7836.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair7836.Name = "checkBoxACRFRemotePair7836";
            checkBoxACRFRemotePair7836.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair7836.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair7836_CheckedChanged);
            // 
            // checkBoxACRFRemotePair4536
            // 
            resources.ApplyResources(checkBoxACRFRemotePair4536, "checkBoxACRFRemotePair4536");
            checkBoxACRFRemotePair4536.Checked = true;
            checkBoxACRFRemotePair4536.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair4536.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair4536.Name = "checkBoxACRFRemotePair4536";
            checkBoxACRFRemotePair4536.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair4536.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair4536_CheckedChanged);
            // 
            // checkBoxACRFRemotePair4512
            // 
            resources.ApplyResources(checkBoxACRFRemotePair4512, "checkBoxACRFRemotePair4512");
            checkBoxACRFRemotePair4512.Checked = true;
            checkBoxACRFRemotePair4512.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair4512.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair4512.Name = "checkBoxACRFRemotePair4512";
            checkBoxACRFRemotePair4512.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair4512.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair4512_CheckedChanged);
            // 
            // checkBoxACRFRemotePair3612
            // 
            resources.ApplyResources(checkBoxACRFRemotePair3612, "checkBoxACRFRemotePair3612");
            checkBoxACRFRemotePair3612.Checked = true;
            checkBoxACRFRemotePair3612.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair3612.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair3612.Name = "checkBoxACRFRemotePair3612";
            checkBoxACRFRemotePair3612.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair3612.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair3612_CheckedChanged);
            // 
            // checkBoxACRFRemotePair1278
            // 
            resources.ApplyResources(checkBoxACRFRemotePair1278, "checkBoxACRFRemotePair1278");
            checkBoxACRFRemotePair1278.Checked = true;
            checkBoxACRFRemotePair1278.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePair1278.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFRemotePair1278.Name = "checkBoxACRFRemotePair1278";
            checkBoxACRFRemotePair1278.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePair1278.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePair1278_CheckedChanged);
            // 
            // checkBoxACRFRemotePairs
            // 
            resources.ApplyResources(checkBoxACRFRemotePairs, "checkBoxACRFRemotePairs");
            checkBoxACRFRemotePairs.Checked = true;
            checkBoxACRFRemotePairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFRemotePairs.Name = "checkBoxACRFRemotePairs";
            checkBoxACRFRemotePairs.UseVisualStyleBackColor = true;
            checkBoxACRFRemotePairs.CheckedChanged += new System.EventHandler(checkBoxACRFRemotePairs_CheckedChanged);
            // 
            // groupBoxLocalACRF
            // 
            resources.ApplyResources(groupBoxLocalACRF, "groupBoxLocalACRF");
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair4578);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair3678);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair3645);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair1245);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair1236);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair7812);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair7845);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair7836);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair4536);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair4512);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair3612);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPair1278);
            groupBoxLocalACRF.Controls.Add(checkBoxACRFLocalPairs);
            groupBoxLocalACRF.Name = "groupBoxLocalACRF";
            groupBoxLocalACRF.TabStop = false;
            // 
            // checkBoxACRFLocalPair4578
            // 
            resources.ApplyResources(checkBoxACRFLocalPair4578, "checkBoxACRFLocalPair4578");
            checkBoxACRFLocalPair4578.Checked = true;
            checkBoxACRFLocalPair4578.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair4578.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair4578.Name = "checkBoxACRFLocalPair4578";
            checkBoxACRFLocalPair4578.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair4578.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair4578_CheckedChanged);
            // 
            // checkBoxACRFLocalPair3678
            // 
            resources.ApplyResources(checkBoxACRFLocalPair3678, "checkBoxACRFLocalPair3678");
            checkBoxACRFLocalPair3678.Checked = true;
            checkBoxACRFLocalPair3678.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair3678.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair3678.Name = "checkBoxACRFLocalPair3678";
            checkBoxACRFLocalPair3678.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair3678.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair3678_CheckedChanged);
            // 
            // checkBoxACRFLocalPair3645
            // 
            resources.ApplyResources(checkBoxACRFLocalPair3645, "checkBoxACRFLocalPair3645");
            checkBoxACRFLocalPair3645.Checked = true;
            checkBoxACRFLocalPair3645.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair3645.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair3645.Name = "checkBoxACRFLocalPair3645";
            checkBoxACRFLocalPair3645.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair3645.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair3645_CheckedChanged);
            // 
            // checkBoxACRFLocalPair1245
            // 
            resources.ApplyResources(checkBoxACRFLocalPair1245, "checkBoxACRFLocalPair1245");
            checkBoxACRFLocalPair1245.Checked = true;
            checkBoxACRFLocalPair1245.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair1245.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair1245.Name = "checkBoxACRFLocalPair1245";
            checkBoxACRFLocalPair1245.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair1245.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair1245_CheckedChanged);
            // 
            // checkBoxACRFLocalPair1236
            // 
            resources.ApplyResources(checkBoxACRFLocalPair1236, "checkBoxACRFLocalPair1236");
            checkBoxACRFLocalPair1236.Checked = true;
            checkBoxACRFLocalPair1236.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair1236.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair1236.Name = "checkBoxACRFLocalPair1236";
            checkBoxACRFLocalPair1236.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair1236.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair1236_CheckedChanged);
            // 
            // checkBoxACRFLocalPair7812
            // 
            resources.ApplyResources(checkBoxACRFLocalPair7812, "checkBoxACRFLocalPair7812");
            checkBoxACRFLocalPair7812.Checked = true;
            checkBoxACRFLocalPair7812.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair7812.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair7812.Name = "checkBoxACRFLocalPair7812";
            checkBoxACRFLocalPair7812.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair7812.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair7812_CheckedChanged);
            // 
            // checkBoxACRFLocalPair7845
            // 
            resources.ApplyResources(checkBoxACRFLocalPair7845, "checkBoxACRFLocalPair7845");
            checkBoxACRFLocalPair7845.Checked = true;
            checkBoxACRFLocalPair7845.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair7845.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair7845.Name = "checkBoxACRFLocalPair7845";
            checkBoxACRFLocalPair7845.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair7845.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair7845_CheckedChanged);
            // 
            // checkBoxACRFLocalPair7836
            // 
            resources.ApplyResources(checkBoxACRFLocalPair7836, "checkBoxACRFLocalPair7836");
            checkBoxACRFLocalPair7836.Checked = true;
            checkBoxACRFLocalPair7836.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair7836.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair7836.Name = "checkBoxACRFLocalPair7836";
            checkBoxACRFLocalPair7836.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair7836.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair7836_CheckedChanged);
            // 
            // checkBoxACRFLocalPair4536
            // 
            resources.ApplyResources(checkBoxACRFLocalPair4536, "checkBoxACRFLocalPair4536");
            checkBoxACRFLocalPair4536.Checked = true;
            checkBoxACRFLocalPair4536.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair4536.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair4536.Name = "checkBoxACRFLocalPair4536";
            checkBoxACRFLocalPair4536.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair4536.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair4536_CheckedChanged);
            // 
            // checkBoxACRFLocalPair4512
            // 
            resources.ApplyResources(checkBoxACRFLocalPair4512, "checkBoxACRFLocalPair4512");
            checkBoxACRFLocalPair4512.Checked = true;
            checkBoxACRFLocalPair4512.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair4512.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair4512.Name = "checkBoxACRFLocalPair4512";
            checkBoxACRFLocalPair4512.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair4512.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair4512_CheckedChanged);
            // 
            // checkBoxACRFLocalPair3612
            // 
            resources.ApplyResources(checkBoxACRFLocalPair3612, "checkBoxACRFLocalPair3612");
            checkBoxACRFLocalPair3612.Checked = true;
            checkBoxACRFLocalPair3612.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair3612.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair3612.Name = "checkBoxACRFLocalPair3612";
            checkBoxACRFLocalPair3612.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair3612.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair3612_CheckedChanged);
            // 
            // checkBoxACRFLocalPair1278
            // 
            resources.ApplyResources(checkBoxACRFLocalPair1278, "checkBoxACRFLocalPair1278");
            checkBoxACRFLocalPair1278.Checked = true;
            checkBoxACRFLocalPair1278.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPair1278.ForeColor = System.Drawing.Color.Black;
            checkBoxACRFLocalPair1278.Name = "checkBoxACRFLocalPair1278";
            checkBoxACRFLocalPair1278.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPair1278.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPair1278_CheckedChanged);
            // 
            // checkBoxACRFLocalPairs
            // 
            resources.ApplyResources(checkBoxACRFLocalPairs, "checkBoxACRFLocalPairs");
            checkBoxACRFLocalPairs.Checked = true;
            checkBoxACRFLocalPairs.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxACRFLocalPairs.Name = "checkBoxACRFLocalPairs";
            checkBoxACRFLocalPairs.UseVisualStyleBackColor = true;
            checkBoxACRFLocalPairs.CheckedChanged += new System.EventHandler(checkBoxACRFLocalPairs_CheckedChanged);
            // 
            // tabPagePSACRF
            // 
            tabPagePSACRF.BackColor = System.Drawing.Color.Transparent;
            tabPagePSACRF.Controls.Add(tableLayoutPanel9);
            resources.ApplyResources(tabPagePSACRF, "tabPagePSACRF");
            tabPagePSACRF.Name = "tabPagePSACRF";
            tabPagePSACRF.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(tableLayoutPanel9, "tableLayoutPanel9");
            tableLayoutPanel9.Controls.Add(shadowPanel5, 0, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel10, 0, 1);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // shadowPanel5
            // 
            shadowPanel5.BorderColor = System.Drawing.Color.Empty;
            shadowPanel5.Controls.Add(zedGraphControlPSACRF);
            resources.ApplyResources(shadowPanel5, "shadowPanel5");
            shadowPanel5.Name = "shadowPanel5";
            shadowPanel5.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlPSACRF
            // 
            resources.ApplyResources(zedGraphControlPSACRF, "zedGraphControlPSACRF");
            zedGraphControlPSACRF.IsAntiAlias = true;
            zedGraphControlPSACRF.IsShowPointValues = true;
            zedGraphControlPSACRF.Name = "zedGraphControlPSACRF";
            zedGraphControlPSACRF.ScrollGrace = 0D;
            zedGraphControlPSACRF.ScrollMaxX = 0D;
            zedGraphControlPSACRF.ScrollMaxY = 0D;
            zedGraphControlPSACRF.ScrollMaxY2 = 0D;
            zedGraphControlPSACRF.ScrollMinX = 0D;
            zedGraphControlPSACRF.ScrollMinY = 0D;
            zedGraphControlPSACRF.ScrollMinY2 = 0D;
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(tableLayoutPanel10, "tableLayoutPanel10");
            tableLayoutPanel10.Controls.Add(grouperPSACRFWorstCase, 0, 0);
            tableLayoutPanel10.Controls.Add(grouperPSACRFSettings, 0, 0);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // grouperPSACRFWorstCase
            // 
            grouperPSACRFWorstCase.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperPSACRFWorstCase.BackgroundGradientColor = System.Drawing.Color.White;
            grouperPSACRFWorstCase.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperPSACRFWorstCase.BorderColor = System.Drawing.Color.Black;
            grouperPSACRFWorstCase.BorderThickness = 1F;
            grouperPSACRFWorstCase.Controls.Add(dataGridViewPSACRF);
            grouperPSACRFWorstCase.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperPSACRFWorstCase, "grouperPSACRFWorstCase");
            grouperPSACRFWorstCase.GroupImage = null;
            grouperPSACRFWorstCase.GroupTitle = "Worst Case";
            grouperPSACRFWorstCase.Name = "grouperPSACRFWorstCase";
            grouperPSACRFWorstCase.PaintGroupBox = false;
            grouperPSACRFWorstCase.RoundCorners = 10;
            grouperPSACRFWorstCase.ShadowColor = System.Drawing.Color.Gray;
            grouperPSACRFWorstCase.ShadowControl = true;
            grouperPSACRFWorstCase.ShadowThickness = 3;
            // 
            // dataGridViewPSACRF
            // 
            dataGridViewPSACRF.AllowUserToAddRows = false;
            dataGridViewPSACRF.AllowUserToDeleteRows = false;
            dataGridViewPSACRF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPSACRF.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewPSACRF.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewPSACRF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewPSACRF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumnPSACRFPairHide,
            dataGridViewTextBoxColumnPSACRFPair,
            dataGridViewTextBoxColumnPSACRFValue,
            dataGridViewTextBoxColumnPSACRFLimit,
            dataGridViewTextBoxColumnPSACRFMargin,
            dataGridViewTextBoxColumnPSACRFFreq});
            resources.ApplyResources(dataGridViewPSACRF, "dataGridViewPSACRF");
            dataGridViewPSACRF.Name = "dataGridViewPSACRF";
            dataGridViewPSACRF.ReadOnly = true;
            dataGridViewPSACRF.RowHeadersVisible = false;
            dataGridViewPSACRF.RowTemplate.Height = 28;
            dataGridViewPSACRF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnPSACRFPairHide
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFPairHide, "dataGridViewTextBoxColumnPSACRFPairHide");
            dataGridViewTextBoxColumnPSACRFPairHide.Name = "dataGridViewTextBoxColumnPSACRFPairHide";
            dataGridViewTextBoxColumnPSACRFPairHide.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRFPair
            // 
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFPair, "dataGridViewTextBoxColumnPSACRFPair");
            dataGridViewTextBoxColumnPSACRFPair.Name = "dataGridViewTextBoxColumnPSACRFPair";
            dataGridViewTextBoxColumnPSACRFPair.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRFValue
            // 
            dataGridViewCellStyle12.Format = "N1";
            dataGridViewTextBoxColumnPSACRFValue.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFValue, "dataGridViewTextBoxColumnPSACRFValue");
            dataGridViewTextBoxColumnPSACRFValue.Name = "dataGridViewTextBoxColumnPSACRFValue";
            dataGridViewTextBoxColumnPSACRFValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRFLimit
            // 
            dataGridViewCellStyle13.Format = "N1";
            dataGridViewTextBoxColumnPSACRFLimit.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFLimit, "dataGridViewTextBoxColumnPSACRFLimit");
            dataGridViewTextBoxColumnPSACRFLimit.Name = "dataGridViewTextBoxColumnPSACRFLimit";
            dataGridViewTextBoxColumnPSACRFLimit.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRFMargin
            // 
            dataGridViewCellStyle14.Format = "N1";
            dataGridViewTextBoxColumnPSACRFMargin.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFMargin, "dataGridViewTextBoxColumnPSACRFMargin");
            dataGridViewTextBoxColumnPSACRFMargin.Name = "dataGridViewTextBoxColumnPSACRFMargin";
            dataGridViewTextBoxColumnPSACRFMargin.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnPSACRFFreq
            // 
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewTextBoxColumnPSACRFFreq.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(dataGridViewTextBoxColumnPSACRFFreq, "dataGridViewTextBoxColumnPSACRFFreq");
            dataGridViewTextBoxColumnPSACRFFreq.Name = "dataGridViewTextBoxColumnPSACRFFreq";
            dataGridViewTextBoxColumnPSACRFFreq.ReadOnly = true;
            // 
            // grouperPSACRFSettings
            // 
            grouperPSACRFSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            grouperPSACRFSettings.BackgroundGradientColor = System.Drawing.Color.White;
            grouperPSACRFSettings.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            grouperPSACRFSettings.BorderColor = System.Drawing.Color.Black;
            grouperPSACRFSettings.BorderThickness = 1F;
            grouperPSACRFSettings.Controls.Add(groupBoxRemotePSACRF);
            grouperPSACRFSettings.Controls.Add(groupBoxLocalPSACRF);
            grouperPSACRFSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(grouperPSACRFSettings, "grouperPSACRFSettings");
            grouperPSACRFSettings.GroupImage = null;
            grouperPSACRFSettings.GroupTitle = "Settings";
            grouperPSACRFSettings.Name = "grouperPSACRFSettings";
            grouperPSACRFSettings.PaintGroupBox = false;
            grouperPSACRFSettings.RoundCorners = 10;
            grouperPSACRFSettings.ShadowColor = System.Drawing.Color.Gray;
            grouperPSACRFSettings.ShadowControl = true;
            grouperPSACRFSettings.ShadowThickness = 3;
            // 
            // groupBoxRemotePSACRF
            // 
            resources.ApplyResources(groupBoxRemotePSACRF, "groupBoxRemotePSACRF");
            groupBoxRemotePSACRF.Controls.Add(checkBoxPSACRFRemotePair78);
            groupBoxRemotePSACRF.Controls.Add(checkBoxPSACRFRemotePair45);
            groupBoxRemotePSACRF.Controls.Add(checkBoxPSACRFRemotePair36);
            groupBoxRemotePSACRF.Controls.Add(checkBoxPSACRFRemotePair12);
            groupBoxRemotePSACRF.Controls.Add(checkBoxPSACRFRemotePairs);
            groupBoxRemotePSACRF.Name = "groupBoxRemotePSACRF";
            groupBoxRemotePSACRF.TabStop = false;
            // 
            // checkBoxPSACRFRemotePair78
            // 
            resources.ApplyResources(checkBoxPSACRFRemotePair78, "checkBoxPSACRFRemotePair78");
            checkBoxPSACRFRemotePair78.Checked = true;
            checkBoxPSACRFRemotePair78.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSACRFRemotePair78.ForeColor = System.Drawing.Color.Black;
            checkBoxPSACRFRemotePair78.Name = "checkBoxPSACRFRemotePair78";
            checkBoxPSACRFRemotePair78.UseVisualStyleBackColor = true;
            checkBoxPSACRFRemotePair78.CheckedChanged += new System.EventHandler(checkBoxPSACRFRemotePair78_CheckedChanged);
            // 
            // checkBoxPSACRFRemotePair45
            // 
            resources.ApplyResources(checkBoxPSACRFRemotePair45, "checkBoxPSACRFRemotePair45");
            checkBoxPSACRFRemotePair45.Checked = true;
            checkBoxPSACRFRemotePair45.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPSACRFRemotePair45.ForeColor = System.Drawing.Color.Black;
            checkBoxPSACRFRemotePair45.Name = "checkBoxPSACRFRemotePair45";
            checkBoxPSACRFRemotePair45.UseVisualStyleBackColor = true;
            checkBoxPSACRFRemotePair45.CheckedChanged += new System.EventHandler(checkBoxPSACRFRemotePair45_CheckedChanged);
            // 
            // checkBoxPSACRFRemotePair36
            // 
            resources.ApplyResources(checkBoxPSACRFRemotePair36, "checkBoxPSACRFRemotePair36");
            checkBoxPSACRFRemotePair36.Checked = true;
        }
    }
}
