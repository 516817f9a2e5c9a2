using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Devices;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using eXport.APIs.DeviceModule.CM600;
using eXport.GUIs.DataPresentation;
using eXport.GUIs.Miscellaneous;
using eXport.Properties;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// The main window's start: the constructor, the handlers the other parts write and the
    /// designer never joined, and the members those parts read and write.
    /// </summary>
    public partial class eXport : Form
    {
        public eXport()
        {
            InitializeComponent();
            joinHandlers();

            initLocalization(true);
            initDebugHiddenFeatures();
            initRecentOpen();
            initMenuChecks();

            // The project is opened once the window exists: the status updates it makes look the
            // window up among the open forms.
            this.Load += new System.EventHandler(this.openStartupProject);
        }

        /// <summary>
        /// Ticks the settings and language menus' items as the saved settings stand.
        /// </summary>
        private void initMenuChecks()
        {
            metermToolStripMenuItem.Checked = Settings.Default.LengthUnit == 0;
            feetftToolStripMenuItem.Checked = Settings.Default.LengthUnit != 0;
            calibrationDateToolStripMenuItem.Checked = Settings.Default.IncludeCalibrationDate;
            yAxisInvertedToolStripMenuItem.Checked = Settings.Default.IsYAxisInverted;
            highResolutionToolStripMenuItem.Checked = Settings.Default.CopperSettingResolutionPoint == 4;
            lowResolutionToolStripMenuItem.Checked = Settings.Default.CopperSettingResolutionPoint == 8;
            layoutAToolStripMenuItem.Checked = Settings.Default.csvLayout == 0;
            layoutBToolStripMenuItem.Checked = Settings.Default.csvLayout == 1;
            WITHDCRUToolStripMenuItem.Checked = Settings.Default.csvLayout == 2;
            tool400StripMenuItem.Checked = Settings.Default.MaxCountPerPDF == 400;
            tool500StripMenuItem.Checked = Settings.Default.MaxCountPerPDF == 500;
            yesToolStripMenuItem.Checked = Settings.Default.CheckDuplicate;
            noToolStripMenuItem.Checked = !Settings.Default.CheckDuplicate;
            yesToolStripMenuItem1.Checked = Settings.Default.QuickView_2000;
            noToolStripMenuItem1.Checked = !Settings.Default.QuickView_2000;
            yesToolStripMenuItem2.Checked = Settings.Default.OpenLastProject_on_Startup;
            noToolStripMenuItem2.Checked = !Settings.Default.OpenLastProject_on_Startup;
            LanguageSelection((APIs.Misc.LocalizationFonts.Language)Settings.Default.CurrentLanguage);
        }

        /// <summary>
        /// Opens the last project when the setting asks for it and the file is still there, else
        /// the default project.
        /// </summary>
        private void openStartupProject(object sender, EventArgs e)
        {
            string last_prx = getLatestRecentOpen();
            if (Settings.Default.OpenLastProject_on_Startup && last_prx != null && File.Exists(last_prx))
            {
                createProjectNode(treeViewProject, last_prx);
                loadCurrentProject();
                loadSummaryView();
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(default_prx));
                initDefaultProject();
            }
        }

        /// <summary>
        /// Subscribes the handlers written for the workers, the tree, the grid, the search boxes
        /// and the window itself.
        /// </summary>
        private void joinHandlers()
        {
            this.backgroundWorkerCopyOverTestResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCopyOverTestResult_DoWork);
            this.backgroundWorkerCopyOverTestResults.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCopyOverTestResult_RunWorkerCompleted);
            this.backgroundWorkerCopyProject.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCopyProject_DoWork);
            this.backgroundWorkerCopyProject.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCopyProject_RunWorkerCompleted);
            this.backgroundWorkerCopyTestResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCopyTestResults_DoWork);
            this.backgroundWorkerCopyTestResults.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCopyTestResults_RunWorkerCompleted);
            this.backgroundWorkerDeleteHierarchy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDeleteHierarchy_DoWork);
            this.backgroundWorkerDeleteHierarchy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDeleteHierarchy_RunWorkerCompleted);
            this.backgroundWorkerDeleteTestResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDeleteTestResults_DoWork);
            this.backgroundWorkerDeleteTestResults.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDeleteTestResults_RunWorkerCompleted);
            this.backgroundWorkerDetailCSV.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDetailCSV_DoWork);
            this.backgroundWorkerDetailCSV.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDetailCSV_RunWorkerCompleted);
            this.backgroundWorkerDetailPDF.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDetailPDF_DoWork);
            this.backgroundWorkerDetailPDF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDetailPDF_RunWorkerCompleted);
            this.backgroundWorkerFirmware.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFirmware_DoWork);
            this.backgroundWorkerFirmware.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerFirmware_RunWorkerCompleted);
            this.backgroundWorkerImportFlukeFLW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerImportFlukeFLW_DoWork);
            this.backgroundWorkerImportFlukeFLW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerImportFlukeFLW_RunWorkerCompleted);
            this.backgroundWorkerImportFromPC.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerImportFromPC_DoWork);
            this.backgroundWorkerImportFromPC.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerImportFromPC_RunWorkerCompleted);
            this.backgroundWorkerOpenPRX.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerOpenPRX_DoWork);
            this.backgroundWorkerOpenPRX.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerOpenPRX_RunWorkerCompleted);
            this.backgroundWorkerRenameCableLabel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRenameCableLabel_DoWork);
            this.backgroundWorkerRenameCableLabel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRenameCableLabel_RunWorkerCompleted);
            this.backgroundWorkerRenameOperatorName.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRenameOperatorName_DoWork);
            this.backgroundWorkerRenameOperatorName.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRenameOperatorName_RunWorkerCompleted);
            this.backgroundWorkerReplaceCableLabel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerReplaceCableLabel_DoWork);
            this.backgroundWorkerReplaceCableLabel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerReplaceCableLabel_RunWorkerCompleted);
            this.backgroundWorkerReplaceOperatorName.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerReplaceOperatorName_DoWork);
            this.backgroundWorkerReplaceOperatorName.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerReplaceOperatorName_RunWorkerCompleted);
            this.backgroundWorkerSavePRX.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSavePRX_DoWork);
            this.backgroundWorkerSavePRX.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSavePRX_RunWorkerCompleted);
            this.backgroundWorkerSummaryCSV.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSummaryCSV_DoWork);
            this.backgroundWorkerSummaryCSV.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSummaryCSV_RunWorkerCompleted);
            this.backgroundWorkerSummaryPDF.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSummaryPDF_DoWork);
            this.backgroundWorkerSummaryPDF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSummaryPDF_RunWorkerCompleted);
            this.backgroundWorkerUSBCableImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUSBCableImport_DoWork);
            this.backgroundWorkerUSBCableImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUSBCableImport_RunWorkerCompleted);
            this.backgroundWorkerUSBDriveImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUSBDriveImport_DoWork);
            this.backgroundWorkerUSBDriveImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUSBDriveImport_RunWorkerCompleted);
            // Worker b merges each opened site file's table (OpenWSD).
            this.b.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OpenWSD_DoWork);
            this.b.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OpenWSD_RunWorkerCompleted);
            backgroundWorkerCopyOverTestResults.WorkerReportsProgress = true;
            backgroundWorkerCopyTestResults.WorkerReportsProgress = true;

            this.treeViewProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProject_AfterSelect);
            this.treeViewProject.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewProject_NodeMouseClick);
            this.treeViewProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewProject_MouseClick);
            this.treeViewProject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewProject_MouseDown);
            this.treeViewProject.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewProject_AfterLabelEdit);
            this.treeViewProject.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewProject_DragDrop);
            this.treeViewProject.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewProject_DragEnter);
            this.treeViewProject.DragLeave += new System.EventHandler(this.treeViewProject_DragLeave);
            this.treeViewProject.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewProject_DragOver);

            this.dataGridViewTestResults.SelectionChanged += new System.EventHandler(this.dataGridViewTestResults_SelectionChanged);
            this.dataGridViewTestResults.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTestResults_ColumnHeaderMouseClick);
            this.dataGridViewTestResults.Click += new System.EventHandler(this.dataGridViewTestResults_Click);
            this.dataGridViewTestResults.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewTestResults_DataError);
            this.dataGridViewTestResults.DoubleClick += new System.EventHandler(this.dataGridViewTestResults_DoubleClick);
            this.dataGridViewTestResults.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewTestResults_KeyUp);
            this.dataGridViewTestResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewTestResults_MouseDown);
            this.dataGridViewTestResults.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewTestResults_SortCompare);
            this.dataGridViewTestResults.Sorted += new System.EventHandler(this.dataGridViewTestResults_Sorted);

            this.dateTimePickerSearch.CloseUp += new System.EventHandler(this.dateTimePickerSearch_CloseUp);
            this.dateTimePickerSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerSearch_KeyDown);
            this.toolStripComboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSearch_SelectedIndexChanged);
            this.toolStripComboBoxTestType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxTestType_KeyDown);
            this.toolStripTextBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxSearch_KeyDown);
            // Mono sizes the search text box to its text (one pixel wide while empty, which no
            // click can reach), not to the width the designer gives it (with AutoSize off).
            toolStripTextBoxSearch.TextBox.MinimumSize = new System.Drawing.Size(toolStripTextBoxSearch.Width, 0);

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.eXport_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.eXport_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eXport_KeyDown);
        }


        /// <summary>
        /// Fills the summary panel under the grid for the selected result: the copper, fiber or
        /// MPO pair of groups, with the overall mark and the worst margins. Result types without
        /// a summary group leave the panel empty.
        /// </summary>
        private void showSummaryView(object test_result, TestType test_type)
        {
            clearSummaryView();
            switch (test_type)
            {
                case TestType.COPPER:
                    CopperTestResult copper = (CopperTestResult)test_result;
                    pictureBoxCopperOverallPassFail.Image = getPassFailImage(copper.copper_summary.overall_result);
                    labelCopperNEXT.Text = worstMarginText(copper.copper_summary.NEXT);
                    labelCopperPSNEXT.Text = worstMarginText(copper.copper_summary.PSNEXT);
                    labelCopperACRF.Text = worstMarginText(copper.copper_summary.ACRF);
                    labelCopperPSACRF.Text = worstMarginText(copper.copper_summary.PSACRF);
                    labelCopperACRN.Text = worstMarginText(copper.copper_summary.ACRN);
                    labelCopperPSACRN.Text = worstMarginText(copper.copper_summary.PSACRN);
                    labelCopperInsertionLoss.Text = worstMarginText(copper.copper_summary.IL);
                    labelCopperReturnLoss.Text = worstMarginText(copper.copper_summary.RL);
                    labelCopperCableNVP.Text = (copper.autotest_info_copper.cableNVP / 10.0).ToString("0.0");
                    // Length as the PDF detail report rounds it, in the unit of the length caption;
                    // delay is the worst pair delay as the CSV report takes it; resistance and the
                    // unbalances are the highest pair value.
                    float length = copper.copper_summary.length.f_overall_length * (Settings.Default.LengthUnit == 0 ? 1f : 3.28f);
                    labelCopperOverallCableLength.Text = Math.Round(length, 1, MidpointRounding.AwayFromZero).ToString();
                    MisCopperTestResults mis = copper.copper_measurement_data.mis_meas_data;
                    labelCopperDelay.Text = APIs.PostProcessingModule.CopperPostProcessing.getWorstPropDelay(mis.round_trip_delay.u_pair_12,
                        mis.round_trip_delay.u_pair_36, mis.round_trip_delay.u_pair_45, mis.round_trip_delay.u_pair_78).ToString();
                    labelCopperResistance.Text = string.Format("{0:0.0}", Math.Max(Math.Max(mis.DC_resistance.f_pair_12, mis.DC_resistance.f_pair_36),
                        Math.Max(mis.DC_resistance.f_pair_45, mis.DC_resistance.f_pair_78)));
                    lblDCRUIP_Value.Text = string.Format("{0:0.00}", Math.Max(Math.Max(mis.PAIR_Unbalance.f_pair_12, mis.PAIR_Unbalance.f_pair_36),
                        Math.Max(mis.PAIR_Unbalance.f_pair_45, mis.PAIR_Unbalance.f_pair_78)));
                    lblDCRUP2P_Value.Text = string.Format("{0:0.00}", Math.Max(Math.Max(Math.Max(mis.P2P_Unbalance.fPair12_36, mis.P2P_Unbalance.fPair12_45),
                        Math.Max(mis.P2P_Unbalance.fPair12_78, mis.P2P_Unbalance.fPair36_45)), Math.Max(mis.P2P_Unbalance.fPair36_78, mis.P2P_Unbalance.fPair45_78)));
                    labelCopperMeasurement.Text = copper.autotest_info_common.testtimestamp;
                    // The summary group: the rows of the PDF detail report's heading.
                    AutoTestInfoCommon copper_info = copper.autotest_info_common;
                    labelCopperCableLabel.Text = copper_info.cablelabel;
                    labelCopperLimit.Text = copper_info.limitname;
                    labelCopperSummaryCableType.Text = copper_info.cableType;
                    labelCopperSummaryCableName.Text = copper_info.cablename;
                    labelCopperSummaryCableManufacturer.Text = copper_info.cableManufacturer;
                    labelCopperSummaryConnectorType.Text = copper_info.connectorType;
                    labelCopperSummaryConnectorName.Text = copper_info.connectorName;
                    labelCopperSummaryConnectorManufacturer.Text = copper_info.connectorManufacturer;
                    labelCopperSummaryLocalSN.Text = copper_info.localsn;
                    labelCopperSummaryRemoteSN.Text = copper_info.remotesn;
                    grouperCopperOverallResult.Visible = true;
                    grouperCopperSummaryResults.Visible = true;
                    break;
                case TestType.FIBER_SM:
                case TestType.FIBER_MM:
                case TestType.POWER_METER:
                    FiberTier1TestResult fiber = (FiberTier1TestResult)test_result;
                    pictureBoxFiberOverallPassFail.Image = getPassFailImage(fiber.overallResult);
                    labelFiberOperator.Text = fiber.autotest_info_common.operator_name;
                    labelFiberSplices.Text = fiber.autotest_info_fiber.splice.ToString();
                    labelFiberConnections.Text = fiber.autotest_info_fiber.connectors.ToString();
                    labelFiberCableType.Text = fiber.autotest_info_common.cableType;
                    labelFiberCableName.Text = fiber.autotest_info_common.cablename;
                    labelFiberReferenceScheme.Text = fiber.autotest_info_fiber.calibMethod;
                    labelFiberMeasurement.Text = fiber.autotest_info_fiber.testMethod;
                    labelFiberRefractiveIndex.Text = string.Format("{0:0.000}", fiber.fRefractiveIndex);
                    labelFiberPropagationalDelay.Text = string.Format("{0:0.0}", fiber.propDelay * 0.1);
                    labelFiberLength.Text = string.Format("{0:0.0} m", fiber.fiberLength * 0.1);
                    labelFiberRemoteSN.Text = fiber.autotest_info_common.remotesn;
                    labelFiberLocalSN.Text = fiber.autotest_info_common.localsn;
                    labelFiberCableLabel.Text = fiber.autotest_info_common.cablelabel;
                    // Readings as the PDF report prints them (stored in tenths); the direction captions
                    // follow the test method.
                    undo_hypen(fiber.autotest_info_fiber.testMethod, fiber.autotest_info_fiber.rxConfig);
                    labelFiberSummaryW1.Text = fiber.autotest_info_fiber.wavelength1 + " nm";
                    labelFiberSummaryW2.Text = fiber.autotest_info_fiber.wavelength2 + " nm";
                    showFiberLoss(fiber.fiber1.Wavelength1_LocalToRemote, labelFiberF1W1L2RLoss, labelFiberF1W1L2RLimit, labelFiberF1W1L2RMargin);
                    showFiberLoss(fiber.fiber1.Wavelength1_RemoteToLocal, labelFiberF1W1R2LLoss, labelFiberF1W1R2LLimit, labelFiberF1W1R2LMargin);
                    showFiberLoss(fiber.fiber1.Wavelength2_LocalToRemote, labelFiberF1W2L2RLoss, labelFiberF1W2L2RLimit, labelFiberF1W2L2RMargin);
                    showFiberLoss(fiber.fiber1.Wavelength2_RemoteToLocal, labelFiberF1W2R2LLoss, labelFiberF1W2R2LLimit, labelFiberF1W2R2LMargin);
                    showFiberLoss(fiber.fiber2.Wavelength1_LocalToRemote, labelFiberF2W1L2RLoss, labelFiberF2W1L2RLimit, labelFiberF2W1L2RMargin);
                    showFiberLoss(fiber.fiber2.Wavelength1_RemoteToLocal, labelFiberF2W1R2LLoss, labelFiberF2W1R2LLimit, labelFiberF2W1R2LMargin);
                    showFiberLoss(fiber.fiber2.Wavelength2_LocalToRemote, labelFiberF2W2L2RLoss, labelFiberF2W2L2RLimit, labelFiberF2W2L2RMargin);
                    showFiberLoss(fiber.fiber2.Wavelength2_RemoteToLocal, labelFiberF2W2R2LLoss, labelFiberF2W2R2LLimit, labelFiberF2W2R2LMargin);
                    grouperFiberOverallResult.Visible = true;
                    grouperFiberSummaryResults.Visible = true;
                    break;
                case TestType.MPO:
                    MPOStructure.MpoTestResult mpo = (MPOStructure.MpoTestResult)test_result;
                    // The PDF report prints every MPO result at 850 nm; it has one wavelength.
                    showMPOOverall(mpo.MpoTestInfo, mpo.overallResult, "850 nm", mpo.ConnectionMethod, mpo.ReferenceMethod);
                    showWorstChannel(mpo.loss, mpo.MpoTestInfo.LossLimit, mpo.MpoTestInfo.ChannelsUnderTest, mpo.ConnectionMap, labelMPOSummaryLossW1, labelMPOSummaryLimitW1, labelMPOSummaryMarginW1);
                    showWorstChannel(null, 0, 0, null, labelMPOSummaryLossW2, labelMPOSummaryLimitW2, labelMPOSummaryMarginW2);
                    grouperMPOOverallResult.Visible = true;
                    grouperMPOSummaryResults.Visible = true;
                    break;
                case TestType.MPOLP:
                    MPOLPStructure.MpolpTestResult mpolp = (MPOLPStructure.MpolpTestResult)test_result;
                    showMPOOverall(mpolp.MpoTestInfo, mpolp.overallResult, mpolp.wavelength_W1.Wavelength + " / " + mpolp.wavelength_W2.Wavelength + " nm",
                        mpolp.ConnectionMethod, mpolp.ReferenceMethod);
                    showWorstChannel(mpolp.wavelength_W1.loss, mpolp.wavelength_W1.LossLimit, mpolp.MpoTestInfo.ChannelsUnderTest, mpolp.ConnectionMap, labelMPOSummaryLossW1, labelMPOSummaryLimitW1, labelMPOSummaryMarginW1);
                    showWorstChannel(mpolp.wavelength_W2.loss, mpolp.wavelength_W2.LossLimit, mpolp.MpoTestInfo.ChannelsUnderTest, mpolp.ConnectionMap, labelMPOSummaryLossW2, labelMPOSummaryLimitW2, labelMPOSummaryMarginW2);
                    grouperMPOOverallResult.Visible = true;
                    grouperMPOSummaryResults.Visible = true;
                    break;
            }
        }

        private static string worstMarginText(TestResultWorstMargin margin)
        {
            return string.Format("{0:0.0} dB", margin.f_worst_margin);
        }

        /// <summary>
        /// One fiber, wavelength and direction: loss and margin as the fiber detail window shows
        /// them (hundredths of a dB), and the limit as the PDF report takes it, loss plus margin.
        /// </summary>
        private static void showFiberLoss(FiberResultData data, Label loss, Label limit, Label margin)
        {
            loss.Text = (data.resultData / 100.0).ToString("0.00");
            limit.Text = ((data.resultData + data.margin) / 100.0).ToString("0.00");
            margin.Text = (data.margin / 100.0).ToString("0.00");
        }

        /// <summary>
        /// The MPO overall group; the polarities are the connection and reference methods, as the
        /// PDF report prints them under Measured and Referenced polarity.
        /// </summary>
        private void showMPOOverall(MPOStructure.MpoTestSettings info, CommonStructure.ResultType overall, string wavelength, string measured_polarity, string referenced_polarity)
        {
            labelMPOSummaryMeasuredPolarity.Text = measured_polarity;
            labelMPOSummaryRefPolarity.Text = referenced_polarity;
            pictureBoxMPOPassFail.Image = getPassFailImage(overall);
            shortenOperator(info.commonMPOInfo.operator_name ?? string.Empty);
            labelMPOSelectedChannels.Text = info.ChannelsUnderTest.ToString();
            labelMPOWavelength.Text = wavelength;
            labelMPOCableType.Text = info.commonMPOInfo.cableType;
            labelMPOCableName.Text = info.commonMPOInfo.cablename;
            labelMPOLocalSN.Text = info.commonMPOInfo.localsn;
            labelMPOCableLabel.Text = info.commonMPOInfo.cablelabel;
        }

        /// <summary>
        /// The channel under test with the highest loss, as the CSV summary report finds it: its
        /// loss, the limit and the margin (limit - loss) as the PDF report prints them (hundredths
        /// of a dB); "-" where the wavelength holds none.
        /// </summary>
        private static void showWorstChannel(short[] losses, short limit, short channels_under_test, short[] connection_map, Label loss, Label limit_label, Label margin)
        {
            if (losses == null || losses.Length == 0)
            {
                loss.Text = limit_label.Text = margin.Text = "-";
                return;
            }
            short worst = losses[APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(losses, channels_under_test, connection_map)];
            loss.Text = string.Format("{0:0.00}", worst * 0.01);
            limit_label.Text = string.Format("{0:0.00}", limit * 0.01);
            margin.Text = string.Format("{0:0.00}", (limit - worst) * 0.01);
        }

        private static System.Drawing.Image getPassFailImage(CommonStructure.ResultType result)
        {
            switch (result)
            {
                case CommonStructure.ResultType.PASS:
                    return Resources.pass_report;
                case CommonStructure.ResultType.FAIL:
                    return Resources.fail_report;
                default:
                    return Resources.info_report;
            }
        }

        #region Members the window's parts use

        /// <summary>
        /// The project opened when no other is: created beside the program's user data.
        /// </summary>
        private string default_prx = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "eXport"),
            "Default" + Resources.EXPORT_PROJECT_DATABASE_EXT);

        // The device-type value of the tester's config file that marks a unit holding site files.
        private static class Config
        {
            public const DeviceType wirexpert = DeviceType.LOCAL;
        }

        private const string NEW_SITE = "Site";
        private const string NEW_BUILDING = "Building";
        private const string NEW_FLOOR = "Floor";
        private const string NEW_ROOM = "Room";
        private const string NEW_RACK = "Rack";
        private const string NEW_PANEL = "Panel";

        // Programs copied to and started on the tester, and the folder they go to.
        private const string CERDISP_FILENAME = "cerdisp.exe";
        private const string CERHOST_FILENAME = "cerhost.exe";
        private const string PROCTERM_FILENAME = "procterm.exe";
        private const string REMOTE_LOCATION = "\\Windows";

        private const int WM_DEVICECHANGE = 0x0219;
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TVM_SETITEM = 0x1100 + 63;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        [DllImport("rapi.dll")]
        private static extern int CeRapiInit();

        [DllImport("rapi.dll")]
        private static extern int CeRapiUninit();

        public static RemoteDevice wxpert;
        private RemoteDeviceManager activesync;
        private bool bKeepAlive;
        private CM600USBDevice device;
        private DriveInfo current_driveinfo;
        private string DEVICE_DRIVE_NAME_1;
        private string DEVICE_DRIVE_NAME_2;
        private string DEVICE_DRIVE_NAME_3;
        private bool Cancel_DeviceFirmware_download;

        private NotificationDialog status_msg_box = new NotificationDialog();
        private DataTable dgv_summary_table = new DataTable();
        private DataTable dtPDFSummary;
        private TreeNode cur_node;
        private TreeNode hover_node;
        private TreeNodeMouseClickEventArgs prev_nodeclick_arg;
        private DataGridViewCellMouseEventArgs prev_sort;
        private SortOrder sort_order;
        private int SortIndex;
        private DataGridView.HitTestInfo hit_test;
        private string nodeText;
        private string nodeText_beforeEdit;
        private List<string> dragged_test_result = new List<string>();
        private string auto_id;
        private string autoTest_ID;
        private CopperTestResult copper_test_result;
        private int RowIndex;
        private int rowindex;
        private int selRowIndex;
        private string tobeRename;
        private string testtype;
        private string limitType;
        private decimal overallLength;
        private decimal totalSelectedLength;
        private decimal _Overalllength;
        private string lenthUnit;
        private string visible_of_Korean;
        private string SummaryLayOut;
        private int cntFiberRecord;
        private bool blnFlash;
        private DateTime dtNow;
        private DateTime startTime;
        private TimeSpan tmSpan;
        private System.Threading.Timer timeoutModal;
        private string time;
        private string line;
        private string strPath;
        private string applicationPath;
        private string apppath;
        private string baseApp;
        private string _dir;
        private string _dir2;
        private List<string> selectedFile = new List<string>();
        private List<int> selectedSize = new List<int>();

        // The detail windows: each is made the first time the window asks after it, so a result
        // type that is never selected never builds its window.
        private CopperDetailPresentation _copper_detail_form;
        private CopperDetailPresentation copper_detail_form
        {
            get { return _copper_detail_form ?? (_copper_detail_form = new CopperDetailPresentation()); }
            set { _copper_detail_form = value; }
        }
        private FiberDetailPresentation _fiber_detail_form;
        private FiberDetailPresentation fiber_detail_form
        {
            get { return _fiber_detail_form ?? (_fiber_detail_form = new FiberDetailPresentation()); }
            set { _fiber_detail_form = value; }
        }
        private MPODetailPresentation _mpo_detail_form;
        private MPODetailPresentation mpo_detail_form
        {
            get { return _mpo_detail_form ?? (_mpo_detail_form = new MPODetailPresentation()); }
            set { _mpo_detail_form = value; }
        }
        private MPOLPDetailPresentation _mpolp_detail_form;
        private MPOLPDetailPresentation mpolp_detail_form
        {
            get { return _mpolp_detail_form ?? (_mpolp_detail_form = new MPOLPDetailPresentation()); }
            set { _mpolp_detail_form = value; }
        }
        private OTDRDetailPresentation _otdr_detail_form;
        private OTDRDetailPresentation otdr_detail_form
        {
            get { return _otdr_detail_form ?? (_otdr_detail_form = new OTDRDetailPresentation()); }
            set { _otdr_detail_form = value; }
        }
        private OFDRDetailPresentation _ofdr_detail_form;
        private OFDRDetailPresentation ofdr_detail_form
        {
            get { return _ofdr_detail_form ?? (_ofdr_detail_form = new OFDRDetailPresentation()); }
            set { _ofdr_detail_form = value; }
        }
        private IPDetailPresentation _ip_detail_form;
        private IPDetailPresentation ip_detail_form
        {
            get { return _ip_detail_form ?? (_ip_detail_form = new IPDetailPresentation()); }
            set { _ip_detail_form = value; }
        }
        private CM600DetailPresentation _cm600_detail_form;
        private CM600DetailPresentation cm600_detail_form
        {
            get { return _cm600_detail_form ?? (_cm600_detail_form = new CM600DetailPresentation()); }
            set { _cm600_detail_form = value; }
        }
        private AXTDetailPresentation _axt_detail_form;
        private AXTDetailPresentation axt_detail_form
        {
            get { return _axt_detail_form ?? (_axt_detail_form = new AXTDetailPresentation()); }
            set { _axt_detail_form = value; }
        }

        #endregion

        #region Members the cloud parts use

        private frmLogin frmLog;
        private frmLogoutCloud Logout;
        private frmImportWSD frmwsd;
        private frmPMTech pmobj;
        private DataGridView gvFocus;
        private TreeNode tNode;
        private DataTable tbl;
        private DataTable tblPM;
        private List<string> Technicians = new List<string>();
        private List<string> CheckedNodes = new List<string>();
        private List<string> CheckedNodesforlbt = new List<string>();
        private List<string> CheckedParent = new List<string>();
        private List<int> CheckedIndex = new List<int>();
        private List<string> UserNames = new List<string>();
        private List<string> child = new List<string>();
        private List<string> TechToTech = new List<string>();
        private List<string> TechFile = new List<string>();
        private List<string> lines = new List<string>();
        private List<int> firstnode = new List<int>();
        private List<string> firstnodeText = new List<string>();
        private int firstnode_val;
        private List<string> WSDCollection = new List<string>();
        private List<string> LBTCollection = new List<string>();
        private List<string> WSDforPM = new List<string>();
        private List<string> LBTforPM = new List<string>();
        private List<string> WSDforTech = new List<string>();
        private List<string> LBTforTech = new List<string>();
        private List<FileInfo> mergefile = new List<FileInfo>();
        private FileInfo[] mergedAry;
        private FileInfo[] mergedAryPM;
        private FileInfo[] Files;
        private FileInfo[] Fileslbt;
        private DirectoryInfo dinfo;
        private DirectoryInfo dinfoPM;
        // The server lists a user's files as "WSD:a,b,LBT:c,d".
        private string[] SeparatorWSD = new string[] { "WSD:" };
        private string[] SeparatorLBT = new string[] { "LBT:" };
        private string[] commaSeparator = new string[] { "," };
        private string[] commaSeparator2 = new string[] { "," };
        private string[] TechWSD;
        private string[] TechLBT;
        private string[] pmWSD;
        private string[] pmLBT;
        private string FileType_All = "*.wsd,*.lbt";
        private string FileType_devwsd = "*.wsd";
        private int TotFileFromDevice;
        private int TotFileToDevice;
        private int wsdlength;
        private int lbtlength;
        private int size;
        private int wsdcheckedcnt;
        private int lbtcheckcnt;
        private int copiedcnt;
        private int overWrite;
        private int flagChk;
        private bool isDelLocally;
        private bool isDeletedLocal;
        private bool isDeleted;
        private bool isDeletedlbt;
        private bool lbtDelete;
        private bool wsdDelete;
        private bool TransTech;
        private string dir;
        private string dir2;
        private string dir3;
        private string dir3PM;
        private string _dirwsd;
        private string _folder;
        private string LBTPath;
        private string tempPath;
        private string tempPathwsd;
        private string tempPathforLBT;
        private string tempPathforLBT2;
        private string temp_Path;
        private string foundPath;
        private string drivename;
        private string drivename3;
        private string drivename3PM;
        private string drivenamewsd;
        private string url;
        private string localFilePath;
        private string sourcePath;
        private string sourceId;
        private string subjId;
        private string writtenPath;
        private string pmid;
        private string ipfound;
        private string fromTechName;
        private string uncheckchk;
        private string dragedItemText;

        #endregion
    }
}
