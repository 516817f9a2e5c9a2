/*
 * Renders the detail sections of one copper cable test onto PDF pages: a wiremap block, a length
 * and delay table, insertion loss, return loss, NEXT, ACRF and ACRN blocks with graphs, a
 * power-sum block and a network compliance line. Each public create method opens an XGraphics on
 * the given page and writes headings, multi-row columns, images and graph panes through helpers
 * inherited from PDFObjWriter. It grows a frame rectangle around what it writes, draws that frame
 * and disposes the graphics object. It then returns a point from the origin rectangle resized to
 * the frame, which the caller uses to place the next block. All methods read the shared
 * copper_test_result and validity, so the CopperTestResult property must be assigned before any of
 * them runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using System.Drawing;
using PdfSharp.Drawing;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using ZedGraph;
using eXport.APIs.PostProcessingModule;
using eXport.Properties;
using eXport.Localization;

namespace eXport.APIs.ReportModule.PDF
{
    /// <summary>
    /// PDF Templet for Coperr Results
    /// </summary>
    public class PDFCopperTemplate : PDFObjWriter, ICopperPDFDetailReport
    {
        #region Definition

        /// <summary>
        /// Width of one frequency graph pane. The RF blocks reserve twice this width, plus one
        /// margin, at the right edge of their frame, so a Local pane and, when remote data is
        /// shown, a Remote pane fit side by side. The pane height is not fixed: it is taken from
        /// the frame height after the text table has been written, so a taller table gives taller
        /// graphs.
        /// </summary>
        private const Int32 GRAPHPANE_WIDTH = 125;
        /// <summary>
        /// Height of the icon and wiremap picture strip when the result table beside it is not
        /// printed, that is when the wiremap failed or only the wiremap was tested. When the table
        /// is printed, the strip height follows the table height instead.
        /// </summary>
        private const int WRMAP_Height = 50;

        #endregion

        #region Property & Variables

        /// <summary>
        /// Copper Test Result
        /// </summary>
        private CopperTestResult copper_test_result;
        /// <summary>
        /// Every create method reads the result through the backing field. Assigning through this
        /// property, rather than to the field, is what keeps the validity flags in step with the
        /// cable's pair count, so callers must set it once per result before drawing any block.
        /// </summary>
        public CopperTestResult CopperTestResult
        {
            get { return copper_test_result; }
            set
            {
                copper_test_result = value;
                // Recomputed on every assignment from the pair-count text, so the per-pair and
                // per-combination flags always describe the result currently held. Assigning null
                // throws here, because autotest_info_copper is read from the new value right after
                // the field is stored.
                validity = CopperPostProcessing.getPSValidity(copper_test_result.autotest_info_copper.cableNoOfPairs);
            }
        }

        /// <summary>
        /// Pair and pair-combination flags derived in the setter. The RF blocks test them one by
        /// one to decide which measured arrays become graph curves, and pass the whole value to the
        /// worst-margin and worst-value helpers. Until the property is first assigned it holds its
        /// default value.
        /// </summary>
        CopperPostProcessing.PSFourPairsValidity validity;


        /// <summary>
        /// Name of the current block's ResultType, written by each RF block through
        /// Convert.ToString on the enum. It drives the verdict switch, and it is compared with FAIL
        /// to decide whether worst rows are drawn in red. It is a shared field that no block
        /// clears, so each block must assign it before writing its rows.
        /// </summary>
        private string temstr;
        #endregion Variables

        #region WireMap Parameter

        /// <summary>
        /// Draws the wiremap block. A bold heading carries the wiremap verdict. When the wiremap
        /// did not fail and more than the wiremap was tested, a label, value, limit and margin
        /// table follows at the right. At the left sits a strip of device icon, wiremap picture and
        /// second device icon, with the measured length centred above it and the pairing and shield
        /// result below it. The method returns getRectRegionPoint on origin_rect after its size has
        /// been set to the drawn frame, so rect_region chooses the corner the caller continues
        /// from.
        /// </summary>
        public XRect createWireMapParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // One graphics object serves the whole call and is disposed just before returning.
            // That lets the next block open its own XGraphics on the same page.
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            // orect remembers where the picture strip starts, for centring the length label. trect
            // marks the line one margin below the first icon, where the pairing and shield text
            // are written once the strip and the label are done.
            XRect orect, trect;
            // Height given to the picture strip. It ends as WRMAP_Height when the table is
            // skipped, as the full table height when the table has no unbalance rows, and as the
            // table height minus dbllenght when IP or pair-to-pair rows are present.
            double x_limit = 0;

            // Set only when the table is printed without IP or pair-to-pair rows. In that case, as
            // when the table is skipped, the frame is grown around the picture strip and the
            // pairing line rather than around the table.
            bool nosheildgrp = false;

            // When true, the Limit column prints a dash for length and propagation delay and
            // prints the NVP and delay skew limits without range checks. When false, every limit
            // goes through the ERROR_CODE range tests. It is true if checkVersion accepts the
            // local software version against 6.2.0, or if the length limit is exactly 99999.
            bool constructioncheck = CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || copper_test_result.limit_ldi.Limit_length == 99999;
            // Each option is read by ANDing the copper_parameters mask with its bit. A non-zero
            // result turns on that option's two extra rows, one in Ohms and one in percent, in the
            // label, value, limit and margin columns alike.
            bool IPchk = ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_IP) > 0);
            bool P2Pchk = ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_PAIR2PAIR) > 0);

            // The table is printed only when both tests hold: the wiremap did not fail, and the
            // mask is not exactly the bare wiremap value. The second test compares the whole mask
            // for equality, so a mask with the wiremap bit plus any other bit still passes.
            bool conditionchk = copper_test_result.copper_summary.wiremap_result != ResultType.FAIL && copper_test_result.copper_summary.copper_parameters != CopperTestParameter.bWiremap;

            // The frame starts at full width but only two margins tall, and
            // getIncrementRectBoxSize enlarges nbox from it as content is written. rect_workhorse
            // keeps the first text position so the table can later start level with the heading
            // line.
            var border_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rect = new XRect(new XPoint(border_rect.X + StringSpaceMargin, border_rect.Y + StringSpaceMargin), new XSize());
            XRect rect_workhorse = rect;
            XRect nbox = border_rect;
            #endregion prepare

            // The heading is written with TopRight, so the verdict that follows continues on the
            // same line to the right of it.
            rect = writeString(string.Format("{0}:", GlobalStrings.Report_Copper_Wiremap), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

            // This compound test recurs in three places. It holds when there are no IP and no
            // pair-to-pair rows, when the wiremap failed, or when only the wiremap was tested.
            // When it holds the frame is grown around the heading line here, because no table will
            // be drawn or the table is no taller than the picture strip.
            if ((!IPchk && !P2Pchk) || copper_test_result.copper_summary.wiremap_result == ResultType.FAIL || copper_test_result.copper_summary.copper_parameters == CopperTestParameter.bWiremap)
            {
                nbox = getIncrementRectBoxSize(rect, border_rect, RectRegion.BottomLeft);
            }

            // Height of two RegularFont lines, plus the bold heading line, plus two margins. When
            // unbalance rows make the table taller, this amount is subtracted from the table
            // height so the picture strip does not stretch to the table's full height.
            double dbllenght = gfx.MeasureString("A", RegularFont, LeftJustified).Height * 2 + gfx.MeasureString(GlobalStrings.Report_Copper_Wiremap, RegularBoldFont, LeftJustified).Height + 2 * StringSpaceMargin;


            // Verdict after the heading. PASS and MPAS print in green, FAIL and MFAI print in red,
            // INFO prints in black, and the M variants get a trailing asterisk. Any other value
            // writes nothing and leaves rect where the heading ended.
            switch (CopperTestResult.copper_summary.wiremap_result)
            {
                case ResultType.PASS:
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case ResultType.MPAS:
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case ResultType.FAIL:
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case ResultType.MFAI:
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case ResultType.INFO:
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }

            // Under the same compound test, the frame now grows to include the verdict line as
            // well.
            if ((!IPchk && !P2Pchk) || copper_test_result.copper_summary.wiremap_result == ResultType.FAIL || copper_test_result.copper_summary.copper_parameters == CopperTestParameter.bWiremap)
            {
                nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
            }

            // Position just after the verdict. The picture strip is placed one margin below this
            // point whether or not the table is printed.
            XRect defaultrect = rect;
            #region Print Left Part
            if (conditionchk)
            {
                // The table is right-aligned: it starts 250 units left of the frame's right edge,
                // less one margin, at the heading's vertical position. The 250-wide picture strip
                // then occupies the left part of the block below the verdict.
                rect.X = nbox.X + nbox.Width - StringSpaceMargin - 250;
                rect.Y = rect_workhorse.Y;
                // Row label column. Each column call returns the rect from which the next column
                // starts. Optional rows are passed as null in the same argument positions in every
                // column, so rows stay aligned whichever options are on. The length label carries
                // (m) or (ft) depending on LengthUnit.
                rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Pair),
                                            string.Format("{0} {1}: ", GlobalStrings.TestResult_Length, Settings.Default.LengthUnit == 0 ? "(m)" : "(ft)"),
                                            string.Format("{0}: ", GlobalStrings.TestResult_Cable_NVP),
                                            string.Format("{0} (ns): ", GlobalStrings.TestResult_Propagational_Delay),
                                            string.Format("{0} (ns): ", GlobalStrings.TestResult_Delay_Skew),
                                            string.Format("{0} (Ohms): ", GlobalStrings.TestResult_DCLoopResistance),
                                            IPchk ? string.Format("{0} (Ohms): ", GlobalStrings.Text_IP.Trim()) : null,
                                            IPchk ? string.Format("{0} (%): ", GlobalStrings.Text_IP.Trim()) : null,
                                            P2Pchk ? string.Format("{0} (Ohms): ", GlobalStrings.Text_P2P.Trim()) : null,
                                            P2Pchk ? string.Format("{0} (%): ", GlobalStrings.Text_P2P.Trim()) : null);

                // A single delay figure derived by getWorstPropDelay from the four pairs'
                // round-trip delays. It is printed in the Value column and subtracted from the
                // delay limit in the Margin column, so both cells use the same number.
                double t_MinDelay = CopperPostProcessing.getWorstPropDelay(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78);
                string strLength;

                // Adds a gap of two margins between columns. The same gap is added before the
                // Limit column and before the Margin column.
                rect.X += 2 * StringSpaceMargin;
                // With the LDI option bit set, the resistance and unbalance rows show the literal
                // text AC in the Value, Limit and Margin columns instead of numbers. Length, NVP,
                // delay and skew are still printed as numbers.
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                {
                    // Length is printed as stored when LengthUnit is 0 and multiplied by
                    // FTtoMFactor otherwise, to one decimal. NVP is stored ten times larger, so
                    // 695 prints as 69.5. Delay and skew print to one decimal.
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Value),
                                                string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.copper_summary.length.f_overall_length : copper_test_result.copper_summary.length.f_overall_length*LengthConvert.FTtoMFactor)),
                                                string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                                string.Format("{0:0.0}", t_MinDelay), string.Format("{0:0.0}", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew),
                                                string.Format("AC"),
                                            IPchk ? string.Format("AC") : null,
                                            IPchk ? string.Format("AC") : null,
                                            P2Pchk ? string.Format("AC") : null,
                                            P2Pchk ? string.Format("AC") : null);
                }
                else
                {
                    // Without LDI, a length above OVERLENGTH prints as a dash in the Value column.
                    // Any other length is converted the same way as in the LDI branch.
                    if (copper_test_result.copper_summary.length.f_overall_length > CopperTestXMLReader.OVERLENGTH)
                        strLength = "-";
                    else
                        strLength = string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.copper_summary.length.f_overall_length : copper_test_result.copper_summary.length.f_overall_length * LengthConvert.FTtoMFactor));
                    
                    // Non-LDI Value column. Loop resistance prints to two decimals. The IP and
                    // pair-to-pair unbalance values print to three decimals in Ohms and to one
                    // decimal in percent, each row only when its option bit is set.
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Value),
                                                strLength,
                                                string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                                string.Format("{0:0.0}", t_MinDelay), string.Format("{0:0.0}", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew),
                                                string.Format("{0:0.00}", copper_test_result.copper_summary.f_overall_resistance),
                                                IPchk ? string.Format("{0:0.000}", copper_test_result.copper_summary.Res_Unbal_PAIR_Val_Overall) : null,
                                                IPchk ? string.Format("{0:0.0}", copper_test_result.copper_summary.Res_Unbal_PAIR_Per_Overall) : null,
                                                P2Pchk ? string.Format("{0:0.000}", copper_test_result.copper_summary.Res_Unbal_P2P_Val_Overall) : null,
                                                P2Pchk ? string.Format("{0:0.0}", copper_test_result.copper_summary.Res_Unbal_P2P_Per_Overall) : null);
                }
                rect.X += 2 * StringSpaceMargin;
                // The Limit column has four variants, chosen by constructioncheck and the LDI bit.
                // In both constructioncheck variants the length and delay rows are dashes, while
                // the NVP and the skew limit print unconditionally.
                if (constructioncheck)
                {
                    if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                    {
                        rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Limit),
                                                string.Format("{0}", "-"),
                                                string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                                string.Format("{0}", "-"), string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew),
                                                string.Format("AC"),
                                                IPchk ? string.Format("AC") : null,
                                                IPchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null);
                    }
                    else
                    {
                        // The constructioncheck variant without LDI prints the loop resistance and
                        // unbalance limits directly, with no ERROR_CODE test on them.
                        rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Limit),
                                                string.Format("{0}", "-"),
                                                string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                                string.Format("{0}", "-"), string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew),
                                                string.Format("{0:0.00}", copper_test_result.limit_ldi.Limit_loop_resistance),
                                                IPchk ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_pair_unbalance) : null,
                                                IPchk ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_pair_unbalance_ratio) : null,
                                                P2Pchk ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_p2p_unbalance) : null,
                                                P2Pchk ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio) : null);
                }
                }
                else
                {
                    // Without constructioncheck, the NVP row is a dash. The length limit is
                    // printed only when it lies strictly between ERROR_CODE and LIMIT_ERROR_CODE,
                    // and the delay and skew limits only when they exceed ERROR_CODE. Any limit
                    // that fails its test prints as a dash.
                    if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                    {
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Limit),
                                                copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length : copper_test_result.limit_ldi.Limit_length * LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew) : "-",
                                                string.Format("AC"),
                                                IPchk ? string.Format("AC") : null,
                                                IPchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null);
                }
                else
                {
                    // The same range tests are applied to the loop resistance and to all four
                    // unbalance limits before they are printed. A limit at or below ERROR_CODE
                    // prints as a dash.
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Limit),
                                                copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length : copper_test_result.limit_ldi.Limit_length * LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew) : "-",
                                                copper_test_result.limit_ldi.Limit_loop_resistance > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.00}", copper_test_result.limit_ldi.Limit_loop_resistance) : "-",
                                                IPchk ? copper_test_result.limit_ldi.Limit_pair_unbalance > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_pair_unbalance) : "-" : null,
                                                IPchk ? copper_test_result.limit_ldi.Limit_pair_unbalance_ratio > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_pair_unbalance_ratio) : "-" : null,
                                                P2Pchk ? copper_test_result.limit_ldi.Limit_p2p_unbalance > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_p2p_unbalance) : "-" : null,
                                                P2Pchk ? copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio) : "-" : null);
                }
                }
                // The last gap before the Margin column. That column is written with TopLeft
                // instead of TopRight, and the rect it returns is what the height and strip
                // calculations below read.
                rect.X += 2 * StringSpaceMargin;

                // Each margin is the limit minus the measured value. A length limit of 90.0 with a
                // measured 72.5 gives 17.5; in feet mode the difference is multiplied by
                // FTtoMFactor. The NVP margin is always a dash, and every other margin requires
                // its limit to pass the range test used in the Limit column.
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                {
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopLeft, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Margin),
                                                copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length : (copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length)*LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay - t_MinDelay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew) : "-",
                                                string.Format("AC"),
                                                IPchk ? string.Format("AC") : null,
                                                IPchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null,
                                                P2Pchk ? string.Format("AC") : null);
                }
                else
                {
                    // The non-LDI Margin column also subtracts loop resistance and the four
                    // unbalance readings from their limits. For example, a 25.00 Ohm limit with
                    // 6.40 measured prints 18.60, and an unbalance limit of 0.200 with 0.035
                    // measured prints 0.165.
                    rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopLeft, UnsymFont, StringHeight,
                                                string.Format("{0}", GlobalStrings.TestResult_Margin),
                                                copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length : (copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length)*LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay - t_MinDelay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew) : "-",
                                                copper_test_result.limit_ldi.Limit_loop_resistance >= CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.00}", copper_test_result.limit_ldi.Limit_loop_resistance - copper_test_result.copper_summary.f_overall_resistance) : "-",
                                                IPchk ? copper_test_result.limit_ldi.Limit_pair_unbalance >= CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_pair_unbalance - copper_test_result.copper_summary.Res_Unbal_PAIR_Val_Overall) : "-" : null,
                                                IPchk ? copper_test_result.limit_ldi.Limit_pair_unbalance_ratio >= CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_pair_unbalance_ratio - copper_test_result.copper_summary.Res_Unbal_PAIR_Per_Overall) : "-" : null,
                                                P2Pchk ? copper_test_result.limit_ldi.Limit_p2p_unbalance >= CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.000}", copper_test_result.limit_ldi.Limit_p2p_unbalance - copper_test_result.copper_summary.Res_Unbal_P2P_Val_Overall) : "-" : null,
                                                P2Pchk ? copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio >= CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_p2p_unbalance_ratio - copper_test_result.copper_summary.Res_Unbal_P2P_Per_Overall) : "-" : null);
                }
                // With IP or pair-to-pair rows, the table grows the frame and the strip is
                // shortened by dbllenght. Without them, the strip takes the full table height and
                // the frame is grown afterwards, around the strip and the pairing line.
                if (IPchk || P2Pchk)
                {
                    x_limit = (rect.Height - dbllenght);
                    nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
                }
                else
                {
                    nosheildgrp = true;
                    x_limit = rect.Height;
                }

            }
            else
            {
                // Table skipped, so the strip gets a fixed height. rect.Height is briefly set to
                // one margin so that, under the compound test, the frame grows only a margin below
                // the verdict. It is then set to WRMAP_Height for the strip.
                x_limit = WRMAP_Height;
                rect.Height = StringSpaceMargin;
                if ((!IPchk && !P2Pchk) || copper_test_result.copper_summary.wiremap_result == ResultType.FAIL || copper_test_result.copper_summary.copper_parameters == CopperTestParameter.bWiremap)
                {
                    nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
                }

                rect.Height = WRMAP_Height;
            }

            #endregion
            #region Right Part (DRAW Graph)
            // The strip starts at the block's left margin, one margin below the verdict line, 250
            // wide and x_limit tall. Each of the three images is placed from the rect returned by
            // the previous one, shifted one margin to the right.
            var wmRect = new XRect(new XPoint(origin_rect.X + StringSpaceMargin, defaultrect.Y + StringSpaceMargin), new XSize(250, x_limit));
            orect = wmRect;
            trect = wmRect;

            // First device icon. trect then moves down by the icon's height plus a margin, to mark
            // where the pairing text will start.
            rect = insertImage(Resources.Report_Device_Icon, gfx, wmRect, RectRegion.TopRight);

            trect.Y += rect.Height + StringSpaceMargin;
            wmRect = new XRect(new XPoint(rect.X + StringSpaceMargin, rect.Y), new XSize(250, x_limit));

            // The wiremap picture comes from getWireMapFromResult, built from the wiremap data,
            // the pair count text, the pairing name, the probe name and the overall shield result
            // cast to int.
            rect = insertImage(CopperPostProcessing.getWireMapFromResult(copper_test_result.copper_summary.wiremap, copper_test_result.autotest_info_copper.cableNoOfPairs, copper_test_result.autotest_info_copper.cablepairing, copper_test_result.autotest_info_common.localprobename, (int)copper_test_result.copper_summary.shieldIntegrity.ResultShieldOverall), gfx, wmRect, RectRegion.TopRight);
            wmRect = new XRect(new XPoint(rect.X + StringSpaceMargin, rect.Y), new XSize(250, x_limit));
            rect = insertImage(Resources.Report_Device_Icon1, gfx, wmRect, RectRegion.TopRight);

            // When the table set no usable frame height, because it was skipped or drawn without
            // unbalance rows, the frame is grown to enclose the picture strip.
            if (!conditionchk || nosheildgrp)
            {
                nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
            }

            // Both copies start at the rect returned after the last icon. rcttemp1 keeps that
            // original X for the centring arithmetic, while rcttemp is moved.
            XRect rcttemp1 = rect, rcttemp = rect;

            string strX;
            // Label for the strip. It is empty when the length exceeds OVERLENGTH; otherwise it is
            // the length to one decimal, two spaces, and (m) or (ft) according to LengthUnit.
            if (copper_test_result.copper_summary.length.f_overall_length > CopperTestXMLReader.OVERLENGTH)
                strX = string.Empty;
            else
                strX = string.Format("{0:0.0}  {1}", (Settings.Default.LengthUnit == 0 ? copper_test_result.copper_summary.length.f_overall_length : copper_test_result.copper_summary.length.f_overall_length * LengthConvert.FTtoMFactor), (Settings.Default.LengthUnit == 0 ? "(m)" : "(ft)"));
            // The label's measured width, needed to centre it over the strip.
            XSize szz = gfx.MeasureString(strX, RegularFont, LeftJustified);

            // Centres the label over the strip: from the returned X, subtract half the distance
            // back to the strip's left edge orect.X, then half the text width. With orect.X 40, a
            // returned X of 290 and a text width of 30, that gives 290 − 125 − 15 = 150, so the
            // text spans 150 to 180 around the midpoint 165. The label is then raised by one
            // margin.
            rcttemp.X = rcttemp.X - (rcttemp1.X - orect.X) / 2 - szz.Width/2;
            rcttemp.Y -= StringSpaceMargin;

            rect = writeString(strX, gfx, RegularFont, BlackBrush, LeftJustified, rcttemp, RectRegion.BottomLeft);
            
            // Returns to the line under the first icon, which trect recorded, for the pairing and
            // shield text.
            rect=trect;

            // The pairing and shield lines are skipped when the probe name contains Coax.
            // String.Contains is case-sensitive, so other spellings do not match.
            if (!copper_test_result.autotest_info_common.localprobename.Contains("Coax"))
            {
                // The pairing line is written TopRight and then nudged one margin right, so any
                // shield text that follows on the same line is separated from it.
                rect = writeString(string.Format("{0}: {1}", GlobalStrings.Report_Copper_Wiremap, copper_test_result.autotest_info_copper.cablepairing), gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);
                rect.X += StringSpaceMargin;

                // The same frame rule as after the strip. When no table height can be relied on,
                // the frame must also cover this line.
                if (!conditionchk || nosheildgrp)
                {
                    nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
                }

                // The shield result appears only when the shield test option bit is set. PASS and
                // MPAS print the same green pass text with no asterisk. Any result other than the
                // four handled prints neither the shield label nor a verdict.
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_ShieldTest) > 0)
                {
                    string shieldLocation = string.Empty;
                    switch (copper_test_result.copper_summary.shieldIntegrity.ResultShieldOverall)
                    { 
                        case ResultType.PASS:
                        case ResultType.MPAS:
                            rect = writeString(GlobalStrings.TestOptions_ShieldTest, gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);
                            rect = writeString(string.Format(": {0}", GlobalStrings.TestResult_Pass), gfx, RegularFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                            break;
                        case ResultType.FAIL:
                        case ResultType.MFAI:
                            // Builds the location text: at both local and remote, at local only,
                            // or at remote only. When neither side reports FAIL the location stays
                            // empty, and the line shows only the fail word.
                            if (copper_test_result.copper_summary.shieldIntegrity.ResultShieldLocal == ResultType.FAIL && copper_test_result.copper_summary.shieldIntegrity.ResultShieldRemote == ResultType.FAIL)
                            {
                                shieldLocation = GlobalStrings.TestResult_AtLocalandRemote;
                            }
                            else if (copper_test_result.copper_summary.shieldIntegrity.ResultShieldLocal == ResultType.FAIL)
                            {
                                shieldLocation = GlobalStrings.TestResult_AtLocal;
                            }
                            else if (copper_test_result.copper_summary.shieldIntegrity.ResultShieldRemote == ResultType.FAIL)
                            {
                                shieldLocation = GlobalStrings.TestResult_AtRemote;
                            }
                            rect = writeString(GlobalStrings.TestOptions_ShieldTest, gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);
                            // When wiremap_result equals the enum's zero value, the fail
                            // explanation from Report_ShieldIntegrity_FailText is appended after
                            // the location. Otherwise only the fail word and the location are
                            // printed.
                            if (copper_test_result.copper_summary.wiremap_result == 0)
                            {
                                rect = writeString(string.Format(": {0} {1} {2}", GlobalStrings.TestResult_Fail, shieldLocation, GlobalStrings.Report_ShieldIntegrity_FailText), gfx, RegularFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                            }
                            else
                            {
                                rect = writeString(string.Format(": {0} {1}", GlobalStrings.TestResult_Fail, shieldLocation), gfx, RegularFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                            }
                            break;
                    }
                }
            }

            #endregion
            // The frame is drawn last, around everything nbox was grown to cover. origin_rect
            // takes the frame's size so that getRectRegionPoint reports the block's full extent to
            // the caller.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion WireMap Parameter

        #region LengthDelay Parameter
        /// <summary>
        /// Draws the length and delay block. A bold heading is followed by a four-column table of
        /// row labels, value, limit and margin for length, NVP, propagation delay and delay skew,
        /// inside a frame. It applies the same limit and margin rules as the wiremap table, has no
        /// resistance rows, and returns a region point from origin_rect sized to the frame.
        /// </summary>
        public XRect createLengthDelayParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            var nbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var box = new XRect(new XPoint(nbox.X + StringSpaceMargin, nbox.Y + StringSpaceMargin), new XSize());
            // Same condition as in the wiremap block. It selects the Limit column variant that
            // shows dashes for length and delay.
            bool constructioncheck = CopperPostProcessing.checkVersion("6.2.0", copper_test_result.autotest_info_common.localsoftver) || copper_test_result.limit_ldi.Limit_length == 99999;
            #endregion prepare

            // The heading uses BottomLeft, so the table starts on the next line. The frame is
            // grown around the heading right after.
            box = writeString(string.Format("{0}:", GlobalStrings.Report_Copper_LengthDelay), gfx, RegularBoldFont, BlackBrush, LeftJustified, box, RectRegion.BottomLeft);

            nbox = getIncrementRectBoxSize(box, nbox, RectRegion.BottomLeft);
            // The label column uses the writeMultiRowsString overload without UnsymFont and
            // StringHeight. The rect it returns grows the frame to the full table height.
            box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight,
                                            string.Format("{0}", GlobalStrings.TestResult_Pair),
                                            string.Format("{0} {1}: ", GlobalStrings.TestResult_Length, Settings.Default.LengthUnit == 0 ? "(m)" : "(ft)"),
                                            string.Format("{0}: ", GlobalStrings.TestResult_Cable_NVP),
                                            string.Format("{0} (ns): ", GlobalStrings.TestResult_Propagational_Delay),
                                            string.Format("{0} (ns): ", GlobalStrings.TestResult_Delay_Skew));

            nbox = getIncrementRectBoxSize(box, nbox, RectRegion.BottomLeft);

            // The same four-pair delay figure as in the wiremap block. It is printed as the value
            // and subtracted from Limit_delay for the margin, so a limit of 555.0 with a delay of
            // 480.3 shows a margin of 74.7.
            double t_MinDelay = CopperPostProcessing.getWorstPropDelay(copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_36,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_45,
                                                                         copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_78);

            box.X += 2 * StringSpaceMargin;

            // Value column: length converted by FTtoMFactor when LengthUnit is not 0, NVP divided
            // by 10 (695 prints 69.5), and delay and skew to one decimal.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
            {
                box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                        string.Format("{0}", GlobalStrings.TestResult_Value),
                                        string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.copper_summary.length.f_overall_length : copper_test_result.copper_summary.length.f_overall_length * LengthConvert.FTtoMFactor)),
                                        string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                        string.Format("{0:0.0}", t_MinDelay), string.Format("{0:0.0}", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew));
            }
            else
            {
                box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                        string.Format("{0}", GlobalStrings.TestResult_Value),
                                        string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.copper_summary.length.f_overall_length : copper_test_result.copper_summary.length.f_overall_length * LengthConvert.FTtoMFactor)),
                                        string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                        string.Format("{0:0.0}", t_MinDelay), string.Format("{0:0.0}", copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew));
            }

            box.X += 2 * StringSpaceMargin;

            // With constructioncheck, the length and delay limits are dashes, and the NVP and skew
            // limit are printed without range checks.
            if (constructioncheck)
            {
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                {
                    box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Limit),
                                            string.Format("{0}", "-"),
                                            string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                            string.Format("{0}", "-"), string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew));

                }
                else
                {
                    box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Limit),
                                            string.Format("{0}", "-"),
                                            string.Format("{0:0.0}", copper_test_result.autotest_info_copper.cableNVP / 10d),
                                            string.Format("{0}", "-"), string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew));
                }
            }
            else
            {
                // Otherwise the NVP limit is a dash. The length limit prints only when strictly
                // between ERROR_CODE and LIMIT_ERROR_CODE, and the delay and skew limits only when
                // above ERROR_CODE.
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
                {
                    box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Limit),
                                            copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length : copper_test_result.limit_ldi.Limit_length * LengthConvert.FTtoMFactor)) : "-",
                                            "-",
                                            copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew) : "-");

                }
                else
                {
                    box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopRight, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Limit),
                                            copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length : copper_test_result.limit_ldi.Limit_length * LengthConvert.FTtoMFactor)) : "-",
                                            "-",
                                            copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew) : "-");
                }
            }
            // Margin column, written with TopLeft: limit minus measured for length, delay and
            // skew, under the same range tests. In feet mode the length difference is multiplied
            // by FTtoMFactor before rounding to one decimal.
            box.X += 2 * StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LDI) > 0)
            {
                box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopLeft, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Margin), copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length : (copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length) * LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay - t_MinDelay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew) : "-");

            }
            else
            {
                box = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, box, RectRegion.TopLeft, UnsymFont, StringHeight,
                                            string.Format("{0}", GlobalStrings.TestResult_Margin), copper_test_result.limit_ldi.Limit_length < CopperTestXMLReader.LIMIT_ERROR_CODE && copper_test_result.limit_ldi.Limit_length > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", (Settings.Default.LengthUnit == 0 ? copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length : (copper_test_result.limit_ldi.Limit_length - copper_test_result.copper_summary.length.f_overall_length) * LengthConvert.FTtoMFactor)) : "-",
                                                "-",
                                                copper_test_result.limit_ldi.Limit_delay > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay - t_MinDelay) : "-", copper_test_result.limit_ldi.Limit_delay_skew > CopperTestXMLReader.ERROR_CODE ? string.Format("{0:0.0}", copper_test_result.limit_ldi.Limit_delay_skew - copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew) : "-");

            }
            // Frame around heading and table. The origin rectangle takes the frame size, so the
            // returned point reflects this block's height.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);

        }
        #endregion LengthDelay Parameter

        #region InsertionLoss Parameter

        /// <summary>
        /// Draws the insertion loss block. It has a heading with verdict, a label column, one Local
        /// worst-margin column and one Local worst-value column, and at the right a single Local
        /// graph of the valid pairs against the limit. Unlike the return loss, NEXT and ACR blocks,
        /// it has no remote column and no remote graph.
        /// </summary>
        public XRect createILParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            XSize size;
            var nbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rrect = new XRect(new XPoint(nbox.X + StringSpaceMargin, nbox.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            // The heading is written TopRight, so the verdict continues on the same line.
            rrect = writeString(string.Format("{0}:", GlobalStrings.TestResult_Insertion_Loss), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight);

            // The enum name text drives the verdict switch and the red-row test below. It is kept
            // in the shared temstr field.
            temstr = Convert.ToString(copper_test_result.copper_summary.IL.testResultType);

            // Verdict label: green for PASS and MPAS, red for FAIL and MFAI, black for INFO, with
            // asterisks on the M variants. A name not listed writes nothing.
            switch (temstr)
            {
                case "PASS":
                    rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                    break;
                case "MPAS":
                    rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                    break;
                case "FAIL":
                    rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                    break;
                case "MFAI":
                    rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                    break;
                case "INFO":
                    rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }

            // The frame grows around the heading line. rrect is then moved back to the block's
            // left margin for the label column.
            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);
            rrect.X = origin_rect.X + StringSpaceMargin;
            // Seven row labels. The value columns that follow each provide a heading and six rows:
            // side, pair name, value, limit, margin and frequency.
            rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight,
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Value), string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin), string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));


            // The frame now covers the full label column. That height also fixes the graph pane
            // height, which is computed later from nbox.
            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

            rrect.X += StringSpaceMargin;

            // Underlined heading over the worst-margin column. Its size is kept so the worst-value
            // heading can later be placed on the same line, to its right.
            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
            size = rrect.Size;

            // Local worst margin, derived from the summary's IL.Local record, the insertion loss
            // limit curve and the sweep frequency table. The boolean argument is false here, while
            // the other RF blocks pass true, and validity limits which pairs are considered.
            WorstCaseValues worstFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.IL.Local, copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                                                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ILPlot, false,
                                                                            validity, copper_test_result.copper_summary.IL.worstPlot.f_worst_margin);

            // A row is red only when the worst margin is negative and the block verdict is exactly
            // FAIL; MFAI stays black. The pair name is the PairwiseRF enum name with its first
            // five characters removed. Limit and margin print a dash unless the limit exceeds
            // ERROR_CODE.
            rrect = writeMultiRowsString(gfx, RegularFont, ((worstFreq.margin < 0) && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopLeft, UnsymFont, StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));
                                         

            // Moves right by one margin and by the heading width, then up by the heading height,
            // so the worst-value heading starts on the worst-margin heading's line.
            rrect.X += StringSpaceMargin;

            rrect.X += size.Width;
            rrect.Y -= size.Height;


            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);

            // Worst value over the four local pair arrays. The search runs from index 0 to the
            // index that getMaxLimitSweepFreqIndex derives from the limit's maximum frequency, the
            // sweep frequency table and the displayed point count.
            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                                                                                false, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points,
                                                                                                                                                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points,
                                                                                                                                                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points,
                                                                                                                                                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points,});

            // Turns that per-plot result into the printable value, limit, margin, pair and
            // frequency for the row below, this time applying validity.
            worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ILPlot, false, validity);

            rrect = writeMultiRowsString(gfx, RegularFont, ((worstFreq.margin < 0) && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopLeft, UnsymFont, StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-", (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));
            rrect.X += StringSpaceMargin; rrect.X += StringSpaceMargin;
            rrect.Y -= size.Height;

            // Frequency index of the local worst margin. It is used here only to set the starting
            // offset for curve sampling.
            var nmarginfreq = CopperPostProcessing.getWorstMarginFreqIndex(copper_test_result.copper_summary.IL.Local, CopperPlot.ILPlot);

            #region Check For PS Results

            //Graph part...Right
            var grh = new XRect(new XPoint(nbox.X + nbox.Width - StringSpaceMargin - GRAPHPANE_WIDTH * 2, nbox.Y + StringSpaceMargin), new XSize(GRAPHPANE_WIDTH, nbox.Height - StringSpaceMargin * 2));

            // Measured curves for the pairs that validity marks as present. Invalid pairs are
            // neither drawn nor used for the axis range.
            List<float[]> y_val = new List<float[]>();

            if (validity.valid12)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points);
            if (validity.valid36)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points);
            if (validity.valid45)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points);
            if (validity.valid78)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points);

            // Measured curves only. The offset argument is the worst-margin index modulo the
            // resolution setting: with index 37 and resolution 5 the offset is 2, and stepping
            // from 2 by 5 reaches 37.
            var curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            // The limit is inserted at index 0, so curveObjs_withlimit[0] is the limit curve that
            // is truncated and drawn separately. The list is reused, so this insert has to come
            // after curveObjs was built.
            y_val.Insert(0, copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points);

            var curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            XPoint max_p, min_p;

            // The axis range covers the limit and all valid measured curves together.
            getXYMaxMinFromCurves(out min_p, out max_p, curveObjs_withlimit);

            // Rounds the X maximum up to a multiple of 20 (97 becomes 100, and an exact 100
            // becomes 120) and fixes the X minimum at 0.
            max_p.X += 20 - max_p.X % 20;       min_p.X = 0;
            // Rounds the Y maximum up to a multiple of 20 unless it is 0. 7.5 becomes 20; −3 also
            // becomes 20, because the C# remainder keeps the dividend's sign and 20 − (−3) = 23.
            max_p.Y += (((max_p.Y == 0) ? 0 : (20 - max_p.Y % 20)));
            // Rounds the Y minimum down to a multiple of 20 unless it is 0. −47 becomes −60 (−47 −
            // 13), an exact −40 also becomes −60, and a positive 5 becomes −20.
            min_p.Y -= (((min_p.Y == 0) ? 0 : (20 + min_p.Y % 20)));

            // Local pane at grh, titled with the Local text, MHz by dB. The y-axis inversion flag
            // passed is the negation of IsYAxisInverted. The limit curve is cut at
            // i_max_limit_freq before drawing, while the measured curves are drawn as built.
            rrect = drawCurvesWithGraphPane(GlobalStrings.TestResult_Local, "MHz", "dB",
                                            gfx, grh, RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                            truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);

            #endregion Check For PS Results

            // The frame is drawn around the heading and table only. The graph was sized from that
            // frame, so the frame does not grow for the graph.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion InsertionLoss Parameter

        #region ReturnLoss Parameter
        /// <summary>
        /// Draws the return loss block in the insertion loss layout, with Remote columns and a
        /// Remote graph added whenever the LTR option bit is clear. Both worst-margin columns come
        /// first, then both worst-value columns. The Local and Remote panes share one axis range,
        /// computed from the local curves and the limit.
        /// </summary>
        public XRect createRLParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            XSize size;
            XRect nbox;
            XRect rrect, grh;
            var box = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rect = new XRect(new XPoint(box.X + StringSpaceMargin, box.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            rect = writeString(string.Format("{0}:", GlobalStrings.TestResult_Return_Loss), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

            // The verdict name for this block, stored in the shared field and used for both the
            // switch and the red-row test.
            temstr = Convert.ToString(copper_test_result.copper_summary.RL.testResultType);
            switch (temstr)
            {
                case "PASS":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MPAS":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "FAIL":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MFAI":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "INFO":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }
            // rrect carries on from the verdict, while rect is kept as a spare rectangle whose X
            // later serves as a horizontal marker.
            rrect = rect;
            nbox = getIncrementRectBoxSize(rrect, box, RectRegion.BottomLeft);
            rrect.X = origin_rect.X + StringSpaceMargin;

            rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight,
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Value),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin),
                                                  string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));

            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

            rrect.X += StringSpaceMargin;

            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
            size = rrect.Size;

            // rect.X marks the right end of the worst-margin heading. If the margin columns end
            // left of it, the worst-value heading is pushed out to it, so it never overlaps the
            // first heading.
            rect.X =  rrect.X + size.Width;

            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq;
            WorstCaseValues worstFreq, worstRemFreq;

            // Local worst margin from the summary's RL.Local record, the return loss limit and the
            // sweep frequencies, with validity applied.
            worstFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.RL.Local, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.RLPlot, true,
                                                                           validity, copper_test_result.copper_summary.RL.worstPlot.f_worst_margin);

            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight, string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-", string.Format("{0:0.00}", worstFreq.freq));

            // The remote worst margin is computed from RL.Remote even when the LTR bit later
            // suppresses its column.
            worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.RL.Remote, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.RLPlot, true, validity, copper_test_result.copper_summary.RL.worstPlot.f_worst_margin);

            rrect.X += StringSpaceMargin;
            // Remote columns appear only when the LTR bit is clear, that is when the masked value
            // is zero.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                             string.Format("{0:0.0}", worstRemFreq.value),
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }

            // Applies the heading marker: the worst-value heading starts no further left than the
            // end of the worst-margin heading, then one margin more.
            if (rrect.X < rect.X)
                rrect.X = rect.X;
            rrect.X += StringSpaceMargin;

            // Back up by the heading height, to the heading line, for the worst-value heading.
            rrect.Y -= size.Height;
            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);

            // Local worst value over all four RL pair arrays up to the limit's maximum frequency
            // index. This call takes no validity flags; validity is passed to the conversion on
            // the next statement.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                                                                           0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                           true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points,
                                                                                                  copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points,
                                                                                                  copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points,
                                                                                                  copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points,});

            worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.RLPlot, true, validity);

            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // The same search over the four remote RL arrays, for the Remote worst-value column.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                                                                               0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points,});

            worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.RLPlot, true, validity);

            rrect.X += StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                             string.Format("{0:0.0}", worstRemFreq.value),
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }

            rrect.X += StringSpaceMargin;
            rrect.Y -= size.Height;

            // Worst-margin frequency index taken from the whole RL summary. Its remainder sets the
            // sampling offset for both the local and the remote graph.
            var nlocmarginfreq = CopperPostProcessing.getWorstMarginFreqIndex(copper_test_result.copper_summary.RL, CopperPlot.RLPlot);

            #region Check For PS Results
            //Graph part...Right
            grh = new XRect(new XPoint(nbox.X + nbox.Width - StringSpaceMargin - GRAPHPANE_WIDTH * 2, nbox.Y + StringSpaceMargin), new XSize(GRAPHPANE_WIDTH, nbox.Height - StringSpaceMargin * 2));

            // Local RL curves for valid pairs only. The same list object is later cleared and
            // refilled for the remote pane.
            List<float[]> y_val = new List<float[]>();

            if (validity.valid12)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points);
            if (validity.valid36)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points);
            if (validity.valid45)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points);
            if (validity.valid78)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points);

            var curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                           nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            // Limit at index 0 for the range calculation and for the truncated limit curve passed
            // to the pane.
            y_val.Insert(0, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points);

            var curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());
            XPoint max_p, min_p;

            // min_p and max_p come from the local curves and the limit only. After rounding they
            // are reused unchanged for the Remote pane, so both panes share the same scales.
            getXYMaxMinFromCurves(out min_p, out max_p, curveObjs_withlimit);

            max_p.X += 20 - max_p.X % 20; min_p.X = 0;
            max_p.Y += (((max_p.Y == 0) ? 0 : (20 - max_p.Y % 20)));
            min_p.Y -= (((min_p.Y == 0) ? 0 : (20 + min_p.Y % 20)));

            // grh receives the rect returned by the Local pane, placed with TopRight, and the
            // Remote pane is drawn from that rect.
            grh = drawCurvesWithGraphPane(GlobalStrings.TestResult_Local, "MHz", "dB",
                                          gfx, grh, RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                          truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);

            // The remote pane is drawn only when the LTR bit is clear, matching the Remote text
            // columns.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                // The shared list is cleared, refilled with the valid remote arrays, and the limit
                // is inserted again at index 0 before the second curve set is built.
                y_val.Clear();
                if (validity.valid12)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points);
                if (validity.valid36)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points);
                if (validity.valid45)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points);
                if (validity.valid78)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points);


                curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                y_val.Insert(0, copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points);

                curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                rrect = drawCurvesWithGraphPane(GlobalStrings.TestResult_Remote, "MHz", "dB", gfx, grh,
                                                RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                                truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);
            }
            #endregion Check For PS Results

            // Frame around heading and table. Both panes were placed inside its right part, using
            // heights taken from it.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        #endregion ReturnLoss Parameter

        #region NextParameter
        /// <summary>
        /// Draws the NEXT block in the return loss layout, but over the six pair combinations.
        /// Combination names come from PairComboRF. Validity is tested per combination: pair_combo
        /// indices 0 to 5 correspond, in order, to the flags 1236, 1245, 1278, 3645, 3678 and 4578.
        /// </summary>
        public XRect createNEXTParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            XSize size;
            XRect nbox;
            XRect rrect, grh;
            var box = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rect = new XRect(new XPoint(box.X + StringSpaceMargin, box.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            rect = writeString(string.Format("{0}:", GlobalStrings.TestResult_NEXT), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

            // Verdict name for NEXT, stored in the shared field before any row colour is chosen.
            temstr = Convert.ToString(copper_test_result.copper_summary.NEXT.testResultType);
            switch (temstr)
            {
                case "PASS":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MPAS":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "FAIL":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MFAI":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "INFO":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }
            rrect = rect;
            nbox = getIncrementRectBoxSize(rrect, box, RectRegion.BottomLeft);
          
            // Label column at the block's left margin, the same seven labels as the other RF
            // blocks.
            rrect.X = origin_rect.X + StringSpaceMargin;
            rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight,
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Value),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin),
                                                  string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));

            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

            rrect.X += StringSpaceMargin;

            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
            size = rrect.Size;

            // Heading marker used to keep the worst-value heading right of the worst-margin
            // heading.
            rect.X = rrect.X + size.Width;

            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq;
            WorstCaseValues worstFreq, worstRemFreq;

            // Local worst margin from the summary's NEXT.Local record and the NEXT limit.
            worstFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.NEXT.Local, copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.NEXTPlot, true, validity, copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin);

            // Combination name: the PairComboRF enum name with its first five characters removed
            // and a hyphen inserted after the second remaining character. A remainder of 1236
            // would print as 12-36.
            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairComboRF)worstFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                         string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // Remote worst margin from NEXT.Remote, computed whether or not its column is shown.
            worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.NEXT.Remote, copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                                                                          copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.NEXTPlot, true, validity, copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin);

            rrect.X += StringSpaceMargin;
            // Remote worst-margin column only when the LTR bit is clear.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                             string.Format("{0:0.0}", worstRemFreq.value),
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }

            // The worst-value heading may not start left of the marker.
            if (rrect.X < rect.X)
                rrect.X = rect.X;

            rrect.X += StringSpaceMargin;

            rrect.Y -= size.Height;
            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);

            // Worst value over all six local NEXT combination arrays, searched up to the limit's
            // maximum frequency index.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                            true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points});

            worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.NEXTPlot, true, validity);

            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairComboRF)worstFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // The same search over the six remote combination arrays.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                                                                               0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points});

            worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_Next.f_pair_data_points,
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.NEXTPlot, true, validity);

            rrect.X += StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                             string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }
            rrect.X += StringSpaceMargin;
            rrect.Y -= size.Height;

            // The worst-margin index from the whole NEXT summary sets the sampling offset of both
            // panes.
            var nlocmarginfreq = CopperPostProcessing.getWorstMarginFreqIndex(copper_test_result.copper_summary.NEXT, CopperPlot.NEXTPlot);

            #region Check For PS Results
            //Graph part...Right
            grh = new XRect(new XPoint(nbox.X + nbox.Width - StringSpaceMargin - GRAPHPANE_WIDTH * 2, nbox.Y + StringSpaceMargin), new XSize(GRAPHPANE_WIDTH, nbox.Height - StringSpaceMargin * 2));

            List<float[]> y_val = new List<float[]>();

            // Each valid combination adds its own array. A curve's position in the list depends on
            // which earlier combinations were valid, so curve order is not fixed.
            if (validity.valid1236)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points);
            if (validity.valid1245)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points);
            if (validity.valid1278)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points);
            if (validity.valid3645)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points);
            if (validity.valid3678)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points);
            if (validity.valid4578)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points);

            var curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            // Limit inserted at index 0 after the measured-only set was built.
            y_val.Insert(0, copper_test_result.updated_limit.Limits_Next.f_pair_data_points);

            var curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            XPoint max_p, min_p;

            getXYMaxMinFromCurves(out min_p, out max_p, curveObjs_withlimit);

            // Same rounding to multiples of 20 as the other RF graphs: X from 0 up to the next
            // multiple above the maximum.
            max_p.X += 20 - max_p.X % 20; min_p.X = 0;
            // Y maximum rounded up, with 0 left as is.
            max_p.Y += (((max_p.Y == 0) ? 0 : (20 - max_p.Y % 20)));
            // Y minimum rounded down, with 0 left as is.
            min_p.Y -= (((min_p.Y == 0) ? 0 : (20 + min_p.Y % 20)));

            // Local pane, with the returned rect reused as the position of the Remote pane.
            grh = drawCurvesWithGraphPane(GlobalStrings.TestResult_Local, "MHz", "dB",
                                          gfx, grh, RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                          truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);

            // The remote NEXT pane shares the local axis range and is drawn only when the LTR bit
            // is clear.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                // The reused list is cleared before the remote arrays are added, so no local
                // curves are carried over.
                y_val.Clear();
                if (validity.valid1236)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points);
                if (validity.valid1245)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points);
                if (validity.valid1278)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points);
                if (validity.valid3645)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points);
                if (validity.valid3678)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points);
                if (validity.valid4578)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points);


                curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                y_val.Insert(0, copper_test_result.updated_limit.Limits_Next.f_pair_data_points);

                curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                rrect = drawCurvesWithGraphPane(GlobalStrings.TestResult_Remote, "MHz", "dB", gfx, grh,
                                                RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                                truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);
            }
            #endregion Check For PS Results
           
            // Frame drawn and disposal done in the same order as the other blocks.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        #endregion Next Parameter

        #region ACRFParameter
        /// <summary>
        /// Draws the ACRF block in the NEXT layout. The worst-margin rows come from the stored ACRF
        /// summary records. The measured data has twelve combination arrays, and two of them are
        /// plotted for each valid combination.
        /// </summary>
        public XRect createACRFParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            XSize size;
            XRect nbox;
            XRect rrect, grh;
            var box = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rect = new XRect(new XPoint(box.X + StringSpaceMargin, box.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            rect = writeString(string.Format("{0}:", GlobalStrings.TestResult_ACRF), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

            // Verdict name for ACRF, stored in the shared field.
            temstr = Convert.ToString(copper_test_result.copper_summary.ACRF.testResultType);
            switch (temstr)
            {
                case "PASS":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MPAS":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "FAIL":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MFAI":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "INFO":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }
            rrect = rect;
            nbox = getIncrementRectBoxSize(rrect, box, RectRegion.BottomLeft);
          
            rrect.X = origin_rect.X + StringSpaceMargin;
            rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight,
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Value),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin),
                                                  string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));

            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

            rrect.X += StringSpaceMargin;

            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
            size = rrect.Size;

            // Heading marker for placing the worst-value heading.
            rect.X =  rrect.X + size.Width;

            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq, wrstRemFreq;

            wrstFreq = CopperPostProcessing.calculateWorstMarginForPairWise(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                                                                0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                                true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points
                });
            // The worst-margin row is built from the summary's stored ACRF.Local record.
            wrstFreq = copper_test_result.copper_summary.ACRF.Local;

            WorstCaseValues worstFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                                                                       copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                       CopperPlot.ACRFPlot, true, validity, copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin);

            // ACRF combination names drop the first ten characters of the PairComboACRF enum name,
            // then a hyphen goes after the second remaining character.
            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}",((PairComboACRF)worstFreq.worst_pair).ToString().Remove(0, 10)).Insert(2,"-"), string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            wrstRemFreq = CopperPostProcessing.calculateWorstMarginForPairWise(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                                                                0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                                true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                                                                                       copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points
                });
            // The remote worst-margin row is built from the summary's stored ACRF.Remote record.
            wrstRemFreq = copper_test_result.copper_summary.ACRF.Remote;

            WorstCaseValues worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstRemFreq, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRFPlot, true, validity, copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin);

            rrect.X += StringSpaceMargin;
            // Remote worst-margin column only when the LTR bit is clear.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboACRF)worstRemFreq.worst_pair).ToString().Remove(0, 10)).Insert(2, "-"),
                                             string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }

            if (rrect.X < rect.X)
                rrect.X = rect.X;
            rrect.X += StringSpaceMargin;

            rrect.Y -= size.Height;
            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);

            // Worst value over all twelve local ACRF arrays, up to the limit's maximum frequency
            // index.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                            true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points});

            worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRFPlot, true, validity);

            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairComboACRF)worstFreq.worst_pair).ToString().Remove(0, 10)).Insert(2, "-"),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // The same search over the twelve remote ACRF arrays.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                            true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points
                });

            worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRFPlot, true, validity);

            rrect.X += StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboACRF)worstRemFreq.worst_pair).ToString().Remove(0, 10)).Insert(2, "-"),
                                             string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstRemFreq.freq));
            }
            rrect.X += StringSpaceMargin;
            rrect.Y -= size.Height;

            // The worst-margin index from the ACRF summary sets the curve sampling offset.
            var nlocmarginfreq = CopperPostProcessing.getWorstMarginFreqIndex(copper_test_result.copper_summary.ACRF, CopperPlot.ACRFPlot);

            #region Check For PS Results
            //Graph part...Right
            grh = new XRect(new XPoint(nbox.X + nbox.Width - StringSpaceMargin - GRAPHPANE_WIDTH * 2, nbox.Y + StringSpaceMargin), new XSize(GRAPHPANE_WIDTH, nbox.Height - StringSpaceMargin * 2));

            List<float[]> y_val = new List<float[]>();

            // Each valid combination contributes two fixed arrays: 1236 uses 7 and 1, 1245 uses 8
            // and 2, 1278 uses 0 and 6, 3645 uses 9 and 3, 3678 uses 10 and 4, and 4578 uses 11
            // and 5. The remote graph repeats this exact mapping, so the two must be changed
            // together.
            if (validity.valid1236)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points);
            }
            if (validity.valid1245)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points);
            }
            if (validity.valid1278)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points);
            }
            if (validity.valid3645)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points);
            }
            if (validity.valid3678)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points);
            }
            if (validity.valid4578)
            {
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points);
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points);
            }

            var curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            // Limit inserted at index 0 for the range calculation and the truncated limit curve.
            y_val.Insert(0, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points);

            var curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            XPoint max_p, min_p;

            getXYMaxMinFromCurves(out min_p, out max_p, curveObjs_withlimit);

            // Axis rounding to multiples of 20, as in the other graphs.
            max_p.X += 20 - max_p.X % 20; min_p.X = 0;
            max_p.Y += (((max_p.Y == 0) ? 0 : (20 - max_p.Y % 20)));
            min_p.Y -= (((min_p.Y == 0) ? 0 : (20 + min_p.Y % 20)));

            grh = drawCurvesWithGraphPane(GlobalStrings.TestResult_Local, "MHz", "dB",
                                          gfx, grh, RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                          truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);

            // Remote ACRF pane only when the LTR bit is clear, using the same array mapping and
            // the local axis range.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                y_val.Clear();
                if (validity.valid1236)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points);
                }
                if (validity.valid1245)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points);
                }
                if (validity.valid1278)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points);
                }
                if (validity.valid3645)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points);
                }
                if (validity.valid3678)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points);
                }
                if (validity.valid4578)
                {
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points);
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points);
                }

                curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                y_val.Insert(0, copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points);

                curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                rrect = drawCurvesWithGraphPane(GlobalStrings.TestResult_Remote, "MHz", "dB", gfx, grh,
                                                RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                                truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);
            }
            #endregion Check For PS Results

            // Frame and return, as in the other blocks.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion ACRFParameter

        #region ACRNParameter
        /// <summary>
        /// Draws the ACRN block in the NEXT layout over six combinations. The worst-margin rows
        /// come straight from the stored ACRN summary records, while the worst-value rows are
        /// recomputed from the measured arrays.
        /// </summary>
        public XRect createACRNParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare
            XSize size;
            XRect nbox;
            XRect rrect, grh;
            var box = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rect = new XRect(new XPoint(box.X + StringSpaceMargin, box.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            rect = writeString(string.Format("{0}:", GlobalStrings.TestResult_ACRN), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

            // Verdict name for ACRN, stored in the shared field.
            temstr = Convert.ToString(copper_test_result.copper_summary.ACRN.testResultType);
            switch (temstr)
            {
                case "PASS":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MPAS":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "FAIL":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "MFAI":
                    rect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                case "INFO":
                    rect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rect, RectRegion.BottomLeft);
                    break;
                default:
                    string.Empty.ToString();
                    break;
            }
            rrect = rect;
            nbox = getIncrementRectBoxSize(rrect, box, RectRegion.BottomLeft);
           
            rrect.X = origin_rect.X + StringSpaceMargin;

            rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight,
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Value),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                                  string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin), string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));

            nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

            rrect.X += StringSpaceMargin;

            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
            size = rrect.Size;

            rect.X =  rrect.X + size.Width;

            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq, wrstRemFreq;

            // The local worst-margin row uses the stored ACRN.Local record.
            wrstFreq = copper_test_result.copper_summary.ACRN.Local;
            WorstCaseValues worstFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                                                                                       copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRNPlot, true, validity, copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin);

            // Combination name built the same way as for NEXT, from PairComboRF with five
            // characters removed and a hyphen inserted.
            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairComboRF)worstFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // The remote worst-margin row uses the stored ACRN.Remote record.
            wrstRemFreq = copper_test_result.copper_summary.ACRN.Remote;
            WorstCaseValues worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstRemFreq, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                                                                                          copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRNPlot, true, validity, copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin);

            rrect.X += StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight, string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"), string.Format("{0:0.0}", worstRemFreq.value),
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-", string.Format("{0:0.00}", worstRemFreq.freq));
            }

            if (rrect.X < rect.X)
                rrect.X = rect.X;

            rrect.X += StringSpaceMargin;

            rrect.Y -= size.Height;
            rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);

            // Worst value over the six local ACRN arrays, up to the limit's maximum frequency
            // index.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                               copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                               copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                            true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points});

            worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRNPlot, true, validity);

            rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairComboRF)worstFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

            // The same search over the six remote ACRN arrays.
            wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points,
                                                                            0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                               copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                               copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                            true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points,
                                                                                                   copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points});

            worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.ACRNPlot, true, validity);

            rrect.X += StringSpaceMargin;
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                             string.Format("{0}", ((PairComboRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)).Insert(2, "-"), string.Format("{0:0.0}", worstRemFreq.value),
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                             (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-", string.Format("{0:0.00}", worstRemFreq.freq));
            }
            rrect.X += StringSpaceMargin;
            rrect.Y -= size.Height;

            // The worst-margin index from the ACRN summary sets the sampling offset.
            var nlocmarginfreq = CopperPostProcessing.getWorstMarginFreqIndex(copper_test_result.copper_summary.ACRN, CopperPlot.ACRNPlot);

            #region Check For PS Results
            //Graph part...Right
            grh = new XRect(new XPoint(nbox.X + nbox.Width - StringSpaceMargin - GRAPHPANE_WIDTH * 2, nbox.Y + StringSpaceMargin), new XSize(GRAPHPANE_WIDTH, nbox.Height - StringSpaceMargin * 2));

            List<float[]> y_val = new List<float[]>();

            // Local curves for valid combinations, pair_combo index k paired with the k-th
            // validity flag in the order tested.
            if (validity.valid1236)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points);
            if (validity.valid1245)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points);
            if (validity.valid1278)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points);
            if (validity.valid3645)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points);
            if (validity.valid3678)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points);
            if (validity.valid4578)
                y_val.Add(copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points);


            var curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

            y_val.Insert(0, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points);

            // The axis range here is computed from the limit plus all six local ACRN arrays,
            // passed directly and independent of the validity flags that filtered curveObjs.
            var curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, new float[][]{copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points, copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points });

            XPoint max_p, min_p;

            getXYMaxMinFromCurves(out min_p, out max_p, curveObjs_withlimit);

            // Rounding to multiples of 20, as in the other graphs.
            max_p.X += 20 - max_p.X % 20; min_p.X = 0;
            max_p.Y += (((max_p.Y == 0) ? 0 : (20 - max_p.Y % 20)));
            min_p.Y -= (((min_p.Y == 0) ? 0 : (20 + min_p.Y % 20)));

            grh = drawCurvesWithGraphPane(GlobalStrings.TestResult_Local, "MHz", "dB",
                                          gfx, grh, RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                          truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);

            // Remote ACRN pane, filtered by validity and drawn only when the LTR bit is clear.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
            {
                y_val.Clear();
                if (validity.valid1236)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points);
                if (validity.valid1245)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points);
                if (validity.valid1278)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points);
                if (validity.valid3645)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points);
                if (validity.valid3678)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points);
                if (validity.valid4578)
                    y_val.Add(copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points);


                curveObjs = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                            copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                            nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                y_val.Insert(0, copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points);

                curveObjs_withlimit = getPDFCurveObjs(copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                      copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display,
                                                      nlocmarginfreq % Settings.Default.CopperSettingResolutionPoint, Settings.Default.CopperSettingResolutionPoint, y_val.ToArray());

                rrect = drawCurvesWithGraphPane(GlobalStrings.TestResult_Remote, "MHz", "dB", gfx, grh,
                                                RectRegion.TopRight, min_p, max_p, !Settings.Default.IsYAxisInverted,
                                                truncatePDFCurveObjs(curveObjs_withlimit[0], copper_test_result.updated_limit.i_max_limit_freq), curveObjs);
            }
            #endregion Check For PS Results

            // Frame and return, as in the other blocks.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion ACRNParameter

        #region PSNEXTParameter*PSACRF*PSACRN

        /// <summary>
        /// Draws up to three power-sum subsections side by side in one frame: PSNEXT, PSACRF and
        /// PSACRN, each only when its option bit is set. Each subsection has a heading with
        /// verdict, worst-margin and worst-value headings, a local column and, when LTR is clear, a
        /// remote column; no graphs are drawn. next_orgX and rect.X carry the right edge of earlier
        /// text so that each later subsection starts beyond it, back on the block's top line.
        /// </summary>
        public XRect createPSParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)      
        {
            var gfx = XGraphics.FromPdfPage(pdf_page);
            #region prepare 
            XSize size;
            XRect rect = new XRect();
            // Right end of the last verdict text written. PSACRF and PSACRN start no further left
            // than this, and it stays 0 when no verdict case matched.
            double next_orgX = 0;

            var nbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            var rrect = new XRect(new XPoint(nbox.X + StringSpaceMargin, nbox.Y + StringSpaceMargin), new XSize());
            #endregion prepare

            eXport.Structure.CopperStructure.WorstMarginPerPlot wrstFreq;
            WorstCaseValues worstFreq, worstRemFreq;

            #region PSNEXT

            // PSNEXT runs only when its option bit is set. It alone writes the row labels and
            // grows the frame.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_PSNext) > 0)
            {
                // The heading is shifted right by the width of the longest row label plus a
                // margin, so it sits above the value columns. The label column itself is written
                // afterwards, at the block's left margin.
                rrect.X = rrect.X + StringSpaceMargin + getLongestStringWidth(gfx, RegularFont, LeftJustified, new string[] {
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Value), string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin), string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency) });

                rrect = writeString(string.Format("{0}:", GlobalStrings.TestResult_PSNEXT), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight);

                // Verdict name for PSNEXT, stored in the shared field.
                temstr = Convert.ToString(copper_test_result.copper_summary.PSNEXT.testResultType);
                switch (temstr)
                {
                    case "PASS":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        // Records where the verdict text ends, measured in the bold font.
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { GlobalStrings.TestResult_Pass });
                        break;
                    case "MPAS":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}*", GlobalStrings.TestResult_Pass) });
                        break;
                    case "FAIL":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}", GlobalStrings.TestResult_Fail) });
                        break;
                    case "MFAI":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}*", GlobalStrings.TestResult_Fail) });
                        break;
                    case "INFO":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { GlobalStrings.TestResult_Info });
                        break;
                    default:
                        string.Empty.ToString();
                        break;
                }

                // The frame grows around the PSNEXT heading line.
                nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

                rrect.X = origin_rect.X + StringSpaceMargin;
                // Label column. Because the frame grows only here, the block's height is set by
                // PSNEXT, and the row labels appear only when PSNEXT is enabled.
                rrect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont, StringHeight,
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}", GlobalStrings.TestResult_Pair),
                                             string.Format("{0}: ", GlobalStrings.TestResult_Pair),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Value), string.Format("{0} (dB): ", GlobalStrings.TestResult_Limit),
                                             string.Format("{0} (dB): ", GlobalStrings.TestResult_Margin),string.Format("{0} (MHz): ", GlobalStrings.TestResult_Frequency));

                nbox = getIncrementRectBoxSize(rrect, nbox, RectRegion.BottomLeft);

                rrect.X += StringSpaceMargin;

                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                size = rrect.Size;

                // Marker at the end of the worst-margin heading, used for the clamps that follow.
                rect.X =  rrect.X + size.Width;

                // Local worst margin from PSNEXT.Local. Pair names are PairwiseRF enum names minus
                // their first five characters.
                worstFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.PSNEXT.Local, copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                                                                              copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSNEXTPlot,
                                                                              true, validity, copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin);


                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)), string.Format("{0:0.0}", worstFreq.value),
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

                // Remote worst margin from PSNEXT.Remote, computed even when its column is
                // suppressed.
                worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(copper_test_result.copper_summary.PSNEXT.Remote, copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                                                                              copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSNEXTPlot,
                                                                              true, validity, copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin);
                rrect.X += StringSpaceMargin;
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));
                }

                // The worst-value heading starts no further left than the end of the worst-margin
                // heading.
                if (rrect.X < rect.X)
                    rrect.X = rect.X;
                rrect.X += StringSpaceMargin;

                // Back up by the heading height, to the heading line.
                rrect.Y -= size.Height;

                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                // size now holds the worst-value heading's size, and rect.X marks its right end
                // for the clamps of the next subsection.
                size = rrect.Size;

                rect.X =  rrect.X + size.Width;

                // Worst value over the four local PSNEXT arrays, up to the limit's maximum
                // frequency index.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise( copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                                                                               0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points});

                worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSNEXTPlot, true, validity);

                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

                // The same search over the four remote PSNEXT arrays.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                                                                             0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points});

                worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points,
                    copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSNEXTPlot, true, validity);

                rrect.X += StringSpaceMargin;
                // Remote worst-value column only when the LTR bit is clear.
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));

                }
            }
            #endregion PSNEXT

            #region PSACRF

            // PSACRF starts right of both the previous verdict end and the previous heading
            // marker, plus a margin, and back on the block's top line.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_PSACRF) > 0)
            {
                if (rrect.X < next_orgX)
                    rrect.X = next_orgX;
                if (rrect.X < rect.X)
                    rrect.X = rect.X;
                rrect.X += StringSpaceMargin;

                rrect.Y = origin_rect.Y + StringSpaceMargin;
                rrect = writeString(string.Format("{0}:", GlobalStrings.TestResult_PSACRF), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight);

                // Verdict name for PSACRF, replacing the PSNEXT value in the shared field.
                temstr = Convert.ToString(copper_test_result.copper_summary.PSACRF.testResultType);
                switch (temstr)
                {
                    case "PASS":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        // next_orgX is updated to this verdict's end, so PSACRN starts beyond it.
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { GlobalStrings.TestResult_Pass });
                        break;
                    case "MPAS":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}*", GlobalStrings.TestResult_Pass) });
                        break;
                    case "FAIL":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { GlobalStrings.TestResult_Fail });
                        break;
                    case "MFAI":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}*", GlobalStrings.TestResult_Fail) });
                        break;
                    case "INFO":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        next_orgX = rrect.X + getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { GlobalStrings.TestResult_Info });
                        break;
                    default:
                        string.Empty.ToString();
                        break;
                }

                // Steps left by the width of the PSACRF heading before the worst-margin heading is
                // written.
                rrect.X = rrect.X - getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}:", GlobalStrings.TestResult_PSACRF) });

                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                size = rrect.Size;

                // Marker at the end of the worst-margin heading.
                rect.X =  rrect.X + size.Width;

                wrstFreq = CopperPostProcessing.calculateWorstMarginForPairWise( copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                                                                              0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                              true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points});

                // The local worst-margin row uses the stored PSACRF.Local record.
                wrstFreq = copper_test_result.copper_summary.PSACRF.Local;

                worstFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSACRFPlot,
                                                                           true, validity, copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin);

                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Local),
                                             string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)), string.Format("{0:0.0}", worstFreq.value),
                                             (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                             (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstFreq.freq));

                wrstFreq = CopperPostProcessing.calculateWorstMarginForPairWise(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                                                                              0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                              true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points});

                // The remote worst-margin row uses the stored PSACRF.Remote record.
                wrstFreq = copper_test_result.copper_summary.PSACRF.Remote;

                worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq,copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                              CopperPlot.PSACRFPlot, true, validity, copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin);

                rrect.X += StringSpaceMargin;
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));

                }

                // The worst-value heading may not start left of the marker.
                if (rrect.X < rect.X)
                    rrect.X = rect.X;
                rrect.X += StringSpaceMargin;

                rrect.Y -= size.Height;
             
                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                size = rrect.Size;
                rect.X =  rrect.X + size.Width;

                // Worst value over the four local PSACRF arrays, up to the limit's maximum
                // frequency index.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                                                                             0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points});

                worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    CopperPlot.PSACRFPlot, true, validity);

                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

                // The same search over the four remote PSACRF arrays.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points,
                                                                              0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points});

                worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                    CopperPlot.PSACRFPlot, true, validity);

                rrect.X += StringSpaceMargin;
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));

                }
            }
            #endregion PSACRF

            #region PSACRN

            // PSACRN starts right of the previous verdict end and heading marker, plus a margin,
            // back on the top line.
            if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_PSACRN) > 0)
            {
                if (rrect.X < next_orgX)
                    rrect.X = next_orgX;
                if (rrect.X < rect.X)
                    rrect.X = rect.X;
                rrect.X += StringSpaceMargin;

                rrect.Y = origin_rect.Y + StringSpaceMargin;
                rrect = writeString(string.Format("{0}:", GlobalStrings.TestResult_PSACRN), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.TopRight);

                // Verdict name for PSACRN. This switch does not update next_orgX.
                temstr = Convert.ToString(copper_test_result.copper_summary.PSACRN.testResultType);
                switch (temstr)
                {
                    case "PASS":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        break;
                    case "MPAS":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        break;
                    case "FAIL":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        break;
                    case "MFAI":
                        rrect = writeString(string.Format("{0}*", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        break;
                    case "INFO":
                        rrect = writeString(string.Format("{0}", GlobalStrings.TestResult_Info), gfx, RegularBoldFont, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                        break;
                    default:
                        string.Empty.ToString();
                        break;
                }

                // Steps left by the width of the PSACRN heading before its worst-margin heading is
                // written.
                rrect.X = rrect.X - getLongestStringWidth(gfx, RegularBoldFont, LeftJustified, new string[] { string.Format("{0}:", GlobalStrings.TestResult_PSACRN) });

                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Margin), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                size = rrect.Size;

                rect.X =  rrect.X + size.Width;

                // The local worst-margin row uses the stored PSACRN.Local record.
                wrstFreq = copper_test_result.copper_summary.PSACRN.Local;

                worstFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                                                                           copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSACRNPlot,
                                                                           true, validity, copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin);

                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                             StringHeight,
                                             string.Format("{0}:", GlobalStrings.TestResult_Local),
                                             string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)), string.Format("{0:0.0}", worstFreq.value),
                                             (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                             (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                             string.Format("{0:0.00}", worstFreq.freq));

                // The remote worst-margin row uses the stored PSACRN.Remote record.
                wrstFreq = copper_test_result.copper_summary.PSACRN.Remote;

                worstRemFreq = CopperPostProcessing.getWorstMarginForPairWise(wrstFreq, copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                              CopperPlot.PSACRNPlot, true, validity, copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin);

                rrect.X += StringSpaceMargin;
                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));

                }


                if (rrect.X < rect.X)
                    rrect.X = rect.X;
                rrect.X += StringSpaceMargin;

                rrect.Y -= size.Height;
                rrect = writeString(string.Format("{0}:", GlobalStrings.Menustrip_Worst_Value), gfx, RegularFontUnderline, BlackBrush, LeftJustified, rrect, RectRegion.BottomLeft);
                size = rrect.Size;

                rect.X =  rrect.X + size.Width;

                // Worst value over the four local PSACRN arrays, up to the limit's maximum
                // frequency index.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                                                                             0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points});

                worstFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSACRNPlot,
                    true, validity);

                rrect = writeMultiRowsString(gfx, RegularFont, (worstFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                         StringHeight,
                                         string.Format("{0}:", GlobalStrings.TestResult_Local),
                                         string.Format("{0}", ((PairwiseRF)worstFreq.worst_pair).ToString().Remove(0, 5)),
                                         string.Format("{0:0.0}", worstFreq.value), (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.limit) : "-",
                                         (worstFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstFreq.margin) : "-",
                                         string.Format("{0:0.00}", worstFreq.freq));

                // The same search over the four remote PSACRN arrays.
                wrstFreq = CopperPostProcessing.calculateWorstValueForPairWise(copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points,
                                                                              0, CopperPostProcessing.getMaxLimitSweepFreqIndex(copper_test_result.updated_limit.i_max_limit_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq,
                                                                                                                                  copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display),
                                                                               true, new float[][] {  copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points,
                                                                                                      copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points});

                worstRemFreq = CopperPostProcessing.getWorstValueForPairWise(wrstFreq,  copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq, CopperPlot.PSACRNPlot,
                    true, validity);

                rrect.X += StringSpaceMargin;

                if ((copper_test_result.copper_summary.copper_parameters & CopperParameterInfo.COPPER_OPTION_LTR) <= 0)
                {
                    rrect = writeMultiRowsString(gfx, RegularFont, (worstRemFreq.margin < 0 && (temstr == "FAIL")) ? RedBrush : BlackBrush, LeftJustified, rrect, RectRegion.TopRight, UnsymFont,
                                                 StringHeight,
                                                 string.Format("{0}:", GlobalStrings.TestResult_Remote),
                                                 string.Format("{0}", ((PairwiseRF)worstRemFreq.worst_pair).ToString().Remove(0, 5)),
                                                 string.Format("{0:0.0}", worstRemFreq.value), (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.limit) : "-",
                                                 (worstRemFreq.limit > CopperTestXMLReader.ERROR_CODE) ? string.Format("{0:0.0}", worstRemFreq.margin) : "-",
                                                 string.Format("{0:0.00}", worstRemFreq.freq));

                }
            }
            #endregion PSACRN
            if(rrect.X < rect.X)
            rrect.X = rect.X;
            // The frame covers what nbox was grown to in the PSNEXT subsection.
            drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);

            origin_rect.Size = nbox.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        #endregion PSNEXTParameter*PSACRF*PSACRN

        #region Network Compliance

        /// <summary>
        /// Writes a one-line network compliance note in its own frame when the cable's pair count
        /// and limit grade map to a list of Ethernet standards. Otherwise it draws nothing and
        /// returns the point computed from origin_rect at its incoming size.
        /// </summary>
        public XRect createNetworkCompliant(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            var compliance = new NetworkComplianceData();
            // Pair count is the number of space-separated tokens in cableNoOfPairs. Text with
            // three single spaces counts 4, and repeated spaces add empty tokens that also count.
            compliance.noOfPairs = copper_test_result.autotest_info_copper.cableNoOfPairs.Split(new char[] { ' ' }).Length;
            compliance.lengthInMeters = (decimal)copper_test_result.copper_summary.length.f_overall_length;
            // The grade from the updated limit chooses the case in the lookup.
            compliance.limitGrade = copper_test_result.updated_limit.LimitGrade;

            // Null means the grade and pair count match no case.
            string networks = GetNetworkComplianceStringValue(compliance);
            if (networks != null)
            {
                // The graphics object is opened only when there is text to draw, and it is
                // disposed inside the same branch.
                var gfx = XGraphics.FromPdfPage(pdf_page);
                var nbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
                var rect = new XRect(new XPoint(nbox.X + StringSpaceMargin, nbox.Y + StringSpaceMargin), new XSize());

                // The label is written TopRight, so the list of standards follows on the same
                // line.
                rect = writeString(string.Format("{0}:", GlobalStrings.TestResult_Network_Compliance), gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);
                // The frame grows around the label line before the list is written beside it.
                nbox = getIncrementRectBoxSize(rect, nbox, RectRegion.BottomLeft);
                rect = writeString(string.Format("{0}", networks), gfx, RegularFont, BlackBrush, LeftJustified, rect, RectRegion.TopRight);

                drawRectangleBox(RegularBlackPen, gfx, nbox, RectRegion.BottomLeft);
                origin_rect.Size = nbox.Size;
                gfx.Dispose();
            }
            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Maps limit grade and pair count to supported Ethernet standards. CAT 3 and class C
        /// accept two or four pairs for 10BASE-T, CAT 5E and class D give a shorter list for two
        /// pairs, and every other listed grade needs exactly four pairs. Unlisted grades, other
        /// pair counts and a null count return null; for example, CAT 6 with 2 pairs returns null,
        /// and with 4 pairs it returns the list up to 1000BASE-T.
        /// </summary>
        private string GetNetworkComplianceStringValue(NetworkComplianceData data)
        {
            // Nullable comparison, so a null count makes both flags false.
            bool fourPairs = data.noOfPairs == 4;
            bool twoPairs = data.noOfPairs == 2;

            switch (data.limitGrade)
            {
                case TestLimitGrade.Limit_CAT_3:
                case TestLimitGrade.Limit_CLASS_C:
                    if (fourPairs || twoPairs)
                        return "10BASE-T";
                    break;
                case TestLimitGrade.Limit_CAT_5E:
                case TestLimitGrade.Limit_CLASS_D:
                    if (twoPairs)
                        return "10BASE-T, 100BASE-T";
                    if (fourPairs)
                        return "10BASE-T, 100BASE-T, 1000BASE-T";
                    break;
                case TestLimitGrade.Limit_CAT_6:
                case TestLimitGrade.Limit_CLASS_E:
                    if (fourPairs)
                        return "10BASE-T, 100BASE-T, 1000BASE-T";
                    break;
                case TestLimitGrade.Limit_CAT_6A:
                case TestLimitGrade.Limit_CLASS_EA:
                    if (fourPairs)
                        return "10BASE-T, 100BASE-T, 1000BASE-T, 10GBASE-T, manufacturer should state AXT compliance";
                    break;
                case TestLimitGrade.Limit_CLASS_F:
                case TestLimitGrade.Limit_CLASS_FA:
                    if (fourPairs)
                        return "10BASE-T, 100BASE-T, 1000BASE-T, 10GBASE-T";
                    break;
                case TestLimitGrade.Limit_CAT_8_1:
                case TestLimitGrade.Limit_CAT_8_2:
                case TestLimitGrade.Limit_CLASS_I:
                case TestLimitGrade.Limit_CLASS_II:
                    if (fourPairs)
                        return "10BASE-T, 100BASE-T, 1000BASE-T, 10GBASE-T, 40GBASE-T";
                    break;
            }
            return null;
        }

        /// <summary>
        /// Holds the inputs for the compliance lookup, filled in by createNetworkCompliant.
        /// </summary>
        private class NetworkComplianceData
        {
            public int? noOfPairs;
            public decimal? lengthInMeters;
            public TestLimitGrade limitGrade;
        }

        #endregion Network Compliance
    }
}
