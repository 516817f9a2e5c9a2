/*
 * Builds the copper result's impedance graph and its plots overview page. loadImpedanceTabPage
 * turns the return-loss curves and their phase data into input-impedance curves, one per wire pair
 * at the local and remote ends, and lays out the ZedGraph pane either docked in its tab or at a
 * fixed snapshot size. loadPlotsOverviewTabPage reads the bit flags in copper_parameters to decide
 * which graph tabs to load in snapshot mode. It copies each of those graphs to the clipboard and
 * places the image in a picture box. It then fills the local and remote probe grids and the
 * per-pair length, delay and resistance grids, in meters or converted to feet. Both methods share
 * the copper_test_result data and the point-list and control fields of the partial class.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Data.Common;
using System.Globalization;
using System.Windows.Forms;

using System.Drawing.Printing;
using System.Xml.XPath;
using System.Net.Mail;

using nsDatabase = eXport.APIs.DatabaseModule;
using nsResources = eXport.Properties.Resources;

using eXport.Properties;
using eXport.Localization;

using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using eXport.GUIs.DataPresentation;
using ZedGraph;
using ICSharpCode.SharpZipLib.Zip;


#endregion

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation
    {
        #region Impedance Logic

        /// <summary>
        /// Rebuilds every impedance point list from scratch and redraws the impedance pane.
        /// showAsOverview picks the snapshot layout (fixed size, title shown) or the tab layout
        /// (fill docked, title hidden). It needs copper_test_result to hold sweep frequencies, RL
        /// phase data for four pair slots, and the pair list string.
        /// </summary>
        private void loadImpedanceTabPage(bool showAsOverview)
        {
            // Fresh lists are assigned on each call, so points from an earlier load never carry
            // over into the new curves.
            Impedance_limit = new PointPairList();
            
            // One list per pair per end. A pair missing from cableNoOfPairs keeps an empty list,
            // and its curve is still added below with no points.
            Impedance_local_pair12 = new PointPairList();
            Impedance_local_pair36 = new PointPairList();
            Impedance_local_pair45 = new PointPairList();
            Impedance_local_pair78 = new PointPairList();

            Impedance_remote_pair12 = new PointPairList();
            Impedance_remote_pair36 = new PointPairList();
            Impedance_remote_pair45 = new PointPairList();
            Impedance_remote_pair78 = new PointPairList();
            // The loop below reads RL_local_pair and RL_remote_pair entries by index up to the
            // displayed point count, so those lists must already hold a point for each displayed
            // frequency when it runs. This call comes first for that reason. Passing false loads
            // the RL tab in its normal, non-snapshot form.
            loadRLTabPage(false);
            // The return value of this call is not used here. It is only given the cable's pair
            // list string.
            CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);

            // Walks only the displayed sweep points, i_total_freq_pts_display, not the full sweep
            // array. Each pass adds at most one point to each of the eight impedance lists, all at
            // the same X.
            for (int i = 0; i < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; i++)
            {
                // cableNoOfPairs is tested as a substring, so "P12" anywhere in the string turns
                // this pair on. Pair order maps to phase slots: P12 is pair_wise[0], P36 is [1],
                // P45 is [2], P78 is [3].
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    // X is the sweep frequency times 0.001 to match the MHz axis, so a stored
                    // 100000 plots at 100. Y is the input impedance from the RL point's Y and the
                    // phase sample at the same index. The third argument is a tag built from the
                    // curve label and the same X and Y, so the impedance is computed twice per
                    // point.
                    Impedance_local_pair12.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair12[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_LOCAL_PAIR_12, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair12[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points[i])));
                   
                }
                // Same step for pair 3-6, using phase slot 1.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    Impedance_local_pair36.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair36[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_LOCAL_PAIR_36, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair36[i].Y,copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points[i])));    

                }
                // Same step for pair 4-5, using phase slot 2.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    Impedance_local_pair45.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair45[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_LOCAL_PAIR_45, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair45[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points[i])));    
                }
                // Same step for pair 7-8, using phase slot 3.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    Impedance_local_pair78.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair78[i].Y,copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_LOCAL_PAIR_78, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_local_pair78[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points[i])));    
                }





                // Remote curves take their magnitude from the remote RL lists. The phase argument
                // reads the same local_meas_data pair_wise slot as the matching local curve above.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    // Uses the same X scaling and the same tag pattern as the local pair 1-2 step,
                    // with the remote label.
                    Impedance_remote_pair12.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair12[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_REMOTE_PAIR_12, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair12[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[0].f_pair_data_points[i])));
                }
                // Remote pair 3-6 also uses phase slot 1.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    Impedance_remote_pair36.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair36[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_REMOTE_PAIR_36, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair36[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[1].f_pair_data_points[i])));

                }
                // Remote pair 4-5 also uses phase slot 2.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    Impedance_remote_pair45.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair45[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_REMOTE_PAIR_45, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair45[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[2].f_pair_data_points[i])));
                }
                // Remote pair 7-8 also uses phase slot 3.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    Impedance_remote_pair78.Add((double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair78[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points[i]),
                        generateCurveLineTagOhms(L_REMOTE_PAIR_78, (double)(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i] * 0.001), CopperPostProcessing.calculateRLZin(RL_remote_pair78[i].Y, copper_test_result.copper_measurement_data.local_meas_data.RLphase.pair_wise[3].f_pair_data_points[i])));   
                }
            }
            // Clearing both lists before adding curves keeps repeated loads from stacking
            // duplicate curves and old markers on the pane.
            zedGraphControlImpedance.GraphPane.GraphObjList.Clear();
            zedGraphControlImpedance.GraphPane.CurveList.Clear();
            // The asterisk is appended to the localized impedance title text in both layouts. Only
            // its visibility changes with showAsOverview.
            zedGraphControlImpedance.GraphPane.Title.Text = string.Format("{0}*", GlobalStrings.TestResult_Impedance);
            // In snapshot mode the control is undocked and sized to snapshot_size, so a clipboard
            // copy of it has a fixed size whatever the tab's size is.
            if (showAsOverview)
            {
                zedGraphControlImpedance.Dock = DockStyle.None;
                zedGraphControlImpedance.Size = snapshot_size;
                zedGraphControlImpedance.GraphPane.Title.IsVisible = true;
            }
            else
            {
                // Tab mode fills the tab page. The title is hidden, presumably because the tab
                // header already names the graph.
                zedGraphControlImpedance.Dock = DockStyle.Fill;
                zedGraphControlImpedance.GraphPane.Title.IsVisible = false;
            }
            // The X axis says MHz, which is the unit produced by the 0.001 scaling in the loop.
            zedGraphControlImpedance.GraphPane.XAxis.Title.Text = string.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
            zedGraphControlImpedance.GraphPane.YAxis.Title.Text = string.Format("{0} Zin (Ohms)", GlobalStrings.TestResult_Impedance);
            // All eight curves are always added in this fixed order and color, even empty ones, so
            // later code that toggles pairs can rely on the curves being present.
            zedGraphControlImpedance.GraphPane.AddCurve(LOCAL_PAIR_12, Impedance_local_pair12, Color.Orange, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(LOCAL_PAIR_36, Impedance_local_pair36, Color.Coral, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(LOCAL_PAIR_45, Impedance_local_pair45, Color.Blue, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(LOCAL_PAIR_78, Impedance_local_pair78, Color.Brown, SymbolType.Circle);

            // The remote curves follow the four local curves in CurveList, in the same pair order.
            zedGraphControlImpedance.GraphPane.AddCurve(REMOTE_PAIR_12, Impedance_remote_pair12, Color.OliveDrab, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(REMOTE_PAIR_36, Impedance_remote_pair36, Color.Fuchsia, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(REMOTE_PAIR_45, Impedance_remote_pair45, Color.ForestGreen, SymbolType.Circle);
            zedGraphControlImpedance.GraphPane.AddCurve(REMOTE_PAIR_78, Impedance_remote_pair78, Color.DarkGray, SymbolType.Circle);

            // Runs after all eight curves exist, so the pair check state can be applied to them.
            refreshImpedancePairsWithCheckState();
            // Shared pane settings are applied after the curves are added.
            setGraphPaneSettings(zedGraphControlImpedance);
            
            // Impedance_limit was reset to an empty list at the top of this method. The limit
            // marker is drawn on the pane after the curves.
            drawLimitMarker(zedGraphControlImpedance.GraphPane);
            // This method clears the impedance grid but adds no rows to it.
            dataGridViewImpedance.Rows.Clear();
            
        }

        #endregion

      


        

        /// <summary>
        /// Fills the overview page. For each measurement whose bit is set in copper_parameters, it
        /// loads that graph in snapshot mode, copies its image to the clipboard and, for most
        /// graphs, shows the clipboard image in a picture box. Graphs whose bit is clear get their
        /// picture box set to null. It then fills the probe grids and the length, delay and
        /// resistance grids.
        /// </summary>
        private void loadPlotsOverviewTabPage()
        {
            // copper_parameters is a bit set of the tests that were run. A masked result above
            // zero means the bit is set.
            bool DCRUW = (copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bPairResistUnbal)) > 0;
            // A second flag for the pair-to-pair resistance unbalance test.
            bool DCRUCSVW = (copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bP2PResistUnbal)) > 0;
            // The DC resistance unbalance panel is shown only when both unbalance bits are set. If
            // either bit is clear, the panel is hidden and its loaders are skipped.
            if (DCRUW && DCRUCSVW!=false)
            {
                // Both unbalance loaders run before the panel is made visible.
                loadDCRUIPforPlotOverView();
                loadDCRUP2PTablePlotOverView();
                this.DCRUtableLayoutPanel.Visible = true;
            }
            else
            {
                // Hiding the panel keeps data from an earlier result from staying visible when the
                // current one lacks either unbalance test.
                this.DCRUtableLayoutPanel.Visible = false;
            }
            // This pattern repeats for each graph. Loading with true switches the control to
            // snapshot_size. Copy(false) puts the graph image on the clipboard without a message.
            // The picture box takes the image only if the clipboard then holds one.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bIL)) > 0)
            {
                // Loading with true undocks the control and sizes it to snapshot_size before the
                // copy below.
                loadILTabPage(true);
                // The false argument copies the image without showing a message to the user.
                zedGraphControlInsertionLoss.Copy(false);
                // If the clipboard holds no image after the copy, the picture box keeps whatever
                // image it had before.
                if (Clipboard.ContainsImage())
                {
                    pictureBoxInsertionLoss.Image = Clipboard.GetImage();
                }
            }
            else
            {
                // A cleared picture box keeps a stale insertion loss image from showing when this
                // result has no insertion loss test.
                pictureBoxInsertionLoss.Image = null;
            }
            // The RL snapshot is captured here, before the impedance step near the end of this
            // method reloads the RL tab with false.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bRL)) > 0)
            {
                loadRLTabPage(true);
                zedGraphControlReturnLoss.Copy(false);
                if (Clipboard.ContainsImage())
                {
                    pictureBoxReturnLoss.Image = Clipboard.GetImage();
                }
            }
            else
            {
                pictureBoxReturnLoss.Image = null;
            }
            // NEXT follows the same load, copy and picture-box pattern.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bNEXT)) > 0)
            {
                loadNEXTTabPage(true);
                zedGraphControlNEXT.Copy(false);
                if (Clipboard.ContainsImage())
                {
                    pictureBoxNEXT.Image = Clipboard.GetImage();
                }
            }
            else
            {
                pictureBoxNEXT.Image = null;
            }
            // For PSNEXT the graph is loaded and copied, but no picture box is set from the
            // clipboard in this method.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bPSNEXT)) > 0)
            {
                loadPSNEXTTabPage(true);
                zedGraphControlPSNEXT.Copy(false);
            }
            // ACRF follows the same load, copy and picture-box pattern, with a null image when its
            // bit is clear.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bACRF)) > 0)
            {
                loadACRFTabPage(true);
                zedGraphControlACRF.Copy(false);
                if (Clipboard.ContainsImage())
                {
                    pictureBoxACRF.Image = Clipboard.GetImage();
                }
            }
            else
            {
                pictureBoxACRF.Image = null;
            }
            // PSACRF is loaded and copied only. No picture box is set here.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bPSACRF)) > 0)
            {
                loadPSACRFTabPage(true);
                zedGraphControlPSACRF.Copy(false);
            }
            // ACRN follows the same load, copy and picture-box pattern.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bACRN)) > 0)
            {
                loadACRNTabPage(true);
                zedGraphControlACRN.Copy(false);
                if (Clipboard.ContainsImage())
                {
                    pictureBoxACRN.Image = Clipboard.GetImage();
                }
            }
            else
            {
                pictureBoxACRN.Image = null;
            }
            // PSACRN is loaded and copied only, in the same way as PSNEXT and PSACRF.
            if ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bPSACRN)) > 0)
            {
                loadPSACRNTabPage(true);
                zedGraphControlPSACRN.Copy(false);
            }
            // Impedance needs both the RL bit and the RL locator bit, since its curves are derived
            // from RL data.
            if ((((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bRL)) > 0) && ((copper_test_result.copper_summary.copper_parameters &
                (Structure.CopperStructure.CopperTestParameter.bRLLocator)) > 0)))
            {
                // This call reloads the RL tab with false, and that happens after the RL snapshot
                // above has already been copied.
                loadImpedanceTabPage(true);
                zedGraphControlImpedance.Copy(false);
            }
            // The grid is cleared first so that a reload shows only the current result's rows.
            dataGridViewLocalTestProbeOverview.Rows.Clear();
            // Each row is a localized label and its value, read from autotest_info_common.
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Local_SN, copper_test_result.autotest_info_common.localsn });
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.DevInfo_Software_Ver, copper_test_result.autotest_info_common.localsoftver });
            // Calibration due dates are kept as stored text unless they match one of the known
            // input formats.
            DateTime localDateParsed, remoteDateParsed;
            string localDateExtractedFromReport = copper_test_result.autotest_info_common.localCalibDueDate;
            string remoteDateExtractedFromReport = copper_test_result.autotest_info_common.remoteCalibDueDate;
            // These four formats are tried in order against the stored text, using the invariant
            // culture, so month names must be in their invariant-culture (English) form to match.
            string[] inputFormats = new string[] { Database_1_0.ts_d_M_yyyy, Database_1_0.ts_MMM_d_yyyy, Database_1_0.ts_MMM_dd_yyyy, Database_1_0.ts_yyyy_MMM_dd };
            // TryParseExact does not throw on a bad date. It returns false, and the raw report
            // string is shown unchanged.
            bool isLocalDateParsed = DateTime.TryParseExact(copper_test_result.autotest_info_common.localCalibDueDate,inputFormats,CultureInfo.InvariantCulture, DateTimeStyles.None, out localDateParsed);
            if (isLocalDateParsed)
            {
                // A parsed date is rewritten in the user's dateFormat setting with the database
                // culture.
                localDateExtractedFromReport = localDateParsed.ToString(Settings.Default.dateFormat,Database_1_0.cultureInfo);
            }
            // The remote date follows the same parse and reformat rule as the local date.
            bool isRemoteDateParsed = DateTime.TryParseExact(copper_test_result.autotest_info_common.remoteCalibDueDate,inputFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out remoteDateParsed);
            if (isRemoteDateParsed)
            {
                remoteDateExtractedFromReport = remoteDateParsed.ToString(Settings.Default.dateFormat, Database_1_0.cultureInfo);
            }
            // Rows after the calibration date show the probe serial, the probe name and the test
            // count.
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.Report_Local_Cal_Date, localDateExtractedFromReport });
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Probe_SN, copper_test_result.autotest_info_common.localprobesn });
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Probe_Name, copper_test_result.autotest_info_common.localprobename });
            dataGridViewLocalTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Test_Count, copper_test_result.autotest_info_common.localprobecount });
            
            
            // The remote grid mirrors the local one, with remote serial, calibration date and
            // probe fields. Its software version row reads localsoftver.
            dataGridViewRemoteTestProbeOverview.Rows.Clear();
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Remote_SN, copper_test_result.autotest_info_common.remotesn });
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.DevInfo_Software_Ver, copper_test_result.autotest_info_common.localsoftver });
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.Report_Remote_Cal_Date, remoteDateExtractedFromReport });
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Probe_SN, copper_test_result.autotest_info_common.remoteprobesn });
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Probe_Name, copper_test_result.autotest_info_common.remoteprobename });
            dataGridViewRemoteTestProbeOverview.Rows.Add(new object[] { GlobalStrings.TestResult_Test_Count, copper_test_result.autotest_info_common.remoteprobecount });

            // Both length grids are cleared so that switching units or reloading never appends
            // rows to old ones.
            dataGridViewLengthDelayResistance.Rows.Clear();
            dataGridViewLengthDelayResistanceWorstValues.Rows.Clear();
            // The meters branch shows stored lengths as they are. The other branch multiplies
            // lengths by 3.28 and rounds to one decimal.
            if (Settings.Default.LengthUnit == (int)DataPresentation.LengthUnit.Meters)
            {
                // A row is added only for pairs named in cableNoOfPairs, so a two-pair cable can
                // produce two rows.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    // When the AC wiremap bit is set, the resistance column shows "-" instead of a
                    // DC resistance value.
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        // Columns are the pair label, the stored length, the round-trip delay, and
                        // the resistance placeholder.
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_12, copper_test_result.copper_summary.length.f_pair_12
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,"-"
                        });
                    }
                    else
                    {
                        // Resistance is formatted with two decimals, so 5.126 shows as 5.13.
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_12, copper_test_result.copper_summary.length.f_pair_12
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12
                        , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12)
                        });
                    }
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_36, copper_test_result.copper_summary.length.f_pair_36
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 ,"-"
                        });
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_36, copper_test_result.copper_summary.length.f_pair_36
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36
                        , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36)
                        });
                    }
                    
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_45, copper_test_result.copper_summary.length.f_pair_45
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45
                        ,"-"});
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_45, copper_test_result.copper_summary.length.f_pair_45
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45
                        , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45)});
                    }
                    
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                 {
                     if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                     {
                         dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_78, copper_test_result.copper_summary.length.f_pair_78
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78
                        ,"-"});
                     }
                     else
                     {
                         dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_78, copper_test_result.copper_summary.length.f_pair_78
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78
                        ,string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78)});
                     }
                    
                }
                 // The summary row shows "-" for overall length when the stored value is above
                 // 9000. Otherwise it shows the value itself. Delay skew and the resistance delta
                 // are shown either way.
                 if (copper_test_result.copper_summary.length.f_overall_length > 9000)
                 {
                     // The first cell is null. The remaining cells hold "-", the delay skew, and
                     // the two-decimal resistance delta.
                     dataGridViewLengthDelayResistanceWorstValues.Rows.Add(new object[] { null,
                            "-"
                            , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew
                            , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta)
                        });
                 }
                 else
                 {
                     // At 9000 or below, the overall length is shown as stored, in meters.
                     dataGridViewLengthDelayResistanceWorstValues.Rows.Add(new object[] { null,
                            copper_test_result.copper_summary.length.f_overall_length
                            , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew
                            , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta)
                        });
                 }
            }
            else
            {
                // Feet branch. Each pair length is multiplied by 3.28 and rounded to one decimal
                // with midpoint rounding away from zero, so 10 m becomes 32.8 and 15.25 m becomes
                // 50.0.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P12"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        // Delay and the resistance placeholder are the same as in the meters
                        // branch. Only the length cell is converted.
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_12, Math.Round(((copper_test_result.copper_summary.length.f_pair_12)*3.28),1,MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,"-"
                        });
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_12, Math.Round((copper_test_result.copper_summary.length.f_pair_12 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12
                        , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12)
                        });
                    }
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P36"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_36, Math.Round((copper_test_result.copper_summary.length.f_pair_36 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36 ,"-"
                        });
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_36, Math.Round((copper_test_result.copper_summary.length.f_pair_36 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36
                        , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36)
                        });
                    }
                    
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P45"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                        (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_45, Math.Round((copper_test_result.copper_summary.length.f_pair_45 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45
                        ,"-"});
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_45, Math.Round((copper_test_result.copper_summary.length.f_pair_45 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45
                        ,string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45)});
                    }
                    
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains("P78"))
                {
                    if ((copper_test_result.copper_summary.copper_parameters &
                       (Structure.CopperStructure.CopperTestParameter.bACWiremap)) > 0)
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_78, Math.Round((copper_test_result.copper_summary.length.f_pair_78 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78
                        ,"-"});
                    }
                    else
                    {
                        dataGridViewLengthDelayResistance.Rows.Add(new object[] { L_PAIR_78, Math.Round((copper_test_result.copper_summary.length.f_pair_78 * 3.28), 1, MidpointRounding.AwayFromZero)
                        , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78
                        ,string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78)});
                    }
                    
                }
                // The 9000 test reads the stored value before any conversion, so a stored 3000
                // passes and shows as 9840.0 feet.
                if (copper_test_result.copper_summary.length.f_overall_length > 9000)
                {
                    dataGridViewLengthDelayResistanceWorstValues.Rows.Add(new object[] { null,
                            "-"
                            , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew
                            , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta)
                        });
                }
                else
                {
                    // The overall length is converted with the same 3.28 factor and one-decimal
                    // rounding used for the per-pair rows.
                    dataGridViewLengthDelayResistanceWorstValues.Rows.Add(new object[] { null,
                            Math.Round((copper_test_result.copper_summary.length.f_overall_length * 3.28), 1, MidpointRounding.AwayFromZero)
                            , copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew
                            , string.Format("{0:F2}",copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_delta)
                        });
                }
            }
        }
    }
}
