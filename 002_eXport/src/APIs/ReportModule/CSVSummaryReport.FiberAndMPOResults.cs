/*
 * Turns fiber and MPO test results into tab-separated summary rows and appends each row, ending in
 * a line break, to the report's shared StringBuilder sb, so rows come out in the order the append
 * calls are made. The public entry points appendFiberResult, appendMPOResult and appendMPOLPResult
 * choose a layout from the export option in format (and, for fiber, from
 * Settings.Default.csvLayout) and hand the result to a layout method. Each layout method builds
 * the row one cell at a time, adding a tab after every cell. Layout A rows are padded with blank
 * cells so that each value falls under its column in a wide shared header, while layout B rows are
 * short and hold only the key values. Raw readings stored as whole hundredths are divided by 100
 * before they are written, and fiber length and delay are divided by 10; the MPO methods also
 * share the scratch arrays _marginMPO, _powerMPO and _lossMPO and the index fibervalMPO.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using eXport;
using eXport.Properties;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using static eXport.GUIs.Main.ExportOptionSumCsv;

namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport
    {
        /// <summary>
        /// Entry point for one fiber result per call, with the layout chosen from the saved
        /// csvLayout setting and the current export option held in format. Each call adds exactly
        /// one row to sb.
        /// </summary>
        public void appendFiberResult(FiberTier1TestResult fiber_test_result)
        {
            // csvLayout 1 selects layout B for the two fiber export options, whose header is
            // layout B's fiber header. Any other value or option gets layout A, under the
            // detailed header that the other options write.
            if (Settings.Default.csvLayout == 0)
            {
                appendFiberResultLayoutA(fiber_test_result);
            }
            else if (Settings.Default.csvLayout == 1 && (format == ExportOptions.ALLFIBER || format == ExportOptions.SELECTEDFIBER))
            {
                appendFiberResultLayoutB(fiber_test_result);
            }
            else
            {
                appendFiberResultLayoutA(fiber_test_result); //use LayoutA as default
            }
        }

        /// <summary>
        /// Writes the wide layout A fiber row. Identity fields come first, then site fields, then
        /// blank padding past the copper columns, and finally the per-fiber, per-wavelength,
        /// per-direction loss figures.
        /// </summary>
        public void appendFiberResultLayoutA(FiberTier1TestResult fiber_test_result)
        {
            // Every cell, including the last, is followed by this tab, so a finished row ends with
            // a tab just before the line break.
            string cellData = "\t";
            string rowData = fiber_test_result.autotest_info_common.cablelabel + cellData;
            rowData += fiber_test_result.autotest_info_common.testerType + cellData;
            rowData += fiber_test_result.autotest_info_common.localsn + cellData;
            rowData += fiber_test_result.autotest_info_common.remotesn + cellData;
            rowData += fiber_test_result.autotest_info_common.localprobename + cellData;
            rowData += fiber_test_result.autotest_info_common.remoteprobename + cellData;
            rowData += fiber_test_result.autotest_info_common.localprobesn + cellData;
            rowData += fiber_test_result.autotest_info_common.remoteprobesn + cellData;
            rowData += fiber_test_result.autotest_info_common.localsoftver + cellData;
            rowData += fiber_test_result.autotest_info_common.limitstandard + cellData;
            rowData += fiber_test_result.autotest_info_common.limitname + cellData;
            rowData += fiber_test_result.autotest_info_common.cableType + cellData;

            rowData += fiber_test_result.overallResult.ToString() + cellData;

            // ParseExact requires the stored timestamp to match the 12-hour pattern with an AM/PM
            // designator in Database_1_0.cultureInfo exactly; any other shape throws
            // FormatException and no row is added. The same string is parsed again on the next
            // line to write the time as its own cell.
            rowData += DateTime.ParseExact(fiber_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("dd/MM/yyyy", Database_1_0.cultureInfo) + cellData;
            rowData += DateTime.ParseExact(fiber_test_result.autotest_info_common.testtimestamp, "dd/MM/yyyy hh:mm:ss tt", Database_1_0.cultureInfo).ToString("hh:mm:ss tt", Database_1_0.cultureInfo) + cellData;
            rowData += "Fiber" + cellData;

            rowData += fiber_test_result.autotest_info_common.localCalibDueDate + cellData;
            // The stored length is divided by 10 before it is written; for example, a stored 1000
            // is written as 100.
            rowData += Convert.ToString(fiber_test_result.fiberLength / 10) + cellData;
            // The 3.33 factor turns the value into a double, so a stored length of 1000 is written
            // as 333.
            rowData += Convert.ToString((fiber_test_result.fiberLength * 3.33) / 10) + cellData;/* Fiber_Loss_Factor*/
            rowData += Convert.ToString(fiber_test_result.resultPassFail_fiberLength) + cellData;
            // Propagation delay uses the same divide-by-10 scaling as the length.
            rowData += Convert.ToString(fiber_test_result.propDelay / 10) + cellData;
            // This cell is left empty, and only its tab is written.
            rowData += cellData; //Temperature

            rowData += fiber_test_result.autotest_info_common.sitename + cellData;
            rowData += fiber_test_result.autotest_info_common.sitename + cellData;
            rowData += fiber_test_result.autotest_info_common.building + cellData;
            rowData += fiber_test_result.autotest_info_common.floor + cellData;
            // From here through "Links", the cells hold fixed literal text rather than values
            // taken from the result.
            rowData += "Closet" + cellData;/* Endpointclass*/
            rowData += fiber_test_result.autotest_info_common.rack + cellData;
            rowData += "Patch" + cellData; /* Endpoint_Class_Closet*/
            rowData += "Record Type" + cellData;
            rowData += "Outlet Location" + cellData;
            rowData += "Outlet Type" + cellData;
            rowData += "Outlet ID" + cellData;
            rowData += "Faceplate" + cellData;
            rowData += "Links" + cellData;
            rowData += fiber_test_result.autotest_info_common.pathway + cellData;

            rowData += "User" + cellData;/* User_def*/
            rowData += "Serv" + cellData;/* Service_def*/
            rowData += fiber_test_result.autotest_info_common.operator_name + cellData;
            rowData += Convert.ToString(fiber_test_result.fRefractiveIndex) + cellData;

            // These 294 empty cells stand under the copper columns from "Wire Map1" to
            // "PSACR-F Remote 78 Frequency", so that the connectors fall under "No. of
            // Connections".
            for (int i = 0; i < 294; i++)
                rowData += cellData;

            // Because of the padding above, these two values are the first cells after the copper
            // block.
            rowData += fiber_test_result.autotest_info_fiber.connectors + cellData;
            rowData += fiber_test_result.autotest_info_fiber.splice + cellData;

            // Picks the worst of eight margins, covering two fibers, two wavelengths and both
            // directions, so a single number sums up the whole link.
            short _marginMPO = FiberPostProcessing.getWorstMargin(
                    fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin,
                    fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin,
                    fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin,
                    fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin,
                    fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin,
                    fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin,
                    fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin,
                    fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin);

            // The cast to double keeps the fraction that integer division by 100 would drop. For
            // example, a worst margin of -125 is written as -1.25 rather than -1.
            rowData += (Convert.ToDouble(_marginMPO) / 100).ToString() + cellData;

            // Both direction totals are reduced to strings and compared with the literal "PASS"
            // below, so the exact text produced by ToString decides the outcome.
            string testResult_LocalToRemote = FiberPostProcessing.getTotalFiberResult(
                    fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType,
                    fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType,
                    fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType,
                    fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType).ToString();
            string testResult_RemoteToLocal = FiberPostProcessing.getTotalFiberResult(
                    fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType,
                    fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType,
                    fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType,
                    fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType).ToString();

            // PASS is written only when both directions are PASS. Any other text in either
            // direction, including a differently cased value, writes FAIL.
            if(testResult_LocalToRemote == "PASS" && testResult_RemoteToLocal == "PASS")
                rowData += "PASS" + cellData;
            else
                rowData += "FAIL" + cellData;

            // Next come eight groups of four cells: margin, measured loss, margin plus loss, and
            // the calibration reference. The groups run fiber1 W1 L→R, fiber1 W1 R→L, fiber2 W1
            // L→R, fiber2 W1 R→L, and then the same order for wavelength 2.
            rowData += fiber_test_result.autotest_info_fiber.wavelength1 + cellData;
            rowData += fiber_test_result.autotest_info_fiber.wavelength2 + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin) / 100)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) / 100)) + cellData;
            // For example, a margin of 250 and a resultData of 180 are written as 2.5, 1.8 and
            // 4.3.
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData)) / 100)) + cellData;
            // The calibration reference is kept per wavelength and direction only, so the fiber2
            // groups below repeat the same value that fiber1 uses.
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote) * 0.01).ToString() + cellData;

            // Multiplying by 0.01 here gives the same hundredths scaling as the divisions by 100
            // used in the neighbouring groups.
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin) * 0.01)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData) * 0.01)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin)) * 0.01)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal) * 0.01).ToString() + cellData;

            // Fiber2 uses the same four-cell pattern as fiber1 for wavelength 1 local-to-remote.
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin) * 0.01)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData) * 0.01)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin)) * 0.01)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote) * 0.01).ToString() + cellData;

            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin) / 100)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) / 100)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData)) / 100)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal) * 0.01).ToString() + cellData;
            
            // Wavelength 2 repeats the four groups in the same fiber and direction order as
            // wavelength 1.
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin) / 100)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) / 100)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData)) / 100)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote) * 0.01).ToString() + cellData;

            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin) * 0.01)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData) * 0.01)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin)) * 0.01)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal) * 0.01).ToString() + cellData;

            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin) * 0.01)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData) * 0.01)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin)) * 0.01)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote) * 0.01).ToString() + cellData;

            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin) / 100)) + cellData;
            rowData += Convert.ToString((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) / 100)) + cellData;
            rowData += Convert.ToString(((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData)) / 100)) + cellData;
            rowData += (Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal) * 0.01).ToString() + cellData;

            // Nine more empty cells close the row, after the last loss group.
            for (int i = 0; i < 9; i++)
                rowData += cellData;

            // The row is added to the shared builder with a line break, after all earlier rows.
            this.sb.AppendLine(rowData);
        }

        /// <summary>
        /// Writes the compact layout B fiber row. Seven identity cells are followed by four groups
        /// of loss, loss plus margin, calibration reference and calibration minus loss. No
        /// timestamp is parsed here, so a malformed timestamp cannot make this layout throw.
        /// </summary>
        public void appendFiberResultLayoutB(FiberTier1TestResult fiber_test_result)
        {
            string cellData = "\t";
            string rowData = fiber_test_result.autotest_info_common.cablelabel + cellData;
            rowData += fiber_test_result.autotest_info_common.localsn + cellData;
            rowData += fiber_test_result.autotest_info_common.remotesn + cellData;
            rowData += fiber_test_result.autotest_info_common.limitstandard + cellData;
            rowData += fiber_test_result.overallResult.ToString() + cellData;
            // Length uses the same divide-by-10 scaling as layout A.
            rowData += (fiber_test_result.fiberLength / 10).ToString() + cellData;
            rowData += fiber_test_result.autotest_info_common.operator_name + cellData;

            // For each wavelength, only fiber1 local-to-remote and fiber2 remote-to-local are
            // written. The other two direction pairs that layout A shows are left out.
            rowData += (Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin)) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote)) * 0.01).ToString() + cellData;
            // The last cell is the calibration reference minus the loss. For example, a reference
            // of -2000 and a resultData of 180 give -20 and 1.8, so the cell is -21.8.
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote) * 0.01) - (Convert.ToDouble(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) / 100)).ToString() + cellData;

            // This group uses fiber2 in the remote-to-local direction, but the calibration value
            // for that wavelength and direction comes from caliData.
            rowData += (Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin)) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal)) * 0.01).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal) * 0.01) - (Convert.ToDouble(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) / 100)).ToString() + cellData;

            // Wavelength 2 follows the same fiber and direction choice as wavelength 1.
            rowData += (Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) + Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin)) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote)) * 0.01).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote) * 0.01) - (Convert.ToDouble(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) / 100)).ToString() + cellData;

            rowData += (Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) + Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin)) / 100).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal)) * 0.01).ToString() + cellData;
            rowData += ((Convert.ToDouble(fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal) * 0.01) - (Convert.ToDouble(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) / 100)).ToString() + cellData;

            this.sb.AppendLine(rowData);
        }

        /// <summary>
        /// Passes the result straight to appendMPOResultforLayout and adds nothing of its own.
        /// </summary>
        public void appendMPOResult_old(MpoTestResult mpo_test_result)
        {
            appendMPOResultforLayout(mpo_test_result);
        }
        //Added as per Cablescanner format:
        public void appendMPOResultforLayout(MpoTestResult mpo_test_result)
        {
            // Writes the same cells in the same order as appendMPOResultLayoutB.
            string cellData = "\t";
            string rowData = mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel + cellData;
            // The timestamp is written exactly as stored, without the date and time split used
            // elsewhere.
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.testtimestamp + cellData;
            rowData += mpo_test_result.overallResult + cellData;/* Test_Result*/
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.limitname + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.operator_name + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.sitename + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localtester + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localsn + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.remotesn + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localsoftver + cellData;
            rowData += Settings.Default.eXportVer + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localCalibDueDate + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate + cellData;
            rowData += mpo_test_result.ReferenceMethod + cellData;
            rowData += mpo_test_result.ConnectionMethod + cellData;
            // Blank cells here hold a single space before their tab, unlike the fiber rows, whose
            // blank cells are empty.
            rowData += " " + cellData;
            rowData += mpo_test_result.setRefTime + cellData;
            rowData += " " + cellData;
            rowData += " " + cellData; //Temperature
            rowData += " " + cellData;

            // The wavelength is always written as the fixed text 850nm, whatever the result holds.
            rowData += "850nm" + cellData; //Wavelength

            // Each raw value is scaled into the shared arrays by dividing by 100.0f; a loss of 235
            // becomes 2.35. The shared arrays must be at least as long as the source arrays, or
            // the assignment throws IndexOutOfRangeException, and any entries past the source
            // length are not written here.
            for (int i = 0; i < mpo_test_result.margin.Length; i++)
            {
                _marginMPO[i] = (mpo_test_result.margin[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.power.Length; i++)
            {
                _powerMPO[i] = (mpo_test_result.power[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                _lossMPO[i] = (mpo_test_result.loss[i]) / 100.0f;
            }

            // The worst-loss index is chosen from the channels under test and the connection map,
            // and it is 0-based.
            fibervalMPO = MPOPostProcessing.getWorstLossIndex(mpo_test_result.loss, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);
            // Adding 1 turns the 0-based index into a fiber number, so index 0 is written as fiber
            // 1.
            rowData += (fibervalMPO + 1) + cellData;
            // Power and loss must be read before the next line reuses fibervalMPO.
            rowData += _powerMPO[fibervalMPO] + cellData;
            rowData += _lossMPO[fibervalMPO] + cellData;
            // fibervalMPO is overwritten with the worst-margin index, so the margin cell can come
            // from a different fiber than the loss cells just written.
            fibervalMPO = MPOPostProcessing.getWorstMarginIndex(mpo_test_result.margin, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);
            rowData += _marginMPO[fibervalMPO] + cellData;
            this.sb.AppendLine(rowData);
        }

        /// <summary>
        /// The MPO export options select layout B; every other option writes layout A. This choice
        /// does not look at the csvLayout setting that the fiber dispatch uses.
        /// </summary>
        public void appendMPOResult(MpoTestResult mpo_test_result)
        {
            if (this.format == eXport.GUIs.Main.ExportOptionSumCsv.ExportOptions.ALLMPO || this.format == eXport.GUIs.Main.ExportOptionSumCsv.ExportOptions.SELECTEDMPO)
            {
                appendMPOResultLayoutB(mpo_test_result);
            }
            else
            {
                appendMPOResultLayoutA(mpo_test_result);
            }
        }

        /// <summary>
        /// Writes the wide layout A MPO row. Identity cells come first, then the split date and
        /// time, then space-filled padding, then reference details, and finally the worst fiber,
        /// power, loss and margin.
        /// </summary>
        public void appendMPOResultLayoutA(MpoTestResult mpo_test_result)
        {
            string cellData = "\t";
            // The timestamp is split on single spaces. A value shaped like "date time AM/PM"
            // yields three parts.
            string[] testDateTemp = mpo_test_result.MpoTestInfo.commonMPOInfo.testtimestamp.Split(' ');

            string rowData = mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localtester + cellData;
            rowData += " " + cellData;/* sTestertypename*/
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.remotesn + cellData;
            rowData += " " + cellData;/* Latest_CSR_Date unavailable*/
            rowData += " " + cellData; /* LSP*/
            rowData += " " + cellData; /* Fiber_Options*/
            rowData += " " + cellData; /* UTEP_SN_NUM*/
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localsoftver + cellData;
            rowData += " " + cellData; /* Loopback_SN*/
            rowData += Settings.Default.eXportVer + cellData;
            rowData += " " + cellData; /* Date_Verified*/
            rowData += mpo_test_result.overallResult + cellData;/* Test_Result*/
            // With at least three parts, the first becomes the date cell and the next two, joined
            // by a space, become the time cell. Any other shape writes two blank cells so that the
            // later columns stay in place.
            if (testDateTemp.Length > 2)
            {
                rowData += testDateTemp[0].ToString() + cellData; 
                rowData += testDateTemp[1].ToString() + " "+ testDateTemp[2].ToString() + cellData; 
            }
            else
            {
                rowData += " " + cellData;/* date*/
                rowData += " " + cellData; /* time*/
            }
            // ReferenceMethod lands in the column right after these 365 space-filled cells, so
            // changing the count moves every later MPO value to a different header column.
            for (int i = 0; i < 365; i++)
                rowData += " " + cellData;
            rowData += mpo_test_result.ReferenceMethod + cellData;
            rowData += mpo_test_result.ConnectionMethod + cellData;

            rowData += " " + cellData; /* Calibration_Date */
            rowData += mpo_test_result.setRefTime + cellData;
            rowData += " " + cellData; /* Serial_Number */
            rowData += " " + cellData; /* Environment_Temp */
            rowData += " " + cellData;
            // The fixed text 850nm goes under Filter_In_Path, as in the other MPO layouts.
            rowData += "850nm" + cellData; /*Filter_In_Path */
            // The same divide-by-100 scaling into the shared arrays is used as in the other MPO
            // layouts, with the same length requirement.
            for (int i = 0; i < mpo_test_result.margin.Length; i++)
            {
                _marginMPO[i] = (mpo_test_result.margin[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.power.Length; i++)
            {
                _powerMPO[i] = (mpo_test_result.power[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                _lossMPO[i] = (mpo_test_result.loss[i]) / 100.0f;
            }

            // The worst-loss fiber is written as a 1-based number, followed by its power and loss,
            // before fibervalMPO is reused for the margin.
            fibervalMPO = MPOPostProcessing.getWorstLossIndex(mpo_test_result.loss, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);
            rowData += (fibervalMPO + 1) + cellData;/* worst_loss_fiber*/
            rowData += _powerMPO[fibervalMPO] + cellData;/* Power_RX_if_Loss*/
            rowData += _lossMPO[fibervalMPO] + cellData;/* Worst_Loss_Value*/
            // This reassignment means that the margin may belong to a different fiber than the
            // loss reported above.
            fibervalMPO = MPOPostProcessing.getWorstMarginIndex(mpo_test_result.margin, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);

            rowData += _marginMPO[fibervalMPO] + cellData;/* Worst_Margin*/
            this.sb.AppendLine(rowData);
        }

        /// <summary>
        /// Writes the compact layout B MPO row. Its cells match those written by
        /// appendMPOResultforLayout.
        /// </summary>
        public void appendMPOResultLayoutB(MpoTestResult mpo_test_result)
        {
            string cellData = "\t";
            string rowData = mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.testtimestamp + cellData;
            rowData += mpo_test_result.overallResult + cellData;/* Test_Result*/
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.limitname + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.operator_name + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.sitename + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localtester + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localsn + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.remotesn + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localsoftver + cellData;
            rowData += Settings.Default.eXportVer + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.localCalibDueDate + cellData;
            rowData += mpo_test_result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate + cellData;
            rowData += mpo_test_result.ReferenceMethod + cellData;
            rowData += mpo_test_result.ConnectionMethod + cellData;
            rowData += " " + cellData;
            rowData += mpo_test_result.setRefTime + cellData;
            rowData += " " + cellData;
            rowData += " " + cellData; //Temperature
            rowData += " " + cellData;

            rowData += "850nm" + cellData; //Wavelength

            for (int i = 0; i < mpo_test_result.margin.Length; i++)
            {
                _marginMPO[i] = (mpo_test_result.margin[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.power.Length; i++)
            {
                _powerMPO[i] = (mpo_test_result.power[i]) / 100.0f;
            }
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                _lossMPO[i] = (mpo_test_result.loss[i]) / 100.0f;
            }

            // The same loss-then-margin order applies here: power and loss are read before
            // fibervalMPO is replaced by the worst-margin index.
            fibervalMPO = MPOPostProcessing.getWorstLossIndex(mpo_test_result.loss, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);
            rowData += (fibervalMPO + 1) + cellData;
            rowData += _powerMPO[fibervalMPO] + cellData;
            rowData += _lossMPO[fibervalMPO] + cellData;
            fibervalMPO = MPOPostProcessing.getWorstMarginIndex(mpo_test_result.margin, mpo_test_result.MpoTestInfo.ChannelsUnderTest, mpo_test_result.ConnectionMap);
            rowData += _marginMPO[fibervalMPO] + cellData;
            this.sb.AppendLine(rowData);
        }
        /// <summary>
        /// The MPOLP export options select layout B; every other option writes layout A, as in the
        /// MPO dispatch.
        /// </summary>
        public void appendMPOLPResult(MpolpTestResult mpolp_test_result)
        {
            if (this.format == eXport.GUIs.Main.ExportOptionSumCsv.ExportOptions.ALLMPOLP || this.format == eXport.GUIs.Main.ExportOptionSumCsv.ExportOptions.SELECTEDMPOLP)
            {
                appendMPOLPResultLayoutB(mpolp_test_result);
            }
                else
            {
                appendMPOLPResultLayoutA(mpolp_test_result);
            }
        }
    }
}
