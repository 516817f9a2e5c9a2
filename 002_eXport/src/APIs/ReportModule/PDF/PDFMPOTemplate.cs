/*
 * Draws the MPO test-result sections of a PDF report: a configuration box, a fiber-polarity box
 * with a channel map image, and a per-channel loss table. Each create method opens its own
 * XGraphics on the given page, starts a box two margins tall at origin_rect, grows it as text and
 * images are placed, outlines it, disposes the graphics and returns the requested corner of the
 * finished box so the caller can chain sections down the page. All three read the result through
 * MPOTestResult, which must be assigned first. The polarity and loss methods share one row filter
 * over ConnectionMap and the ChannelsUnderTest bitmask.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using eXport.APIs.DatabaseModule;
using eXport.APIs.PostProcessingModule;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace eXport.APIs.ReportModule.PDF
{
    class PDFMPOTemplate : PDFObjWriter, IMPOPDFDetailReport
    {
        /// <summary>
        /// Drawn size of the polarity bitmap in createMPOPolarity, in PDFsharp units (points).
        /// </summary>
        const int MPO_MAP_WIDTH = 101;
        const int MPO_MAP_HEIGHT = 196;
        MPOStructure.MpoTestResult mpo_test_result;
        public MPOStructure.MpoTestResult MPOTestResult
        {
            set { mpo_test_result = value; }
            get { return mpo_test_result; }
        }

        /// <summary>
        /// Writes a label column and, beside it, a value column; the TopRight point returned by
        /// each multi-row write becomes the start of the next column. The box height is grown only
        /// once, from the label column.
        /// </summary>
        public XRect createMPOConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics graphics = XGraphics.FromPdfPage(pdf_page);
            XRect rbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect rpoint = new XRect(new XPoint(rbox.X + StringSpaceMargin, rbox.Y + StringSpaceMargin), new XSize());

            rpoint = writeMultiRowsString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, new string[]{
                    string.Format("{0}: ", GlobalStrings.TestResult_Wavelength),
                    string.Format("{0}: ", GlobalStrings.TestResult_Referenced_Polarity),
                    string.Format("{0}: ", GlobalStrings.TestResult_Measured_Polarity),
                    string.Format("{0}: ", GlobalStrings.TestResult_Selected_Channels )
                });
            rbox = getIncrementRectBoxSize(rpoint, rbox, RectRegion.BottomLeft);

            rpoint.X += StringSpaceMargin;
            // The wavelength shown is the literal 850 nm rather than a value from the result; the
            // channel line is the text MPOPostProcessing builds from the ChannelsUnderTest mask.
            rpoint = writeMultiRowsString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, UnsymFont, StringHeight, new string[]{
                    string.Format("{0}nm", 850),
                    string.Format("{0}", MPOTestResult.ReferenceMethod),
                    string.Format("{0}", MPOTestResult.ConnectionMethod),
                    string.Format("{0}", MPOPostProcessing.getSelectedChannelString(MPOTestResult.MpoTestInfo.ChannelsUnderTest))
                });
            // The set-reference time becomes a third column only when non-blank; setRefTime must
            // not be null, since Trim is called on it.
            if (MPOTestResult.setRefTime.Trim().Length > 0)
            {
                DateTime dt;
                string setRefTime = MPOTestResult.setRefTime;
                string[] formats = new string[] { Database_1_0.ts_dd_MM_yyyy + " " + Database_1_0.ts_hh_mm_ss_tt };
                // Parsed against the single stored format built from the two Database_1_0 patterns
                // with the invariant culture; on success it is re-rendered with the user's date
                // and time settings, otherwise the raw string is printed unchanged.
                if (DateTime.TryParseExact(MPOTestResult.setRefTime,
                                                   formats,
                                                           CultureInfo.InvariantCulture,
                                                                       DateTimeStyles.None, out dt))
                {
                    setRefTime = dt.ToString(Settings.Default.dateFormat + " " + Settings.Default.timeFomat, Database_1_0.cultureInfo);
                }
                rpoint.X += StringSpaceMargin;
                rpoint = writeMultiRowsString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, new string[]{
                        string.Format( "{0}:   {1}", GlobalStrings.TestResult_SetRef_DateTime, setRefTime)
                 });
            }
            drawRectangleBox(RegularBlackPen, graphics, rbox, RectRegion.BottomLeft);

            // XRect is a struct, so resizing origin_rect changes only this copy; its final size is
            // the grown box, and the corner picked by rect_region is what the caller uses to place
            // the next section.
            origin_rect.Size = rbox.Size;
            graphics.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Header line with a red FAIL or green PASS from the polarity check, then local and remote
        /// channel columns, then a device icon, the polarity bitmap and a second icon laid side by
        /// side.
        /// </summary>
        public XRect createMPOPolarity(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics graphics = XGraphics.FromPdfPage(pdf_page);
            XRect rbox, rpoint;
            int sample_bit = 1;
            List<string> remote, local;
            remote = new List<string>();
            local = new List<string>();
            rbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            rpoint = new XRect(new XPoint(rbox.X + StringSpaceMargin, rbox.Y + StringSpaceMargin), new XSize());

            rpoint = writeString(string.Format("{0}:", GlobalStrings.Presentation_Fiber_Polarity), graphics, RegularBoldFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight);
            if (MPOPostProcessing.isMPOFailbyPolarity(MPOTestResult.ConnectionMap, MPOTestResult.ReferenceMap, mpo_test_result.MpoTestInfo.ChannelsUnderTest))
                rpoint = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), graphics, RegularBoldFont, RedBrush, LeftJustified, rpoint, RectRegion.BottomLeft);
            else
                rpoint = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), graphics, RegularBoldFont, GreenBrush, LeftJustified, rpoint, RectRegion.BottomLeft);

            rbox = getIncrementRectBoxSize(rpoint, rbox, RectRegion.BottomLeft);

            local.Add(string.Format(" {0}", GlobalStrings.TestResult_Local_Channel));
            remote.Add(string.Format(" {0}", GlobalStrings.TestResult_Remote_Channel));
            // The channel count comes from loss.Length, so ConnectionMap must hold at least that
            // many entries. Bit i of ChannelsUnderTest marks channel i as under test; e.g. with
            // mask 5 (binary 101), i = 1 gives 5 & 2 = 0, so that row is shown as " 2*".
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                long bit_value = Convert.ToInt64(mpo_test_result.MpoTestInfo.ChannelsUnderTest & sample_bit);
                // The mask is an int, so the shift does not overflow for channels past bit 15.
                sample_bit = sample_bit << 1;
                // Channels whose map entry is 15 get no row at all. Map entries are zero-based, so
                // ConnectionMap[0] = 11 prints local 1 against remote 12.
                if (mpo_test_result.ConnectionMap[i] != 15)
                {
                    if (bit_value > 0)
                    {
                        local.Add(string.Format(" {0}", i + 1));
                        remote.Add(string.Format(" {0}", MPOTestResult.ConnectionMap[i] + 1));
                    }
                    else
                    {
                        local.Add(string.Format(" {0}*", i + 1));
                        remote.Add(string.Format(" {0}*", MPOTestResult.ConnectionMap[i] + 1));
                    }
                }
            }

            // Column start is reset to the left margin; the header write returned its BottomLeft
            // point, so the table begins under the header rather than beside the verdict.
            rpoint.X = origin_rect.X + StringSpaceMargin;
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, local.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, remote.ToArray());
            rpoint.X += 2 * StringSpaceMargin;
            // Each image returns its TopRight point, so the next one is drawn directly to its
            // right; both icons use the fixed 75 x 147 size.
            rpoint = insertImage(Resources.Report_Device_Icon, graphics, new XRect(rpoint.Location, new XSize(75, 147)), RectRegion.TopRight);
            rpoint = insertImage(MPOPostProcessing.getFiberPolarityBmp(MPOTestResult), graphics, new XRect(rpoint.Location, new XSize(MPO_MAP_WIDTH, MPO_MAP_HEIGHT)), RectRegion.TopRight);
            insertImage(Resources.Report_Device_Icon1, graphics, new XRect(rpoint.Location, new XSize(75, 147)), RectRegion.BottomLeft);



            // The box grows to rpoint as it stood after the polarity bitmap; the point returned by
            // the last icon is not kept.
            rbox = getIncrementRectBoxSize(rpoint, rbox, RectRegion.BottomLeft);
            drawRectangleBox(RegularBlackPen, graphics, rbox, RectRegion.BottomLeft);

            origin_rect.Size = rbox.Size;
            graphics.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Same header and row filter as createMPOPolarity, but with six columns: local and remote
        /// channel, absolute power, loss, limit and margin; the verdict here comes from comparing
        /// losses with LossLimit over the selected channels.
        /// </summary>
        public XRect createMPOLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics graphics = XGraphics.FromPdfPage(pdf_page);
            XRect rbox, rpoint;
            int sample_bit = 1;
            List<string> remote, local, power, loss, limit, margin;
            remote = new List<string>();
            local = new List<string>();
            power = new List<string>();
            loss = new List<string>();
            limit = new List<string>();
            margin = new List<string>();

            rbox = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            rpoint = new XRect(new XPoint(rbox.X + StringSpaceMargin, rbox.Y + StringSpaceMargin), new XSize());

            rpoint = writeString(string.Format("{0}:", GlobalStrings.TestResult_Loss), graphics, RegularBoldFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight);
            if (MPOPostProcessing.isMPOFailbyMargin(MPOTestResult.loss, MPOTestResult.MpoTestInfo.LossLimit, MPOTestResult.MpoTestInfo.ChannelsUnderTest))
                rpoint = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), graphics, RegularBoldFont, RedBrush, LeftJustified, rpoint, RectRegion.BottomLeft);
            else
                rpoint = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), graphics, RegularBoldFont, GreenBrush, LeftJustified, rpoint, RectRegion.BottomLeft);
            rbox = getIncrementRectBoxSize(rpoint, rbox, RectRegion.BottomLeft);

            local.Add(string.Format(" {0}", GlobalStrings.TestResult_Local_Channel));
            remote.Add(string.Format(" {0}", GlobalStrings.TestResult_Remote_Channel));
            power.Add(string.Format(" {0} (dBm)", GlobalStrings.TestResult_Abs_Power));
            loss.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Loss));
            limit.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Limit));
            margin.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Margin));
            // power is indexed by i as well, so it too must be at least loss.Length long.
            for (int i = 0; i < mpo_test_result.loss.Length; i++)
            {
                long bit_value = Convert.ToInt64(mpo_test_result.MpoTestInfo.ChannelsUnderTest & sample_bit);
                sample_bit = sample_bit << 1;
                if (mpo_test_result.ConnectionMap[i] != 15)
                {
                    if (bit_value > 0)
                    {
                        local.Add(string.Format(" {0}", i + 1));
                        remote.Add(string.Format(" {0}", MPOTestResult.ConnectionMap[i] + 1));
                    }
                    else
                    {
                        local.Add(string.Format(" {0}*", i + 1));
                        remote.Add(string.Format(" {0}*", MPOTestResult.ConnectionMap[i] + 1));
                    }
                    // Stored values are in hundredths, so 235 prints as " 2.35". The limit is one
                    // value repeated on every row.
                    power.Add(string.Format(" {0:0.00}", MPOTestResult.power[i] * 0.01));
                    loss.Add(string.Format(" {0:0.00}", MPOTestResult.loss[i] * 0.01));
                    limit.Add(string.Format(" {0:0.00}", MPOTestResult.MpoTestInfo.LossLimit * 0.01));
                    // Margin is limit minus loss before scaling: limit 300 and loss 235 give 65,
                    // printed " 0.65"; a loss above the limit gives a negative margin.
                    margin.Add(string.Format(" {0:0.00}", (MPOTestResult.MpoTestInfo.LossLimit - MPOTestResult.loss[i]) * 0.01));
                }
            }

            rpoint.X = origin_rect.X + StringSpaceMargin;
            // Columns are written left to right, each starting at the TopRight point of the
            // previous one; the last one's point sets the box size below.
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, local.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, remote.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, power.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, loss.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, limit.ToArray());
            rpoint = writeMultiRowsBoxString(graphics, RegularFont, BlackBrush, LeftJustified, rpoint, RectRegion.TopRight, margin.ToArray());

            rbox = getIncrementRectBoxSize(rpoint, rbox, RectRegion.BottomLeft);
            drawRectangleBox(RegularBlackPen, graphics, rbox, RectRegion.BottomLeft);

            origin_rect.Size = rbox.Size;
            graphics.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }


    }

}
