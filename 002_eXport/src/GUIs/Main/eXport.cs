/*
 * Builds the main window's control tree: a menu strip, a toolbar, a status strip and a two-level
 * split layout. The outer split holds two tree views on the left and, on the right, an inner split
 * with two grids above six rounded result panels for copper, fiber and MPO summaries and overall
 * results. InitializeComponent creates every object first, suspends layout, then configures each
 * object, taking most text, size and position from the form's resource manager. It attaches click,
 * draw and worker handlers that live elsewhere in the partial class, then resumes layout. The
 * fields at the end keep references to these objects for the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using CodeVendor.Controls;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Threading;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using System.Timers;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Construction comes before configuration so that cross-references already point at live
        /// objects, for example the grid's ContextMenuStrip, the tree's ImageList and the Recent
        /// item's DropDown. Layout is suspended, and grids and picture boxes are bracketed by
        /// BeginInit and EndInit, so that property changes do not trigger a relayout each time.
        /// ApplyResources sets values from resources; when a property is assigned after that call,
        /// the assignment replaces the resource value. The form sets KeyPreview, so it sees key
        /// presses before the focused control does. It also wires Load to eXport_Load and
        /// FormClosing to eXport_Closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(eXport));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerDataView = new global::System.Windows.Forms.SplitContainer();
            this.dataGridViewTestResults = new global::System.Windows.Forms.DataGridView();
            this.contextMenuStripDataGrid = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.openInANewWindowToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new global::System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cableLabelRenameToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.operatorNameRenameToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cableLabelReplaceToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.operatorNameReplaceToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new global::System.Windows.Forms.ToolStripSeparator();
            this.conversionToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cablePairingToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.t568AT568BToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.t568BT568AToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.reCertificationToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripForNVPValue = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new global::System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.locateTreeItemToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.gvHeron = new global::System.Windows.Forms.DataGridView();
            this.grouperCopperOverallResult = new global::CodeVendor.Controls.Grouper();
            this.lblDCRUP2P_Value = new global::System.Windows.Forms.Label();
            this.lblDCRUIP_Value = new global::System.Windows.Forms.Label();
            this.lblDCRUP2P = new global::System.Windows.Forms.Label();
            this.lblDCRU = new global::System.Windows.Forms.Label();
            this.labelCopperDelay = new global::System.Windows.Forms.Label();
            this.labelCopperDelayTitle = new global::System.Windows.Forms.Label();
            this.labelCopperPSACRN = new global::System.Windows.Forms.Label();
            this.labelCopperACRN = new global::System.Windows.Forms.Label();
            this.labelCopperPSACRNTitle = new global::System.Windows.Forms.Label();
            this.labelCopperACRNTitle = new global::System.Windows.Forms.Label();
            this.labelCopperPSACRF = new global::System.Windows.Forms.Label();
            this.labelCopperACRF = new global::System.Windows.Forms.Label();
            this.labelCopperPSNEXT = new global::System.Windows.Forms.Label();
            this.labelCopperNEXT = new global::System.Windows.Forms.Label();
            this.labelCopperPSACRFTitle = new global::System.Windows.Forms.Label();
            this.labelCopperACRFTitle = new global::System.Windows.Forms.Label();
            this.labelCopperPSNEXTTitle = new global::System.Windows.Forms.Label();
            this.labelCopperNEXTTitle = new global::System.Windows.Forms.Label();
            this.pictureBoxCopperOverallPassFail = new global::System.Windows.Forms.PictureBox();
            this.labelCopperReturnLoss = new global::System.Windows.Forms.Label();
            this.labelCopperInsertionLoss = new global::System.Windows.Forms.Label();
            this.labelCopperResistance = new global::System.Windows.Forms.Label();
            this.labelCopperCableNVP = new global::System.Windows.Forms.Label();
            this.labelCopperOverallCableLength = new global::System.Windows.Forms.Label();
            this.labelCopperMeasurement = new global::System.Windows.Forms.Label();
            this.labelCopperReturnLossTitle = new global::System.Windows.Forms.Label();
            this.labelCopperInsertionLossTitle = new global::System.Windows.Forms.Label();
            this.labelCopperResistanceTitle = new global::System.Windows.Forms.Label();
            this.labelCopperCableNVPTitle = new global::System.Windows.Forms.Label();
            this.labelCopperOverallCableLengthTitle = new global::System.Windows.Forms.Label();
            this.labelCopperMeasurementTitle = new global::System.Windows.Forms.Label();
            this.grouperFiberSummaryResults = new global::CodeVendor.Controls.Grouper();
            this.labelF2W2R2L = new global::System.Windows.Forms.Label();
            this.labelF1W2R2L = new global::System.Windows.Forms.Label();
            this.labelF2W2L2R = new global::System.Windows.Forms.Label();
            this.labelF1W2L2R = new global::System.Windows.Forms.Label();
            this.labelF2W1R2L = new global::System.Windows.Forms.Label();
            this.labelF1W1R2L = new global::System.Windows.Forms.Label();
            this.labelF2W1L2R = new global::System.Windows.Forms.Label();
            this.labelF1W1L2R = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2R2LMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2R2LLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2R2LLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2R2LMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2R2LLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2R2LLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2L2RMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2L2RLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF2W2L2RLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2L2RMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2L2RLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF1W2L2RLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1R2LMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1R2LLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1R2LLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1R2LMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1R2LLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1R2LLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1L2RMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1L2RLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF2W1L2RLoss = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1L2RMargin = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1L2RLimit = new global::System.Windows.Forms.Label();
            this.labelFiberF1W1L2RLoss = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2R2LF2 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2L2RF2 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2R2LF1 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2L2RF1 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1R2LF2 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1L2RF2 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2Margin = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2Loss = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1Limit = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1Loss = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1R2LF1 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1L2RF1 = new global::System.Windows.Forms.Label();
            this.labelFiberCableLabel = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2Limit = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW2 = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1Margin = new global::System.Windows.Forms.Label();
            this.labelFiberSummaryW1 = new global::System.Windows.Forms.Label();
            this.grouperMPOOverallResult = new global::CodeVendor.Controls.Grouper();
            this.labelMPOOperator = new global::System.Windows.Forms.Label();
            this.labelMPOSelectedChannels = new global::System.Windows.Forms.Label();
            this.labelMPOOperatorTitle = new global::System.Windows.Forms.Label();
            this.labelMPOSelectedChannelsTitle = new global::System.Windows.Forms.Label();
            this.pictureBoxMPOPassFail = new global::System.Windows.Forms.PictureBox();
            this.labelMPOWavelength = new global::System.Windows.Forms.Label();
            this.labelMPOCableType = new global::System.Windows.Forms.Label();
            this.labelMPOCableName = new global::System.Windows.Forms.Label();
            this.labelMPOLocalSN = new global::System.Windows.Forms.Label();
            this.labelMPOWavelengthTitle = new global::System.Windows.Forms.Label();
            this.labelMPOCableTypeTitle = new global::System.Windows.Forms.Label();
            this.labelMPOCableNameTitle = new global::System.Windows.Forms.Label();
            this.labelMPOLocalSNTitle = new global::System.Windows.Forms.Label();
            this.grouperMPOSummaryResults = new global::CodeVendor.Controls.Grouper();
            this.labelMPOSummaryRefPolarity = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMarginW2 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLimitW2 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMarginW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLossW2 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLimitW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLossW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMeasuredPolarity = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryRefPolarityTitle = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMarginTitleW2 = new global::System.Windows.Forms.Label();
            this.labelMPOCableLabel = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLimitTitleW2 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMarginTitleW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLossTitleW2 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLimitTitleW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryLossTitleW1 = new global::System.Windows.Forms.Label();
            this.labelMPOSummaryMeasuredPolarityTitle = new global::System.Windows.Forms.Label();
            this.grouperCopperSummaryResults = new global::CodeVendor.Controls.Grouper();
            this.labelCopperSummaryConnectorType = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryConnectorName = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryConnectorManufacturer = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryConnectorTypeTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryConnectorNameTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryConnectorManufacturerTitle = new global::System.Windows.Forms.Label();
            this.labelCopperLimit = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableType = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableName = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableManufacturer = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryRemoteSN = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryLocalSN = new global::System.Windows.Forms.Label();
            this.labelCopperLimitTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableTypeTitle = new global::System.Windows.Forms.Label();
            this.labelCopperCableLabel = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableNameTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryCableManufacturerTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryRemoteSNTitle = new global::System.Windows.Forms.Label();
            this.labelCopperSummaryLocalSNTitle = new global::System.Windows.Forms.Label();
            this.grouperFiberOverallResult = new global::CodeVendor.Controls.Grouper();
            this.labelFiberOperator = new global::System.Windows.Forms.Label();
            this.labelFiberSplices = new global::System.Windows.Forms.Label();
            this.labelFiberConnections = new global::System.Windows.Forms.Label();
            this.labelFiberCableType = new global::System.Windows.Forms.Label();
            this.labelFiberCableName = new global::System.Windows.Forms.Label();
            this.labelFiberReferenceScheme = new global::System.Windows.Forms.Label();
            this.labelFiberOperatorTitle = new global::System.Windows.Forms.Label();
            this.labelFiberSplicesTitle = new global::System.Windows.Forms.Label();
            this.labelFiberConnectionsTitle = new global::System.Windows.Forms.Label();
            this.labelFiberCableTypeTitle = new global::System.Windows.Forms.Label();
            this.labelFiberCableNameTitle = new global::System.Windows.Forms.Label();
            this.labelFiberReferenceSchemeTitle = new global::System.Windows.Forms.Label();
            this.pictureBoxFiberOverallPassFail = new global::System.Windows.Forms.PictureBox();
            this.labelFiberMeasurement = new global::System.Windows.Forms.Label();
            this.labelFiberRefractiveIndex = new global::System.Windows.Forms.Label();
            this.labelFiberPropagationalDelay = new global::System.Windows.Forms.Label();
            this.labelFiberLength = new global::System.Windows.Forms.Label();
            this.labelFiberRemoteSN = new global::System.Windows.Forms.Label();
            this.labelFiberLocalSN = new global::System.Windows.Forms.Label();
            this.labelFiberMeasurementTitle = new global::System.Windows.Forms.Label();
            this.labelFiberRefractiveIndexTitle = new global::System.Windows.Forms.Label();
            this.labelFiberPropagationalDelayTitle = new global::System.Windows.Forms.Label();
            this.labelFiberLengthTitle = new global::System.Windows.Forms.Label();
            this.labelFiberRemoteSNTitle = new global::System.Windows.Forms.Label();
            this.labelFiberLocalSNTitle = new global::System.Windows.Forms.Label();
            this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.statusStrip = new global::System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelFlashMsg = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSelectedRow = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripTotSelectedRecordLength = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTotalRecords = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new global::System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelProgressTime = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelLength = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripCloudStatus = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSpring = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButtonDeviceControl = new global::System.Windows.Forms.ToolStripSplitButton();
            this.connectToDeviceToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.deviceInformationToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.remoteDisplayToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabelConnectionStatus = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelConnectionImage = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new global::System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewProject = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenProject = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveProject = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUSBCable = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUSBDrive = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSearch = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxSearch = new global::System.Windows.Forms.ToolStripComboBox();
            this.toolStripTextBoxSearch = new global::System.Windows.Forms.ToolStripTextBox();
            this.toolStripComboBoxTestType = new global::System.Windows.Forms.ToolStripComboBox();
            this.splitContainerProjectTree = new global::System.Windows.Forms.SplitContainer();
            this.tvHeron = new global::System.Windows.Forms.TreeView();
            this.treeViewProject = new global::System.Windows.Forms.TreeView();
            this.contextMenuStripProjectTree = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.openContainFoldertoolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new global::System.Windows.Forms.ToolStripSeparator();
            this.addToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.siteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.buildingToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.floorToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.telecomRoomToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.rackToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.panelToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.renameTreeViewToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new global::System.Windows.Forms.ToolStripSeparator();
            this.expandAllToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.sortingToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new global::System.Windows.Forms.ToolStripSeparator();
            this.closeProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.imageListProjectTree = new global::System.Windows.Forms.ImageList(this.components);
            this.fromUSBCableToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new global::System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.closeProjectFileToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new global::System.Windows.Forms.ToolStripSeparator();
            this.closeAllProjectsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new global::System.Windows.Forms.ToolStripSeparator();
            this.recentToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRecentOpen = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.uSBCableToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.uSBDriveToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.fromPCToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4Cloud = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new global::System.Windows.Forms.ToolStripSeparator();
            this.oTDRToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new global::System.Windows.Forms.ToolStripSeparator();
            this.importCSVToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.otherDevicesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cM600ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.oLTS85ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mPOLPToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.otherFormatToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.flukeLinkWareflwToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.summaryPDFToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.detailPDFToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.summaryCSVToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.detailCSVToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.companyDetailsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new global::System.Windows.Forms.ToolStripSeparator();
            this.lengthUnitToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.metermToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.feetftToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.reportFormatToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.calibrationDateToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.yAxisInvertedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.plotsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.highResolutionToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.lowResolutionToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.summaryPDFToolStrip = new global::System.Windows.Forms.ToolStripMenuItem();
            this.worstMarginCUToolStrip = new global::System.Windows.Forms.ToolStripMenuItem();
            this.NEXTToolStripMenu = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ILToolStripMenu = new global::System.Windows.Forms.ToolStripMenuItem();
            this.RLToolStripMenu = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cSVReportFormaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.layoutAToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.layoutBToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.WITHDCRUToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.maxPDFPerPageLimitToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tool400StripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tool500StripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.dateFormatToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.dtFormat01ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.dtFormat03ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.dtFormat02ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.timeFormatToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.hrs12ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.hrs24ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.importCheckDuplicateToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.yesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.noToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.QuickView2000ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.yesToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.noToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.openLastProjectOnStartupToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.yesToolStripMenuItem2 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.noToolStripMenuItem2 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.languagesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cestinaToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.deutschToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.espanolToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.finnishToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.francaiseToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.italianoToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.polskiToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.portuguesToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.svenskaToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.simplifiedChineseToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.traditionalChineseToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.koreanToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.turkishToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLBTDirectoryPathToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceSoftwareToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.labelListGeneratorToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.victimListToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cloudToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new global::System.Windows.Forms.ToolStripSeparator();
            this.loginToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new global::System.Windows.Forms.ToolStripSeparator();
            this.serverViewToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new global::System.Windows.Forms.ToolStripSeparator();
            this.logOutToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new global::System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new global::System.Windows.Forms.ToolStripSeparator();
            this.endUserLicenseAgreementToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripLanguage = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.deutschToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cestinaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.espanolToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.traditionalChineseToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.finnishToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.francaiseToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.italianoToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.simplifiedChineseToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.koreanToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.polskaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.portuguesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.svenskaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.turkishToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerRAPIKeepAlive = new global::System.ComponentModel.BackgroundWorker();
            this.dateTimePickerSearch = new global::System.Windows.Forms.DateTimePicker();
            this.backgroundWorkerFirmware = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDetailPDF = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerSummaryPDF = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDetailCSV = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerSummaryCSV = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerUSBDriveImport = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerImportFromPC = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerRenameCableLabel = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerRenameOperatorName = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerReplaceCableLabel = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerReplaceOperatorName = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDeleteTestResults = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCopyTestResults = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCopyOverTestResults = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerUSBCableImport = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDeleteHierarchy = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCopyProject = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerOpenPRX = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerSavePRX = new global::System.ComponentModel.BackgroundWorker();
            this.toolTipProjectTree = new global::System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorkerImportFlukeFLW = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1 = new global::System.ComponentModel.BackgroundWorker();
            this.b = new global::System.ComponentModel.BackgroundWorker();
            this.label1 = new global::System.Windows.Forms.Label();
            this.backgroundwrforwsdDownload = new global::System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new global::System.ComponentModel.BackgroundWorker();
            this.tmrMsgFlash = new global::System.Windows.Forms.Timer(this.components);
            this.splitContainerDataView.Panel1.SuspendLayout();
            this.splitContainerDataView.Panel2.SuspendLayout();
            this.splitContainerDataView.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dataGridViewTestResults)).BeginInit();
            this.contextMenuStripDataGrid.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gvHeron)).BeginInit();
            this.grouperCopperOverallResult.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxCopperOverallPassFail)).BeginInit();
            this.grouperFiberSummaryResults.SuspendLayout();
            this.grouperMPOOverallResult.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxMPOPassFail)).BeginInit();
            this.grouperMPOSummaryResults.SuspendLayout();
            this.grouperCopperSummaryResults.SuspendLayout();
            this.grouperFiberOverallResult.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxFiberOverallPassFail)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainerProjectTree.Panel1.SuspendLayout();
            this.splitContainerProjectTree.Panel2.SuspendLayout();
            this.splitContainerProjectTree.SuspendLayout();
            this.contextMenuStripProjectTree.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.contextMenuStripLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerDataView
            // 
            resources.ApplyResources(this.splitContainerDataView, "splitContainerDataView");
            this.splitContainerDataView.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerDataView.Name = "splitContainerDataView";
            // 
            // splitContainerDataView.Panel1
            // 
            this.splitContainerDataView.Panel1.Controls.Add(this.dataGridViewTestResults);
            this.splitContainerDataView.Panel1.Controls.Add(this.gvHeron);
            // 
            // splitContainerDataView.Panel2
            // 
            resources.ApplyResources(this.splitContainerDataView.Panel2, "splitContainerDataView.Panel2");
            this.splitContainerDataView.Panel2.BackColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperCopperOverallResult);
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperFiberSummaryResults);
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperMPOOverallResult);
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperMPOSummaryResults);
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperCopperSummaryResults);
            this.splitContainerDataView.Panel2.Controls.Add(this.grouperFiberOverallResult);
            // 
            // dataGridViewTestResults
            // 
            this.dataGridViewTestResults.AllowDrop = true;
            this.dataGridViewTestResults.AllowUserToAddRows = false;
            this.dataGridViewTestResults.AllowUserToDeleteRows = false;
            this.dataGridViewTestResults.AllowUserToResizeRows = false;
            this.dataGridViewTestResults.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTestResults.AutoSizeRowsMode = global::System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridViewTestResults.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.dataGridViewTestResults.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTestResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTestResults.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTestResults.ContextMenuStrip = this.contextMenuStripDataGrid;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTestResults.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTestResults, "dataGridViewTestResults");
            this.dataGridViewTestResults.Name = "dataGridViewTestResults";
            this.dataGridViewTestResults.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTestResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTestResults.RowTemplate.Height = 28;
            this.dataGridViewTestResults.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // contextMenuStripDataGrid
            // 
            this.contextMenuStripDataGrid.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.openInANewWindowToolStripMenuItem,
            this.toolStripSeparator10,
            this.renameToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripMenuItemDelete,
            this.toolStripSeparator8,
            this.conversionToolStripMenuItem,
            this.reCertificationToolStripMenuItem,
            this.toolStripForNVPValue,
            this.toolStripSeparator11,
            this.propertiesToolStripMenuItem,
            this.locateTreeItemToolStripMenuItem});
            this.contextMenuStripDataGrid.Name = "contextMenuStripDataGrid";
            resources.ApplyResources(this.contextMenuStripDataGrid, "contextMenuStripDataGrid");
            // 
            // openInANewWindowToolStripMenuItem
            // 
            this.openInANewWindowToolStripMenuItem.Name = "openInANewWindowToolStripMenuItem";
            resources.ApplyResources(this.openInANewWindowToolStripMenuItem, "openInANewWindowToolStripMenuItem");
            this.openInANewWindowToolStripMenuItem.Click += new global::System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cableLabelRenameToolStripMenuItem,
            this.operatorNameRenameToolStripMenuItem});
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            // 
            // cableLabelRenameToolStripMenuItem
            // 
            this.cableLabelRenameToolStripMenuItem.Name = "cableLabelRenameToolStripMenuItem";
            resources.ApplyResources(this.cableLabelRenameToolStripMenuItem, "cableLabelRenameToolStripMenuItem");
            this.cableLabelRenameToolStripMenuItem.Click += new global::System.EventHandler(this.cableLabelRenameToolStripMenuItem_Click);
            // 
            // operatorNameRenameToolStripMenuItem
            // 
            this.operatorNameRenameToolStripMenuItem.Name = "operatorNameRenameToolStripMenuItem";
            resources.ApplyResources(this.operatorNameRenameToolStripMenuItem, "operatorNameRenameToolStripMenuItem");
            this.operatorNameRenameToolStripMenuItem.Click += new global::System.EventHandler(this.operatorNameRenameToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cableLabelReplaceToolStripMenuItem,
            this.operatorNameReplaceToolStripMenuItem});
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            resources.ApplyResources(this.replaceToolStripMenuItem, "replaceToolStripMenuItem");
            // 
            // cableLabelReplaceToolStripMenuItem
            // 
            this.cableLabelReplaceToolStripMenuItem.Name = "cableLabelReplaceToolStripMenuItem";
            resources.ApplyResources(this.cableLabelReplaceToolStripMenuItem, "cableLabelReplaceToolStripMenuItem");
            this.cableLabelReplaceToolStripMenuItem.Click += new global::System.EventHandler(this.cableLabelReplaceToolStripMenuItem_Click);
            // 
            // operatorNameReplaceToolStripMenuItem
            // 
            this.operatorNameReplaceToolStripMenuItem.Name = "operatorNameReplaceToolStripMenuItem";
            resources.ApplyResources(this.operatorNameReplaceToolStripMenuItem, "operatorNameReplaceToolStripMenuItem");
            this.operatorNameReplaceToolStripMenuItem.Click += new global::System.EventHandler(this.operatorNameReplaceToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            resources.ApplyResources(this.toolStripMenuItemDelete, "toolStripMenuItemDelete");
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Click += new global::System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // conversionToolStripMenuItem
            // 
            this.conversionToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cablePairingToolStripMenuItem});
            this.conversionToolStripMenuItem.Name = "conversionToolStripMenuItem";
            resources.ApplyResources(this.conversionToolStripMenuItem, "conversionToolStripMenuItem");
            // 
            // cablePairingToolStripMenuItem
            // 
            this.cablePairingToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.t568AT568BToolStripMenuItem,
            this.t568BT568AToolStripMenuItem});
            this.cablePairingToolStripMenuItem.Name = "cablePairingToolStripMenuItem";
            resources.ApplyResources(this.cablePairingToolStripMenuItem, "cablePairingToolStripMenuItem");
            // 
            // t568AT568BToolStripMenuItem
            // 
            this.t568AT568BToolStripMenuItem.Name = "t568AT568BToolStripMenuItem";
            resources.ApplyResources(this.t568AT568BToolStripMenuItem, "t568AT568BToolStripMenuItem");
            this.t568AT568BToolStripMenuItem.Click += new global::System.EventHandler(this.t568AT568BToolStripMenuItem_Click);
            // 
            // t568BT568AToolStripMenuItem
            // 
            this.t568BT568AToolStripMenuItem.Name = "t568BT568AToolStripMenuItem";
            resources.ApplyResources(this.t568BT568AToolStripMenuItem, "t568BT568AToolStripMenuItem");
            this.t568BT568AToolStripMenuItem.Click += new global::System.EventHandler(this.t568BT568AToolStripMenuItem_Click);
            // 
            // reCertificationToolStripMenuItem
            // 
            this.reCertificationToolStripMenuItem.Name = "reCertificationToolStripMenuItem";
            resources.ApplyResources(this.reCertificationToolStripMenuItem, "reCertificationToolStripMenuItem");
            this.reCertificationToolStripMenuItem.Click += new global::System.EventHandler(this.reCertificationToolStripMenuItem_Click);
            // 
            // toolStripForNVPValue
            // 
            this.toolStripForNVPValue.Name = "toolStripForNVPValue";
            resources.ApplyResources(this.toolStripForNVPValue, "toolStripForNVPValue");
            this.toolStripForNVPValue.Click += new global::System.EventHandler(this.toolStripForNVPValue_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new global::System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // locateTreeItemToolStripMenuItem
            // 
            this.locateTreeItemToolStripMenuItem.Name = "locateTreeItemToolStripMenuItem";
            resources.ApplyResources(this.locateTreeItemToolStripMenuItem, "locateTreeItemToolStripMenuItem");
            this.locateTreeItemToolStripMenuItem.Click += new global::System.EventHandler(this.locateTreeItemToolStripMenuItem_Click);
            // 
            // gvHeron
            // 
            this.gvHeron.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvHeron.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.gvHeron, "gvHeron");
            this.gvHeron.Name = "gvHeron";
            this.gvHeron.RowTemplate.Height = 28;
            this.gvHeron.CellContentClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.gvHeron_CellContentClick);
            // 
            // grouperCopperOverallResult
            // 
            this.grouperCopperOverallResult.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperCopperOverallResult.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperCopperOverallResult.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperCopperOverallResult.BorderColor = global::System.Drawing.Color.Black;
            this.grouperCopperOverallResult.BorderThickness = 1F;
            this.grouperCopperOverallResult.Controls.Add(this.lblDCRUP2P_Value);
            this.grouperCopperOverallResult.Controls.Add(this.lblDCRUIP_Value);
            this.grouperCopperOverallResult.Controls.Add(this.lblDCRUP2P);
            this.grouperCopperOverallResult.Controls.Add(this.lblDCRU);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperDelay);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperDelayTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSACRN);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperACRN);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSACRNTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperACRNTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSACRF);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperACRF);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSNEXT);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperNEXT);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSACRFTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperACRFTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperPSNEXTTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperNEXTTitle);
            this.grouperCopperOverallResult.Controls.Add(this.pictureBoxCopperOverallPassFail);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperReturnLoss);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperInsertionLoss);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperResistance);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperCableNVP);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperOverallCableLength);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperMeasurement);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperReturnLossTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperInsertionLossTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperResistanceTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperCableNVPTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperOverallCableLengthTitle);
            this.grouperCopperOverallResult.Controls.Add(this.labelCopperMeasurementTitle);
            this.grouperCopperOverallResult.CustomGroupBoxColor = global::System.Drawing.Color.White;
            resources.ApplyResources(this.grouperCopperOverallResult, "grouperCopperOverallResult");
            this.grouperCopperOverallResult.GroupImage = null;
            this.grouperCopperOverallResult.GroupTitle = "Overall Result";
            this.grouperCopperOverallResult.Name = "grouperCopperOverallResult";
            this.grouperCopperOverallResult.PaintGroupBox = false;
            this.grouperCopperOverallResult.RoundCorners = 10;
            this.grouperCopperOverallResult.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperCopperOverallResult.ShadowControl = true;
            this.grouperCopperOverallResult.ShadowThickness = 3;
            // 
            // lblDCRUP2P_Value
            // 
            resources.ApplyResources(this.lblDCRUP2P_Value, "lblDCRUP2P_Value");
            this.lblDCRUP2P_Value.AutoEllipsis = true;
            this.lblDCRUP2P_Value.Name = "lblDCRUP2P_Value";
            // 
            // lblDCRUIP_Value
            // 
            resources.ApplyResources(this.lblDCRUIP_Value, "lblDCRUIP_Value");
            this.lblDCRUIP_Value.AutoEllipsis = true;
            this.lblDCRUIP_Value.Name = "lblDCRUIP_Value";
            // 
            // lblDCRUP2P
            // 
            resources.ApplyResources(this.lblDCRUP2P, "lblDCRUP2P");
            this.lblDCRUP2P.AutoEllipsis = true;
            this.lblDCRUP2P.Name = "lblDCRUP2P";
            // 
            // lblDCRU
            // 
            resources.ApplyResources(this.lblDCRU, "lblDCRU");
            this.lblDCRU.AutoEllipsis = true;
            this.lblDCRU.Name = "lblDCRU";
            // 
            // labelCopperDelay
            // 
            resources.ApplyResources(this.labelCopperDelay, "labelCopperDelay");
            this.labelCopperDelay.AutoEllipsis = true;
            this.labelCopperDelay.Name = "labelCopperDelay";
            // 
            // labelCopperDelayTitle
            // 
            resources.ApplyResources(this.labelCopperDelayTitle, "labelCopperDelayTitle");
            this.labelCopperDelayTitle.AutoEllipsis = true;
            this.labelCopperDelayTitle.Name = "labelCopperDelayTitle";
            // 
            // labelCopperPSACRN
            // 
            resources.ApplyResources(this.labelCopperPSACRN, "labelCopperPSACRN");
            this.labelCopperPSACRN.AutoEllipsis = true;
            this.labelCopperPSACRN.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperPSACRN.Name = "labelCopperPSACRN";
            // 
            // labelCopperACRN
            // 
            resources.ApplyResources(this.labelCopperACRN, "labelCopperACRN");
            this.labelCopperACRN.AutoEllipsis = true;
            this.labelCopperACRN.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperACRN.Name = "labelCopperACRN";
            // 
            // labelCopperPSACRNTitle
            // 
            resources.ApplyResources(this.labelCopperPSACRNTitle, "labelCopperPSACRNTitle");
            this.labelCopperPSACRNTitle.AutoEllipsis = true;
            this.labelCopperPSACRNTitle.Name = "labelCopperPSACRNTitle";
            // 
            // labelCopperACRNTitle
            // 
            resources.ApplyResources(this.labelCopperACRNTitle, "labelCopperACRNTitle");
            this.labelCopperACRNTitle.AutoEllipsis = true;
            this.labelCopperACRNTitle.Name = "labelCopperACRNTitle";
            // 
            // labelCopperPSACRF
            // 
            resources.ApplyResources(this.labelCopperPSACRF, "labelCopperPSACRF");
            this.labelCopperPSACRF.AutoEllipsis = true;
            this.labelCopperPSACRF.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperPSACRF.Name = "labelCopperPSACRF";
            // 
            // labelCopperACRF
            // 
            resources.ApplyResources(this.labelCopperACRF, "labelCopperACRF");
            this.labelCopperACRF.AutoEllipsis = true;
            this.labelCopperACRF.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperACRF.Name = "labelCopperACRF";
            // 
            // labelCopperPSNEXT
            // 
            resources.ApplyResources(this.labelCopperPSNEXT, "labelCopperPSNEXT");
            this.labelCopperPSNEXT.AutoEllipsis = true;
            this.labelCopperPSNEXT.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperPSNEXT.Name = "labelCopperPSNEXT";
            // 
            // labelCopperNEXT
            // 
            resources.ApplyResources(this.labelCopperNEXT, "labelCopperNEXT");
            this.labelCopperNEXT.AutoEllipsis = true;
            this.labelCopperNEXT.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperNEXT.Name = "labelCopperNEXT";
            // 
            // labelCopperPSACRFTitle
            // 
            resources.ApplyResources(this.labelCopperPSACRFTitle, "labelCopperPSACRFTitle");
            this.labelCopperPSACRFTitle.AutoEllipsis = true;
            this.labelCopperPSACRFTitle.Name = "labelCopperPSACRFTitle";
            // 
            // labelCopperACRFTitle
            // 
            resources.ApplyResources(this.labelCopperACRFTitle, "labelCopperACRFTitle");
            this.labelCopperACRFTitle.AutoEllipsis = true;
            this.labelCopperACRFTitle.Name = "labelCopperACRFTitle";
            // 
            // labelCopperPSNEXTTitle
            // 
            resources.ApplyResources(this.labelCopperPSNEXTTitle, "labelCopperPSNEXTTitle");
            this.labelCopperPSNEXTTitle.AutoEllipsis = true;
            this.labelCopperPSNEXTTitle.Name = "labelCopperPSNEXTTitle";
            // 
            // labelCopperNEXTTitle
            // 
            resources.ApplyResources(this.labelCopperNEXTTitle, "labelCopperNEXTTitle");
            this.labelCopperNEXTTitle.AutoEllipsis = true;
            this.labelCopperNEXTTitle.Name = "labelCopperNEXTTitle";
            // 
            // pictureBoxCopperOverallPassFail
            // 
            resources.ApplyResources(this.pictureBoxCopperOverallPassFail, "pictureBoxCopperOverallPassFail");
            this.pictureBoxCopperOverallPassFail.Name = "pictureBoxCopperOverallPassFail";
            this.pictureBoxCopperOverallPassFail.TabStop = false;
            // 
            // labelCopperReturnLoss
            // 
            resources.ApplyResources(this.labelCopperReturnLoss, "labelCopperReturnLoss");
            this.labelCopperReturnLoss.AutoEllipsis = true;
            this.labelCopperReturnLoss.ForeColor = global::System.Drawing.Color.Black;
            this.labelCopperReturnLoss.Name = "labelCopperReturnLoss";
            // 
            // labelCopperInsertionLoss
            // 
            resources.ApplyResources(this.labelCopperInsertionLoss, "labelCopperInsertionLoss");
            this.labelCopperInsertionLoss.AutoEllipsis = true;
            this.labelCopperInsertionLoss.Name = "labelCopperInsertionLoss";
            // 
            // labelCopperResistance
            // 
            resources.ApplyResources(this.labelCopperResistance, "labelCopperResistance");
            this.labelCopperResistance.AutoEllipsis = true;
            this.labelCopperResistance.Name = "labelCopperResistance";
            // 
            // labelCopperCableNVP
            // 
            resources.ApplyResources(this.labelCopperCableNVP, "labelCopperCableNVP");
            this.labelCopperCableNVP.AutoEllipsis = true;
            this.labelCopperCableNVP.Name = "labelCopperCableNVP";
            // 
            // labelCopperOverallCableLength
            // 
            resources.ApplyResources(this.labelCopperOverallCableLength, "labelCopperOverallCableLength");
            this.labelCopperOverallCableLength.AutoEllipsis = true;
            this.labelCopperOverallCableLength.Name = "labelCopperOverallCableLength";
            // 
            // labelCopperMeasurement
            // 
            resources.ApplyResources(this.labelCopperMeasurement, "labelCopperMeasurement");
            this.labelCopperMeasurement.AutoEllipsis = true;
            this.labelCopperMeasurement.Name = "labelCopperMeasurement";
            // 
            // labelCopperReturnLossTitle
            // 
            resources.ApplyResources(this.labelCopperReturnLossTitle, "labelCopperReturnLossTitle");
            this.labelCopperReturnLossTitle.AutoEllipsis = true;
            this.labelCopperReturnLossTitle.Name = "labelCopperReturnLossTitle";
            // 
            // labelCopperInsertionLossTitle
            // 
            resources.ApplyResources(this.labelCopperInsertionLossTitle, "labelCopperInsertionLossTitle");
            this.labelCopperInsertionLossTitle.AutoEllipsis = true;
            this.labelCopperInsertionLossTitle.Name = "labelCopperInsertionLossTitle";
            // 
            // labelCopperResistanceTitle
            // 
            resources.ApplyResources(this.labelCopperResistanceTitle, "labelCopperResistanceTitle");
            this.labelCopperResistanceTitle.AutoEllipsis = true;
            this.labelCopperResistanceTitle.Name = "labelCopperResistanceTitle";
            // 
            // labelCopperCableNVPTitle
            // 
            resources.ApplyResources(this.labelCopperCableNVPTitle, "labelCopperCableNVPTitle");
            this.labelCopperCableNVPTitle.AutoEllipsis = true;
            this.labelCopperCableNVPTitle.Name = "labelCopperCableNVPTitle";
            // 
            // labelCopperOverallCableLengthTitle
            // 
            resources.ApplyResources(this.labelCopperOverallCableLengthTitle, "labelCopperOverallCableLengthTitle");
            this.labelCopperOverallCableLengthTitle.AutoEllipsis = true;
            this.labelCopperOverallCableLengthTitle.Name = "labelCopperOverallCableLengthTitle";
            // 
            // labelCopperMeasurementTitle
            // 
            resources.ApplyResources(this.labelCopperMeasurementTitle, "labelCopperMeasurementTitle");
            this.labelCopperMeasurementTitle.AutoEllipsis = true;
            this.labelCopperMeasurementTitle.Name = "labelCopperMeasurementTitle";
            // 
            // grouperFiberSummaryResults
            // 
            this.grouperFiberSummaryResults.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperFiberSummaryResults.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperFiberSummaryResults.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperFiberSummaryResults.BorderColor = global::System.Drawing.Color.Black;
            this.grouperFiberSummaryResults.BorderThickness = 1F;
            this.grouperFiberSummaryResults.Controls.Add(this.labelF2W2R2L);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF1W2R2L);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF2W2L2R);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF1W2L2R);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF2W1R2L);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF1W1R2L);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF2W1L2R);
            this.grouperFiberSummaryResults.Controls.Add(this.labelF1W1L2R);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2R2LMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2R2LLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2R2LLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2R2LMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2R2LLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2R2LLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2L2RMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2L2RLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W2L2RLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2L2RMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2L2RLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W2L2RLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1R2LMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1R2LLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1R2LLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1R2LMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1R2LLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1R2LLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1L2RMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1L2RLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF2W1L2RLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1L2RMargin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1L2RLimit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberF1W1L2RLoss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2R2LF2);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2L2RF2);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2R2LF1);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2L2RF1);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1R2LF2);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1L2RF2);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2Margin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2Loss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1Limit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1Loss);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1R2LF1);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1L2RF1);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberCableLabel);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2Limit);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW2);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1Margin);
            this.grouperFiberSummaryResults.Controls.Add(this.labelFiberSummaryW1);
            this.grouperFiberSummaryResults.CustomGroupBoxColor = global::System.Drawing.Color.White;
            resources.ApplyResources(this.grouperFiberSummaryResults, "grouperFiberSummaryResults");
            this.grouperFiberSummaryResults.GroupImage = null;
            this.grouperFiberSummaryResults.GroupTitle = "Summary";
            this.grouperFiberSummaryResults.Name = "grouperFiberSummaryResults";
            this.grouperFiberSummaryResults.PaintGroupBox = false;
            this.grouperFiberSummaryResults.RoundCorners = 10;
            this.grouperFiberSummaryResults.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperFiberSummaryResults.ShadowControl = true;
            this.grouperFiberSummaryResults.ShadowThickness = 3;
            // 
            // labelF2W2R2L
            // 
            resources.ApplyResources(this.labelF2W2R2L, "labelF2W2R2L");
            this.labelF2W2R2L.AutoEllipsis = true;
            this.labelF2W2R2L.Name = "labelF2W2R2L";
            // 
            // labelF1W2R2L
            // 
            resources.ApplyResources(this.labelF1W2R2L, "labelF1W2R2L");
            this.labelF1W2R2L.AutoEllipsis = true;
            this.labelF1W2R2L.Name = "labelF1W2R2L";
            // 
            // labelF2W2L2R
            // 
            resources.ApplyResources(this.labelF2W2L2R, "labelF2W2L2R");
            this.labelF2W2L2R.AutoEllipsis = true;
            this.labelF2W2L2R.Name = "labelF2W2L2R";
            // 
            // labelF1W2L2R
            // 
            resources.ApplyResources(this.labelF1W2L2R, "labelF1W2L2R");
            this.labelF1W2L2R.AutoEllipsis = true;
            this.labelF1W2L2R.Name = "labelF1W2L2R";
            // 
            // labelF2W1R2L
            // 
            resources.ApplyResources(this.labelF2W1R2L, "labelF2W1R2L");
            this.labelF2W1R2L.AutoEllipsis = true;
            this.labelF2W1R2L.Name = "labelF2W1R2L";
            // 
            // labelF1W1R2L
            // 
            resources.ApplyResources(this.labelF1W1R2L, "labelF1W1R2L");
            this.labelF1W1R2L.AutoEllipsis = true;
            this.labelF1W1R2L.Name = "labelF1W1R2L";
            // 
            // labelF2W1L2R
            // 
            resources.ApplyResources(this.labelF2W1L2R, "labelF2W1L2R");
            this.labelF2W1L2R.AutoEllipsis = true;
            this.labelF2W1L2R.Name = "labelF2W1L2R";
            // 
            // labelF1W1L2R
            // 
            resources.ApplyResources(this.labelF1W1L2R, "labelF1W1L2R");
            this.labelF1W1L2R.AutoEllipsis = true;
            this.labelF1W1L2R.Name = "labelF1W1L2R";
            // 
            // labelFiberF2W2R2LMargin
            // 
            resources.ApplyResources(this.labelFiberF2W2R2LMargin, "labelFiberF2W2R2LMargin");
            this.labelFiberF2W2R2LMargin.AutoEllipsis = true;
            this.labelFiberF2W2R2LMargin.Name = "labelFiberF2W2R2LMargin";
            // 
            // labelFiberF2W2R2LLimit
            // 
            resources.ApplyResources(this.labelFiberF2W2R2LLimit, "labelFiberF2W2R2LLimit");
            this.labelFiberF2W2R2LLimit.AutoEllipsis = true;
            this.labelFiberF2W2R2LLimit.Name = "labelFiberF2W2R2LLimit";
            // 
            // labelFiberF2W2R2LLoss
            // 
            resources.ApplyResources(this.labelFiberF2W2R2LLoss, "labelFiberF2W2R2LLoss");
            this.labelFiberF2W2R2LLoss.AutoEllipsis = true;
            this.labelFiberF2W2R2LLoss.Name = "labelFiberF2W2R2LLoss";
            // 
            // labelFiberF1W2R2LMargin
            // 
            resources.ApplyResources(this.labelFiberF1W2R2LMargin, "labelFiberF1W2R2LMargin");
            this.labelFiberF1W2R2LMargin.AutoEllipsis = true;
            this.labelFiberF1W2R2LMargin.Name = "labelFiberF1W2R2LMargin";
            // 
            // labelFiberF1W2R2LLimit
            // 
            resources.ApplyResources(this.labelFiberF1W2R2LLimit, "labelFiberF1W2R2LLimit");
            this.labelFiberF1W2R2LLimit.AutoEllipsis = true;
            this.labelFiberF1W2R2LLimit.Name = "labelFiberF1W2R2LLimit";
            // 
            // labelFiberF1W2R2LLoss
            // 
            resources.ApplyResources(this.labelFiberF1W2R2LLoss, "labelFiberF1W2R2LLoss");
            this.labelFiberF1W2R2LLoss.AutoEllipsis = true;
            this.labelFiberF1W2R2LLoss.Name = "labelFiberF1W2R2LLoss";
            // 
            // labelFiberF2W2L2RMargin
            // 
            resources.ApplyResources(this.labelFiberF2W2L2RMargin, "labelFiberF2W2L2RMargin");
            this.labelFiberF2W2L2RMargin.AutoEllipsis = true;
            this.labelFiberF2W2L2RMargin.Name = "labelFiberF2W2L2RMargin";
            // 
            // labelFiberF2W2L2RLimit
            // 
            resources.ApplyResources(this.labelFiberF2W2L2RLimit, "labelFiberF2W2L2RLimit");
            this.labelFiberF2W2L2RLimit.AutoEllipsis = true;
            this.labelFiberF2W2L2RLimit.Name = "labelFiberF2W2L2RLimit";
            // 
            // labelFiberF2W2L2RLoss
            // 
            resources.ApplyResources(this.labelFiberF2W2L2RLoss, "labelFiberF2W2L2RLoss");
            this.labelFiberF2W2L2RLoss.AutoEllipsis = true;
            this.labelFiberF2W2L2RLoss.Name = "labelFiberF2W2L2RLoss";
            // 
            // labelFiberF1W2L2RMargin
            // 
            resources.ApplyResources(this.labelFiberF1W2L2RMargin, "labelFiberF1W2L2RMargin");
            this.labelFiberF1W2L2RMargin.AutoEllipsis = true;
            this.labelFiberF1W2L2RMargin.Name = "labelFiberF1W2L2RMargin";
            // 
            // labelFiberF1W2L2RLimit
            // 
            resources.ApplyResources(this.labelFiberF1W2L2RLimit, "labelFiberF1W2L2RLimit");
            this.labelFiberF1W2L2RLimit.AutoEllipsis = true;
            this.labelFiberF1W2L2RLimit.Name = "labelFiberF1W2L2RLimit";
            // 
            // labelFiberF1W2L2RLoss
            // 
            resources.ApplyResources(this.labelFiberF1W2L2RLoss, "labelFiberF1W2L2RLoss");
            this.labelFiberF1W2L2RLoss.AutoEllipsis = true;
            this.labelFiberF1W2L2RLoss.Name = "labelFiberF1W2L2RLoss";
            // 
            // labelFiberF2W1R2LMargin
            // 
            resources.ApplyResources(this.labelFiberF2W1R2LMargin, "labelFiberF2W1R2LMargin");
            this.labelFiberF2W1R2LMargin.AutoEllipsis = true;
            this.labelFiberF2W1R2LMargin.Name = "labelFiberF2W1R2LMargin";
            // 
            // labelFiberF2W1R2LLimit
            // 
            resources.ApplyResources(this.labelFiberF2W1R2LLimit, "labelFiberF2W1R2LLimit");
            this.labelFiberF2W1R2LLimit.AutoEllipsis = true;
            this.labelFiberF2W1R2LLimit.Name = "labelFiberF2W1R2LLimit";
            // 
            // labelFiberF2W1R2LLoss
            // 
            resources.ApplyResources(this.labelFiberF2W1R2LLoss, "labelFiberF2W1R2LLoss");
            this.labelFiberF2W1R2LLoss.AutoEllipsis = true;
            this.labelFiberF2W1R2LLoss.Name = "labelFiberF2W1R2LLoss";
            // 
            // labelFiberF1W1R2LMargin
            // 
            resources.ApplyResources(this.labelFiberF1W1R2LMargin, "labelFiberF1W1R2LMargin");
            this.labelFiberF1W1R2LMargin.AutoEllipsis = true;
            this.labelFiberF1W1R2LMargin.Name = "labelFiberF1W1R2LMargin";
            // 
            // labelFiberF1W1R2LLimit
            // 
            resources.ApplyResources(this.labelFiberF1W1R2LLimit, "labelFiberF1W1R2LLimit");
            this.labelFiberF1W1R2LLimit.AutoEllipsis = true;
            this.labelFiberF1W1R2LLimit.Name = "labelFiberF1W1R2LLimit";
            // 
            // labelFiberF1W1R2LLoss
            // 
            resources.ApplyResources(this.labelFiberF1W1R2LLoss, "labelFiberF1W1R2LLoss");
            this.labelFiberF1W1R2LLoss.AutoEllipsis = true;
            this.labelFiberF1W1R2LLoss.Name = "labelFiberF1W1R2LLoss";
            // 
            // labelFiberF2W1L2RMargin
            // 
            resources.ApplyResources(this.labelFiberF2W1L2RMargin, "labelFiberF2W1L2RMargin");
            this.labelFiberF2W1L2RMargin.AutoEllipsis = true;
            this.labelFiberF2W1L2RMargin.Name = "labelFiberF2W1L2RMargin";
            // 
            // labelFiberF2W1L2RLimit
            // 
            resources.ApplyResources(this.labelFiberF2W1L2RLimit, "labelFiberF2W1L2RLimit");
            this.labelFiberF2W1L2RLimit.AutoEllipsis = true;
            this.labelFiberF2W1L2RLimit.Name = "labelFiberF2W1L2RLimit";
            // 
            // labelFiberF2W1L2RLoss
            // 
            resources.ApplyResources(this.labelFiberF2W1L2RLoss, "labelFiberF2W1L2RLoss");
            this.labelFiberF2W1L2RLoss.AutoEllipsis = true;
            this.labelFiberF2W1L2RLoss.Name = "labelFiberF2W1L2RLoss";
            // 
            // labelFiberF1W1L2RMargin
            // 
            resources.ApplyResources(this.labelFiberF1W1L2RMargin, "labelFiberF1W1L2RMargin");
            this.labelFiberF1W1L2RMargin.AutoEllipsis = true;
            this.labelFiberF1W1L2RMargin.Name = "labelFiberF1W1L2RMargin";
            // 
            // labelFiberF1W1L2RLimit
            // 
            resources.ApplyResources(this.labelFiberF1W1L2RLimit, "labelFiberF1W1L2RLimit");
            this.labelFiberF1W1L2RLimit.AutoEllipsis = true;
            this.labelFiberF1W1L2RLimit.Name = "labelFiberF1W1L2RLimit";
            // 
            // labelFiberF1W1L2RLoss
            // 
            resources.ApplyResources(this.labelFiberF1W1L2RLoss, "labelFiberF1W1L2RLoss");
            this.labelFiberF1W1L2RLoss.AutoEllipsis = true;
            this.labelFiberF1W1L2RLoss.Name = "labelFiberF1W1L2RLoss";
            // 
            // labelFiberSummaryW2R2LF2
            // 
            resources.ApplyResources(this.labelFiberSummaryW2R2LF2, "labelFiberSummaryW2R2LF2");
            this.labelFiberSummaryW2R2LF2.AutoEllipsis = true;
            this.labelFiberSummaryW2R2LF2.Name = "labelFiberSummaryW2R2LF2";
            // 
            // labelFiberSummaryW2L2RF2
            // 
            resources.ApplyResources(this.labelFiberSummaryW2L2RF2, "labelFiberSummaryW2L2RF2");
            this.labelFiberSummaryW2L2RF2.AutoEllipsis = true;
            this.labelFiberSummaryW2L2RF2.Name = "labelFiberSummaryW2L2RF2";
            // 
            // labelFiberSummaryW2R2LF1
            // 
            resources.ApplyResources(this.labelFiberSummaryW2R2LF1, "labelFiberSummaryW2R2LF1");
            this.labelFiberSummaryW2R2LF1.AutoEllipsis = true;
            this.labelFiberSummaryW2R2LF1.Name = "labelFiberSummaryW2R2LF1";
            // 
            // labelFiberSummaryW2L2RF1
            // 
            resources.ApplyResources(this.labelFiberSummaryW2L2RF1, "labelFiberSummaryW2L2RF1");
            this.labelFiberSummaryW2L2RF1.AutoEllipsis = true;
            this.labelFiberSummaryW2L2RF1.Name = "labelFiberSummaryW2L2RF1";
            // 
            // labelFiberSummaryW1R2LF2
            // 
            resources.ApplyResources(this.labelFiberSummaryW1R2LF2, "labelFiberSummaryW1R2LF2");
            this.labelFiberSummaryW1R2LF2.AutoEllipsis = true;
            this.labelFiberSummaryW1R2LF2.Name = "labelFiberSummaryW1R2LF2";
            // 
            // labelFiberSummaryW1L2RF2
            // 
            resources.ApplyResources(this.labelFiberSummaryW1L2RF2, "labelFiberSummaryW1L2RF2");
            this.labelFiberSummaryW1L2RF2.AutoEllipsis = true;
            this.labelFiberSummaryW1L2RF2.Name = "labelFiberSummaryW1L2RF2";
            // 
            // labelFiberSummaryW2Margin
            // 
            resources.ApplyResources(this.labelFiberSummaryW2Margin, "labelFiberSummaryW2Margin");
            this.labelFiberSummaryW2Margin.AutoEllipsis = true;
            this.labelFiberSummaryW2Margin.Name = "labelFiberSummaryW2Margin";
            // 
            // labelFiberSummaryW2Loss
            // 
            resources.ApplyResources(this.labelFiberSummaryW2Loss, "labelFiberSummaryW2Loss");
            this.labelFiberSummaryW2Loss.AutoEllipsis = true;
            this.labelFiberSummaryW2Loss.Name = "labelFiberSummaryW2Loss";
            // 
            // labelFiberSummaryW1Limit
            // 
            resources.ApplyResources(this.labelFiberSummaryW1Limit, "labelFiberSummaryW1Limit");
            this.labelFiberSummaryW1Limit.AutoEllipsis = true;
            this.labelFiberSummaryW1Limit.Name = "labelFiberSummaryW1Limit";
            // 
            // labelFiberSummaryW1Loss
            // 
            resources.ApplyResources(this.labelFiberSummaryW1Loss, "labelFiberSummaryW1Loss");
            this.labelFiberSummaryW1Loss.AutoEllipsis = true;
            this.labelFiberSummaryW1Loss.Name = "labelFiberSummaryW1Loss";
            // 
            // labelFiberSummaryW1R2LF1
            // 
            resources.ApplyResources(this.labelFiberSummaryW1R2LF1, "labelFiberSummaryW1R2LF1");
            this.labelFiberSummaryW1R2LF1.AutoEllipsis = true;
            this.labelFiberSummaryW1R2LF1.Name = "labelFiberSummaryW1R2LF1";
            // 
            // labelFiberSummaryW1L2RF1
            // 
            resources.ApplyResources(this.labelFiberSummaryW1L2RF1, "labelFiberSummaryW1L2RF1");
            this.labelFiberSummaryW1L2RF1.AutoEllipsis = true;
            this.labelFiberSummaryW1L2RF1.Name = "labelFiberSummaryW1L2RF1";
            // 
            // labelFiberCableLabel
            // 
            resources.ApplyResources(this.labelFiberCableLabel, "labelFiberCableLabel");
            this.labelFiberCableLabel.AutoEllipsis = true;
            this.labelFiberCableLabel.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(79)))), ((int)(((byte)(118)))));
            this.labelFiberCableLabel.Name = "labelFiberCableLabel";
            // 
            // labelFiberSummaryW2Limit
            // 
            resources.ApplyResources(this.labelFiberSummaryW2Limit, "labelFiberSummaryW2Limit");
            this.labelFiberSummaryW2Limit.AutoEllipsis = true;
            this.labelFiberSummaryW2Limit.Name = "labelFiberSummaryW2Limit";
            // 
            // labelFiberSummaryW2
            // 
            resources.ApplyResources(this.labelFiberSummaryW2, "labelFiberSummaryW2");
            this.labelFiberSummaryW2.AutoEllipsis = true;
            this.labelFiberSummaryW2.Name = "labelFiberSummaryW2";
            // 
            // labelFiberSummaryW1Margin
            // 
            resources.ApplyResources(this.labelFiberSummaryW1Margin, "labelFiberSummaryW1Margin");
            this.labelFiberSummaryW1Margin.AutoEllipsis = true;
            this.labelFiberSummaryW1Margin.Name = "labelFiberSummaryW1Margin";
            // 
            // labelFiberSummaryW1
            // 
            resources.ApplyResources(this.labelFiberSummaryW1, "labelFiberSummaryW1");
            this.labelFiberSummaryW1.AutoEllipsis = true;
            this.labelFiberSummaryW1.Name = "labelFiberSummaryW1";
            // 
            // grouperMPOOverallResult
            // 
            this.grouperMPOOverallResult.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperMPOOverallResult.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperMPOOverallResult.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperMPOOverallResult.BorderColor = global::System.Drawing.Color.Black;
            this.grouperMPOOverallResult.BorderThickness = 1F;
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOOperator);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOSelectedChannels);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOOperatorTitle);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOSelectedChannelsTitle);
            this.grouperMPOOverallResult.Controls.Add(this.pictureBoxMPOPassFail);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOWavelength);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOCableType);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOCableName);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOLocalSN);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOWavelengthTitle);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOCableTypeTitle);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOCableNameTitle);
            this.grouperMPOOverallResult.Controls.Add(this.labelMPOLocalSNTitle);
            this.grouperMPOOverallResult.CustomGroupBoxColor = global::System.Drawing.Color.White;
            resources.ApplyResources(this.grouperMPOOverallResult, "grouperMPOOverallResult");
            this.grouperMPOOverallResult.GroupImage = null;
            this.grouperMPOOverallResult.GroupTitle = "Overall Result";
            this.grouperMPOOverallResult.Name = "grouperMPOOverallResult";
            this.grouperMPOOverallResult.PaintGroupBox = false;
            this.grouperMPOOverallResult.RoundCorners = 10;
            this.grouperMPOOverallResult.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperMPOOverallResult.ShadowControl = true;
            this.grouperMPOOverallResult.ShadowThickness = 3;
            // 
            // labelMPOOperator
            // 
            resources.ApplyResources(this.labelMPOOperator, "labelMPOOperator");
            this.labelMPOOperator.AutoEllipsis = true;
            this.labelMPOOperator.ForeColor = global::System.Drawing.Color.Black;
            this.labelMPOOperator.Name = "labelMPOOperator";
            // 
            // labelMPOSelectedChannels
            // 
            resources.ApplyResources(this.labelMPOSelectedChannels, "labelMPOSelectedChannels");
            this.labelMPOSelectedChannels.AutoEllipsis = true;
            this.labelMPOSelectedChannels.ForeColor = global::System.Drawing.Color.Black;
            this.labelMPOSelectedChannels.Name = "labelMPOSelectedChannels";
            // 
            // labelMPOOperatorTitle
            // 
            resources.ApplyResources(this.labelMPOOperatorTitle, "labelMPOOperatorTitle");
            this.labelMPOOperatorTitle.AutoEllipsis = true;
            this.labelMPOOperatorTitle.Name = "labelMPOOperatorTitle";
            // 
            // labelMPOSelectedChannelsTitle
            // 
            resources.ApplyResources(this.labelMPOSelectedChannelsTitle, "labelMPOSelectedChannelsTitle");
            this.labelMPOSelectedChannelsTitle.AutoEllipsis = true;
            this.labelMPOSelectedChannelsTitle.Name = "labelMPOSelectedChannelsTitle";
            // 
            // pictureBoxMPOPassFail
            // 
            resources.ApplyResources(this.pictureBoxMPOPassFail, "pictureBoxMPOPassFail");
            this.pictureBoxMPOPassFail.Name = "pictureBoxMPOPassFail";
            this.pictureBoxMPOPassFail.TabStop = false;
            // 
            // labelMPOWavelength
            // 
            resources.ApplyResources(this.labelMPOWavelength, "labelMPOWavelength");
            this.labelMPOWavelength.AutoEllipsis = true;
            this.labelMPOWavelength.ForeColor = global::System.Drawing.Color.Black;
            this.labelMPOWavelength.Name = "labelMPOWavelength";
            // 
            // labelMPOCableType
            // 
            resources.ApplyResources(this.labelMPOCableType, "labelMPOCableType");
            this.labelMPOCableType.AutoEllipsis = true;
            this.labelMPOCableType.Name = "labelMPOCableType";
            // 
            // labelMPOCableName
            // 
            resources.ApplyResources(this.labelMPOCableName, "labelMPOCableName");
            this.labelMPOCableName.AutoEllipsis = true;
            this.labelMPOCableName.Name = "labelMPOCableName";
            // 
            // labelMPOLocalSN
            // 
            resources.ApplyResources(this.labelMPOLocalSN, "labelMPOLocalSN");
            this.labelMPOLocalSN.AutoEllipsis = true;
            this.labelMPOLocalSN.Name = "labelMPOLocalSN";
            // 
            // labelMPOWavelengthTitle
            // 
            resources.ApplyResources(this.labelMPOWavelengthTitle, "labelMPOWavelengthTitle");
            this.labelMPOWavelengthTitle.AutoEllipsis = true;
            this.labelMPOWavelengthTitle.Name = "labelMPOWavelengthTitle";
            // 
            // labelMPOCableTypeTitle
            // 
            resources.ApplyResources(this.labelMPOCableTypeTitle, "labelMPOCableTypeTitle");
            this.labelMPOCableTypeTitle.AutoEllipsis = true;
            this.labelMPOCableTypeTitle.Name = "labelMPOCableTypeTitle";
            // 
            // labelMPOCableNameTitle
            // 
            resources.ApplyResources(this.labelMPOCableNameTitle, "labelMPOCableNameTitle");
            this.labelMPOCableNameTitle.AutoEllipsis = true;
            this.labelMPOCableNameTitle.Name = "labelMPOCableNameTitle";
            // 
            // labelMPOLocalSNTitle
            // 
            resources.ApplyResources(this.labelMPOLocalSNTitle, "labelMPOLocalSNTitle");
            this.labelMPOLocalSNTitle.AutoEllipsis = true;
            this.labelMPOLocalSNTitle.Name = "labelMPOLocalSNTitle";
            // 
            // grouperMPOSummaryResults
            // 
            this.grouperMPOSummaryResults.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperMPOSummaryResults.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperMPOSummaryResults.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperMPOSummaryResults.BorderColor = global::System.Drawing.Color.Black;
            this.grouperMPOSummaryResults.BorderThickness = 1F;
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryRefPolarity);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMarginW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLimitW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMarginW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLossW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLimitW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLossW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMeasuredPolarity);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryRefPolarityTitle);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMarginTitleW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOCableLabel);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLimitTitleW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMarginTitleW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLossTitleW2);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLimitTitleW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryLossTitleW1);
            this.grouperMPOSummaryResults.Controls.Add(this.labelMPOSummaryMeasuredPolarityTitle);
            this.grouperMPOSummaryResults.CustomGroupBoxColor = global::System.Drawing.Color.White;
            resources.ApplyResources(this.grouperMPOSummaryResults, "grouperMPOSummaryResults");
            this.grouperMPOSummaryResults.GroupImage = null;
            this.grouperMPOSummaryResults.GroupTitle = "Summary";
            this.grouperMPOSummaryResults.Name = "grouperMPOSummaryResults";
            this.grouperMPOSummaryResults.PaintGroupBox = false;
            this.grouperMPOSummaryResults.RoundCorners = 10;
            this.grouperMPOSummaryResults.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperMPOSummaryResults.ShadowControl = true;
            this.grouperMPOSummaryResults.ShadowThickness = 3;
            // 
            // labelMPOSummaryRefPolarity
            // 
            resources.ApplyResources(this.labelMPOSummaryRefPolarity, "labelMPOSummaryRefPolarity");
            this.labelMPOSummaryRefPolarity.AutoEllipsis = true;
            this.labelMPOSummaryRefPolarity.Name = "labelMPOSummaryRefPolarity";
            // 
            // labelMPOSummaryMarginW2
            // 
            resources.ApplyResources(this.labelMPOSummaryMarginW2, "labelMPOSummaryMarginW2");
            this.labelMPOSummaryMarginW2.AutoEllipsis = true;
            this.labelMPOSummaryMarginW2.Name = "labelMPOSummaryMarginW2";
            // 
            // labelMPOSummaryLimitW2
            // 
            resources.ApplyResources(this.labelMPOSummaryLimitW2, "labelMPOSummaryLimitW2");
            this.labelMPOSummaryLimitW2.AutoEllipsis = true;
            this.labelMPOSummaryLimitW2.Name = "labelMPOSummaryLimitW2";
            // 
            // labelMPOSummaryMarginW1
            // 
            resources.ApplyResources(this.labelMPOSummaryMarginW1, "labelMPOSummaryMarginW1");
            this.labelMPOSummaryMarginW1.AutoEllipsis = true;
            this.labelMPOSummaryMarginW1.Name = "labelMPOSummaryMarginW1";
            // 
            // labelMPOSummaryLossW2
            // 
            resources.ApplyResources(this.labelMPOSummaryLossW2, "labelMPOSummaryLossW2");
            this.labelMPOSummaryLossW2.AutoEllipsis = true;
            this.labelMPOSummaryLossW2.Name = "labelMPOSummaryLossW2";
            // 
            // labelMPOSummaryLimitW1
            // 
            resources.ApplyResources(this.labelMPOSummaryLimitW1, "labelMPOSummaryLimitW1");
            this.labelMPOSummaryLimitW1.AutoEllipsis = true;
            this.labelMPOSummaryLimitW1.Name = "labelMPOSummaryLimitW1";
            // 
            // labelMPOSummaryLossW1
            // 
            resources.ApplyResources(this.labelMPOSummaryLossW1, "labelMPOSummaryLossW1");
            this.labelMPOSummaryLossW1.AutoEllipsis = true;
            this.labelMPOSummaryLossW1.Name = "labelMPOSummaryLossW1";
            // 
            // labelMPOSummaryMeasuredPolarity
            // 
            resources.ApplyResources(this.labelMPOSummaryMeasuredPolarity, "labelMPOSummaryMeasuredPolarity");
            this.labelMPOSummaryMeasuredPolarity.AutoEllipsis = true;
            this.labelMPOSummaryMeasuredPolarity.Name = "labelMPOSummaryMeasuredPolarity";
            // 
            // labelMPOSummaryRefPolarityTitle
            // 
            resources.ApplyResources(this.labelMPOSummaryRefPolarityTitle, "labelMPOSummaryRefPolarityTitle");
            this.labelMPOSummaryRefPolarityTitle.AutoEllipsis = true;
            this.labelMPOSummaryRefPolarityTitle.Name = "labelMPOSummaryRefPolarityTitle";
            // 
            // labelMPOSummaryMarginTitleW2
            // 
            resources.ApplyResources(this.labelMPOSummaryMarginTitleW2, "labelMPOSummaryMarginTitleW2");
            this.labelMPOSummaryMarginTitleW2.AutoEllipsis = true;
            this.labelMPOSummaryMarginTitleW2.Name = "labelMPOSummaryMarginTitleW2";
            // 
            // labelMPOCableLabel
            // 
            resources.ApplyResources(this.labelMPOCableLabel, "labelMPOCableLabel");
            this.labelMPOCableLabel.AutoEllipsis = true;
            this.labelMPOCableLabel.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(79)))), ((int)(((byte)(118)))));
            this.labelMPOCableLabel.Name = "labelMPOCableLabel";
            // 
            // labelMPOSummaryLimitTitleW2
            // 
            resources.ApplyResources(this.labelMPOSummaryLimitTitleW2, "labelMPOSummaryLimitTitleW2");
            this.labelMPOSummaryLimitTitleW2.AutoEllipsis = true;
            this.labelMPOSummaryLimitTitleW2.Name = "labelMPOSummaryLimitTitleW2";
            // 
            // labelMPOSummaryMarginTitleW1
            // 
            resources.ApplyResources(this.labelMPOSummaryMarginTitleW1, "labelMPOSummaryMarginTitleW1");
            this.labelMPOSummaryMarginTitleW1.AutoEllipsis = true;
            this.labelMPOSummaryMarginTitleW1.Name = "labelMPOSummaryMarginTitleW1";
            // 
            // labelMPOSummaryLossTitleW2
            // 
            resources.ApplyResources(this.labelMPOSummaryLossTitleW2, "labelMPOSummaryLossTitleW2");
            this.labelMPOSummaryLossTitleW2.AutoEllipsis = true;
            this.labelMPOSummaryLossTitleW2.Name = "labelMPOSummaryLossTitleW2";
            // 
            // labelMPOSummaryLimitTitleW1
            // 
            resources.ApplyResources(this.labelMPOSummaryLimitTitleW1, "labelMPOSummaryLimitTitleW1");
            this.labelMPOSummaryLimitTitleW1.AutoEllipsis = true;
            this.labelMPOSummaryLimitTitleW1.Name = "labelMPOSummaryLimitTitleW1";
            // 
            // labelMPOSummaryLossTitleW1
            // 
            resources.ApplyResources(this.labelMPOSummaryLossTitleW1, "labelMPOSummaryLossTitleW1");
            this.labelMPOSummaryLossTitleW1.AutoEllipsis = true;
            this.labelMPOSummaryLossTitleW1.Name = "labelMPOSummaryLossTitleW1";
            // 
            // labelMPOSummaryMeasuredPolarityTitle
            // 
            resources.ApplyResources(this.labelMPOSummaryMeasuredPolarityTitle, "labelMPOSummaryMeasuredPolarityTitle");
            this.labelMPOSummaryMeasuredPolarityTitle.AutoEllipsis = true;
            this.labelMPOSummaryMeasuredPolarityTitle.Name = "labelMPOSummaryMeasuredPolarityTitle";
            // 
            // grouperCopperSummaryResults
            // 
            this.grouperCopperSummaryResults.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperCopperSummaryResults.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperCopperSummaryResults.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperCopperSummaryResults.BorderColor = global::System.Drawing.Color.Black;
            this.grouperCopperSummaryResults.BorderThickness = 1F;
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorType);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorName);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorManufacturer);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorTypeTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorNameTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryConnectorManufacturerTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperLimit);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableType);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableName);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableManufacturer);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryRemoteSN);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryLocalSN);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperLimitTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableTypeTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperCableLabel);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableNameTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryCableManufacturerTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryRemoteSNTitle);
            this.grouperCopperSummaryResults.Controls.Add(this.labelCopperSummaryLocalSNTitle);
            this.grouperCopperSummaryResults.CustomGroupBoxColor = global::System.Drawing.Color.White;
            resources.ApplyResources(this.grouperCopperSummaryResults, "grouperCopperSummaryResults");
            this.grouperCopperSummaryResults.GroupImage = null;
            this.grouperCopperSummaryResults.GroupTitle = "Summary";
            this.grouperCopperSummaryResults.Name = "grouperCopperSummaryResults";
            this.grouperCopperSummaryResults.PaintGroupBox = false;
            this.grouperCopperSummaryResults.RoundCorners = 10;
            this.grouperCopperSummaryResults.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperCopperSummaryResults.ShadowControl = true;
            this.grouperCopperSummaryResults.ShadowThickness = 3;
            // 
            // labelCopperSummaryConnectorType
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorType, "labelCopperSummaryConnectorType");
            this.labelCopperSummaryConnectorType.AutoEllipsis = true;
            this.labelCopperSummaryConnectorType.Name = "labelCopperSummaryConnectorType";
            // 
            // labelCopperSummaryConnectorName
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorName, "labelCopperSummaryConnectorName");
            this.labelCopperSummaryConnectorName.AutoEllipsis = true;
            this.labelCopperSummaryConnectorName.Name = "labelCopperSummaryConnectorName";
            // 
            // labelCopperSummaryConnectorManufacturer
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorManufacturer, "labelCopperSummaryConnectorManufacturer");
            this.labelCopperSummaryConnectorManufacturer.AutoEllipsis = true;
            this.labelCopperSummaryConnectorManufacturer.Name = "labelCopperSummaryConnectorManufacturer";
            // 
            // labelCopperSummaryConnectorTypeTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorTypeTitle, "labelCopperSummaryConnectorTypeTitle");
            this.labelCopperSummaryConnectorTypeTitle.AutoEllipsis = true;
            this.labelCopperSummaryConnectorTypeTitle.Name = "labelCopperSummaryConnectorTypeTitle";
            // 
            // labelCopperSummaryConnectorNameTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorNameTitle, "labelCopperSummaryConnectorNameTitle");
            this.labelCopperSummaryConnectorNameTitle.AutoEllipsis = true;
            this.labelCopperSummaryConnectorNameTitle.Name = "labelCopperSummaryConnectorNameTitle";
            // 
            // labelCopperSummaryConnectorManufacturerTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryConnectorManufacturerTitle, "labelCopperSummaryConnectorManufacturerTitle");
            this.labelCopperSummaryConnectorManufacturerTitle.AutoEllipsis = true;
            this.labelCopperSummaryConnectorManufacturerTitle.Name = "labelCopperSummaryConnectorManufacturerTitle";
            // 
            // labelCopperLimit
            // 
            resources.ApplyResources(this.labelCopperLimit, "labelCopperLimit");
            this.labelCopperLimit.AutoEllipsis = true;
            this.labelCopperLimit.Name = "labelCopperLimit";
            // 
            // labelCopperSummaryCableType
            // 
            resources.ApplyResources(this.labelCopperSummaryCableType, "labelCopperSummaryCableType");
            this.labelCopperSummaryCableType.AutoEllipsis = true;
            this.labelCopperSummaryCableType.Name = "labelCopperSummaryCableType";
            // 
            // labelCopperSummaryCableName
            // 
            resources.ApplyResources(this.labelCopperSummaryCableName, "labelCopperSummaryCableName");
            this.labelCopperSummaryCableName.AutoEllipsis = true;
            this.labelCopperSummaryCableName.Name = "labelCopperSummaryCableName";
            // 
            // labelCopperSummaryCableManufacturer
            // 
            resources.ApplyResources(this.labelCopperSummaryCableManufacturer, "labelCopperSummaryCableManufacturer");
            this.labelCopperSummaryCableManufacturer.AutoEllipsis = true;
            this.labelCopperSummaryCableManufacturer.Name = "labelCopperSummaryCableManufacturer";
            // 
            // labelCopperSummaryRemoteSN
            // 
            resources.ApplyResources(this.labelCopperSummaryRemoteSN, "labelCopperSummaryRemoteSN");
            this.labelCopperSummaryRemoteSN.AutoEllipsis = true;
            this.labelCopperSummaryRemoteSN.Name = "labelCopperSummaryRemoteSN";
            // 
            // labelCopperSummaryLocalSN
            // 
            resources.ApplyResources(this.labelCopperSummaryLocalSN, "labelCopperSummaryLocalSN");
            this.labelCopperSummaryLocalSN.AutoEllipsis = true;
            this.labelCopperSummaryLocalSN.Name = "labelCopperSummaryLocalSN";
            // 
            // labelCopperLimitTitle
            // 
            resources.ApplyResources(this.labelCopperLimitTitle, "labelCopperLimitTitle");
            this.labelCopperLimitTitle.AutoEllipsis = true;
            this.labelCopperLimitTitle.Name = "labelCopperLimitTitle";
            // 
            // labelCopperSummaryCableTypeTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryCableTypeTitle, "labelCopperSummaryCableTypeTitle");
            this.labelCopperSummaryCableTypeTitle.AutoEllipsis = true;
            this.labelCopperSummaryCableTypeTitle.Name = "labelCopperSummaryCableTypeTitle";
            // 
            // labelCopperCableLabel
            // 
            resources.ApplyResources(this.labelCopperCableLabel, "labelCopperCableLabel");
            this.labelCopperCableLabel.AutoEllipsis = true;
            this.labelCopperCableLabel.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(79)))), ((int)(((byte)(118)))));
            this.labelCopperCableLabel.Name = "labelCopperCableLabel";
            // 
            // labelCopperSummaryCableNameTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryCableNameTitle, "labelCopperSummaryCableNameTitle");
            this.labelCopperSummaryCableNameTitle.AutoEllipsis = true;
            this.labelCopperSummaryCableNameTitle.Name = "labelCopperSummaryCableNameTitle";
            // 
            // labelCopperSummaryCableManufacturerTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryCableManufacturerTitle, "labelCopperSummaryCableManufacturerTitle");
            this.labelCopperSummaryCableManufacturerTitle.AutoEllipsis = true;
            this.labelCopperSummaryCableManufacturerTitle.Name = "labelCopperSummaryCableManufacturerTitle";
            // 
            // labelCopperSummaryRemoteSNTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryRemoteSNTitle, "labelCopperSummaryRemoteSNTitle");
            this.labelCopperSummaryRemoteSNTitle.AutoEllipsis = true;
            this.labelCopperSummaryRemoteSNTitle.Name = "labelCopperSummaryRemoteSNTitle";
            // 
            // labelCopperSummaryLocalSNTitle
            // 
            resources.ApplyResources(this.labelCopperSummaryLocalSNTitle, "labelCopperSummaryLocalSNTitle");
            this.labelCopperSummaryLocalSNTitle.AutoEllipsis = true;
            this.labelCopperSummaryLocalSNTitle.Name = "labelCopperSummaryLocalSNTitle";
            // 
            // grouperFiberOverallResult
            // 
            this.grouperFiberOverallResult.BackgroundColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.grouperFiberOverallResult.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.grouperFiberOverallResult.BackgroundGradientMode = global::CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperFiberOverallResult.BorderColor = global::System.Drawing.Color.Black;
            this.grouperFiberOverallResult.BorderThickness = 1F;
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberOperator);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberSplices);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberConnections);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberCableType);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberCableName);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberReferenceScheme);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberOperatorTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberSplicesTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberConnectionsTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberCableTypeTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberCableNameTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberReferenceSchemeTitle);
            this.grouperFiberOverallResult.Controls.Add(this.pictureBoxFiberOverallPassFail);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberMeasurement);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberRefractiveIndex);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberPropagationalDelay);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberLength);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberRemoteSN);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberLocalSN);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberMeasurementTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberRefractiveIndexTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberPropagationalDelayTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberLengthTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberRemoteSNTitle);
            this.grouperFiberOverallResult.Controls.Add(this.labelFiberLocalSNTitle);
            this.grouperFiberOverallResult.CustomGroupBoxColor = global::System.Drawing.Color.White;
            this.grouperFiberOverallResult.GroupImage = null;
            this.grouperFiberOverallResult.GroupTitle = "Overall Result";
            resources.ApplyResources(this.grouperFiberOverallResult, "grouperFiberOverallResult");
            this.grouperFiberOverallResult.Name = "grouperFiberOverallResult";
            this.grouperFiberOverallResult.PaintGroupBox = false;
            this.grouperFiberOverallResult.RoundCorners = 10;
            this.grouperFiberOverallResult.ShadowColor = global::System.Drawing.Color.Gray;
            this.grouperFiberOverallResult.ShadowControl = true;
            this.grouperFiberOverallResult.ShadowThickness = 3;
            // 
            // labelFiberOperator
            // 
            resources.ApplyResources(this.labelFiberOperator, "labelFiberOperator");
            this.labelFiberOperator.AutoEllipsis = true;
            this.labelFiberOperator.ForeColor = global::System.Drawing.Color.Black;
            this.labelFiberOperator.Name = "labelFiberOperator";
            // 
            // labelFiberSplices
            // 
            resources.ApplyResources(this.labelFiberSplices, "labelFiberSplices");
            this.labelFiberSplices.AutoEllipsis = true;
            this.labelFiberSplices.Name = "labelFiberSplices";
            // 
            // labelFiberConnections
            // 
            resources.ApplyResources(this.labelFiberConnections, "labelFiberConnections");
            this.labelFiberConnections.AutoEllipsis = true;
            this.labelFiberConnections.Name = "labelFiberConnections";
            // 
            // labelFiberCableType
            // 
            resources.ApplyResources(this.labelFiberCableType, "labelFiberCableType");
            this.labelFiberCableType.AutoEllipsis = true;
            this.labelFiberCableType.Name = "labelFiberCableType";
            // 
            // labelFiberCableName
            // 
            resources.ApplyResources(this.labelFiberCableName, "labelFiberCableName");
            this.labelFiberCableName.AutoEllipsis = true;
            this.labelFiberCableName.Name = "labelFiberCableName";
            // 
            // labelFiberReferenceScheme
            // 
            resources.ApplyResources(this.labelFiberReferenceScheme, "labelFiberReferenceScheme");
            this.labelFiberReferenceScheme.AutoEllipsis = true;
            this.labelFiberReferenceScheme.Name = "labelFiberReferenceScheme";
            // 
            // labelFiberOperatorTitle
            // 
            resources.ApplyResources(this.labelFiberOperatorTitle, "labelFiberOperatorTitle");
            this.labelFiberOperatorTitle.AutoEllipsis = true;
            this.labelFiberOperatorTitle.Name = "labelFiberOperatorTitle";
            // 
            // labelFiberSplicesTitle
            // 
            resources.ApplyResources(this.labelFiberSplicesTitle, "labelFiberSplicesTitle");
            this.labelFiberSplicesTitle.AutoEllipsis = true;
            this.labelFiberSplicesTitle.Name = "labelFiberSplicesTitle";
            // 
            // labelFiberConnectionsTitle
            // 
            resources.ApplyResources(this.labelFiberConnectionsTitle, "labelFiberConnectionsTitle");
            this.labelFiberConnectionsTitle.AutoEllipsis = true;
            this.labelFiberConnectionsTitle.Name = "labelFiberConnectionsTitle";
            // 
            // labelFiberCableTypeTitle
            // 
            resources.ApplyResources(this.labelFiberCableTypeTitle, "labelFiberCableTypeTitle");
            this.labelFiberCableTypeTitle.AutoEllipsis = true;
            this.labelFiberCableTypeTitle.Name = "labelFiberCableTypeTitle";
            // 
            // labelFiberCableNameTitle
            // 
            resources.ApplyResources(this.labelFiberCableNameTitle, "labelFiberCableNameTitle");
            this.labelFiberCableNameTitle.AutoEllipsis = true;
            this.labelFiberCableNameTitle.Name = "labelFiberCableNameTitle";
            // 
            // labelFiberReferenceSchemeTitle
            // 
            resources.ApplyResources(this.labelFiberReferenceSchemeTitle, "labelFiberReferenceSchemeTitle");
            this.labelFiberReferenceSchemeTitle.AutoEllipsis = true;
            this.labelFiberReferenceSchemeTitle.Name = "labelFiberReferenceSchemeTitle";
            // 
            // pictureBoxFiberOverallPassFail
            // 
            resources.ApplyResources(this.pictureBoxFiberOverallPassFail, "pictureBoxFiberOverallPassFail");
            this.pictureBoxFiberOverallPassFail.Name = "pictureBoxFiberOverallPassFail";
            this.pictureBoxFiberOverallPassFail.TabStop = false;
            // 
            // labelFiberMeasurement
            // 
            resources.ApplyResources(this.labelFiberMeasurement, "labelFiberMeasurement");
            this.labelFiberMeasurement.AutoEllipsis = true;
            this.labelFiberMeasurement.ForeColor = global::System.Drawing.Color.Black;
            this.labelFiberMeasurement.Name = "labelFiberMeasurement";
            // 
            // labelFiberRefractiveIndex
            // 
            resources.ApplyResources(this.labelFiberRefractiveIndex, "labelFiberRefractiveIndex");
            this.labelFiberRefractiveIndex.AutoEllipsis = true;
            this.labelFiberRefractiveIndex.Name = "labelFiberRefractiveIndex";
            // 
            // labelFiberPropagationalDelay
            // 
            resources.ApplyResources(this.labelFiberPropagationalDelay, "labelFiberPropagationalDelay");
            this.labelFiberPropagationalDelay.AutoEllipsis = true;
            this.labelFiberPropagationalDelay.Name = "labelFiberPropagationalDelay";
            // 
            // labelFiberLength
            // 
            resources.ApplyResources(this.labelFiberLength, "labelFiberLength");
            this.labelFiberLength.AutoEllipsis = true;
            this.labelFiberLength.Name = "labelFiberLength";
            // 
            // labelFiberRemoteSN
            // 
            resources.ApplyResources(this.labelFiberRemoteSN, "labelFiberRemoteSN");
            this.labelFiberRemoteSN.AutoEllipsis = true;
            this.labelFiberRemoteSN.Name = "labelFiberRemoteSN";
            // 
            // labelFiberLocalSN
            // 
            resources.ApplyResources(this.labelFiberLocalSN, "labelFiberLocalSN");
            this.labelFiberLocalSN.AutoEllipsis = true;
            this.labelFiberLocalSN.Name = "labelFiberLocalSN";
            // 
            // labelFiberMeasurementTitle
            // 
            resources.ApplyResources(this.labelFiberMeasurementTitle, "labelFiberMeasurementTitle");
            this.labelFiberMeasurementTitle.AutoEllipsis = true;
            this.labelFiberMeasurementTitle.Name = "labelFiberMeasurementTitle";
            // 
            // labelFiberRefractiveIndexTitle
            // 
            resources.ApplyResources(this.labelFiberRefractiveIndexTitle, "labelFiberRefractiveIndexTitle");
            this.labelFiberRefractiveIndexTitle.AutoEllipsis = true;
            this.labelFiberRefractiveIndexTitle.Name = "labelFiberRefractiveIndexTitle";
            // 
            // labelFiberPropagationalDelayTitle
            // 
            resources.ApplyResources(this.labelFiberPropagationalDelayTitle, "labelFiberPropagationalDelayTitle");
            this.labelFiberPropagationalDelayTitle.AutoEllipsis = true;
            this.labelFiberPropagationalDelayTitle.Name = "labelFiberPropagationalDelayTitle";
            // 
            // labelFiberLengthTitle
            // 
            resources.ApplyResources(this.labelFiberLengthTitle, "labelFiberLengthTitle");
            this.labelFiberLengthTitle.AutoEllipsis = true;
            this.labelFiberLengthTitle.Name = "labelFiberLengthTitle";
            // 
            // labelFiberRemoteSNTitle
            // 
            resources.ApplyResources(this.labelFiberRemoteSNTitle, "labelFiberRemoteSNTitle");
            this.labelFiberRemoteSNTitle.AutoEllipsis = true;
            this.labelFiberRemoteSNTitle.Name = "labelFiberRemoteSNTitle";
            // 
            // labelFiberLocalSNTitle
            // 
            resources.ApplyResources(this.labelFiberLocalSNTitle, "labelFiberLocalSNTitle");
            this.labelFiberLocalSNTitle.AutoEllipsis = true;
            this.labelFiberLocalSNTitle.Name = "labelFiberLocalSNTitle";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.statusStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFlashMsg,
            this.toolStripStatusLabelSelectedRow,
            this.toolStripTotSelectedRecordLength,
            this.toolStripStatusLabelTotalRecords,
            this.toolStripStatusLabelStatus,
            this.toolStripProgressBar,
            this.toolStripStatusLabelProgressTime,
            this.toolStripStatusLabelLength,
            this.toolStripCloudStatus,
            this.toolStripStatusLabelSpring,
            this.toolStripSplitButtonDeviceControl,
            this.toolStripStatusLabelConnectionStatus,
            this.toolStripStatusLabelConnectionImage,
            this.toolStripStatusLabel1});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // toolStripStatusLabelFlashMsg
            // 
            resources.ApplyResources(this.toolStripStatusLabelFlashMsg, "toolStripStatusLabelFlashMsg");
            this.toolStripStatusLabelFlashMsg.Name = "toolStripStatusLabelFlashMsg";
            this.toolStripStatusLabelFlashMsg.TextChanged += new global::System.EventHandler(this.toolStripLabelStatus_TextChanged);
            // 
            // toolStripStatusLabelSelectedRow
            // 
            resources.ApplyResources(this.toolStripStatusLabelSelectedRow, "toolStripStatusLabelSelectedRow");
            this.toolStripStatusLabelSelectedRow.ForeColor = global::System.Drawing.Color.Black;
            this.toolStripStatusLabelSelectedRow.Name = "toolStripStatusLabelSelectedRow";
            // 
            // toolStripTotSelectedRecordLength
            // 
            resources.ApplyResources(this.toolStripTotSelectedRecordLength, "toolStripTotSelectedRecordLength");
            this.toolStripTotSelectedRecordLength.Name = "toolStripTotSelectedRecordLength";
            // 
            // toolStripStatusLabelTotalRecords
            // 
            resources.ApplyResources(this.toolStripStatusLabelTotalRecords, "toolStripStatusLabelTotalRecords");
            this.toolStripStatusLabelTotalRecords.ForeColor = global::System.Drawing.Color.Black;
            this.toolStripStatusLabelTotalRecords.Name = "toolStripStatusLabelTotalRecords";
            // 
            // toolStripStatusLabelStatus
            // 
            resources.ApplyResources(this.toolStripStatusLabelStatus, "toolStripStatusLabelStatus");
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            // 
            // toolStripProgressBar
            // 
            resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Step = 1;
            // 
            // toolStripStatusLabelProgressTime
            // 
            resources.ApplyResources(this.toolStripStatusLabelProgressTime, "toolStripStatusLabelProgressTime");
            this.toolStripStatusLabelProgressTime.Name = "toolStripStatusLabelProgressTime";
            // 
            // toolStripStatusLabelLength
            // 
            resources.ApplyResources(this.toolStripStatusLabelLength, "toolStripStatusLabelLength");
            this.toolStripStatusLabelLength.Name = "toolStripStatusLabelLength";
            // 
            // toolStripCloudStatus
            // 
            resources.ApplyResources(this.toolStripCloudStatus, "toolStripCloudStatus");
            this.toolStripCloudStatus.Name = "toolStripCloudStatus";
            // 
            // toolStripStatusLabelSpring
            // 
            resources.ApplyResources(this.toolStripStatusLabelSpring, "toolStripStatusLabelSpring");
            this.toolStripStatusLabelSpring.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelSpring.Name = "toolStripStatusLabelSpring";
            this.toolStripStatusLabelSpring.Spring = true;
            // 
            // toolStripSplitButtonDeviceControl
            // 
            resources.ApplyResources(this.toolStripSplitButtonDeviceControl, "toolStripSplitButtonDeviceControl");
            this.toolStripSplitButtonDeviceControl.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonDeviceControl.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.connectToDeviceToolStripMenuItem,
            this.deviceInformationToolStripMenuItem,
            this.remoteDisplayToolStripMenuItem});
            this.toolStripSplitButtonDeviceControl.Name = "toolStripSplitButtonDeviceControl";
            this.toolStripSplitButtonDeviceControl.ButtonClick += new global::System.EventHandler(this.toolStripSplitButtonDeviceControl_ButtonClick);
            // 
            // connectToDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.connectToDeviceToolStripMenuItem, "connectToDeviceToolStripMenuItem");
            this.connectToDeviceToolStripMenuItem.Name = "connectToDeviceToolStripMenuItem";
            this.connectToDeviceToolStripMenuItem.Click += new global::System.EventHandler(this.connectToDeviceToolStripMenuItem_Click);
            // 
            // deviceInformationToolStripMenuItem
            // 
            resources.ApplyResources(this.deviceInformationToolStripMenuItem, "deviceInformationToolStripMenuItem");
            this.deviceInformationToolStripMenuItem.Name = "deviceInformationToolStripMenuItem";
            this.deviceInformationToolStripMenuItem.Click += new global::System.EventHandler(this.deviceInformationToolStripMenuItem_Click);
            // 
            // remoteDisplayToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteDisplayToolStripMenuItem, "remoteDisplayToolStripMenuItem");
            this.remoteDisplayToolStripMenuItem.Name = "remoteDisplayToolStripMenuItem";
            this.remoteDisplayToolStripMenuItem.Click += new global::System.EventHandler(this.remoteDisplayToolStripMenuItem_Click);
            // 
            // toolStripStatusLabelConnectionStatus
            // 
            resources.ApplyResources(this.toolStripStatusLabelConnectionStatus, "toolStripStatusLabelConnectionStatus");
            this.toolStripStatusLabelConnectionStatus.Name = "toolStripStatusLabelConnectionStatus";
            // 
            // toolStripStatusLabelConnectionImage
            // 
            resources.ApplyResources(this.toolStripStatusLabelConnectionImage, "toolStripStatusLabelConnectionImage");
            this.toolStripStatusLabelConnectionImage.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabelConnectionImage.Name = "toolStripStatusLabelConnectionImage";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.BackColor = global::System.Drawing.SystemColors.Control;
            this.toolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new global::System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewProject,
            this.toolStripButtonOpenProject,
            this.toolStripButtonSaveProject,
            this.toolStripSeparator3,
            this.toolStripButtonUSBCable,
            this.toolStripButtonUSBDrive,
            this.toolStripSeparator4,
            this.toolStripButtonSearch,
            this.toolStripComboBoxSearch,
            this.toolStripTextBoxSearch,
            this.toolStripComboBoxTestType});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripButtonNewProject
            // 
            resources.ApplyResources(this.toolStripButtonNewProject, "toolStripButtonNewProject");
            this.toolStripButtonNewProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewProject.Name = "toolStripButtonNewProject";
            this.toolStripButtonNewProject.Click += new global::System.EventHandler(this.toolStripButtonNewProject_Click);
            // 
            // toolStripButtonOpenProject
            // 
            resources.ApplyResources(this.toolStripButtonOpenProject, "toolStripButtonOpenProject");
            this.toolStripButtonOpenProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenProject.Name = "toolStripButtonOpenProject";
            this.toolStripButtonOpenProject.Click += new global::System.EventHandler(this.toolStripButtonOpenProject_Click);
            // 
            // toolStripButtonSaveProject
            // 
            resources.ApplyResources(this.toolStripButtonSaveProject, "toolStripButtonSaveProject");
            this.toolStripButtonSaveProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveProject.Name = "toolStripButtonSaveProject";
            this.toolStripButtonSaveProject.Click += new global::System.EventHandler(this.toolStripButtonSaveProject_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButtonUSBCable
            // 
            resources.ApplyResources(this.toolStripButtonUSBCable, "toolStripButtonUSBCable");
            this.toolStripButtonUSBCable.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUSBCable.Name = "toolStripButtonUSBCable";
            this.toolStripButtonUSBCable.Click += new global::System.EventHandler(this.toolStripButtonUSBCable_Click);
            // 
            // toolStripButtonUSBDrive
            // 
            resources.ApplyResources(this.toolStripButtonUSBDrive, "toolStripButtonUSBDrive");
            this.toolStripButtonUSBDrive.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUSBDrive.Name = "toolStripButtonUSBDrive";
            this.toolStripButtonUSBDrive.Click += new global::System.EventHandler(this.toolStripButtonUSBDrive_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButtonSearch
            // 
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Click += new global::System.EventHandler(this.toolStripButtonSearch_Click);
            // 
            // toolStripComboBoxSearch
            // 
            resources.ApplyResources(this.toolStripComboBoxSearch, "toolStripComboBoxSearch");
            this.toolStripComboBoxSearch.BackColor = global::System.Drawing.SystemColors.Window;
            this.toolStripComboBoxSearch.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxSearch.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBoxSearch.Items")});
            this.toolStripComboBoxSearch.Name = "toolStripComboBoxSearch";
            this.toolStripComboBoxSearch.ComboBox.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.toolStripComboBoxSearch.ComboBox.DrawItem += new global::System.Windows.Forms.DrawItemEventHandler(this.toolStripComboBox_DrawItem);
            // 
            // toolStripTextBoxSearch
            // 
            resources.ApplyResources(this.toolStripTextBoxSearch, "toolStripTextBoxSearch");
            this.toolStripTextBoxSearch.AcceptsTab = true;
            this.toolStripTextBoxSearch.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            // 
            // toolStripComboBoxTestType
            // 
            resources.ApplyResources(this.toolStripComboBoxTestType, "toolStripComboBoxTestType");
            this.toolStripComboBoxTestType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxTestType.Name = "toolStripComboBoxTestType";
            this.toolStripComboBoxTestType.ComboBox.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.toolStripComboBoxTestType.ComboBox.DrawItem += new global::System.Windows.Forms.DrawItemEventHandler(this.toolStripComboBox_DrawItem);
            // 
            // splitContainerProjectTree
            // 
            resources.ApplyResources(this.splitContainerProjectTree, "splitContainerProjectTree");
            this.splitContainerProjectTree.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerProjectTree.Name = "splitContainerProjectTree";
            // 
            // splitContainerProjectTree.Panel1
            // 
            this.splitContainerProjectTree.Panel1.Controls.Add(this.tvHeron);
            this.splitContainerProjectTree.Panel1.Controls.Add(this.treeViewProject);
            // 
            // splitContainerProjectTree.Panel2
            // 
            this.splitContainerProjectTree.Panel2.Controls.Add(this.splitContainerDataView);
            // 
            // tvHeron
            // 
            this.tvHeron.BackColor = global::System.Drawing.Color.Azure;
            resources.ApplyResources(this.tvHeron, "tvHeron");
            this.tvHeron.Name = "tvHeron";
            this.tvHeron.DrawNode += new global::System.Windows.Forms.DrawTreeNodeEventHandler(this.tvHeron_DrawNode);
            this.tvHeron.AfterSelect += new global::System.Windows.Forms.TreeViewEventHandler(this.tvHeron_AfterSelect);
            this.tvHeron.NodeMouseClick += new global::System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvHeron_NodeMouseClick);
            // 
            // treeViewProject
            // 
            this.treeViewProject.AllowDrop = true;
            this.treeViewProject.BackColor = global::System.Drawing.Color.Azure;
            this.treeViewProject.ContextMenuStrip = this.contextMenuStripProjectTree;
            resources.ApplyResources(this.treeViewProject, "treeViewProject");
            this.treeViewProject.DrawMode = global::System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewProject.HotTracking = true;
            this.treeViewProject.ImageList = this.imageListProjectTree;
            this.treeViewProject.ItemHeight = 32;
            this.treeViewProject.LabelEdit = true;
            this.treeViewProject.Name = "treeViewProject";
            this.treeViewProject.ShowNodeToolTips = true;
            this.treeViewProject.DrawNode += new global::System.Windows.Forms.DrawTreeNodeEventHandler(this.DrawTreeNodeHighlightSelectedEvenWithoutFocus);
            // 
            // contextMenuStripProjectTree
            // 
            this.contextMenuStripProjectTree.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.openContainFoldertoolStripMenuItem,
            this.toolStripSeparator15,
            this.addToolStripMenuItem,
            this.renameTreeViewToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator16,
            this.expandAllToolStripMenuItem,
            this.collapseAllToolStripMenuItem,
            this.sortingToolStripMenuItem,
            this.toolStripSeparator7,
            this.closeProjectToolStripMenuItem});
            this.contextMenuStripProjectTree.Name = "contextMenuStripProjectTree";
            resources.ApplyResources(this.contextMenuStripProjectTree, "contextMenuStripProjectTree");
            // 
            // openContainFoldertoolStripMenuItem
            // 
            this.openContainFoldertoolStripMenuItem.Name = "openContainFoldertoolStripMenuItem";
            resources.ApplyResources(this.openContainFoldertoolStripMenuItem, "openContainFoldertoolStripMenuItem");
            this.openContainFoldertoolStripMenuItem.Click += new global::System.EventHandler(this.openContainFoldertoolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.siteToolStripMenuItem,
            this.buildingToolStripMenuItem,
            this.floorToolStripMenuItem,
            this.telecomRoomToolStripMenuItem,
            this.rackToolStripMenuItem,
            this.panelToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            // 
            // siteToolStripMenuItem
            // 
            resources.ApplyResources(this.siteToolStripMenuItem, "siteToolStripMenuItem");
            this.siteToolStripMenuItem.Name = "siteToolStripMenuItem";
            this.siteToolStripMenuItem.Click += new global::System.EventHandler(this.siteToolStripMenuItem_Click);
            // 
            // buildingToolStripMenuItem
            // 
            resources.ApplyResources(this.buildingToolStripMenuItem, "buildingToolStripMenuItem");
            this.buildingToolStripMenuItem.Name = "buildingToolStripMenuItem";
            this.buildingToolStripMenuItem.Click += new global::System.EventHandler(this.buildingToolStripMenuItem_Click);
            // 
            // floorToolStripMenuItem
            // 
            resources.ApplyResources(this.floorToolStripMenuItem, "floorToolStripMenuItem");
            this.floorToolStripMenuItem.Name = "floorToolStripMenuItem";
            this.floorToolStripMenuItem.Click += new global::System.EventHandler(this.floorToolStripMenuItem_Click);
            // 
            // telecomRoomToolStripMenuItem
            // 
            resources.ApplyResources(this.telecomRoomToolStripMenuItem, "telecomRoomToolStripMenuItem");
            this.telecomRoomToolStripMenuItem.Name = "telecomRoomToolStripMenuItem";
            this.telecomRoomToolStripMenuItem.Click += new global::System.EventHandler(this.telecomRoomToolStripMenuItem_Click);
            // 
            // rackToolStripMenuItem
            // 
            resources.ApplyResources(this.rackToolStripMenuItem, "rackToolStripMenuItem");
            this.rackToolStripMenuItem.Name = "rackToolStripMenuItem";
            this.rackToolStripMenuItem.Click += new global::System.EventHandler(this.rackToolStripMenuItem_Click);
            // 
            // panelToolStripMenuItem
            // 
            resources.ApplyResources(this.panelToolStripMenuItem, "panelToolStripMenuItem");
            this.panelToolStripMenuItem.Name = "panelToolStripMenuItem";
            this.panelToolStripMenuItem.Click += new global::System.EventHandler(this.panelToolStripMenuItem_Click);
            // 
            // renameTreeViewToolStripMenuItem
            // 
            this.renameTreeViewToolStripMenuItem.Name = "renameTreeViewToolStripMenuItem";
            resources.ApplyResources(this.renameTreeViewToolStripMenuItem, "renameTreeViewToolStripMenuItem");
            this.renameTreeViewToolStripMenuItem.Click += new global::System.EventHandler(this.renameTreeViewToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new global::System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            resources.ApplyResources(this.expandAllToolStripMenuItem, "expandAllToolStripMenuItem");
            this.expandAllToolStripMenuItem.Click += new global::System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            resources.ApplyResources(this.collapseAllToolStripMenuItem, "collapseAllToolStripMenuItem");
            this.collapseAllToolStripMenuItem.Click += new global::System.EventHandler(this.collapseAllToolStripMenuItem_Click);
            // 
            // sortingToolStripMenuItem
            // 
            this.sortingToolStripMenuItem.Name = "sortingToolStripMenuItem";
            resources.ApplyResources(this.sortingToolStripMenuItem, "sortingToolStripMenuItem");
            this.sortingToolStripMenuItem.Click += new global::System.EventHandler(this.sortingToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            resources.ApplyResources(this.closeProjectToolStripMenuItem, "closeProjectToolStripMenuItem");
            this.closeProjectToolStripMenuItem.Click += new global::System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // imageListProjectTree
            // 
            this.imageListProjectTree.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProjectTree.ImageStream")));
            this.imageListProjectTree.TransparentColor = global::System.Drawing.Color.Transparent;
            this.imageListProjectTree.Images.SetKeyName(0, "Save.png");
            this.imageListProjectTree.Images.SetKeyName(1, "Site.png");
            this.imageListProjectTree.Images.SetKeyName(2, "Building.png");
            this.imageListProjectTree.Images.SetKeyName(3, "Floor.png");
            this.imageListProjectTree.Images.SetKeyName(4, "Telecom.png");
            this.imageListProjectTree.Images.SetKeyName(5, "Rack.png");
            this.imageListProjectTree.Images.SetKeyName(6, "Panel.png");
            // 
            // fromUSBCableToolStripMenuItem
            // 
            this.fromUSBCableToolStripMenuItem.Name = "fromUSBCableToolStripMenuItem";
            resources.ApplyResources(this.fromUSBCableToolStripMenuItem, "fromUSBCableToolStripMenuItem");
            // 
            // fToolStripMenuItem
            // 
            this.fToolStripMenuItem.Name = "fToolStripMenuItem";
            resources.ApplyResources(this.fToolStripMenuItem, "fToolStripMenuItem");
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackColor = global::System.Drawing.SystemColors.InactiveCaption;
            this.menuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.cloudToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.openProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.closeProjectFileToolStripMenuItem,
            this.toolStripSeparator6,
            this.closeAllProjectsToolStripMenuItem,
            this.toolStripSeparator18,
            this.recentToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Click += new global::System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // newProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.newProjectToolStripMenuItem, "newProjectToolStripMenuItem");
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Click += new global::System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.openProjectToolStripMenuItem, "openProjectToolStripMenuItem");
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Click += new global::System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.saveProjectToolStripMenuItem, "saveProjectToolStripMenuItem");
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Click += new global::System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // closeProjectFileToolStripMenuItem
            // 
            resources.ApplyResources(this.closeProjectFileToolStripMenuItem, "closeProjectFileToolStripMenuItem");
            this.closeProjectFileToolStripMenuItem.Name = "closeProjectFileToolStripMenuItem";
            this.closeProjectFileToolStripMenuItem.Click += new global::System.EventHandler(this.closeProjectFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // closeAllProjectsToolStripMenuItem
            // 
            resources.ApplyResources(this.closeAllProjectsToolStripMenuItem, "closeAllProjectsToolStripMenuItem");
            this.closeAllProjectsToolStripMenuItem.Image = global::eXport.Properties.Resources.toolbar_file_closeProject;
            this.closeAllProjectsToolStripMenuItem.Name = "closeAllProjectsToolStripMenuItem";
            this.closeAllProjectsToolStripMenuItem.Click += new global::System.EventHandler(this.closeAllProjectsToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.DropDown = this.contextMenuStripRecentOpen;
            resources.ApplyResources(this.recentToolStripMenuItem, "recentToolStripMenuItem");
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            // 
            // contextMenuStripRecentOpen
            // 
            this.contextMenuStripRecentOpen.Name = "contextMenuStripRecentOpen";
            resources.ApplyResources(this.contextMenuStripRecentOpen, "contextMenuStripRecentOpen");
            this.contextMenuStripRecentOpen.OwnerItem = this.recentToolStripMenuItem;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exitToolStripMenuItem
            // 
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new global::System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.uSBCableToolStripMenuItem,
            this.uSBDriveToolStripMenuItem,
            this.fromPCToolStripMenuItem,
            this.toolStripMenuItem4Cloud,
            this.toolStripSeparator12,
            this.oTDRToolStripMenuItem,
            this.toolStripSeparator14,
            this.importCSVToolStripMenuItem,
            this.otherDevicesToolStripMenuItem,
            this.otherFormatToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            // 
            // uSBCableToolStripMenuItem
            // 
            resources.ApplyResources(this.uSBCableToolStripMenuItem, "uSBCableToolStripMenuItem");
            this.uSBCableToolStripMenuItem.Name = "uSBCableToolStripMenuItem";
            this.uSBCableToolStripMenuItem.Click += new global::System.EventHandler(this.uSBCableToolStripMenuItem_Click);
            // 
            // uSBDriveToolStripMenuItem
            // 
            resources.ApplyResources(this.uSBDriveToolStripMenuItem, "uSBDriveToolStripMenuItem");
            this.uSBDriveToolStripMenuItem.Name = "uSBDriveToolStripMenuItem";
            this.uSBDriveToolStripMenuItem.Click += new global::System.EventHandler(this.uSBDriveToolStripMenuItem_Click);
            // 
            // fromPCToolStripMenuItem
            // 
            resources.ApplyResources(this.fromPCToolStripMenuItem, "fromPCToolStripMenuItem");
            this.fromPCToolStripMenuItem.Name = "fromPCToolStripMenuItem";
            this.fromPCToolStripMenuItem.Click += new global::System.EventHandler(this.fromPCToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4Cloud
            // 
            resources.ApplyResources(this.toolStripMenuItem4Cloud, "toolStripMenuItem4Cloud");
            this.toolStripMenuItem4Cloud.Name = "toolStripMenuItem4Cloud";
            this.toolStripMenuItem4Cloud.Click += new global::System.EventHandler(this.toolStripMenuItem4Cloud_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // oTDRToolStripMenuItem
            // 
            resources.ApplyResources(this.oTDRToolStripMenuItem, "oTDRToolStripMenuItem");
            this.oTDRToolStripMenuItem.Name = "oTDRToolStripMenuItem";
            this.oTDRToolStripMenuItem.Click += new global::System.EventHandler(this.oTDRToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // importCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.importCSVToolStripMenuItem, "importCSVToolStripMenuItem");
            this.importCSVToolStripMenuItem.Name = "importCSVToolStripMenuItem";
            this.importCSVToolStripMenuItem.Click += new global::System.EventHandler(this.importCSVToolStripMenuItem_Click);
            // 
            // otherDevicesToolStripMenuItem
            // 
            this.otherDevicesToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cM600ToolStripMenuItem,
            this.oLTS85ToolStripMenuItem,
            this.mPOLPToolStripMenuItem});
            resources.ApplyResources(this.otherDevicesToolStripMenuItem, "otherDevicesToolStripMenuItem");
            this.otherDevicesToolStripMenuItem.Name = "otherDevicesToolStripMenuItem";
            // 
            // cM600ToolStripMenuItem
            // 
            resources.ApplyResources(this.cM600ToolStripMenuItem, "cM600ToolStripMenuItem");
            this.cM600ToolStripMenuItem.Name = "cM600ToolStripMenuItem";
            this.cM600ToolStripMenuItem.Click += new global::System.EventHandler(this.cM600ToolStripMenuItem_Click);
            // 
            // oLTS85ToolStripMenuItem
            // 
            resources.ApplyResources(this.oLTS85ToolStripMenuItem, "oLTS85ToolStripMenuItem");
            this.oLTS85ToolStripMenuItem.Name = "oLTS85ToolStripMenuItem";
            this.oLTS85ToolStripMenuItem.Click += new global::System.EventHandler(this.oLTS85ToolStripMenuItem_Click);
            // 
            // mPOLPToolStripMenuItem
            // 
            resources.ApplyResources(this.mPOLPToolStripMenuItem, "mPOLPToolStripMenuItem");
            this.mPOLPToolStripMenuItem.Name = "mPOLPToolStripMenuItem";
            this.mPOLPToolStripMenuItem.Click += new global::System.EventHandler(this.mPOLPToolStripMenuItem_Click);
            // 
            // otherFormatToolStripMenuItem
            // 
            this.otherFormatToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.flukeLinkWareflwToolStripMenuItem});
            resources.ApplyResources(this.otherFormatToolStripMenuItem, "otherFormatToolStripMenuItem");
            this.otherFormatToolStripMenuItem.Name = "otherFormatToolStripMenuItem";
            // 
            // flukeLinkWareflwToolStripMenuItem
            // 
            this.flukeLinkWareflwToolStripMenuItem.Name = "flukeLinkWareflwToolStripMenuItem";
            resources.ApplyResources(this.flukeLinkWareflwToolStripMenuItem, "flukeLinkWareflwToolStripMenuItem");
            this.flukeLinkWareflwToolStripMenuItem.Click += new global::System.EventHandler(this.flukeLinkWareflwToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.pDFToolStripMenuItem,
            this.cSVToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.summaryPDFToolStripMenuItem,
            this.detailPDFToolStripMenuItem});
            resources.ApplyResources(this.pDFToolStripMenuItem, "pDFToolStripMenuItem");
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            // 
            // summaryPDFToolStripMenuItem
            // 
            resources.ApplyResources(this.summaryPDFToolStripMenuItem, "summaryPDFToolStripMenuItem");
            this.summaryPDFToolStripMenuItem.Name = "summaryPDFToolStripMenuItem";
            this.summaryPDFToolStripMenuItem.Click += new global::System.EventHandler(this.summaryPDFToolStripMenuItem_Click);
            // 
            // detailPDFToolStripMenuItem
            // 
            resources.ApplyResources(this.detailPDFToolStripMenuItem, "detailPDFToolStripMenuItem");
            this.detailPDFToolStripMenuItem.Name = "detailPDFToolStripMenuItem";
            this.detailPDFToolStripMenuItem.Click += new global::System.EventHandler(this.detailPDFToolStripMenuItem_Click);
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.summaryCSVToolStripMenuItem,
            this.detailCSVToolStripMenuItem});
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
            // 
            // summaryCSVToolStripMenuItem
            // 
            this.summaryCSVToolStripMenuItem.Name = "summaryCSVToolStripMenuItem";
            resources.ApplyResources(this.summaryCSVToolStripMenuItem, "summaryCSVToolStripMenuItem");
            this.summaryCSVToolStripMenuItem.Click += new global::System.EventHandler(this.summaryCSVToolStripMenuItem_Click);
            // 
            // detailCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.detailCSVToolStripMenuItem, "detailCSVToolStripMenuItem");
            this.detailCSVToolStripMenuItem.Name = "detailCSVToolStripMenuItem";
            this.detailCSVToolStripMenuItem.Click += new global::System.EventHandler(this.detailCSVToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.companyDetailsToolStripMenuItem,
            this.toolStripSeparator9,
            this.lengthUnitToolStripMenuItem,
            this.reportFormatToolStripMenuItem,
            this.cSVReportFormaToolStripMenuItem,
            this.maxPDFPerPageLimitToolStripMenuItem,
            this.dateFormatToolStripMenuItem,
            this.timeFormatToolStripMenuItem,
            this.importCheckDuplicateToolStripMenuItem,
            this.QuickView2000ToolStripMenuItem,
            this.openLastProjectOnStartupToolStripMenuItem,
            this.languagesToolStripMenuItem,
            this.toolStripLBTDirectoryPathToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // companyDetailsToolStripMenuItem
            // 
            this.companyDetailsToolStripMenuItem.Name = "companyDetailsToolStripMenuItem";
            resources.ApplyResources(this.companyDetailsToolStripMenuItem, "companyDetailsToolStripMenuItem");
            this.companyDetailsToolStripMenuItem.Click += new global::System.EventHandler(this.companyDetailsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // lengthUnitToolStripMenuItem
            // 
            this.lengthUnitToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.metermToolStripMenuItem,
            this.feetftToolStripMenuItem});
            resources.ApplyResources(this.lengthUnitToolStripMenuItem, "lengthUnitToolStripMenuItem");
            this.lengthUnitToolStripMenuItem.Name = "lengthUnitToolStripMenuItem";
            // 
            // metermToolStripMenuItem
            // 
            this.metermToolStripMenuItem.CheckOnClick = true;
            this.metermToolStripMenuItem.Name = "metermToolStripMenuItem";
            resources.ApplyResources(this.metermToolStripMenuItem, "metermToolStripMenuItem");
            this.metermToolStripMenuItem.Click += new global::System.EventHandler(this.metermToolStripMenuItem_Click);
            // 
            // feetftToolStripMenuItem
            // 
            this.feetftToolStripMenuItem.CheckOnClick = true;
            this.feetftToolStripMenuItem.Name = "feetftToolStripMenuItem";
            resources.ApplyResources(this.feetftToolStripMenuItem, "feetftToolStripMenuItem");
            this.feetftToolStripMenuItem.Click += new global::System.EventHandler(this.feetftToolStripMenuItem_Click);
            // 
            // reportFormatToolStripMenuItem
            // 
            this.reportFormatToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.calibrationDateToolStripMenuItem,
            this.yAxisInvertedToolStripMenuItem,
            this.plotsToolStripMenuItem,
            this.summaryPDFToolStrip});
            resources.ApplyResources(this.reportFormatToolStripMenuItem, "reportFormatToolStripMenuItem");
            this.reportFormatToolStripMenuItem.Name = "reportFormatToolStripMenuItem";
            // 
            // calibrationDateToolStripMenuItem
            // 
            this.calibrationDateToolStripMenuItem.CheckOnClick = true;
            this.calibrationDateToolStripMenuItem.Name = "calibrationDateToolStripMenuItem";
            resources.ApplyResources(this.calibrationDateToolStripMenuItem, "calibrationDateToolStripMenuItem");
            this.calibrationDateToolStripMenuItem.Click += new global::System.EventHandler(this.calibrationDateToolStripMenuItem_Click);
            // 
            // yAxisInvertedToolStripMenuItem
            // 
            this.yAxisInvertedToolStripMenuItem.CheckOnClick = true;
            this.yAxisInvertedToolStripMenuItem.Name = "yAxisInvertedToolStripMenuItem";
            resources.ApplyResources(this.yAxisInvertedToolStripMenuItem, "yAxisInvertedToolStripMenuItem");
            this.yAxisInvertedToolStripMenuItem.Click += new global::System.EventHandler(this.yAxisInvertedToolStripMenuItem_Click);
            // 
            // plotsToolStripMenuItem
            // 
            this.plotsToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.highResolutionToolStripMenuItem,
            this.lowResolutionToolStripMenuItem});
            this.plotsToolStripMenuItem.Name = "plotsToolStripMenuItem";
            resources.ApplyResources(this.plotsToolStripMenuItem, "plotsToolStripMenuItem");
            // 
            // highResolutionToolStripMenuItem
            // 
            this.highResolutionToolStripMenuItem.Name = "highResolutionToolStripMenuItem";
            resources.ApplyResources(this.highResolutionToolStripMenuItem, "highResolutionToolStripMenuItem");
            this.highResolutionToolStripMenuItem.Click += new global::System.EventHandler(this.highResolutionToolStripMenuItem_Click);
            // 
            // lowResolutionToolStripMenuItem
            // 
            this.lowResolutionToolStripMenuItem.Name = "lowResolutionToolStripMenuItem";
            resources.ApplyResources(this.lowResolutionToolStripMenuItem, "lowResolutionToolStripMenuItem");
            this.lowResolutionToolStripMenuItem.Click += new global::System.EventHandler(this.lowResolutionToolStripMenuItem_Click);
            // 
            // summaryPDFToolStrip
            // 
            this.summaryPDFToolStrip.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.worstMarginCUToolStrip});
            this.summaryPDFToolStrip.Name = "summaryPDFToolStrip";
            resources.ApplyResources(this.summaryPDFToolStrip, "summaryPDFToolStrip");
            // 
            // worstMarginCUToolStrip
            // 
            this.worstMarginCUToolStrip.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.NEXTToolStripMenu,
            this.ILToolStripMenu,
            this.RLToolStripMenu});
            this.worstMarginCUToolStrip.Name = "worstMarginCUToolStrip";
            resources.ApplyResources(this.worstMarginCUToolStrip, "worstMarginCUToolStrip");
            // 
            // NEXTToolStripMenu
            // 
            this.NEXTToolStripMenu.Name = "NEXTToolStripMenu";
            resources.ApplyResources(this.NEXTToolStripMenu, "NEXTToolStripMenu");
            this.NEXTToolStripMenu.Click += new global::System.EventHandler(this.NEXTToolStripMenu_Click);
            // 
            // ILToolStripMenu
            // 
            this.ILToolStripMenu.Name = "ILToolStripMenu";
            resources.ApplyResources(this.ILToolStripMenu, "ILToolStripMenu");
            this.ILToolStripMenu.Click += new global::System.EventHandler(this.ILToolStripMenu_Click);
            // 
            // RLToolStripMenu
            // 
            this.RLToolStripMenu.Name = "RLToolStripMenu";
            resources.ApplyResources(this.RLToolStripMenu, "RLToolStripMenu");
            // 
            // cSVReportFormaToolStripMenuItem
            // 
            this.cSVReportFormaToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.cSVReportFormaToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.cSVReportFormaToolStripMenuItem.Name = "cSVReportFormaToolStripMenuItem";
            resources.ApplyResources(this.cSVReportFormaToolStripMenuItem, "cSVReportFormaToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.layoutAToolStripMenuItem,
            this.layoutBToolStripMenuItem,
            this.WITHDCRUToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // layoutAToolStripMenuItem
            // 
            this.layoutAToolStripMenuItem.CheckOnClick = true;
            this.layoutAToolStripMenuItem.Name = "layoutAToolStripMenuItem";
            resources.ApplyResources(this.layoutAToolStripMenuItem, "layoutAToolStripMenuItem");
            this.layoutAToolStripMenuItem.Click += new global::System.EventHandler(this.layoutAToolStripMenuItem_Click);
            // 
            // layoutBToolStripMenuItem
            // 
            this.layoutBToolStripMenuItem.CheckOnClick = true;
            this.layoutBToolStripMenuItem.Name = "layoutBToolStripMenuItem";
            resources.ApplyResources(this.layoutBToolStripMenuItem, "layoutBToolStripMenuItem");
            this.layoutBToolStripMenuItem.Click += new global::System.EventHandler(this.layoutBToolStripMenuItem_Click);
            // 
            // WITHDCRUToolStripMenuItem
            // 
            this.WITHDCRUToolStripMenuItem.Name = "WITHDCRUToolStripMenuItem";
            resources.ApplyResources(this.WITHDCRUToolStripMenuItem, "WITHDCRUToolStripMenuItem");
            this.WITHDCRUToolStripMenuItem.Click += new global::System.EventHandler(this.WITHDCRUToolStripMenuItem_Click);
            // 
            // maxPDFPerPageLimitToolStripMenuItem
            // 
            this.maxPDFPerPageLimitToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.tool400StripMenuItem,
            this.tool500StripMenuItem});
            this.maxPDFPerPageLimitToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.maxPDFPerPageLimitToolStripMenuItem.Name = "maxPDFPerPageLimitToolStripMenuItem";
            resources.ApplyResources(this.maxPDFPerPageLimitToolStripMenuItem, "maxPDFPerPageLimitToolStripMenuItem");
            // 
            // tool400StripMenuItem
            // 
            this.tool400StripMenuItem.CheckOnClick = true;
            this.tool400StripMenuItem.Name = "tool400StripMenuItem";
            resources.ApplyResources(this.tool400StripMenuItem, "tool400StripMenuItem");
            this.tool400StripMenuItem.Click += new global::System.EventHandler(this.tool400StripMenuItem_Click);
            // 
            // tool500StripMenuItem
            // 
            this.tool500StripMenuItem.CheckOnClick = true;
            this.tool500StripMenuItem.Name = "tool500StripMenuItem";
            resources.ApplyResources(this.tool500StripMenuItem, "tool500StripMenuItem");
            this.tool500StripMenuItem.Click += new global::System.EventHandler(this.tool500StripMenuItem_Click);
            // 
            // dateFormatToolStripMenuItem
            // 
            this.dateFormatToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.dtFormat01ToolStripMenuItem,
            this.dtFormat03ToolStripMenuItem,
            this.dtFormat02ToolStripMenuItem});
            this.dateFormatToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.dateFormatToolStripMenuItem.Name = "dateFormatToolStripMenuItem";
            resources.ApplyResources(this.dateFormatToolStripMenuItem, "dateFormatToolStripMenuItem");
            // 
            // dtFormat01ToolStripMenuItem
            // 
            this.dtFormat01ToolStripMenuItem.CheckOnClick = true;
            this.dtFormat01ToolStripMenuItem.Name = "dtFormat01ToolStripMenuItem";
            resources.ApplyResources(this.dtFormat01ToolStripMenuItem, "dtFormat01ToolStripMenuItem");
            this.dtFormat01ToolStripMenuItem.Click += new global::System.EventHandler(this.dtFormat01ToolStripMenuItem_Click);
            // 
            // dtFormat03ToolStripMenuItem
            // 
            this.dtFormat03ToolStripMenuItem.CheckOnClick = true;
            this.dtFormat03ToolStripMenuItem.Name = "dtFormat03ToolStripMenuItem";
            resources.ApplyResources(this.dtFormat03ToolStripMenuItem, "dtFormat03ToolStripMenuItem");
            this.dtFormat03ToolStripMenuItem.Click += new global::System.EventHandler(this.dtFormat03ToolStripMenuItem_Click);
            // 
            // dtFormat02ToolStripMenuItem
            // 
            this.dtFormat02ToolStripMenuItem.CheckOnClick = true;
            this.dtFormat02ToolStripMenuItem.Name = "dtFormat02ToolStripMenuItem";
            resources.ApplyResources(this.dtFormat02ToolStripMenuItem, "dtFormat02ToolStripMenuItem");
            this.dtFormat02ToolStripMenuItem.Click += new global::System.EventHandler(this.dtFormat02ToolStripMenuItem_Click);
            // 
            // timeFormatToolStripMenuItem
            // 
            this.timeFormatToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.hrs12ToolStripMenuItem,
            this.hrs24ToolStripMenuItem});
            this.timeFormatToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.timeFormatToolStripMenuItem.Name = "timeFormatToolStripMenuItem";
            resources.ApplyResources(this.timeFormatToolStripMenuItem, "timeFormatToolStripMenuItem");
            // 
            // hrs12ToolStripMenuItem
            // 
            this.hrs12ToolStripMenuItem.CheckOnClick = true;
            this.hrs12ToolStripMenuItem.Name = "hrs12ToolStripMenuItem";
            resources.ApplyResources(this.hrs12ToolStripMenuItem, "hrs12ToolStripMenuItem");
            this.hrs12ToolStripMenuItem.Click += new global::System.EventHandler(this.hrs12ToolStripMenuItem_Click);
            // 
            // hrs24ToolStripMenuItem
            // 
            this.hrs24ToolStripMenuItem.CheckOnClick = true;
            this.hrs24ToolStripMenuItem.Name = "hrs24ToolStripMenuItem";
            resources.ApplyResources(this.hrs24ToolStripMenuItem, "hrs24ToolStripMenuItem");
            this.hrs24ToolStripMenuItem.Click += new global::System.EventHandler(this.hrs24ToolStripMenuItem_Click);
            // 
            // importCheckDuplicateToolStripMenuItem
            // 
            this.importCheckDuplicateToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.yesToolStripMenuItem,
            this.noToolStripMenuItem});
            this.importCheckDuplicateToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.importCheckDuplicateToolStripMenuItem.Name = "importCheckDuplicateToolStripMenuItem";
            resources.ApplyResources(this.importCheckDuplicateToolStripMenuItem, "importCheckDuplicateToolStripMenuItem");
            // 
            // yesToolStripMenuItem
            // 
            this.yesToolStripMenuItem.CheckOnClick = true;
            this.yesToolStripMenuItem.Name = "yesToolStripMenuItem";
            resources.ApplyResources(this.yesToolStripMenuItem, "yesToolStripMenuItem");
            this.yesToolStripMenuItem.Click += new global::System.EventHandler(this.yesToolStripMenuItem_Click);
            // 
            // noToolStripMenuItem
            // 
            this.noToolStripMenuItem.CheckOnClick = true;
            this.noToolStripMenuItem.Name = "noToolStripMenuItem";
            resources.ApplyResources(this.noToolStripMenuItem, "noToolStripMenuItem");
            this.noToolStripMenuItem.Click += new global::System.EventHandler(this.noToolStripMenuItem_Click);
            // 
            // QuickView2000ToolStripMenuItem
            // 
            this.QuickView2000ToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.yesToolStripMenuItem1,
            this.noToolStripMenuItem1});
            this.QuickView2000ToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.QuickView2000ToolStripMenuItem.Name = "QuickView2000ToolStripMenuItem";
            resources.ApplyResources(this.QuickView2000ToolStripMenuItem, "QuickView2000ToolStripMenuItem");
            // 
            // yesToolStripMenuItem1
            // 
            this.yesToolStripMenuItem1.CheckOnClick = true;
            this.yesToolStripMenuItem1.Name = "yesToolStripMenuItem1";
            resources.ApplyResources(this.yesToolStripMenuItem1, "yesToolStripMenuItem1");
            this.yesToolStripMenuItem1.Click += new global::System.EventHandler(this.yesToolStripMenuItem1_Click);
            // 
            // noToolStripMenuItem1
            // 
            this.noToolStripMenuItem1.CheckOnClick = true;
            this.noToolStripMenuItem1.Name = "noToolStripMenuItem1";
            resources.ApplyResources(this.noToolStripMenuItem1, "noToolStripMenuItem1");
            this.noToolStripMenuItem1.Click += new global::System.EventHandler(this.noToolStripMenuItem1_Click);
            // 
            // openLastProjectOnStartupToolStripMenuItem
            // 
            this.openLastProjectOnStartupToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.yesToolStripMenuItem2,
            this.noToolStripMenuItem2});
            this.openLastProjectOnStartupToolStripMenuItem.Image = global::eXport.Properties.Resources.settings_report_format;
            this.openLastProjectOnStartupToolStripMenuItem.Name = "openLastProjectOnStartupToolStripMenuItem";
            resources.ApplyResources(this.openLastProjectOnStartupToolStripMenuItem, "openLastProjectOnStartupToolStripMenuItem");
            // 
            // yesToolStripMenuItem2
            // 
            this.yesToolStripMenuItem2.CheckOnClick = true;
            this.yesToolStripMenuItem2.Name = "yesToolStripMenuItem2";
            resources.ApplyResources(this.yesToolStripMenuItem2, "yesToolStripMenuItem2");
            this.yesToolStripMenuItem2.Click += new global::System.EventHandler(this.yesToolStripMenuItem2_Click);
            // 
            // noToolStripMenuItem2
            // 
            this.noToolStripMenuItem2.CheckOnClick = true;
            this.noToolStripMenuItem2.Name = "noToolStripMenuItem2";
            resources.ApplyResources(this.noToolStripMenuItem2, "noToolStripMenuItem2");
            this.noToolStripMenuItem2.Click += new global::System.EventHandler(this.noToolStripMenuItem2_Click);
            // 
            // languagesToolStripMenuItem
            // 
            this.languagesToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cestinaToolStripMenuItem1,
            this.deutschToolStripMenuItem1,
            this.englishToolStripMenuItem1,
            this.espanolToolStripMenuItem1,
            this.finnishToolStripMenuItem1,
            this.francaiseToolStripMenuItem1,
            this.italianoToolStripMenuItem1,
            this.polskiToolStripMenuItem,
            this.portuguesToolStripMenuItem1,
            this.svenskaToolStripMenuItem1,
            this.simplifiedChineseToolStripMenuItem1,
            this.traditionalChineseToolStripMenuItem1,
            this.koreanToolStripMenuItem1,
            this.japaneseToolStripMenuItem1,
            this.turkishToolStripMenuItem1});
            resources.ApplyResources(this.languagesToolStripMenuItem, "languagesToolStripMenuItem");
            this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
            // 
            // cestinaToolStripMenuItem1
            // 
            this.cestinaToolStripMenuItem1.CheckOnClick = true;
            this.cestinaToolStripMenuItem1.Name = "cestinaToolStripMenuItem1";
            resources.ApplyResources(this.cestinaToolStripMenuItem1, "cestinaToolStripMenuItem1");
            this.cestinaToolStripMenuItem1.Click += new global::System.EventHandler(this.cestinaToolStripMenuItem1_Click);
            // 
            // deutschToolStripMenuItem1
            // 
            this.deutschToolStripMenuItem1.CheckOnClick = true;
            this.deutschToolStripMenuItem1.Name = "deutschToolStripMenuItem1";
            resources.ApplyResources(this.deutschToolStripMenuItem1, "deutschToolStripMenuItem1");
            this.deutschToolStripMenuItem1.Click += new global::System.EventHandler(this.deutschToolStripMenuItem1_Click);
            // 
            // englishToolStripMenuItem1
            // 
            this.englishToolStripMenuItem1.CheckOnClick = true;
            this.englishToolStripMenuItem1.Name = "englishToolStripMenuItem1";
            resources.ApplyResources(this.englishToolStripMenuItem1, "englishToolStripMenuItem1");
            this.englishToolStripMenuItem1.Click += new global::System.EventHandler(this.englishToolStripMenuItem1_Click);
            // 
            // espanolToolStripMenuItem1
            // 
            this.espanolToolStripMenuItem1.CheckOnClick = true;
            this.espanolToolStripMenuItem1.Name = "espanolToolStripMenuItem1";
            resources.ApplyResources(this.espanolToolStripMenuItem1, "espanolToolStripMenuItem1");
            this.espanolToolStripMenuItem1.Click += new global::System.EventHandler(this.espanolToolStripMenuItem1_Click);
            // 
            // finnishToolStripMenuItem1
            // 
            this.finnishToolStripMenuItem1.CheckOnClick = true;
            this.finnishToolStripMenuItem1.Name = "finnishToolStripMenuItem1";
            resources.ApplyResources(this.finnishToolStripMenuItem1, "finnishToolStripMenuItem1");
            this.finnishToolStripMenuItem1.Click += new global::System.EventHandler(this.finnishToolStripMenuItem1_Click);
            // 
            // francaiseToolStripMenuItem1
            // 
            this.francaiseToolStripMenuItem1.CheckOnClick = true;
            this.francaiseToolStripMenuItem1.Name = "francaiseToolStripMenuItem1";
            resources.ApplyResources(this.francaiseToolStripMenuItem1, "francaiseToolStripMenuItem1");
            this.francaiseToolStripMenuItem1.Click += new global::System.EventHandler(this.francaiseToolStripMenuItem1_Click);
            // 
            // italianoToolStripMenuItem1
            // 
            this.italianoToolStripMenuItem1.CheckOnClick = true;
            this.italianoToolStripMenuItem1.Name = "italianoToolStripMenuItem1";
            resources.ApplyResources(this.italianoToolStripMenuItem1, "italianoToolStripMenuItem1");
            this.italianoToolStripMenuItem1.Click += new global::System.EventHandler(this.italianoToolStripMenuItem1_Click);
            // 
            // polskiToolStripMenuItem
            // 
            this.polskiToolStripMenuItem.CheckOnClick = true;
            this.polskiToolStripMenuItem.Name = "polskiToolStripMenuItem";
            resources.ApplyResources(this.polskiToolStripMenuItem, "polskiToolStripMenuItem");
            this.polskiToolStripMenuItem.Click += new global::System.EventHandler(this.polskiToolStripMenuItem_Click);
            // 
            // portuguesToolStripMenuItem1
            // 
            this.portuguesToolStripMenuItem1.CheckOnClick = true;
            this.portuguesToolStripMenuItem1.Name = "portuguesToolStripMenuItem1";
            resources.ApplyResources(this.portuguesToolStripMenuItem1, "portuguesToolStripMenuItem1");
            this.portuguesToolStripMenuItem1.Click += new global::System.EventHandler(this.portuguesToolStripMenuItem1_Click);
            // 
            // svenskaToolStripMenuItem1
            // 
            this.svenskaToolStripMenuItem1.CheckOnClick = true;
            this.svenskaToolStripMenuItem1.Name = "svenskaToolStripMenuItem1";
            resources.ApplyResources(this.svenskaToolStripMenuItem1, "svenskaToolStripMenuItem1");
            this.svenskaToolStripMenuItem1.Click += new global::System.EventHandler(this.svenskaToolStripMenuItem1_Click);
            // 
            // simplifiedChineseToolStripMenuItem1
            // 
            this.simplifiedChineseToolStripMenuItem1.Name = "simplifiedChineseToolStripMenuItem1";
            resources.ApplyResources(this.simplifiedChineseToolStripMenuItem1, "simplifiedChineseToolStripMenuItem1");
            this.simplifiedChineseToolStripMenuItem1.Click += new global::System.EventHandler(this.simplifiedChineseToolStripMenuItem1_Click);
            // 
            // traditionalChineseToolStripMenuItem1
            // 
            this.traditionalChineseToolStripMenuItem1.CheckOnClick = true;
            this.traditionalChineseToolStripMenuItem1.Name = "traditionalChineseToolStripMenuItem1";
            resources.ApplyResources(this.traditionalChineseToolStripMenuItem1, "traditionalChineseToolStripMenuItem1");
            this.traditionalChineseToolStripMenuItem1.Click += new global::System.EventHandler(this.traditionalChineseToolStripMenuItem1_Click);
            // 
            // koreanToolStripMenuItem1
            // 
            this.koreanToolStripMenuItem1.CheckOnClick = true;
            this.koreanToolStripMenuItem1.Name = "koreanToolStripMenuItem1";
            resources.ApplyResources(this.koreanToolStripMenuItem1, "koreanToolStripMenuItem1");
            this.koreanToolStripMenuItem1.Click += new global::System.EventHandler(this.koreanToolStripMenuItem1_Click);
            // 
            // japaneseToolStripMenuItem1
            // 
            this.japaneseToolStripMenuItem1.CheckOnClick = true;
            this.japaneseToolStripMenuItem1.Name = "japaneseToolStripMenuItem1";
            resources.ApplyResources(this.japaneseToolStripMenuItem1, "japaneseToolStripMenuItem1");
            this.japaneseToolStripMenuItem1.Click += new global::System.EventHandler(this.japaneseToolStripMenuItem1_Click);
            // 
            // turkishToolStripMenuItem1
            // 
            this.turkishToolStripMenuItem1.CheckOnClick = true;
            this.turkishToolStripMenuItem1.Name = "turkishToolStripMenuItem1";
            resources.ApplyResources(this.turkishToolStripMenuItem1, "turkishToolStripMenuItem1");
            this.turkishToolStripMenuItem1.Click += new global::System.EventHandler(this.turkishToolStripMenuItem1_Click);
            // 
            // toolStripLBTDirectoryPathToolStripMenuItem
            // 
            this.toolStripLBTDirectoryPathToolStripMenuItem.Image = global::eXport.Properties.Resources.cloud_lbt_directory_path;
            this.toolStripLBTDirectoryPathToolStripMenuItem.Name = "toolStripLBTDirectoryPathToolStripMenuItem";
            resources.ApplyResources(this.toolStripLBTDirectoryPathToolStripMenuItem, "toolStripLBTDirectoryPathToolStripMenuItem");
            this.toolStripLBTDirectoryPathToolStripMenuItem.Click += new global::System.EventHandler(this.toolStripLBTDirectoryPathToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.updateDeviceSoftwareToolStripMenuItem,
            this.labelListGeneratorToolStripMenuItem,
            this.victimListToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // updateDeviceSoftwareToolStripMenuItem
            // 
            resources.ApplyResources(this.updateDeviceSoftwareToolStripMenuItem, "updateDeviceSoftwareToolStripMenuItem");
            this.updateDeviceSoftwareToolStripMenuItem.Name = "updateDeviceSoftwareToolStripMenuItem";
            this.updateDeviceSoftwareToolStripMenuItem.Click += new global::System.EventHandler(this.updateDeviceSoftwareToolStripMenuItem_Click);
            // 
            // labelListGeneratorToolStripMenuItem
            // 
            resources.ApplyResources(this.labelListGeneratorToolStripMenuItem, "labelListGeneratorToolStripMenuItem");
            this.labelListGeneratorToolStripMenuItem.Name = "labelListGeneratorToolStripMenuItem";
            this.labelListGeneratorToolStripMenuItem.Click += new global::System.EventHandler(this.labelListGeneratorToolStripMenuItem_Click);
            // 
            // victimListToolStripMenuItem
            // 
            resources.ApplyResources(this.victimListToolStripMenuItem, "victimListToolStripMenuItem");
            this.victimListToolStripMenuItem.Name = "victimListToolStripMenuItem";
            this.victimListToolStripMenuItem.Click += new global::System.EventHandler(this.victimListToolStripMenuItem_Click);
            // 
            // cloudToolStripMenuItem
            // 
            this.cloudToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator13,
            this.loginToolStripMenuItem,
            this.toolStripSeparator29,
            this.serverViewToolStripMenuItem,
            this.toolStripSeparator32,
            this.logOutToolStripMenuItem1});
            this.cloudToolStripMenuItem.Name = "cloudToolStripMenuItem";
            resources.ApplyResources(this.cloudToolStripMenuItem, "cloudToolStripMenuItem");
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // loginToolStripMenuItem
            // 
            resources.ApplyResources(this.loginToolStripMenuItem, "loginToolStripMenuItem");
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Click += new global::System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // serverViewToolStripMenuItem
            // 
            resources.ApplyResources(this.serverViewToolStripMenuItem, "serverViewToolStripMenuItem");
            this.serverViewToolStripMenuItem.Name = "serverViewToolStripMenuItem";
            this.serverViewToolStripMenuItem.Click += new global::System.EventHandler(this.serverViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            // 
            // logOutToolStripMenuItem1
            // 
            resources.ApplyResources(this.logOutToolStripMenuItem1, "logOutToolStripMenuItem1");
            this.logOutToolStripMenuItem1.Name = "logOutToolStripMenuItem1";
            this.logOutToolStripMenuItem1.Click += new global::System.EventHandler(this.logOutToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdateToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator17,
            this.endUserLicenseAgreementToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // checkForUpdateToolStripMenuItem
            // 
            resources.ApplyResources(this.checkForUpdateToolStripMenuItem, "checkForUpdateToolStripMenuItem");
            this.checkForUpdateToolStripMenuItem.Image = global::eXport.Properties.Resources.toolbar_help_update_check;
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Click += new global::System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new global::System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // endUserLicenseAgreementToolStripMenuItem
            // 
            resources.ApplyResources(this.endUserLicenseAgreementToolStripMenuItem, "endUserLicenseAgreementToolStripMenuItem");
            this.endUserLicenseAgreementToolStripMenuItem.Name = "endUserLicenseAgreementToolStripMenuItem";
            this.endUserLicenseAgreementToolStripMenuItem.Click += new global::System.EventHandler(this.endUserLicenseAgreementToolStripMenuItem_Click);
            // 
            // contextMenuStripLanguage
            // 
            this.contextMenuStripLanguage.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.deutschToolStripMenuItem,
            this.cestinaToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.espanolToolStripMenuItem,
            this.traditionalChineseToolStripMenuItem,
            this.finnishToolStripMenuItem,
            this.francaiseToolStripMenuItem,
            this.italianoToolStripMenuItem,
            this.simplifiedChineseToolStripMenuItem,
            this.japaneseToolStripMenuItem,
            this.koreanToolStripMenuItem,
            this.polskaToolStripMenuItem,
            this.portuguesToolStripMenuItem,
            this.svenskaToolStripMenuItem,
            this.turkishToolStripMenuItem});
            this.contextMenuStripLanguage.Name = "contextMenuStripLanguage";
            this.contextMenuStripLanguage.ShowCheckMargin = true;
            this.contextMenuStripLanguage.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStripLanguage, "contextMenuStripLanguage");
            // 
            // deutschToolStripMenuItem
            // 
            this.deutschToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.deutschToolStripMenuItem, "deutschToolStripMenuItem");
            this.deutschToolStripMenuItem.Name = "deutschToolStripMenuItem";
            // 
            // cestinaToolStripMenuItem
            // 
            this.cestinaToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.cestinaToolStripMenuItem, "cestinaToolStripMenuItem");
            this.cestinaToolStripMenuItem.Name = "cestinaToolStripMenuItem";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            // 
            // espanolToolStripMenuItem
            // 
            this.espanolToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.espanolToolStripMenuItem, "espanolToolStripMenuItem");
            this.espanolToolStripMenuItem.Name = "espanolToolStripMenuItem";
            // 
            // traditionalChineseToolStripMenuItem
            // 
            this.traditionalChineseToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.traditionalChineseToolStripMenuItem, "traditionalChineseToolStripMenuItem");
            this.traditionalChineseToolStripMenuItem.Name = "traditionalChineseToolStripMenuItem";
            this.traditionalChineseToolStripMenuItem.Click += new global::System.EventHandler(this.traditionalChineseToolStripMenuItem1_Click);
            // 
            // finnishToolStripMenuItem
            // 
            this.finnishToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.finnishToolStripMenuItem, "finnishToolStripMenuItem");
            this.finnishToolStripMenuItem.Name = "finnishToolStripMenuItem";
            // 
            // francaiseToolStripMenuItem
            // 
            this.francaiseToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.francaiseToolStripMenuItem, "francaiseToolStripMenuItem");
            this.francaiseToolStripMenuItem.Name = "francaiseToolStripMenuItem";
            // 
            // italianoToolStripMenuItem
            // 
            this.italianoToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.italianoToolStripMenuItem, "italianoToolStripMenuItem");
            this.italianoToolStripMenuItem.Name = "italianoToolStripMenuItem";
            // 
            // simplifiedChineseToolStripMenuItem
            // 
            this.simplifiedChineseToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.simplifiedChineseToolStripMenuItem, "simplifiedChineseToolStripMenuItem");
            this.simplifiedChineseToolStripMenuItem.Name = "simplifiedChineseToolStripMenuItem";
            // 
            // japaneseToolStripMenuItem
            // 
            this.japaneseToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            // 
            // koreanToolStripMenuItem
            // 
            this.koreanToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.koreanToolStripMenuItem, "koreanToolStripMenuItem");
            this.koreanToolStripMenuItem.Name = "koreanToolStripMenuItem";
            // 
            // polskaToolStripMenuItem
            // 
            this.polskaToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.polskaToolStripMenuItem, "polskaToolStripMenuItem");
            this.polskaToolStripMenuItem.Name = "polskaToolStripMenuItem";
            // 
            // portuguesToolStripMenuItem
            // 
            this.portuguesToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.portuguesToolStripMenuItem, "portuguesToolStripMenuItem");
            this.portuguesToolStripMenuItem.Name = "portuguesToolStripMenuItem";
            this.portuguesToolStripMenuItem.Click += new global::System.EventHandler(this.portuguesToolStripMenuItem1_Click);
            // 
            // svenskaToolStripMenuItem
            // 
            this.svenskaToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.svenskaToolStripMenuItem, "svenskaToolStripMenuItem");
            this.svenskaToolStripMenuItem.Name = "svenskaToolStripMenuItem";
            // 
            // turkishToolStripMenuItem
            // 
            this.turkishToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.turkishToolStripMenuItem, "turkishToolStripMenuItem");
            this.turkishToolStripMenuItem.Name = "turkishToolStripMenuItem";
            // 
            // backgroundWorkerRAPIKeepAlive
            // 
            this.backgroundWorkerRAPIKeepAlive.WorkerReportsProgress = true;
            this.backgroundWorkerRAPIKeepAlive.WorkerSupportsCancellation = true;
            // 
            // dateTimePickerSearch
            // 
            resources.ApplyResources(this.dateTimePickerSearch, "dateTimePickerSearch");
            this.dateTimePickerSearch.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSearch.Name = "dateTimePickerSearch";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = global::System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // tmrMsgFlash
            // 
            this.tmrMsgFlash.Tick += new global::System.EventHandler(this.tmrMsgFlash_Tick);
            // 
            // eXport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerSearch);
            this.Controls.Add(this.splitContainerProjectTree);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "eXport";
            this.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.eXport_Closing);
            this.Load += new global::System.EventHandler(this.eXport_Load);
            this.splitContainerDataView.Panel1.ResumeLayout(false);
            this.splitContainerDataView.Panel2.ResumeLayout(false);
            this.splitContainerDataView.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dataGridViewTestResults)).EndInit();
            this.contextMenuStripDataGrid.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.gvHeron)).EndInit();
            this.grouperCopperOverallResult.ResumeLayout(false);
            this.grouperCopperOverallResult.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxCopperOverallPassFail)).EndInit();
            this.grouperFiberSummaryResults.ResumeLayout(false);
            this.grouperFiberSummaryResults.PerformLayout();
            this.grouperMPOOverallResult.ResumeLayout(false);
            this.grouperMPOOverallResult.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxMPOPassFail)).EndInit();
            this.grouperMPOSummaryResults.ResumeLayout(false);
            this.grouperMPOSummaryResults.PerformLayout();
            this.grouperCopperSummaryResults.ResumeLayout(false);
            this.grouperCopperSummaryResults.PerformLayout();
            this.grouperFiberOverallResult.ResumeLayout(false);
            this.grouperFiberOverallResult.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxFiberOverallPassFail)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainerProjectTree.Panel1.ResumeLayout(false);
            this.splitContainerProjectTree.Panel2.ResumeLayout(false);
            this.splitContainerProjectTree.ResumeLayout(false);
            this.contextMenuStripProjectTree.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuStripLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container that the three context menus, both tooltips, the tree image list and the flash
        /// timer are created into. This ties their lifetime to the form's component set rather than
        /// to a parent control.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Inner split, placed in Panel2 of splitContainerProjectTree. Panel1 holds both grids.
        /// Panel2 holds all six result groupers, which are added in one go, so which of them shows
        /// is decided by their own visibility and bounds, not by this split.
        /// </summary>
        private global::System.Windows.Forms.SplitContainer splitContainerDataView;
        /// <summary>
        /// Right-click menu assigned to the test results grid. Its twelve entries include three
        /// separators. Rename, Replace, Conversion and Cable Pairing carry no handler of their own
        /// and only open submenus.
        /// </summary>
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStripDataGrid;
        private global::System.Windows.Forms.ToolStripMenuItem openInANewWindowToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Parent for the cable label and operator name rename actions; each child has its own
        /// Click handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cableLabelRenameToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem operatorNameRenameToolStripMenuItem;
        /// <summary>
        /// Parent for the cable label and operator name replace actions; it mirrors the Rename
        /// submenu but routes to separate handlers.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cableLabelReplaceToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem operatorNameReplaceToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private global::System.Windows.Forms.ToolStripMenuItem conversionToolStripMenuItem;
        /// <summary>
        /// Sits two levels down, under Conversion. It holds the two pairing-direction items, and
        /// each direction has its own handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem cablePairingToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem t568AT568BToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem t568BT568AToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem reCertificationToolStripMenuItem;
        /// <summary>
        /// Context-menu entry wired to toolStripForNVPValue_Click; the name differs from the usual
        /// MenuItem suffix pattern.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem toolStripForNVPValue;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private global::System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Context-menu entry handled by locateTreeItemToolStripMenuItem_Click.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem locateTreeItemToolStripMenuItem;
        /// <summary>
        /// Second grid, sharing Panel1 of the inner split with the test results grid. Unlike that
        /// grid, it has no context menu and keeps default row and edit settings. Its column headers
        /// cannot be resized. Clicks on cell content go to gvHeron_CellContentClick.
        /// </summary>
        private global::System.Windows.Forms.DataGridView gvHeron;
        /// <summary>
        /// Copper overall-result panel. It holds a pass/fail picture box plus paired title and
        /// value labels for measurement, length, NVP, resistance, insertion and return loss, NEXT,
        /// PSNEXT, ACRF, PSACRF, ACRN, PSACRN, delay and the four DCRU labels.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperCopperOverallResult;
        /// <summary>
        /// Value label in the DCRU group. This group's labels use the lbl prefix instead of
        /// labelCopper, so searches for the copper prefix will miss them.
        /// </summary>
        private global::System.Windows.Forms.Label lblDCRUP2P_Value;
        private global::System.Windows.Forms.Label lblDCRUIP_Value;
        private global::System.Windows.Forms.Label lblDCRUP2P;
        private global::System.Windows.Forms.Label lblDCRU;
        private global::System.Windows.Forms.Label labelCopperDelay;
        private global::System.Windows.Forms.Label labelCopperDelayTitle;
        /// <summary>
        /// Value labels such as this one are forced to black text, while their Title partners keep
        /// the inherited colour.
        /// </summary>
        private global::System.Windows.Forms.Label labelCopperPSACRN;
        private global::System.Windows.Forms.Label labelCopperACRN;
        private global::System.Windows.Forms.Label labelCopperPSACRNTitle;
        private global::System.Windows.Forms.Label labelCopperACRNTitle;
        private global::System.Windows.Forms.Label labelCopperPSACRF;
        private global::System.Windows.Forms.Label labelCopperACRF;
        private global::System.Windows.Forms.Label labelCopperPSNEXT;
        private global::System.Windows.Forms.Label labelCopperNEXT;
        private global::System.Windows.Forms.Label labelCopperPSACRFTitle;
        private global::System.Windows.Forms.Label labelCopperACRFTitle;
        private global::System.Windows.Forms.Label labelCopperPSNEXTTitle;
        private global::System.Windows.Forms.Label labelCopperNEXTTitle;
        /// <summary>
        /// TabStop is off, so keyboard focus skips the pass/fail image; this applies to each of the
        /// three pass/fail picture boxes.
        /// </summary>
        private global::System.Windows.Forms.PictureBox pictureBoxCopperOverallPassFail;
        private global::System.Windows.Forms.Label labelCopperReturnLoss;
        private global::System.Windows.Forms.Label labelCopperInsertionLoss;
        private global::System.Windows.Forms.Label labelCopperResistance;
        private global::System.Windows.Forms.Label labelCopperCableNVP;
        private global::System.Windows.Forms.Label labelCopperOverallCableLength;
        private global::System.Windows.Forms.Label labelCopperMeasurement;
        private global::System.Windows.Forms.Label labelCopperReturnLossTitle;
        private global::System.Windows.Forms.Label labelCopperInsertionLossTitle;
        private global::System.Windows.Forms.Label labelCopperResistanceTitle;
        private global::System.Windows.Forms.Label labelCopperCableNVPTitle;
        private global::System.Windows.Forms.Label labelCopperOverallCableLengthTitle;
        private global::System.Windows.Forms.Label labelCopperMeasurementTitle;
        /// <summary>
        /// Fiber summary panel laid out as a grid. The eight combinations of F1/F2, W1/W2 and
        /// L2R/R2L in the label names each get one header label and three value labels (Loss,
        /// Limit, Margin). That gives 8 × 3 = 24 value labels, plus the W1/W2 summary columns and
        /// the cable label heading.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperFiberSummaryResults;
        /// <summary>
        /// One of the eight combination header labels, set beside its Loss, Limit and Margin
        /// values.
        /// </summary>
        private global::System.Windows.Forms.Label labelF2W2R2L;
        private global::System.Windows.Forms.Label labelF1W2R2L;
        private global::System.Windows.Forms.Label labelF2W2L2R;
        private global::System.Windows.Forms.Label labelF1W2L2R;
        private global::System.Windows.Forms.Label labelF2W1R2L;
        private global::System.Windows.Forms.Label labelF1W1R2L;
        private global::System.Windows.Forms.Label labelF2W1L2R;
        private global::System.Windows.Forms.Label labelF1W1L2R;
        /// <summary>
        /// Loss, Limit and Margin labels come in threes per combination. When changing one
        /// combination, update all three together.
        /// </summary>
        private global::System.Windows.Forms.Label labelFiberF2W2R2LMargin;
        private global::System.Windows.Forms.Label labelFiberF2W2R2LLimit;
        private global::System.Windows.Forms.Label labelFiberF2W2R2LLoss;
        private global::System.Windows.Forms.Label labelFiberF1W2R2LMargin;
        private global::System.Windows.Forms.Label labelFiberF1W2R2LLimit;
        private global::System.Windows.Forms.Label labelFiberF1W2R2LLoss;
        private global::System.Windows.Forms.Label labelFiberF2W2L2RMargin;
        private global::System.Windows.Forms.Label labelFiberF2W2L2RLimit;
        private global::System.Windows.Forms.Label labelFiberF2W2L2RLoss;
        private global::System.Windows.Forms.Label labelFiberF1W2L2RMargin;
        private global::System.Windows.Forms.Label labelFiberF1W2L2RLimit;
        private global::System.Windows.Forms.Label labelFiberF1W2L2RLoss;
        private global::System.Windows.Forms.Label labelFiberF2W1R2LMargin;
        private global::System.Windows.Forms.Label labelFiberF2W1R2LLimit;
        private global::System.Windows.Forms.Label labelFiberF2W1R2LLoss;
        private global::System.Windows.Forms.Label labelFiberF1W1R2LMargin;
        private global::System.Windows.Forms.Label labelFiberF1W1R2LLimit;
        private global::System.Windows.Forms.Label labelFiberF1W1R2LLoss;
        private global::System.Windows.Forms.Label labelFiberF2W1L2RMargin;
        private global::System.Windows.Forms.Label labelFiberF2W1L2RLimit;
        private global::System.Windows.Forms.Label labelFiberF2W1L2RLoss;
        private global::System.Windows.Forms.Label labelFiberF1W1L2RMargin;
        private global::System.Windows.Forms.Label labelFiberF1W1L2RLimit;
        private global::System.Windows.Forms.Label labelFiberF1W1L2RLoss;
        private global::System.Windows.Forms.Label labelFiberSummaryW2R2LF2;
        private global::System.Windows.Forms.Label labelFiberSummaryW2L2RF2;
        private global::System.Windows.Forms.Label labelFiberSummaryW2R2LF1;
        private global::System.Windows.Forms.Label labelFiberSummaryW2L2RF1;
        private global::System.Windows.Forms.Label labelFiberSummaryW1R2LF2;
        private global::System.Windows.Forms.Label labelFiberSummaryW1L2RF2;
        private global::System.Windows.Forms.Label labelFiberSummaryW2Margin;
        private global::System.Windows.Forms.Label labelFiberSummaryW2Loss;
        private global::System.Windows.Forms.Label labelFiberSummaryW1Limit;
        private global::System.Windows.Forms.Label labelFiberSummaryW1Loss;
        private global::System.Windows.Forms.Label labelFiberSummaryW1R2LF1;
        private global::System.Windows.Forms.Label labelFiberSummaryW1L2RF1;
        /// <summary>
        /// Cable label heading. It uses the same explicit RGB colour as labelMPOCableLabel and
        /// labelCopperCableLabel, so all three headings match.
        /// </summary>
        private global::System.Windows.Forms.Label labelFiberCableLabel;
        private global::System.Windows.Forms.Label labelFiberSummaryW2Limit;
        private global::System.Windows.Forms.Label labelFiberSummaryW2;
        private global::System.Windows.Forms.Label labelFiberSummaryW1Margin;
        private global::System.Windows.Forms.Label labelFiberSummaryW1;
        /// <summary>
        /// MPO overall-result panel. It holds a pass/fail image plus title and value pairs for
        /// local SN, cable name, cable type, wavelength, selected channels and operator.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperMPOOverallResult;
        private global::System.Windows.Forms.Label labelMPOOperator;
        private global::System.Windows.Forms.Label labelMPOSelectedChannels;
        private global::System.Windows.Forms.Label labelMPOOperatorTitle;
        private global::System.Windows.Forms.Label labelMPOSelectedChannelsTitle;
        private global::System.Windows.Forms.PictureBox pictureBoxMPOPassFail;
        private global::System.Windows.Forms.Label labelMPOWavelength;
        private global::System.Windows.Forms.Label labelMPOCableType;
        private global::System.Windows.Forms.Label labelMPOCableName;
        private global::System.Windows.Forms.Label labelMPOLocalSN;
        private global::System.Windows.Forms.Label labelMPOWavelengthTitle;
        private global::System.Windows.Forms.Label labelMPOCableTypeTitle;
        private global::System.Windows.Forms.Label labelMPOCableNameTitle;
        private global::System.Windows.Forms.Label labelMPOLocalSNTitle;
        /// <summary>
        /// MPO summary panel. It holds loss, limit and margin for W1 and W2, measured and reference
        /// polarity, and the cable label heading.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperMPOSummaryResults;
        private global::System.Windows.Forms.Label labelMPOSummaryRefPolarity;
        private global::System.Windows.Forms.Label labelMPOSummaryMarginW2;
        private global::System.Windows.Forms.Label labelMPOSummaryLimitW2;
        private global::System.Windows.Forms.Label labelMPOSummaryMarginW1;
        private global::System.Windows.Forms.Label labelMPOSummaryLossW2;
        private global::System.Windows.Forms.Label labelMPOSummaryLimitW1;
        private global::System.Windows.Forms.Label labelMPOSummaryLossW1;
        private global::System.Windows.Forms.Label labelMPOSummaryMeasuredPolarity;
        private global::System.Windows.Forms.Label labelMPOSummaryRefPolarityTitle;
        private global::System.Windows.Forms.Label labelMPOSummaryMarginTitleW2;
        private global::System.Windows.Forms.Label labelMPOCableLabel;
        private global::System.Windows.Forms.Label labelMPOSummaryLimitTitleW2;
        private global::System.Windows.Forms.Label labelMPOSummaryMarginTitleW1;
        private global::System.Windows.Forms.Label labelMPOSummaryLossTitleW2;
        private global::System.Windows.Forms.Label labelMPOSummaryLimitTitleW1;
        private global::System.Windows.Forms.Label labelMPOSummaryLossTitleW1;
        private global::System.Windows.Forms.Label labelMPOSummaryMeasuredPolarityTitle;
        /// <summary>
        /// Copper summary panel. It holds local and remote SN, cable and connector manufacturer,
        /// name and type, the limit, and the cable label heading.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperCopperSummaryResults;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorType;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorName;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorManufacturer;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorTypeTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorNameTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryConnectorManufacturerTitle;
        private global::System.Windows.Forms.Label labelCopperLimit;
        private global::System.Windows.Forms.Label labelCopperSummaryCableType;
        private global::System.Windows.Forms.Label labelCopperSummaryCableName;
        private global::System.Windows.Forms.Label labelCopperSummaryCableManufacturer;
        private global::System.Windows.Forms.Label labelCopperSummaryRemoteSN;
        private global::System.Windows.Forms.Label labelCopperSummaryLocalSN;
        private global::System.Windows.Forms.Label labelCopperLimitTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryCableTypeTitle;
        private global::System.Windows.Forms.Label labelCopperCableLabel;
        private global::System.Windows.Forms.Label labelCopperSummaryCableNameTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryCableManufacturerTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryRemoteSNTitle;
        private global::System.Windows.Forms.Label labelCopperSummaryLocalSNTitle;
        /// <summary>
        /// Fiber overall-result panel. It is the only grouper whose GroupTitle is assigned before
        /// ApplyResources rather than after, so a resource value for that title would take
        /// precedence here.
        /// </summary>
        private global::CodeVendor.Controls.Grouper grouperFiberOverallResult;
        private global::System.Windows.Forms.Label labelFiberOperator;
        private global::System.Windows.Forms.Label labelFiberSplices;
        private global::System.Windows.Forms.Label labelFiberConnections;
        private global::System.Windows.Forms.Label labelFiberCableType;
        private global::System.Windows.Forms.Label labelFiberCableName;
        private global::System.Windows.Forms.Label labelFiberReferenceScheme;
        private global::System.Windows.Forms.Label labelFiberOperatorTitle;
        private global::System.Windows.Forms.Label labelFiberSplicesTitle;
        private global::System.Windows.Forms.Label labelFiberConnectionsTitle;
        private global::System.Windows.Forms.Label labelFiberCableTypeTitle;
        private global::System.Windows.Forms.Label labelFiberCableNameTitle;
        private global::System.Windows.Forms.Label labelFiberReferenceSchemeTitle;
        private global::System.Windows.Forms.PictureBox pictureBoxFiberOverallPassFail;
        private global::System.Windows.Forms.Label labelFiberMeasurement;
        private global::System.Windows.Forms.Label labelFiberRefractiveIndex;
        private global::System.Windows.Forms.Label labelFiberPropagationalDelay;
        private global::System.Windows.Forms.Label labelFiberLength;
        private global::System.Windows.Forms.Label labelFiberRemoteSN;
        private global::System.Windows.Forms.Label labelFiberLocalSN;
        private global::System.Windows.Forms.Label labelFiberMeasurementTitle;
        private global::System.Windows.Forms.Label labelFiberRefractiveIndexTitle;
        private global::System.Windows.Forms.Label labelFiberPropagationalDelayTitle;
        private global::System.Windows.Forms.Label labelFiberLengthTitle;
        private global::System.Windows.Forms.Label labelFiberRemoteSNTitle;
        private global::System.Windows.Forms.Label labelFiberLocalSNTitle;
        /// <summary>
        /// General tooltip component, created in the components container.
        /// </summary>
        private global::System.Windows.Forms.ToolTip toolTip;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Bottom status bar with fourteen items and no sizing grip. Item order matters: everything
        /// after the spring label is pushed to the right edge.
        /// </summary>
        private global::System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// First status item. Changing its text raises toolStripLabelStatus_TextChanged, which
        /// links it to the flash timer logic.
        /// </summary>
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFlashMsg;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSelectedRow;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripTotSelectedRecordLength;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTotalRecords;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        /// <summary>
        /// Step is 1, so each PerformStep call advances the bar by one unit toward its Maximum.
        /// </summary>
        private global::System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelProgressTime;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLength;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripCloudStatus;
        /// <summary>
        /// Spring is true, so this label absorbs all spare width. The device control button and
        /// connection indicators therefore stay right-aligned as the window resizes.
        /// </summary>
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSpring;
        /// <summary>
        /// Split button showing only an image. Clicking the button part raises
        /// toolStripSplitButtonDeviceControl_ButtonClick. The arrow opens the connect, device
        /// information and remote display items, each with its own handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonDeviceControl;
        private global::System.Windows.Forms.ToolStripMenuItem connectToDeviceToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem deviceInformationToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem remoteDisplayToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectionStatus;
        /// <summary>
        /// Shown as image only; connection state is shown by swapping its Image.
        /// </summary>
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectionImage;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Main toolbar with hidden grip and 32×32 image scaling. It holds the project, import and
        /// search controls, with two separators between the groups.
        /// </summary>
        private global::System.Windows.Forms.ToolStrip toolStrip;
        private global::System.Windows.Forms.ToolStripButton toolStripButtonNewProject;
        private global::System.Windows.Forms.ToolStripButton toolStripButtonOpenProject;
        private global::System.Windows.Forms.ToolStripButton toolStripButtonSaveProject;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private global::System.Windows.Forms.ToolStripButton toolStripButtonUSBCable;
        private global::System.Windows.Forms.ToolStripButton toolStripButtonUSBDrive;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Image-only search button, wired to toolStripButtonSearch_Click. It sits next to the
        /// field combo, the text box and the test type combo.
        /// </summary>
        private global::System.Windows.Forms.ToolStripButton toolStripButtonSearch;
        /// <summary>
        /// Drop-down list, so only listed entries can be chosen, seeded with one resource string.
        /// OwnerDrawFixed makes toolStripComboBox_DrawItem responsible for painting each entry. The
        /// test type combo shares that handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripComboBox toolStripComboBoxSearch;
        /// <summary>
        /// AcceptsTab is true, so Tab is typed into the search text instead of moving focus.
        /// </summary>
        private global::System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        /// <summary>
        /// Test type filter. It is an owner-drawn drop-down list like the search field combo but
        /// gets no items here, so it starts empty.
        /// </summary>
        private global::System.Windows.Forms.ToolStripComboBox toolStripComboBoxTestType;
        /// <summary>
        /// Outer split that fills the main area. Panel1 holds both tree views and Panel2 holds the
        /// inner data split.
        /// </summary>
        private global::System.Windows.Forms.SplitContainer splitContainerProjectTree;
        /// <summary>
        /// Second tree, sharing Panel1 with the project tree. Selection raises tvHeron_AfterSelect
        /// and mouse clicks on nodes raise tvHeron_NodeMouseClick.
        /// </summary>
        private global::System.Windows.Forms.TreeView tvHeron;
        /// <summary>
        /// Right-click menu for the project tree. The tree allows drag-drop and in-place label
        /// editing, uses 32-pixel rows with node tooltips, and draws text through
        /// DrawTreeNodeHighlightSelectedEvenWithoutFocus so the selection stays visible without
        /// focus.
        /// </summary>
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStripProjectTree;
        private global::System.Windows.Forms.ToolStripMenuItem openContainFoldertoolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        /// <summary>
        /// Parent with six children (site, building, floor, telecom room, rack, panel), each routed
        /// to its own Click handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem siteToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem buildingToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem floorToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem telecomRoomToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem rackToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem panelToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem renameTreeViewToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private global::System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem sortingToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Its Click goes to closeToolStripMenuItem_Click, a handler whose name does not follow
        /// this field's name.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem closeProjectToolStripMenuItem;
        /// <summary>
        /// Image source for the project tree, loaded from a resource image stream. SetKeyName maps
        /// indices 0–6 to file-style keys, so an image can be picked by index or key. For example,
        /// index 5 and key Rack.png refer to the same image.
        /// </summary>
        private global::System.Windows.Forms.ImageList imageListProjectTree;
        private global::System.Windows.Forms.ToolStripMenuItem fromUSBCableToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem fToolStripMenuItem;
        private global::System.Windows.Forms.MenuStrip menuStrip;
        /// <summary>
        /// Besides its drop-down of project commands, the File item itself has a Click handler,
        /// fileToolStripMenuItem_Click.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem closeProjectFileToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private global::System.Windows.Forms.ToolStripMenuItem closeAllProjectsToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        /// <summary>
        /// Its drop-down is replaced by contextMenuStripRecentOpen rather than using DropDownItems,
        /// so recent entries are added to that strip.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        /// <summary>
        /// OwnerItem points back to the Recent item, linking the strip to the menu that opens it.
        /// No entries are added here, so it starts empty.
        /// </summary>
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStripRecentOpen;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private global::System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Import menu with cable, drive, PC and cloud sources, an OTDR entry, CSV import, and two
        /// nested submenus for other devices and other formats.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem uSBCableToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem uSBDriveToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem fromPCToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4Cloud;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private global::System.Windows.Forms.ToolStripMenuItem oTDRToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private global::System.Windows.Forms.ToolStripMenuItem importCSVToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem otherDevicesToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cM600ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem oLTS85ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem mPOLPToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem otherFormatToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem flukeLinkWareflwToolStripMenuItem;
        /// <summary>
        /// Export menu. PDF and CSV each split into summary and detail, giving four leaf items,
        /// each with its own handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem summaryPDFToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem detailPDFToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem summaryCSVToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem detailCSVToolStripMenuItem;
        /// <summary>
        /// Settings menu. Most of its submenus hold pairs or small groups of CheckOnClick items for
        /// units, formats, limits, duplicate checking, startup behaviour and language.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem companyDetailsToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private global::System.Windows.Forms.ToolStripMenuItem lengthUnitToolStripMenuItem;
        /// <summary>
        /// CheckOnClick flips only the clicked item. Nothing in this method unchecks the sibling
        /// feet item, so keeping the pair exclusive is left to the Click handlers.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem metermToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem feetftToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem reportFormatToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem calibrationDateToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem yAxisInvertedToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem plotsToolStripMenuItem;
        /// <summary>
        /// Unlike most choice items in Settings, the two plot resolution items do not set
        /// CheckOnClick, so clicking does not change their check mark by itself.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem highResolutionToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem lowResolutionToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem summaryPDFToolStrip;
        /// <summary>
        /// Nested under Report Format, then Summary PDF. It holds NEXT, IL and RL items.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem worstMarginCUToolStrip;
        private global::System.Windows.Forms.ToolStripMenuItem NEXTToolStripMenu;
        private global::System.Windows.Forms.ToolStripMenuItem ILToolStripMenu;
        private global::System.Windows.Forms.ToolStripMenuItem RLToolStripMenu;
        private global::System.Windows.Forms.ToolStripMenuItem cSVReportFormaToolStripMenuItem;
        /// <summary>
        /// Submenu under the CSV report format item. Layout A and Layout B toggle their check on
        /// click; the DCRU item does not.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem layoutAToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem layoutBToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem WITHDCRUToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem maxPDFPerPageLimitToolStripMenuItem;
        /// <summary>
        /// One of the two per-page limit choices; both toggle their own check on click.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem tool400StripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem tool500StripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem dateFormatToolStripMenuItem;
        /// <summary>
        /// The date format items are listed in the menu in the order 01, 03, 02, not by their
        /// numbers.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem dtFormat01ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem dtFormat03ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem dtFormat02ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem timeFormatToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem hrs12ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem hrs24ToolStripMenuItem;
        /// <summary>
        /// Yes/No pair for duplicate checking on import, each with its own handler.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem importCheckDuplicateToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem yesToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem noToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem QuickView2000ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem yesToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem noToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem openLastProjectOnStartupToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem yesToolStripMenuItem2;
        private global::System.Windows.Forms.ToolStripMenuItem noToolStripMenuItem2;
        /// <summary>
        /// Fifteen language items. All toggle their check on click except
        /// simplifiedChineseToolStripMenuItem1, whose check state must be set by code.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem languagesToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cestinaToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem espanolToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem finnishToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem francaiseToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem italianoToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem polskiToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem portuguesToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem svenskaToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem simplifiedChineseToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem traditionalChineseToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem koreanToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem japaneseToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem turkishToolStripMenuItem1;
        /// <summary>
        /// Settings entry with its own image, handled by
        /// toolStripLBTDirectoryPathToolStripMenuItem_Click.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem toolStripLBTDirectoryPathToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem updateDeviceSoftwareToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem labelListGeneratorToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem victimListToolStripMenuItem;
        /// <summary>
        /// Cloud menu, ordered as separator, login, separator, server view, separator, log out.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem cloudToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private global::System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private global::System.Windows.Forms.ToolStripMenuItem serverViewToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private global::System.Windows.Forms.ToolStripMenuItem logOutToolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private global::System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private global::System.Windows.Forms.ToolStripMenuItem endUserLicenseAgreementToolStripMenuItem;
        /// <summary>
        /// Standalone language menu with a check margin and no image margin. Only its traditional
        /// Chinese and Portuguese items have Click handlers, and they reuse the settings menu
        /// handlers ending in 1_Click, so both menus run the same code for those two languages.
        /// </summary>
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStripLanguage;
        private global::System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem cestinaToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem espanolToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem traditionalChineseToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem finnishToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem francaiseToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem italianoToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem simplifiedChineseToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem japaneseToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem koreanToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem polskaToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem portuguesToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem svenskaToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem turkishToolStripMenuItem;
        /// <summary>
        /// The only worker here with WorkerReportsProgress and WorkerSupportsCancellation set. On
        /// the other workers, calling ReportProgress or CancelAsync throws
        /// InvalidOperationException unless those flags are set first.
        /// </summary>
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerRAPIKeepAlive;
        /// <summary>
        /// Placed directly on the form rather than in the toolbar. Format is Custom, so its
        /// CustomFormat string decides how dates appear.
        /// </summary>
        private global::System.Windows.Forms.DateTimePicker dateTimePickerSearch;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerFirmware;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerDetailPDF;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerDetailCSV;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerSummaryCSV;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerUSBDriveImport;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerImportFromPC;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerRenameCableLabel;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerRenameOperatorName;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerReplaceCableLabel;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerReplaceOperatorName;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerDeleteTestResults;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerCopyTestResults;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerCopyOverTestResults;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerUSBCableImport;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerDeleteHierarchy;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerCopyProject;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerOpenPRX;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerSavePRX;
        /// <summary>
        /// Tooltip component for the project tree area, separate from the general toolTip.
        /// </summary>
        private global::System.Windows.Forms.ToolTip toolTipProjectTree;
        private global::System.ComponentModel.BackgroundWorker backgroundWorkerImportFlukeFLW;
        /// <summary>
        /// DoWork runs on a thread-pool thread and must not touch controls. RunWorkerCompleted is
        /// raised back on the UI thread when the worker was started from it, so UI updates belong
        /// there.
        /// </summary>
        private global::System.ComponentModel.BackgroundWorker backgroundWorker1;
        private global::System.ComponentModel.BackgroundWorker b;
        /// <summary>
        /// Label placed directly on the form with the Control background, alongside the date
        /// picker, outside the split layout.
        /// </summary>
        private global::System.Windows.Forms.Label label1;
        private global::System.ComponentModel.BackgroundWorker backgroundwrforwsdDownload;
        /// <summary>
        /// Uses the same DoWork and RunWorkerCompleted pattern as backgroundWorker1, with its own
        /// pair of handlers.
        /// </summary>
        private global::System.ComponentModel.BackgroundWorker backgroundWorker2;
        /// <summary>
        /// Windows Forms timer whose Tick raises tmrMsgFlash_Tick on the UI thread. Interval and
        /// Enabled are not set here, so it starts stopped with the 100 ms default until code
        /// changes them.
        /// </summary>
        private global::System.Windows.Forms.Timer tmrMsgFlash;
    }
}
