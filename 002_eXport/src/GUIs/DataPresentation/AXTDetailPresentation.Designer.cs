using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using CustomControl.OrientAbleTextControls;
using CodeVendor.Controls;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    public partial class AXTDetailPresentation
    {
        /// <summary>
        /// Builds the window: menus, the summary page (overview, test settings, test probes) and
        /// the PSANEXT and PSAACRF pages with their plot, worst-case table and pair check boxes.
        /// The texts are set by initLocalizationText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.pDFToolStripMenuItem = new ToolStripMenuItem();
            this.cSVToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.yAxisScaleToolStripMenuItem = new ToolStripMenuItem();
            this.invertedToolStripMenuItem = new ToolStripMenuItem();
            this.xAxisScaleToolStripMenuItem = new ToolStripMenuItem();
            this.linearToolStripMenuItem = new ToolStripMenuItem();
            this.logarithmicToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.markersToolStripMenuItem = new ToolStripMenuItem();
            this.ethernetStandardsToolStripMenuItem = new ToolStripMenuItem();
            this.worstMarginToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.imageListPassFail = new ImageList(this.components);
            this.tabControlCableParameters = new TabControl();
            this.tabPageSummary = new TabPage();
            this.tabPagePSANEXT = new TabPage();
            this.tabPagePSAACRF = new TabPage();
            this.tabControlSummary = new TabControl();
            this.tabPageOverview = new TabPage();
            this.tabPageTestSettings = new TabPage();
            this.tabPageTestProbes = new TabPage();
            this.orientedTextLabelRemote = new OrientedTextLabel();
            this.orientedTextLabelLocal = new OrientedTextLabel();
            this.labelSummaryCableDelay = new Label();
            this.labelSummaryCableLength = new Label();
            this.labelSummaryRemoteCableType = new Label();
            this.labelSummaryRemoteCableName = new Label();
            this.labelSummaryRemoteCableManufacturer = new Label();
            this.labelSummaryRemoteSN = new Label();
            this.labelSummaryLocalCableType = new Label();
            this.labelSummaryLocalCableName = new Label();
            this.labelSummaryLocalCableManufacturer = new Label();
            this.labelSummaryLocalSN = new Label();
            this.labelSummaryPassFail = new Label();
            this.pictureBoxSummaryCable = new PictureBox();
            this.pictureBoxSummaryLocal = new PictureBox();
            this.pictureBoxSummaryRemote = new PictureBox();
            this.shadowPanel1 = new ShadowPanel.ShadowPanel();
            this.shadowPanel2 = new ShadowPanel.ShadowPanel();
            this.shadowPanel3 = new ShadowPanel.ShadowPanel();
            this.shadowPanel6 = new ShadowPanel.ShadowPanel();
            this.shadowPanel8 = new ShadowPanel.ShadowPanel();
            this.shadowPanel9 = new ShadowPanel.ShadowPanel();
            this.dataGridViewOverviewTable = new DataGridView();
            this.PassFail = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumnOverviewMeasurement = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnOverviewMeasurementTitle = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnOverviewMargin = new DataGridViewTextBoxColumn();
            this.dataGridViewTestSettings = new DataGridView();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel23 = new TableLayoutPanel();
            this.dataGridViewRemoteTestProbe = new DataGridView();
            this.dataGridViewTextBoxColumnRemote = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn57 = new DataGridViewTextBoxColumn();
            this.dataGridViewLocalTestProbe = new DataGridView();
            this.dataGridViewTextBoxColumnLocal = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel11 = new TableLayoutPanel();
            this.zedGraphControlPSANEXT = new ZedGraphControl();
            this.tableLayoutPanel12 = new TableLayoutPanel();
            this.grouperPSANEXTWorstCase = new Grouper();
            this.dataGridViewPSANEXT = new DataGridView();
            this.grouperPSANEXTSettings = new Grouper();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.zedGraphControlPSAACRF = new ZedGraphControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.grouperPSAACRFWorstCase = new Grouper();
            this.dataGridViewPSAACRF = new DataGridView();
            this.grouperPSAACRFSettings = new Grouper();
            this.dataGridViewTextBoxColumnPSANEXTPairHide = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSANEXTPair = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSANEXTValue = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSANEXTLimit = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSANEXTMargin = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSANEXTFreq = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFPairHide = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFPair = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFValue = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFLimit = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFMargin = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnPSAACRFFreq = new DataGridViewTextBoxColumn();
            this.groupBoxLocalPSANEXT = new GroupBox();
            this.checkBoxPSANEXTLocalPairs = new CheckBox();
            this.checkBoxPSANEXTLocalPair12 = new CheckBox();
            this.checkBoxPSANEXTLocalPair36 = new CheckBox();
            this.checkBoxPSANEXTLocalPair45 = new CheckBox();
            this.checkBoxPSANEXTLocalPair78 = new CheckBox();
            this.groupBoxRemotePSANEXT = new GroupBox();
            this.checkBoxPSANEXTRemotePairs = new CheckBox();
            this.checkBoxPSANEXTRemotePair12 = new CheckBox();
            this.checkBoxPSANEXTRemotePair36 = new CheckBox();
            this.checkBoxPSANEXTRemotePair45 = new CheckBox();
            this.checkBoxPSANEXTRemotePair78 = new CheckBox();
            this.groupBoxLocalPSAACRF = new GroupBox();
            this.checkBoxPSAACRFLocalPairs = new CheckBox();
            this.checkBoxPSAACRFLocalPair12 = new CheckBox();
            this.checkBoxPSAACRFLocalPair36 = new CheckBox();
            this.checkBoxPSAACRFLocalPair45 = new CheckBox();
            this.checkBoxPSAACRFLocalPair78 = new CheckBox();
            this.groupBoxRemotePSAACRF = new GroupBox();
            this.checkBoxPSAACRFRemotePairs = new CheckBox();
            this.checkBoxPSAACRFRemotePair12 = new CheckBox();
            this.checkBoxPSAACRFRemotePair36 = new CheckBox();
            this.checkBoxPSAACRFRemotePair45 = new CheckBox();
            this.checkBoxPSAACRFRemotePair78 = new CheckBox();
            this.grouperDisturberList = new Grouper();
            this.checkedListBoxDisturberList = new CheckedListBox();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exitToolStripMenuItem });
            this.exportToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.pDFToolStripMenuItem, this.cSVToolStripMenuItem });
            this.pDFToolStripMenuItem.Text = "PDF";
            this.cSVToolStripMenuItem.Text = "CSV";
            this.cSVToolStripMenuItem.Visible = false;
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.yAxisScaleToolStripMenuItem, this.xAxisScaleToolStripMenuItem, this.toolStripSeparator2, this.markersToolStripMenuItem });
            this.yAxisScaleToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.invertedToolStripMenuItem });
            this.xAxisScaleToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.linearToolStripMenuItem, this.logarithmicToolStripMenuItem });
            this.markersToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.ethernetStandardsToolStripMenuItem, this.worstMarginToolStripMenuItem });
            this.invertedToolStripMenuItem.CheckOnClick = true;
            this.linearToolStripMenuItem.Checked = true;
            this.ethernetStandardsToolStripMenuItem.CheckOnClick = true;
            this.ethernetStandardsToolStripMenuItem.Checked = true;
            this.worstMarginToolStripMenuItem.CheckOnClick = true;
            this.worstMarginToolStripMenuItem.Checked = true;
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            this.invertedToolStripMenuItem.Click += new System.EventHandler(this.invertedToolStripMenuItem_Click);
            this.ethernetStandardsToolStripMenuItem.Click += new System.EventHandler(this.ethernetStandardsToolStripMenuItem_Click);
            this.worstMarginToolStripMenuItem.Click += new System.EventHandler(this.worstMarginToolStripMenuItem_Click);
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.exportToolStripMenuItem, this.settingsToolStripMenuItem });
            this.menuStrip.Name = "menuStrip";
            // 
            // imageListPassFail: image index = CommonStructure.ResultType
            // 
            this.imageListPassFail.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListPassFail.ImageSize = new Size(16, 16);
            // 
            // tabControlCableParameters
            // 
            this.tabControlCableParameters.Controls.Add(this.tabPageSummary);
            this.tabControlCableParameters.Controls.Add(this.tabPagePSANEXT);
            this.tabControlCableParameters.Controls.Add(this.tabPagePSAACRF);
            this.tabControlCableParameters.Dock = DockStyle.Fill;
            this.tabControlCableParameters.ImageList = this.imageListPassFail;
            this.tabControlCableParameters.Name = "tabControlCableParameters";
            this.tabPageSummary.Controls.Add(this.tabControlSummary);
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPagePSANEXT.Controls.Add(this.tableLayoutPanel11);
            this.tabPagePSANEXT.Name = "tabPagePSANEXT";
            this.tabPagePSAACRF.Controls.Add(this.tableLayoutPanel1);
            this.tabPagePSAACRF.Name = "tabPagePSAACRF";
            // 
            // tabControlSummary
            // 
            this.tabControlSummary.Controls.Add(this.tabPageOverview);
            this.tabControlSummary.Controls.Add(this.tabPageTestSettings);
            this.tabControlSummary.Controls.Add(this.tabPageTestProbes);
            this.tabControlSummary.Dock = DockStyle.Fill;
            this.tabControlSummary.Name = "tabControlSummary";
            // 
            // tabPageOverview: pass/fail, both ends with the cable between them, worst margins
            // 
            this.labelSummaryPassFail.Font = new Font("Arial", 20F, FontStyle.Bold);
            this.labelSummaryPassFail.Location = new Point(20, 10);
            this.labelSummaryPassFail.Size = new Size(300, 40);
            this.pictureBoxSummaryLocal.Location = new Point(20, 60);
            this.pictureBoxSummaryLocal.Size = new Size(60, 60);
            this.pictureBoxSummaryLocal.SizeMode = PictureBoxSizeMode.Zoom;
            this.orientedTextLabelLocal.Location = new Point(80, 60);
            this.orientedTextLabelLocal.Size = new Size(20, 60);
            this.orientedTextLabelLocal.RotationAngle = 270;
            this.orientedTextLabelLocal.TextOrientation = CustomControl.OrientAbleTextControls.Orientation.Rotate;
            this.orientedTextLabelLocal.TextDirection = Direction.Clockwise;
            this.pictureBoxSummaryCable.BackColor = Color.Teal;
            this.pictureBoxSummaryCable.Location = new Point(105, 85);
            this.pictureBoxSummaryCable.Size = new Size(330, 10);
            this.orientedTextLabelRemote.Location = new Point(440, 60);
            this.orientedTextLabelRemote.Size = new Size(20, 60);
            this.orientedTextLabelRemote.RotationAngle = 270;
            this.orientedTextLabelRemote.TextOrientation = CustomControl.OrientAbleTextControls.Orientation.Rotate;
            this.orientedTextLabelRemote.TextDirection = Direction.Clockwise;
            this.pictureBoxSummaryRemote.Location = new Point(460, 60);
            this.pictureBoxSummaryRemote.Size = new Size(60, 60);
            this.pictureBoxSummaryRemote.SizeMode = PictureBoxSizeMode.Zoom;
            this.labelSummaryCableLength.Location = new Point(180, 60);
            this.labelSummaryCableLength.Size = new Size(200, 20);
            this.labelSummaryCableDelay.Location = new Point(180, 100);
            this.labelSummaryCableDelay.Size = new Size(200, 20);
            Label[] localLabels = { this.labelSummaryLocalSN, this.labelSummaryLocalCableManufacturer, this.labelSummaryLocalCableName, this.labelSummaryLocalCableType };
            Label[] remoteLabels = { this.labelSummaryRemoteSN, this.labelSummaryRemoteCableManufacturer, this.labelSummaryRemoteCableName, this.labelSummaryRemoteCableType };
            for (int i = 0; i < 4; i++)
            {
                localLabels[i].Location = new Point(20, 130 + 20 * i);
                localLabels[i].Size = new Size(240, 20);
                remoteLabels[i].Location = new Point(280, 130 + 20 * i);
                remoteLabels[i].Size = new Size(240, 20);
            }
            this.shadowPanel1.Controls.Add(this.dataGridViewOverviewTable);
            this.shadowPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.shadowPanel1.Location = new Point(20, 220);
            this.shadowPanel1.Size = new Size(520, 200);
            this.PassFail.Width = 40;
            this.dataGridViewTextBoxColumnOverviewMeasurement.Visible = false;
            this.dataGridViewOverviewTable.Columns.AddRange(new DataGridViewColumn[] { this.PassFail, this.dataGridViewTextBoxColumnOverviewMeasurement, this.dataGridViewTextBoxColumnOverviewMeasurementTitle, this.dataGridViewTextBoxColumnOverviewMargin });
            this.dataGridViewOverviewTable.Name = "dataGridViewOverviewTable";
            this.tabPageOverview.Controls.AddRange(new Control[] { this.labelSummaryPassFail, this.pictureBoxSummaryLocal, this.orientedTextLabelLocal, this.pictureBoxSummaryCable, this.orientedTextLabelRemote, this.pictureBoxSummaryRemote, this.labelSummaryCableLength, this.labelSummaryCableDelay, this.labelSummaryLocalSN, this.labelSummaryLocalCableManufacturer, this.labelSummaryLocalCableName, this.labelSummaryLocalCableType, this.labelSummaryRemoteSN, this.labelSummaryRemoteCableManufacturer, this.labelSummaryRemoteCableName, this.labelSummaryRemoteCableType, this.shadowPanel1 });
            this.tabPageOverview.Name = "tabPageOverview";
            // 
            // tabPageTestSettings
            // 
            this.shadowPanel2.Controls.Add(this.dataGridViewTestSettings);
            this.shadowPanel2.Dock = DockStyle.Fill;
            this.dataGridViewTestSettings.Columns.AddRange(new DataGridViewColumn[] { this.Column3, this.Column4 });
            this.dataGridViewTestSettings.Name = "dataGridViewTestSettings";
            this.tabPageTestSettings.Controls.Add(this.shadowPanel2);
            this.tabPageTestSettings.Name = "tabPageTestSettings";
            // 
            // tabPageTestProbes: local probe left, remote probe right
            // 
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel23.Dock = DockStyle.Fill;
            this.tableLayoutPanel23.Controls.Add(this.shadowPanel9, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.shadowPanel8, 1, 0);
            this.shadowPanel8.Dock = DockStyle.Fill;
            this.shadowPanel8.Controls.Add(this.dataGridViewRemoteTestProbe);
            this.shadowPanel9.Dock = DockStyle.Fill;
            this.shadowPanel9.Controls.Add(this.dataGridViewLocalTestProbe);
            this.dataGridViewRemoteTestProbe.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumnRemote, this.dataGridViewTextBoxColumn57 });
            this.dataGridViewRemoteTestProbe.Name = "dataGridViewRemoteTestProbe";
            this.dataGridViewLocalTestProbe.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumnLocal, this.dataGridViewTextBoxColumn2 });
            this.dataGridViewLocalTestProbe.Name = "dataGridViewLocalTestProbe";
            this.tabPageTestProbes.Controls.Add(this.tableLayoutPanel23);
            this.tabPageTestProbes.Name = "tabPageTestProbes";
            foreach (DataGridView dgv in new DataGridView[] { this.dataGridViewOverviewTable, this.dataGridViewTestSettings, this.dataGridViewRemoteTestProbe, this.dataGridViewLocalTestProbe, this.dataGridViewPSANEXT, this.dataGridViewPSAACRF })
            {
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv.BackgroundColor = SystemColors.InactiveCaption;
                dgv.Dock = DockStyle.Fill;
                dgv.ReadOnly = true;
                dgv.RowHeadersVisible = false;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            // 
            // tabPagePSANEXT: plot left, worst cases and pair choice right
            // 
            this.dataGridViewTextBoxColumnPSANEXTPairHide.Visible = false;
            this.dataGridViewPSANEXT.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumnPSANEXTPairHide, this.dataGridViewTextBoxColumnPSANEXTPair, this.dataGridViewTextBoxColumnPSANEXTValue, this.dataGridViewTextBoxColumnPSANEXTLimit, this.dataGridViewTextBoxColumnPSANEXTMargin, this.dataGridViewTextBoxColumnPSANEXTFreq });
            this.dataGridViewPSANEXT.Name = "dataGridViewPSANEXT";
            this.grouperPSANEXTWorstCase.Controls.Add(this.dataGridViewPSANEXT);
            this.groupBoxLocalPSANEXT.Controls.AddRange(new Control[] { this.checkBoxPSANEXTLocalPairs, this.checkBoxPSANEXTLocalPair12, this.checkBoxPSANEXTLocalPair36, this.checkBoxPSANEXTLocalPair45, this.checkBoxPSANEXTLocalPair78 });
            this.groupBoxRemotePSANEXT.Controls.AddRange(new Control[] { this.checkBoxPSANEXTRemotePairs, this.checkBoxPSANEXTRemotePair12, this.checkBoxPSANEXTRemotePair36, this.checkBoxPSANEXTRemotePair45, this.checkBoxPSANEXTRemotePair78 });
            this.grouperPSANEXTSettings.Controls.Add(this.groupBoxRemotePSANEXT);
            this.grouperPSANEXTSettings.Controls.Add(this.groupBoxLocalPSANEXT);
            this.tableLayoutPanel12.Controls.Add(this.grouperPSANEXTWorstCase, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.grouperPSANEXTSettings, 0, 1);
            this.shadowPanel6.Controls.Add(this.zedGraphControlPSANEXT);
            this.tableLayoutPanel11.Controls.Add(this.shadowPanel6, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 1, 0);
            // 
            // tabPagePSAACRF: plot left, worst cases, pair choice and disturbers right
            // 
            this.dataGridViewTextBoxColumnPSAACRFPairHide.Visible = false;
            this.dataGridViewPSAACRF.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumnPSAACRFPairHide, this.dataGridViewTextBoxColumnPSAACRFPair, this.dataGridViewTextBoxColumnPSAACRFValue, this.dataGridViewTextBoxColumnPSAACRFLimit, this.dataGridViewTextBoxColumnPSAACRFMargin, this.dataGridViewTextBoxColumnPSAACRFFreq });
            this.dataGridViewPSAACRF.Name = "dataGridViewPSAACRF";
            this.grouperPSAACRFWorstCase.Controls.Add(this.dataGridViewPSAACRF);
            this.groupBoxLocalPSAACRF.Controls.AddRange(new Control[] { this.checkBoxPSAACRFLocalPairs, this.checkBoxPSAACRFLocalPair12, this.checkBoxPSAACRFLocalPair36, this.checkBoxPSAACRFLocalPair45, this.checkBoxPSAACRFLocalPair78 });
            this.groupBoxRemotePSAACRF.Controls.AddRange(new Control[] { this.checkBoxPSAACRFRemotePairs, this.checkBoxPSAACRFRemotePair12, this.checkBoxPSAACRFRemotePair36, this.checkBoxPSAACRFRemotePair45, this.checkBoxPSAACRFRemotePair78 });
            this.grouperPSAACRFSettings.Controls.Add(this.groupBoxRemotePSAACRF);
            this.grouperPSAACRFSettings.Controls.Add(this.groupBoxLocalPSAACRF);
            this.checkedListBoxDisturberList.CheckOnClick = true;
            this.checkedListBoxDisturberList.Name = "checkedListBoxDisturberList";
            this.checkedListBoxDisturberList.Dock = DockStyle.Fill;
            this.grouperDisturberList.GroupTitle = "Disturbers";
            this.grouperDisturberList.Controls.Add(this.checkedListBoxDisturberList);
            this.tableLayoutPanel2.Controls.Add(this.grouperPSAACRFWorstCase, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grouperPSAACRFSettings, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.grouperDisturberList, 0, 2);
            this.shadowPanel3.Controls.Add(this.zedGraphControlPSAACRF);
            this.tableLayoutPanel1.Controls.Add(this.shadowPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            // Both parameter pages share one layout.
            foreach (TableLayoutPanel tlp in new TableLayoutPanel[] { this.tableLayoutPanel11, this.tableLayoutPanel1 })
            {
                tlp.ColumnCount = 2;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
                tlp.RowCount = 1;
                tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                tlp.Dock = DockStyle.Fill;
            }
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 170F));
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 170F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            foreach (TableLayoutPanel tlp in new TableLayoutPanel[] { this.tableLayoutPanel12, this.tableLayoutPanel2 })
            {
                tlp.ColumnCount = 1;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tlp.Dock = DockStyle.Fill;
            }
            foreach (Control c in new Control[] { this.shadowPanel3, this.shadowPanel6, this.zedGraphControlPSANEXT, this.zedGraphControlPSAACRF, this.grouperPSANEXTWorstCase, this.grouperPSANEXTSettings, this.grouperPSAACRFWorstCase, this.grouperPSAACRFSettings, this.grouperDisturberList })
                c.Dock = DockStyle.Fill;
            foreach (Grouper g in new Grouper[] { this.grouperPSANEXTWorstCase, this.grouperPSANEXTSettings, this.grouperPSAACRFWorstCase, this.grouperPSAACRFSettings, this.grouperDisturberList })
            {
                g.BackgroundColor = SystemColors.InactiveCaption;
                g.BorderColor = Color.Black;
                g.Padding = new Padding(6, 22, 6, 6);
            }
            foreach (GroupBox gb in new GroupBox[] { this.groupBoxLocalPSANEXT, this.groupBoxRemotePSANEXT, this.groupBoxLocalPSAACRF, this.groupBoxRemotePSAACRF })
            {
                gb.Dock = DockStyle.Left;
                gb.Width = 150;
                for (int i = 0; i < gb.Controls.Count; i++)
                {
                    CheckBox cb = (CheckBox)gb.Controls[i];
                    cb.Checked = true;
                    cb.Location = new Point(i == 0 ? 8 : 20, 18 + 22 * i);
                    cb.Size = new Size(125, 20);
                }
            }
            // The pair check boxes are wired once they all start checked.
            this.checkBoxPSANEXTLocalPairs.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTLocalPairs_CheckedChanged);
            this.checkBoxPSANEXTLocalPair12.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTLocalPair12_CheckedChanged);
            this.checkBoxPSANEXTLocalPair36.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTLocalPair36_CheckedChanged);
            this.checkBoxPSANEXTLocalPair45.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTLocalPair45_CheckedChanged);
            this.checkBoxPSANEXTLocalPair78.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTLocalPair78_CheckedChanged);
            this.checkBoxPSANEXTRemotePairs.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTRemotePairs_CheckedChanged);
            this.checkBoxPSANEXTRemotePair12.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTRemotePair12_CheckedChanged);
            this.checkBoxPSANEXTRemotePair36.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTRemotePair36_CheckedChanged);
            this.checkBoxPSANEXTRemotePair45.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTRemotePair45_CheckedChanged);
            this.checkBoxPSANEXTRemotePair78.CheckedChanged += new System.EventHandler(this.checkBoxPSANEXTRemotePair78_CheckedChanged);
            this.checkBoxPSAACRFLocalPairs.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFLocalPairs_CheckedChanged);
            this.checkBoxPSAACRFLocalPair12.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFLocalPair12_CheckedChanged);
            this.checkBoxPSAACRFLocalPair36.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFLocalPair36_CheckedChanged);
            this.checkBoxPSAACRFLocalPair45.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFLocalPair45_CheckedChanged);
            this.checkBoxPSAACRFLocalPair78.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFLocalPair78_CheckedChanged);
            this.checkBoxPSAACRFRemotePairs.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFRemotePairs_CheckedChanged);
            this.checkBoxPSAACRFRemotePair12.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFRemotePair12_CheckedChanged);
            this.checkBoxPSAACRFRemotePair36.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFRemotePair36_CheckedChanged);
            this.checkBoxPSAACRFRemotePair45.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFRemotePair45_CheckedChanged);
            this.checkBoxPSAACRFRemotePair78.CheckedChanged += new System.EventHandler(this.checkBoxPSAACRFRemotePair78_CheckedChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Name = "statusStrip";
            // 
            // AXTDetailPresentation
            // 
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.tabControlCableParameters);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "AXTDetailPresentation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
