/*
 * Shows one OTDR test result in a window. inputTestResult fills the overview and test-settings
 * grids from the result's parameter blocks. It then calls displayOTDRData, which fills the event
 * grid and plots one trace scale on a ZedGraph pane with a pass/fail colour, threshold captions
 * and a dashed crosshair. Markers A and B live on the pane itself as curves found by their label
 * text, each curve tagged with its caption; the marker handlers, the mouse-move handler and the
 * relative-value methods all read that shared pane state and the marker text boxes. The PDF menu
 * item exports the same result. inputTestResult has to run before anything that reads
 * otdr_test_result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

using static eXport.Structure.OTDRStructure;
using ZedGraph;
using System.Drawing.Text;
using System.Diagnostics;
using eXport.APIs.ReportModule;
using eXport.APIs.PostProcessingModule;
using eXport.APIs.ReportModule.PDF;

using PdfSharp.Pdf;
using eXport.Localization;
using eXport.APIs.DatabaseModule;

namespace eXport.GUIs.DataPresentation
{
    public partial class OTDRDetailPresentation : Form
    {
        /// <summary>
        /// Designer container; the event grid's context menu is created with it, so Dispose
        /// releases it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem pDFToolStripMenuItem;
        private ToolStripMenuItem cSVToolStripMenuItem;
        private StatusStrip statusStrip;
        private TabControl tabControlCableParameters;
        private TabPage tabPageSummary;
        private TabControl tabControlSummary;
        private TabPage tabPageOverview;
        private ShadowPanel.ShadowPanel shadowPanel1;
        private DataGridView dataGridViewOverviewTable;
        private TabPage tabPageTestSettings;
        private TabPage tabPageTraces;
        private TableLayoutPanel tableLayoutPanel11;
        private ShadowPanel.ShadowPanel shadowPanel6;
        private ZedGraphControl zedGraphControlTraces;
        private TableLayoutPanel tableLayoutPanel12;
        private CodeVendor.Controls.Grouper grouperEvents;
        private DataGridView dataGridViewEvent;
        private CodeVendor.Controls.Grouper grouperMarker;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewTitle;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewValue;
        private ShadowPanel.ShadowPanel shadowPanel2;
        private DataGridView dataGridViewTestSettings;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Label labelMarkerA;
        private Label labelDistance;
        private TextBox textBoxDistanceB;
        private TextBox textBoxDistanceA;
        private Label labelMarkerB;
        private Label labelCursor;
        private TextBox textBoxDistanceCursor;
        private TextBox textBoxMagnitudeCursor;
        private Label labelMagnitude;
        private TextBox textBoxMagnitudeB;
        private TextBox textBoxMagnitudeA;
        private TextBox textBoxRelDistanceCursorA;
        private Label labelRelDistance;
        private TextBox textBoxRelDistanceCursorB;
        private TextBox textBoxRelDistanceAB;
        private TextBox textBoxRelMagnitudeCursorA;
        private Label labelRelMagnitude;
        private TextBox textBoxRelMagnitudeCursorB;
        private TextBox textBoxRelMagnitudeAB;
        private Label labelCursorA;
        private Label labelCursorB;
        private Label labelAB;
        /// <summary>
        /// The result being shown. inputTestResult sets it, and the localization, event grid, trace
        /// plot and PDF export all read it, so it is null until that call.
        /// </summary>
        private OTDRData otdr_test_result;
        /// <summary>
        /// Attached to the event grid; its two items place markers at the selected event row.
        /// </summary>
        private ContextMenuStrip contextMenuStripDataGridViewTraces;
        private ToolStripMenuItem markAsMarkerAToolStripMenuItem;
        private ToolStripMenuItem markAsMarkerBToolStripMenuItem;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnEvent;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnDistance;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnLoss;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnCumulativeLoss;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnReflectance;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnSlope;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnUncertainty;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnComment;
        /// <summary>
        /// Dashed crosshair lines created by initCursor and moved by the mouse-move handler. They
        /// live in GraphObjList, so clearAllGraphPane drops them and initCursor has to create new
        /// ones.
        /// </summary>
        private LineObj vertical_cursor;
        private LineObj horizontal_cursor;

        /// <summary>
        /// Disposes the designer components when managed resources are being released, then lets
        /// the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: menus, a two-level tab set with read-only overview and
        /// settings grids, the trace graph, the event grid and the marker group of labels and text
        /// boxes. Its N3 number columns show '-' for null cells. The texts come from the form's
        /// resources, and initLocalizationText overwrites most of them later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OTDRDetailPresentation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.shadowPanel1 = new ShadowPanel.ShadowPanel();
            this.dataGridViewOverviewTable = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnOverviewTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnOverviewValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageTestSettings = new System.Windows.Forms.TabPage();
            this.shadowPanel2 = new ShadowPanel.ShadowPanel();
            this.dataGridViewTestSettings = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageTraces = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.shadowPanel6 = new ShadowPanel.ShadowPanel();
            this.zedGraphControlTraces = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.grouperEvents = new CodeVendor.Controls.Grouper();
            this.dataGridViewEvent = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnLoss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnCumulativeLoss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnReflectance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnSlope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnUncertainty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripDataGridViewTraces = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markAsMarkerAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markAsMarkerBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grouperMarker = new CodeVendor.Controls.Grouper();
            this.labelCursorA = new System.Windows.Forms.Label();
            this.labelCursorB = new System.Windows.Forms.Label();
            this.labelAB = new System.Windows.Forms.Label();
            this.textBoxRelDistanceCursorA = new System.Windows.Forms.TextBox();
            this.labelRelDistance = new System.Windows.Forms.Label();
            this.textBoxRelDistanceCursorB = new System.Windows.Forms.TextBox();
            this.textBoxRelDistanceAB = new System.Windows.Forms.TextBox();
            this.textBoxRelMagnitudeCursorA = new System.Windows.Forms.TextBox();
            this.labelRelMagnitude = new System.Windows.Forms.Label();
            this.textBoxRelMagnitudeCursorB = new System.Windows.Forms.TextBox();
            this.textBoxRelMagnitudeAB = new System.Windows.Forms.TextBox();
            this.textBoxMagnitudeCursor = new System.Windows.Forms.TextBox();
            this.labelMagnitude = new System.Windows.Forms.Label();
            this.textBoxMagnitudeB = new System.Windows.Forms.TextBox();
            this.textBoxMagnitudeA = new System.Windows.Forms.TextBox();
            this.labelCursor = new System.Windows.Forms.Label();
            this.textBoxDistanceCursor = new System.Windows.Forms.TextBox();
            this.labelDistance = new System.Windows.Forms.Label();
            this.textBoxDistanceB = new System.Windows.Forms.TextBox();
            this.textBoxDistanceA = new System.Windows.Forms.TextBox();
            this.labelMarkerB = new System.Windows.Forms.Label();
            this.labelMarkerA = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.tabControlCableParameters.SuspendLayout();
            this.tabPageSummary.SuspendLayout();
            this.tabControlSummary.SuspendLayout();
            this.tabPageOverview.SuspendLayout();
            this.shadowPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOverviewTable)).BeginInit();
            this.tabPageTestSettings.SuspendLayout();
            this.shadowPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestSettings)).BeginInit();
            this.tabPageTraces.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.shadowPanel6.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.grouperEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvent)).BeginInit();
            this.contextMenuStripDataGridViewTraces.SuspendLayout();
            this.grouperMarker.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.exportToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pDFToolStripMenuItem,
            this.cSVToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Image = global::eXport.Properties.Resources.pdf_icon;
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            resources.ApplyResources(this.pDFToolStripMenuItem, "pDFToolStripMenuItem");
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Image = global::eXport.Properties.Resources.excel_icon;
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // tabControlCableParameters
            // 
            this.tabControlCableParameters.Controls.Add(this.tabPageSummary);
            this.tabControlCableParameters.Controls.Add(this.tabPageTraces);
            resources.ApplyResources(this.tabControlCableParameters, "tabControlCableParameters");
            this.tabControlCableParameters.HotTrack = true;
            this.tabControlCableParameters.Multiline = true;
            this.tabControlCableParameters.Name = "tabControlCableParameters";
            this.tabControlCableParameters.SelectedIndex = 0;
            // 
            // tabPageSummary
            // 
            this.tabPageSummary.Controls.Add(this.tabControlSummary);
            resources.ApplyResources(this.tabPageSummary, "tabPageSummary");
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPageSummary.UseVisualStyleBackColor = true;
            // 
            // tabControlSummary
            // 
            resources.ApplyResources(this.tabControlSummary, "tabControlSummary");
            this.tabControlSummary.Controls.Add(this.tabPageOverview);
            this.tabControlSummary.Controls.Add(this.tabPageTestSettings);
            this.tabControlSummary.HotTrack = true;
            this.tabControlSummary.Multiline = true;
            this.tabControlSummary.Name = "tabControlSummary";
            this.tabControlSummary.SelectedIndex = 0;
            // 
            // tabPageOverview
            // 
            this.tabPageOverview.Controls.Add(this.shadowPanel1);
            resources.ApplyResources(this.tabPageOverview, "tabPageOverview");
            this.tabPageOverview.Name = "tabPageOverview";
            this.tabPageOverview.UseVisualStyleBackColor = true;
            // 
            // shadowPanel1
            // 
            this.shadowPanel1.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel1.Controls.Add(this.dataGridViewOverviewTable);
            resources.ApplyResources(this.shadowPanel1, "shadowPanel1");
            this.shadowPanel1.Name = "shadowPanel1";
            this.shadowPanel1.PanelColor = System.Drawing.Color.Empty;
            // 
            // dataGridViewOverviewTable
            // 
            this.dataGridViewOverviewTable.AllowUserToAddRows = false;
            this.dataGridViewOverviewTable.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridViewOverviewTable, "dataGridViewOverviewTable");
            this.dataGridViewOverviewTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewOverviewTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewOverviewTable.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewOverviewTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOverviewTable.ColumnHeadersVisible = false;
            this.dataGridViewOverviewTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnOverviewTitle,
            this.dataGridViewTextBoxColumnOverviewValue});
            this.dataGridViewOverviewTable.Name = "dataGridViewOverviewTable";
            this.dataGridViewOverviewTable.ReadOnly = true;
            this.dataGridViewOverviewTable.RowHeadersVisible = false;
            this.dataGridViewOverviewTable.RowTemplate.Height = 24;
            this.dataGridViewOverviewTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnOverviewTitle
            // 
            this.dataGridViewTextBoxColumnOverviewTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumnOverviewTitle.Name = "dataGridViewTextBoxColumnOverviewTitle";
            this.dataGridViewTextBoxColumnOverviewTitle.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnOverviewValue
            // 
            this.dataGridViewTextBoxColumnOverviewValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumnOverviewValue.Name = "dataGridViewTextBoxColumnOverviewValue";
            this.dataGridViewTextBoxColumnOverviewValue.ReadOnly = true;
            // 
            // tabPageTestSettings
            // 
            this.tabPageTestSettings.Controls.Add(this.shadowPanel2);
            resources.ApplyResources(this.tabPageTestSettings, "tabPageTestSettings");
            this.tabPageTestSettings.Name = "tabPageTestSettings";
            this.tabPageTestSettings.UseVisualStyleBackColor = true;
            // 
            // shadowPanel2
            // 
            this.shadowPanel2.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel2.Controls.Add(this.dataGridViewTestSettings);
            resources.ApplyResources(this.shadowPanel2, "shadowPanel2");
            this.shadowPanel2.Name = "shadowPanel2";
            this.shadowPanel2.PanelColor = System.Drawing.Color.Empty;
            // 
            // dataGridViewTestSettings
            // 
            this.dataGridViewTestSettings.AllowUserToAddRows = false;
            this.dataGridViewTestSettings.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridViewTestSettings, "dataGridViewTestSettings");
            this.dataGridViewTestSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTestSettings.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewTestSettings.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewTestSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTestSettings.ColumnHeadersVisible = false;
            this.dataGridViewTestSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dataGridViewTestSettings.Name = "dataGridViewTestSettings";
            this.dataGridViewTestSettings.ReadOnly = true;
            this.dataGridViewTestSettings.RowHeadersVisible = false;
            this.dataGridViewTestSettings.RowTemplate.Height = 24;
            this.dataGridViewTestSettings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // tabPageTraces
            // 
            this.tabPageTraces.Controls.Add(this.tableLayoutPanel11);
            resources.ApplyResources(this.tabPageTraces, "tabPageTraces");
            this.tabPageTraces.Name = "tabPageTraces";
            this.tabPageTraces.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.shadowPanel6, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 0, 1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // shadowPanel6
            // 
            this.shadowPanel6.BorderColor = System.Drawing.Color.Empty;
            this.shadowPanel6.Controls.Add(this.zedGraphControlTraces);
            resources.ApplyResources(this.shadowPanel6, "shadowPanel6");
            this.shadowPanel6.Name = "shadowPanel6";
            this.shadowPanel6.PanelColor = System.Drawing.Color.Empty;
            // 
            // zedGraphControlTraces
            // 
            resources.ApplyResources(this.zedGraphControlTraces, "zedGraphControlTraces");
            this.zedGraphControlTraces.IsAntiAlias = true;
            this.zedGraphControlTraces.IsShowPointValues = true;
            this.zedGraphControlTraces.Name = "zedGraphControlTraces";
            this.zedGraphControlTraces.ScrollGrace = 0D;
            this.zedGraphControlTraces.ScrollMaxX = 0D;
            this.zedGraphControlTraces.ScrollMaxY = 0D;
            this.zedGraphControlTraces.ScrollMaxY2 = 0D;
            this.zedGraphControlTraces.ScrollMinX = 0D;
            this.zedGraphControlTraces.ScrollMinY = 0D;
            this.zedGraphControlTraces.ScrollMinY2 = 0D;
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.grouperEvents, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.grouperMarker, 0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // grouperEvents
            // 
            this.grouperEvents.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperEvents.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperEvents.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperEvents.BorderColor = System.Drawing.Color.Black;
            this.grouperEvents.BorderThickness = 1F;
            this.grouperEvents.Controls.Add(this.dataGridViewEvent);
            this.grouperEvents.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperEvents, "grouperEvents");
            this.grouperEvents.GroupImage = null;
            this.grouperEvents.GroupTitle = "Event";
            this.grouperEvents.Name = "grouperEvents";
            this.grouperEvents.PaintGroupBox = false;
            this.grouperEvents.RoundCorners = 10;
            this.grouperEvents.ShadowColor = System.Drawing.Color.Gray;
            this.grouperEvents.ShadowControl = true;
            this.grouperEvents.ShadowThickness = 3;
            // 
            // dataGridViewEvent
            // 
            this.dataGridViewEvent.AllowUserToAddRows = false;
            this.dataGridViewEvent.AllowUserToDeleteRows = false;
            this.dataGridViewEvent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewEvent.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnEvent,
            this.dataGridViewTextBoxColumnDistance,
            this.dataGridViewTextBoxColumnLoss,
            this.dataGridViewTextBoxColumnCumulativeLoss,
            this.dataGridViewTextBoxColumnReflectance,
            this.dataGridViewTextBoxColumnSlope,
            this.dataGridViewTextBoxColumnUncertainty,
            this.dataGridViewTextBoxColumnComment});
            this.dataGridViewEvent.ContextMenuStrip = this.contextMenuStripDataGridViewTraces;
            resources.ApplyResources(this.dataGridViewEvent, "dataGridViewEvent");
            this.dataGridViewEvent.Name = "dataGridViewEvent";
            this.dataGridViewEvent.ReadOnly = true;
            this.dataGridViewEvent.RowHeadersVisible = false;
            this.dataGridViewEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumnEvent
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnEvent, "dataGridViewTextBoxColumnEvent");
            this.dataGridViewTextBoxColumnEvent.Name = "dataGridViewTextBoxColumnEvent";
            this.dataGridViewTextBoxColumnEvent.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnDistance
            // 
            dataGridViewCellStyle.Format = "N3";
            dataGridViewCellStyle.NullValue = "-";
            this.dataGridViewTextBoxColumnDistance.DefaultCellStyle = dataGridViewCellStyle;
            resources.ApplyResources(this.dataGridViewTextBoxColumnDistance, "dataGridViewTextBoxColumnDistance");
            this.dataGridViewTextBoxColumnDistance.Name = "dataGridViewTextBoxColumnDistance";
            this.dataGridViewTextBoxColumnDistance.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnLoss
            // 
            dataGridViewCellStyle2.Format = "N3";
            dataGridViewCellStyle2.NullValue = "-";
            this.dataGridViewTextBoxColumnLoss.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumnLoss, "dataGridViewTextBoxColumnLoss");
            this.dataGridViewTextBoxColumnLoss.Name = "dataGridViewTextBoxColumnLoss";
            this.dataGridViewTextBoxColumnLoss.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnCumulativeLoss
            // 
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = "-";
            this.dataGridViewTextBoxColumnCumulativeLoss.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumnCumulativeLoss, "dataGridViewTextBoxColumnCumulativeLoss");
            this.dataGridViewTextBoxColumnCumulativeLoss.Name = "dataGridViewTextBoxColumnCumulativeLoss";
            this.dataGridViewTextBoxColumnCumulativeLoss.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnReflectance
            // 
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = "-";
            this.dataGridViewTextBoxColumnReflectance.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridViewTextBoxColumnReflectance, "dataGridViewTextBoxColumnReflectance");
            this.dataGridViewTextBoxColumnReflectance.Name = "dataGridViewTextBoxColumnReflectance";
            this.dataGridViewTextBoxColumnReflectance.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnSlope
            // 
            dataGridViewCellStyle5.Format = "N3";
            dataGridViewCellStyle5.NullValue = "-";
            this.dataGridViewTextBoxColumnSlope.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumnSlope, "dataGridViewTextBoxColumnSlope");
            this.dataGridViewTextBoxColumnSlope.Name = "dataGridViewTextBoxColumnSlope";
            this.dataGridViewTextBoxColumnSlope.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnUncertainty
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnUncertainty, "dataGridViewTextBoxColumnUncertainty");
            this.dataGridViewTextBoxColumnUncertainty.Name = "dataGridViewTextBoxColumnUncertainty";
            this.dataGridViewTextBoxColumnUncertainty.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnComment
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnComment, "dataGridViewTextBoxColumnComment");
            this.dataGridViewTextBoxColumnComment.Name = "dataGridViewTextBoxColumnComment";
            this.dataGridViewTextBoxColumnComment.ReadOnly = true;
            // 
            // contextMenuStripDataGridViewTraces
            // 
            this.contextMenuStripDataGridViewTraces.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markAsMarkerAToolStripMenuItem,
            this.markAsMarkerBToolStripMenuItem});
            this.contextMenuStripDataGridViewTraces.Name = "contextMenuStripDataGridViewTraces";
            resources.ApplyResources(this.contextMenuStripDataGridViewTraces, "contextMenuStripDataGridViewTraces");
            // 
            // markAsMarkerAToolStripMenuItem
            // 
            this.markAsMarkerAToolStripMenuItem.Name = "markAsMarkerAToolStripMenuItem";
            resources.ApplyResources(this.markAsMarkerAToolStripMenuItem, "markAsMarkerAToolStripMenuItem");
            this.markAsMarkerAToolStripMenuItem.Click += new System.EventHandler(this.markAsMarkerAToolStripMenuItem_Click);
            // 
            // markAsMarkerBToolStripMenuItem
            // 
            this.markAsMarkerBToolStripMenuItem.Name = "markAsMarkerBToolStripMenuItem";
            resources.ApplyResources(this.markAsMarkerBToolStripMenuItem, "markAsMarkerBToolStripMenuItem");
            this.markAsMarkerBToolStripMenuItem.Click += new System.EventHandler(this.markAsMarkerBToolStripMenuItem_Click);
            // 
            // grouperMarker
            // 
            this.grouperMarker.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperMarker.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperMarker.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperMarker.BorderColor = System.Drawing.Color.Black;
            this.grouperMarker.BorderThickness = 1F;
            this.grouperMarker.Controls.Add(this.labelCursorA);
            this.grouperMarker.Controls.Add(this.labelCursorB);
            this.grouperMarker.Controls.Add(this.labelAB);
            this.grouperMarker.Controls.Add(this.textBoxRelDistanceCursorA);
            this.grouperMarker.Controls.Add(this.labelRelDistance);
            this.grouperMarker.Controls.Add(this.textBoxRelDistanceCursorB);
            this.grouperMarker.Controls.Add(this.textBoxRelDistanceAB);
            this.grouperMarker.Controls.Add(this.textBoxRelMagnitudeCursorA);
            this.grouperMarker.Controls.Add(this.labelRelMagnitude);
            this.grouperMarker.Controls.Add(this.textBoxRelMagnitudeCursorB);
            this.grouperMarker.Controls.Add(this.textBoxRelMagnitudeAB);
            this.grouperMarker.Controls.Add(this.textBoxMagnitudeCursor);
            this.grouperMarker.Controls.Add(this.labelMagnitude);
            this.grouperMarker.Controls.Add(this.textBoxMagnitudeB);
            this.grouperMarker.Controls.Add(this.textBoxMagnitudeA);
            this.grouperMarker.Controls.Add(this.labelCursor);
            this.grouperMarker.Controls.Add(this.textBoxDistanceCursor);
            this.grouperMarker.Controls.Add(this.labelDistance);
            this.grouperMarker.Controls.Add(this.textBoxDistanceB);
            this.grouperMarker.Controls.Add(this.textBoxDistanceA);
            this.grouperMarker.Controls.Add(this.labelMarkerB);
            this.grouperMarker.Controls.Add(this.labelMarkerA);
            this.grouperMarker.CustomGroupBoxColor = System.Drawing.Color.White;
            resources.ApplyResources(this.grouperMarker, "grouperMarker");
            this.grouperMarker.GroupImage = null;
            this.grouperMarker.GroupTitle = "Marker";
            this.grouperMarker.Name = "grouperMarker";
            this.grouperMarker.PaintGroupBox = false;
            this.grouperMarker.RoundCorners = 10;
            this.grouperMarker.ShadowColor = System.Drawing.Color.Gray;
            this.grouperMarker.ShadowControl = true;
            this.grouperMarker.ShadowThickness = 3;
            // 
            // labelCursorA
            // 
            resources.ApplyResources(this.labelCursorA, "labelCursorA");
            this.labelCursorA.Name = "labelCursorA";
            // 
            // labelCursorB
            // 
            resources.ApplyResources(this.labelCursorB, "labelCursorB");
            this.labelCursorB.Name = "labelCursorB";
            // 
            // labelAB
            // 
            resources.ApplyResources(this.labelAB, "labelAB");
            this.labelAB.Name = "labelAB";
            // 
            // textBoxRelDistanceCursorA
            // 
            resources.ApplyResources(this.textBoxRelDistanceCursorA, "textBoxRelDistanceCursorA");
            this.textBoxRelDistanceCursorA.Name = "textBoxRelDistanceCursorA";
            // 
            // labelRelDistance
            // 
            resources.ApplyResources(this.labelRelDistance, "labelRelDistance");
            this.labelRelDistance.Name = "labelRelDistance";
            // 
            // textBoxRelDistanceCursorB
            // 
            resources.ApplyResources(this.textBoxRelDistanceCursorB, "textBoxRelDistanceCursorB");
            this.textBoxRelDistanceCursorB.Name = "textBoxRelDistanceCursorB";
            // 
            // textBoxRelDistanceAB
            // 
            resources.ApplyResources(this.textBoxRelDistanceAB, "textBoxRelDistanceAB");
            this.textBoxRelDistanceAB.Name = "textBoxRelDistanceAB";
            // 
            // textBoxRelMagnitudeCursorA
            // 
            resources.ApplyResources(this.textBoxRelMagnitudeCursorA, "textBoxRelMagnitudeCursorA");
            this.textBoxRelMagnitudeCursorA.Name = "textBoxRelMagnitudeCursorA";
            // 
            // labelRelMagnitude
            // 
            resources.ApplyResources(this.labelRelMagnitude, "labelRelMagnitude");
            this.labelRelMagnitude.Name = "labelRelMagnitude";
            // 
            // textBoxRelMagnitudeCursorB
            // 
            resources.ApplyResources(this.textBoxRelMagnitudeCursorB, "textBoxRelMagnitudeCursorB");
            this.textBoxRelMagnitudeCursorB.Name = "textBoxRelMagnitudeCursorB";
            // 
            // textBoxRelMagnitudeAB
            // 
            resources.ApplyResources(this.textBoxRelMagnitudeAB, "textBoxRelMagnitudeAB");
            this.textBoxRelMagnitudeAB.Name = "textBoxRelMagnitudeAB";
            // 
            // textBoxMagnitudeCursor
            // 
            resources.ApplyResources(this.textBoxMagnitudeCursor, "textBoxMagnitudeCursor");
            this.textBoxMagnitudeCursor.Name = "textBoxMagnitudeCursor";
            // 
            // labelMagnitude
            // 
            resources.ApplyResources(this.labelMagnitude, "labelMagnitude");
            this.labelMagnitude.Name = "labelMagnitude";
            // 
            // textBoxMagnitudeB
            // 
            resources.ApplyResources(this.textBoxMagnitudeB, "textBoxMagnitudeB");
            this.textBoxMagnitudeB.Name = "textBoxMagnitudeB";
            // 
            // textBoxMagnitudeA
            // 
            resources.ApplyResources(this.textBoxMagnitudeA, "textBoxMagnitudeA");
            this.textBoxMagnitudeA.Name = "textBoxMagnitudeA";
            // 
            // labelCursor
            // 
            resources.ApplyResources(this.labelCursor, "labelCursor");
            this.labelCursor.Name = "labelCursor";
            // 
            // textBoxDistanceCursor
            // 
            resources.ApplyResources(this.textBoxDistanceCursor, "textBoxDistanceCursor");
            this.textBoxDistanceCursor.Name = "textBoxDistanceCursor";
            // 
            // labelDistance
            // 
            resources.ApplyResources(this.labelDistance, "labelDistance");
            this.labelDistance.Name = "labelDistance";
            // 
            // textBoxDistanceB
            // 
            resources.ApplyResources(this.textBoxDistanceB, "textBoxDistanceB");
            this.textBoxDistanceB.Name = "textBoxDistanceB";
            // 
            // textBoxDistanceA
            // 
            resources.ApplyResources(this.textBoxDistanceA, "textBoxDistanceA");
            this.textBoxDistanceA.Name = "textBoxDistanceA";
            // 
            // labelMarkerB
            // 
            resources.ApplyResources(this.labelMarkerB, "labelMarkerB");
            this.labelMarkerB.Name = "labelMarkerB";
            // 
            // labelMarkerA
            // 
            resources.ApplyResources(this.labelMarkerA, "labelMarkerA");
            this.labelMarkerA.Name = "labelMarkerA";
            // 
            // OTDRDetailPresentation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlCableParameters);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "OTDRDetailPresentation";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControlCableParameters.ResumeLayout(false);
            this.tabPageSummary.ResumeLayout(false);
            this.tabControlSummary.ResumeLayout(false);
            this.tabPageOverview.ResumeLayout(false);
            this.shadowPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOverviewTable)).EndInit();
            this.tabPageTestSettings.ResumeLayout(false);
            this.shadowPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTestSettings)).EndInit();
            this.tabPageTraces.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.shadowPanel6.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.grouperEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvent)).EndInit();
            this.contextMenuStripDataGridViewTraces.ResumeLayout(false);
            this.grouperMarker.ResumeLayout(false);
            this.grouperMarker.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Builds an empty window; no result is loaded, so inputTestResult must be called before
        /// the grids, the graph or PDF export hold data.
        /// </summary>
        public OTDRDetailPresentation()
        {
            InitializeComponent();
            initSettings();

            // Turns on user painting with optimized double buffering so the trace and crosshair
            // repaint with less flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                          System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                          System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Same setup as the parameterless constructor, then loads the given result at once.
        /// </summary>
        public OTDRDetailPresentation(OTDRData otdr_test_result)
        {
            InitializeComponent();
            initSettings();
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                          System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                          System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            // Runs last so the controls and icon already exist when the grids and graph are
            // filled.
            inputTestResult(otdr_test_result);
        }

        private void initSettings()
        {
            //初始化Form Icon
            this.Icon = Properties.Resources.JReporter_logo;
        }

        //menustrip事件回复区
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exports the shown result to PDF only when LocalizationFonts reports that the needed
        /// fonts are available; otherwise the click does nothing.
        /// </summary>
        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (APIs.Misc.LocalizationFonts.Check_Font_Availablity())
            {
                //产生存档对话窗
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                {
                    dialog.DefaultExt = "pdf";
                    dialog.Title = string.Format("{0} PDF",GlobalStrings.Dialog_Save_As);
                    dialog.Filter = "Adobe Reader Document(*.pdf)|*.pdf";

                    // The window title is passed through OmitingChar and written back into
                    // this.Text, so the title itself changes, and the cleaned title plus '.pdf'
                    // becomes the suggested file name.
                    string lefe;
                    string output;
                    lefe = this.Text;
                    output = PDFSummaryReport.OmitingChar(lefe);
                    this.Text = output.ToString();
                    dialog.FileName = string.Format("{0}.pdf", this.Text);
                }

                //判读对话窗状态
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //创建一个PDF Report
                    PDFReport pdf_report_OTDR = new PDFReport();
                    // The document is created before the report content is written into it; both
                    // steps use otdr_test_result and run before the save is attempted.
                    pdf_report_OTDR.createPDFDocument();
                    pdf_report_OTDR.createPDFReport<OTDRData>(otdr_test_result);
                    try
                    {
                        //创建PDF档案
                        pdf_report_OTDR.savePDFDocument(dialog.FileName);
                        // Opens the saved file with the program the system associates with .pdf; a
                        // failure here lands in the same catch as a failed save.
                        System.Diagnostics.Process.Start(dialog.FileName);
                    }
                    catch//档案无法被访问
                    {
                        // Any exception from saving or opening, not only an access error, shows
                        // this one message.
                        CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible,
                                                  GlobalStrings.MessageBox_Error,
                                                  CustomMessageBox.CustomButtons.OK,
                                                  CustomMessageBox.CustomIcon.Error);
                    }
                }
            }
        }

        //otdr_test_result的传入指令
        public void inputTestResult(OTDRData otdr_test_result)
        {
            //控制显示的元素
            this.otdr_test_result = otdr_test_result;

            //控制是否翻译语言
            initLocalizationText();

            //产生window标题名称 + otdr_test_result.gen_params_block.cable_id
            this.Text = string.Format("{0} - {1}", GlobalStrings.TestResult_OTDR, otdr_test_result.gen_params_block.cable_id);

            #region overview table set
            //取出数据库中存档的时间信息
            DateTime myUnxTimeStamp = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // date_time_stamp is taken as seconds after the Unix epoch; the resulting DateTime has
            // unspecified kind and no time-zone shift is applied.
            DateTime testDateTime = myUnxTimeStamp.AddSeconds(otdr_test_result.fxd_params_block.date_time_stamp);
            // Fallback text in the current culture's default format, kept if the parse below
            // fails.
            string varDate = testDateTime.ToString();

            //转换时间为database存档的格式
            string[] dts = { Database_1_0.ts_d_M_yyyy + " " + Database_1_0.ts_tt_hh_mm_ss, Database_1_0.ts_dd_MM_yyyy + " " + Database_1_0.ts_tt_hh_mm_ss };

            DateTime myDateTime;
            // The same instant is printed with the current culture and parsed back against the two
            // database patterns under invariant culture. This succeeds only when the current
            // culture prints in one of those patterns, and then the value is reformatted with the
            // user's date and time settings.
            if (DateTime.TryParseExact((new DateTime(1970, 1, 1, 0, 0, 0, 0)).AddSeconds(otdr_test_result.fxd_params_block.date_time_stamp).ToString(), dts, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out myDateTime))
            {
                varDate = myDateTime.ToString(Properties.Settings.Default.dateFormat + " " + Properties.Settings.Default.timeFomat, Database_1_0.cultureInfo);
            }

            //输出otdr test pick的结果
            dataGridViewOverviewTable.Rows.Clear();
            // Rows are cleared first so that calling inputTestResult again replaces the table
            // instead of appending to it; the order of these Adds is the order shown.
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.Report_Date_Time, varDate });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Cable_Name, otdr_test_result.gen_params_block.cable_id });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Fiber_Name, otdr_test_result.gen_params_block.fiber_id });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Wavelength, string.Format("{0} (nm)", otdr_test_result.gen_params_block.nominal_wavelength) });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Origin, otdr_test_result.gen_params_block.originating_location });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_End, otdr_test_result.gen_params_block.terminating_location });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Operator, otdr_test_result.gen_params_block.operator_name });
            dataGridViewOverviewTable.Rows.Add(new object[] { GlobalStrings.TestResult_Comment, otdr_test_result.gen_params_block.comment });
            #endregion

            #region test settings
            // The test-settings grid is rebuilt the same way, label in the first column and value
            // in the second.
            dataGridViewTestSettings.Rows.Clear();
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.OTDR_Device_Name, otdr_test_result.sup_params_block.OTDR_mainframe_id });
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.OTDR_Device_ID, otdr_test_result.sup_params_block.OTDR_mainframe_sn });
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.OTDR_Optical_Module_Name, otdr_test_result.sup_params_block.optical_module_id });
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.OTDR_Optical_Module_ID, otdr_test_result.sup_params_block.optical_module_sn });
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.Report_Version, otdr_test_result.sup_params_block.software_revision });
            // Only the first entry of pulse_widths_used is shown; an empty array throws here.
            dataGridViewTestSettings.Rows.Add(new object[] { string.Format("{0} (ns)", GlobalStrings.OTDR_Pulse), otdr_test_result.fxd_params_block.pulse_widths_used[0] });
            dataGridViewTestSettings.Rows.Add(new object[] { GlobalStrings.OTDR_Average, otdr_test_result.fxd_params_block.no_of_avg });
            // Range comes from acquisition_range converted by getDistFromTime with the group
            // index, then multiplied by 0.001 and rounded to three places away from zero; for
            // example, a converted 12345 shows as 12.345.
            dataGridViewTestSettings.Rows.Add(new object[] { string.Format("{0} ({1})", GlobalStrings.OTDR_Range, otdr_test_result.fxd_params_block.distance_unit),Math.Round((OTDRPostProcessing.getDistFromTime(otdr_test_result.fxd_params_block.acquisition_range, otdr_test_result.fxd_params_block.group_index) * 0.001), 3, MidpointRounding.AwayFromZero) });
            #endregion

            // Always plots scale index 0; displayOTDRData uses this index for both data_per_scale
            // and data_spacing.
            displayOTDRData(0);
        }

        /// <summary>
        /// Fills the event grid and draws the trace for one data scale; index must be valid for
        /// both data_per_scale and data_spacing.
        /// </summary>
        private void displayOTDRData(int index)
        {
            #region data grid view (events)
            dataGridViewEvent.Rows.Clear();
            // Running sum of event losses, shown in the cumulative-loss column; for example,
            // stored losses of 300 and 450 give rows of 0.3 and 0.75.
            double totalLoss = 0D;


            //计算插入损害
            double zTotalDistance = 0D;


            // After this loop zTotalDistance holds the distance of the last event in the list, in
            // unscaled getDistFromTime units; it is overwritten on each pass, not summed, and
            // stays 0 when there are no events.
            foreach (Event evt in otdr_test_result.key_events_block.data_per_event)
            {
                totalLoss += evt.event_loss * 0.001;
                zTotalDistance = OTDRPostProcessing.getDistFromTime(evt.event_propagation_time, otdr_test_result.fxd_params_block.group_index);

                // A zero attenuation coefficient puts null in the slope cell, which the column's
                // NullValue shows as '-'. Distance, loss, reflectance and slope are the stored
                // values times 0.001.
                if (evt.attn_coefficient_fiber != 0)
                    dataGridViewEvent.Rows.Add(new object[] { evt.event_no, OTDRPostProcessing.getDistFromTime(evt.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, evt.event_loss * 0.001, totalLoss, evt.event_reflectance * 0.001, evt.attn_coefficient_fiber * 0.001, OTDRPostProcessing.getLossMeasTech(evt.loss_meas_technique), evt.comment });
                else
                    dataGridViewEvent.Rows.Add(new object[] { evt.event_no, OTDRPostProcessing.getDistFromTime(evt.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, evt.event_loss * 0.001, totalLoss, evt.event_reflectance * 0.001, null, OTDRPostProcessing.getLossMeasTech(evt.loss_meas_technique), evt.comment });
            }
            #endregion

            #region graph controler
            PointPairList spd = new PointPairList();
            {
                // Each sample i becomes a point at the distance of sample i times 0.001 and a
                // value of data_points[i]/scale_factor. The two 0.001 factors cancel, so 20000
                // with a scale factor of 1000 gives 20. Each point's tag is tooltip text with both
                // values rounded to three places.
                for (int i = 0; i < otdr_test_result.data_pts_block.data_per_scale[index].total_data_points; i++)
                {
                    spd.Add(new PointPair(
                    (double)OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[index], otdr_test_result.fxd_params_block.group_index) * 0.001,
                    ((double)otdr_test_result.data_pts_block.data_per_scale[index].data_points[i] * 0.001 / (otdr_test_result.data_pts_block.data_per_scale[index].scale_factor * 0.001)), generateCurveLineTagDistance(Math.Round((double)OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[index], otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.AwayFromZero), Math.Round(((double)otdr_test_result.data_pts_block.data_per_scale[index].data_points[i] * 0.001 / (otdr_test_result.data_pts_block.data_per_scale[index].scale_factor * 0.001)), 3, MidpointRounding.AwayFromZero))));
                    // Plotting stops 10 raw getDistFromPoint units past the last event, and the
                    // sample that crosses the limit is added before the break. With the last event
                    // at 5000, samples are kept up to the first one beyond 5010; with no events,
                    // the first sample beyond 10 ends the trace.
                    if (zTotalDistance + 10 < (double)OTDRPostProcessing.getDistFromPoint(i, otdr_test_result.fxd_params_block.data_spacing[index], otdr_test_result.fxd_params_block.group_index))
                        break;
                }

                // Drops everything from an earlier draw, including marker lines and the crosshair,
                // while the marker text boxes keep their contents.
                clearAllGraphPane();
                //title
                zedGraphControlTraces.GraphPane.Title.Text = GlobalStrings.TestResult_OTDR_Traces;

                //X
                zedGraphControlTraces.GraphPane.XAxis.Title.Text = string.Format("{0} ({1})", GlobalStrings.TestResult_Distance, otdr_test_result.fxd_params_block.distance_unit);
                //Y
                zedGraphControlTraces.GraphPane.YAxis.Title.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

                //不同的判定模式给出不同的颜色
                if (OTDRPostProcessing.getEVTARAPassFail(otdr_test_result) == Structure.CommonStructure.ResultType.PASS)
                    zedGraphControlTraces.GraphPane.AddCurve(GlobalStrings.TestResult_OTDR_Traces, spd, Color.Green, SymbolType.None);
                else
                    zedGraphControlTraces.GraphPane.AddCurve(GlobalStrings.TestResult_OTDR_Traces, spd, Color.Red, SymbolType.None);
                // This first refresh fits the axes to the trace, so the threshold captions below
                // are placed from the fitted scale minimums.
                refreshAllGraphPane();

                // A limit of 0 adds no caption. The reflectance and splitter limits are shown as
                // stored, while the splice and connector limits are divided by 100.
                if (otdr_test_result.jalnovan_config_block.reflectance_loss_limit != 0)
                    insertThresholdTextBox(zedGraphControlTraces.GraphPane, otdr_test_result.jalnovan_config_block.reflectance_loss_limit, "Reflectance Loss Threshold");

                //*0.01 = /100
                if (otdr_test_result.jalnovan_config_block.splice_loss_limit != 0)
                    insertThresholdTextBox(zedGraphControlTraces.GraphPane, otdr_test_result.jalnovan_config_block.splice_loss_limit * 0.01, "Splice Loss Threshold");

                if (otdr_test_result.jalnovan_config_block.splitter_loss_limit != 0)
                    insertThresholdTextBox(zedGraphControlTraces.GraphPane, otdr_test_result.jalnovan_config_block.splitter_loss_limit, "Splitter Loss Threshold");

                //*0.01 = /100
                if (otdr_test_result.jalnovan_config_block.connector_loss_limit != 0)
                    insertThresholdTextBox(zedGraphControlTraces.GraphPane, otdr_test_result.jalnovan_config_block.connector_loss_limit * 0.01, "Connector Loss Threshold");

                //此处会让scale modify
                refreshAllGraphPane();

                //十字光标的显示模式
                initCursor(zedGraphControlTraces);
            }
            #endregion
        }

        /// <summary>
        /// Styles the pane with grey grids, a gradient fill, a reversed Y axis so larger values
        /// plot lower, a hidden title and hidden legend entries. It then fits both axes to the
        /// union of all curve ranges, marker curves included.
        /// </summary>
        private void setGraphPaneSettings(ZedGraphControl zgc)
        {
            GraphPane gp = zgc.GraphPane;
            // Sentinels: MinValue plus MaxValue cancel to 0, so the zero-sum test in the loop
            // seeds the range from the first curve.
            double plotGraph_x_max = double.MinValue;
            double plotGraph_x_min = double.MaxValue;
            double plotGraph_y_max = double.MinValue;
            double plotGraph_y_min = double.MaxValue;           

            //x轴与y轴增失水平线
            gp.XAxis.MajorGrid.Color = Color.Gray;
            gp.XAxis.MajorGrid.IsVisible = true;
            gp.YAxis.MajorGrid.Color = Color.Gray;
            gp.YAxis.MajorGrid.IsVisible = true;

            //背景颜色
            gp.Fill.Color = SystemColors.InactiveCaption;
            gp.Fill.SecondaryValueGradientColor = Color.White;
            gp.Fill.Type = FillType.GradientByColorValue;

            //y轴向下
            gp.YAxis.Scale.IsReverse = true;
            gp.AxisChange();


            //4D右键事件
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgc_ContextMenuBuilder);

            //设置标题
            gp.Title.IsVisible = false;

            //去除lable栏内的曲线叙述
            foreach (CurveItem inCurve in gp.CurveList)
            {
                // Hides each curve's legend entry, so only the plotted lines and captions show.
                inCurve.Label.IsVisible = false;

                //从取出的最大值→用以重新设定scale
                double in_max_x;
                double in_max_y;
                double in_min_x;
                double in_min_y;
                inCurve.GetRange(out in_min_x, out in_max_x, out in_min_y, out in_max_y, true, true, gp);
                
                if (plotGraph_x_max + plotGraph_x_min + plotGraph_y_max + plotGraph_y_min == 0)
                {
                    plotGraph_y_max = in_max_y;
                    plotGraph_y_min = in_min_y;
                    plotGraph_x_max = in_max_x;
                    plotGraph_x_min = in_min_x;
                }
                else
                {
                    if (in_max_y > plotGraph_y_max) plotGraph_y_max = in_max_y;
                    if (in_max_x > plotGraph_x_max) plotGraph_x_max = in_max_x;
                    if (in_min_x < plotGraph_x_min) plotGraph_x_min = in_min_x;
                    if (in_min_y < plotGraph_y_min) plotGraph_y_min = in_min_y;
                }
            }

            // The axes are pinned to the data bounds with no margin; for example, a trace from 0
            // to 30 and 2 to 25 gets exactly those limits. With no curves, the sentinel values are
            // written as the limits.
            gp.XAxis.Scale.Max = plotGraph_x_max;
            gp.XAxis.Scale.Min = plotGraph_x_min;
            gp.YAxis.Scale.Max = plotGraph_y_max;
            gp.YAxis.Scale.Min = plotGraph_y_min;

            gp.AxisChange();
            // Queues a repaint so the new scale shows.
            zgc.Invalidate();
        }

        /// <summary>
        /// Refreshes only the trace control; every marker change calls this to refit the axes.
        /// </summary>
        private void refreshAllGraphPane()
        {
            setGraphPaneSettings(zedGraphControlTraces);
        }

        private void clearAllGraphPane()
        {
            //Tag不会被清除掉
            zedGraphControlTraces.GraphPane.GraphObjList.Clear();
            zedGraphControlTraces.GraphPane.CurveList.Clear();
        }

        /// <summary>
        /// Runs each time ZedGraph builds its right-click menu. It renames the built-in items by
        /// their keys, removes three of them and adds the marker items.
        /// </summary>
        void zgc_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // These keys name ZedGraph's built-in items; if a key were absent, the indexer would
            // return null and this line would throw.
            menuStrip.Items["copy"].Text = GlobalStrings.Context_Copy;
            menuStrip.Items["save_as"].Text = GlobalStrings.Context_Save_Image_As;
            menuStrip.Items["show_val"].Text = GlobalStrings.Context_Show_Point_Values;
            menuStrip.Items["unzoom"].Text = GlobalStrings.Context_Unzoom;
            menuStrip.Items["undo_all"].Text = GlobalStrings.Context_Undo_All_Zoom;

            //清除原生唯读参数
            menuStrip.Items.RemoveByKey("set_default");
            menuStrip.Items.RemoveByKey("print");
            menuStrip.Items.RemoveByKey("page_setup");

            // Items are added only when their key is absent, so the same menu never gets
            // duplicates.
            if (!menuStrip.Items.ContainsKey("mark_as_A"))
            {
                ToolStripMenuItem mark_as_A = new ToolStripMenuItem();
                mark_as_A.Name = "mark_as_A";
                // The click point is stored in Tag, but markAsMarkerAToolStripMenuItem_Click reads
                // the selected event-grid row, so the marker goes to that event's distance.
                mark_as_A.Tag = mousePt;
                mark_as_A.Text = string.Format("{0} A", GlobalStrings.Context_Mark_As_Marker);
                mark_as_A.Click += new EventHandler(markAsMarkerAToolStripMenuItem_Click);
                menuStrip.Items.Add(mark_as_A);
            }

            if (!menuStrip.Items.ContainsKey("mark_as_B"))
            {
                ToolStripMenuItem mark_as_B = new ToolStripMenuItem();
                mark_as_B.Name = "mark_as_B";
                mark_as_B.Tag = mousePt;
                mark_as_B.Text = string.Format("{0} B", GlobalStrings.Context_Mark_As_Marker);
                mark_as_B.Click += new EventHandler(markAsMarkerBToolStripMenuItem_Click);
                menuStrip.Items.Add(mark_as_B);
            }

            if (!menuStrip.Items.ContainsKey("clear_marker"))
            {
                ToolStripMenuItem clear_marker = new ToolStripMenuItem();
                clear_marker.Name = "clear_marker";
                // The control is placed in Tag because clear_marker_Click casts Tag back to
                // ZedGraphControl.
                clear_marker.Tag = sender;
                clear_marker.Text = GlobalStrings.Context_Clear_All_Markers;
                clear_marker.Click += new EventHandler(clear_marker_Click);
                menuStrip.Items.Add(clear_marker);
            }
        }

        /// <summary>
        /// Removes both marker curves and their captions, refits the axes and blanks every marker
        /// and cursor box. Each of the three clear methods blanks a different relative pair, so all
        /// three are needed.
        /// </summary>
        void clear_marker_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem StripItem = (ToolStripMenuItem)sender;            
            ZedGraphControl zgc = (ZedGraphControl)StripItem.Tag;
            GraphPane gp = zgc.GraphPane;
            removeVerticalMarker(zedGraphControlTraces.GraphPane, "Marker A");
            removeVerticalMarker(zedGraphControlTraces.GraphPane, "Marker B");
            // The refit after removal lets the axes stop covering the removed lines' range.
            refreshAllGraphPane();

            //清除显示距离
            clearMarkerAInfo();
            clearMarkerBInfo();
            clearCursorInfo();
        }

        /// <summary>
        /// Tooltip text for one trace point, shown because IsShowPointValues is on; the caller
        /// passes x and y already rounded to three places.
        /// </summary>
        private string generateCurveLineTagDistance(double x, double y)
        {
            return string.Format("Magnitude: {0} (dB)\nDistance: {1} (km)", y, x);
        }

        /// <summary>
        /// Adds a threshold caption at the left edge. The Y offset grows 0.8 axis units with each
        /// object already in GraphObjList, so after clearAllGraphPane the first caption sits at the
        /// Y minimum and the second at minimum plus 0.8, lower on the reversed axis.
        /// </summary>
        private void insertThresholdTextBox(GraphPane gp, double value, string threshold_name)
        {
            TextObj text = new TextObj(
            string.Format("{0}: {1} (dB)",threshold_name,value), gp.XAxis.Scale.Min, 
            gp.YAxis.Scale.Min + (double)(gp.GraphObjList.Count * 0.8), CoordType.AxisXYScale); //位移是为了防止重叠

            // The threshold name in Tag identifies the caption among the pane's graph objects.
            text.Tag = threshold_name;
            text.FontSpec.Border.IsVisible = false;
            text.FontSpec.StringAlignment = StringAlignment.Center;
            text.FontSpec.Size = 15;
            text.Location.AlignH = AlignH.Left;
            text.Location.AlignV = AlignV.Top;
            text.IsClippedToChartRect = true;
            text.IsVisible = true;

            //insert method
            if (!gp.GraphObjList.Contains(text))
                gp.GraphObjList.Add(text);
        }

        /// <summary>
        /// Draws a horizontal IndianRed line at y_point across the current X scale, with a boxed
        /// caption. The line's Tag holds the caption so the two can be handled as a pair, as with
        /// the vertical markers.
        /// </summary>
        private void insertThresholdMarker(GraphPane gp, double y_point, string threshold_name)
        {
            PointPairList pp = new PointPairList();
            {
                pp.Add(gp.XAxis.Scale.Min, y_point);
                pp.Add(gp.XAxis.Scale.Max, y_point); //尾端是由收集到数据为主
            }

            LineItem myCurve = new LineItem(threshold_name, pp, Color.IndianRed, SymbolType.None);
            myCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            myCurve.Line.Width = (float)2.0; //浮流量
            myCurve.IsVisible = true;

            myCurve.Label.IsVisible = true;

            //label
            TextObj myText = new TextObj(threshold_name, gp.YAxis.Scale.Min, y_point, CoordType.AxisXYScale);
            myText.Tag = threshold_name;
            myText.FontSpec.Border.IsVisible = true;
            myText.FontSpec.Fill = new Fill(Color.White, Color.IndianRed, 45f); // slope   
            myText.FontSpec.StringAlignment = StringAlignment.Center;
            myText.FontSpec.Size = 15;
            myText.Location.AlignH = AlignH.Left;
            myText.Location.AlignV = AlignV.Top;
            myText.IsClippedToChartRect = true;
            myText.IsVisible = true;

            //add graph obj
            myCurve.Tag = myText;

            if (!gp.GraphObjList.Contains(myText))
                gp.GraphObjList.Add(myText);

            if (!gp.CurveList.Contains(myCurve))
                gp.CurveList.Add(myCurve);
        }

        /// <summary>
        /// Creates the crosshair from the current scale limits, so it has to run after the axes are
        /// fitted, then hooks the mouse-move handler that drives it.
        /// </summary>
        private void initCursor(ZedGraphControl zc)
        {
            //initial coordinates
            vertical_cursor = new LineObj(0, zc.GraphPane.YAxis.Scale.Min, 0, zc.GraphPane.YAxis.Scale.Max);
            horizontal_cursor = new LineObj(zc.GraphPane.XAxis.Scale.Min, 0, zc.GraphPane.XAxis.Scale.Max, 0);

            //遮蔽屏障
            vertical_cursor.IsClippedToChartRect = true;
            horizontal_cursor.IsClippedToChartRect = true;

            //dash mode
            horizontal_cursor.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            vertical_cursor.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            //add method
            zc.GraphPane.GraphObjList.Add(vertical_cursor);
            zc.GraphPane.GraphObjList.Add(horizontal_cursor);

            //event trigger
            zc.MouseMoveEvent += new ZedGraphControl.ZedMouseEventHandler(zc_MouseMoveEvent);
        }

        /// <summary>
        /// Shows the data coordinates under the mouse and moves the crosshair. Returning true tells
        /// ZedGraph the move was handled; returning false lets its default handling run.
        /// </summary>
        private bool zc_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            PointF mousePt = new PointF(e.X, e.Y);
            GraphPane gp = sender.MasterPane.FindChartRect(mousePt);

            // gp will be null if the PointF p in Not within any chart rect
            // if p is within a chart rect, gp contains a reference to the GraphPane that corresponds to
            // that chart rect
            if (gp != null)
            {
                double x, y;
                gp.ReverseTransform(mousePt, out x, out y);
                // Cursor values are written with two decimals in the current culture, and
                // calculateRelDistance parses these same boxes back.
                this.textBoxDistanceCursor.Text = x.ToString("f2");
                this.textBoxMagnitudeCursor.Text = y.ToString("f2");

                // Moves the vertical line to the mouse X and the horizontal line to the mouse Y,
                // both in axis units.
                vertical_cursor.Location.X1 = vertical_cursor.Location.X = (double)x;
                horizontal_cursor.Location.Y1 = horizontal_cursor.Location.Y = (double)y;

                // Must come after the cursor boxes are filled, because the cursor-to-marker
                // differences read them.
                calculateRelDistance();

                sender.AxisChange();
                sender.Invalidate();
                return true;
            }
            else
            {
                // Outside the chart the cursor boxes are blanked, but the crosshair and the
                // relative boxes keep their last values.
                this.textBoxDistanceCursor.Text = string.Empty;
                this.textBoxMagnitudeCursor.Text = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Recomputes all three difference pairs; the mouse-move handler calls it on every move
        /// inside the chart.
        /// </summary>
        private void calculateRelDistance()
        {
            calculateRelDistanceAB();
            calculateRelDistanceCursorA();
            calculateRelDistanceCursorB();
        }

        /// <summary>
        /// Shows A minus B for distance and for magnitude, rounded to three places away from zero;
        /// for example, A 1.250 and B 0.750 give 0.5. Both are blank unless both marker curves are
        /// on the pane.
        /// </summary>
        private void calculateRelDistanceAB()
        {
            if (isVerticalMarkerEnable(zedGraphControlTraces.GraphPane, "Marker A") && isVerticalMarkerEnable(zedGraphControlTraces.GraphPane, "Marker B"))
            {
                // Relies on the marker boxes holding numbers whenever their curves exist, which
                // holds because the marker handlers set both at once.
                this.textBoxRelDistanceAB.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxDistanceA.Text) - Convert.ToDouble(this.textBoxDistanceB.Text)), 3, MidpointRounding.AwayFromZero));
                this.textBoxRelMagnitudeAB.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxMagnitudeA.Text) - Convert.ToDouble(this.textBoxMagnitudeB.Text)), 3, MidpointRounding.AwayFromZero));
            }
            else
            {
                this.textBoxRelDistanceAB.Text = string.Empty;
                this.textBoxRelMagnitudeAB.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows cursor minus marker A; for example, cursor 2.40 and A 1.250 give 1.15. Blank when
        /// A is absent.
        /// </summary>
        private void calculateRelDistanceCursorA()
        {
            if (isVerticalMarkerEnable(zedGraphControlTraces.GraphPane, "Marker A"))
            {
                this.textBoxRelDistanceCursorA.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxDistanceCursor.Text) - Convert.ToDouble(this.textBoxDistanceA.Text)), 3, MidpointRounding.AwayFromZero));
                this.textBoxRelMagnitudeCursorA.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxMagnitudeCursor.Text) - Convert.ToDouble(this.textBoxMagnitudeA.Text)), 3, MidpointRounding.AwayFromZero));
            }
            else
            {
                this.textBoxRelDistanceCursorA.Text = string.Empty;
                this.textBoxRelMagnitudeCursorA.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows cursor minus marker B, computed and rounded the same way as for A; blank when B is
        /// absent.
        /// </summary>
        private void calculateRelDistanceCursorB()
        {
            if (isVerticalMarkerEnable(zedGraphControlTraces.GraphPane, "Marker B"))
            {
                this.textBoxRelDistanceCursorB.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxDistanceCursor.Text) - Convert.ToDouble(this.textBoxDistanceB.Text)), 3, MidpointRounding.AwayFromZero));
                this.textBoxRelMagnitudeCursorB.Text = Convert.ToString(Math.Round((Convert.ToDouble(this.textBoxMagnitudeCursor.Text) - Convert.ToDouble(this.textBoxMagnitudeB.Text)), 3, MidpointRounding.AwayFromZero));
            }
            else
            {
                this.textBoxRelDistanceCursorB.Text = string.Empty;
                this.textBoxRelMagnitudeCursorB.Text = string.Empty;
            }
        }

        /// <summary>
        /// Adds a vertical red line at x_point spanning the current Y scale, with a caption at the
        /// top edge. The line's Tag holds the caption so removeVerticalMarker can delete both.
        /// </summary>
        private void insertVerticalMarker(GraphPane gp, string marker, double x_point)
        {
            PointPairList pp = new PointPairList();
            {
                pp.Add(x_point, gp.YAxis.Scale.Min);
                pp.Add(x_point, gp.YAxis.Scale.Max); 
            }

            // The curve's label text is the marker name, which is how isVerticalMarkerEnable,
            // getVerticalMarkerXPosition and removeVerticalMarker find it.
            LineItem myCurve = new LineItem(marker, pp, Color.Red, SymbolType.None);
            myCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            myCurve.Line.Width = (float)2.0; //浮流量
            myCurve.IsVisible = true;

            //surpress curve in legend (去除显示隐藏的曲线)
            myCurve.Label.IsVisible = false; 

            //label
            TextObj myText;
            // With the reversed Y axis the minimum is drawn at the top, so the caption goes at
            // Min; otherwise Max is the top.
            if (gp.YAxis.Scale.IsReverse)
            {
                myText = new TextObj(marker, x_point, gp.YAxis.Scale.Min, CoordType.AxisXYScale);
            }
            else
            {
                myText = new TextObj(marker, x_point, gp.YAxis.Scale.Max, CoordType.AxisXYScale);
            }

            myText.Tag = marker;
            myText.FontSpec.Border.IsVisible = true;
            myText.FontSpec.Fill = new Fill(Color.White, Color.Red, 45f); // slope   
            myText.FontSpec.StringAlignment = StringAlignment.Center;
            myText.FontSpec.Size = 15;
            myText.Location.AlignH = AlignH.Left;
            myText.Location.AlignV = AlignV.Top;
            myText.IsClippedToChartRect = true;
            myText.IsVisible = true;

            //add graph obj
            myCurve.Tag = myText;
            gp.GraphObjList.Add(myText);

            gp.CurveList.Add(myCurve);
        }

        /// <summary>
        /// Returns the X of the first point of the first curve whose label contains the marker
        /// name, or 0 when none matches, so 0 cannot be told apart from a marker placed at 0.
        /// </summary>
        private double getVerticalMarkerXPosition(GraphPane gp, string marker)
        {
            foreach (CurveItem inCurveItem in gp.CurveList)
            {
                if (inCurveItem.Label.Text.Contains(marker))
                    return inCurveItem.Points[0].X;
            } 

            return 0d;
        }

        /// <summary>
        /// Matches by substring of the curve label, so any curve whose label contains the marker
        /// name counts as that marker.
        /// </summary>
        private bool isVerticalMarkerEnable(GraphPane gp, string marker)
        {
            foreach (CurveItem inCurveItem in gp.CurveList)
            {
                if (inCurveItem.Label.Text.Contains(marker))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Removes only the first match, together with its caption in GraphObjList. The break is
        /// required because changing CurveList inside the foreach would make the next iteration
        /// throw.
        /// </summary>
        private void removeVerticalMarker(GraphPane gp, string marker)
        {
            foreach (CurveItem inCurveItem in gp.CurveList)
            {
                if (inCurveItem.Label.Text.Contains(marker))
                {
                    // Casts the curve's Tag, so a matching curve must carry a GraphObj there, as
                    // insertVerticalMarker sets.
                    gp.GraphObjList.Remove((GraphObj)inCurveItem.Tag);
                    gp.CurveList.Remove(inCurveItem);
                    break;
                }
            }
        }

        /// <summary>
        /// Blanks marker A's boxes and the A-B pair; the cursor-to-A pair is blanked by
        /// clearCursorInfo.
        /// </summary>
        private void clearMarkerAInfo()
        {
            this.textBoxMagnitudeA.Text = string.Empty;
            this.textBoxDistanceA.Text = string.Empty;
            this.textBoxRelMagnitudeAB.Text = string.Empty;
            this.textBoxRelDistanceAB.Text = string.Empty;
        }

        /// <summary>
        /// Blanks marker B's boxes and the cursor-to-B pair; the A-B pair is blanked by
        /// clearMarkerAInfo.
        /// </summary>
        private void clearMarkerBInfo()
        {
            this.textBoxMagnitudeB.Text = string.Empty;
            this.textBoxDistanceB.Text = string.Empty;
            this.textBoxRelMagnitudeCursorB.Text = string.Empty;
            this.textBoxRelDistanceCursorB.Text = string.Empty;
        }

        /// <summary>
        /// Blanks the cursor boxes and the cursor-to-A pair.
        /// </summary>
        private void clearCursorInfo()
        {
            this.textBoxMagnitudeCursor.Text = string.Empty;
            this.textBoxDistanceCursor.Text = string.Empty;
            this.textBoxRelMagnitudeCursorA.Text = string.Empty;
            this.textBoxRelDistanceCursorA.Text = string.Empty;
        }

        /// <summary>
        /// Replaces the designer texts with GlobalStrings values. The distance and slope headers
        /// include distance_unit from otdr_test_result, so that field must be set first, as
        /// inputTestResult does.
        /// </summary>
        private void initLocalizationText()
        {
            #region menustrip
            this.fileToolStripMenuItem.Text = GlobalStrings.Menustrip_File;
            this.exitToolStripMenuItem.Text = GlobalStrings.Menustrip_Exit;
            this.exportToolStripMenuItem.Text = GlobalStrings.Menustrip_Export;
            #endregion

            this.tabPageSummary.Text = GlobalStrings.TestResult_Summary;
            this.tabPageTraces.Text = GlobalStrings.TestResult_OTDR_Traces;


            this.tabPageOverview.Text = GlobalStrings.Presentation_Overview;
            this.tabPageTestSettings.Text = GlobalStrings.Presentation_Test_Settings;

            #region dataGrid (event)
            this.dataGridViewTextBoxColumnEvent.HeaderText = GlobalStrings.TestResult_Events;
            this.dataGridViewTextBoxColumnDistance.HeaderText = string.Format("{0} ({1})", GlobalStrings.TestResult_Distance, otdr_test_result.fxd_params_block.distance_unit);
            this.dataGridViewTextBoxColumnLoss.HeaderText = string.Format("{0} (dB)", GlobalStrings.TestResult_Loss);
            this.dataGridViewTextBoxColumnCumulativeLoss.HeaderText = string.Format("{0} (dB)", GlobalStrings.TestResult_Cumulative_Loss);
            this.dataGridViewTextBoxColumnReflectance.HeaderText = string.Format("{0} (dB)", GlobalStrings.TestResult_Reflectance);
            // The slope header reads as dB per distance unit, matching the attenuation values
            // shown in that column.
            this.dataGridViewTextBoxColumnSlope.HeaderText = string.Format("{0} (dB/{1})", GlobalStrings.TestResult_Slope, otdr_test_result.fxd_params_block.distance_unit);
            this.dataGridViewTextBoxColumnUncertainty.HeaderText = GlobalStrings.TestResult_Uncertainty;
            this.dataGridViewTextBoxColumnComment.HeaderText = GlobalStrings.TestResult_Comment;            

            this.grouperEvents.GroupTitle = GlobalStrings.TestResult_Events;
            this.grouperMarker.GroupTitle = GlobalStrings.TestResult_Marker;

            this.labelDistance.Text = GlobalStrings.TestResult_Distance;
            this.labelMagnitude.Text = GlobalStrings.TestResult_Magnitude;
            this.labelRelDistance.Text = GlobalStrings.TestResult_Section_Length;
            this.labelRelMagnitude.Text = GlobalStrings.TestResult_Section_Loss;
            this.labelCursor.Text = GlobalStrings.TestResult_Cursor;

            this.labelMarkerA.Text = string.Format("{0} A",GlobalStrings.TestResult_Marker);
            this.labelMarkerB.Text = string.Format("{0} B", GlobalStrings.TestResult_Marker);
            this.labelCursorA.Text = string.Format("{0} -> A", GlobalStrings.TestResult_Cursor);
            this.labelCursorB.Text = string.Format("{0} -> B", GlobalStrings.TestResult_Cursor);

            this.markAsMarkerAToolStripMenuItem.Text = string.Format("{0} A", GlobalStrings.Context_Mark_As_Marker);
            this.markAsMarkerBToolStripMenuItem.Text = string.Format("{0} B", GlobalStrings.Context_Mark_As_Marker);
            #endregion
        }

        /// <summary>
        /// Puts marker A at the distance of the first selected event row, and does nothing without
        /// a selection. The axes are refitted first so the new line spans the current Y scale.
        /// </summary>
        private void markAsMarkerAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewEvent.SelectedRows.Count > 0)
            {
                refreshAllGraphPane();
                removeVerticalMarker(zedGraphControlTraces.GraphPane, "Marker A"); 
                // Unboxes the Distance cell as double, which works because displayOTDRData adds
                // doubles there. The old A marker is removed first so only one exists.
                insertVerticalMarker(zedGraphControlTraces.GraphPane, "Marker A", (double)dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnDistance.Name].Value);
                this.textBoxDistanceA.Text = Convert.ToString(Convert.ToDouble(dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnDistance.Name].Value).ToString("0.000"));
                // The magnitude box for A takes the value of the row's Loss cell.
                this.textBoxMagnitudeA.Text = Convert.ToString((double)dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnLoss.Name].Value);
                // Only the A-B pair is recomputed here; the cursor pairs update on the next mouse
                // move inside the chart.
                calculateRelDistanceAB();
            }
        }

        /// <summary>
        /// Works like the marker A handler, for marker B and its boxes.
        /// </summary>
        private void markAsMarkerBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewEvent.SelectedRows.Count > 0)
            {
                refreshAllGraphPane();
                removeVerticalMarker(zedGraphControlTraces.GraphPane, "Marker B");
                insertVerticalMarker(zedGraphControlTraces.GraphPane, "Marker B", (double)dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnDistance.Name].Value);
                this.textBoxDistanceB.Text = Convert.ToString(Convert.ToDouble(dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnDistance.Name].Value).ToString("0.000"));
                this.textBoxMagnitudeB.Text = Convert.ToString((double)dataGridViewEvent.SelectedRows[0].Cells[dataGridViewTextBoxColumnLoss.Name].Value);
                calculateRelDistanceAB(); 
            }
        }
    }
}
