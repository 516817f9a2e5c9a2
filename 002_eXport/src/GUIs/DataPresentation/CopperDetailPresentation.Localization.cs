/*
 * Sets the visible text of the copper detail form's menus, tabs, grid column headers, group titles
 * and pair check boxes from strings in GlobalStrings. initLocalizationText first fills the pair
 * label fields (L_PAIR_*, L_LOCAL_PAIR_*, L_REMOTE_PAIR_*) by putting localized words in front of
 * fixed pin numbers. It then copies those fields and other resource strings onto the form's
 * controls. The field assignments must stay ahead of the check box section, which reads them.
 * Length headers choose metres or feet from the LengthUnit setting as it stands when the method
 * runs.
 */
using ZedGraph;
using System;
using System.Windows.Forms;
using eXport.Localization;

namespace eXport.GUIs.DataPresentation
{
	#region Summary : main class CopperDetailPresentation

	public partial class CopperDetailPresentation : System.Windows.Forms.Form
	{
		/// <summary>
		///	Initialize all custom localization strings.
		/// </summary>
		private void initLocalizationText()
		{
			// Each label is the localized pair word, a space, and the fixed pin numbers of one
			// wire pair; with a pair word of "Pair", L_PAIR_12 becomes "Pair 1,2". The pin digits
			// are literal in the format string, so only the word changes between languages. Every
			// control written in this method must already exist when it runs, because each
			// assignment dereferences the control field and a null one would throw
			// NullReferenceException.
			L_PAIR_12 = String.Format("{0} 1,2", GlobalStrings.TestResult_Pair);
			L_PAIR_36 = String.Format("{0} 3,6", GlobalStrings.TestResult_Pair);
			L_PAIR_45 = String.Format("{0} 4,5", GlobalStrings.TestResult_Pair);
			L_PAIR_78 = String.Format("{0} 7,8", GlobalStrings.TestResult_Pair);
			// Pair-to-pair labels join two pairs with a hyphen, so with "Pair" L_PAIR_1236 reads
			// "Pair 1,2-3,6". These six lines cover each unordered combination of the four pairs
			// once: 4 choose 2 gives 6.
			L_PAIR_1236 = String.Format("{0} 1,2-3,6", GlobalStrings.TestResult_Pair);
			L_PAIR_1245 = String.Format("{0} 1,2-4,5", GlobalStrings.TestResult_Pair);
			L_PAIR_1278 = String.Format("{0} 1,2-7,8", GlobalStrings.TestResult_Pair);
			L_PAIR_3645 = String.Format("{0} 3,6-4,5", GlobalStrings.TestResult_Pair);
			L_PAIR_3678 = String.Format("{0} 3,6-7,8", GlobalStrings.TestResult_Pair);
			L_PAIR_4578 = String.Format("{0} 4,5-7,8", GlobalStrings.TestResult_Pair);
            // These six repeat the same combinations with the two pairs in the opposite order;
            // L_PAIR_3612 reads "Pair 3,6-1,2". With the six lines above, all twelve ordered
            // pairings of the four pairs have a label, which the ACRF check boxes further down
            // need.
            L_PAIR_3612 = String.Format("{0} 3,6-1,2", GlobalStrings.TestResult_Pair);
            L_PAIR_4512 = String.Format("{0} 4,5-1,2", GlobalStrings.TestResult_Pair);
            L_PAIR_7812 = String.Format("{0} 7,8-1,2", GlobalStrings.TestResult_Pair);
            L_PAIR_4536 = String.Format("{0} 4,5-3,6", GlobalStrings.TestResult_Pair);
            L_PAIR_7836 = String.Format("{0} 7,8-3,6", GlobalStrings.TestResult_Pair);
            L_PAIR_7845 = String.Format("{0} 7,8-4,5", GlobalStrings.TestResult_Pair);

            // Side-specific single-pair labels put the localized side word before the pair word.
            // With "Local" and "Pair", L_LOCAL_PAIR_12 reads "Local Pair 1,2". Both words come
            // from resources, but their order and the separating space are fixed by the format
            // string.
            L_LOCAL_PAIR_12 = String.Format("{0} {1} 1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_36 = String.Format("{0} {1} 3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_45 = String.Format("{0} {1} 4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_78 = String.Format("{0} {1} 7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);

            // Remote counterparts of the four local single-pair labels, built with the same format
            // and only the side word swapped; with "Remote" and "Pair", L_REMOTE_PAIR_78 reads
            // "Remote Pair 7,8".
            L_REMOTE_PAIR_12 = String.Format("{0} {1} 1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_36 = String.Format("{0} {1} 3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_45 = String.Format("{0} {1} 4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_78 = String.Format("{0} {1} 7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);

            // Local pair-combination labels follow the same hyphenated pin layout as the
            // unprefixed combinations, giving for example "Local Pair 1,2-3,6".
            L_LOCAL_PAIR_1236 = String.Format("{0} {1} 1,2-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_1245 = String.Format("{0} {1} 1,2-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_1278 = String.Format("{0} {1} 1,2-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_3645 = String.Format("{0} {1} 3,6-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_3678 = String.Format("{0} {1} 3,6-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4578 = String.Format("{0} {1} 4,5-7,8", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            // These six hold the local combinations with the second pair written first, for
            // example "Local Pair 3,6-1,2".
            L_LOCAL_PAIR_3612 = String.Format("{0} {1} 3,6-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4512 = String.Format("{0} {1} 4,5-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7812 = String.Format("{0} {1} 7,8-1,2", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4536 = String.Format("{0} {1} 4,5-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7836 = String.Format("{0} {1} 7,8-3,6", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7845 = String.Format("{0} {1} 7,8-4,5", GlobalStrings.TestResult_Local, GlobalStrings.TestResult_Pair);

            // Remote versions of the twelve ordered combinations, in the same order as the local
            // block: six forward pairings, then six reversed ones such as "Remote Pair 7,8-4,5".
            L_REMOTE_PAIR_1236 = String.Format("{0} {1} 1,2-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_1245 = String.Format("{0} {1} 1,2-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_1278 = String.Format("{0} {1} 1,2-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_3645 = String.Format("{0} {1} 3,6-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_3678 = String.Format("{0} {1} 3,6-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4578 = String.Format("{0} {1} 4,5-7,8", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_3612 = String.Format("{0} {1} 3,6-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4512 = String.Format("{0} {1} 4,5-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7812 = String.Format("{0} {1} 7,8-1,2", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4536 = String.Format("{0} {1} 4,5-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7836 = String.Format("{0} {1} 7,8-3,6", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7845 = String.Format("{0} {1} 7,8-4,5", GlobalStrings.TestResult_Remote, GlobalStrings.TestResult_Pair);

			//Menustrip
			fileToolStripMenuItem.Text = GlobalStrings.Menustrip_File;
			// Menu captions take resource strings as they are, with nothing appended, so their
			// wording changes only through GlobalStrings.
			exitToolStripMenuItem.Text = GlobalStrings.Menustrip_Exit;
			exportToolStripMenuItem.Text = GlobalStrings.Menustrip_Export;
			settingsToolStripMenuItem.Text = GlobalStrings.Menustrip_Settings;
			yAxisScaleToolStripMenuItem.Text = GlobalStrings.Menustrip_YAxis_Scale;
			xAxisScaleToolStripMenuItem.Text = GlobalStrings.Menustrip_XAxis_Scale;
			markersToolStripMenuItem.Text = GlobalStrings.Menustrip_Markers;
			worstMarginToolStripMenuItem.Text = GlobalStrings.Menustrip_Worst_Margin;
			invertedToolStripMenuItem.Text = GlobalStrings.Menustrip_Inverted;
			linearToolStripMenuItem.Text = GlobalStrings.Menustrip_Linear;
			logarithmicToolStripMenuItem.Text = GlobalStrings.Menustrip_Logarithmic;
			ethernetStandardsToolStripMenuItem.Text = GlobalStrings.Menustrip_Ethernet_Standards;

			//Context Menustrip
			worstCaseToolStripMenuItem.Text = GlobalStrings.Presentation_Worst_Case;
			// This context menu entry reuses Menustrip_Worst_Margin, the same string as the main
			// menu's worstMarginToolStripMenuItem, so editing that one resource changes both
			// captions together.
			worstMarginToolStripMenuItem1.Text = GlobalStrings.Menustrip_Worst_Margin;
			worstValueToolStripMenuItem.Text = GlobalStrings.Menustrip_Worst_Value;

			//Tab pages
			((Control)orientedTextLabelLocal).Text = GlobalStrings.TestResult_Local;
			((Control)orientedTextLabelRemote).Text = GlobalStrings.TestResult_Remote;

			// Each tab caption is a single resource string, except the length-and-delay and
			// impedance tabs, which are adjusted below.
			tabPageSummary.Text = GlobalStrings.TestResult_Summary;
            tabPageInsertionLoss.Text = GlobalStrings.TestResult_Insertion_Loss;
            tabPageReturnLoss.Text = GlobalStrings.TestResult_Return_Loss;
            tabPageNEXT.Text = GlobalStrings.TestResult_NEXT;
            tabPagePSNEXT.Text = GlobalStrings.TestResult_PSNEXT;
            tabPageACRF.Text = GlobalStrings.TestResult_ACRF;
            tabPagePSACRF.Text = GlobalStrings.TestResult_PSACRF;
            tabPageACRN.Text = GlobalStrings.TestResult_ACRN;
            tabPagePSACRN.Text = GlobalStrings.TestResult_PSACRN;
            // The caption joins two separate resource strings with a literal " & " between them,
            // so the joining symbol is the same in every language.
            tabPageLengthDelay.Text = GlobalStrings.TestResult_Length + " & " + GlobalStrings.TestResult_Delay;
            tabPageResistance.Text = GlobalStrings.TestResult_Resistance;
            tabPageNEXTLocator.Text = GlobalStrings.TestResult_NEXT_Locator;
            tabPageRLLocator.Text = GlobalStrings.TestResult_RL_Locator;
			// The impedance tab caption gets a literal asterisk after the localized word; the
			// asterisk is not part of the resource string.
			tabPageImpedance.Text = GlobalStrings.TestResult_Impedance + "*";
			tabPageOverview.Text = GlobalStrings.Presentation_Overview;
			tabPageTestSettings.Text = GlobalStrings.Presentation_Test_Settings;
			tabPageTestProbes.Text = GlobalStrings.Presentation_Test_Probes;
			tabPageTestOptions.Text = GlobalStrings.Presentation_TestOptions;
			tabPageCrossover.Text = GlobalStrings.Presentation_Crossover;
			tabPagePlotsOverview.Text = GlobalStrings.PlotsOverttxt;
			tabPageTestOptions.Text = GlobalStrings.TestOptionstxt;
			//DataGridView
			dataGridViewTextBoxColumnOverviewMeasurement.HeaderText = GlobalStrings.TestResult_Measurement;
			// Grid headers that name a measurement or result take a bare resource string. Numeric
			// columns further down add a unit in parentheses, which is never localized; with a
			// margin word of "Margin", the next-but-one header reads "Margin (dB)".
			PassFail.HeaderText = GlobalStrings.TestResult_Result;
			dataGridViewTextBoxColumnOverviewMeasurementTitle.HeaderText = GlobalStrings.TestResult_Measurement;
			dataGridViewTextBoxColumnOverviewMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnLocal.HeaderText = GlobalStrings.TestResult_Local;
			dataGridViewTextBoxColumnRemote.HeaderText = GlobalStrings.TestResult_Remote;
            dataGridViewTextBoxColumnLocalOverview.HeaderText = GlobalStrings.TestResult_Local;
            dataGridViewTextBoxColumnRemoteOverview.HeaderText = GlobalStrings.TestResult_Remote;
			// Each measurement grid from insertion loss through PSACRN gets the same five headers:
			// pair, then value, limit and margin in dB, then frequency in MHz. A new measurement
			// grid of this kind should repeat the pattern so its columns read like the others.
			dataGridViewTextBoxColumnInsertionLossPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnInsertionLossValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnInsertionLossLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnInsertionLossMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnInsertionLossFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnReturnLossPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnReturnLossValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnReturnLossLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnReturnLossMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnReturnLossFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnNEXTPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnNEXTValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnNEXTLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnNEXTMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnNEXTFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnPSNEXTPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnPSNEXTValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnPSNEXTLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnPSNEXTMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnPSNEXTFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnACRFPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnACRFValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnACRFLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnACRFMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnACRFFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnPSACRFPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnPSACRFValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnPSACRFLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnPSACRFMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnPSACRFFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnACRNPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnACRNValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnACRNLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnACRNMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnACRNFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
			dataGridViewTextBoxColumnPSACRNPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnPSACRNValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
			dataGridViewTextBoxColumnPSACRNLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
			dataGridViewTextBoxColumnPSACRNMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
			dataGridViewTextBoxColumnPSACRNFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";

            // The NEXT locator and RL locator grids use the same five-column layout and units as
            // the measurement grids above.
            dataGridViewTextBoxColumnNEXTLocatorPair.HeaderText = GlobalStrings.TestResult_Pair;
            dataGridViewTextBoxColumnNEXTLocatorValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
            dataGridViewTextBoxColumnNEXTLocatorLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
            dataGridViewTextBoxColumnNEXTLocatorMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
            dataGridViewTextBoxColumnNEXTLocatorFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";
            dataGridViewTextBoxColumnRLLocatorPair.HeaderText = GlobalStrings.TestResult_Pair;
            dataGridViewTextBoxColumnRLLocatorValue.HeaderText = GlobalStrings.TestResult_Value + " (dB)";
            dataGridViewTextBoxColumnRLLocatorLimit.HeaderText = GlobalStrings.TestResult_Limit + " (dB)";
            dataGridViewTextBoxColumnRLLocatorMargin.HeaderText = GlobalStrings.TestResult_Margin + " (dB)";
            dataGridViewTextBoxColumnRLLocatorFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";

            // Impedance columns keep the five-column layout but show value, limit and margin in
            // Ohms instead of dB, while frequency stays in MHz.
            dataGridViewTextBoxColumnImpedancePair.HeaderText = GlobalStrings.TestResult_Pair;
            dataGridViewTextBoxColumnImpedanceValue.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
            dataGridViewTextBoxColumnImpedanceLimit.HeaderText = GlobalStrings.TestResult_Limit + " (Ohms)";
            dataGridViewTextBoxColumnImpedanceMargin.HeaderText = GlobalStrings.TestResult_Margin + " (Ohms)";
            dataGridViewTextBoxColumnImpedanceFreq.HeaderText = GlobalStrings.TestResult_Frequency + " (MHz)";

            dataGridViewTextBoxColumnLengthPair.HeaderText = GlobalStrings.TestResult_Pair;

            // A LengthUnit of 0 selects metres and any other value selects feet. The setting is
            // read only while this method runs, so a later change to it leaves these headers as
            // they are until the method runs again.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                dataGridViewTextBoxColumnLength.HeaderText = GlobalStrings.TestResult_Value + " (m)";
                dataGridViewTextBoxColumnLengthLimit.HeaderText = GlobalStrings.TestResult_Limit + " (m)";
            }
            else
            {
                dataGridViewTextBoxColumnLength.HeaderText = GlobalStrings.TestResult_Value + " (ft)";
                dataGridViewTextBoxColumnLengthLimit.HeaderText = GlobalStrings.TestResult_Limit + " (ft)";
            }
			
			// Delay value and limit headers always show nanoseconds, whatever the length unit.
			dataGridViewTextBoxColumnDelayPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnDelayLimit.HeaderText = GlobalStrings.TestResult_Limit + " (ns)";
			dataGridViewTextBoxColumnDelay.HeaderText = GlobalStrings.TestResult_Value + " (ns)";

			// Resistance value and limit headers show Ohms, and the overview pair column after
			// them takes the plain pair word.
			dataGridViewTextBoxColumnResistancePair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxColumnResistanceLimit.HeaderText = GlobalStrings.TestResult_Limit + " (Ohms)";
			dataGridViewTextBoxColumnResistance.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";			
			dataGridViewTextBoxColumnOverviewPair.HeaderText = GlobalStrings.TestResult_Pair;

            // The overview length column repeats the same LengthUnit test as the length grid
            // above, and both checks must stay in step. If only one is changed, the two grids will
            // show different units for the same measurement.
            if (Properties.Settings.Default.LengthUnit == 0)
			    dataGridViewTextBoxColumnOverviewLength.HeaderText = GlobalStrings.TestResult_Value + " (m)";
            else
                dataGridViewTextBoxColumnOverviewLength.HeaderText = GlobalStrings.TestResult_Value + " (ft)";

			dataGridViewTextBoxColumnOverviewDelay.HeaderText = GlobalStrings.TestResult_Value + " (ns)";
			dataGridViewTextBoxColumnOverviewResistance.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
			// These overview headers take bare resource strings with no unit suffix, unlike the
			// length, delay and resistance columns beside them.
			dataGridViewTextBoxColumnOverviewMinLength.HeaderText = GlobalStrings.TestResult_Min_Length;
			dataGridViewTextBoxColumnOverviewDelaySkew.HeaderText = GlobalStrings.TestResult_Delay_Skew;
			dataGridViewTextBoxColumnOverviewDelta.HeaderText = GlobalStrings.TestResult_Delta;
			// Each of these two column groups has a limit and a value header in Ohms and another
			// limit and value pair in percent, so every quantity appears in both units.
			dataGridViewTextBoxDCRUIPPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxDCRUIPLimitOhms.HeaderText = GlobalStrings.TestResult_Limit + " (Ohms)";
			dataGridViewTextBoxDCRUIPValueOhms.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
			dataGridViewTextBoxDCRUIPLimitPercent.HeaderText = GlobalStrings.TestResult_Limit + " (%)";
			dataGridViewTextBoxDCRUIPValuePercent.HeaderText = GlobalStrings.TestResult_Value + " (%)";
			dataGridViewTextBoxDCRUPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxDCRULimitOhms.HeaderText = GlobalStrings.TestResult_Limit + " (Ohms)";
			dataGridViewTextBoxDCRUValOhms.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
			dataGridViewTextBoxDCRULimitPercen.HeaderText = GlobalStrings.TestResult_Limit + " (%)";
			dataGridViewTextBoxDCRUValPercen.HeaderText = GlobalStrings.TestResult_Value + " (%)";
			// These two column sets have only pair and value headers, in Ohms and in percent, with
			// no limit column.
			dataGridViewTextBoxPair.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxValueOhms.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
			dataGridViewTextBoxValuePercen.HeaderText = GlobalStrings.TestResult_Value + " (%)";
			dataGridViewTextBoxPair1.HeaderText = GlobalStrings.TestResult_Pair;
			dataGridViewTextBoxValueOhms1.HeaderText = GlobalStrings.TestResult_Value + " (Ohms)";
			dataGridViewTextBoxValuePercen1.HeaderText = GlobalStrings.TestResult_Value + " (%)";
			//GroupBoxes
			grouperInsertionLossSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			// Each measurement page has two groupers: a settings one, titled with the menu's
			// Settings string, and a worst-case one, titled with the same string as the context
			// menu's worst-case item. So one resource edit renames every matching grouper.
			grouperInsertionLossWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperReturnLossSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperReturnLossWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperNEXTSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperNEXTWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperPSNEXTSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperPSNEXTWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperACRFSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperACRFWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperPSACRFSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
            grouperPSACRFWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;

			grouperACRNSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperACRNWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
			grouperPSACRNSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
			grouperPSACRNWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;

            grouperNEXTLocatorSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
            grouperNEXTLocatorWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;
            grouperRLLocatorSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
            grouperRLLocatorWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;

            grouperImpedanceSettings.GroupTitle = GlobalStrings.Menustrip_Settings;
            grouperImpedanceWorstCase.GroupTitle = GlobalStrings.Presentation_Worst_Case;

			// The insertion loss and locator group boxes are titled with the pair word, because
			// their check boxes below have no local or remote split.
			groupBoxInsertionLoss.Text = GlobalStrings.TestResult_Pair;
            groupBoxNEXTLocator.Text = GlobalStrings.TestResult_Pair;
            groupBoxRLLocator.Text = GlobalStrings.TestResult_Pair;

			// The other measurement pages each have a local and a remote group box, titled with
			// the bare side words.
			groupBoxLocalReturnLoss.Text = GlobalStrings.TestResult_Local;
			groupBoxRemoteReturnLoss.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalNEXT.Text = GlobalStrings.TestResult_Local;
			groupBoxRemoteNEXT.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalPSNEXT.Text = GlobalStrings.TestResult_Local;
			groupBoxRemotePSNEXT.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalACRF.Text = GlobalStrings.TestResult_Local;
			groupBoxRemoteACRF.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalPSACRF.Text = GlobalStrings.TestResult_Local;
			groupBoxRemotePSACRF.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalACRN.Text = GlobalStrings.TestResult_Local;
			groupBoxRemoteACRN.Text = GlobalStrings.TestResult_Remote;
			groupBoxLocalPSACRN.Text = GlobalStrings.TestResult_Local;
			groupBoxRemotePSACRN.Text = GlobalStrings.TestResult_Remote;

            groupBoxLocalImpedance.Text = GlobalStrings.TestResult_Local;
            groupBoxRemoteImpedance.Text = GlobalStrings.TestResult_Remote;

			// Insertion loss offers one "All" box plus four single-pair boxes, and these use the
			// unprefixed labels because the page has no side split.
			checkBoxInsertionLossAllPairs.Text = GlobalStrings.Presentation_All;
			checkBoxInsertionLossPair12.Text = L_PAIR_12;
			checkBoxInsertionLossPair36.Text = L_PAIR_36;
			checkBoxInsertionLossPair45.Text = L_PAIR_45;
			checkBoxInsertionLossPair78.Text = L_PAIR_78;

			// The side-level boxes are built by plain concatenation rather than from an L_ field.
			// With "Local" and "Pair" this gives "Local Pair", which is L_LOCAL_PAIR_12 without
			// the trailing " 1,2". The individual boxes that follow take the side-specific
			// single-pair labels.
			checkBoxReturnLossLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxReturnLossRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            checkBoxReturnLossLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxReturnLossLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxReturnLossLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxReturnLossLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxReturnLossRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxReturnLossRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxReturnLossRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxReturnLossRemotePair78.Text = L_REMOTE_PAIR_78;

            // NEXT boxes are per combination of two pairs, so each side gets the six forward
            // combination labels, for example "Local Pair 1,2-4,5".
            checkBoxNEXTLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxNEXTRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            checkBoxNEXTLocalPair1236.Text = L_LOCAL_PAIR_1236;
            checkBoxNEXTLocalPair1245.Text = L_LOCAL_PAIR_1245;
            checkBoxNEXTLocalPair1278.Text = L_LOCAL_PAIR_1278;
            checkBoxNEXTLocalPair3645.Text = L_LOCAL_PAIR_3645;
            checkBoxNEXTLocalPair3678.Text = L_LOCAL_PAIR_3678;
            checkBoxNEXTLocalPair4578.Text = L_LOCAL_PAIR_4578;

            checkBoxNEXTRemotePair1236.Text = L_REMOTE_PAIR_1236;
            checkBoxNEXTRemotePair1245.Text = L_REMOTE_PAIR_1245;
            checkBoxNEXTRemotePair1278.Text = L_REMOTE_PAIR_1278;
            checkBoxNEXTRemotePair3645.Text = L_REMOTE_PAIR_3645;
            checkBoxNEXTRemotePair3678.Text = L_REMOTE_PAIR_3678;
            checkBoxNEXTRemotePair4578.Text = L_REMOTE_PAIR_4578;

            // PSNEXT boxes are per single pair, so each side takes the four side-specific
            // single-pair labels instead of combinations.
            checkBoxPSNEXTLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxPSNEXTRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            checkBoxPSNEXTLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxPSNEXTLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxPSNEXTLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxPSNEXTLocalPair78.Text = L_LOCAL_PAIR_78;

            checkBoxPSNEXTRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxPSNEXTRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxPSNEXTRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxPSNEXTRemotePair78.Text = L_REMOTE_PAIR_78;

            checkBoxACRFLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxACRFRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            // ACRF boxes cover all twelve ordered pairings, both forward and reversed, and take
            // the unprefixed L_PAIR_ labels on both sides. As a result, a local and a remote box
            // for the same pairing show identical text, for example "Pair 3,6-1,2".
            checkBoxACRFLocalPair1278.Text = L_PAIR_1278;
            checkBoxACRFLocalPair3612.Text = L_PAIR_3612;
            checkBoxACRFLocalPair4512.Text = L_PAIR_4512;
            checkBoxACRFLocalPair4536.Text = L_PAIR_4536;
            checkBoxACRFLocalPair7836.Text = L_PAIR_7836;
            checkBoxACRFLocalPair7845.Text = L_PAIR_7845;
            checkBoxACRFLocalPair7812.Text = L_PAIR_7812;
            checkBoxACRFLocalPair1236.Text = L_PAIR_1236;
            checkBoxACRFLocalPair1245.Text = L_PAIR_1245;
            checkBoxACRFLocalPair3645.Text = L_PAIR_3645;
            checkBoxACRFLocalPair3678.Text = L_PAIR_3678;
            checkBoxACRFLocalPair4578.Text = L_PAIR_4578;
            checkBoxACRFRemotePair1278.Text = L_PAIR_1278;
            checkBoxACRFRemotePair3612.Text = L_PAIR_3612;
            checkBoxACRFRemotePair4512.Text = L_PAIR_4512;
            checkBoxACRFRemotePair4536.Text = L_PAIR_4536;
            checkBoxACRFRemotePair7836.Text = L_PAIR_7836;
            checkBoxACRFRemotePair7845.Text = L_PAIR_7845;
            checkBoxACRFRemotePair7812.Text = L_PAIR_7812;
            checkBoxACRFRemotePair1236.Text = L_PAIR_1236;
            checkBoxACRFRemotePair1245.Text = L_PAIR_1245;
            checkBoxACRFRemotePair3645.Text = L_PAIR_3645;
            checkBoxACRFRemotePair3678.Text = L_PAIR_3678;
            checkBoxACRFRemotePair4578.Text = L_PAIR_4578;

            checkBoxPSACRFLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxPSACRFRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            // PSACRF uses per-pair boxes with side-specific single-pair labels, in the same layout
            // as PSNEXT.
            checkBoxPSACRFLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxPSACRFLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxPSACRFLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxPSACRFLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxPSACRFRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxPSACRFRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxPSACRFRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxPSACRFRemotePair78.Text = L_REMOTE_PAIR_78;

            checkBoxACRNLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxACRNRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            // ACRN follows the NEXT layout: six forward combination labels per side, prefixed with
            // the side word.
            checkBoxACRNLocalPair1236.Text = L_LOCAL_PAIR_1236;
            checkBoxACRNLocalPair1245.Text = L_LOCAL_PAIR_1245;
            checkBoxACRNLocalPair1278.Text = L_LOCAL_PAIR_1278;
            checkBoxACRNLocalPair3645.Text = L_LOCAL_PAIR_3645;
            checkBoxACRNLocalPair3678.Text = L_LOCAL_PAIR_3678;
            checkBoxACRNLocalPair4578.Text = L_LOCAL_PAIR_4578;
            checkBoxACRNRemotePair1236.Text = L_REMOTE_PAIR_1236;
            checkBoxACRNRemotePair1245.Text = L_REMOTE_PAIR_1245;
            checkBoxACRNRemotePair1278.Text = L_REMOTE_PAIR_1278;
            checkBoxACRNRemotePair3645.Text = L_REMOTE_PAIR_3645;
            checkBoxACRNRemotePair3678.Text = L_REMOTE_PAIR_3678;
            checkBoxACRNRemotePair4578.Text = L_REMOTE_PAIR_4578;

            checkBoxPSACRNLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxPSACRNRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            // PSACRN follows the PSNEXT layout: four single-pair labels per side, prefixed with
            // the side word.
            checkBoxPSACRNLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxPSACRNLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxPSACRNLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxPSACRNLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxPSACRNRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxPSACRNRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxPSACRNRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxPSACRNRemotePair78.Text = L_REMOTE_PAIR_78;

            // The NEXT locator boxes take the six forward combination labels without a side
            // prefix, matching the single pair-titled group box set above.
            checkBoxNEXTLocatorPair1236.Text = L_PAIR_1236;
            checkBoxNEXTLocatorPair1245.Text = L_PAIR_1245;
            checkBoxNEXTLocatorPair1278.Text = L_PAIR_1278;
            checkBoxNEXTLocatorPair3645.Text = L_PAIR_3645;
            checkBoxNEXTLocatorPair3678.Text = L_PAIR_3678;
            checkBoxNEXTLocatorPair4578.Text = L_PAIR_4578;
            // The RL locator boxes take the four unprefixed single-pair labels, like the insertion
            // loss page.
            checkBoxRLLocatorPair12.Text = L_PAIR_12;
            checkBoxRLLocatorPair36.Text = L_PAIR_36;
            checkBoxRLLocatorPair45.Text = L_PAIR_45;
            checkBoxRLLocatorPair78.Text = L_PAIR_78;

            // Impedance uses per-side, per-pair boxes like return loss: concatenated side-level
            // boxes followed by the four local and four remote single-pair labels.
            checkBoxImpedanceLocalPairs.Text = GlobalStrings.TestResult_Local + " " + GlobalStrings.TestResult_Pair;
            checkBoxImpedanceRemotePairs.Text = GlobalStrings.TestResult_Remote + " " + GlobalStrings.TestResult_Pair;
            checkBoxImpedanceLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxImpedanceLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxImpedanceLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxImpedanceLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxImpedanceRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxImpedanceRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxImpedanceRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxImpedanceRemotePair78.Text = L_REMOTE_PAIR_78;
		}
	}
	#endregion
}
