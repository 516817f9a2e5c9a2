/*
 * Builds the PSAACRF tab of the crosstalk detail form, and holds the checkbox handlers that show
 * or hide pair curves on both the PSAACRF and PSANEXT graphs. loadPSAACRFTabPage reads
 * axt_test_result and folds the data of every disturber ticked in checkedListBoxDisturberList into
 * one accumulator per local and remote pair. It converts those accumulators with getLogScaleValue
 * and plots them beside the limit curve on zedGraphControlPSAACRF. It then asks AXTPostProcessing
 * for the worst margin per pair and lists the results in dataGridViewPSAACRF. The per-pair
 * handlers find curves by label text, so the curves must already exist under the LOCAL_PAIR_xx and
 * REMOTE_PAIR_xx labels. The group handlers act only by setting child checkboxes, whose own
 * handlers then change visibility.
 */
using eXport.APIs.PostProcessingModule;
using eXport.Localization;
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
	public partial class AXTDetailPresentation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the PSAACRF graph and margin table from scratch on every call, so it can be
		/// rerun after the disturber selection changes. All eight pair lists and the limit list are
		/// replaced with new instances, and the fields point at the lists the graph now plots.
		/// </summary>
		private void loadPSAACRFTabPage()
		{
			// The limit curve is sized by limit_data.max_no_freq_point, while the measured curves
			// are sized by axt_test_result.max_no_freq_point, and the two counts can differ.
			PSAACRF_limit = new PointPairList();

			PSAACRF_local_pair12 = new PointPairList();
			PSAACRF_local_pair36 = new PointPairList();
			PSAACRF_local_pair45 = new PointPairList();
			PSAACRF_local_pair78 = new PointPairList();

			PSAACRF_remote_pair12 = new PointPairList();
			PSAACRF_remote_pair36 = new PointPairList();
			PSAACRF_remote_pair45 = new PointPairList();
			PSAACRF_remote_pair78 = new PointPairList();

			// Each pair and side gets one int accumulator. New arrays start at 0, which is the
			// value sumPSData receives for the first ticked disturber at each point.
			int[] sum_local_12 = new int[axt_test_result.max_no_freq_point];
			int[] sum_local_36 = new int[axt_test_result.max_no_freq_point];
			int[] sum_local_45 = new int[axt_test_result.max_no_freq_point];
			int[] sum_local_78 = new int[axt_test_result.max_no_freq_point];
			int[] sum_remote_12 = new int[axt_test_result.max_no_freq_point];
			int[] sum_remote_36 = new int[axt_test_result.max_no_freq_point];
			int[] sum_remote_45 = new int[axt_test_result.max_no_freq_point];
			int[] sum_remote_78 = new int[axt_test_result.max_no_freq_point];

			for (int i = 0; i < axt_test_result.limit_data.max_no_freq_point; i++)
			{
				// X is the 1-based point number i + 1, not the array index, so the first point
				// sits at x = 1. Every curve in this method uses the same offset, so the points
				// line up.
				PSAACRF_limit.Add(i + 1, axt_test_result.limit_data.PSAACRF_limit[i], generateCurveLineTagMHz(GlobalStrings.TestResult_Limit, i + 1, axt_test_result.limit_data.PSAACRF_limit[i]));				
			}

			// Index d serves both as the checklist item index and as the XT_data index. The
			// checklist order must therefore match the XT_data order and hold at least
			// no_disturber items. Unticked disturbers are skipped entirely. If none are ticked,
			// every accumulator stays 0 and all pair curves plot getLogScaleValue(0).
			for (int d = 0; d < axt_test_result.no_disturber; d++)
			{
				if (checkedListBoxDisturberList.GetItemChecked(d) == true)
				{
					// Runs over every measured point, including those beyond the end of the limit
					// data.
					for (int i = 0; i < axt_test_result.max_no_freq_point; i++)
					{
						// Each call folds this disturber's value into the running total for the
						// same point. The result after the loop therefore depends on all ticked
						// disturbers together, not on any single one.
						sum_local_12[i] = AXTPostProcessing.sumPSData(sum_local_12[i], axt_test_result.XT_data[d].PSAACRF_local_12[i]);
						sum_local_36[i] = AXTPostProcessing.sumPSData(sum_local_36[i], axt_test_result.XT_data[d].PSAACRF_local_36[i]);
						sum_local_45[i] = AXTPostProcessing.sumPSData(sum_local_45[i], axt_test_result.XT_data[d].PSAACRF_local_45[i]);
						sum_local_78[i] = AXTPostProcessing.sumPSData(sum_local_78[i], axt_test_result.XT_data[d].PSAACRF_local_78[i]);

						sum_remote_12[i] = AXTPostProcessing.sumPSData(sum_remote_12[i], axt_test_result.XT_data[d].PSAACRF_remote_12[i]);
						sum_remote_36[i] = AXTPostProcessing.sumPSData(sum_remote_36[i], axt_test_result.XT_data[d].PSAACRF_remote_36[i]);
						sum_remote_45[i] = AXTPostProcessing.sumPSData(sum_remote_45[i], axt_test_result.XT_data[d].PSAACRF_remote_45[i]);
						sum_remote_78[i] = AXTPostProcessing.sumPSData(sum_remote_78[i], axt_test_result.XT_data[d].PSAACRF_remote_78[i]);
					}
				}
			}

			// Every pair curve gets one point per measured point, whichever branch builds its tag.
			for (int i = 0; i < axt_test_result.max_no_freq_point; i++)
			{
				// Points with a matching limit get a tag that includes the limit value. Points
				// past the end of the limit data get a tag without it, which keeps PSAACRF_limit
				// from being indexed out of range. Example: with 3 limit points and 5 measured
				// points, i = 0..2 take this branch and i = 3..4 take the else branch. The pair
				// curves then run from x = 1 to 5, while the limit curve stops at x = 3.
				if (i < axt_test_result.limit_data.max_no_freq_point)
				{
					// getLogScaleValue is applied to the summed int for both the plotted Y and the
					// value shown in the tag, so the two always agree.
					PSAACRF_local_pair12.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_12[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_12, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_12[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_local_pair36.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_36[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_36, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_36[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_local_pair45.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_45[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_45, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_45[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_local_pair78.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_78[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_78, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_78[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_remote_pair12.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_12[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_12, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_12[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_remote_pair36.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_36[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_36, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_36[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_remote_pair45.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_45[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_45, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_45[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
					PSAACRF_remote_pair78.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_78[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_78, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_78[i]), axt_test_result.limit_data.PSAACRF_limit[i], false));
				}
				else
				{
					PSAACRF_local_pair12.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_12[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_12, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_12[i])));
					PSAACRF_local_pair36.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_36[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_36, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_36[i])));
					PSAACRF_local_pair45.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_45[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_45, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_45[i])));
					PSAACRF_local_pair78.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_local_78[i]), generateCurveLineTagMHz(L_LOCAL_PAIR_78, i + 1, AXTPostProcessing.getLogScaleValue(sum_local_78[i])));
					PSAACRF_remote_pair12.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_12[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_12, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_12[i])));
					PSAACRF_remote_pair36.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_36[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_36, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_36[i])));
					PSAACRF_remote_pair45.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_45[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_45, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_45[i])));
					PSAACRF_remote_pair78.Add(i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_78[i]), generateCurveLineTagMHz(L_REMOTE_PAIR_78, i + 1, AXTPostProcessing.getLogScaleValue(sum_remote_78[i])));
				}
			}

			// Both lists are cleared before curves are added. Otherwise each reload would append
			// another nine curves and their marker objects, and the label lookups in the checkbox
			// handlers could resolve to a stale curve.
			zedGraphControlPSAACRF.GraphPane.GraphObjList.Clear();
			zedGraphControlPSAACRF.GraphPane.CurveList.Clear();

			zedGraphControlPSAACRF.GraphPane.Title.Text = GlobalStrings.TestResult_PSAACRF;
			zedGraphControlPSAACRF.GraphPane.XAxis.Title.Text = GlobalStrings.TestResult_Frequency + " (MHz)";
			zedGraphControlPSAACRF.GraphPane.YAxis.Title.Text = GlobalStrings.TestResult_Magnitude + " (dB)";

			// The limit curve is added first. The pair curves use LOCAL_PAIR_xx and REMOTE_PAIR_xx
			// as labels, and the CheckedChanged handlers pass those exact strings to CurveList to
			// find each curve, so a label changed here must change there too.
			zedGraphControlPSAACRF.GraphPane.AddCurve(GlobalStrings.TestResult_Limit, PSAACRF_limit, Color.Red, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(LOCAL_PAIR_12, PSAACRF_local_pair12, Color.Orange, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(LOCAL_PAIR_36, PSAACRF_local_pair36, Color.Coral, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(LOCAL_PAIR_45, PSAACRF_local_pair45, Color.Blue, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(LOCAL_PAIR_78, PSAACRF_local_pair78, Color.Brown, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(REMOTE_PAIR_12, PSAACRF_remote_pair12, Color.OliveDrab, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(REMOTE_PAIR_36, PSAACRF_remote_pair36, Color.Fuchsia, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(REMOTE_PAIR_45, PSAACRF_remote_pair45, Color.ForestGreen, SymbolType.Triangle);
			zedGraphControlPSAACRF.GraphPane.AddCurve(REMOTE_PAIR_78, PSAACRF_remote_pair78, Color.DarkGray, SymbolType.Triangle);

			// Pane settings and the limit marker are applied only after all curves exist.
			// Visibility is reapplied last because each newly added curve starts visible, whatever
			// its checkbox says.
			setGraphPaneSettings(zedGraphControlPSAACRF);
			drawLimitMarker(zedGraphControlPSAACRF.GraphPane);
			refreshPSAACRFPairsWithCheckState();

			// Works on array copies of the plotted lists, so it sees exactly the log-scale values
			// shown on the graph. The result is written into axt_test_result.PSAACRF_worst_margin
			// through ref. The rows below read its slots 0 to 3 as pairs 12, 36, 45 and 78,
			// matching the order in which the arrays are passed.
			AXTPostProcessing.getWorstCaseMargin(PSAACRF_local_pair12.ToArray(),
				PSAACRF_local_pair36.ToArray(),
				PSAACRF_local_pair45.ToArray(),
				PSAACRF_local_pair78.ToArray(),
				PSAACRF_remote_pair12.ToArray(),
				PSAACRF_remote_pair36.ToArray(),
				PSAACRF_remote_pair45.ToArray(),
				PSAACRF_remote_pair78.ToArray(),
				PSAACRF_limit.ToArray(),
				PSAACRF_limit.Count,
				ref axt_test_result.PSAACRF_worst_margin);

			// Clearing first makes a reload replace the table of eight worst-case rows instead of
			// extending it.
			dataGridViewPSAACRF.Rows.Clear();

			// Each Rows.Add is followed by a lookup of the last row, which the next call fills in.
			dataGridViewPSAACRF.Rows.Add();
			// The stored worst index is a 0-based point index that reads both the pair curve and
			// the limit curve at the same point, so it must lie inside both lists. The last
			// argument adds 1 to show the same 1-based point number used as X on the graph.
			// Example: if Local.i_worst_margin_freq_per_plot[0] is 7, this row shows
			// PSAACRF_local_pair12[7].Y, PSAACRF_limit[7].Y, f_worst_margin_per_plot[0] and point
			// 8.
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], LOCAL_PAIR_12, L_LOCAL_PAIR_12, PSAACRF_local_pair12[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[0]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[0]].Y, axt_test_result.PSAACRF_worst_margin.Local.f_worst_margin_per_plot[0], axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[0] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], LOCAL_PAIR_36, L_LOCAL_PAIR_36, PSAACRF_local_pair36[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[1]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[1]].Y, axt_test_result.PSAACRF_worst_margin.Local.f_worst_margin_per_plot[1], axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[1] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], LOCAL_PAIR_45, L_LOCAL_PAIR_45, PSAACRF_local_pair45[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[2]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[2]].Y, axt_test_result.PSAACRF_worst_margin.Local.f_worst_margin_per_plot[2], axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[2] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], LOCAL_PAIR_78, L_LOCAL_PAIR_78, PSAACRF_local_pair78[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[3]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[3]].Y, axt_test_result.PSAACRF_worst_margin.Local.f_worst_margin_per_plot[3], axt_test_result.PSAACRF_worst_margin.Local.i_worst_margin_freq_per_plot[3] + 1);
			dataGridViewPSAACRF.Rows.Add();
			// Remote rows reuse slots 0 to 3, taken from the Remote half of the worst-margin
			// result.
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], REMOTE_PAIR_12, L_REMOTE_PAIR_12, PSAACRF_remote_pair12[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[0]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[0]].Y, axt_test_result.PSAACRF_worst_margin.Remote.f_worst_margin_per_plot[0], axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[0] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], REMOTE_PAIR_36, L_REMOTE_PAIR_36, PSAACRF_remote_pair36[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[1]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[1]].Y, axt_test_result.PSAACRF_worst_margin.Remote.f_worst_margin_per_plot[1], axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[1] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], REMOTE_PAIR_45, L_REMOTE_PAIR_45, PSAACRF_remote_pair45[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[2]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[2]].Y, axt_test_result.PSAACRF_worst_margin.Remote.f_worst_margin_per_plot[2], axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[2] + 1);
			dataGridViewPSAACRF.Rows.Add();
			inputWorstValues2Row(dataGridViewPSAACRF.Rows[dataGridViewPSAACRF.Rows.Count - 1], REMOTE_PAIR_78, L_REMOTE_PAIR_78, PSAACRF_remote_pair78[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[3]].Y, PSAACRF_limit[axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[3]].Y, axt_test_result.PSAACRF_worst_margin.Remote.f_worst_margin_per_plot[3], axt_test_result.PSAACRF_worst_margin.Remote.i_worst_margin_freq_per_plot[3] + 1);

			// Sorting runs only after all eight rows are filled, so sortMarginDGV, not the
			// insertion order above, sets the displayed order.
			sortMarginDGV(dataGridViewPSAACRF);
		}

		/// <summary>
		/// Group toggle for the PSANEXT local pairs. It only sets the four child checkboxes. Each
		/// child whose Checked value actually changes raises its own CheckedChanged, which sets the
		/// curve's visibility. A child already in the target state raises no event and leaves its
		/// curve as it is.
		/// </summary>
		private void checkBoxPSANEXTLocalPairs_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxPSANEXTLocalPairs.Checked)
			{
				checkBoxPSANEXTLocalPair12.Checked = true;
				checkBoxPSANEXTLocalPair36.Checked = true;
				checkBoxPSANEXTLocalPair45.Checked = true;
				checkBoxPSANEXTLocalPair78.Checked = true;
			}
			else
			{
				checkBoxPSANEXTLocalPair12.Checked = false;
				checkBoxPSANEXTLocalPair36.Checked = false;
				checkBoxPSANEXTLocalPair45.Checked = false;
				checkBoxPSANEXTLocalPair78.Checked = false;
			}

			// Invalidate only schedules a repaint of the control, because the child handlers have
			// already updated the curves.
			zedGraphControlPSANEXT.Invalidate();
		}

		/// <summary>
		/// Same pattern as the local group, applied to the four PSANEXT remote pair checkboxes.
		/// </summary>
		private void checkBoxPSANEXTRemotePairs_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxPSANEXTRemotePairs.Checked)
			{
				checkBoxPSANEXTRemotePair12.Checked = true;
				checkBoxPSANEXTRemotePair36.Checked = true;
				checkBoxPSANEXTRemotePair45.Checked = true;
				checkBoxPSANEXTRemotePair78.Checked = true;
			}
			else
			{
				checkBoxPSANEXTRemotePair12.Checked = false;
				checkBoxPSANEXTRemotePair36.Checked = false;
				checkBoxPSANEXTRemotePair45.Checked = false;
				checkBoxPSANEXTRemotePair78.Checked = false;
			}

			zedGraphControlPSANEXT.Invalidate();
		}

		/// <summary>
		/// Finds the curve by its label text and copies the checkbox state onto it. This needs the
		/// PSANEXT graph to already hold a curve labelled LOCAL_PAIR_12, or there is no curve to
		/// update. The handler reads neither sender nor e, so the refresh method can call it with
		/// nulls.
		/// </summary>
		private void checkBoxPSANEXTLocalPair12_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxPSANEXTLocalPair12.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		/// <summary>
		/// Same as the pair 12 handler, for the PSANEXT curve labelled LOCAL_PAIR_36.
		/// </summary>
		private void checkBoxPSANEXTLocalPair36_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxPSANEXTLocalPair36.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		private void checkBoxPSANEXTLocalPair45_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxPSANEXTLocalPair45.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		private void checkBoxPSANEXTLocalPair78_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxPSANEXTLocalPair78.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		/// <summary>
		/// The remote handlers mirror the local ones, looking up curves labelled REMOTE_PAIR_xx on
		/// the PSANEXT graph.
		/// </summary>
		private void checkBoxPSANEXTRemotePair12_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxPSANEXTRemotePair12.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		private void checkBoxPSANEXTRemotePair36_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxPSANEXTRemotePair36.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		private void checkBoxPSANEXTRemotePair45_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxPSANEXTRemotePair45.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		private void checkBoxPSANEXTRemotePair78_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSANEXT.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxPSANEXTRemotePair78.Checked;
			zedGraphControlPSANEXT.Invalidate();
		}

		/// <summary>
		/// Calls the eight PSANEXT pair handlers directly instead of toggling the checkboxes,
		/// because assigning an unchanged Checked value raises no event. This pushes the current
		/// checkbox states onto freshly built curves, which start out visible.
		/// </summary>
		private void refreshPSANEXTPairsWithCheckState()
		{
			checkBoxPSANEXTLocalPair12_CheckedChanged(null, null);
			checkBoxPSANEXTLocalPair36_CheckedChanged(null, null);
			checkBoxPSANEXTLocalPair45_CheckedChanged(null, null);
			checkBoxPSANEXTLocalPair78_CheckedChanged(null, null);
			checkBoxPSANEXTRemotePair12_CheckedChanged(null, null);
			checkBoxPSANEXTRemotePair36_CheckedChanged(null, null);
			checkBoxPSANEXTRemotePair45_CheckedChanged(null, null);
			checkBoxPSANEXTRemotePair78_CheckedChanged(null, null);
		}

		/// <summary>
		/// PSAACRF counterpart of the PSANEXT group toggle. It sets the four local child
		/// checkboxes, and their handlers change the curves on zedGraphControlPSAACRF.
		/// </summary>
		private void checkBoxPSAACRFLocalPairs_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxPSAACRFLocalPairs.Checked)
			{
				checkBoxPSAACRFLocalPair12.Checked = true;
				checkBoxPSAACRFLocalPair36.Checked = true;
				checkBoxPSAACRFLocalPair45.Checked = true;
				checkBoxPSAACRFLocalPair78.Checked = true;
			}
			else
			{
				checkBoxPSAACRFLocalPair12.Checked = false;
				checkBoxPSAACRFLocalPair36.Checked = false;
				checkBoxPSAACRFLocalPair45.Checked = false;
				checkBoxPSAACRFLocalPair78.Checked = false;
			}

			zedGraphControlPSAACRF.Invalidate();
		}

		/// <summary>
		/// Sets the four PSAACRF remote pair checkboxes. Visibility then changes through the child
		/// handlers.
		/// </summary>
		private void checkBoxPSAACRFRemotePairs_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxPSAACRFRemotePairs.Checked)
			{
				checkBoxPSAACRFRemotePair12.Checked = true;
				checkBoxPSAACRFRemotePair36.Checked = true;
				checkBoxPSAACRFRemotePair45.Checked = true;
				checkBoxPSAACRFRemotePair78.Checked = true;
			}
			else
			{
				checkBoxPSAACRFRemotePair12.Checked = false;
				checkBoxPSAACRFRemotePair36.Checked = false;
				checkBoxPSAACRFRemotePair45.Checked = false;
				checkBoxPSAACRFRemotePair78.Checked = false;
			}

			zedGraphControlPSAACRF.Invalidate();
		}

		/// <summary>
		/// Applies the checkbox state to the PSAACRF curve labelled LOCAL_PAIR_12, the label
		/// loadPSAACRFTabPage gives that curve. It needs loadPSAACRFTabPage to have run before the
		/// checkbox changes, so that the lookup finds a curve.
		/// </summary>
		private void checkBoxPSAACRFLocalPair12_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxPSAACRFLocalPair12.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		private void checkBoxPSAACRFLocalPair36_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxPSAACRFLocalPair36.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		private void checkBoxPSAACRFLocalPair45_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxPSAACRFLocalPair45.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		private void checkBoxPSAACRFLocalPair78_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxPSAACRFLocalPair78.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		/// <summary>
		/// The remote PSAACRF handlers follow the same lookup-by-label pattern, using the
		/// REMOTE_PAIR_xx labels.
		/// </summary>
		private void checkBoxPSAACRFRemotePair12_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxPSAACRFRemotePair12.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		private void checkBoxPSAACRFRemotePair36_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxPSAACRFRemotePair36.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		private void checkBoxPSAACRFRemotePair45_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxPSAACRFRemotePair45.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}

		/// <summary>
		/// Like every pair handler here, it changes only the IsVisible flag and requests a repaint;
		/// the curve data and the margin table stay untouched.
		/// </summary>
		private void checkBoxPSAACRFRemotePair78_CheckedChanged(object sender, EventArgs e)
		{
			zedGraphControlPSAACRF.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxPSAACRFRemotePair78.Checked;
			zedGraphControlPSAACRF.Invalidate();
		}
	}
}
