/*
 * Builds PDF reports for the test results in the main form's results grid, as the DoWork handler
 * of a background worker. For each exported row it reads the test type and autotest ID from
 * dgv_summary_table and loads the matching detail result from the Database_1_0 held in the grid's
 * Tag. It then adds that result to one of two report objects: AXT results go to a PDFDetailReport,
 * and every other handled type goes to a PDFReport. In per-site mode each row gets its own pair of
 * files in a folder named after its site. Otherwise rows build up in shared documents that are
 * saved, opened and started afresh every MaxCountPerPDF rows. Both reports are always saved
 * together, with the PDFDetailReport's file name carrying "_old".
 */
using eXport.APIs;
using eXport.APIs.DatabaseModule;
using eXport.APIs.DeviceModule;
using eXport.APIs.ReportModule;
using eXport.APIs.ReportModule.PDF;
using eXport.Localization;
using eXport.Structure;
using static eXport.Structure.AXTStructure;
using static eXport.Structure.CM600Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.InspectionProbeStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.OFDRStructure;
using static eXport.Structure.OTDRStructure;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
	public partial class eXport : Form
	{
		/// <summary>
		/// Takes its inputs from e.Argument, the grid's Tag and dgv_summary_table, and produces
		/// only files; it never sets e.Result. It branches first on IndividualPDF and then on
		/// SELECTED versus ALL, which gives four loops that repeat the same test-type dispatch. A
		/// new test type therefore has to be added to all four. An exception from a database or
		/// report call propagates out of DoWork and ends the run at that row.
		/// </summary>
		private void backgroundWorkerDetailPDF_DoWork(object sender, DoWorkEventArgs e)
		{
			// The ExportOption decides the layout (IndividualPDF) and the row set (SELECTED or
			// ALL), and its Tag carries the output path.
			ExportOption eo = (ExportOption)e.Argument;
			// The grid's Tag holds the open database, and every detail lookup and hierarchy lookup
			// below goes through it.
			Database_1_0 db = (Database_1_0)this.dataGridViewTestResults.Tag;
			// Used only in per-site mode, where it is overwritten for each row before its site is
			// read.
			Hierarchy hierarchy = default(Hierarchy);
			// In per-site mode this is a folder under which site subfolders are created. In
			// single-document mode it is a file path whose last four characters are treated as the
			// extension.
			string fileName = (string)eo.Tag;
			// Counts rows already started. It is passed to updateProgressBar before each row's
			// work, so the first call reports 0 out of the total.
			int progressBarIndex = 0;

			initLocalization(false);

			// Splitting a column definition at spaces and keeping the first token gives the bare
			// column name, so "Test_Type nvarchar(20)" becomes "Test_Type" and the next line gives
			// "Autotest_ID". DataColumnCollection.IndexOf returns -1 for a missing name, so if
			// either column is absent, every ItemArray lookup below throws.
			string testTypeColumn = "Test_Type nvarchar(20)".Split(' ')[0];
			string autotestIdColumn = "Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0];

			// when user choose to generate separate PDF by sites
			if (eo.IndividualPDF)
			{
				// When user choose to export selected lines, as this type of selection is not disconnected
				if (eo.ExportOptionResult == ExportOption.ExportOptions.SELECTED)
				{
					// Each selected grid row produces its own pair of PDFs. The grid row's Index
					// is used directly as the row number in dgv_summary_table, so the grid has to
					// list rows in the same order as that table.
					foreach (DataGridViewRow dgvRow in this.dataGridViewTestResults.SelectedRows)
					{
						// rowID and cableName stay empty unless one of the type branches below
						// matches. They then feed the hierarchy lookup and the file names.
						string rowID = string.Empty;
						string cableName = string.Empty;

						// The total passed is the selection size, so the bar tracks rows started
						// rather than rows saved.
						this.updateProgressBar(progressBarIndex++, this.dataGridViewTestResults.SelectedRows.Count);

						// New report objects are made for every row, so each saved file holds at
						// most this row's result. Both documents are created up front even though
						// a given type fills only one of them.
						PDFDetailReport report = new PDFDetailReport();
						PDFReport report2 = new PDFReport();
						report.createPDFDocument();
						report2.createPDFDocument();

						// The Test_Type text is parsed again in every else-if test, so a row can
						// call getTestTypeFromString many times. The branch it lands in decides
						// which Database_1_0 getter and which report object are used.
						if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.COPPER)
						{
							CopperTestResult copperResult = default(CopperTestResult);

							// Autotest_ID selects the detail record, and the cable label column
							// supplies the file name. A cast to string throws InvalidCastException
							// if the cell holds DBNull.
							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							copperResult = db.getDetailCopperResult(rowID);

							report2.createPDFReport(copperResult);
						}
						else if (
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_MM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_SM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.POWER_METER)
						{
							FiberTier1TestResult fiberResult = default(FiberTier1TestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							fiberResult = db.getDetailFiberResult(rowID);

							report2.createPDFReport(fiberResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPO)
						{
							MpoTestResult mpoResult = default(MpoTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							mpoResult = db.getDetailMPOResult(rowID);

							report2.createPDFReport(mpoResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP)
						{
							MpolpTestResult mpolpResult = default(MpolpTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							mpolpResult =db.getDetailMPOLPResult(rowID);

							report2.createPDFReport(mpolpResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OTDR)
						{
							OTDRData otdrResult = default(OTDRData);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							otdrResult = db.getDetailOTDRResult(rowID);

							report2.createPDFReport(otdrResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.INSPECTION_PROBE)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							// Plain inspection-probe rows pass false as the second argument, while
							// OLTS85_IP and MPOLP_IP rows below pass true. Both cases feed the
							// same PDFReport overload.
							inspectionProbeResult = db.getDetailIPResult(rowID, false);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OLTS85_IP || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP_IP)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							inspectionProbeResult = db.getDetailIPResult(rowID, true);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.CM600)
						{
							CM600TestResult cm600Result = default(CM600TestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							cm600Result = db.getDetailCM600Result(rowID);

							report2.createPDFReport(cm600Result);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.AXT)
						{
							OverallAXTFullTestResult axtResult = default(OverallAXTFullTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							axtResult = db.getDetailAXTResult(rowID);

							// AXT is the only type written to the PDFDetailReport; every other
							// branch fills the PDFReport. For an AXT row, the ".pdf" file
							// therefore gets no result added, and the "_old.pdf" file carries it.
							report.createAXTTestReport(axtResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OFDR)
						{
							OFDRTestResults ofdrResult = default(OFDRTestResults);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							ofdrResult = db.getDetailOFDRResult(rowID);

                            report2.createPDFReport(ofdrResult);
                        }

						// This check reads the column named by GlobalStrings.Database_Test_Type.
						// It runs after the report has been built for the row, so a matching row's
						// content is built but never saved.
						string testStandard = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Test_Type)];
						// Only the exact spellings "FLUKE" and "Fluke" count as Linkware results;
						// any other casing goes on to be saved.
						if ((testStandard != "FLUKE") && (testStandard != "Fluke"))
						{
							// The site from the result's hierarchy names the subfolder under the
							// chosen output folder. replaceSpecialChar is applied before the site
							// is used in a path.
							hierarchy = db.getHierarchyFromTestResult(rowID);

							// save to save folder
							hierarchy.site = replaceSpecialChar(hierarchy.site);
							// The folder is created on demand, so each site gets its own subfolder
							// and rows from the same site share it.
							if (!Directory.Exists(Path.Combine(fileName, hierarchy.site))) { Directory.CreateDirectory(Path.Combine(fileName, hierarchy.site)); }

							// save to save folder
							report2.savePDFDocument(Path.Combine(Path.Combine(fileName, hierarchy.site), string.Format("{0}.pdf", replaceSpecialChar(cableName))));
							// Files are named after the cable: for site "A" and cable "C1" the
							// pair is "A\C1.pdf" and "A\C1_old.pdf" under the chosen folder. Two
							// rows with the same site and cable name map to the same paths. This
							// branch passes false as savePDF's second argument, while the
							// single-document branches pass true.
							report.savePDF(Path.Combine(Path.Combine(fileName, hierarchy.site), string.Format("{0}_old.pdf", replaceSpecialChar(cableName))), false);
						}
						else
						{
							// The prompt is raised from inside DoWork, so the worker waits here
							// until the user dismisses it.
							MessageBox.Show("Please de-select Linkware result(s)before generating PDF report(s)", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)262144);
							// break ends the whole loop, not just this row. Rows exported earlier
							// keep their files, and no later row is processed.
							break;
						}

					}
				}
				else if (eo.ExportOptionResult == ExportOption.ExportOptions.ALL)
				{
					// Same per-row flow as the selected case, but over every grid row in
					// collection order, with Rows.Count as the progress total.
					foreach (DataGridViewRow dgvRow in this.dataGridViewTestResults.Rows)
					{
						string rowID = string.Empty;
						string cableName = string.Empty;

						this.updateProgressBar(progressBarIndex++, this.dataGridViewTestResults.Rows.Count);

						// As in the selected loop, the report pair is recreated per row, so
						// nothing carries over between files.
						PDFDetailReport report = new PDFDetailReport();
						PDFReport report2 = new PDFReport();
						report.createPDFDocument();
						report2.createPDFDocument();

						if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.COPPER)
						{
							CopperTestResult copperResult = default(CopperTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							copperResult = db.getDetailCopperResult(rowID);

							report2.createPDFReport(copperResult);
						}
						else if (
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_MM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_SM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.POWER_METER)
						{
							FiberTier1TestResult fiberResult = default(FiberTier1TestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							fiberResult = db.getDetailFiberResult(rowID);

							report2.createPDFReport(fiberResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP)
						{
							MpolpTestResult mpolpResult = default(MpolpTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							mpolpResult = db.getDetailMPOLPResult(rowID);

							report2.createPDFReport(mpolpResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPO)
						{
							MpoTestResult mpoResult = default(MpoTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							mpoResult = db.getDetailMPOResult(rowID);

							report2.createPDFReport(mpoResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OTDR)
						{
							OTDRData otdrResult = default(OTDRData);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							otdrResult = db.getDetailOTDRResult(rowID);

							report2.createPDFReport(otdrResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.INSPECTION_PROBE)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							inspectionProbeResult = db.getDetailIPResult(rowID, false);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OLTS85_IP || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP_IP)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							inspectionProbeResult = db.getDetailIPResult(rowID, true);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.CM600)
						{
							CM600TestResult cm600Result = default(CM600TestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							cm600Result = db.getDetailCM600Result(rowID);

							report2.createPDFReport(cm600Result);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.AXT)
						{
							OverallAXTFullTestResult axtResult = default(OverallAXTFullTestResult);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							axtResult = db.getDetailAXTResult(rowID);

							// AXT results again go to the PDFDetailReport, which is saved under
							// the "_old" name.
							report.createAXTTestReport(axtResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OFDR)
						{
							OFDRTestResults ofdrResult = default(OFDRTestResults);

							rowID = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];
							cableName = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Cable_Label)];

							ofdrResult = db.getDetailOFDRResult(rowID);

							report2.createPDFReport(ofdrResult);
						}

						// As in the selected loop, the Linkware test uses the Database_Test_Type
						// column and only the two exact spellings.
						string testStandard = (string)dgv_summary_table.Rows[dgvRow.Index].ItemArray[dgv_summary_table.Columns.IndexOf(GlobalStrings.Database_Test_Type)];
						if ((testStandard != "FLUKE") && (testStandard != "Fluke"))
						{
							// The hierarchy lookup uses rowID, which is still empty if no type
							// branch matched this row.
							hierarchy = db.getHierarchyFromTestResult(rowID);

							// save to save folder
							hierarchy.site = replaceSpecialChar(hierarchy.site);
							if (!Directory.Exists(Path.Combine(fileName, hierarchy.site))) { Directory.CreateDirectory(Path.Combine(fileName, hierarchy.site)); }

							// save to save folder
							report2.savePDFDocument(Path.Combine(Path.Combine(fileName, hierarchy.site), string.Format("{0}.pdf", replaceSpecialChar(cableName))));
							// Same naming scheme as the selected loop: "<site>\<cable>.pdf" and
							// "<site>\<cable>_old.pdf".
							report.savePDF(Path.Combine(Path.Combine(fileName, hierarchy.site), string.Format("{0}_old.pdf", replaceSpecialChar(cableName))), false);
						}
						else
						{
							MessageBox.Show("Please de-select Linkware result(s)before generating PDF report(s)", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)262144);
							// Stops the export of all remaining rows, not just this one.
							break;
						}
					}
				}
			}
			// When user choose to generate single PDF
			else
			{
				// One shared pair of documents collects results across rows. They are saved and
				// recreated at every MaxCountPerPDF boundary, so an output file holds at most that
				// many rows.
				PDFDetailReport report = new PDFDetailReport();
				PDFReport report2 = new PDFReport();
				report.createPDFDocument();
				report2.createPDFDocument();

				// When user choose to export selected lines, as this type of selection is not disconnected
				if (eo.ExportOptionResult == ExportOption.ExportOptions.SELECTED)
				{
					// Read from application settings. It is used as a modulus below, so it must be
					// positive, or the first row throws DivideByZeroException.
					int maxCountPerPDF = global::eXport.Properties.Settings.Default.MaxCountPerPDF;
					// SelectedRows is indexed from its last entry down to its first. The foreach
					// variable itself is never read; the loop only supplies Count iterations.
					int selectedRowsIndex = dataGridViewTestResults.SelectedRows.Count - 1;
					// A one-based count of rows processed so far. It is compared with
					// maxCountPerPDF and with the selection size to decide when a chunk is
					// complete.
					int exceedIndex = 0;
					// Suffix for later chunk files. It starts at 1, so the second saved file is
					// "<name>(1).pdf".
					int fileNameIndex = 1;
					// Stays false until the first chunk has been saved under the plain file name.
					// It decides whether the next chunk goes to fileName or to a numbered name.
					bool pdfExceed = false;

					foreach (DataGridViewRow row in this.dataGridViewTestResults.SelectedRows)
					{

						// Incremented before the work, so while the Nth row is handled,
						// exceedIndex equals N.
						exceedIndex++;

						// For show progress
						this.updateProgressBar(progressBarIndex++, dataGridViewTestResults.SelectedRows.Count);

						// Reads the row at selectedRowsIndex rather than the foreach variable; on
						// the first pass that is SelectedRows[Count - 1].
						if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.COPPER)
						{
							CopperTestResult copperResult = default(CopperTestResult);

							// rowID is scoped to each branch here, because this mode names files
							// from fileName and needs no cable or site.
							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							copperResult = db.getDetailCopperResult(rowID);

							report2.createPDFReport(copperResult);
						}
						else if (
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_MM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_SM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.POWER_METER)
						{
							FiberTier1TestResult fiberResult = default(FiberTier1TestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							fiberResult = db.getDetailFiberResult(rowID);

							report2.createPDFReport(fiberResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP)
						{
							MpolpTestResult mpolpResult = default(MpolpTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							mpolpResult = db.getDetailMPOLPResult(rowID);

							report2.createPDFReport(mpolpResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPO)
						{
							MpoTestResult mpoResult = default(MpoTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							mpoResult = db.getDetailMPOResult(rowID);

							report2.createPDFReport(mpoResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OTDR)
						{
							OTDRData otdrResult = default(OTDRData);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							otdrResult = db.getDetailOTDRResult(rowID);

							report2.createPDFReport(otdrResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.INSPECTION_PROBE)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							inspectionProbeResult = db.getDetailIPResult(rowID, false);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OLTS85_IP || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP_IP)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							inspectionProbeResult = db.getDetailIPResult(rowID, true);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.CM600)
						{
							CM600TestResult cm600Result = default(CM600TestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							cm600Result = db.getDetailCM600Result(rowID);

							report2.createPDFReport(cm600Result);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.AXT)
						{
							OverallAXTFullTestResult axtResult = default(OverallAXTFullTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							axtResult = db.getDetailAXTResult(rowID);

							// Only AXT results go into the PDFDetailReport; every other branch
							// adds to the PDFReport.
							report.createAXTTestReport(axtResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OFDR)
						{
							OFDRTestResults ofdrResult = default(OFDRTestResults);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							ofdrResult = db.getDetailOFDRResult(rowID);

							report2.createPDFReport(ofdrResult);
						}
						// In this loop the Linkware text comes from the Test_Type column, not
						// Database_Test_Type. It is read for every row but tested only on the row
						// that closes a chunk.
						string testStandard = (string)dgv_summary_table.Rows[dataGridViewTestResults.SelectedRows[selectedRowsIndex].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)];
						// Forces a garbage collection every 50 processed rows, at exceedIndex 50,
						// 100, 150 and so on.
						if (exceedIndex % 50 == 0) { GC.Collect(); }
						// A chunk closes at every multiple of maxCountPerPDF and on the last
						// selected row. With a limit of 100 and 250 selected rows, saves happen at
						// rows 100, 200 and 250.
						if (((exceedIndex % maxCountPerPDF) == 0) || exceedIndex == dataGridViewTestResults.SelectedRows.Count)
						{
							// The first chunk saved goes to fileName itself and later ones are
							// numbered. If the Linkware check fails here, pdfExceed stays false,
							// and the next chunk is again offered the plain name.
							if (pdfExceed == false)
							{
								if ((testStandard != "FLUKE") && (testStandard != "Fluke"))
								{
									// save to local folder
									report2.savePDFDocument(fileName);
									// Starting a process with a file path opens the saved PDF
									// through the shell's file association, so each chunk is
									// opened as soon as it is written, before its "_old" file is
									// saved.
									Process.Start(fileName);
									// "_old" is inserted four characters before the end, which
									// relies on fileName ending in ".pdf": "out\report.pdf"
									// becomes "out\report_old.pdf".
									report.savePDF(fileName.Insert((fileName.Length - 4), "_old"), true);
									// Set only after a successful save, so only the first saved
									// chunk uses the plain name.
									pdfExceed = true;
								}
								else
								{
									// Unlike the per-site loops there is no break. The chunk's
									// documents are still recreated below, so its content is
									// dropped and the loop carries on.
									MessageBox.Show("Please de-select Linkware result(s)before generating PDF report(s)", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)262144);
								}
							}
							else
							{
								if ((testStandard != "FLUKE") && (testStandard != "Fluke"))
								{
									// save to local folder
									report2.savePDFDocument(string.Format("{0}({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex));
									// A numbered name keeps the directory and base name and
									// appends "(n).pdf". With fileName "out\report.pdf" and
									// fileNameIndex 1 this gives "out\report(1).pdf", and the
									// detail report below becomes "out\report_old(1).pdf".
									string tempFileName = string.Format("{0}({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex);
									// The path is rebuilt here with the same format as the save
									// above, so the file opened is the one just written.
									Process.Start(tempFileName);

									report.savePDF(string.Format("{0}_old({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex), true);
								}
								else
								{
									// fileNameIndex is still incremented after this message, so
									// the next chunk that is saved skips this number.
									MessageBox.Show("Please de-select Linkware result(s)before generating PDF report(s)", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)262144);
								}

								// add one, for next file name
								fileNameIndex++;
							}

							// Documents are recreated only while rows remain, so the final chunk's
							// documents are left as they were saved.
							if (exceedIndex != dataGridViewTestResults.SelectedRows.Count)
							{
								report2.createPDFDocument();
								report.createPDFDocument();
							}
						}

						// descrease one
						selectedRowsIndex--;
					}
				}
				else if (eo.ExportOptionResult == ExportOption.ExportOptions.ALL)
				{
					// Walks every grid row by position. i doubles as the running row count for
					// chunking, since this branch keeps no separate counter.
					for (int i = 0; i < dataGridViewTestResults.Rows.Count; i++)
					{
						// Progress is reported before the row is handled, out of the full row
						// count.
						this.updateProgressBar(progressBarIndex++, this.dataGridViewTestResults.Rows.Count);

						// Rows[i].Index equals i here, so this reads row i of dgv_summary_table,
						// and the grid order has to match the table order.
						if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.COPPER)
						{
							CopperTestResult copperResult = default(CopperTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							copperResult = db.getDetailCopperResult(rowID);

							report2.createPDFReport(copperResult);
						}
						else if (
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_MM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.FIBER_SM ||
							CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.POWER_METER)
						{
							FiberTier1TestResult fiberResult = default(FiberTier1TestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							fiberResult = db.getDetailFiberResult(rowID);

							report2.createPDFReport(fiberResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPO)
						{
							MpoTestResult mpoResult = default(MpoTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							mpoResult = db.getDetailMPOResult(rowID);

							report2.createPDFReport(mpoResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP)
						{
							MpolpTestResult mpolpResult = default(MpolpTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							mpolpResult = db.getDetailMPOLPResult(rowID);

							report2.createPDFReport(mpolpResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OTDR)
						{
							OTDRData otdrResult = default(OTDRData);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							otdrResult = db.getDetailOTDRResult(rowID);

							report2.createPDFReport(otdrResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.INSPECTION_PROBE)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							inspectionProbeResult = db.getDetailIPResult(rowID, false);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OLTS85_IP || CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.MPOLP_IP)
						{
							InspectionProbeTestResult inspectionProbeResult = default(InspectionProbeTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							inspectionProbeResult = db.getDetailIPResult(rowID, true);

							report2.createPDFReport(inspectionProbeResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.CM600)
						{
							CM600TestResult cm600Result = default(CM600TestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							cm600Result = db.getDetailCM600Result(rowID);

							report2.createPDFReport(cm600Result);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.AXT)
						{
							OverallAXTFullTestResult axtResult = default(OverallAXTFullTestResult);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							axtResult = db.getDetailAXTResult(rowID);

							// AXT results go to the PDFDetailReport, as in the other loops.
							report.createAXTTestReport(axtResult);
						}
						else if (CommonStructure.getTestTypeFromString((string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(testTypeColumn)]) == TestType.OFDR)
						{
							OFDRTestResults ofdrResult = default(OFDRTestResults);

							string rowID = (string)dgv_summary_table.Rows[dataGridViewTestResults.Rows[i].Index].ItemArray[dgv_summary_table.Columns.IndexOf(autotestIdColumn)];

							ofdrResult = db.getDetailOFDRResult(rowID);

							report2.createPDFReport(ofdrResult);
						}

						// Collects when i is 0, 50, 100 and so on, so the first collection comes
						// right after the very first row.
						if (i % 50 == 0) { GC.Collect(); }

						// Re-read from settings for every row. As a divisor it must be positive.
						int maxCountPerPDF = global::eXport.Properties.Settings.Default.MaxCountPerPDF;
						// Index of the last grid row, used to close the final partial chunk.
						int totalRows = dataGridViewTestResults.Rows.Count - 1;
						// Chunk number of the current row: with a limit of 100, rows 0 to 99 give
						// 0 and rows 100 to 199 give 1. Chunk 0 saves to fileName and chunk n to
						// "<name>(n).pdf", matching the selected branch's numbering.
						int fileNameIndex = i / maxCountPerPDF;

						// exceed maximum count per PDF
						// or last row
						if (((i + 1) % maxCountPerPDF == 0) || i == totalRows)
						{
							// This branch has no Linkware check, so every row's result is saved.
							// With a limit of 100 and 250 rows, saves happen at i = 99, 199 and
							// 249, as report.pdf, report(1).pdf and report(2).pdf.
							if (fileNameIndex > 0)
							{
								// save to local folder
								report2.savePDFDocument(string.Format("{0}({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex));
								string tempFileName = string.Format("{0}({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex);
								// Opens the chunk just saved through the shell, before its "_old"
								// file is written.
								Process.Start(tempFileName);

								report.savePDF(string.Format("{0}_old({1}).pdf", Path.Combine(Path.GetDirectoryName(fileName).ToString(), Path.GetFileNameWithoutExtension(fileName)), fileNameIndex), true);
							}
							else
							{
								// save to local folder
								report2.savePDFDocument(fileName);
								Process.Start(fileName);

								// "_old" is inserted before the last four characters, as in the
								// selected branch, so fileName is expected to end in ".pdf".
								report.savePDF(fileName.Insert((fileName.Length - 4), "_old"), true);
							}

							// recrate document, if there are more PDFs to export
							if (i != dataGridViewTestResults.Rows.Count - 1)
							{
								// Skipped after the last row; otherwise the next row starts a
								// fresh pair of documents for the next chunk.
								report2.createPDFDocument();
								report.createPDFDocument();
							}
						}
					}
				}
			}
		}
	}
}
