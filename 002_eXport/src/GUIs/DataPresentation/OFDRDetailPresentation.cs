/*
 * Shows one OFDR test result in a read-only form: an event table with pass/fail icons, distances
 * and reflections, an event-map image, the test settings, and details of the local and remote
 * probes, with export of the result to PDF. Data comes in through inputTestResult, which stores
 * the result in a field, applies localized captions, then clears and refills each grid. The PDF
 * menu handler later reads that stored field, so inputTestResult has to run before an export when
 * the form was built with the parameterless constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;
using eXport.APIs.ReportModule;
using eXport.APIs.ReportModule.PDF;
using eXport.APIs.PostProcessingModule;
using eXport.Properties;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.OFDRStructure;

namespace eXport.GUIs.DataPresentation {
    public partial class OFDRDetailPresentation : Form {

        /// <summary>
        /// Set only by inputTestResult and read by the PDF export handler.
        /// </summary>
        private OFDRTestResults ofdr_test_result;

        #region constructor/destructor
        public OFDRDetailPresentation() {
            this.InitializeComponent();
            initSettings();
            // The form paints itself, skips the separate background erase and draws through an
            // off-screen buffer, which reduces flicker when the grids and the event map redraw.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        public OFDRDetailPresentation(OFDRTestResults ofdr_test_result) {
            this.InitializeComponent();
            initSettings();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Runs after InitializeComponent because it fills the grids and the picture box that
            // InitializeComponent creates.
            this.inputTestResult(ofdr_test_result);
        }
        ~OFDRDetailPresentation() {
        }
        #endregion

        #region private_functions
        /// <summary>
        /// Replaces the icon that InitializeComponent loaded from the form's resource file with the
        /// application logo.
        /// </summary>
        private void initSettings() {
            Icon = Resources.JReporter_logo;
        }

        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
            this.Close();
        }

        private void pDFToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
            using (SaveFileDialog savefiledialog = new SaveFileDialog()) {
                savefiledialog.DefaultExt = "pdf";
                savefiledialog.Title = String.Format("{0} PDF", Localization.GlobalStrings.Dialog_Save_As);
                savefiledialog.Filter = "Adobe Reader Document(*.pdf)|*.pdf";
                String form_title = this.Text;
                // The title goes through PDFSummaryReport.OmitingChar and the result is written
                // back to the form's Text, so the visible title changes as well as the suggested
                // file name built from it.
                String omitted_text = PDFSummaryReport.OmitingChar(form_title);
                this.Text = omitted_text.ToString();
                savefiledialog.FileName = String.Format("{0}.pdf", this.Text);
                if (savefiledialog.ShowDialog() == DialogResult.OK) {

                    PDFReport pdf_report = new PDFReport();

                    // The document is built before the try, so an exception while building it is
                    // not caught by the handler below; only saving and opening the file are
                    // covered.
                    pdf_report.createPDFDocument();
                    pdf_report.createPDFReport(this.ofdr_test_result);
                    try {
                        pdf_report.savePDFDocument(savefiledialog.FileName);
                        // Hands the saved file to the shell, which opens it in the program
                        // associated with .pdf; if saving or opening throws, the user sees the
                        // file-not-accessible message instead.
                        System.Diagnostics.Process.Start(savefiledialog.FileName);
                    } catch {
                        CustomMessageBox.Show(Localization.GlobalStrings.MessageBox_File_Not_Accessible, Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    }

                }
            }
        }
        #endregion

        #region public_functions
        /// <summary>
        /// Captions are set first so that the distance header's unit comes from the same LengthUnit
        /// setting as the distance values below; each grid is cleared before it is filled, so a
        /// repeated call replaces rows rather than appending them.
        /// </summary>
        public void inputTestResult(OFDRTestResults ofdr_test_result) {
            initLocalizationText();
            this.ofdr_test_result = ofdr_test_result;

            this.Text = String.Format("{0} - {1}", Localization.GlobalStrings.TestResult_OFDR, ofdr_test_result.autotest_info_common.cablelabel);

            dataGridViewEventTable.Rows.Clear();
            // Reads numEvents entries from each of result, distance and reflection, so each array
            // needs at least that many entries.
            for (int i = 0; i < ofdr_test_result.numEvents; ++i) {
                if (Settings.Default.LengthUnit == 0) {
                    // LengthUnit 0 means metres: raw distance times resolution times 0.0001, e.g.
                    // 5000 × 20 × 0.0001 = 10.0; reflection is scaled by 0.01, so 1234 becomes
                    // 12.34 and shows as 12.3 under the designer's N1 format.
                    dataGridViewEventTable.Rows.Add
                    (
                        getPassFailImg(ofdr_test_result.result[i]),
                        ofdr_test_result.distance[i] * ofdr_test_result.resolution * 0.0001d,
                        ofdr_test_result.reflection[i] * 0.01d
                    );
                } else {
                    // Any other LengthUnit gives feet: the metre value times 3.28, so the 10.0 m
                    // example becomes 32.8.
                    dataGridViewEventTable.Rows.Add
                    (
                        getPassFailImg(ofdr_test_result.result[i]),
                        (ofdr_test_result.distance[i] * ofdr_test_result.resolution * 0.0001d) * 3.28d,
                        ofdr_test_result.reflection[i] * 0.01d
                    );
                }

            }

            // The image is built from the whole result and shown zoomed to fit the left column of
            // the overview.
            pictureBoxEventMap.Image = OFDRPostProcessing.getEventMap(ofdr_test_result);

            // Each row is a localized label in the first column and the value from the result in
            // the second.
            dataGridViewTestSettings.Rows.Clear();
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.Database_Cable_Label, ofdr_test_result.autotest_info_common.cablelabel);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Limit, ofdr_test_result.autotest_info_common.limitname);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.Context_Site, ofdr_test_result.autotest_info_common.sitename);

            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Cable_Manufacturer, ofdr_test_result.autotest_info_common.cableManufacturer);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Cable_Name, ofdr_test_result.autotest_info_common.cablename);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Cable_Type, ofdr_test_result.autotest_info_common.cableType);

            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Connector_Manufacturer, ofdr_test_result.autotest_info_common.connectorManufacturer);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Connector_Name, ofdr_test_result.autotest_info_common.connectorName);
            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Connector_Type, ofdr_test_result.autotest_info_common.connectorType);

            dataGridViewTestSettings.Rows.Add(Localization.GlobalStrings.TestResult_Operator, ofdr_test_result.autotest_info_common.operator_name);

            dataGridViewLocalTestProbe.Rows.Clear();

            dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Local_SN, ofdr_test_result.autotest_info_common.localsn);
            dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.DevInfo_Software_Ver, ofdr_test_result.autotest_info_common.localsoftver);
            DateTime date;
            // The calibration row appears only when the stored text parses as a date in the
            // current culture; otherwise it is left out, so this grid holds five or six rows. The
            // parsed date is shown in the short date format of the current culture.
            if (DateTime.TryParse(ofdr_test_result.autotest_info_common.localCalibDueDate, out date))
                dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.Report_Local_Cal_Date, date.ToShortDateString());
            dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Probe_SN, ofdr_test_result.autotest_info_common.localprobesn);
            dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Probe_Name, ofdr_test_result.autotest_info_common.localprobename);
            dataGridViewLocalTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Test_Count, ofdr_test_result.autotest_info_common.localprobecount);

            dataGridViewRemoteTestProbe.Rows.Clear();
            dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Remote_SN, ofdr_test_result.autotest_info_common.remotesn);
            dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.DevInfo_Software_Ver, ofdr_test_result.autotest_info_common.localsoftver);
            // Reuses the same date variable, and the same rule applies: no remote calibration row
            // when parsing fails.
            if (DateTime.TryParse(ofdr_test_result.autotest_info_common.remoteCalibDueDate, out date))
                dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.Report_Remote_Cal_Date, date.ToShortDateString());
            dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Probe_SN, ofdr_test_result.autotest_info_common.remoteprobesn);
            dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Probe_Name, ofdr_test_result.autotest_info_common.remoteprobename);
            dataGridViewRemoteTestProbe.Rows.Add(Localization.GlobalStrings.TestResult_Test_Count, ofdr_test_result.autotest_info_common.remoteprobecount);
        }
        #endregion

        /// <summary>
        /// Maps a ResultType to the icon shown in the first column of the event table; NULL_TYPE
        /// and any value not listed here fall through to null_img, so every row gets an image.
        /// </summary>
        private Image getPassFailImg(ResultType result) {
            switch (result) {
            case ResultType.PASS:
                return Resources.Tick_no_border;
            case ResultType.FAIL:
                return Resources.cross_no_border;
            case ResultType.MPAS:
                return Resources.star_pass;
            case ResultType.MFAI:
                return Resources.star_fail;
            case ResultType.INFO:
                return Resources.info_icon;
            case ResultType.NULL_TYPE:
            default:
                return Resources.null_img;
            }
        }

        /// <summary>
        /// Overwrites the designer's captions with localized strings; the PDF and CSV menu items
        /// keep their designer text.
        /// </summary>
        private void initLocalizationText() {
            fileToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_File;
            exitToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Exit;
            exportToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Export;

            tabPageSummary.Text = Localization.GlobalStrings.TestResult_Summary;
            tabPageOverview.Text = Localization.GlobalStrings.Presentation_Overview;
            tabPageTestSettings.Text = Localization.GlobalStrings.Presentation_Test_Settings;
            tabPageTestProbes.Text = Localization.GlobalStrings.Presentation_Test_Probes;

            // Picks the unit suffix by the same LengthUnit test that inputTestResult uses to
            // convert distances, so the header matches the values.
            if (Settings.Default.LengthUnit == 0) {
                dataGridViewTextBoxColumnDistance.HeaderText = String.Format("{0} (m)", Localization.GlobalStrings.TestResult_Length);
            } else {
                dataGridViewTextBoxColumnDistance.HeaderText = String.Format("{0} (ft)", Localization.GlobalStrings.TestResult_Length);
            }
            dataGridViewTextBoxColumnReflection.HeaderText = String.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Reflectance);

            dataGridViewTextBoxColumnLocal.HeaderText = Localization.GlobalStrings.TestResult_Local;
            dataGridViewTextBoxColumnRemote.HeaderText = Localization.GlobalStrings.TestResult_Remote;
        }
    }
}
