/*
 * Fills the AXT detail form from one test result and builds the PSANEXT tab from it.
 * inputTestResult stores the result, sets the title and pass/fail summary, and lists every
 * disturber as checked. It then runs both tab loaders and only afterwards builds the overview
 * table, because the loaders rewrite the worst-margin fields that the table reads. The PSANEXT
 * loader power-sums the checked disturbers per pair and frequency, converts the sums to log scale
 * and plots them against the limit. It then recomputes the worst margins into the stored result
 * and lists each pair's worst point in a grid. Changing tabs reloads only the tab that is
 * selected, so the curves follow the current disturber check state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eXport.Localization;
using static eXport.Structure.CommonStructure;
using eXport.GUIs.Main;
using eXport.APIs.PostProcessingModule;
using ZedGraph;

namespace eXport.GUIs.DataPresentation {
    public partial class AXTDetailPresentation : Form {

		#region Non-constant variables

		/// <summary>
		/// Entry point for showing a result; it must run before either loader, since both read the
		/// axt_test_result field and the checklist that this method fills.
		/// </summary>
		public void inputTestResult(Structure.AXTStructure.OverallAXTFullTestResult axt_test_result) {
			initLocalizationText();
			// Stored before the loaders run because they read the result, and they write the
			// recomputed worst margins back into this same object through ref.
			this.axt_test_result = axt_test_result;
			
			this.Text = string.Format("{0} - {1}", GlobalStrings.TestResult_AXT, axt_test_result.victim_label);
			
			// PASS and MPAS both count as a pass in the summary label; every other ResultType
			// value is shown in red as a fail.
			if (axt_test_result.overallResult == Structure.CommonStructure.ResultType.PASS ||
				axt_test_result.overallResult == Structure.CommonStructure.ResultType.MPAS) {
				labelSummaryPassFail.Text = GlobalStrings.TestResult_Pass;
				labelSummaryPassFail.ForeColor = Color.Green;
			} else {
				labelSummaryPassFail.Text = GlobalStrings.TestResult_Fail;
				labelSummaryPassFail.ForeColor = Color.Red;
			}
			// Every disturber is re-added as checked, so the first load sums all of them. The
			// checklist position i must match XT_data[i], because the loader reads the check state
			// by that index.
			checkedListBoxDisturberList.Items.Clear();
			foreach (Structure.AXTStructure.IndPSData XT_data in axt_test_result.XT_data) {
				checkedListBoxDisturberList.Items.Add(XT_data.disturber_name, true);
			}
			// Both loaders run here so that PSANEXT_worst_margin and PSAACRF_worst_margin are
			// recomputed for the current check state before the overview rows below read them.
			loadPSANEXTTabPage();
			loadPSAACRFTabPage();

			dataGridViewOverviewTable.Rows.Clear();
            //Overview table for overall worst margins
			dataGridViewOverviewTable.Rows.Add(getPassFailImg(this.axt_test_result.PSANEXT_worst_margin.testResultType), GlobalStrings.TestResult_PSANEXT, GlobalStrings.TestResult_PSANEXT, this.axt_test_result.PSANEXT_worst_margin.f_worst_margin);
			// Only rows whose result is not PASS get a margin-based colour from
			// getPassFailColorFromMargin; PASS rows keep the grid's default fore colour.
			if (this.axt_test_result.PSANEXT_worst_margin.testResultType != ResultType.PASS) {
				dataGridViewOverviewTable.Rows[dataGridViewOverviewTable.Rows.Count - 1].DefaultCellStyle.ForeColor = Main.eXport.getPassFailColorFromMargin(this.axt_test_result.PSANEXT_worst_margin.f_worst_margin);
			}
			dataGridViewOverviewTable.Rows.Add(getPassFailImg(this.axt_test_result.PSAACRF_worst_margin.testResultType), GlobalStrings.TestResult_PSAACRF, GlobalStrings.TestResult_PSAACRF, this.axt_test_result.PSAACRF_worst_margin.f_worst_margin);
			if (this.axt_test_result.PSAACRF_worst_margin.testResultType != ResultType.PASS)
			{
				// The same colouring rule applies to the PSAACRF row, which is always the second
				// and last row added, so Rows.Count - 1 addresses it.
				dataGridViewOverviewTable.Rows[dataGridViewOverviewTable.Rows.Count - 1].DefaultCellStyle.ForeColor = Main.eXport.getPassFailColorFromMargin(this.axt_test_result.PSAACRF_worst_margin.f_worst_margin);
			}
			
            // Insert pass/fail image to tabHeader
			tabPagePSANEXT.ImageIndex = (int)this.axt_test_result.PSANEXT_worst_margin.testResultType;
			// The ResultType value is cast straight to an image index, so the tab image list order
			// has to match the enum's numeric values.
			tabPagePSAACRF.ImageIndex = (int)this.axt_test_result.PSAACRF_worst_margin.testResultType;
			
			//Solving the problem of graph messed up (zoom wrongly) at overview plot
			if (tabControlCableParameters.Created) {
				// The handler is only re-raised once the tab control exists, which reloads
				// whichever tab is currently selected; before creation this step is skipped.
				tabControlCableParameters_SelectedIndexChanged(tabControlCableParameters, EventArgs.Empty);
			}
		}

		#endregion
		#region Event Handlers
		/// <summary>
		/// Reloads only the newly selected tab. Tabs other than PSANEXT and PSAACRF trigger
		/// nothing, and an unselected tab keeps its last plot until it is shown again.
		/// </summary>
		private void tabControlCableParameters_SelectedIndexChanged(object sender, EventArgs e) {
			// The cast assumes a TabControl sender; inputTestResult also calls this directly,
			// passing tabControlCableParameters.
			TabControl tb = (TabControl)sender;
			if (tb.SelectedTab.Equals(tabPagePSANEXT)) {
				loadPSANEXTTabPage();
			} else if (tb.SelectedTab.Equals(tabPagePSAACRF)) {
				loadPSAACRFTabPage();
			}
		}
		#endregion

		#region Private/Protected main functions

		#region PSANEXT

		/// <summary>
		/// Rebuilds the whole PSANEXT tab (curves, graph and worst-margin grid) from
		/// axt_test_result and the disturber check state, and writes the recomputed
		/// PSANEXT_worst_margin back into axt_test_result.
		/// </summary>
		private void loadPSANEXTTabPage() {
			#region Definition
			// New lists on every call, so reloading replaces the curves instead of appending to
			// the points of the previous load.
			PSANEXT_limit = new PointPairList();
			PSANEXT_local_pair12 = new PointPairList();
			PSANEXT_local_pair36 = new PointPairList();
			PSANEXT_local_pair45 = new PointPairList();
			PSANEXT_local_pair78 = new PointPairList();
			PSANEXT_remote_pair12 = new PointPairList();
			PSANEXT_remote_pair36 = new PointPairList();
			PSANEXT_remote_pair45 = new PointPairList();
			PSANEXT_remote_pair78 = new PointPairList();
			#endregion

			#region Creating individual list and individual's overall sum for graph plot
			// Each accumulator has one int per measured frequency point and starts at zero, so a
			// pair with no checked disturber keeps the value 0 at every point.
			int[] overallSum_PSANEXT_local_pair12 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_local_pair36 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_local_pair45 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_local_pair78 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_remote_pair12 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_remote_pair36 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_remote_pair45 = new int[axt_test_result.max_no_freq_point];
			int[] overallSum_PSANEXT_remote_pair78 = new int[axt_test_result.max_no_freq_point];

			// The limit curve is bounded by limit_data.max_no_freq_point, which can differ from
			// the measured point count. X is freq_index + 1, so index 0 is plotted at frequency 1
			// on the MHz axis.
			for (int freq_index = 0; freq_index < axt_test_result.limit_data.max_no_freq_point; freq_index++) {
				PSANEXT_limit.Add(freq_index + 1,
					axt_test_result.limit_data.PSANEXT_limit[freq_index],
					generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, freq_index + 1, axt_test_result.limit_data.PSANEXT_limit[freq_index]));
			}

			// Only checked disturbers are folded into the sums, each through sumPSData with the
			// running total as its first argument. If none is checked, every curve plots
			// getLogScaleValue(0) at each point.
			for (int i = 0; i < axt_test_result.no_disturber; i++) {
				if (checkedListBoxDisturberList.GetItemChecked(i)) {
					// The inner loop runs over the result's max_no_freq_point, so each disturber's
					// XT_data arrays must hold at least that many entries.
					for (int freq_index = 0; freq_index < axt_test_result.max_no_freq_point; freq_index++) {
						overallSum_PSANEXT_local_pair12[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_local_pair12[freq_index], axt_test_result.XT_data[i].PSANEXT_local_12[freq_index]);
						overallSum_PSANEXT_local_pair36[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_local_pair36[freq_index], axt_test_result.XT_data[i].PSANEXT_local_36[freq_index]);
						overallSum_PSANEXT_local_pair45[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_local_pair45[freq_index], axt_test_result.XT_data[i].PSANEXT_local_45[freq_index]);
						overallSum_PSANEXT_local_pair78[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_local_pair78[freq_index], axt_test_result.XT_data[i].PSANEXT_local_78[freq_index]);
						overallSum_PSANEXT_remote_pair12[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_remote_pair12[freq_index], axt_test_result.XT_data[i].PSANEXT_remote_12[freq_index]);
						overallSum_PSANEXT_remote_pair36[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_remote_pair36[freq_index], axt_test_result.XT_data[i].PSANEXT_remote_36[freq_index]);
						overallSum_PSANEXT_remote_pair45[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_remote_pair45[freq_index], axt_test_result.XT_data[i].PSANEXT_remote_45[freq_index]);
						overallSum_PSANEXT_remote_pair78[freq_index] = AXTPostProcessing.sumPSData(overallSum_PSANEXT_remote_pair78[freq_index], axt_test_result.XT_data[i].PSANEXT_remote_78[freq_index]);
					}
				}
			}
			
			// Converts each accumulated sum with getLogScaleValue for plotting. Where a limit
			// value exists at the same index, the point tag also receives that limit and a false
			// flag.
			for (int freq_index = 0; freq_index < axt_test_result.max_no_freq_point; freq_index++) {
				// Example: with 10 measured points and 8 limit points, indices 0 to 7 take this
				// branch and indices 8 and 9 take the else branch.
				if (freq_index < axt_test_result.limit_data.max_no_freq_point) {
					PSANEXT_local_pair12.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair12[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_12, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair12[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_local_pair36.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair36[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_36, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair36[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_local_pair45.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair45[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_45, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair45[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_local_pair78.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair78[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_78, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair78[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));

					PSANEXT_remote_pair12.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair12[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_12, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair12[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_remote_pair36.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair36[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_36, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair36[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_remote_pair45.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair45[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_45, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair45[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
					PSANEXT_remote_pair78.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair78[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_78, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair78[freq_index]),
							axt_test_result.limit_data.PSANEXT_limit[freq_index], false));
				} else { //If there is more data point than limit
					// Beyond the end of the limit there is no limit value to pass, so the tag is
					// built from the pair label, frequency and value only.
					PSANEXT_local_pair12.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair12[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_12, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair12[freq_index])));
					PSANEXT_local_pair36.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair36[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_36, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair36[freq_index])));
					PSANEXT_local_pair45.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair45[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_45, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair45[freq_index])));
					PSANEXT_local_pair78.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair78[freq_index]),
						generateCurveLineTagMHz(L_LOCAL_PAIR_78, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_local_pair78[freq_index])));

					PSANEXT_remote_pair12.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair12[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_12, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair12[freq_index])));
					PSANEXT_remote_pair36.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair36[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_36, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair36[freq_index])));
					PSANEXT_remote_pair45.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair45[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_45, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair45[freq_index])));
					PSANEXT_remote_pair78.Add(freq_index + 1,
						AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair78[freq_index]),
						generateCurveLineTagMHz(L_REMOTE_PAIR_78, freq_index + 1,
							AXTPostProcessing.getLogScaleValue(overallSum_PSANEXT_remote_pair78[freq_index])));
				}
			}
			#endregion

			#region ZedGraph Plot
			// Clears both the graph objects and the curve list so that a reload does not stack a
			// second set of curves or markers on the old ones.
			zedGraphControlPSANEXT.GraphPane.GraphObjList.Clear();
			zedGraphControlPSANEXT.GraphPane.CurveList.Clear();
			zedGraphControlPSANEXT.GraphPane.Title.Text = GlobalStrings.TestResult_PSANEXT;
			zedGraphControlPSANEXT.GraphPane.XAxis.Title.Text = String.Format("{0} (MHz)", GlobalStrings.TestResult_Frequency);
			zedGraphControlPSANEXT.GraphPane.YAxis.Title.Text = String.Format("{0} (dB)", GlobalStrings.TestResult_Magnitude);

			// The limit curve is added first, in red, ahead of the eight pair curves.
			zedGraphControlPSANEXT.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSANEXT_limit, Color.Red, SymbolType.None);

			//Pairs in LR mode
			zedGraphControlPSANEXT.GraphPane.AddCurve(LOCAL_PAIR_12, PSANEXT_local_pair12, Color.Orange, SymbolType.None);
			// Curves are labelled with the LOCAL_/REMOTE_ constants, while the point tags and grid
			// rows also use the L_-prefixed variants.
			zedGraphControlPSANEXT.GraphPane.AddCurve(LOCAL_PAIR_36, PSANEXT_local_pair36, Color.Coral, SymbolType.None);
			zedGraphControlPSANEXT.GraphPane.AddCurve(LOCAL_PAIR_45, PSANEXT_local_pair45, Color.Blue, SymbolType.None);
			zedGraphControlPSANEXT.GraphPane.AddCurve(LOCAL_PAIR_78, PSANEXT_local_pair78, Color.Brown, SymbolType.None);

			zedGraphControlPSANEXT.GraphPane.AddCurve(REMOTE_PAIR_12, PSANEXT_remote_pair12, Color.OliveDrab, SymbolType.None);
			zedGraphControlPSANEXT.GraphPane.AddCurve(REMOTE_PAIR_36, PSANEXT_remote_pair36, Color.Fuchsia, SymbolType.None);
			zedGraphControlPSANEXT.GraphPane.AddCurve(REMOTE_PAIR_45, PSANEXT_remote_pair45, Color.ForestGreen, SymbolType.None);
			zedGraphControlPSANEXT.GraphPane.AddCurve(REMOTE_PAIR_78, PSANEXT_remote_pair78, Color.DarkGray, SymbolType.None);

			// Pane settings, the limit marker and the pair visibility refresh are applied only
			// after all nine curves have been added to the pane.
			setGraphPaneSettings(zedGraphControlPSANEXT);

			drawLimitMarker(zedGraphControlPSANEXT.GraphPane);

			refreshPSANEXTPairsWithCheckState();
			#endregion

			#region Calculation of Max margin of each test pair
			// The eight curves are passed in a fixed order: local 12, 36, 45, 78, then remote 12,
			// 36, 45, 78. The per-plot arrays in Local and Remote are read below with indices 0 to
			// 3 in that same order. The result is written into
			// axt_test_result.PSANEXT_worst_margin.
			AXTPostProcessing.getWorstCaseMargin(
				PSANEXT_local_pair12.ToArray(),
				PSANEXT_local_pair36.ToArray(),
				PSANEXT_local_pair45.ToArray(),
				PSANEXT_local_pair78.ToArray(),
				PSANEXT_remote_pair12.ToArray(),
				PSANEXT_remote_pair36.ToArray(),
				PSANEXT_remote_pair45.ToArray(),
				PSANEXT_remote_pair78.ToArray(),
				PSANEXT_limit.ToArray(),
				PSANEXT_limit.Count,
				ref axt_test_result.PSANEXT_worst_margin);
			#endregion

			#region DGV Plot Max margin of each test pair
			// The grid is cleared and refilled with one row per pair. Each row is added empty
			// first, then filled through inputWorstValues2Row using Rows.Count - 1, which is the
			// row just added.
			dataGridViewPSANEXT.Rows.Clear();
			dataGridViewPSANEXT.Rows.Add();
			// The stored worst-margin frequency index selects both the measured Y and the limit Y
			// at the same point, and the frequency shown is index + 1 to match the plotted X.
			// Example: index 4 is shown as frequency 5.
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				LOCAL_PAIR_12, L_LOCAL_PAIR_12, PSANEXT_local_pair12[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[0]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[0]].Y,
				axt_test_result.PSANEXT_worst_margin.Local.f_worst_margin_per_plot[0], axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[0] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				LOCAL_PAIR_36, L_LOCAL_PAIR_36, PSANEXT_local_pair36[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[1]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[1]].Y,
				axt_test_result.PSANEXT_worst_margin.Local.f_worst_margin_per_plot[1], axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[1] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				LOCAL_PAIR_45, L_LOCAL_PAIR_45, PSANEXT_local_pair45[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[2]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[2]].Y,
				axt_test_result.PSANEXT_worst_margin.Local.f_worst_margin_per_plot[2], axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[2] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				LOCAL_PAIR_78, L_LOCAL_PAIR_78, PSANEXT_local_pair78[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[3]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[3]].Y,
				axt_test_result.PSANEXT_worst_margin.Local.f_worst_margin_per_plot[3], axt_test_result.PSANEXT_worst_margin.Local.i_worst_margin_freq_per_plot[3] + 1);

			// Remote rows read the Remote half of the worst-margin result, with the same 0 to 3
			// order used for the local pairs.
			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				REMOTE_PAIR_12, L_REMOTE_PAIR_12, PSANEXT_remote_pair12[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[0]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[0]].Y,
				axt_test_result.PSANEXT_worst_margin.Remote.f_worst_margin_per_plot[0], axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[0] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				REMOTE_PAIR_36, L_REMOTE_PAIR_36, PSANEXT_remote_pair36[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[1]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[1]].Y,
				axt_test_result.PSANEXT_worst_margin.Remote.f_worst_margin_per_plot[1], axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[1] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				REMOTE_PAIR_45, L_REMOTE_PAIR_45, PSANEXT_remote_pair45[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[2]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[2]].Y,
				axt_test_result.PSANEXT_worst_margin.Remote.f_worst_margin_per_plot[2], axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[2] + 1);

			dataGridViewPSANEXT.Rows.Add();
			inputWorstValues2Row(dataGridViewPSANEXT.Rows[dataGridViewPSANEXT.Rows.Count - 1],
				REMOTE_PAIR_78, L_REMOTE_PAIR_78, PSANEXT_remote_pair78[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[3]].Y, PSANEXT_limit[axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[3]].Y,
				axt_test_result.PSANEXT_worst_margin.Remote.f_worst_margin_per_plot[3], axt_test_result.PSANEXT_worst_margin.Remote.i_worst_margin_freq_per_plot[3] + 1);
			// Sorting runs once, after all eight rows are filled, so the final row order comes
			// from sortMarginDGV rather than from the order in which the rows were added.
			sortMarginDGV(dataGridViewPSANEXT);
			#endregion
		}
		#endregion //PSANEXT
		#endregion // Private/Protected functions
		
	}
}
