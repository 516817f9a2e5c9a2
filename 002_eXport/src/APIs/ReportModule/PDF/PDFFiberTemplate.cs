/*
 * Draws the fiber-test sections of a PDF detail report with PdfSharp, taking every value from the
 * FiberTier1TestResult held in FiberTestResult, which must be set before any create method runs.
 * Each method that draws opens an XGraphics on the page and starts a box at origin_rect, with a
 * cursor inset by StringSpaceMargin. It then writes label and value columns side by side through
 * the inherited write helpers, grows the box from the written text, outlines it, disposes the
 * surface and returns the point getRectRegionPoint gives for the finished box and rect_region. Raw
 * values arrive as scaled integers and are divided by 10 or 100 for display. Tester type, test
 * method, receiver configuration and cable grade choose which rows and headings appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using PdfSharp.Drawing;
using PdfSharp.Pdf;

using System.Windows.Forms;

using eXport.APIs.DatabaseModule;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.CommonStructure;
using eXport.GUIs.DataPresentation;

using eXport.APIs.ReportModule.PDF;

namespace eXport.APIs.ReportModule.PDF
{
    using Localization = eXport.Localization.GlobalStrings;
    using Properties = eXport.Properties.Settings;
    /// <summary>
    /// Implements IFiberPDFDetailReport on top of PDFObjWriter, whose fonts, brushes, margin,
    /// string height and write helpers are used throughout. Instance state is the test result plus
    /// CalLimit, m1 and m2, which keep their last values between calls.
    /// </summary>
    class PDFFiberTemplate : PDFObjWriter, IFiberPDFDetailReport
    {
        /// <summary>
        /// Backing field for FiberTestResult. The create methods read it under both names, so one
        /// template draws one record at a time and reassigning it changes what every later section
        /// prints.
        /// </summary>
        private FiberTier1TestResult fiber_test_result;
        /// <summary>
        /// Plain get and set with no validation; setting it replaces the data all five create
        /// methods draw from.
        /// </summary>
        public FiberTier1TestResult FiberTestResult
        {
            get
            {
                return fiber_test_result;
            }
            set
            {
                fiber_test_result = value;
            }
        }

        /* Main opperations */
        public XRect createFiberConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // Draws the configuration block. For tester type OLTS85 it writes six columns (three
            // label and value pairs) covering index, delay, length, connection counts and losses,
            // measurement setup and an optional reference time; for any other tester type it
            // writes four columns of length and loss settings. Every draw call in the method goes
            // through this surface.
            XGraphics draw_surface = XGraphics.FromPdfPage(pdf_page);

            // The box starts at origin_rect's corner and width, with a height of two margins (top
            // and bottom padding only); getIncrementRectBoxSize later stretches it to the text.
            // With a margin of 5 the starting height is 10.
            XRect detail_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            // Zero-size rect at the inner top-left corner. Each write call takes it as its start,
            // and the code uses the returned rect as the starting point of the next column or
            // line.
            XRect cursor_point = new XRect(new XPoint(detail_rect.X + StringSpaceMargin, detail_rect.Y + StringSpaceMargin), new XSize());

            // Tester type is matched by exact, case-sensitive string; any other value, including
            // an empty one, falls to the four-column layout in the else branch.
            if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
            {
                // First label column. The Length and Length Limit labels take (m) or (ft) from the
                // LengthUnit setting: 0 means metres and any other value means feet. This matches
                // the conversion applied to the values in the next column, so both must be changed
                // together.
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    Localization.TestResult_Refractive_Index + ": ",
                    Localization.TestResult_Propagational_Delay + " (ns): ",
                    Localization.TestResult_Length + " " + ((Properties.Default.LengthUnit == 0) ? "(m)" : "(ft)") + ": ",
                    Localization.TestResult_Length_Limit + " " + ((Properties.Default.LengthUnit == 0) ? "(m)" : "(ft)") + ": ",
                    Localization.TestResult_Length_Result + ": ");

                // A null or empty Length_Result prints as a dash. A non-empty value starts as its
                // raw text and is replaced below only when it reads PASS or FAIL in any letter
                // case.
                string length_result = ((!string.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Length_Result)) ? fiber_test_result.autotest_info_fiber.Length_Result : "-");

                if (!string.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Length_Result))
                {
                    // Example: stored "Pass" upper-cases to PASS and becomes the localized pass
                    // word in upper case. A value such as "N/A" matches neither test and is
                    // printed as stored.
                    if (fiber_test_result.autotest_info_fiber.Length_Result.ToUpper() == "PASS")
                        length_result = Localization.TestResult_Pass.ToUpper();
                    else if (fiber_test_result.autotest_info_fiber.Length_Result.ToUpper() == "FAIL")
                        length_result = Localization.TestResult_Fail.ToUpper();
                }

                // One margin separates a label column from its value column; the same
                // single-margin step is used between every column of this block.
                cursor_point.X += StringSpaceMargin;

                // Values line up row for row with the five labels above. Example with LengthUnit
                // 0: fRefractiveIndex 1.4682 prints 1.468, propDelay 4895 prints 489.5 (ns), and
                // fiberLength 1234 prints 123.4. With feet, 1234 × 0.1 × 3.28 = 404.752 prints
                // 404.8. lengthLimit is not divided by 10; it is printed as stored, multiplied by
                // 3.28 only for feet.
                cursor_point = writeMultiRowsString_MultiColour(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0:0.000}", fiber_test_result.fRefractiveIndex),
                    string.Format("{0:0.0}", fiber_test_result.propDelay * 0.1),
                    string.Format("{0:0.0}", ((Properties.Default.LengthUnit == 0) ? fiber_test_result.fiberLength * 0.1 : fiber_test_result.fiberLength * 0.1 * 3.28)),
                    string.Format("{0:0.0}", ((Properties.Default.LengthUnit == 0) ? fiber_test_result.updatedFiberLimit.lengthLimit : fiber_test_result.updatedFiberLimit.lengthLimit * 3.28)),
                    string.Format("{0}", length_result));
            
                // The next label column must begin on the first row again, so Y is pinned to the
                // box top while X keeps the position reached after the value column.
                cursor_point.Y = detail_rect.Y + StringSpaceMargin;
                cursor_point.X += StringSpaceMargin;

                // Six labels, the last two carrying fixed 1310nm and 1550nm text. This is the
                // tallest column in the OLTS85 layout, which is why the box is grown right after
                // it.
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                    Localization.TestResult_No_of_Connections + ": ",
                    Localization.TestResult_Loss_per_Connection + " (dB): ",
                    Localization.MPO_No_of_Splices + ": ",
                    Localization.Loss_Splice + " (dB): ", 
                    Localization.TestResult_Fiber_Loss+" 1310nm (dB/km): ",
                    Localization.TestResult_Fiber_Loss + " 1550nm (dB/km): ");

                // This is the only growth call in the OLTS85 branch. The five-row first column and
                // the three- or four-row third column are shorter, so they fall inside the height
                // set here. A longer column added elsewhere would need its own call to be
                // enclosed.
                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                cursor_point.X += StringSpaceMargin;

                // Connector and splice losses are stored in hundredths of a dB and use default
                // float formatting, so connectorLoss 75 prints 0.75 and 50 prints 0.5.
                // Fiber_Loss_W1 and Fiber_Loss_W2 are nullable: null prints a dash, otherwise the
                // value is rounded to two places, e.g. 0.3571 prints 0.36. Counts print as stored.
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}", fiber_test_result.autotest_info_fiber.connectors),
                    string.Format("{0}", fiber_test_result.autotest_info_fiber.connectorLoss / 100f),
                    string.Format("{0}", fiber_test_result.autotest_info_fiber.splice),
                    string.Format("{0}", fiber_test_result.autotest_info_fiber.spliceLoss / 100f),
                    string.Format("{0}", (fiber_test_result.autotest_info_fiber.Fiber_Loss_W1 == null) ? "-" : Math.Round((double)fiber_test_result.autotest_info_fiber.Fiber_Loss_W1,2).ToString()),
                    string.Format("{0}", (fiber_test_result.autotest_info_fiber.Fiber_Loss_W2 == null) ? "-" : Math.Round((double)fiber_test_result.autotest_info_fiber.Fiber_Loss_W2, 2).ToString()));

                // A non-blank reference date adds a fourth row to the third column. The value is
                // trimmed first, so a date made only of spaces counts as absent. Because Trim is
                // called on it, setRefDate must be non-null here.
                if (fiber_test_result.autotest_info_fiber.setRefDate.Trim().Length > 0)
                {
                    // Fallback text: if the stored value does not parse with the expected pattern,
                    // it is printed unchanged.
                    string setreftime = fiber_test_result.autotest_info_fiber.setRefDate;

                    // A single accepted pattern, built from the two Database_1_0 format fragments
                    // joined by a space. TryParseExact with InvariantCulture and
                    // DateTimeStyles.None rejects surrounding whitespace and any other layout.
                    string[] dtformat_ref = { Database_1_0.ts_dd_MM_yyyy + " " + Database_1_0.ts_hh_mm_ss_tt };
                    DateTime newDtime_ref;
                    if (DateTime.TryParseExact(fiber_test_result.autotest_info_fiber.setRefDate, dtformat_ref, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDtime_ref))
                    {
                        // On success, the time is re-rendered with the user's dateFormat and
                        // timeFomat settings, again joined by a space, under
                        // Database_1_0.cultureInfo. The report therefore follows the display
                        // settings rather than the stored layout.
                        setreftime = newDtime_ref.ToString(Properties.Default.dateFormat + " " + Properties.Default.timeFomat, Database_1_0.cultureInfo);
                    }

                    cursor_point.X += StringSpaceMargin;
                
                    // Third label column, with four rows in this case; its X was moved one margin
                    // past the end of the second value column just above.
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                        Localization.TestResult_Measurement + ": ",
                        Localization.TestResult_Reference_Scheme + ": ", 
                        Localization.TestResult_Connector_Grade + ": ",
                        Localization.TestResult_SetRef_DateTime + ":");

                    cursor_point.X += StringSpaceMargin;

                    // Connector_Grade falls back to a dash when null or empty. rxConfig and
                    // calibMethod go through string.Format, so a null prints as empty text rather
                    // than a dash.
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}", fiber_test_result.autotest_info_fiber.rxConfig),
                        string.Format("{0}", fiber_test_result.autotest_info_fiber.calibMethod),
                        string.Format("{0}", ((!string.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Connector_Grade)) ? fiber_test_result.autotest_info_fiber.Connector_Grade : "-")),
                        string.Format("{0}", setreftime));
                }
                else
                {
                    // Without a reference date, the third column keeps the same first three rows
                    // and drops the date row.
                    cursor_point.X += StringSpaceMargin;
                
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                        Localization.TestResult_Measurement + ": ",
                        Localization.TestResult_Reference_Scheme + ": ", 
                        Localization.TestResult_Connector_Grade + ": ");

                    cursor_point.X += StringSpaceMargin;

                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}", fiber_test_result.autotest_info_fiber.rxConfig),
                        string.Format("{0}", fiber_test_result.autotest_info_fiber.calibMethod),
                        string.Format("{0}", ((!string.IsNullOrEmpty(fiber_test_result.autotest_info_fiber.Connector_Grade)) ? fiber_test_result.autotest_info_fiber.Connector_Grade : "-")));
                }
            }
            else
            {
            /* Fiber Length */
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                Localization.TestResult_Length + " " + ((Properties.Default.LengthUnit == 0) ? "(m)" : "(ft)") + ": ",
                Localization.TestResult_Length_Limit + " " + ((Properties.Default.LengthUnit == 0) ? "(m)" : "(ft)") + ": ",
                Localization.TestResult_Propagational_Delay + ": ",
                Localization.TestResult_Refractive_Index + ": ");

            // Non-OLTS85 layout: the first pair lists length, limit, delay and index in a
            // different order from the OLTS85 block. Here the delay label has no unit suffix.
            cursor_point.X += StringSpaceMargin;

            // Same conversions as the OLTS85 values: fiberLength × 0.1, times 3.28 for feet;
            // lengthLimit times 3.28 only for feet; propDelay × 0.1; index to three decimals.
            // Example: fiberLength 500 prints 50.0 m or 164.0 ft.
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                string.Format("{0:0.0}", ((Properties.Default.LengthUnit == 0) ? fiber_test_result.fiberLength * 0.1 : fiber_test_result.fiberLength * 0.1 * 3.28)),
                string.Format("{0:0.0}", ((Properties.Default.LengthUnit == 0) ? fiber_test_result.updatedFiberLimit.lengthLimit : fiber_test_result.updatedFiberLimit.lengthLimit * 3.28)),
                string.Format("{0:0.0}", fiber_test_result.propDelay * 0.1),
                string.Format("{0:0.000}", fiber_test_result.fRefractiveIndex));

            // The second label group starts one margin to the right of the first value column. Its
            // six rows make it the tallest column here.
            cursor_point.X += StringSpaceMargin;

            /* Fiber Loss Test */
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                Localization.TestResult_Measurement + ": ",
                Localization.TestResult_Reference_Scheme + ": ",
                Localization.TestResult_Connectors + ": ",
                Localization.Loss_Connector + " (dB): ",
                Localization.TestResult_Splices + ": ",
                Localization.Loss_Splice + " (dB): ");

            // Box height comes from this six-row label column; the four-row pair to its left
            // already fits inside it.
            detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

            cursor_point.X += StringSpaceMargin;

            // Values for the six loss-test rows. Losses stored in hundredths use default float
            // formatting, so 125 prints 1.25 and 100 prints 1.
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                string.Format("{0}", fiber_test_result.autotest_info_fiber.rxConfig),
                string.Format("{0}", fiber_test_result.autotest_info_fiber.calibMethod),
                string.Format("{0}", fiber_test_result.autotest_info_fiber.connectors),
                string.Format("{0}", fiber_test_result.autotest_info_fiber.connectorLoss / 100f),
                string.Format("{0}", fiber_test_result.autotest_info_fiber.splice),
                string.Format("{0}", fiber_test_result.autotest_info_fiber.spliceLoss / 100f));
            }
            // The outline is drawn only after the box has reached its final size, so it encloses
            // every column written above.
            drawRectangleBox(RegularBlackPen, draw_surface, detail_rect, RectRegion.BottomLeft);

            // XRect is a struct and origin_rect a by-value parameter, so this changes only the
            // local copy. Its corner stays the caller's, and the new size is what
            // getRectRegionPoint uses to pick the returned point.
            origin_rect.Size = detail_rect.Size;

            // All drawing for the section goes through this surface, so it is released only after
            // the outline is done.
            draw_surface.Dispose();

            // Returns the point of the finished box selected by rect_region, computed by the
            // inherited helper from the grown origin_rect.
            return getRectRegionPoint(origin_rect, rect_region);
        }

        public XRect createFiberLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // Draws the loss table: a header label column, then for each of the two wavelengths a
            // Fiber 1 group and a Fiber 2 group of direction columns, then an optional
            // reference-time line. rxswitchdirection is true when testMethod contains "Single
            // Direction" anywhere. It removes the Fiber 1 R->L column and the Fiber 2 L->R column,
            // leaving one column per fiber. This is a substring test, while the branches below
            // compare testMethod exactly.
            bool rxswitchdirection = fiber_test_result.autotest_info_fiber.testMethod.Contains("Single Direction");

            XGraphics draw_surface = XGraphics.FromPdfPage(pdf_page);
            XSize reference_text_size;
            // Same starting box and cursor as the other sections: full width, a height of two
            // margins, and a cursor inset by one margin.
            XRect detail_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect cursor_point = new XRect(new XPoint(detail_rect.X + StringSpaceMargin, detail_rect.Y + StringSpaceMargin), new XSize());

            // Captured by the delegate below and overwritten on each call; the delegate's return
            // value is what gets printed.
            string test_result;

            // Maps a ResultType to its printed word. PASS and FAIL print plain; MPAS and MFAI
            // print the same words with a trailing asterisk; INFO prints the info word. Any other
            // value gives an empty string, which leaves that row blank.
            getResultType getResult = new getResultType(delegate(ResultType result_type)
            {
                switch (result_type)
                {
                    case ResultType.PASS:
                        test_result = string.Format("{0}", Localization.TestResult_Pass);
                        break;
                    case ResultType.MPAS:
                        test_result = string.Format("{0}*", Localization.TestResult_Pass);
                        break;
                    case ResultType.FAIL:
                        test_result = string.Format("{0}", Localization.TestResult_Fail);
                        break;
                    case ResultType.MFAI:
                        test_result = string.Format("{0}*", Localization.TestResult_Fail);
                        break;
                    case ResultType.INFO:
                        test_result = string.Format("{0}", Localization.TestResult_Info);
                        break;
                    default:
                        test_result = string.Empty;
                        break;
                }
                return test_result;
            });

            // Sets X to the inner left edge, the same value the cursor already holds, so the
            // header column always begins there.
            cursor_point.X = origin_rect.X + StringSpaceMargin;

            /** Display header **/
            cursor_point = writeMultiRowsStringHdr(draw_surface, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                Localization.TestResult_Wavelength + ": ", 
                string.Format(Localization.TestResult_Worst_Pair), 
                string.Format(Localization.TestResult_Worst_Pair),
                Localization.TestResult_Result + ": ",
                Localization.TestResult_Loss + " (dB): ",
                Localization.TestResult_Limit + " (dB): ",
                Localization.TestResult_Margin + " (dB): ",
                Localization.TestResult_Reference + " (dBm): ");

            // Eight header rows: one for the wavelength line, one for the fiber caption and six
            // for the direction columns' rows, which start where the header does. The box is grown
            // from this column before any measurement is written.
            detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);
            // Groups in this table are spaced three margins apart, wider than the single margin
            // used between columns in the configuration block.
            cursor_point.X += StringSpaceMargin * 3;

            /** First wavelength area **/
            /* Display wavelength */
            cursor_point = writeString(string.Format("{0}nm", fiber_test_result.autotest_info_fiber.wavelength1), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

            // Saves the cursor under the wavelength line. Its X is moved by the Fiber 1 caption
            // width, so that after the direction columns the next group can start past whichever
            // is wider, the caption or the columns.
            XRect tmp_cursor_point = cursor_point;

            /* Display Fiber Info */
            cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 1), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
            // The caption size is kept because the Fiber 2 caption is later put on this same row
            // by stepping Y back up by this height.
            reference_text_size = cursor_point.Size;
            tmp_cursor_point.X += reference_text_size.Width;

            // Growing the box again after the caption guarantees it reaches at least the caption
            // row, whatever height the header produced.
            detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);
            // OLTS85 prints a per-km limit instead of margin plus loss. Wavelengths 850 and 1300
            // choose the Lambda1 MM limit, and 1310 and 1550 the Lambda1 SM limit, both stored in
            // hundredths: lossPerKmLimitLambda1SM 35 gives CalLimit 0.35. Any other wavelength
            // leaves CalLimit at its previous value, which can come from an earlier column or
            // call, since it is an instance field.
            if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
            {
                if (FiberTestResult.autotest_info_fiber.wavelength1 == 850 || FiberTestResult.autotest_info_fiber.wavelength1 == 1300)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM)) * 0.01;
                if (FiberTestResult.autotest_info_fiber.wavelength1 == 1310 || FiberTestResult.autotest_info_fiber.wavelength1 == 1550)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM)) * 0.01;

                /* L2R */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "L->R"),
                    string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData * 0.01),
                    string.Format("{0:0.00}", CalLimit),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin * 0.01),
                    (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
            }
            else
            {
                // Outside OLTS85, the cable grade text may contain OM1, OM2, OM3, OS1 or OS2 while
                // both enableNetworkActive and fiber_test_params are non-zero. In that case the
                // column keeps its L->R heading but every value prints as a dash. Contains is a
                // substring test, so grade text with extra characters around those codes also
                // matches.
                if ((fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM1") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM2") 
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM3") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS1")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS2"))
                    && fiber_test_result.enableNetworkActive != 0 && fiber_test_result.fiber_test_params != 0)
                {
                    /* L2R */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"));
                }
                else
                {
                    // The remaining layouts differ only in the first row: single-direction
                    // loopback prints a bare dash, bidirectional loopback labels A->B, and
                    // anything else labels L->R. In all three, Limit is (margin + resultData) ×
                    // 0.01: resultData 350 and margin 150 print loss 3.50, limit 5.00 and margin
                    // 1.50. A negative margin draws the whole column in red. Reference dBm prints
                    // only when negative: -2050 prints -20.50, while 0 or a positive value prints
                    // a dash.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Single Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}","-"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
                    }
                    else if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "A->B"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
                    }
                    else
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "L->R"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength1_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
                    }
                }
            }

            // Fiber 1's second direction column exists only when rxswitchdirection is false.
            if (!rxswitchdirection)
            { 
                cursor_point.X += StringSpaceMargin * 3;

                // OLTS85 recomputes CalLimit from the same Lambda1 fields before this column. The
                // printed limit therefore equals the L->R column's whenever wavelength1 is one of
                // the four recognised values.
                if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
                {
                    if (FiberTestResult.autotest_info_fiber.wavelength1 == 850 || FiberTestResult.autotest_info_fiber.wavelength1 == 1300)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM)) * 0.01;
                    if (FiberTestResult.autotest_info_fiber.wavelength1 == 1310 || FiberTestResult.autotest_info_fiber.wavelength1 == 1550)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM)) * 0.01;

                    /* R2L */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "R->L"),
                        string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType)),
                        string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData * 0.01),
                        string.Format("{0:0.00}", CalLimit),
                        string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin * 0.01),
                        (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
                }
                else
                {
                    // Bidirectional loopback labels this column B->A, pairing with the A->B
                    // column; every other non-OLTS85 case labels it R->L. There is no
                    // network-active grade test here, so measured R->L values print even when the
                    // L->R column shows dashes.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "B->A"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
                    }
                    else
                    {
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "R->L"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal*0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
                    }
                }
            }

            // The next group starts past the wider of the Fiber 1 caption end (saved in
            // tmp_cursor_point) and the last column drawn. Example: the caption ends at X 150 and
            // a single column ends at 140, so Fiber 2 starts at 150 plus three margins.
            if (tmp_cursor_point.X > cursor_point.X)
                cursor_point.X = tmp_cursor_point.X;

            /** Second Fiber area **/
            cursor_point.X += StringSpaceMargin * 3;
            // Steps back up by the caption height so the Fiber 2 caption shares the row of the
            // Fiber 1 caption, since the columns left the cursor on the row below it.
            cursor_point.Y -= reference_text_size.Height;
            // Reset to the Fiber 2 caption start. Its X gains the caption width next and is
            // compared with the cursor once the Fiber 2 columns are done.
            tmp_cursor_point = cursor_point;

            /* Display Fiber Info */
            cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 2), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
            tmp_cursor_point.X += cursor_point.Size.Width;
            // When rxswitchdirection is true, Fiber 2 has no L->R column, only the R->L column
            // drawn after this block.
            if (!rxswitchdirection)
            {
                if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
                {
                    if (FiberTestResult.autotest_info_fiber.wavelength1 == 850 || FiberTestResult.autotest_info_fiber.wavelength1 == 1300)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM)) * 0.01;
                    if (FiberTestResult.autotest_info_fiber.wavelength1 == 1310 || FiberTestResult.autotest_info_fiber.wavelength1 == 1550)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM)) * 0.01;

                    /* L2R */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType)),
                        string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData * 0.01),
                        string.Format("{0:0.00}", CalLimit),
                        string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin * 0.01),
                        (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
                }
                else
                {
                    // For bidirectional loopback, Fiber 2's L->R column is all dashes, heading
                    // included; the measured values for that setup appear in Fiber 1's A->B and
                    // B->A columns.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"), 
                            string.Format("{0}", "-"), 
                            string.Format("{0}", "-"), 
                            string.Format("{0}", "-"), 
                            string.Format("{0}", "-"));
                    }
                    else
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "L->R"),
                            string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin + fiber_test_result.fiber2.Wavelength1_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote * 0.01) : "-");
                    }
                }

                // The gap before the R->L column is added only when the L->R column was drawn.
                cursor_point.X += StringSpaceMargin * 3;
            }

            // Fiber 2 always gets an R->L column, whatever rxswitchdirection is. For OLTS85 it
            // uses the Lambda1 limit chosen by wavelength1, as above.
            if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
            {
                if (FiberTestResult.autotest_info_fiber.wavelength1 == 850 || FiberTestResult.autotest_info_fiber.wavelength1 == 1300)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1MM)) * 0.01;
                if (FiberTestResult.autotest_info_fiber.wavelength1 == 1310 || FiberTestResult.autotest_info_fiber.wavelength1 == 1550)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda1SM)) * 0.01;

                /* R2L */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "R->L"),
                    string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData * 0.01),
                    string.Format("{0:0.00}", CalLimit),
                    string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin * 0.01),
                    (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
            }
            else
            {
                // Network-active grade case: the same dash column as in Fiber 1's place, with the
                // same L->R heading.
                if ((fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM1") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM2")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM3") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS1")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS2"))
                    && fiber_test_result.enableNetworkActive != 0 && fiber_test_result.fiber_test_params != 0)
                {
                    /* R2L */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"));
                }
                else
                {
                    // For non-OLTS85 single- or bidirectional loopback, Fiber 2's R->L column is
                    // all dashes. Without loopback, or with any other testMethod, measured values
                    // are shown. Together with rxswitchdirection, single-direction loopback leaves
                    // Fiber 2 as one dash column.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Single Direction" || fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction")
                    {
                        if (fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                        {
                            /* R2L */
                            cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"));
                        }
                        else
                        {
                            /* R2L */
                            cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                                string.Format("{0}:", "R->L"),
                                string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType)),
                                string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData * 0.01),
                                string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin + fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) * 0.01),
                                string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin * 0.01),
                                (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
                        }
                    }
                    else
                    { 
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "R->L"),
                            string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin + fiber_test_result.fiber2.Wavelength1_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength1_RemoteToLocal.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01) : "-");
                    }
                }
            }

            // Same widest-of rule as after Fiber 1, here using the end of the Fiber 2 caption.
            if (tmp_cursor_point.X > cursor_point.X)
                cursor_point.X = tmp_cursor_point.X;

            /** Second wavelength area **/
            cursor_point.X += StringSpaceMargin * 3;
            // The second wavelength area restarts at the box's top row, three margins to the right
            // of the first area, so both wavelengths sit side by side beside the single header.
            cursor_point.Y = origin_rect.Y + StringSpaceMargin;

            /* Display wavelength */
            cursor_point = writeString(string.Format("{0}nm", fiber_test_result.autotest_info_fiber.wavelength2), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

            // Reference for the Fiber 1 caption width in the second area, used just as in the
            // first wavelength.
            tmp_cursor_point = cursor_point;

            /* Display Fiber Info */
            cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 1), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
            reference_text_size = cursor_point.Size;
            tmp_cursor_point.X += reference_text_size.Width;

            // The OLTS85 limit here is chosen from wavelength2 and the Lambda2 limits.
            if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
            {
                // Example: wavelength2 1550 and lossPerKmLimitLambda2SM 50 give CalLimit 0.50; a
                // wavelength2 outside the four listed values keeps the earlier limit.
                if (FiberTestResult.autotest_info_fiber.wavelength2 == 850 || FiberTestResult.autotest_info_fiber.wavelength2 == 1300)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM)) * 0.01;
                if (FiberTestResult.autotest_info_fiber.wavelength2 == 1310 || FiberTestResult.autotest_info_fiber.wavelength2 == 1550)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM)) * 0.01;

                /* L2R */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "L->R"),
                    string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData * 0.01),
                    string.Format("{0:0.00}", CalLimit),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin * 0.01),
                    (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
            }
            else
            {
                // Same network-active grade test as for the first wavelength; the column prints
                // dashes under an L->R heading.
                if ((fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM1") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM2")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM3") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS1")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS2"))
                    && fiber_test_result.enableNetworkActive != 0 && fiber_test_result.fiber_test_params != 0)
                {
                    /* L2R */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"));
                }
                else
                {
                    // Same three headings as in the first wavelength (bare dash, A->B, L->R), now
                    // reading the Wavelength2 measurements and the dbm_Wavelength2 reference.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Single Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}","-"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
                    }
                    else if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "A->B"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
                    }
                    else
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "L->R"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin + fiber_test_result.fiber1.Wavelength2_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
                    }
                }
            }

            // Single-direction tests again skip Fiber 1's R->L column for this wavelength.
            if (!rxswitchdirection)
            { 
                cursor_point.X += StringSpaceMargin * 3;

                if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
                {
                    if (FiberTestResult.autotest_info_fiber.wavelength2 == 850 || FiberTestResult.autotest_info_fiber.wavelength2 == 1300)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM)) * 0.01;
                    if (FiberTestResult.autotest_info_fiber.wavelength2 == 1310 || FiberTestResult.autotest_info_fiber.wavelength2 == 1550)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM)) * 0.01;

                    /* R2L */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "R->L"),
                        string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType)),
                        string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData * 0.01),
                        string.Format("{0:0.00}", CalLimit),
                        string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin * 0.01),
                        (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
                }
                else
                {
                    // B->A for bidirectional loopback, R->L otherwise; the limit is margin plus
                    // loss, as in every non-OLTS85 column.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "B->A"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin * 0.01),
                             (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
                    }
                    else
                    {
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "R->L"),
                            string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
                    }
                }
            }

            // Widest-of rule using the end of the second area's Fiber 1 caption before Fiber 2 is
            // placed.
            if (tmp_cursor_point.X > cursor_point.X)
                cursor_point.X = tmp_cursor_point.X;

            /** Second Fiber area **/
            cursor_point.X += StringSpaceMargin * 3;
            // Back up one caption height so this Fiber 2 caption lines up with the second area's
            // Fiber 1 caption. tmp_cursor_point is not refreshed after it, because no later group
            // needs the width.
            cursor_point.Y -= reference_text_size.Height;

            /* Display Fiber Info */
            cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 2), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

            // As in the first area, only the R->L column remains for Fiber 2 when
            // rxswitchdirection is set.
            if (!rxswitchdirection)
            {

                if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
                {
                    if (FiberTestResult.autotest_info_fiber.wavelength2 == 850 || FiberTestResult.autotest_info_fiber.wavelength2 == 1300)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM)) * 0.01;
                    if (FiberTestResult.autotest_info_fiber.wavelength2 == 1310 || FiberTestResult.autotest_info_fiber.wavelength2 == 1550)
                        CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM)) * 0.01;

                    /* L2R */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType)),
                        string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData * 0.01),
                        string.Format("{0:0.00}", CalLimit), 
                        string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin * 0.01),
                        (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
                }
                else
                {
                    // Bidirectional loopback again gives a dash column, heading included, for
                    // Fiber 2's L->R place.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction" && fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"),
                            string.Format("{0}", "-"));
                    }
                    else
                    {
                        /* L2R */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "L->R"),
                            string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin + fiber_test_result.fiber2.Wavelength2_LocalToRemote.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_LocalToRemote.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote * 0.01) : "-");
                    }
                }
                // Gap before Fiber 2's R->L column in the second area, added only when the L->R
                // column exists.
                cursor_point.X += StringSpaceMargin * 3;
            }

            // The Lambda2 MM or SM limit is chosen again by wavelength2, scaled by 0.01.
            if (fiber_test_result.autotest_info_common.testerType == "OLTS85")
            {
                if (FiberTestResult.autotest_info_fiber.wavelength2 == 850 || FiberTestResult.autotest_info_fiber.wavelength2 == 1300)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2MM)) * 0.01;
                if (FiberTestResult.autotest_info_fiber.wavelength2 == 1310 || FiberTestResult.autotest_info_fiber.wavelength2 == 1550)
                    CalLimit = ((double)(fiber_test_result.updatedFiberLimit.lossPerKmLimitLambda2SM)) * 0.01;

                /* R2L */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "R->L"),
                    string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData * 0.01), 
                    string.Format("{0:0.00}", CalLimit),
                    string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin * 0.01),
                   (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
            }
            else
            {
                // Network-active grade: dashes again, under the L->R heading.
                if ((fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM1") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM2")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OM3") || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS1")
                    || fiber_test_result.autotest_info_common.cablePerfGrade.Contains("OS2"))
                    && fiber_test_result.enableNetworkActive != 0 && fiber_test_result.fiber_test_params != 0)
                {
                    /* R2L */
                    cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_LocalToRemote.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                        string.Format("{0}:", "L->R"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"),
                        string.Format("  -"));
                }
                else
                {
                    // Loopback with a single- or bidirectional testMethod gives a dash column. Any
                    // other combination prints the measured Wavelength2 R->L values.
                    if (fiber_test_result.autotest_info_fiber.testMethod == "Single Direction" || fiber_test_result.autotest_info_fiber.testMethod == "Bi-Direction")
                    {
                        if (fiber_test_result.autotest_info_fiber.rxConfig == "Loopback")
                        { 
                            /* R2L */
                            cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"),
                                string.Format("{0}", "-"));
                        }
                        else
                        {
                            /* R2L */
                            cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                                string.Format("{0}:", "R->L"),
                                string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType)),
                                string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData * 0.01),
                                string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin + fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) * 0.01),
                                string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin * 0.01),
                                (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
                        }
                    }
                    else
                    { 
                        /* R2L */
                        cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                            string.Format("{0}:", "R->L"),
                            string.Format("{0}", getResult(fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultPassFailType)),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData * 0.01),
                            string.Format("{0:0.00}", (fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin + fiber_test_result.fiber2.Wavelength2_RemoteToLocal.resultData) * 0.01),
                            string.Format("{0:0.00}", fiber_test_result.fiber2.Wavelength2_RemoteToLocal.margin * 0.01),
                            (fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01 < 0) ? string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01) : "-");
                    }
                }
            }
            // The reference time appears in this table only for non-OLTS85 testers, because OLTS85
            // prints it in the configuration block. As there, a blank or whitespace-only
            // setRefDate skips it, and Trim requires the value to be non-null.
            if (fiber_test_result.autotest_info_fiber.setRefDate.Trim().Length > 0 && fiber_test_result.autotest_info_common.testerType != "OLTS85")
            {
                string setreftime = fiber_test_result.autotest_info_fiber.setRefDate;

                // Same parse-then-reformat as in the configuration block: the stored pattern under
                // InvariantCulture, re-rendered with the dateFormat and timeFomat settings, or
                // printed raw when parsing fails.
                string[] dtformat_ref = { Database_1_0.ts_dd_MM_yyyy + " " + Database_1_0.ts_hh_mm_ss_tt };
                DateTime newDtime_ref;
                if (DateTime.TryParseExact(fiber_test_result.autotest_info_fiber.setRefDate, dtformat_ref, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDtime_ref))
                {
                    setreftime = newDtime_ref.ToString(Properties.Default.dateFormat + " " + Properties.Default.timeFomat, Database_1_0.cultureInfo);
                }

                // Moves back to the inner left edge for a full-width line under the table.
                cursor_point.X = origin_rect.X + StringSpaceMargin;
                // Y is the current box bottom less one margin, so the line starts where the bottom
                // padding began. Example: origin Y 100, box height 80 and margin 5 give Y 175.
                cursor_point.Y = origin_rect.Y + detail_rect.Height - StringSpaceMargin;

                // Label and time on one line, separated by a colon and three spaces.
                cursor_point = writeString(string.Format("{0}:   {1}",
                    Localization.TestResult_SetRef_DateTime,
                    setreftime), 
                    draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                // The box is grown to take in this extra line before the outline is drawn.
                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);
            }

            // Drawn after the optional reference line so the outline encloses it as well.
            drawRectangleBox(RegularBlackPen, draw_surface, detail_rect, RectRegion.BottomLeft);

            // Only the size changes; the returned point reflects the grown box.
            origin_rect.Size = detail_rect.Size;

            draw_surface.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }

        public XRect createPowerMeterLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // Draws the power-meter loss block. For each of wavelength1 and wavelength2 that is
            // above zero, it writes a bold Wavelength label, a seven-row header, the wavelength
            // value, a Fiber 1 caption and a single R->L column of measured values. A zero or
            // negative wavelength omits its whole group; with both omitted, the outline is drawn
            // at the starting two-margin height.
            string test_result;

            XGraphics draw_surface = XGraphics.FromPdfPage(pdf_page);
            XSize reference_text_size;
            XRect detail_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect cursor_point = new XRect(new XPoint(detail_rect.X + StringSpaceMargin, detail_rect.Y + StringSpaceMargin), new XSize());

            // Same result mapping as in the loss table: an asterisk for MPAS and MFAI, and an
            // empty string for unlisted values.
            getResultType getResult = new getResultType(delegate(ResultType result_type)
            {
                switch (result_type)
                {
                    case ResultType.PASS:
                        test_result = string.Format("{0}", Localization.TestResult_Pass);
                        break;
                    case ResultType.MPAS:
                        test_result = string.Format("{0}*", Localization.TestResult_Pass);
                        break;
                    case ResultType.FAIL:
                        test_result = string.Format("{0}", Localization.TestResult_Fail);
                        break;
                    case ResultType.MFAI:
                        test_result = string.Format("{0}*", Localization.TestResult_Fail);
                        break;
                    case ResultType.INFO:
                        test_result = string.Format("{0}", Localization.TestResult_Info);
                        break;
                    default:
                        test_result = string.Empty;
                        break;
                }
                return test_result;
            });

            // Right edge of the Wavelength label, used to keep the value columns clear of it.
            double lwidth;

            if (FiberTestResult.autotest_info_fiber.wavelength1 > 0)
            {
                cursor_point = writeString(string.Format("{0}:", Localization.TestResult_Wavelength), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                reference_text_size = cursor_point.Size;
                // Example: a label written at X 40 with width 60 gives lwidth 100.
                lwidth = cursor_point.X + reference_text_size.Width;

                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                /** Display header **/
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                    string.Format(Localization.TestResult_Worst_Pair),
                    string.Format(Localization.TestResult_Worst_Pair),
                    Localization.TestResult_Result + ": ",
                    Localization.TestResult_Loss + " (dB): ",
                    Localization.TestResult_Limit + " (dB): ",
                    Localization.TestResult_Margin + " (dB): ",
                    Localization.TestResult_Reference + " (dBm): ");

                // The box is grown from the header, which together with the label above spans the
                // group's full height.
                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                // Values start at the wider of the header end and the label end, then three
                // margins further right.
                if (cursor_point.X < lwidth) cursor_point.X = lwidth;
                cursor_point.X += StringSpaceMargin * 3;
                // Back up one label height so the wavelength value shares the Wavelength label's
                // row; the caption and column that follow then line up with the header rows.
                cursor_point.Y -= reference_text_size.Height;

                /** First wavelength area **/
                /* Display wavelength */
                cursor_point = writeString(string.Format("{0}nm", 
                    FiberTestResult.autotest_info_fiber.wavelength1), 
                    draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                /* Display Fiber Info */
                cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 1), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                reference_text_size = cursor_point.Size;
                // Only Fiber 1's R->L direction is shown. The limit is margin plus loss, and the
                // reference dBm prints whatever its sign, unlike the loss table, which prints a
                // dash for references that are not negative.
                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                /* R2L */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "R->L"),
                    string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData * 0.01),
                    string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength1_RemoteToLocal.resultData) * 0.01),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength1_RemoteToLocal.margin * 0.01),
                    string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal * 0.01));
            }

            // The second group uses the same steps with the Wavelength2 fields. It starts where
            // the first group's column left the cursor, or at the inner top-left when the first
            // group was skipped.
            if (FiberTestResult.autotest_info_fiber.wavelength2 > 0)
            {
                // Writes the same Wavelength label as the first group; the number itself is
                // printed later on the nm line.
                cursor_point = writeString(string.Format("{0}:", Localization.TestResult_Wavelength, FiberTestResult.autotest_info_fiber.wavelength2), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                reference_text_size = cursor_point.Size;
                lwidth = cursor_point.X + reference_text_size.Width;

                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                /** Display header **/
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight,
                    string.Format(Localization.TestResult_Worst_Pair),
                    string.Format(Localization.TestResult_Worst_Pair),
                    Localization.TestResult_Result + ": ",
                    Localization.TestResult_Loss + " (dB): ",
                    Localization.TestResult_Limit + " (dB): ",
                    Localization.TestResult_Margin + " (dB): ",
                    Localization.TestResult_Reference + " (dBm): ");

                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                if (cursor_point.X < lwidth) cursor_point.X = lwidth;
                cursor_point.X += StringSpaceMargin * 3;
                // Same row alignment as for the first wavelength: the value moves up onto the
                // label row.
                cursor_point.Y -= reference_text_size.Height;

                /** First wavelength area **/
                /* Display wavelength */
                cursor_point = writeString(string.Format("{0}nm", 
                    FiberTestResult.autotest_info_fiber.wavelength2), 
                    draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                /* Display Fiber Info */
                cursor_point = writeString(string.Format("{0} {1}:", Localization.TestResult_Fiber, 1), draw_surface, RegularFontUnderline, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                reference_text_size = cursor_point.Size;
                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                /* R2L */
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin < 0) ? RedBrush : BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight,
                    string.Format("{0}:", "R->L"),
                    string.Format("{0}", getResult(fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultPassFailType)),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData * 0.01),
                    string.Format("{0:0.00}", (fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin + fiber_test_result.fiber1.Wavelength2_RemoteToLocal.resultData) * 0.01),
                    string.Format("{0:0.00}", fiber_test_result.fiber1.Wavelength2_RemoteToLocal.margin * 0.01),
                    string.Format("{0:0.00}", fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal * 0.01));
            }
              
            // The outline uses the size built up by whichever groups were drawn.
            drawRectangleBox(RegularBlackPen, draw_surface, detail_rect, RectRegion.BottomLeft);

            origin_rect.Size = detail_rect.Size;

            draw_surface.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }

        public XRect createNetworkLimits(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // Draws the network limits block: a heading with an overall pass or fail word, a
            // column of active limit names with per-limit results, and two columns of per-limit
            // margins for wavelength1 and wavelength2. Only entries with LimitActive above zero
            // are listed. The overall result is FAIL as soon as one active entry has a non-zero
            // length or loss flag; otherwise it is PASS.
            string test_result;

            XGraphics draw_surface = XGraphics.FromPdfPage(pdf_page);
            XRect detail_rect, cursor_point;
            // Holds a right edge that later columns must clear; set once the overall word is
            // written and again after the first margin heading.
            double lwidth = 0;

            List<string> limit_name_list = new List<string>();
            List<string> limit_result_list = new List<string>();
            // Starts as PASS; the scan below can only change it to FAIL.
            ResultType result_type = ResultType.PASS;

            detail_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            cursor_point = new XRect(new XPoint(detail_rect.X + StringSpaceMargin, detail_rect.Y + StringSpaceMargin), new XSize());

            // The heading is written with TopRight, so the overall word follows on the same row.
            cursor_point = writeString(string.Format("{0}:", Localization.TestResult_Network_Limits), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight);

            // The box is grown to cover the heading row first.
            detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

            #region drawing functions

            // Per-limit result words, using the same mapping as the other sections.
            getResultType getResult = new getResultType(delegate(ResultType result_type_1)
            {
                switch (result_type_1)
                {
                    case ResultType.PASS:
                        test_result = string.Format("{0}", Localization.TestResult_Pass);
                        break;
                    case ResultType.MPAS:
                        test_result = string.Format("{0}*", Localization.TestResult_Pass);
                        break;
                    case ResultType.FAIL:
                        test_result = string.Format("{0}", Localization.TestResult_Fail);
                        break;
                    case ResultType.MFAI:
                        test_result = string.Format("{0}*", Localization.TestResult_Fail);
                        break;
                    case ResultType.INFO:
                        test_result = string.Format("{0}", Localization.TestResult_Info);
                        break;
                    default:
                        test_result = string.Empty;
                        break;
                }
                return test_result;
            });

            // The scan stops at the first failing active entry. Example: entries with
            // (LimitActive, length flag, loss flag) of (1,0,0), (0,1,1), (1,0,2) give FAIL from
            // the third; the second is ignored because it is inactive.
            foreach (FiberNetworkResults network_result in fiber_test_result.Results)
                if (network_result.LimitActive > 0) if (network_result.resultPassFail_fiberLength != 0 || network_result.resultPassFailLoss != 0)
                    {
                        result_type = ResultType.FAIL;
                        break;
                    }

            // The overall word is green for passes, red for fails and black for INFO. lwidth
            // becomes its right edge so the margin columns start after it.
            switch (result_type)
            {
                case ResultType.PASS:
                    cursor_point = writeString(string.Format("{0}", Localization.TestResult_Pass), draw_surface, RegularBoldFont, GreenBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                    // lwidth is the cursor X returned by the BottomLeft write plus the measured
                    // width of the word alone.
                    lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format(Localization.TestResult_Pass));
                    break;
                case ResultType.MPAS:
                    cursor_point = writeString(string.Format("{0}*", Localization.TestResult_Pass), draw_surface, RegularBoldFont, GreenBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                    lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format("{0}*", Localization.TestResult_Pass));
                    break;
                case ResultType.FAIL:
                    cursor_point = writeString(string.Format("{0}", Localization.TestResult_Fail), draw_surface, RegularBoldFont, RedBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                    lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format(Localization.TestResult_Fail));
                    break;
                case ResultType.MFAI:
                    cursor_point = writeString(string.Format("{0}*", Localization.TestResult_Fail), draw_surface, RegularBoldFont, RedBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                    lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format("{0}*", Localization.TestResult_Fail));
                    break;
                case ResultType.INFO:
                    cursor_point = writeString(string.Format("{0}", Localization.TestResult_Info), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);
                    lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format(Localization.TestResult_Info));
                    break;
            }

            // Names start at the inner left edge, on the row below the heading.
            cursor_point.X = origin_rect.X + StringSpaceMargin;

            foreach (FiberNetworkResults network_result in FiberTestResult.Results)
                if (network_result.LimitActive > 0)
                {
                    // limit_name is a byte array read as ASCII, and trailing zero bytes are
                    // trimmed, so a fixed-size padded buffer prints only its text.
                    limit_name_list.Add(Encoding.ASCII.GetString(network_result.limit_name).TrimEnd('\0'));
                    // The per-limit result is PASS when the loss and length flags, cast to int,
                    // add up to zero, and FAIL otherwise. Example: loss 0 and length 1 give 1, so
                    // FAIL.
                    limit_result_list.Add(getResult((((int)network_result.resultPassFailLoss + (int)network_result.resultPassFail_fiberLength) == 0) ? ResultType.PASS : ResultType.FAIL));
                }

            // Names and results are two columns of equal length, one row per active entry, so
            // their rows pair by index.
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight, limit_name_list.ToArray());
            cursor_point.X += StringSpaceMargin;
            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight, limit_result_list.ToArray());

            // The box height comes from these columns; the margin columns below hold the same
            // number of rows or fewer.
            detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

            // The margin area begins past the wider of the results column and the overall word,
            // back on the heading row, three margins further right.
            if (lwidth > cursor_point.X) cursor_point.X = lwidth;
            cursor_point.Y = origin_rect.Y + StringSpaceMargin;
            cursor_point.X += StringSpaceMargin * 3;

            /* mean 1310nm(SM) or 850nm(MM) */
            cursor_point = writeString(string.Format("{0}:", 
                FiberTestResult.autotest_info_fiber.wavelength1 + "nm " + Localization.TestResult_Margin + "(dB)"), 
                draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

            // lwidth now marks the end of this margin heading, so the next column clears the
            // heading even when the margin values are narrower.
            lwidth = cursor_point.X + getLongestStringWidth(draw_surface, RegularBoldFont, LeftJustified, string.Format("{0}:", FiberTestResult.autotest_info_fiber.wavelength1 + "nm " + Localization.TestResult_Margin + "(dB)"));

            List<string> limit_margin_list = new List<string>();
            foreach (FiberNetworkResults network_result in FiberTestResult.Results)
                if (network_result.LimitActive > 0)
                {
                    // margin_lambda1 is in hundredths: 250 becomes 2.5f before being passed to
                    // checkNetworkMarginLimit. The returned text is kept in m1, and an empty
                    // string adds no row.
                    m1 = fd.checkNetworkMarginLimit(((float)network_result.margin_lambda1) / 100f);
                    if (m1 != String.Empty) limit_margin_list.Add(m1);
                }

            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight, limit_margin_list.ToArray());

            if (lwidth > cursor_point.X) cursor_point.X = lwidth;
            cursor_point.Y = origin_rect.Y + StringSpaceMargin;
            // Only two margins of gap before the wavelength2 column, compared with three before
            // the first margin column.
            cursor_point.X += StringSpaceMargin * 2;

            /* mean 1550nm(SM) or 1300nm(MM) */
            cursor_point = writeString(string.Format("{0}:", 
                FiberTestResult.autotest_info_fiber.wavelength2 + "nm " + Localization.TestResult_Margin + "(dB)"), 
                draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

            List<string> limit_margin_list2 = new List<string>();
            foreach (FiberNetworkResults network_result in fiber_test_result.Results)
                if (network_result.LimitActive > 0)
                {
                    // Same division by 100 and empty-string filter for margin_lambda2; the text is
                    // kept in m2.
                    m2 = fd.checkNetworkMarginLimit(((float)network_result.margin_lambda2) / 100f);
                    if (m2 != String.Empty) limit_margin_list2.Add(m2);
                }

            cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, UnsymFont, StringHeight, limit_margin_list2.ToArray());
            #endregion

            // This section's outline uses BottomRight, where the other sections use BottomLeft.
            drawRectangleBox(RegularBlackPen, draw_surface, detail_rect, RectRegion.BottomRight);

            origin_rect.Size = detail_rect.Size;

            draw_surface.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }

        public XRect createNetworkCompliance(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            // Lists the names of results whose resultPassFailLoss is zero, whatever their
            // LimitActive value, under a Network Compliance heading. With no such names, nothing
            // is drawn, no surface is opened, and origin_rect keeps the caller's size for the
            // returned point.
            List<String> limit_name_list = new List<string>();

            foreach (FiberNetworkResults network_result in FiberTestResult.Results)
                if (network_result.resultPassFailLoss == 0)
                    limit_name_list.Add(Encoding.ASCII.GetString(network_result.limit_name).TrimEnd('\0'));

            // The whole block, surface included, is skipped when the list is empty, so an empty
            // section never reaches the page.
            if (limit_name_list.ToArray().Length > 0)
            {
                XGraphics draw_surface = XGraphics.FromPdfPage(pdf_page);
                XRect detail_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
                XRect cursor_point = new XRect(new XPoint(detail_rect.X + StringSpaceMargin, detail_rect.Y + StringSpaceMargin), new XSize());

                cursor_point = writeString(string.Format("{0}:", Localization.TestResult_Network_Compliance), draw_surface, RegularBoldFont, BlackBrush, LeftJustified, cursor_point, RectRegion.BottomLeft);

                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                // One row per name, written without the UnsymFont and StringHeight arguments that
                // the value columns elsewhere pass.
                cursor_point = writeMultiRowsString(draw_surface, RegularFont, BlackBrush, LeftJustified, cursor_point, RectRegion.TopRight, limit_name_list.ToArray());

                detail_rect = getIncrementRectBoxSize(cursor_point, detail_rect, RectRegion.BottomLeft);

                drawRectangleBox(RegularBlackPen, draw_surface, detail_rect, RectRegion.BottomLeft);

                origin_rect.Size = detail_rect.Size;

                draw_surface.Dispose();
            }

            // Reached in both cases; when nothing was drawn, the point comes from the unchanged
            // origin_rect.
            return getRectRegionPoint(origin_rect, rect_region);
        }


        /// <summary>
        /// Used only for checkNetworkMarginLimit in the network limits section; it is created
        /// together with the template.
        /// </summary>
        private FiberDetailPresentation fd = new FiberDetailPresentation();

        /// <summary>
        /// Signature of the local result-mapping delegates built in three of the create methods.
        /// </summary>
        private delegate string getResultType(ResultType result_type);

        /// <summary>
        /// Limit printed in OLTS85 columns, in dB after the 0.01 scale. It is public and kept
        /// between columns and calls, so a wavelength outside 850, 1300, 1310 and 1550 reuses the
        /// last value set.
        /// </summary>
        public double CalLimit;

        /// <summary>
        /// Last margin texts from the two margin loops of the network limits section. They are
        /// fields rather than locals, so they keep those values after the call returns.
        /// </summary>
        private string m1;
        private string m2;
    }
}
