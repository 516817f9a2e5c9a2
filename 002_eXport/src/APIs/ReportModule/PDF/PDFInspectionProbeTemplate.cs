/*
 * Draws the two inspection probe sections of a PDF report: a table of zone names with their
 * results, and a pair of labelled magnification images. Each method opens its own XGraphics on the
 * given page and writes from a cursor inset one margin inside origin_rect. It grows anchor_rect as
 * content is placed, outlines that box, and returns the rect that getRectRegionPoint picks from
 * the finished box for rect_region, which the caller can use to place the next section. Both
 * methods read the same test result, so IPTestResult must be set before either is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Internal;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using eXport.APIs.PostProcessingModule;
using eXport.Localization;
using static eXport.Structure.InspectionProbeStructure;
using eXport;

namespace eXport.APIs.ReportModule.PDF
{
    class PDFInspectionProbeTemplate : PDFObjWriter, IInspectionProbePDFDetailReport
    {
        /// <summary>
        /// Backing field for IPTestResult; createIPImages reads it both directly and through the
        /// property, which reach the same object.
        /// </summary>
        private InspectionProbeTestResult ip_test_result;

        public InspectionProbeTestResult IPTestResult
        {
            get { return ip_test_result; }
            set { ip_test_result = value; }
        }

        /// <summary>
        /// Lays out a bold zone heading with two columns under it, zone names on the left and their
        /// results beside them, one row for each of the first numZone zones.
        /// </summary>
        public XRect createIPZone(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);

            // The box starts at the full width of origin_rect and two margins tall, which is the
            // top and bottom padding before any content is added.
            XRect anchor_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            // Zero-sized cursor; each write returns a new cursor rect that the next write starts
            // from.
            XRect inner_rect  = new XRect(new XPoint(anchor_rect.X + StringSpaceMargin, anchor_rect.Y + StringSpaceMargin), new XSize());

            inner_rect = writeString(String.Format("{0}:", GlobalStrings.TestResult_Zone), gfx, RegularBoldFont,
                BlackBrush, LeftJustified, inner_rect, RectRegion.BottomLeft);

            anchor_rect = getIncrementRectBoxSize(inner_rect, anchor_rect, RectRegion.BottomLeft);

            List<string> columnA = new List<string>();
            List<string> columnB = new List<string>();
            for (int i = 0; i < IPTestResult.numZone; i++)
            {
                // Name and result are byte buffers: a null buffer becomes an empty string, and
                // trailing NUL padding is trimmed, so bytes "A\0\0" give "A".
                columnA.Add(Encoding.ASCII.GetString(IPTestResult.zone[i].name ?? new byte[0]).TrimEnd('\0'));
                columnB.Add(Encoding.ASCII.GetString(IPTestResult.zone[i].result ?? new byte[0]).TrimEnd('\0'));
            }
            // The heading's cursor is its bottom-left, so the names start under it; the TopRight
            // return lets the result column start beside the names at the same height.
            inner_rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, inner_rect, RectRegion.TopRight, columnA.ToArray());
            // Only the name column is added to the box height; the result column has the same row
            // count and font.
            anchor_rect = getIncrementRectBoxSize(inner_rect, anchor_rect, RectRegion.BottomLeft);

            // Adds one margin of gap between the name and result columns.
            inner_rect.X += StringSpaceMargin;

            inner_rect = writeMultiRowsString(gfx, RegularFont, BlackBrush, LeftJustified, inner_rect, RectRegion.TopRight, columnB.ToArray());

            drawRectangleBox(RegularBlackPen, gfx, anchor_rect, RectRegion.BottomLeft);

            // Keeps the original position but takes the grown size, so the returned rect is
            // measured on the whole drawn box.
            origin_rect.Size = anchor_rect.Size;

            gfx.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Draws the high magnification label and image on the left and the low magnification ones
        /// on the right, each image a square of half the inner width.
        /// </summary>
        public XRect createIPImages(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region)
        {
            XGraphics gfx = XGraphics.FromPdfPage(pdf_page);

            XRect anchor_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect next_new_rect = new XRect(new XPoint(anchor_rect.X + StringSpaceMargin, anchor_rect.Y + StringSpaceMargin), new XSize());

            Image lowImg, hightImg;

            // For these tester types, plain grayscale images are used; feature maps are chosen
            // when a report is present.
            bool isMPO85 = ip_test_result.autotest_info_common.testerType == "OLTS85" || ip_test_result.autotest_info_common.testerType.IndexOf("MPOLP") >= 0;
            if (isMPO85)
            {
                try
                {
                    if (IPTestResult.sizeReport > 0)
                    {
                        lowImg   = IPPostProcessing.getIPGrayscaleImage(IPTestResult.featuremaplow.data,  IPTestResult.widthL,     IPTestResult.heightL,  isMPO85);
                        hightImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.featuremaphigh.data, IPTestResult.widthH,     IPTestResult.heightH,  isMPO85);
                    }
                    else
                    {
                        lowImg   = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageL.data,         IPTestResult.widthL,     IPTestResult.heightL,  isMPO85);
                        hightImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageH.data,         IPTestResult.widthH,     IPTestResult.heightH,  isMPO85);
                    }
                }
                catch
                {
                    // Falls back to the raw images if building from the feature maps throws; these
                    // calls are outside the try, so an error here propagates.
                    lowImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageL.data, IPTestResult.widthL, IPTestResult.heightL, isMPO85);
                    hightImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageH.data, IPTestResult.widthH, IPTestResult.heightH, isMPO85);
                }
            }
            else if (IPTestResult.sizeReport > 0)
            {
                // The parsed report particles are shared by both featured images.
                Dictionary<int, IPPostProcessing.Particles> temp_particles = IPPostProcessing.getIPReportXML(IPTestResult.report.data);
                // The set with more nanometres per pixel is the low magnification one: NMPerPixelH
                // 200 and NMPerPixelL 100 puts the H image in the low slot. If the two are equal,
                // both slots get the L set.
                if (IPTestResult.NMPerPixelH > IPTestResult.NMPerPixelL)
                {
                    lowImg   = IPPostProcessing.getIPFeaturedImage(temp_particles, IPTestResult.imageH.data, IPTestResult.featuremaphigh.data, IPTestResult.claddingDiam, IPTestResult.coreDiam, IPTestResult.centerXH, IPTestResult.centerYH, IPTestResult.NMPerPixelH, IPTestResult.widthH,  IPTestResult.heightH,  IPTestResult.sizeFeatureH, IPTestResult.zone);
                }
                else
                {
                    lowImg   = IPPostProcessing.getIPFeaturedImage(temp_particles, IPTestResult.imageL.data, IPTestResult.featuremaplow.data, IPTestResult.claddingDiam, IPTestResult.coreDiam, IPTestResult.centerXL, IPTestResult.centerYL, IPTestResult.NMPerPixelL, IPTestResult.widthL,  IPTestResult.heightL,  IPTestResult.sizeFeatureL, IPTestResult.zone);
                }
                // The set with fewer nanometres per pixel becomes the high magnification image.
                if (IPTestResult.NMPerPixelH < IPTestResult.NMPerPixelL)
                {
                    hightImg = IPPostProcessing.getIPFeaturedImage(temp_particles, IPTestResult.imageH.data, IPTestResult.featuremaphigh.data, IPTestResult.claddingDiam, IPTestResult.coreDiam, IPTestResult.centerXH, IPTestResult.centerYH, IPTestResult.NMPerPixelH, IPTestResult.widthH,  IPTestResult.heightH,  IPTestResult.sizeFeatureH, IPTestResult.zone);
                }
                else
                {
                    hightImg = IPPostProcessing.getIPFeaturedImage(temp_particles, IPTestResult.imageL.data, IPTestResult.featuremaplow.data, IPTestResult.claddingDiam, IPTestResult.coreDiam, IPTestResult.centerXL, IPTestResult.centerYL, IPTestResult.NMPerPixelL, IPTestResult.widthL, IPTestResult.heightL, IPTestResult.sizeFeatureL, IPTestResult.zone);
                }

            }
            else
            {
                // Same slot choice as above, but with grayscale images because no report data is
                // available.
                if (IPTestResult.NMPerPixelH > IPTestResult.NMPerPixelL)
                {
                    lowImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageH.data, IPTestResult.widthH, IPTestResult.heightH, isMPO85);
                }
                else
                {
                    lowImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageL.data, IPTestResult.widthL, IPTestResult.heightL, isMPO85);
                }
                if (IPTestResult.NMPerPixelH < IPTestResult.NMPerPixelL)
                {
                    hightImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageH.data, IPTestResult.widthH, IPTestResult.heightH, isMPO85);
                }
                else
                {
                    hightImg = IPPostProcessing.getIPGrayscaleImage(IPTestResult.imageL.data, IPTestResult.widthL, IPTestResult.heightL, isMPO85);
                }
            }

            next_new_rect = writeString(String.Format("{0}:", GlobalStrings.TestResult_High_Magnification), gfx, RegularBoldFont, BlackBrush, LeftJustified, next_new_rect, RectRegion.BottomLeft);

            anchor_rect = getIncrementRectBoxSize(next_new_rect, anchor_rect, RectRegion.BottomLeft);

            // Square side is half the inner width: a width of 500 with a margin of 10 gives 240 by
            // 240. TopRight returns the point beside the image where the low column starts.
            next_new_rect = insertImage(hightImg, gfx, new XRect(next_new_rect.Location, new XSize((origin_rect.Width - StringSpaceMargin * 2) / 2, (origin_rect.Width - StringSpaceMargin * 2) / 2)), RectRegion.TopRight);
            
            anchor_rect = getIncrementRectBoxSize(next_new_rect, anchor_rect, RectRegion.BottomLeft);

            // Moves back up to the top padding so the low label lines up with the high label.
            next_new_rect.Y = origin_rect.Y + StringSpaceMargin;
            next_new_rect = writeString(String.Format("{0}:", GlobalStrings.TestResult_Low_Magnification), gfx, RegularBoldFont, BlackBrush, LeftJustified, next_new_rect, RectRegion.BottomLeft);

            next_new_rect = insertImage(lowImg, gfx, new XRect(next_new_rect.Location, new XSize((origin_rect.Width - StringSpaceMargin * 2) / 2, (origin_rect.Width - StringSpaceMargin * 2) / 2)), RectRegion.TopRight);

            // The box was grown only by the high column; the low column beside it has the same
            // label font and square size.
            drawRectangleBox(RegularBlackPen, gfx, anchor_rect, RectRegion.BottomLeft);

            origin_rect.Size = anchor_rect.Size;

            gfx.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }
    }
}
