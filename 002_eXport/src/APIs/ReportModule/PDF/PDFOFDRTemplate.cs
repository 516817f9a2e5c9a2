/*
 * Draws the events section of an OFDR detail report onto a PDF page, using the OFDRTestResults
 * held in the OFDRTestResult property, which must be set before createEventResults is called. The
 * method writes a bold heading, then three side-by-side text columns for result, length and
 * reflectance, each a header row followed by one row per event. It then places the event map image
 * from OFDRPostProcessing beside the columns. A bounding rectangle is grown to enclose the heading
 * and image and then outlined, and its size is copied onto origin_rect so the caller gets back a
 * point on the finished box for placing the next section.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using eXport.Localization;
using eXport.Structure;
using eXport.APIs.PostProcessingModule;

namespace eXport.APIs.ReportModule.PDF
{
    class PDFOFDRTemplate : PDFObjWriter, IOFDRPDFDetailReport
    {
        private eXport.Structure.OFDRStructure.OFDRTestResults ofdr_test_result;

        #region Properties
        public eXport.Structure.OFDRStructure.OFDRTestResults OFDRTestResult
        {
            get
            {
                return ofdr_test_result;
            }
            set
            {
                this.ofdr_test_result = value;
            }
        }
        #endregion

        #region Exposed Events Template
        /// <summary>
        /// Signature of the local converter built in createEventResults that turns an event's
        /// ResultType into its localized cell text.
        /// </summary>
        private delegate String getResultType(eXport.Structure.CommonStructure.ResultType result_type);
        public XRect createEventResults(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics pdf_graphic = XGraphics.FromPdfPage(pdf_page);
            XRect insert_location, current_location;
            List<String> columns = new List<String>();
            List<String> columns_2 = new List<String>();
            List<String> columns_3 = new List<String>();
            // The box starts at origin_rect's top-left with only twice the margin as its height;
            // getIncrementRectBoxSize later enlarges it to cover what has been drawn.
            insert_location = new XRect(new XPoint(origin_rect.X, origin_rect.Y),
                new XSize(origin_rect.Width, StringSpaceMargin * 2));
            current_location = new XRect(new XPoint(insert_location.X + StringSpaceMargin, insert_location.Y + StringSpaceMargin), new XSize());
            current_location = writeString(String.Format("{0}:", GlobalStrings.TestResult_Events),
                pdf_graphic, RegularBoldFont, BlackBrush, LeftJustified, current_location, RectRegion.BottomLeft);
            insert_location = getIncrementRectBoxSize(current_location, insert_location, RectRegion.BottomLeft);
            // Each list starts with its header cell, so after the loop it holds numEvents + 1
            // rows, header first; a LengthUnit of 0 selects metres and any other value selects
            // feet.
            columns_3.Add(String.Format(" {0}: ", GlobalStrings.TestResult_Result));
            columns.Add(String.Format(" {0} {1}: ", GlobalStrings.TestResult_Length,
                (Properties.Settings.Default.LengthUnit == 0 ? "(m)" : "(ft)")));
            columns_2.Add(String.Format(" {0} (dB): ", GlobalStrings.TestResult_Reflectance));
            // Manual results (MPAS, MFAI) print as Pass or Fail with a trailing asterisk; OK,
            // NONE, Pass_NoFirstChannel, NULL_TYPE and any other value give an empty cell.
            getResultType result_type_conversion = delegate(eXport.Structure.CommonStructure.ResultType result_type)
            {
                string temp;
                switch (result_type)
                {
                    case CommonStructure.ResultType.PASS:
                        temp = String.Format(" {0}", GlobalStrings.TestResult_Pass);
                        break;
                    case CommonStructure.ResultType.MPAS:
                        temp = String.Format(" {0}*", GlobalStrings.TestResult_Pass);
                        break;
                    case CommonStructure.ResultType.FAIL:
                        temp = String.Format(" {0}", GlobalStrings.TestResult_Fail);
                        break;
                    case CommonStructure.ResultType.MFAI:
                        temp = String.Format(" {0}*", GlobalStrings.TestResult_Fail);
                        break;
                    case CommonStructure.ResultType.INFO:
                        temp = String.Format(" {0}", GlobalStrings.TestResult_Info);
                        break;
                    default:
                        temp = String.Empty;
                        break;
                }
                return temp;
            };
            // The result, distance and reflection arrays are indexed up to numEvents - 1, so each
            // must hold at least numEvents entries or the loop throws IndexOutOfRangeException.
            for (int event_num = 0; event_num < this.OFDRTestResult.numEvents; event_num++)
            {
                columns_3.Add(String.Format(" {0}", result_type_conversion(ofdr_test_result.result[event_num])));
                // Length is distance × resolution × 0.0001 in metres, times 3.28 for feet, printed
                // to two decimals: a distance of 1500 with a resolution of 2 gives 0.30 m or 0.98
                // ft.
                columns.Add(String.Format(" {0:0.00}", (Properties.Settings.Default.LengthUnit == 0 ?
                    ofdr_test_result.distance[event_num] *  ofdr_test_result.resolution * 0.0001 :
                    ofdr_test_result.distance[event_num] *  ofdr_test_result.resolution * 0.0001 * 3.28) ));
                // Reflectance is the stored value scaled by 0.01 and printed with default
                // formatting, so -4512 appears as -45.12.
                columns_2.Add(String.Format(" {0}", ofdr_test_result.reflection[event_num] * 0.01));
            }
            // Resets X to the left margin so the first column lines up under the heading; each
            // column call passes TopRight, and its returned rectangle becomes the start of the
            // next column.
            current_location.X = origin_rect.X + StringSpaceMargin;
            current_location = writeMultiRowsBoxString(pdf_graphic, RegularFont, BlackBrush, LeftJustified,
                current_location, RectRegion.TopRight, columns_3.ToArray());
            current_location = writeMultiRowsBoxString(pdf_graphic, RegularFont, BlackBrush, LeftJustified,
                current_location, RectRegion.TopRight, columns.ToArray());
            current_location = writeMultiRowsBoxString(pdf_graphic, RegularFont, BlackBrush, LeftJustified,
                current_location, RectRegion.TopRight, columns_2.ToArray());
            current_location.X +=  StringSpaceMargin;
            // The image box is twice as tall as it is wide, and both sizes come from
            // origin_rect.Width minus the current Y and one margin.
            current_location = insertImage(OFDRPostProcessing.getEventMap(OFDRTestResult), pdf_graphic, new XRect(current_location.Location,
                new XSize((origin_rect.Width - current_location.Y - StringSpaceMargin) / 2, origin_rect.Width - current_location.Y - StringSpaceMargin)), RectRegion.BottomLeft);
            // Grows the box to take in the image before the outline is drawn, so the border
            // encloses both the heading and the map.
            insert_location = getIncrementRectBoxSize(current_location, insert_location, RectRegion.BottomLeft);
            drawRectangleBox(RegularBlackPen, pdf_graphic, insert_location, RectRegion.BottomLeft);
            // Only the size is copied back, so origin_rect keeps its position, and
            // getRectRegionPoint then returns the point for the requested RectRegion of the full
            // box.
            origin_rect.Size = insert_location.Size;
            pdf_graphic.Dispose();
            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion
    }
}
