/*
 * Draws the MPO loss and polarity sections of a test report onto PDF pages. All data comes from
 * the MpolpTestResult held in MPOLPTestResult, which must be set before any create method is
 * called. Each create method opens an XGraphics on the given page and starts a box at the top-left
 * of origin_rect. It writes columns left to right, feeding each writer's returned point into the
 * next, and grows base_rect to cover the text. It then draws the border, disposes the graphics and
 * returns the corner picked by rect_region, so the caller can place the next section there. Stored
 * values are scaled for display: length and propagation delay by 0.1, power and loss by 0.01.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using static eXport.Structure.CommonStructure;
using eXport.Localization;
using static eXport.Structure.MPOLPStructure;
using eXport.APIs.PostProcessingModule;

namespace eXport.APIs.ReportModule.PDF
{
    /// <summary>
    /// Report writer for one MPO loss/polarity result; the text, box and image helpers it calls
    /// come from PDFObjWriter.
    /// </summary>
    class PDFMPOLPTemplate :  PDFObjWriter, IMPOLPPDFDetailReport
    {
        /// <summary>
        /// Size of the fiber polarity bitmap on the page; the device icons beside it are drawn at
        /// 3/4 of this, which by integer division is 75 by 147.
        /// </summary>
        const int MPO_MAP_WIDTH = 101;
        const int MPO_MAP_HEIGHT = 196;

        /// <summary>
        /// Read both directly and through MPOLPTestResult, so both always refer to the same object;
        /// it and its MpoTestInfo must not be null when a create method runs.
        /// </summary>
        MpolpTestResult mpolp_test_result;
        public MpolpTestResult MPOLPTestResult
        {
            get { return mpolp_test_result; }
            set { mpolp_test_result = value; }
        }

        /// <summary>
        /// Lays out the test settings and summary results as pairs of label and value columns, side
        /// by side, inside one bordered box. It returns the rect_region corner of that box.
        /// </summary>
        public XRect createMPOLPConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);
			// The box starts four margins tall and is grown once the columns have been written.
			XRect base_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 4));
            XRect point_xy = new XRect(new XPoint(base_rect.X + StringSpaceMargin, base_rect.Y + StringSpaceMargin), new XSize());

            // The point returned here is the top of the next column; the margin added to X before
            // each value or label column sets the gap between columns.
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                    string.Format("{0}: ", GlobalStrings.TestResult_Refractive_Index),
                    string.Format("{0} (ns): ", GlobalStrings.TestResult_Propagational_Delay),
                    string.Format("{0} {1}: ",GlobalStrings.TestResult_Length, Properties.Settings.Default.LengthUnit == 0?"(m)":"(ft)"),
                    string.Format("{0} {1}: ",GlobalStrings.TestResult_Length_Limit, Properties.Settings.Default.LengthUnit == 0?"(m)":"(ft)"),
                    string.Format("{0}: ", GlobalStrings.TestResult_Length_Result),
                    
            });

            // An empty or null Length_Result shows "-"; "pass" or "fail" in any letter case
            // becomes the localized PASS or FAIL in upper case, and any other text is shown as
            // stored.
            string sLengthResult = !string.IsNullOrEmpty(MPOLPTestResult.Length_Result) ? MPOLPTestResult.Length_Result : "-";
            if (!string.IsNullOrEmpty(MPOLPTestResult.Length_Result))
            {
                if (MPOLPTestResult.Length_Result.ToUpper() == "PASS")
                {
                    sLengthResult = GlobalStrings.TestResult_Pass.ToUpper();
                }
                else if (MPOLPTestResult.Length_Result.ToUpper() == "FAIL")
                {
                    sLengthResult = GlobalStrings.TestResult_Fail.ToUpper();
                }
            }
            point_xy.X += StringSpaceMargin;
            // Length and limit are stored in tenths of a metre: 1234 shows as 123.40 m, or 123.4 *
            // 3.28 = 404.75 ft when LengthUnit is not 0; the delay is stored in tenths of a
            // nanosecond and printed without fixed decimals.
            point_xy = writeMultiRowsString_MultiColour(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, UnsymFont, StringHeight, new string[] {
                    string.Format("{0}",MPOLPTestResult.fRefractiveIndex),
                    string.Format("{0}",MPOLPTestResult.PropDelay * 0.1),
                    string.Format("{0:0.00}",(Properties.Settings.Default.LengthUnit == 0? MPOLPTestResult.length  * 0.1:MPOLPTestResult.length  * 0.1 * 3.28)),
                    string.Format("{0:0.00}",(Properties.Settings.Default.LengthUnit == 0? MPOLPTestResult.lengthlimit  * 0.1:MPOLPTestResult.lengthlimit  * 0.1 * 3.28)),
                    string.Format("{0}",sLengthResult),
                    
            });
            point_xy.X += StringSpaceMargin;
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                    string.Format("{0}: ",GlobalStrings.MPO_No_of_Connections),
                    string.Format("{0} (dB): ",GlobalStrings.MPO_Loss_per_Connections),
                    string.Format("{0}: ",GlobalStrings.MPO_No_of_Splices),
                    string.Format("{0} (dB): ",GlobalStrings.MPO_Loss_per_Splices),
                    string.Format("{0} 1310nm (dB/km): ",GlobalStrings.TestResult_Fiber_Loss),
                    string.Format("{0} 1550nm (dB/km): ",GlobalStrings.TestResult_Fiber_Loss)
            });
            point_xy.X += StringSpaceMargin;
            // Each nullable value prints "-" when null; the losses go through Math.Round to two
            // places and then plain ToString, so 0.347 shows 0.35 but 0.5 shows 0.5, not 0.50.
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, UnsymFont, StringHeight, new string[] {
                    string.Format("{0}",MPOLPTestResult.MPO_No_of_Connections == null?"-":MPOLPTestResult.MPO_No_of_Connections.ToString()),
                    string.Format("{0}",MPOLPTestResult.MPO_Loss_per_Connections == null?"-":Math.Round((double)MPOLPTestResult.MPO_Loss_per_Connections,2).ToString()),
                    string.Format("{0}",MPOLPTestResult.MPO_No_of_Splices == null?"-":MPOLPTestResult.MPO_No_of_Splices.ToString()),
                    string.Format("{0}",MPOLPTestResult.MPO_Loss_per_Splices == null?"-":Math.Round((double)MPOLPTestResult.MPO_Loss_per_Splices,2).ToString()),
					string.Format("{0}",MPOLPTestResult.Fiber_Loss_W1 == null?"-":Math.Round((double)MPOLPTestResult.Fiber_Loss_W1,2).ToString()),
					string.Format("{0}",MPOLPTestResult.Fiber_Loss_W2 == null?"-":Math.Round((double)MPOLPTestResult.Fiber_Loss_W2,2).ToString())
            });
            // The box height is grown from the six-row columns. The columns written after them
            // must be no taller, or they spill past the drawn border.
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);

			// Four polarity rows; this column and the ones after it start on the same top line as
			// the six-row columns.
			point_xy.X += StringSpaceMargin;
			point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                    string.Format("{0}: ",GlobalStrings.TestResult_Measured_Polarity),
                    string.Format("{0}: ",GlobalStrings.TestResult_Expected_Polarity),
                    string.Format("{0}: ",GlobalStrings.TestResult_Referenced_Polarity),
                    string.Format("{0}: ",GlobalStrings.Presentation_Fiber_Polarity)
            });

			string sResult = string.Empty;			
			// Polarity pass/fail comes from the connection map, the reference map and the
			// channels-under-test mask, the same call used by the other section methods, so all
			// sections agree for one result.
			if (eXport.APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(MPOLPTestResult.ConnectionMap, MPOLPTestResult.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
			{
				sResult = GlobalStrings.TestResult_Fail.ToUpper();
			}
			else
			{
				sResult = GlobalStrings.TestResult_Pass.ToUpper();
			}

			point_xy.X += StringSpaceMargin;
			// The rows follow the labels: ConnectionMethod is the measured polarity,
			// Expected_Polarity falls back to "-", ReferenceMethod is the referenced polarity, and
			// the last row is the computed pass/fail.
			point_xy = writeMultiRowsString_MultiColour(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, UnsymFont, StringHeight, new string[] {
                    string.Format("{0}",MPOLPTestResult.ConnectionMethod),
                    string.Format("{0}",!string.IsNullOrEmpty(MPOLPTestResult.Expected_Polarity)?MPOLPTestResult.Expected_Polarity.ToString():"-"),
                    string.Format("{0}",MPOLPTestResult.ReferenceMethod),
                    string.Format("{0}",sResult)
            });

			// setRefDate must not be null, since Trim is called on it; when it has text, a third
			// row shows the reference date and time.
			if (MPOLPTestResult.setRefDate.Trim().Length > 0)
			{
				DateTime ts_mdy;
				string sSetRefDate = MPOLPTestResult.setRefDate;
				// The date is parsed only in the one combined database format with the invariant
				// culture; if parsing fails, the raw stored string is shown instead.
				string[] formats = { DatabaseModule.Database_1_0.ts_dd_MM_yyyy + " " + DatabaseModule.Database_1_0.ts_hh_mm_ss_tt };
				if (DateTime.TryParseExact(MPOLPTestResult.setRefDate, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ts_mdy))
				{
					// A parsed date is shown again in the user's chosen date and time formats,
					// using the database culture.
					sSetRefDate = ts_mdy.ToString(Properties.Settings.Default.dateFormat + " " + Properties.Settings.Default.timeFomat, DatabaseModule.Database_1_0.cultureInfo);
				}
			
				point_xy.X += StringSpaceMargin;
				// Both branches write four rows, padded with empty strings, so they match the
				// four-row polarity columns.
				point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                        string.Format("{0}: ",GlobalStrings.TestResult_Reference_Scheme),
                        string.Format("{0}: ",GlobalStrings.TestResult_Connector_Grade),
						string.Format("{0}: ",GlobalStrings.TestResult_SetRef_DateTime),
						string.Format("{0}",string.Empty)
                });
				point_xy.X += StringSpaceMargin;
				point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft, UnsymFont, StringHeight, new string[] {
                        string.Format("{0}",MPOLPTestResult.ReferenceScheme),
                        string.Format("{0}",string.IsNullOrEmpty(MPOLPTestResult.Connector_Grade)?"-":MPOLPTestResult.Connector_Grade),
						string.Format("{0}",sSetRefDate),
						string.Format("{0}",string.Empty)
			});
			}
			else
			{
				// With no reference date the third label and value are blank, so this branch uses
				// the same layout as the one with a date.
				point_xy.X += StringSpaceMargin;
				point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                        string.Format("{0}: ",GlobalStrings.TestResult_Reference_Scheme),
                        string.Format("{0}: ",GlobalStrings.TestResult_Connector_Grade),
						string.Format("{0}",string.Empty),
						string.Format("{0}",string.Empty)
                });
				point_xy.X += StringSpaceMargin;
				point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft, UnsymFont, StringHeight, new string[] {
                        string.Format("{0}",MPOLPTestResult.ReferenceScheme),
                        string.Format("{0}",string.IsNullOrEmpty(MPOLPTestResult.Connector_Grade)?"-":MPOLPTestResult.Connector_Grade),
						string.Format("{0}",string.Empty),
						string.Format("{0}",string.Empty)
				});
			}
            drawRectangleBox(RegularBlackPen, gfx, base_rect, RectRegion.BottomLeft);
            // The returned corner is worked out from origin_rect, so it has to take the drawn box
            // size first.
            origin_rect.Size = base_rect.Size;

			// The graphics object is released before returning, so the next section method can
			// open its own XGraphics on the same page.
			gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);

        }

        /// <summary>
        /// Another layout of the settings box: a five-row label column with its values, then
        /// polarity labels, then the method values with a coloured pass/fail. The reference date
        /// goes on a single line under them.
        /// </summary>
        public XRect createMPOLPConfig_OLD(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);
            // The box starts two margins tall and is grown right after the five-row label column,
            // so later columns must be no taller than five rows.
            XRect base_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect point_xy = new XRect(new XPoint(base_rect.X + StringSpaceMargin, base_rect.Y + StringSpaceMargin), new XSize());

            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                    string.Format("{0} {1}: ",GlobalStrings.TestResult_Length, Properties.Settings.Default.LengthUnit == 0?"(m)":"(ft)"),
                    string.Format("{0} {1}: ",GlobalStrings.TestResult_Length_Limit, Properties.Settings.Default.LengthUnit == 0?"(m)":"(ft)"),
                    string.Format("{0}: ", GlobalStrings.TestResult_Propagational_Delay),
                    string.Format("{0}: ", GlobalStrings.TestResult_Refractive_Index),
                    string.Format("{0}: ", GlobalStrings.TestResult_Reference_Scheme),
            });
			base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);

            point_xy.X += StringSpaceMargin;
            // These values are in the same order as the labels above: length and limit in m or ft,
            // delay times 0.1, refractive index, reference scheme.
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, UnsymFont, StringHeight, new string[] {
					string.Format("{0:0.00}",(Properties.Settings.Default.LengthUnit == 0? MPOLPTestResult.length  * 0.1:MPOLPTestResult.length  * 0.1 * 3.28)),
					string.Format("{0:0.00}",(Properties.Settings.Default.LengthUnit == 0? MPOLPTestResult.lengthlimit  * 0.1:MPOLPTestResult.lengthlimit  * 0.1 * 3.28)),
                    string.Format("{0}",MPOLPTestResult.PropDelay * 0.1),
					string.Format("{0}",MPOLPTestResult.fRefractiveIndex),
                    string.Format("{0}",MPOLPTestResult.ReferenceScheme),
            });

            point_xy.X += StringSpaceMargin;
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, new string[] {
                    string.Format("{0}: ",GlobalStrings.TestResult_Measured_Polarity),
                    string.Format("{0}: ",GlobalStrings.TestResult_Referenced_Polarity),
                    string.Format("{0}: ",GlobalStrings.Presentation_Fiber_Polarity)
            });

            point_xy.X += StringSpaceMargin;
            string sResult = string.Empty;
            XBrush oResultBrush;
            // Polarity pass/fail also picks its brush here, red for fail and green for pass,
            // because the result is drawn apart from the plain black value rows.
            if (eXport.APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(MPOLPTestResult.ConnectionMap, MPOLPTestResult.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
            {
                sResult = GlobalStrings.TestResult_Fail.ToUpper();
                oResultBrush = RedBrush;
            }
            else
            {
                sResult = GlobalStrings.TestResult_Pass.ToUpper();
                oResultBrush = GreenBrush;
            }
            // Only two of the three polarity values go in this block; its bottom-left point puts
            // the coloured result on the third row under them.
            point_xy = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft, UnsymFont, StringHeight, new string[] {
                    string.Format("{0}",MPOLPTestResult.ConnectionMethod),
                    string.Format("{0}",MPOLPTestResult.ReferenceMethod)
            });
            point_xy = writeString(string.Format("{0}", sResult), gfx, RegularFont, oResultBrush, LeftJustified, point_xy, RectRegion.TopRight);

			//add set reference date time
			if (MPOLPTestResult.setRefDate.Trim().Length > 0)
			{
				DateTime ts_mdy;
				string sSetRefDate = MPOLPTestResult.setRefDate;
				string[] formats = { DatabaseModule.Database_1_0.ts_dd_MM_yyyy + " " + DatabaseModule.Database_1_0.ts_hh_mm_ss_tt };
				if (DateTime.TryParseExact(MPOLPTestResult.setRefDate, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ts_mdy))
				{
					sSetRefDate = ts_mdy.ToString(Properties.Settings.Default.dateFormat + " " + Properties.Settings.Default.timeFomat, DatabaseModule.Database_1_0.cultureInfo);
				}
			
				// The date line starts at the box's left margin, one margin above the current
				// bottom edge, and the box is then grown to cover it.
				point_xy.X = origin_rect.X + StringSpaceMargin;
				point_xy.Y = origin_rect.Y + base_rect.Height - StringSpaceMargin;
				point_xy = writeString(string.Format("{0}:  {1}", GlobalStrings.TestResult_SetRef_DateTime, sSetRefDate), gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft);
				base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);
			}
            drawRectangleBox(RegularBlackPen, gfx, base_rect, RectRegion.BottomLeft);
            origin_rect.Size = base_rect.Size;

            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);

        }

        /// <summary>
        /// Draws the polarity title with a coloured pass/fail, a two-column table of channel pairs,
        /// and the device icons on either side of the polarity bitmap.
        /// </summary>
        public XRect createMPOLPPolarity(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);
            XRect base_rect, point_xy;

            #region show channels mapping
			// Bit n of ChannelsUnderTest stands for channel n+1; for example 0x0005 marks channels
			// 1 and 3 as under test, so channel 2's row gets a "*".
			int nChannelMask = 0x0001;
            List<string> lstRemote = new List<string>();
            List<string> lstLocal = new List<string>();

            base_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            point_xy = new XRect(new XPoint(base_rect.X + StringSpaceMargin, base_rect.Y + StringSpaceMargin), new XSize());

            point_xy = writeString(string.Format("{0}:", GlobalStrings.Presentation_Fiber_Polarity), gfx, RegularBoldFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight);
            if (eXport.APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(MPOLPTestResult.ConnectionMap, MPOLPTestResult.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
            {
                point_xy = writeString(string.Format("{0}", GlobalStrings.TestResult_Fail), gfx, RegularBoldFont, RedBrush, LeftJustified, point_xy, RectRegion.BottomLeft);
            }
            else
            {
                point_xy = writeString(string.Format("{0}", GlobalStrings.TestResult_Pass), gfx, RegularBoldFont, GreenBrush, LeftJustified, point_xy, RectRegion.BottomLeft);
            }
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);            

            // The lstRemote column is headed with the local-channel label and holds the loop
            // channel; the lstLocal column is headed with the remote-channel label and holds the
            // mapped channel.
            lstRemote.Add(string.Format(" {0}", GlobalStrings.TestResult_Local_Channel));
            lstLocal.Add(string.Format(" {0}", GlobalStrings.TestResult_Remote_Channel));
            // The row count comes from the W1 loss array, so ConnectionMap must have at least as
            // many entries; map entries are zero-based and printed plus one, so ConnectionMap[0] =
            // 11 gives the pair 1 and 12.
            for (int nLoop = 0; nLoop < mpolp_test_result.wavelength_W1.loss.Length; nLoop++)
			{
                int nUnderTest = mpolp_test_result.MpoTestInfo.ChannelsUnderTest & nChannelMask;
                // The mask shifts on every pass, even for rows that are skipped, so its bit stays
                // lined up with nLoop.
                nChannelMask = nChannelMask << 1;                
                // Channels whose map entry equals Pass_NoFirstChannel get no row.
                if (mpolp_test_result.ConnectionMap[nLoop] != (int)ResultType.Pass_NoFirstChannel)
                {
                    if (nUnderTest > 0)
                    {
                        lstRemote.Add(string.Format(" {0}", nLoop + 1));
                        lstLocal.Add(string.Format(" {0}", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                    }
                    else
                    {
                        lstRemote.Add(string.Format(" {0}*", nLoop + 1));
                        lstLocal.Add(string.Format(" {0}*", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                    }                    
                }
            }
            #endregion

            #region show polarity
            point_xy.X = origin_rect.X + StringSpaceMargin;
			
            // The two channel columns sit side by side as boxed cells; the point after the second
            // column is where the images start, after an extra gap.
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, lstRemote.ToArray());
		    point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, lstLocal.ToArray());

            point_xy.X += 2 * StringSpaceMargin;

            // Each image starts at the point returned by the one before it, giving icon, bitmap,
            // icon in a row; the box is grown from the point returned after the bitmap.
            point_xy = insertImage(Properties.Resources.Report_Device_Icon, gfx,
                new XRect(point_xy.Location, new XSize(MPO_MAP_WIDTH * 3 / 4, MPO_MAP_HEIGHT * 3 / 4)), RectRegion.TopRight);            
            point_xy = insertImage(MPOPostProcessing.getFiberPolarityBmp(MPOLPTestResult), gfx,
                new XRect(point_xy.Location, new XSize(MPO_MAP_WIDTH, MPO_MAP_HEIGHT)), RectRegion.TopRight);
            insertImage(Properties.Resources.Report_Device_Icon1, gfx,
                new XRect(point_xy.Location, new XSize(MPO_MAP_WIDTH * 3 / 4, MPO_MAP_HEIGHT * 3 / 4)), RectRegion.BottomLeft);
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);
            #endregion

            drawRectangleBox(RegularBlackPen, gfx, base_rect, RectRegion.BottomLeft);
            origin_rect.Size = base_rect.Size;

            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Builds one per-channel table for each of the two wavelengths, each under its own
        /// wavelength heading and with the same eight columns, all inside one bordered box.
        /// </summary>
        public XRect createMPOLPLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);
            XRect base_rect, point_xy;
			// The same per-channel bit mask as in the polarity table; it is reset before the
			// second wavelength's loop.
			int nChannelMask = 0x0001;
            #region show abs-loss (1)
            List<string> chnl_no = new List<string>();
            List<string> remote_chnl = new List<string>();
            List<string> power = new List<string>();
            List<string> loss = new List<string>();
            List<string> loss_limit = new List<string>();
            List<string> margin = new List<string>();
            List<string> polarity_2 = new List<string>();
            List<string> polarity_3 = new List<string>();

            base_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            point_xy = new XRect(new XPoint(base_rect.X + StringSpaceMargin, base_rect.Y + StringSpaceMargin), new XSize());            
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);            

            point_xy.X = origin_rect.X + StringSpaceMargin;            
            // The heading's bottom-left point is where the first table starts.
            point_xy = writeString(string.Format("{0}:{1}nm", GlobalStrings.TestResult_Wavelength, mpolp_test_result.wavelength_W1.Wavelength), gfx, RegularBoldFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft);
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);

            // As in the polarity table, the column headed with the local-channel label holds the
            // loop channel, and the one headed with the remote-channel label holds the mapped
            // channel.
            remote_chnl.Add(string.Format(" {0}", GlobalStrings.TestResult_Local_Channel));
            chnl_no.Add(string.Format(" {0}", GlobalStrings.TestResult_Remote_Channel));
            power.Add(string.Format(" {0} (dBm)", GlobalStrings.TestResult_Abs_Power));
            loss.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Loss));
            loss_limit.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Limit));
            margin.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Margin));
            polarity_2.Add(string.Format(" {0}", GlobalStrings.TestResult_Considered_PF));
            polarity_3.Add(string.Format(" {0}", GlobalStrings.TestResult_Result));
            for (int nLoop = 0; nLoop < mpolp_test_result.wavelength_W1.loss.Length; nLoop++)
            {
                int nUnderTest = mpolp_test_result.MpoTestInfo.ChannelsUnderTest & nChannelMask;
                nChannelMask = nChannelMask << 1;                
                // Channels mapped to Pass_NoFirstChannel are left out of every column, so all
                // eight lists stay the same length.
                if (mpolp_test_result.ConnectionMap[nLoop] != (int)ResultType.Pass_NoFirstChannel)
                {
                    if (nUnderTest > 0)
                    {
                        remote_chnl.Add(string.Format(" {0}", nLoop + 1));
                        chnl_no.Add(string.Format(" {0}", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                        // Tested channels get the character built from 0x221A in the considered
                        // column and their stored W1 result; untested channels get "X" and the
                        // name of ResultType.INFO.
                        polarity_2.Add(string.Format(" {0}", Convert.ToChar(0x221A)));
                        polarity_3.Add(string.Format(" {0}", MPOLPTestResult.wavelength_W1.result[nLoop]));
                    }
                    else
                    {
                        remote_chnl.Add(string.Format(" {0}*", nLoop + 1));
                        chnl_no.Add(string.Format(" {0}*", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                        polarity_3.Add(string.Format(" {0}", ResultType.INFO));
                        polarity_2.Add(string.Format(" {0}", "X"));
                    }
                    // Power and loss are stored in hundredths: power -523 shows -5.23 dBm; with a
                    // shared limit of 300 and a loss of 125 the margin is (300 - 125) * 0.01 =
                    // 1.75 dB, and it goes negative when the loss passes the limit.
                    power.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W1.power[nLoop] * 0.01));
                    loss.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W1.loss[nLoop] * 0.01));
                    loss_limit.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W1.LossLimit * 0.01));
                    margin.Add(string.Format(" {0:0.00}", (MPOLPTestResult.wavelength_W1.LossLimit - MPOLPTestResult.wavelength_W1.loss[nLoop]) * 0.01));
                }
            }

            point_xy.X = origin_rect.X + StringSpaceMargin;            
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, remote_chnl.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, chnl_no.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, polarity_2.ToArray());
            // Only the result column is given the red and green brushes as well as black.
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, RedBrush, GreenBrush, LeftJustified, point_xy, RectRegion.TopRight, polarity_3.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, power.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, loss.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, loss_limit.ToArray());
            // The last column returns its bottom-left point, and X is then reset to the left
            // margin, so the second heading starts below the first table.
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft, margin.ToArray());
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);            
            #endregion

            #region show abs-loss (2)
            // New lists keep the first wavelength's rows out of the second table.
            chnl_no = new List<string>();
            remote_chnl = new List<string>();
            power = new List<string>();
            loss = new List<string>();
            loss_limit = new List<string>();
            margin = new List<string>();
            polarity_2 = new List<string>();
            polarity_3 = new List<string>();            

            point_xy.X = origin_rect.X + StringSpaceMargin;            
            point_xy = writeString(string.Format("{0}:{1}nm", GlobalStrings.TestResult_Wavelength, mpolp_test_result.wavelength_W2.Wavelength), gfx, RegularBoldFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft);
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);

            remote_chnl.Add(string.Format(" {0}", GlobalStrings.TestResult_Local_Channel));
            chnl_no.Add(string.Format(" {0}", GlobalStrings.TestResult_Remote_Channel));
            power.Add(string.Format(" {0} (dBm)", GlobalStrings.TestResult_Abs_Power));
            loss.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Loss));
            loss_limit.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Limit));
            margin.Add(string.Format(" {0} (dB)", GlobalStrings.TestResult_Margin));            
            polarity_2.Add(string.Format(" {0}", GlobalStrings.TestResult_Considered_PF));
            polarity_3.Add(string.Format(" {0}", GlobalStrings.TestResult_Result));
            // Without this reset the mask would carry on from where the first loop stopped, and
            // tested channels would be marked wrongly.
            nChannelMask = 0x0001;
            // Rows follow the W2 loss array, but ConnectionMap and ChannelsUnderTest are indexed
            // the same way as for W1, so both tables list the same channels.
            for (int nLoop = 0; nLoop < mpolp_test_result.wavelength_W2.loss.Length; nLoop++)
            {
                int nUnderTest = mpolp_test_result.MpoTestInfo.ChannelsUnderTest & nChannelMask;
                nChannelMask = nChannelMask << 1;
                if (mpolp_test_result.ConnectionMap[nLoop] != (int)ResultType.Pass_NoFirstChannel)
                {
                    if (nUnderTest > 0)
                    {
                        remote_chnl.Add(string.Format(" {0}", nLoop + 1));
                        chnl_no.Add(string.Format(" {0}", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                        polarity_2.Add(string.Format(" {0}", Convert.ToChar(0x221A)));
                        // Untested channels again show "X" and INFO; the values in the last four
                        // columns come from the W2 arrays and W2's single LossLimit.
                        polarity_3.Add(string.Format(" {0}", MPOLPTestResult.wavelength_W2.result[nLoop]));
                    }
                    else
                    {
                        remote_chnl.Add(string.Format(" {0}*", nLoop + 1));
                        chnl_no.Add(string.Format(" {0}*", MPOLPTestResult.ConnectionMap[nLoop] + 1));
                        polarity_2.Add(string.Format(" {0}", "X"));
                        polarity_3.Add(string.Format(" {0}", ResultType.INFO));
                    }                    
                    power.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W2.power[nLoop] * 0.01));
                    loss.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W2.loss[nLoop] * 0.01));
                    loss_limit.Add(string.Format(" {0:0.00}", MPOLPTestResult.wavelength_W2.LossLimit * 0.01));
                    margin.Add(string.Format(" {0:0.00}", (MPOLPTestResult.wavelength_W2.LossLimit - MPOLPTestResult.wavelength_W2.loss[nLoop]) * 0.01));
                }
            }

            point_xy.X = origin_rect.X + StringSpaceMargin;            
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, remote_chnl.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, chnl_no.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, polarity_2.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, RedBrush, GreenBrush, LeftJustified, point_xy, RectRegion.TopRight, polarity_3.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, power.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, loss.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.TopRight, loss_limit.ToArray());
            point_xy = writeMultiRowsBoxString(gfx, RegularFont, BlackBrush, LeftJustified, point_xy, RectRegion.BottomLeft, margin.ToArray());
            base_rect = getIncrementRectBoxSize(point_xy, base_rect, RectRegion.BottomLeft);
            #endregion

            // origin_rect takes the drawn box size here, so the returned corner point is worked out
            // from the drawn box.
            drawRectangleBox(RegularBlackPen, gfx, base_rect, RectRegion.BottomLeft);
            origin_rect.Size = base_rect.Size;
            gfx.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
    }
}
