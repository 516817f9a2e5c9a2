/*
 * Declares the state of the copper detail window: Windows Forms controls for the summary,
 * crossover, per-parameter plot, length, delay and resistance pages and the menus, then string
 * constants, localized label strings and one ZedGraph PointPairList per curve. Eleven
 * measured-parameter pages, insertion loss through impedance, repeat one set of declarations: an
 * outer TableLayoutPanel, a ShadowPanel, an inner TableLayoutPanel, a worst-case Grouper with six
 * grid columns, a settings Grouper, and one or two group boxes of pair check boxes. Wherever both
 * are declared, each end has as many pair check boxes as it has point lists for that parameter.
 * NEXT and ACRN use the six unordered pairings of the four pin pairs, ACRF uses the twelve ordered
 * ones, and the power-sum pages use one entry per pin pair. The point lists are instance fields
 * created empty, so they start non-null and any method of the class can read or refill them in any
 * order.
 */
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation
    {
        // The controls that InitializeComponent and its parts 2 to 6 create and lay out.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Image list for the pass/fail icons. Controls that take an ImageList, such as a
        /// TabControl or its pages, pick an image by index. The order in which images are added
        /// therefore decides which icon each index shows, and inserting an image shifts every later
        /// index.
        /// </summary>
        private System.Windows.Forms.ImageList imageListPassFail;
        private ShadowPanel.ShadowPanel shadowPanel;
        /// <summary>
        /// TabControl for the window's pages. A TabPage field shows nothing until it is added to a
        /// TabControl's Controls collection, so declaring a page here does not by itself make it
        /// visible.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlCableParameters;
        private System.Windows.Forms.TabPage tabPageSummary;
        private System.Windows.Forms.TabControl tabControlSummary;
        private System.Windows.Forms.TabPage tabPageOverview;
        /// <summary>
        /// Declared as OrientedTextLabel rather than as a Windows Forms Label. Code that gathers
        /// Label instances by type, or loops over arrays of Label, will not reach the local and
        /// remote end captions.
        /// </summary>
        private CustomControl.OrientAbleTextControls.OrientedTextLabel orientedTextLabelRemote;
        private CustomControl.OrientAbleTextControls.OrientedTextLabel orientedTextLabelLocal;
        private System.Windows.Forms.Label labelSummaryCableDelay;
        private ShadowPanel.ShadowPanel shadowPanel10;
        private System.Windows.Forms.PictureBox pictureBoxWireMap;
        private ShadowPanel.ShadowPanel shadowPanel1;
        private System.Windows.Forms.DataGridView dataGridViewOverviewTable;
        /// <summary>
        /// Image column for the overview table. A DataGridViewImageColumn cell displays an Image or
        /// Icon value, so rows must put an image in this cell, not a result string or number.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn PassFail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMeasurement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMeasurementTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMargin;
        private System.Windows.Forms.PictureBox pictureBoxSummaryCable;
        private System.Windows.Forms.Label labelSummaryCableLength;
        /// <summary>
        /// Summary labels come in two sets of four, SN, manufacturer, cable name and cable type.
        /// Each set exists once for the remote end and once for the local end, and the two sets use
        /// the same four suffixes, so code can fill them pairwise.
        /// </summary>
        private System.Windows.Forms.Label labelSummaryRemoteCableType;
        private System.Windows.Forms.Label labelSummaryRemoteCableName;
        private System.Windows.Forms.Label labelSummaryRemoteCableManufacturer;
        private System.Windows.Forms.Label labelSummaryRemoteSN;
        private System.Windows.Forms.Label labelSummaryLocalCableType;
        private System.Windows.Forms.Label labelSummaryLocalCableName;
        private System.Windows.Forms.Label labelSummaryLocalCableManufacturer;
        private System.Windows.Forms.Label labelSummaryLocalSN;
        private System.Windows.Forms.Label labelSummaryPassFail;
        private System.Windows.Forms.PictureBox pictureBoxSummaryLocal;
        private System.Windows.Forms.PictureBox pictureBoxSummaryRemote;
        private System.Windows.Forms.TabPage tabPageTestSettings;
        private ShadowPanel.ShadowPanel shadowPanel2;
        /// <summary>
        /// Column3 and Column4 are the only columns declared after this grid. Their names say
        /// nothing about their content, so code that changes the test settings layout should refer
        /// to them by these field names.
        /// </summary>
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
        /// <summary>
        /// The test options page uses a plain Panel, not a ShadowPanel, and a grid named
        /// dgvTestOptions. The other grids use the dataGridView prefix, so a search for grid code
        /// must cover both prefixes.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTestOptions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvTestOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.TabPage tabPageCrossover;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        /// <summary>
        /// The crossover page declares five picture boxes, in the order 1, 2, 4, 5, 3. The number
        /// in the name, not the declaration order, identifies each one.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxCO1;
        private System.Windows.Forms.PictureBox pictureBoxCO2;
        private System.Windows.Forms.PictureBox pictureBoxCO4;
        private System.Windows.Forms.PictureBox pictureBoxCO5;
        private System.Windows.Forms.PictureBox pictureBoxCO3;
        /// <summary>
        /// First of the eleven plot pages. Each page's numbered layout and panel names differ, 11,
        /// 6 and 12 here, so pages are matched by the parameter name in their fields, not by those
        /// numbers.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageInsertionLoss;
        /// <summary>
        /// The AXT window uses the name tableLayoutPanel11 for its PSANEXT page, while here it
        /// belongs to insertion loss. Layout code copied between the two windows has to be checked
        /// page by page.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private ShadowPanel.ShadowPanel shadowPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private CodeVendor.Controls.Grouper grouperInsertionLossWorstCase;
        /// <summary>
        /// Every plot page declares the same six worst-case columns: PairHide, Pair, Value, Limit,
        /// Margin, Freq. Declaration order does not set the order of columns in a grid; that
        /// follows the order in which they are added, so reordering these fields changes nothing on
        /// screen.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnInsertionLossFreq;
        private CodeVendor.Controls.Grouper grouperInsertionLossSettings;
        /// <summary>
        /// Insertion loss has a single group box with no local or remote split. This matches
        /// IL_pair12 to IL_pair78, which also carry no end in their names, and IL_limit, which
        /// serves both.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxInsertionLoss;
        /// <summary>
        /// The box that stands for the whole group is named AllPairs here, but LocalPairs or
        /// RemotePairs on the two-ended pages. Code that finds these boxes by name suffix must
        /// handle both forms.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxInsertionLossAllPairs;
        /// <summary>
        /// Pair boxes are declared from 78 down to 12, the reverse of the point lists. Declaration
        /// order has no effect at run time.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxInsertionLossPair78;
        private System.Windows.Forms.CheckBox checkBoxInsertionLossPair45;
        private System.Windows.Forms.CheckBox checkBoxInsertionLossPair36;
        private System.Windows.Forms.CheckBox checkBoxInsertionLossPair12;
        /// <summary>
        /// Return loss has a local and a remote group box. Each holds four pin-pair boxes and one
        /// group-level Pairs box, the same shape as the power-sum and impedance pages.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageReturnLoss;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private ShadowPanel.ShadowPanel shadowPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private CodeVendor.Controls.Grouper grouperReturnLossWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnReturnLossFreq;
        private CodeVendor.Controls.Grouper grouperReturnLossSettings;
        private System.Windows.Forms.GroupBox groupBoxRemoteReturnLoss;
        private System.Windows.Forms.CheckBox checkBoxReturnLossRemotePair78;
        private System.Windows.Forms.CheckBox checkBoxReturnLossRemotePair45;
        private System.Windows.Forms.CheckBox checkBoxReturnLossRemotePair36;
        private System.Windows.Forms.CheckBox checkBoxReturnLossRemotePair12;
        /// <summary>
        /// A CheckBox does not link itself to the other boxes in its GroupBox. Any coupling between
        /// this group-level box and the four pair boxes comes only from code that handles
        /// CheckedChanged, and setting Checked from code raises that event just as a click does.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxReturnLossRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalReturnLoss;
        private System.Windows.Forms.CheckBox checkBoxReturnLossLocalPair78;
        private System.Windows.Forms.CheckBox checkBoxReturnLossLocalPair45;
        private System.Windows.Forms.CheckBox checkBoxReturnLossLocalPair36;
        private System.Windows.Forms.CheckBox checkBoxReturnLossLocalPair12;
        private System.Windows.Forms.CheckBox checkBoxReturnLossLocalPairs;
        /// <summary>
        /// NEXT pairs two pin pairs without regard to order. With four pin pairs there are 4×3/2 =
        /// 6 combinations, 1236, 1245, 1278, 3645, 3678 and 4578, and each end gets one box per
        /// combination.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageNEXT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private ShadowPanel.ShadowPanel shadowPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private CodeVendor.Controls.Grouper grouperNEXTWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTFreq;
        private CodeVendor.Controls.Grouper grouperNEXTSettings;
        private System.Windows.Forms.GroupBox groupBoxRemoteNEXT;
        /// <summary>
        /// Boxes run from 4578 back to 1236. Each name carries the same digits as the
        /// NEXT_local_pair or NEXT_remote_pair list it sits beside, which lets a handler find its
        /// list by digits.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair4578;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair3678;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair3645;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair1278;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair1245;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePair1236;
        private System.Windows.Forms.CheckBox checkBoxNEXTRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalNEXT;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair4578;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair3678;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair3645;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair1278;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair1245;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPair1236;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocalPairs;
        /// <summary>
        /// Power-sum pages use one curve per pin pair, 12, 36, 45 and 78. Each end therefore has
        /// four pair boxes instead of NEXT's six, matching PSNEXT_local_pair12 to
        /// PSNEXT_remote_pair78.
        /// </summary>
        private System.Windows.Forms.TabPage tabPagePSNEXT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private ShadowPanel.ShadowPanel shadowPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private CodeVendor.Controls.Grouper grouperPSNEXTWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSNEXTFreq;
        private CodeVendor.Controls.Grouper grouperPSNEXTSettings;
        private System.Windows.Forms.GroupBox groupBoxRemotePSNEXT;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTRemotePair78;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTRemotePair45;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTRemotePair36;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTRemotePair12;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalPSNEXT;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTLocalPair78;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTLocalPair45;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTLocalPair36;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTLocalPair12;
        private System.Windows.Forms.CheckBox checkBoxPSNEXTLocalPairs;
        /// <summary>
        /// ACRF keeps the direction of a pairing, so 1236 and 3612 are both present. That gives 4×3
        /// = 12 ordered pairings per end, twice NEXT's six. The twelve LOCAL_PAIR and twelve
        /// REMOTE_PAIR constants cover exactly these twelve digit strings.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageACRF;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private ShadowPanel.ShadowPanel shadowPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private CodeVendor.Controls.Grouper grouperACRFWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRFFreq;
        private CodeVendor.Controls.Grouper grouperACRFSettings;
        private System.Windows.Forms.GroupBox groupBoxRemoteACRF;
        /// <summary>
        /// Declaration order mixes the two directions: 4578 to 1236, then 7812 to 3612, then 1278
        /// last. Locate a box by its digits, not by its position in this list.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair4578;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair3678;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair3645;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair1245;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair1236;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair7812;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair7845;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair7836;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair4536;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair4512;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair3612;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePair1278;
        private System.Windows.Forms.CheckBox checkBoxACRFRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalACRF;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair4578;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair3678;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair3645;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair1245;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair1236;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair7812;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair7845;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair7836;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair4536;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair4512;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair3612;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPair1278;
        private System.Windows.Forms.CheckBox checkBoxACRFLocalPairs;
        private System.Windows.Forms.TabPage tabPagePSACRF;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private ShadowPanel.ShadowPanel shadowPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private CodeVendor.Controls.Grouper grouperPSACRFWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRFFreq;
        private CodeVendor.Controls.Grouper grouperPSACRFSettings;
        private System.Windows.Forms.GroupBox groupBoxRemotePSACRF;
        private System.Windows.Forms.CheckBox checkBoxPSACRFRemotePair78;
        private System.Windows.Forms.CheckBox checkBoxPSACRFRemotePair45;
        private System.Windows.Forms.CheckBox checkBoxPSACRFRemotePair36;
        private System.Windows.Forms.CheckBox checkBoxPSACRFRemotePair12;
        private System.Windows.Forms.CheckBox checkBoxPSACRFRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalPSACRF;
        private System.Windows.Forms.CheckBox checkBoxPSACRFLocalPair78;
        private System.Windows.Forms.CheckBox checkBoxPSACRFLocalPair45;
        private System.Windows.Forms.CheckBox checkBoxPSACRFLocalPair36;
        private System.Windows.Forms.CheckBox checkBoxPSACRFLocalPair12;
        private System.Windows.Forms.CheckBox checkBoxPSACRFLocalPairs;
        /// <summary>
        /// ACRN uses NEXT's six unordered pairings per end. Like NEXT, PSNEXT and PSACRN, its point
        /// lists include a _limit_dB_rule list beside _limit.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageACRN;
        /// <summary>
        /// Here tableLayoutPanel1 belongs to the ACRN page, while the AXT window uses that name for
        /// its PSAACRF page. The same numbered name means different pages in the two windows.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ShadowPanel.ShadowPanel shadowPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CodeVendor.Controls.Grouper grouperACRNWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnACRNFreq;
        private CodeVendor.Controls.Grouper grouperACRNSettings;
        private System.Windows.Forms.GroupBox groupBoxRemoteACRN;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair4578;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair3678;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair3645;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair1278;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair1245;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePair1236;
        private System.Windows.Forms.CheckBox checkBoxACRNRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalACRN;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair4578;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair3678;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair3645;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair1278;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair1245;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPair1236;
        private System.Windows.Forms.CheckBox checkBoxACRNLocalPairs;
        private System.Windows.Forms.TabPage tabPagePSACRN;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ShadowPanel.ShadowPanel shadowPanel15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CodeVendor.Controls.Grouper grouperPSACRNWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPSACRNFreq;
        private CodeVendor.Controls.Grouper grouperPSACRNSettings;
        private System.Windows.Forms.GroupBox groupBoxRemotePSACRN;
        private System.Windows.Forms.CheckBox checkBoxPSACRNRemotePair78;
        private System.Windows.Forms.CheckBox checkBoxPSACRNRemotePair45;
        private System.Windows.Forms.CheckBox checkBoxPSACRNRemotePair36;
        private System.Windows.Forms.CheckBox checkBoxPSACRNRemotePair12;
        private System.Windows.Forms.CheckBox checkBoxPSACRNRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalPSACRN;
        private System.Windows.Forms.CheckBox checkBoxPSACRNLocalPair78;
        private System.Windows.Forms.CheckBox checkBoxPSACRNLocalPair45;
        private System.Windows.Forms.CheckBox checkBoxPSACRNLocalPair36;
        private System.Windows.Forms.CheckBox checkBoxPSACRNLocalPair12;
        private System.Windows.Forms.CheckBox checkBoxPSACRNLocalPairs;
        /// <summary>
        /// Length and delay each have a GroupBox and a DataGridView inside their own ShadowPanel.
        /// They are plain tables, with no Grouper or pair check boxes as on the plot pages.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageLengthDelay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private ShadowPanel.ShadowPanel shadowPanel18;
        private System.Windows.Forms.GroupBox grpBxDelay;
        private System.Windows.Forms.DataGridView dataGridViewDelay;
        private ShadowPanel.ShadowPanel shadowPanel11;
        private System.Windows.Forms.GroupBox grpBxLength;
        private System.Windows.Forms.DataGridView dataGridViewLength;
        /// <summary>
        /// The resistance page declares three group boxes, each next to one grid: grpBxDCRUP2P with
        /// dataGridViewDCRUP2P, grpBxDCRUIP with dataGridViewDCRUInP, and grpBxDCLoopResistance
        /// with dataGridViewResistance. The spelling IP in the box name and InP in the grid name
        /// differ.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageResistance;
        private ShadowPanel.ShadowPanel shadowPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResistance;
        private System.Windows.Forms.GroupBox grpBxDCRUP2P;
        private System.Windows.Forms.DataGridView dataGridViewDCRUP2P;
        private System.Windows.Forms.GroupBox grpBxDCRUIP;
        private System.Windows.Forms.DataGridView dataGridViewDCRUInP;
        private System.Windows.Forms.GroupBox grpBxDCLoopResistance;
        private System.Windows.Forms.DataGridView dataGridViewResistance;
        /// <summary>
        /// The locator pages have a single group box with no end split and no group-level Pairs
        /// box. NEXT Locator has the six unordered pairings, and RL Locator has the four pin pairs.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageNEXTLocator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
        private ShadowPanel.ShadowPanel shadowPanel21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel42;
        private CodeVendor.Controls.Grouper grouperNEXTLocatorWorstCase;
        /// <summary>
        /// Only the two locator pages declare their worst-case DataGridView as a field here. Their
        /// six columns follow the same PairHide to Freq pattern as the other plot pages.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewNEXTLocator;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnNEXTLocatorFreq;
        private CodeVendor.Controls.Grouper grouperNEXTLocatorSettings;
        private System.Windows.Forms.GroupBox groupBoxNEXTLocator;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair4578;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair3678;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair3645;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair1278;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair1245;
        private System.Windows.Forms.CheckBox checkBoxNEXTLocatorPair1236;
        private System.Windows.Forms.TabPage tabPageRLLocator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel43;
        private ShadowPanel.ShadowPanel shadowPanel22;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel44;
        private CodeVendor.Controls.Grouper grouperRLLocatorWorstCase;
        private System.Windows.Forms.DataGridView dataGridViewRLLocator;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorPairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRLLocatorFreq;
        private CodeVendor.Controls.Grouper grouperRLLocatorSettings;
        private System.Windows.Forms.GroupBox groupBoxRLLocator;
        private System.Windows.Forms.CheckBox checkBoxRLLocatorPair78;
        private System.Windows.Forms.CheckBox checkBoxRLLocatorPair45;
        private System.Windows.Forms.CheckBox checkBoxRLLocatorPair36;
        private System.Windows.Forms.CheckBox checkBoxRLLocatorPair12;
        /// <summary>
        /// Impedance has the power-sum shape, four pin-pair boxes per end. These match
        /// Impedance_local_pair12 to Impedance_remote_pair78, and one Impedance_limit serves both
        /// ends.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageImpedance;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private ShadowPanel.ShadowPanel shadowPanel19;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private CodeVendor.Controls.Grouper grouperImpedanceWorstCase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedancePairHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedancePair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedanceValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedanceLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedanceMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnImpedanceFreq;
        private CodeVendor.Controls.Grouper grouperImpedanceSettings;
        private System.Windows.Forms.GroupBox groupBoxRemoteImpedance;
        private System.Windows.Forms.CheckBox checkBoxImpedanceRemotePair78;
        private System.Windows.Forms.CheckBox checkBoxImpedanceRemotePair45;
        private System.Windows.Forms.CheckBox checkBoxImpedanceRemotePair36;
        private System.Windows.Forms.CheckBox checkBoxImpedanceRemotePair12;
        private System.Windows.Forms.CheckBox checkBoxImpedanceRemotePairs;
        private System.Windows.Forms.GroupBox groupBoxLocalImpedance;
        private System.Windows.Forms.CheckBox checkBoxImpedanceLocalPair78;
        private System.Windows.Forms.CheckBox checkBoxImpedanceLocalPair45;
        private System.Windows.Forms.CheckBox checkBoxImpedanceLocalPair36;
        private System.Windows.Forms.CheckBox checkBoxImpedanceLocalPair12;
        private System.Windows.Forms.CheckBox checkBoxImpedanceLocalPairs;
        /// <summary>
        /// The plots overview has its own local and remote probe grids, the Overview names. These
        /// are separate controls from the grids on the test probes page, so showing probe data in
        /// both places means writing it to both grids.
        /// </summary>
        private System.Windows.Forms.TabPage tabPagePlotsOverview;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private ShadowPanel.ShadowPanel shadowPanel17;
        private System.Windows.Forms.DataGridView dataGridViewLocalTestProbeOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnLocalOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private ShadowPanel.ShadowPanel shadowPanel16;
        private System.Windows.Forms.DataGridView dataGridViewRemoteTestProbeOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnRemoteOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// Picture boxes named for five parameters. pictureBoxACRN is declared apart from the other
        /// four, further down beside the DCRU grids. A PictureBox shows only the Image assigned to
        /// it, so each of the five needs its own image.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxInsertionLoss;
        private System.Windows.Forms.PictureBox pictureBoxReturnLoss;
        private System.Windows.Forms.PictureBox pictureBoxNEXT;
        private System.Windows.Forms.PictureBox pictureBoxACRF;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        /// <summary>
        /// The overview declares two grids. This one has four columns: dataGridViewTextBoxColumn1,
        /// MinLength, DelaySkew and Delta. dataGridViewLengthDelayResistance follows with Pair,
        /// Length, Delay and Resistance.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewLengthDelayResistanceWorstValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewMinLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewDelaySkew;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewDelta;
        private System.Windows.Forms.DataGridView dataGridViewLengthDelayResistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnOverviewResistance;
        /// <summary>
        /// Declared as a SplitContainer despite its name. Its children go into Panel1 and Panel2,
        /// and the split between them is set by SplitterDistance, not by table rows or columns.
        /// </summary>
        private System.Windows.Forms.SplitContainer DCRUtableLayoutPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// dgDCRU_IP and dgDCRU_P2P each have three columns declared after them, for pair, ohms and
        /// percent. The resistance tab's dataGridViewDCRUInP and dataGridViewDCRUP2P are different
        /// grids. Writing values means picking the grid by its exact field name.
        /// </summary>
        private System.Windows.Forms.DataGridView dgDCRU_IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxValueOhms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxValuePercen;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgDCRU_P2P;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxPair1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxValueOhms1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxValuePercen1;
        private System.Windows.Forms.PictureBox pictureBoxACRN;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yAxisScaleToolStripMenuItem;
        /// <summary>
        /// With CheckOnClick set, a ToolStripMenuItem flips Checked on each click. Without it,
        /// Checked changes only when code sets it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem invertedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xAxisScaleToolStripMenuItem;
        /// <summary>
        /// Linear and logarithmic are two separate items. ToolStripMenuItem has no radio grouping,
        /// so keeping only one of them checked is left to code.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem linearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logarithmicToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem markersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ethernetStandardsToolStripMenuItem;
        /// <summary>
        /// Named worstCase here, while the AXT window names its marker item
        /// worstMarginToolStripMenuItem. A handler written for one window has to be adjusted to the
        /// other's field name.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem worstCaseToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        /// <summary>
        /// dataGridView1 and dataGridView2 each have four text columns declared after them, 15 to
        /// 18 and 19 to 22. Only their field names tell the two grids apart.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        /// <summary>
        /// Each result table here leads with an image column for its pass/fail icon. Column5 leads
        /// LengthPair, Length and LengthLimit. Its cells take an Image value, as with PassFail
        /// above.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnLengthPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnLengthLimit;
        /// <summary>
        /// The numbers of the image columns do not follow table order. dataGridViewImageColumn2
        /// leads the delay columns, dataGridViewImageColumn1 the resistance ones, and
        /// dataGridViewImageColumn4 the DCRU ones.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnDelayPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnDelayLimit;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnResistancePair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnResistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnResistanceLimit;
        /// <summary>
        /// The DCRUIP table has five columns after the image: pair, then a value and a limit in
        /// ohms, then a value and a limit in percent. The DCRU set below repeats that shape with
        /// the shorter names Val and Percen.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImagePair2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUIPPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUIPValueOhms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUIPLimitOhms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUIPValuePercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUIPLimitPercent;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUValOhms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRULimitOhms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRUValPercen;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDCRULimitPercen;

        // Curve keys and the Ethernet standard marker names, as the AXT window holds them.
        private const string FORTY_G_BASE_T = "40GBASE-T";
        /// <summary>
        /// The text is "100BASE-TX", which has a -TX suffix that the constant's name lacks. A
        /// lookup by marker name must use this exact string.
        /// </summary>
        private const string HUNDRED_BASE_T = "100BASE-TX";
        /// <summary>
        /// Each key joins two of the pin pairs 12, 36, 45 and 78. The twelve LOCAL_PAIR keys are
        /// all 4×3 = 12 ordered pairings, so 1236 and 3612 are different keys.
        /// </summary>
        private const string LOCAL_PAIR_1236 = "Local Pair 1236";
        private const string LOCAL_PAIR_1245 = "Local Pair 1245";
        private const string LOCAL_PAIR_1278 = "Local Pair 1278";
        /// <summary>
        /// The reverse of LOCAL_PAIR_1236. In the fields declared here, only ACRF has point lists
        /// and boxes for both directions. NEXT and ACRN use just 1236, 1245, 1278, 3645, 3678 and
        /// 4578.
        /// </summary>
        private const string LOCAL_PAIR_3612 = "Local Pair 3612";
        private const string LOCAL_PAIR_3645 = "Local Pair 3645";
        private const string LOCAL_PAIR_3678 = "Local Pair 3678";
        private const string LOCAL_PAIR_4512 = "Local Pair 4512";
        private const string LOCAL_PAIR_4536 = "Local Pair 4536";
        private const string LOCAL_PAIR_4578 = "Local Pair 4578";
        private const string LOCAL_PAIR_7812 = "Local Pair 7812";
        private const string LOCAL_PAIR_7836 = "Local Pair 7836";
        private const string LOCAL_PAIR_7845 = "Local Pair 7845";
        /// <summary>
        /// The same twelve pairings with a "Remote Pair " prefix instead of "Local Pair ". A local
        /// key and a remote key never compare equal, even for the same digits.
        /// </summary>
        private const string REMOTE_PAIR_1236 = "Remote Pair 1236";
        private const string REMOTE_PAIR_1245 = "Remote Pair 1245";
        private const string REMOTE_PAIR_1278 = "Remote Pair 1278";
        private const string REMOTE_PAIR_3612 = "Remote Pair 3612";
        private const string REMOTE_PAIR_3645 = "Remote Pair 3645";
        private const string REMOTE_PAIR_3678 = "Remote Pair 3678";
        private const string REMOTE_PAIR_4512 = "Remote Pair 4512";
        private const string REMOTE_PAIR_4536 = "Remote Pair 4536";
        private const string REMOTE_PAIR_4578 = "Remote Pair 4578";
        private const string REMOTE_PAIR_7812 = "Remote Pair 7812";
        private const string REMOTE_PAIR_7836 = "Remote Pair 7836";
        private const string REMOTE_PAIR_7845 = "Remote Pair 7845";
        /// <summary>
        /// These five strings are the Ethernet standard names declared as constants. Their
        /// declaration order, which is not sorted by speed, has no effect, since each is used by
        /// name.
        /// </summary>
        private const string TEN_BASE_T = "10BASE-T";
        private const string TEN_G_BASE_T = "10GBASE-T";
        private const string THOUSAND_BASE_T = "1000BASE-T";

        // Localized curve labels, set by initLocalizationText.
        private string L_LOCAL_PAIR_1236, L_LOCAL_PAIR_1245, L_LOCAL_PAIR_1278, L_LOCAL_PAIR_3612, L_LOCAL_PAIR_3645, L_LOCAL_PAIR_3678, L_LOCAL_PAIR_4512, L_LOCAL_PAIR_4536, L_LOCAL_PAIR_4578, L_LOCAL_PAIR_7812, L_LOCAL_PAIR_7836, L_LOCAL_PAIR_7845, L_PAIR_3612, L_PAIR_4512, L_PAIR_4536, L_PAIR_7812, L_PAIR_7836, L_PAIR_7845, L_REMOTE_PAIR_1236, L_REMOTE_PAIR_1245, L_REMOTE_PAIR_1278, L_REMOTE_PAIR_3612, L_REMOTE_PAIR_3645, L_REMOTE_PAIR_3678, L_REMOTE_PAIR_4512, L_REMOTE_PAIR_4536, L_REMOTE_PAIR_4578, L_REMOTE_PAIR_7812, L_REMOTE_PAIR_7836, L_REMOTE_PAIR_7845;

        // The points of each curve, refilled by the tab loaders; each starts empty, as the AXT
        // window's do, since a loader may fill another page's list (ACRF fills PSACRF_limit).
        private PointPairList ACRF_limit = new PointPairList(),
            ACRF_local_pair1236 = new PointPairList(),
            ACRF_local_pair1245 = new PointPairList(),
            ACRF_local_pair1278 = new PointPairList(),
            ACRF_local_pair3612 = new PointPairList(),
            ACRF_local_pair3645 = new PointPairList(),
            ACRF_local_pair3678 = new PointPairList(),
            ACRF_local_pair4512 = new PointPairList(),
            ACRF_local_pair4536 = new PointPairList(),
            ACRF_local_pair4578 = new PointPairList(),
            ACRF_local_pair7812 = new PointPairList(),
            ACRF_local_pair7836 = new PointPairList(),
            ACRF_local_pair7845 = new PointPairList(),
            ACRF_remote_pair1236 = new PointPairList(),
            ACRF_remote_pair1245 = new PointPairList(),
            ACRF_remote_pair1278 = new PointPairList(),
            ACRF_remote_pair3612 = new PointPairList(),
            ACRF_remote_pair3645 = new PointPairList(),
            ACRF_remote_pair3678 = new PointPairList(),
            ACRF_remote_pair4512 = new PointPairList(),
            ACRF_remote_pair4536 = new PointPairList(),
            ACRF_remote_pair4578 = new PointPairList(),
            ACRF_remote_pair7812 = new PointPairList(),
            ACRF_remote_pair7836 = new PointPairList(),
            ACRF_remote_pair7845 = new PointPairList(),
            ACRN_limit = new PointPairList(),
            ACRN_limit_dB_rule = new PointPairList(),
            ACRN_local_pair1236 = new PointPairList(),
            ACRN_local_pair1245 = new PointPairList(),
            ACRN_local_pair1278 = new PointPairList(),
            ACRN_local_pair3645 = new PointPairList(),
            ACRN_local_pair3678 = new PointPairList(),
            ACRN_local_pair4578 = new PointPairList(),
            ACRN_remote_pair1236 = new PointPairList(),
            ACRN_remote_pair1245 = new PointPairList(),
            ACRN_remote_pair1278 = new PointPairList(),
            ACRN_remote_pair3645 = new PointPairList(),
            ACRN_remote_pair3678 = new PointPairList(),
            ACRN_remote_pair4578 = new PointPairList(),
            IL_limit = new PointPairList(),
            IL_pair12 = new PointPairList(),
            IL_pair36 = new PointPairList(),
            IL_pair45 = new PointPairList(),
            IL_pair78 = new PointPairList(),
            Impedance_limit = new PointPairList(),
            Impedance_local_pair12 = new PointPairList(),
            Impedance_local_pair36 = new PointPairList(),
            Impedance_local_pair45 = new PointPairList(),
            Impedance_local_pair78 = new PointPairList(),
            Impedance_remote_pair12 = new PointPairList(),
            Impedance_remote_pair36 = new PointPairList(),
            Impedance_remote_pair45 = new PointPairList(),
            Impedance_remote_pair78 = new PointPairList(),
            NEXT_limit = new PointPairList(),
            NEXT_limit_dB_rule = new PointPairList(),
            NEXT_local_pair1236 = new PointPairList(),
            NEXT_local_pair1245 = new PointPairList(),
            NEXT_local_pair1278 = new PointPairList(),
            NEXT_local_pair3645 = new PointPairList(),
            NEXT_local_pair3678 = new PointPairList(),
            NEXT_local_pair4578 = new PointPairList(),
            NEXT_remote_pair1236 = new PointPairList(),
            NEXT_remote_pair1245 = new PointPairList(),
            NEXT_remote_pair1278 = new PointPairList(),
            NEXT_remote_pair3645 = new PointPairList(),
            NEXT_remote_pair3678 = new PointPairList(),
            NEXT_remote_pair4578 = new PointPairList(),
            PSACRF_limit = new PointPairList(),
            PSACRF_local_pair12 = new PointPairList(),
            PSACRF_local_pair36 = new PointPairList(),
            PSACRF_local_pair45 = new PointPairList(),
            PSACRF_local_pair78 = new PointPairList(),
            PSACRF_remote_pair12 = new PointPairList(),
            PSACRF_remote_pair36 = new PointPairList(),
            PSACRF_remote_pair45 = new PointPairList(),
            PSACRF_remote_pair78 = new PointPairList(),
            PSACRN_limit = new PointPairList(),
            PSACRN_limit_dB_rule = new PointPairList(),
            PSACRN_local_pair12 = new PointPairList(),
            PSACRN_local_pair36 = new PointPairList(),
            PSACRN_local_pair45 = new PointPairList(),
            PSACRN_local_pair78 = new PointPairList(),
            PSACRN_remote_pair12 = new PointPairList(),
            PSACRN_remote_pair36 = new PointPairList(),
            PSACRN_remote_pair45 = new PointPairList(),
            PSACRN_remote_pair78 = new PointPairList(),
            PSNEXT_limit = new PointPairList(),
            PSNEXT_limit_dB_rule = new PointPairList(),
            PSNEXT_local_pair12 = new PointPairList(),
            PSNEXT_local_pair36 = new PointPairList(),
            PSNEXT_local_pair45 = new PointPairList(),
            PSNEXT_local_pair78 = new PointPairList(),
            PSNEXT_remote_pair12 = new PointPairList(),
            PSNEXT_remote_pair36 = new PointPairList(),
            PSNEXT_remote_pair45 = new PointPairList(),
            PSNEXT_remote_pair78 = new PointPairList();
    }
}
