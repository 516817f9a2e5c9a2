using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using eXport.Localization;
using eXport.APIs.ReportModule;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.CommonStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// The copper window's life cycle: construction, the result it is handed, its menu handlers
    /// and disposal. The tab loaders live in the other parts.
    /// </summary>
    public partial class CopperDetailPresentation : Form
    {
        /// <summary>
        /// Index of each pair in the pair-wise arrays of the measurement data (12, 36, 45, 78).
        /// </summary>
        private enum copperpair_t
        {
            COPPER_PAIR_12,
            COPPER_PAIR_36,
            COPPER_PAIR_45,
            COPPER_PAIR_78
        }

        /// <summary>
        /// Keys held in the hidden column 1 of the overview table; a double click on a row opens
        /// the page of that key.
        /// </summary>
        private const string INSERTION_LOSS = "Insertion Loss";
        private const string RETURN_LOSS = "Return Loss";
        private const string NEXT = "NEXT";
        private const string PSNEXT = "PSNEXT";
        private const string ACRN = "ACRN";
        private const string PSACRN = "PSACRN";
        private const string ACRF = "ACRF";
        private const string PSACRF = "PSACRF";
        private const string IMPEDANCE = "Impedance";

        /// <summary>
        /// Colour of the limit markers; curves in this colour are left out of the axis range and
        /// the CSV columns.
        /// </summary>
        Color marker_color = Color.SkyBlue;

        public CopperDetailPresentation()
        {
            InitializeComponent();
            initControlEvents();
            initDataColumns();
            this.Icon = eXport.Properties.Resources.JReporter_logo;
        }

        public CopperDetailPresentation(CopperTestResult copper_test_result)
            : this()
        {
            inputTestResult(copper_test_result);
        }

        /// <summary>
        /// Shows one copper result: title, pass/fail, both ends, length and delay, the worst
        /// margin of every parameter, the test settings and probes, then the page on show.
        /// </summary>
        public void inputTestResult(CopperTestResult copper_test_result)
        {
            initLocalizationText();
            this.copper_test_result = copper_test_result;
            CopperTestResultSummary summary = copper_test_result.copper_summary;
            AutoTestInfoCommon info = copper_test_result.autotest_info_common;

            this.Text = string.Format("{0} - {1}", GlobalStrings.TestResult_Copper, info.cablelabel);

            if (summary.overall_result == ResultType.PASS || summary.overall_result == ResultType.MPAS)
            {
                labelSummaryPassFail.Text = GlobalStrings.TestResult_Pass;
                labelSummaryPassFail.ForeColor = Color.Green;
            }
            else
            {
                labelSummaryPassFail.Text = GlobalStrings.TestResult_Fail;
                labelSummaryPassFail.ForeColor = Color.Red;
            }
            labelSummaryLocalSN.Text = string.Format("{0}: {1}", GlobalStrings.TestResult_Local_SN, info.localsn);
            labelSummaryRemoteSN.Text = string.Format("{0}: {1}", GlobalStrings.TestResult_Remote_SN, info.remotesn);
            labelSummaryLocalCableType.Text = info.localtester;
            labelSummaryRemoteCableType.Text = info.remotetester;
            labelSummaryLocalCableName.Text = info.localprobename;
            labelSummaryRemoteCableName.Text = info.remoteprobename;
            labelSummaryLocalCableManufacturer.Text = string.Format("{0}: {1}", GlobalStrings.TestResult_Cable_Pairing, copper_test_result.autotest_info_copper.cablepairing);
            labelSummaryRemoteCableManufacturer.Text = string.Format("{0}: {1}", GlobalStrings.TestResult_Cable_Manufacturer, info.cableManufacturer);
            labelSummaryCableLength.Text = string.Format("{0}: {1}", GlobalStrings.TestResult_Length, summary.length.f_overall_length);
            MisCopperTestResults mis = copper_test_result.copper_measurement_data.mis_meas_data;
            labelSummaryCableDelay.Text = string.Format("{0}: {1} / {2} / {3} / {4}", GlobalStrings.TestResult_Delay,
                mis.round_trip_delay.u_pair_12, mis.round_trip_delay.u_pair_36, mis.round_trip_delay.u_pair_45, mis.round_trip_delay.u_pair_78);

            dataGridViewOverviewTable.Rows.Clear();
            addOverviewRow(summary.IL, INSERTION_LOSS, GlobalStrings.TestResult_Insertion_Loss, tabPageInsertionLoss);
            addOverviewRow(summary.RL, RETURN_LOSS, GlobalStrings.TestResult_Return_Loss, tabPageReturnLoss);
            addOverviewRow(summary.NEXT, NEXT, GlobalStrings.TestResult_NEXT, tabPageNEXT);
            addOverviewRow(summary.PSNEXT, PSNEXT, GlobalStrings.TestResult_PSNEXT, tabPagePSNEXT);
            addOverviewRow(summary.ACRN, ACRN, GlobalStrings.TestResult_ACRN, tabPageACRN);
            addOverviewRow(summary.PSACRN, PSACRN, GlobalStrings.TestResult_PSACRN, tabPagePSACRN);
            addOverviewRow(summary.ACRF, ACRF, GlobalStrings.TestResult_ACRF, tabPageACRF);
            addOverviewRow(summary.PSACRF, PSACRF, GlobalStrings.TestResult_PSACRF, tabPagePSACRF);

            dataGridViewTestSettings.Rows.Clear();
            dataGridViewTestSettings.Rows.Add(GlobalStrings.Database_Limit, info.limitname);
            dataGridViewTestSettings.Rows.Add(GlobalStrings.TestResult_Operator, info.operator_name);
            dataGridViewTestSettings.Rows.Add(GlobalStrings.TestResult_Cable_Pairing, copper_test_result.autotest_info_copper.cablepairing);
            dataGridViewTestSettings.Rows.Add(GlobalStrings.TestResult_No_Of_Pairing, copper_test_result.autotest_info_copper.cableNoOfPairs);
            dataGridViewTestSettings.Rows.Add(GlobalStrings.TestResult_Cable_NVP, (copper_test_result.autotest_info_copper.cableNVP / 10.0).ToString("0.0"));
            dataGridViewTestSettings.Rows.Add(GlobalStrings.TestResult_Impedance, copper_test_result.autotest_info_copper.cableImpedance);
            dataGridViewLocalTestProbe.Rows.Clear();
            dataGridViewLocalTestProbe.Rows.Add(GlobalStrings.TestResult_Probe_Name, info.localprobename);
            dataGridViewLocalTestProbe.Rows.Add(GlobalStrings.TestResult_Probe_SN, info.localprobesn);
            dataGridViewLocalTestProbe.Rows.Add(GlobalStrings.TestResult_Test_Count, info.localprobecount);
            dataGridViewRemoteTestProbe.Rows.Clear();
            dataGridViewRemoteTestProbe.Rows.Add(GlobalStrings.TestResult_Probe_Name, info.remoteprobename);
            dataGridViewRemoteTestProbe.Rows.Add(GlobalStrings.TestResult_Probe_SN, info.remoteprobesn);
            dataGridViewRemoteTestProbe.Rows.Add(GlobalStrings.TestResult_Test_Count, info.remoteprobecount);

            enablePairCheckbox(copper_test_result.autotest_info_copper.cableNoOfPairs);
            if (tabControlCableParameters.Created)
                tabControlCableParameters_SelectedIndexChanged(tabControlCableParameters, EventArgs.Empty);
        }

        private void addOverviewRow(TestResultWorstMargin worst, string key, string title, TabPage page)
        {
            dataGridViewOverviewTable.Rows.Add(getPassFailImg(worst.testResultType), key, title, worst.f_worst_margin);
            if (worst.testResultType != ResultType.PASS)
                dataGridViewOverviewTable.Rows[dataGridViewOverviewTable.Rows.Count - 1].DefaultCellStyle.ForeColor = Main.eXport.getPassFailColorFromMargin(worst.f_worst_margin);
            page.ImageIndex = (int)worst.testResultType;
        }

        private void CopperDetailPresentation_FormClosed(object sender, FormClosedEventArgs e)
        {
            clearAllGraphPane();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes this result's detail report, named after the window title.
        /// </summary>
        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "pdf";
            saveFileDialog.Title = string.Format("{0} PDF", GlobalStrings.Dialog_Save_As);
            saveFileDialog.Filter = "Adobe Reader Document(*.pdf)|*.pdf";
            this.Text = PDFSummaryReport.OmitingChar(this.Text);
            saveFileDialog.FileName = string.Format("{0}.pdf", this.Text);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                AbstractPdfDetailedReport pdfRec = new CopperPdfReportDetail();
                pdfRec.CreatePdfDocument();
                pdfRec.CreateTestReport(copper_test_result, null);
                try
                {
                    pdfRec.SavePdf(saveFileDialog.FileName, true);
                }
                catch
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes the plot of the page on show as CSV, through the plot's own CSV export.
        /// </summary>
        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Control c in getAllControls(tabControlCableParameters.SelectedTab))
            {
                if (c is ZedGraphControl)
                {
                    cSVToolStripMenuItem.Tag = c;
                    csv_toolmenu_Click(cSVToolStripMenuItem, e);
                    return;
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> getAllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in getAllControls(c))
                    yield return child;
            }
        }

        private void invertedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            refreshAllGraphPane();
        }

        private void linearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setXAxisType(AxisType.Linear);
        }

        private void logarithmicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setXAxisType(AxisType.Log);
        }

        /// <summary>
        /// Puts the frequency axis of every frequency plot on a linear or logarithmic scale; the
        /// two menu items work as a pair.
        /// </summary>
        private void setXAxisType(AxisType type)
        {
            linearToolStripMenuItem.Checked = type == AxisType.Linear;
            logarithmicToolStripMenuItem.Checked = type == AxisType.Log;
            foreach (ZedGraphControl zgc in new ZedGraphControl[] { zedGraphControlInsertionLoss, zedGraphControlReturnLoss, zedGraphControlNEXT, zedGraphControlPSNEXT, zedGraphControlACRF, zedGraphControlPSACRF, zedGraphControlACRN, zedGraphControlPSACRN, zedGraphControlImpedance })
                zgc.GraphPane.XAxis.Type = type;
            refreshAllGraphPane();
        }

        /// <summary>
        /// Worst margin and worst value work as a pair: the tables then list and mark the one
        /// chosen, so the page on show is loaded again.
        /// </summary>
        private void worstMarginToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            worstMarginToolStripMenuItem1.Checked = true;
            worstValueToolStripMenuItem.Checked = false;
            tabControlCableParameters_SelectedIndexChanged(tabControlCableParameters, e);
        }

        private void worstValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            worstValueToolStripMenuItem.Checked = true;
            worstMarginToolStripMenuItem1.Checked = false;
            tabControlCableParameters_SelectedIndexChanged(tabControlCableParameters, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
