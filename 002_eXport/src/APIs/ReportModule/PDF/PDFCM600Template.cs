/*
 * Draws a CM600 cable test's parameters as a boxed block on a PDF page. A column of labels (four
 * pair lengths, VoP, PoE) is written first, then a column of values next to it, in metres or feet
 * depending on the LengthUnit setting. Below these it inserts a wiremap image built from the
 * result's wiremap fields, with a caption naming the standard. Then it outlines the box and
 * returns a point on it for placing the next element.
 */
using System.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

using static eXport.Structure.CM600Structure;
using eXport.APIs.PostProcessingModule;
using eXport.Localization;

namespace eXport.APIs.ReportModule.PDF
{
    class PDFCM600Template :	PDFObjWriter,
                                ICM600PDFDetailReport
    {

        /// <summary>
        /// Holds the result the method reads; it must be set before createCM600Parameter runs,
        /// because it is used without a null check.
        /// </summary>
        private CM600TestResult cm600_test_result;
        public CM600TestResult CM600TestResult { get { return cm600_test_result; } set { cm600_test_result = value; } }

        public XRect createCM600Parameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics graphs = XGraphics.FromPdfPage(pdf_page);
            // The box starts at the origin, two margins high, and is then passed through
            // getIncrementRectBoxSize after the image and after its caption.
            XRect draw_box_size = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            // Text starts one margin inside the box's top-left corner; the empty size is filled in
            // by writeMultiRowsString.
            XRect drawing_rect = new XRect(new XPoint(draw_box_size.X + StringSpaceMargin, draw_box_size.Y + StringSpaceMargin), new XSize());
            drawing_rect = writeMultiRowsString(graphs, RegularFont, BlackBrush, LeftJustified, drawing_rect, RectRegion.TopRight,
                new string[]
				{
					string.Format("{0} {1}: ", GlobalStrings.TestResult_Pair, "12"),
					string.Format("{0} {1}: ", GlobalStrings.TestResult_Pair, "36"),
					string.Format("{0} {1}: ", GlobalStrings.TestResult_Pair, "45"),
					string.Format("{0} {1}: ", GlobalStrings.TestResult_Pair, "78"),
					string.Format("VoP: "),
					string.Format("PoE: ")
				});
            // The returned rect sits at the label column's top-right, so one margin here sets the
            // gap before the value column.
            drawing_rect.X += StringSpaceMargin;

            // A LengthUnit of 0 means metres; any other value goes to the feet branch.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                drawing_rect = writeMultiRowsString(graphs, RegularFont, BlackBrush, LeftJustified, drawing_rect, RectRegion.TopRight, UnsymFont, StringHeight,
				new string[]
				{
					string.Format("{0:0.0} m", CM600TestResult.CM600_file_type.pair1_length),
					string.Format("{0:0.0} m", CM600TestResult.CM600_file_type.pair2_length),
					string.Format("{0:0.0} m", CM600TestResult.CM600_file_type.pair3_length),
					string.Format("{0:0.0} m", CM600TestResult.CM600_file_type.pair4_length),
					string.Format("{0} %", cm600_test_result.CM600_file_type.NVP * 100),
					string.Format("{0}", ((cm600_test_result.CM600_file_type.mode & 0x80) == 0x80) ? "Enable" : "Disable")
				});
            }
            else
            {
                // Feet are metres times 3.28, so 10.0 m prints as 32.8 ft. NVP is scaled by 100
                // (0.69 gives 69 %), and mode bit 0x80 picks Enable or Disable for PoE.
                drawing_rect = writeMultiRowsString(graphs, RegularFont, BlackBrush, LeftJustified, drawing_rect, RectRegion.TopRight, UnsymFont, StringHeight,
				new string[]
				{
					string.Format("{0:0.0} ft", CM600TestResult.CM600_file_type.pair1_length * 3.28),
					string.Format("{0:0.0} ft", CM600TestResult.CM600_file_type.pair2_length * 3.28),
					string.Format("{0:0.0} ft", CM600TestResult.CM600_file_type.pair3_length * 3.28),
					string.Format("{0:0.0} ft", CM600TestResult.CM600_file_type.pair4_length * 3.28),
					string.Format("{0} %", cm600_test_result.CM600_file_type.NVP * 100),
					string.Format("{0}", ((cm600_test_result.CM600_file_type.mode & 0x80) == 0x80) ? "Enable" : "Disable")
				});
            }

            drawing_rect.X += StringSpaceMargin * 3;
            // Mode bit 0x0400 selects T568B; when it is clear, T568A is used.
            string wireMap = ((CM600TestResult.CM600_file_type.mode & 0x0400) == 0x0400) ? "T568B" : "T568A";


            #region Creating Mini Images
            // Copper Wiremap
            drawing_rect = insertImage(CopperPostProcessing.getWireMapFromResult(
                CM600PostProcessing.getWiremap(cm600_test_result.CM600_file_type.x_val, cm600_test_result.CM600_file_type.Split_wire, cm600_test_result.CM600_file_type.pair_short, (Mode)cm600_test_result.CM600_file_type.mode),
                "P12 P36 P45 P78", wireMap, "CM600", 2),
                graphs, drawing_rect.Location, RectRegion.BottomLeft);
            draw_box_size = getIncrementRectBoxSize(drawing_rect, draw_box_size, RectRegion.BottomLeft);

            // Moving right by half the image width anchors the centred caption under the image's
            // middle.
            drawing_rect.X += drawing_rect.Width / 2;
            drawing_rect = writeString(string.Format("{0}: {1}", GlobalStrings.Report_Copper_Wiremap, wireMap),
                graphs, RegularFont, BlackBrush, CenterAlign, drawing_rect, RectRegion.BottomLeft);
            draw_box_size = getIncrementRectBoxSize(drawing_rect, draw_box_size, RectRegion.BottomLeft);
            #endregion

            #region Draw rectagle line
            drawRectangleBox(RegularBlackPen, graphs, draw_box_size, RectRegion.BottomLeft);
            #endregion

            // The origin keeps its location but takes the final box size, so the returned point
            // covers the whole block.
            origin_rect.Size = draw_box_size.Size;

            // Disposing releases the page, so a later XGraphics.FromPdfPage on it can succeed.
            graphs.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }
    }
}
