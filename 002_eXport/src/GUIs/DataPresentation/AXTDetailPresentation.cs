/*
 * Defines a Windows Forms window that shows a detailed AXT cable test result. It has a summary tab
 * and PSANEXT and PSAACRF tabs, and each of those tabs combines a ZedGraph chart, a worst-case
 * grid and per-pair check boxes for the local and remote ends. Each constructor creates the
 * designer controls, attaches grid and tab events, sets the icon and turns on double-buffered
 * painting. The constructor that takes a result then hands it to inputTestResult, so the controls
 * exist before any data reaches them. Menu handlers close the window, export a PDF of the stored
 * result, show or hide limit markers and redraw the graphs. Pair names exist twice: as fixed key
 * strings and as localized captions built from GlobalStrings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using System.ComponentModel;
using ZedGraph;
using System.Resources;
using CustomControl.OrientAbleTextControls;
using CodeVendor.Controls;
using eXport.Structure;
using eXport.APIs.ReportModule;
using eXport.Localization;

namespace eXport.GUIs.DataPresentation
{
    public partial class AXTDetailPresentation : Form
    {
        #region "readonly property"
        /// <summary>
        /// Fixed, non-localized pair keys for the six unordered combinations of the four pairs 12,
        /// 36, 45 and 78. The L_ fields further down hold the text the user sees.
        /// </summary>
        private const string PAIR_12 = "Pair 12";
        private const string PAIR_36 = "Pair 36";
        private const string PAIR_45 = "Pair 45";
        private const string PAIR_78 = "Pair 78";
        private const string PAIR_1236 = "Pair 1236";
        private const string PAIR_1245 = "Pair 1245";
        private const string PAIR_1278 = "Pair 1278";
        private const string PAIR_3645 = "Pair 3645";
        private const string PAIR_3678 = "Pair 3678";
        private const string PAIR_4578 = "Pair 4578";

        /// <summary>
        /// Per-end key strings, so the local and remote measurements of the same pair keep distinct
        /// names. The four single pairs come first; the twelve pair combinations follow.
        /// </summary>
        private const string LOCAL_PAIR_12 = "Local Pair 12";
        private const string LOCAL_PAIR_36 = "Local Pair 36";
        private const string LOCAL_PAIR_45 = "Local Pair 45";
        private const string LOCAL_PAIR_78 = "Local Pair 78";
        private const string REMOTE_PAIR_12 = "Remote Pair 12";
        private const string REMOTE_PAIR_36 = "Remote Pair 36";
        private const string REMOTE_PAIR_45 = "Remote Pair 45";
        private const string REMOTE_PAIR_78 = "Remote Pair 78";

        private const string LOCAL_PAIR_1236 = "Local Pair 1236";
        private const string LOCAL_PAIR_1245 = "Local Pair 1245";
        private const string LOCAL_PAIR_1278 = "Local Pair 1278";
        private const string LOCAL_PAIR_3645 = "Local Pair 3645";
        private const string LOCAL_PAIR_3678 = "Local Pair 3678";
        private const string LOCAL_PAIR_4578 = "Local Pair 4578";
        /// <summary>
        /// From here the pair order is reversed relative to the first six (3612 against 1236). As a
        /// result, each combination appears in both directions for each end: six forward plus six
        /// reversed gives twelve.
        /// </summary>
        private const string LOCAL_PAIR_3612 = "Local Pair 3612";
        private const string LOCAL_PAIR_4512 = "Local Pair 4512";
        private const string LOCAL_PAIR_7812 = "Local Pair 7812";
        private const string LOCAL_PAIR_4536 = "Local Pair 4536";
        private const string LOCAL_PAIR_7836 = "Local Pair 7836";
        private const string LOCAL_PAIR_7845 = "Local Pair 7845";
        private const string REMOTE_PAIR_1236 = "Remote Pair 1236";
        private const string REMOTE_PAIR_1245 = "Remote Pair 1245";
        private const string REMOTE_PAIR_1278 = "Remote Pair 1278";
        private const string REMOTE_PAIR_3645 = "Remote Pair 3645";
        private const string REMOTE_PAIR_3678 = "Remote Pair 3678";
        private const string REMOTE_PAIR_4578 = "Remote Pair 4578";
        private const string REMOTE_PAIR_3612 = "Remote Pair 3612";
        private const string REMOTE_PAIR_4512 = "Remote Pair 4512";
        private const string REMOTE_PAIR_7812 = "Remote Pair 7812";
        private const string REMOTE_PAIR_4536 = "Remote Pair 4536";
        private const string REMOTE_PAIR_7836 = "Remote Pair 7836";
        private const string REMOTE_PAIR_7845 = "Remote Pair 7845";
        /// <summary>
        /// Ethernet standard names as plain text. WORST_MARKER is the text used for the
        /// worst-margin marker.
        /// </summary>
        private const string TEN_BASE_T = "10BASE-T";
        private const string HUNDRED_BASE_T = "100BASE-TX";
        private const string THOUSAND_BASE_T = "1000BASE-T";
        private const string TEN_G_BASE_T = "10GBASE-T";
        private const string FORTY_G_BASE_T = "40GBASE-T";
        private const string WORST_MARKER = "Worst Marker";
        /// <summary>
        /// ZedGraph point lists: one limit line for each measurement (PSANEXT, PSAACRF) plus one
        /// series per end and pair, eighteen lists in all. They are created once with the form and
        /// live as long as it does.
        /// </summary>
        private PointPairList PSANEXT_limit = new PointPairList();
        private PointPairList PSAACRF_limit = new PointPairList();
        private PointPairList PSANEXT_local_pair12 = new PointPairList();
        private PointPairList PSANEXT_local_pair36 = new PointPairList();
        private PointPairList PSANEXT_local_pair45 = new PointPairList();
        private PointPairList PSANEXT_local_pair78 = new PointPairList();

        private PointPairList PSAACRF_local_pair12 = new PointPairList();
        private PointPairList PSAACRF_local_pair36 = new PointPairList();
        private PointPairList PSAACRF_local_pair45 = new PointPairList();
        private PointPairList PSAACRF_local_pair78 = new PointPairList();

        private PointPairList PSANEXT_remote_pair12 = new PointPairList();
        private PointPairList PSANEXT_remote_pair36 = new PointPairList();
        private PointPairList PSANEXT_remote_pair45 = new PointPairList();
        private PointPairList PSANEXT_remote_pair78 = new PointPairList();

        private PointPairList PSAACRF_remote_pair12 = new PointPairList();
        private PointPairList PSAACRF_remote_pair36 = new PointPairList();
        private PointPairList PSAACRF_remote_pair45 = new PointPairList();
        private PointPairList PSAACRF_remote_pair78 = new PointPairList();

        /// <summary>
        /// Ordinary markers use SkyBlue; the worst-margin marker uses OrangeRed so it stands apart
        /// from them.
        /// </summary>
        Color marker_color = Color.SkyBlue;
        Color worst_marker_color = Color.OrangeRed;

        /// <summary>
        /// Column indexes into the grid rows. MEAS_COLUMN_POINTER and TYPE_COLUMN_POINTER are both
        /// 1, so they address the same cell. If a grid's column order changes, both must be updated
        /// together.
        /// </summary>
        private const int FREQ_COLUMN_POINTER = 5;
        private const int MARGIN_COLUMN_POINTER = 4;
        private const int LIMIT_COLUMN_POINTER = 3;
        private const int VALUE_COLUMN_POINTER = 2;
        private const int MEAS_COLUMN_POINTER = 1;
        private const int TYPE_COLUMN_POINTER = 1;
        private const int PAIR_COLUMN_POINTER = 0;

        /// <summary>
        /// Localized pair captions. Because they are instance field initializers, they run before
        /// the constructor body and capture whatever GlobalStrings returns when the form is
        /// created. Switching language later does not change a form that is already open. For
        /// example, if TestResult_Pair returned "Pair", L_PAIR_1236 would read "Pair 1,2-3,6".
        /// </summary>
        string L_PAIR_12 = string.Format("{0} 1,2", GlobalStrings.TestResult_Pair);
        string L_PAIR_36 = string.Format("{0} 3,6", GlobalStrings.TestResult_Pair);
        string L_PAIR_45 = string.Format("{0} 4,5", GlobalStrings.TestResult_Pair);
        string L_PAIR_78 = string.Format("{0} 7,8", GlobalStrings.TestResult_Pair);
        string L_PAIR_1236 = string.Format("{0} 1,2-3,6", GlobalStrings.TestResult_Pair);
        string L_PAIR_1245 = string.Format("{0} 1,2-4,5", GlobalStrings.TestResult_Pair);
        string L_PAIR_1278 = string.Format("{0} 1,2-7,8", GlobalStrings.TestResult_Pair);
        string L_PAIR_3645 = string.Format("{0} 3,6-4,5", GlobalStrings.TestResult_Pair);
        string L_PAIR_3678 = string.Format("{0} 3,6-7,8", GlobalStrings.TestResult_Pair);
        string L_PAIR_4578 = string.Format("{0} 4,5-7,8", GlobalStrings.TestResult_Pair);
        /// <summary>
        /// These four captions, and 3645's reverse below, give the reversed order of the
        /// combinations above. There are twelve unordered-key captions here, although only six
        /// PAIR_ key constants exist.
        /// </summary>
        string L_PAIR_3612 = string.Format("{0} 3,6-1,2", GlobalStrings.TestResult_Pair);
        string L_PAIR_4512 = string.Format("{0} 4,5-1,2", GlobalStrings.TestResult_Pair);
        string L_PAIR_7812 = string.Format("{0} 7,8-1,2", GlobalStrings.TestResult_Pair);
        string L_PAIR_4536 = string.Format("{0} 4,5-3,6", GlobalStrings.TestResult_Pair);
        string L_PAIR_7836 = string.Format("{0} 7,8-3,6", GlobalStrings.TestResult_Pair);
        string L_PAIR_7845 = string.Format("{0} 7,8-4,5", GlobalStrings.TestResult_Pair);
        /// <summary>
        /// Per-end captions put the end word before the pair word. With "Local" and "Pair", for
        /// example, L_LOCAL_PAIR_45 becomes "Local Pair 4,5".
        /// </summary>
        string L_LOCAL_PAIR_12 = string.Format("{0} {1} 1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_36 = string.Format("{0} {1} 3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_45 = string.Format("{0} {1} 4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_78 = string.Format("{0} {1} 7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_12 = string.Format("{0} {1} 1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_36 = string.Format("{0} {1} 3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_45 = string.Format("{0} {1} 4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_78 = string.Format("{0} {1} 7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);

        /// <summary>
        /// Captions for the ordered combinations, one for each LOCAL_ and REMOTE_ combination key
        /// above, twelve per end. Digits are written as "a,b-c,d", so 7836 becomes "7,8-3,6".
        /// </summary>
        string L_LOCAL_PAIR_1236 = string.Format("{0} {1} 1,2-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_1245 = string.Format("{0} {1} 1,2-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_1278 = string.Format("{0} {1} 1,2-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_3645 = string.Format("{0} {1} 3,6-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_3678 = string.Format("{0} {1} 3,6-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_4578 = string.Format("{0} {1} 4,5-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_3612 = string.Format("{0} {1} 3,6-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_4512 = string.Format("{0} {1} 4,5-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_7812 = string.Format("{0} {1} 7,8-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_4536 = string.Format("{0} {1} 4,5-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_7836 = string.Format("{0} {1} 7,8-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_LOCAL_PAIR_7845 = string.Format("{0} {1} 7,8-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_1236 = string.Format("{0} {1} 1,2-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_1245 = string.Format("{0} {1} 1,2-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_1278 = string.Format("{0} {1} 1,2-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_3645 = string.Format("{0} {1} 3,6-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_3678 = string.Format("{0} {1} 3,6-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_4578 = string.Format("{0} {1} 4,5-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_3612 = string.Format("{0} {1} 3,6-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_4512 = string.Format("{0} {1} 4,5-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_7812 = string.Format("{0} {1} 7,8-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_4536 = string.Format("{0} {1} 4,5-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_7836 = string.Format("{0} {1} 7,8-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        string L_REMOTE_PAIR_7845 = string.Format("{0} {1} 7,8-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
        #endregion

        /// <summary>
        /// Holds the result that the PDF export receives. Neither constructor assigns it directly:
        /// the second passes its argument to inputTestResult, and the parameterless one does not
        /// set it at all.
        /// </summary>
        private AXTStructure.OverallAXTFullTestResult axt_test_result;

        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem pDFToolStripMenuItem;
        private ToolStripMenuItem cSVToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem yAxisScaleToolStripMenuItem;
        private ToolStripMenuItem invertedToolStripMenuItem;
        private ToolStripMenuItem xAxisScaleToolStripMenuItem;
        private ToolStripMenuItem linearToolStripMenuItem;
        private ToolStripMenuItem logarithmicToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem markersToolStripMenuItem;
        private ToolStripMenuItem ethernetStandardsToolStripMenuItem;
        private ToolStripMenuItem worstMarginToolStripMenuItem;
        private StatusStrip statusStrip;
        private TabControl tabControlCableParameters;
        private TabPage tabPageSummary;
        private TabPage tabPagePSANEXT;
        private ImageList imageListPassFail;
        private TabPage tabPagePSAACRF;
        private TabControl tabControlSummary;
        private TabPage tabPageOverview;
        private OrientedTextLabel orientedTextLabelRemote;
        private OrientedTextLabel orientedTextLabelLocal;
        private Label labelSummaryCableDelay;
        private ShadowPanel.ShadowPanel shadowPanel1;
        private DataGridView dataGridViewOverviewTable;
        private DataGridViewImageColumn PassFail;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMeasurement;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMeasurementTitle;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMargin;
        private PictureBox pictureBoxSummaryCable;
        private Label labelSummaryCableLength;
        private Label labelSummaryRemoteCableType;
        private Label labelSummaryRemoteCableName;
        private Label labelSummaryRemoteCableManufacturer;
        private Label labelSummaryRemoteSN;
        private Label labelSummaryLocalCableType;
        private Label labelSummaryLocalCableName;
        private Label labelSummaryLocalCableManufacturer;
        private Label labelSummaryLocalSN;
        private Label labelSummaryPassFail;
        private PictureBox pictureBoxSummaryLocal;
        private PictureBox pictureBoxSummaryRemote;
        private TabPage tabPageTestSettings;
        private ShadowPanel.ShadowPanel shadowPanel2;
        private DataGridView dataGridViewTestSettings;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private TabPage tabPageTestProbes;
        private TableLayoutPanel tableLayoutPanel23;
        private ShadowPanel.ShadowPanel shadowPanel8;
        private DataGridView dataGridViewRemoteTestProbe;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnRemote;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
        private ShadowPanel.ShadowPanel shadowPanel9;
        private DataGridView dataGridViewLocalTestProbe;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnLocal;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private TableLayoutPanel tableLayoutPanel11;
        private ShadowPanel.ShadowPanel shadowPanel6;
        private ZedGraphControl zedGraphControlPSANEXT;
        private TableLayoutPanel tableLayoutPanel12;
        private Grouper grouperPSANEXTWorstCase;
        private DataGridView dataGridViewPSANEXT;
        private Grouper grouperPSANEXTSettings;
        private TableLayoutPanel tableLayoutPanel1;
        private ShadowPanel.ShadowPanel shadowPanel3;
        private ZedGraphControl zedGraphControlPSAACRF;
        private TableLayoutPanel tableLayoutPanel2;
        private Grouper grouperPSAACRFWorstCase;
        private DataGridView dataGridViewPSAACRF;
        private Grouper grouperPSAACRFSettings;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTPairHide;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTPair;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTValue;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTLimit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTMargin;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSANEXTFreq;
        private GroupBox groupBoxRemotePSANEXT;
        private CheckBox checkBoxPSANEXTRemotePair78;
        private CheckBox checkBoxPSANEXTRemotePair45;
        private CheckBox checkBoxPSANEXTRemotePair36;
        private CheckBox checkBoxPSANEXTRemotePair12;
        private CheckBox checkBoxPSANEXTRemotePairs;
        private GroupBox groupBoxLocalPSANEXT;
        private CheckBox checkBoxPSANEXTLocalPair78;
        private CheckBox checkBoxPSANEXTLocalPair45;
        private CheckBox checkBoxPSANEXTLocalPair36;
        private CheckBox checkBoxPSANEXTLocalPair12;
        private CheckBox checkBoxPSANEXTLocalPairs;
        private GroupBox groupBoxRemotePSAACRF;
        private CheckBox checkBoxPSAACRFRemotePair78;
        private CheckBox checkBoxPSAACRFRemotePair45;
        private CheckBox checkBoxPSAACRFRemotePair36;
        private CheckBox checkBoxPSAACRFRemotePair12;
        private CheckBox checkBoxPSAACRFRemotePairs;
        private GroupBox groupBoxLocalPSAACRF;
        private CheckBox checkBoxPSAACRFLocalPair78;
        private CheckBox checkBoxPSAACRFLocalPair45;
        private CheckBox checkBoxPSAACRFLocalPair36;
        private CheckBox checkBoxPSAACRFLocalPair12;
        private CheckBox checkBoxPSAACRFLocalPairs;
        private Grouper grouperDisturberList;
        private CheckedListBox checkedListBoxDisturberList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFPairHide;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFPair;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFValue;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFLimit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFMargin;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSAACRFFreq;

        /// <summary>
        /// Parameterless constructor that builds a window without loading a result.
        /// InitializeComponent must run first so the control fields are assigned before
        /// initControlEvents attaches handlers to them.
        /// </summary>
        public AXTDetailPresentation()
        {
            InitializeComponent();
            initControlEvents();
            // Sets the icon last, after the controls and handlers are in place.
            initSettings();

            // Only this constructor detaches the test probe and test settings tabs.
            // TabPages.Remove takes them off the tab strip, but the page objects stay referenced
            // by their fields and could be added back.
            tabControlSummary.TabPages.Remove(tabPageTestProbes);
            tabControlSummary.TabPages.Remove(tabPageTestSettings);

            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the form paint
            // itself through a back buffer without a separate background erase, which reduces
            // flicker on redraw.
            this.SetStyle(ControlStyles.UserPaint
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Constructor for showing a given result. Unlike the parameterless one, it keeps the test
        /// probe and test settings tabs visible.
        /// </summary>
        public AXTDetailPresentation(AXTStructure.OverallAXTFullTestResult axt_test_result)
        {
            // Same setup order as the parameterless constructor: controls, then event handlers,
            // then icon.
            InitializeComponent();
            initControlEvents();
            initSettings();

            this.SetStyle(ControlStyles.UserPaint
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.OptimizedDoubleBuffer, true);

            // Loading the result comes last, so every control, handler and paint style is already
            // in place when inputTestResult fills them.
            inputTestResult(axt_test_result);
        }

        ~AXTDetailPresentation()
        {
        }

        /// <summary>
        /// Only the window icon is set here, taken from the project's resources.
        /// </summary>
        private void initSettings()
        {
            this.Icon = eXport.Properties.Resources.JReporter_logo;
        }

        /// <summary>
        /// Attaches the grid and tab events in code, so the handlers are live only after
        /// InitializeComponent has created the controls.
        /// </summary>
        private void initControlEvents()
        {
            this.tabControlCableParameters.SelectedIndexChanged += new EventHandler(tabControlCableParameters_SelectedIndexChanged);
            this.dataGridViewPSANEXT.DoubleClick += new EventHandler(dataGridViewPSANEXT_DoubleClick);
            this.dataGridViewPSAACRF.DoubleClick += new EventHandler(dataGridViewPSAACRF_DoubleClick);
            // Click is routed to the same handler as DoubleClick, so a single click already runs
            // it. A double click runs it twice, because WinForms raises Click before DoubleClick.
            this.dataGridViewPSANEXT.Click += new EventHandler(dataGridViewPSANEXT_DoubleClick);
            this.dataGridViewPSAACRF.Click += new EventHandler(dataGridViewPSAACRF_DoubleClick);
            // Selection changes and released keys go to separate handlers for each grid, apart
            // from the shared click handler.
            this.dataGridViewPSANEXT.SelectionChanged += new EventHandler(dataGridViewPSANEXT_SelectionChanged);
            this.dataGridViewPSAACRF.SelectionChanged += new EventHandler(dataGridViewPSAACRF_SelectionChanged);
            this.dataGridViewPSANEXT.KeyUp += new KeyEventHandler(dataGridViewPSANEXT_KeyUp);
            this.dataGridViewPSAACRF.KeyUp += new KeyEventHandler(dataGridViewPSAACRF_KeyUp);
        }

        /// <summary>
        /// Closes through Form.Close, so FormClosing handlers still get the chance to cancel.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A new AxtPdfReportDetail is created for every export and receives both this window and
        /// axt_test_result as it stands at click time. A window built with the parameterless
        /// constructor passes a field that its constructor never set.
        /// </summary>
        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AxtPdfReportDetail().SaveFromWindow(this, axt_test_result);
        }

        /// <summary>
        /// Passes the item's current Checked state to displayLimitMarker; this handler only reads
        /// that state and never changes it.
        /// </summary>
        private void ethernetStandardsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            displayLimitMarker(this.ethernetStandardsToolStripMenuItem.Checked);
        }

        /// <summary>
        /// The inverted item's state is not passed on; refreshAllGraphPane is called with no
        /// arguments to redraw the graphs.
        /// </summary>
        private void invertedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            refreshAllGraphPane();
        }
    }
}
