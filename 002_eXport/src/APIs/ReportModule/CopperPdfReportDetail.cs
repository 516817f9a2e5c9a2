/*
 * Draws one PDF page for a copper cable test result. CreateTestReport stacks blocks from top to
 * bottom: a header, a details panel, one content block for each measurement chosen in the result's
 * parameter flags, and a network footer. Each block returns a PdfPageDimensions, and its endingY
 * becomes the next block's rectLocY, so blocks that are skipped leave no gap. A version footer is
 * then placed at a fixed height near the page bottom. CreateDetails overrides the details panel:
 * two text columns of test facts, a drawing of the near and far test units, the cable length, and
 * a wire map image.
 */
using System;
using System.Drawing;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.CommonStructure;
using eXport.Localization;
using eXport.Properties;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// Copper version of the detailed PDF report. The header, content, footer and page helpers it
    /// calls come from AbstractPdfDetailedReport; this class sets their order and positions and
    /// draws the details panel itself.
    /// </summary>
    public class CopperPdfReportDetail : AbstractPdfDetailedReport
    {
        private const MediumUnderTest MEDIUM_UNDER_TEST = MediumUnderTest.Copper;

        /// <summary>
        /// Passes 0 to the base as the page number. The footers print this number as PdfPageNumber.
        /// </summary>
        public CopperPdfReportDetail()
            : base(0)
        {

        }

        /// <summary>
        /// The given page number reaches both footers through PdfPageNumber.
        /// </summary>
        public CopperPdfReportDetail(int pageNumber)
            : base(pageNumber)
        {

        }

        /// <summary>
        /// testResultObj must be a CopperTestResult. If pdfExistingDocument is null, a new page is
        /// made with CreatePdfPage; otherwise a page is added to the end of the given document.
        /// </summary>
        public override void CreateTestReport(object testResultObj, PdfDocument pdfExistingDocument)
        {
            PdfPageDimensions pdfPageDimensions;
            // A different runtime type throws InvalidCastException here. A null passes the cast
            // but then fails at the first copper_summary access.
            CopperTestResult copperTestResult = (CopperTestResult)testResultObj;

            PdfPage pdfPage = null;
            PdfPageInfo pdfPageAll;
            if (pdfExistingDocument == null)
            {
                // Only the page is kept from the returned PdfPageInfo.
                pdfPageAll = CreatePdfPage();
                pdfPage = pdfPageAll.pdfPage;
            }
            else
            {
                pdfPage = pdfExistingDocument.AddPage();
            }
            // This one width, taken from the page, is reused by every block below so that they all
            // line up.
            int headerWidth = GetHeaderWidthBasedFromPage(pdfPage);
            /** Create Header */
            ResultType overallResult = copperTestResult.copper_summary.overall_result;
            // The same common info object feeds the header and both footers.
            AutoTestInfoCommon autoTestInfoCommon = copperTestResult.autotest_info_common;

            // A bit flag set. Each bit tested below decides whether its content block is drawn.
            CopperTestParameter uiCopperTestParameter = copperTestResult.copper_summary.copper_parameters;

            // The header starts at (10, 10) with height 100. The endingY it returns is where the
            // details panel starts.
            HeaderInfo hdrInfo = new HeaderInfo();
            hdrInfo.pdfPage = pdfPage;
            hdrInfo.rectLocX = 10;
            hdrInfo.rectLocY = 10;
            hdrInfo.width = headerWidth;
            hdrInfo.height = 100;
            hdrInfo.ellp_radius = 7;
            hdrInfo.reportTitle = GlobalStrings.Report_Copper_Title;
            hdrInfo.overallResult = overallResult;
            hdrInfo.autoTestInfoCommon = autoTestInfoCommon;
            pdfPageDimensions = CreateHeader(hdrInfo);


            /** Create Details */
            DetailInfo detInfo = new DetailInfo();
            detInfo.pdfPage = pdfPage;
            detInfo.rectLocX = 10;
            // The details panel starts where the header ended. CreateDetails returns rectLocY +
            // height, so with height 100 a panel starting at Y=120 hands Y=220 to the next block.
            detInfo.rectLocY = pdfPageDimensions.endingY;
            detInfo.width = headerWidth;
            detInfo.height = 100;
            detInfo.mediumUnderTest = MediumUnderTest.Copper;
            detInfo.testResult = testResultObj;
            pdfPageDimensions = CreateDetails(detInfo);

            // Blocks always come in the order IL, RL, NEXT, ACRF, ACRN, then power-sum. Any
            // non-zero AND with a flag turns that block on. If IL is off, RL starts directly at
            // the details panel's endingY.
            if ((uiCopperTestParameter & CopperTestParameter.IL) > 0)
            {
                /** Create Content:IL */
                ContentInfo contentInfoIL = new ContentInfo();
                contentInfoIL.pdfPage = pdfPage;
                contentInfoIL.rectLocX = 10;
                contentInfoIL.rectLocY = pdfPageDimensions.endingY;
                contentInfoIL.width = headerWidth;
                contentInfoIL.height = 90;
                contentInfoIL.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoIL.testResult = testResultObj;
                contentInfoIL.lossType = Loss.IL;
                pdfPageDimensions = CreateContent(contentInfoIL);
            }

            // RL block at the Y reached so far, with the same 90-unit height as the other
            // single-loss blocks.
            if ((uiCopperTestParameter & CopperTestParameter.RL) > 0)
            {
                /** Create Content:RL */
                ContentInfo contentInfoRL = new ContentInfo();
                contentInfoRL.pdfPage = pdfPage;
                contentInfoRL.rectLocX = 10;
                contentInfoRL.rectLocY = pdfPageDimensions.endingY;
                contentInfoRL.width = headerWidth;
                contentInfoRL.height = 90;
                contentInfoRL.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoRL.testResult = testResultObj;
                contentInfoRL.lossType = Loss.RL;
                pdfPageDimensions = CreateContent(contentInfoRL);
            }

            // NEXT block. It is placed after RL when RL is present, otherwise after the block
            // before it.
            if ((uiCopperTestParameter & CopperTestParameter.NEXT) > 0)
            {
                /** Create Content:NEXT */
                ContentInfo contentInfoNEXT = new ContentInfo();
                contentInfoNEXT.pdfPage = pdfPage;
                contentInfoNEXT.rectLocX = 10;
                contentInfoNEXT.rectLocY = pdfPageDimensions.endingY;
                contentInfoNEXT.width = headerWidth;
                contentInfoNEXT.height = 90;
                contentInfoNEXT.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoNEXT.testResult = testResultObj;
                contentInfoNEXT.lossType = Loss.NEXT;
                pdfPageDimensions = CreateContent(contentInfoNEXT);
            }

            // ACRF block, chained from the previous endingY like the others.
            if ((uiCopperTestParameter & CopperTestParameter.ACRF) > 0)
            {
                /** Create Content:ACRF */
                ContentInfo contentInfoACRF = new ContentInfo();
                contentInfoACRF.pdfPage = pdfPage;
                contentInfoACRF.rectLocX = 10;
                contentInfoACRF.rectLocY = pdfPageDimensions.endingY;
                contentInfoACRF.width = headerWidth;
                contentInfoACRF.height = 90;
                contentInfoACRF.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoACRF.testResult = testResultObj;
                contentInfoACRF.lossType = Loss.ACRF;
                pdfPageDimensions = CreateContent(contentInfoACRF);
            }

            // ACRN block, the last of the single-loss blocks.
            if ((uiCopperTestParameter & CopperTestParameter.ACRN) > 0)
            {
                /** Create Content:ACRN */
                ContentInfo contentInfoACRN = new ContentInfo();
                contentInfoACRN.pdfPage = pdfPage;
                contentInfoACRN.rectLocX = 10;
                contentInfoACRN.rectLocY = pdfPageDimensions.endingY;
                contentInfoACRN.width = headerWidth;
                contentInfoACRN.height = 90;
                contentInfoACRN.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoACRN.testResult = testResultObj;
                contentInfoACRN.lossType = Loss.ACRN;
                pdfPageDimensions = CreateContent(contentInfoACRN);
            }

            // The three power-sum flags share one block. It is drawn once if any of them is set,
            // and it uses height 100 instead of 90.
            if ((uiCopperTestParameter & CopperTestParameter.PS_NEXT) > 0 || (uiCopperTestParameter & CopperTestParameter.PS_ACRF) > 0 || (uiCopperTestParameter & CopperTestParameter.PS_ACRN) > 0)
            {
                /** Create Content: PS_VALUE*/
                ContentInfo contentInfoPSVALUE = new ContentInfo();
                contentInfoPSVALUE.pdfPage = pdfPage;
                contentInfoPSVALUE.rectLocX = 10;
                contentInfoPSVALUE.rectLocY = pdfPageDimensions.endingY;
                contentInfoPSVALUE.width = headerWidth;
                contentInfoPSVALUE.height = 100;
                contentInfoPSVALUE.mediumUnderTest = MediumUnderTest.Copper;
                contentInfoPSVALUE.testResult = testResultObj;
                contentInfoPSVALUE.lossType = Loss.PSVALUE;
                pdfPageDimensions = CreateContent(contentInfoPSVALUE);
            }

            /** Create Footer */
            FooterInfo hfooterInfo = new FooterInfo();
            // The network footer follows the last block that was drawn, whichever one that was.
            hfooterInfo.pdfPage = pdfPage;
            hfooterInfo.rectLocX = 10;
            hfooterInfo.rectLocY = pdfPageDimensions.endingY;
            hfooterInfo.width = headerWidth;
            hfooterInfo.height = 50;
            hfooterInfo.mediumUnderTest = MediumUnderTest.Copper;
            // Both footers print the page number passed to the constructor.
            hfooterInfo.pageNumber = PdfPageNumber;
            hfooterInfo.time = GetDefaultTimeFormat();
            hfooterInfo.date = GetDefaultDateFormat();
            hfooterInfo.testResult = testResultObj;
            hfooterInfo.footerType = FooterType.Network;
            hfooterInfo.autoTestInfoCommon = autoTestInfoCommon;

            // The dimensions returned here are not used for the version footer, which is
            // positioned from the page height instead.
            pdfPageDimensions = CreateFooter(hfooterInfo);

            /** Create Footer2 */
            FooterInfo vfooterInfo = new FooterInfo();
            // The version footer does not follow the block chain. It gets no testResult and is
            // pinned near the bottom edge.
            vfooterInfo.pdfPage = pdfPage;
            vfooterInfo.rectLocX = 10;
            // Page height minus 30, cut to an int. On a page 842 units high this gives 812, and
            // the 15-unit footer ends at 827.
            vfooterInfo.rectLocY = (int)(pdfPage.Height - 30);
            vfooterInfo.width = headerWidth;
            vfooterInfo.height = 15;
            vfooterInfo.mediumUnderTest = MediumUnderTest.Copper;
            vfooterInfo.pageNumber = PdfPageNumber;
            vfooterInfo.time = GetDefaultTimeFormat();
            vfooterInfo.date = GetDefaultDateFormat();
            vfooterInfo.footerType = FooterType.Version;
            vfooterInfo.autoTestInfoCommon = autoTestInfoCommon;

            pdfPageDimensions = CreateFooter(vfooterInfo);
        }

        /// <summary>
        /// Draws the details panel into the band from rectLocY to rectLocY + height. It reads every
        /// value from the CopperTestResult inside detailInfo. The returned endingY depends only on
        /// that band, not on what was drawn.
        /// </summary>
        protected override PdfPageDimensions CreateDetails(DetailInfo detailInfo)
        {
            //Retrieve pdfPageInfo
            PdfPage pdfPage = detailInfo.pdfPage;
            int rectLocX = detailInfo.rectLocX;
            int rectLocY = detailInfo.rectLocY;
            int headerWidth = detailInfo.width;
            int headerHeight = detailInfo.height;
            MediumUnderTest mediumUnderTest = detailInfo.mediumUnderTest;
            CopperTestResult copperTestResult = (CopperTestResult)(detailInfo.testResult); // always use cabletype and noOfPairs from test result, not from property settings. the value in Property settings its catch the last test cond.

            #region colors and pens for drawing string and lines
            // Dark blue brush for all label and value text.
            XSolidBrush solidBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.MediumBlue));

            // The bold font is used only for the wire map caption. Labels and values use the
            // regular font.
            XFont font = new XFont(font_type, 8, XFontStyle.Bold, font_options);
            XFont font1 = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            XSolidBrush solidBrush1 = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DodgerBlue));
            #endregion

            // space is the vertical step between text rows. columnwidth is both the width of each
            // text row and the base for the drawing's x position.
            int space = 12;
            int columnwidth = 250;

            // Dark gray fill for the two unit bodies.
            SolidBrush solidBrush2 = new SolidBrush(Color.DarkGray);
            SolidBrush solidBrushDarkPurple = new SolidBrush(Color.MidnightBlue);

            // penFrame and the other pens are built from plain RGB values; penBlack and penBlue do
            // the line work below.
            XColor xClrDarkBlue = XColor.FromArgb(000, 000, 070);
            XPen penFrame = new XPen(xClrDarkBlue, 1);
            XColor xClrBlue = XColor.FromArgb(000, 000, 255);
            XPen penBlue = new XPen(xClrBlue, 1);
            XColor xClrBlack = XColor.FromArgb(000, 000, 000);
            XPen penBlack = new XPen(xClrBlack, 1);

            // A black rule along the bottom of the panel. It runs from x = rectLocX to x =
            // headerWidth, not to rectLocX + headerWidth.
            Point point1 = new Point(rectLocX, rectLocY + headerHeight);   //point to the devcie panel
            Point point2 = new Point(headerWidth, rectLocY + headerHeight); //point to common box panel
            // Each row rectangle has height 0, so every row sits exactly space (12) below the
            // previous one. With rectLocY = 110 the eight rows fall at Y = 122, 134, ..., 206, all
            // inside the 100-unit panel.
            XRect stringPosition01 = new XRect(rectLocX + 8, rectLocY + (space), columnwidth, 0);
            XRect stringPosition02 = new XRect(stringPosition01.X, stringPosition01.Y + stringPosition01.Height + (space), columnwidth, 0);
            XRect stringPosition03 = new XRect(stringPosition02.X, stringPosition02.Y + stringPosition02.Height + (space), columnwidth, 0);
            XRect stringPosition04 = new XRect(stringPosition03.X, stringPosition03.Y + stringPosition03.Height + (space), columnwidth, 0);
            XRect stringPosition05 = new XRect(stringPosition04.X, stringPosition04.Y + stringPosition04.Height + (space), columnwidth, 0);
            XRect stringPosition06 = new XRect(stringPosition05.X, stringPosition05.Y + stringPosition05.Height + (space), columnwidth, 0);
            XRect stringPosition07 = new XRect(stringPosition06.X, stringPosition06.Y + stringPosition06.Height + (space), columnwidth, 0);
            XRect stringPosition08 = new XRect(stringPosition07.X, stringPosition07.Y + stringPosition07.Height + (space), columnwidth, 0);

            // Value column: 100 units to the right of each label, on the same Y.
            XRect stringPosition91 = new XRect(stringPosition01.X + 100, stringPosition01.Y, columnwidth, 0);
            XRect stringPosition92 = new XRect(stringPosition02.X + 100, stringPosition02.Y, columnwidth, 0);
            XRect stringPosition93 = new XRect(stringPosition03.X + 100, stringPosition03.Y, columnwidth, 0);
            XRect stringPosition94 = new XRect(stringPosition04.X + 100, stringPosition04.Y, columnwidth, 0);
            XRect stringPosition95 = new XRect(stringPosition05.X + 100, stringPosition05.Y, columnwidth, 0);
            XRect stringPosition96 = new XRect(stringPosition06.X + 100, stringPosition06.Y, columnwidth, 0);
            // stringPosition97 lies on row 8 and stringPosition98 on row 7. They hold the remote
            // and local calibration dates, matching the labels drawn at rows 8 and 7.
            XRect stringPosition97 = new XRect(stringPosition08.X + 100, stringPosition08.Y, columnwidth, 0);
            XRect stringPosition98 = new XRect(stringPosition07.X + 100, stringPosition07.Y, columnwidth, 0);

            // Right-hand area used to place the length and the wire map. Because row 1 has height
            // 0, it starts at x = rectLocX + 288 and 7 units above row 1.
            XRect stringPosition10 = new XRect(stringPosition01.X + (stringPosition01.Width + 30), stringPosition01.Y + stringPosition01.Height - 7, 280, 80);
            // Wire map image box, 170 by 70, inset 50 right and 10 down from the area above.
            XRect stringPosition11 = new XRect(stringPosition10.X + 50, stringPosition10.Y + 10, 170, 70);
            // Caption under the image: 45 units in from the image's left edge and 3 units below
            // its bottom.
            XRect stringPosition12 = new XRect(stringPosition11.X + stringPosition11.Width / 2 - 40, stringPosition11.Y + stringPosition11.Height + 3, 20, 0);
            // Length text position. Only the x of the area is halved before adding its width. With
            // rectLocX = 10: 298 / 2 + 280 = 429.
            XRect stringPositionInsertionLoss = new XRect(stringPosition10.X / 2 + stringPosition10.Width, stringPosition10.Y + 5, 50, 0);

            // Drawing object for this page. It is created and disposed within this call.
            XGraphics xGraphics = XGraphics.FromPdfPage(pdfPage);
            xGraphics.DrawLine(penBlack, point1, point2);

            // Left end of the drawing, rectLocX + 258. The near unit is drawn at +20 and the far
            // unit at +270, so the two copies are 250 units apart.
            int iPuttyPosX = (int)(stringPosition01.X + stringPosition01.Width);
            // The brush is replaced before its first use, so the ring and cable holders are filled
            // purple.
            solidBrushDarkPurple = new SolidBrush(Color.Purple);

            // putty on DUT
            xGraphics.DrawRoundedRectangle(solidBrush2, iPuttyPosX + 20, stringPosition01.Y + stringPosition01.Height + 10, 35, 75, 5, 5);  // puddy holder Near
            // Parts are drawn back to front, each one over the gray body. Every y is measured from
            // row 1, because row 1's height is 0.
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 20, stringPosition01.Y + stringPosition01.Height + 12, 10, 7, 5, 5); // ring holder Near
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 20 + 28, stringPosition01.Y + stringPosition01.Height + 12, 7, 7, 5, 5); // ring holder Near
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 20 + 3, stringPosition01.Y + stringPosition01.Height + 12, 20 + 9, 70, 5, 5); // cable holder Near
            xGraphics.DrawRoundedRectangle(XBrushes.Black, iPuttyPosX + 20 + 5, stringPosition01.Y + stringPosition01.Height + 18, 20 + 5, 60, 5, 5); // plug holder Near

            // Plain rectangle for the plug face, drawn over the black plug outline.
            xGraphics.DrawRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8, stringPosition01.Y + stringPosition01.Height + 20, 20 - 1, 40);  // plug holder Near

            // Screws at body y + 63, spaced 4 units apart starting 8 units after the first screw's
            // left edge.
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8, stringPosition01.Y + stringPosition01.Height + 63, 7, 7, 5, 5); // plug holder screw Near
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8 + 8, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Near
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8 + 12, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Near
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8 + 16, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Near

            // Red marker and short black stroke near the top of the near unit.
            xGraphics.DrawEllipse(XBrushes.Red, iPuttyPosX + 20 + 8, stringPosition01.Y + stringPosition01.Height + 13, 3, 3);   // ring on DUT Near
            xGraphics.DrawEllipse(XBrushes.Black, iPuttyPosX + 20 + 8 + 4, stringPosition01.Y + stringPosition01.Height + 14, 15, 1);   // Line in DUT Near

            // Bottom port details at body y + 70 to 73.
            xGraphics.DrawEllipse(XBrushes.LightGray, iPuttyPosX + 20 + 8, stringPosition01.Y + stringPosition01.Height + 73, 3, 3);  // End port Near
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 20 + 8 + 8, stringPosition01.Y + stringPosition01.Height + 70, 6, 6, 10, 10);   // End port CLICK VIew 
            xGraphics.DrawEllipse(XBrushes.Black, iPuttyPosX + 20 + 8 + 10, stringPosition01.Y + stringPosition01.Height + 73, 2, 0.5); // End port screw V Near
            xGraphics.DrawEllipse(XBrushes.LightGray, iPuttyPosX + 20 + 8 + 16, stringPosition01.Y + stringPosition01.Height + 73, 3, 3); // End port Near

            // Far DUT
            xGraphics.DrawRoundedRectangle(solidBrush2, iPuttyPosX + 270, stringPosition01.Y + stringPosition01.Height + 10, 35, 75, 5, 5);  // puddy holder Far
            // The far unit repeats the near unit's offsets exactly, shifted from +20 to +270.
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 270, stringPosition01.Y + stringPosition01.Height + 12, 10, 7, 5, 5); // ring holder Far
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 270 + 28, stringPosition01.Y + stringPosition01.Height + 12, 7, 7, 5, 5); // ring holder Far
            xGraphics.DrawRoundedRectangle(solidBrushDarkPurple, iPuttyPosX + 270 + 3, stringPosition01.Y + stringPosition01.Height + 12, 20 + 9, 70, 5, 5); // icable holder Far
            xGraphics.DrawRoundedRectangle(XBrushes.Black, iPuttyPosX + 270 + 5, stringPosition01.Y + stringPosition01.Height + 18, 20 + 5, 60, 5, 5); // plug holder Far

            xGraphics.DrawRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8, stringPosition01.Y + stringPosition01.Height + 20, 20 - 1, 40);  // plug holder Far

            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8, stringPosition01.Y + stringPosition01.Height + 63, 7, 7, 5, 5); // plug holder screw Far
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8 + 8, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Far
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8 + 12, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Far
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8 + 16, stringPosition01.Y + stringPosition01.Height + 63, 3, 4, 2, 2); // plug holder screw Far

            // Same red marker and stroke positions as the near unit.
            xGraphics.DrawEllipse(XBrushes.Red, iPuttyPosX + 270 + 8, stringPosition01.Y + stringPosition01.Height + 13, 3, 3);   // ring on DUT Far
            xGraphics.DrawEllipse(XBrushes.Black, iPuttyPosX + 270 + 8 + 4, stringPosition01.Y + stringPosition01.Height + 14, 15, 1);   // Line in DUT Far

            // Same bottom port layout as the near unit.
            xGraphics.DrawEllipse(XBrushes.LightGray, iPuttyPosX + 270 + 8, stringPosition01.Y + stringPosition01.Height + 73, 3, 3);  // End port Far
            xGraphics.DrawRoundedRectangle(XBrushes.LightGray, iPuttyPosX + 270 + 8 + 8, stringPosition01.Y + stringPosition01.Height + 70, 6, 6, 10, 10);   // End port CLICK VIew 
            xGraphics.DrawEllipse(XBrushes.Black, iPuttyPosX + 270 + 8 + 10, stringPosition01.Y + stringPosition01.Height + 73, 2, 0.5); // End port screw V Far
            xGraphics.DrawEllipse(XBrushes.LightGray, iPuttyPosX + 270 + 8 + 16, stringPosition01.Y + stringPosition01.Height + 73, 3, 3); // End port Far

            // Blue cable line at row 1's Y from +67 to +261. It joins the right edge of the small
            // box at +61 (6 wide) to the left edge of the box at +261.
            xGraphics.DrawLine(penBlue, iPuttyPosX + 220 - 153, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 220 + 41, stringPosition01.Y + stringPosition01.Height);
            #region Left and right putty port lines in testreport - 08/18/2022
            // Only the colour depends on the limit interface. Both branches draw the same four
            // segments: a 10-unit drop at +40 and +290 above each unit, and short runs from there
            // to the boxes at +61 and +267.
            if (copperTestResult.updated_limit.LimitInterface == TestLimitInterface.Limit_Link || copperTestResult.updated_limit.LimitInterface == TestLimitInterface.Limit_Link_PL3)  // Green port (yellow putty)
            {
                xGraphics.DrawLine(penBlack, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height + 10);
                xGraphics.DrawLine(penBlack, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height + 10);
                xGraphics.DrawLine(penBlack, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 61, stringPosition01.Y + stringPosition01.Height);
                xGraphics.DrawLine(penBlack, iPuttyPosX + 267, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height);
            }
            else
            {
                xGraphics.DrawLine(penBlue, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height + 10);
                xGraphics.DrawLine(penBlue, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height + 10);
                xGraphics.DrawLine(penBlue, iPuttyPosX + 40, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 61, stringPosition01.Y + stringPosition01.Height);
                xGraphics.DrawLine(penBlue, iPuttyPosX + 267, stringPosition01.Y + stringPosition01.Height, iPuttyPosX + 290, stringPosition01.Y + stringPosition01.Height);
            }
            #endregion
            // Two 6-by-8 boxes that straddle the cable line, starting 3 units above it.
            xGraphics.DrawRectangle(penBlack, iPuttyPosX + 61, stringPosition01.Y - 3, 6, 8);
            xGraphics.DrawRectangle(penBlack, iPuttyPosX + 261, stringPosition01.Y - 3, 6, 8);

            // Labels go in rows 1 to 6 of the left column. Rows 7 and 8 are used only for
            // calibration dates.
            xGraphics.DrawString(String.Format(GlobalStrings.TestResult_Limit + " : "), font1, solidBrush, stringPosition01);
            xGraphics.DrawString(String.Format(GlobalStrings.Report_Date_Time + " : "), font1, solidBrush, stringPosition02);
            xGraphics.DrawString(String.Format(GlobalStrings.TestResult_Cable_Name + " : "), font1, solidBrush, stringPosition03);
            xGraphics.DrawString(String.Format(GlobalStrings.TestResult_Connector_Name + " : "), font1, solidBrush, stringPosition04);
            xGraphics.DrawString(String.Format(GlobalStrings.TestResult_Local + " : "), font1, solidBrush, stringPosition05);
            xGraphics.DrawString(String.Format(GlobalStrings.TestResult_Remote + " : "), font1, solidBrush, stringPosition06);

            // Calibration rows appear only when the setting is on. Each date is checked on its
            // own, so a local date can show without a remote one.
            if (Settings.Default.IncludeCalibrationDate)
            {
                DateTime dateResult;
                // The parsed value is thrown away. The original string is printed, so its format
                // is kept as stored. A string that does not parse leaves its row empty.
                if (DateTime.TryParse(copperTestResult.autotest_info_common.localCalibDueDate, out dateResult))
                {
                    xGraphics.DrawString(String.Format(GlobalStrings.Report_Local_Cal_Date + " : "), font1, solidBrush, stringPosition07);
                    xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.localCalibDueDate), font1, solidBrush, stringPosition98);
                }

                if (DateTime.TryParse(copperTestResult.autotest_info_common.remoteCalibDueDate, out dateResult))
                {
                    xGraphics.DrawString(String.Format(GlobalStrings.Report_Remote_Cal_Date + " : "), font1, solidBrush, stringPosition08);
                    xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.remoteCalibDueDate), font1, solidBrush, stringPosition97);
                }
            }


            // Values in the right column, on the same rows as their labels. Serial number and
            // probe name are joined by a single space.
            xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.limitname), font1, solidBrush, stringPosition91);
            xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.testtimestamp), font1, solidBrush, stringPosition92);
            xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.cablename), font1, solidBrush, stringPosition93);
            xGraphics.DrawString(String.Format("{0}", copperTestResult.autotest_info_common.connectorName), font1, solidBrush, stringPosition94);
            xGraphics.DrawString(String.Format("{0} {1}", copperTestResult.autotest_info_common.localsn, copperTestResult.autotest_info_common.localprobename), font1, solidBrush, stringPosition95);
            xGraphics.DrawString(String.Format("{0} {1}", copperTestResult.autotest_info_common.remotesn, copperTestResult.autotest_info_common.remoteprobename), font1, solidBrush, stringPosition96);


            // Probe names are matched without regard to case. For coax probes the pair 12 length
            // is shown; for others the overall length. A null localprobename would throw here.
            if (copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX))
            {
                // The metric branch rounds meters to one decimal with midpoint away from zero, so
                // 12.25 becomes 12.3 m. Because the argument is already a string, the 0.##
                // specifier has no effect.
                if (Settings.Default.LengthUnit == (int)LengthUnit.METRIC)
                {
                    xGraphics.DrawString(String.Format("{0:0.##}", (Math.Round(copperTestResult.copper_summary.length.f_pair_12, 1, MidpointRounding.AwayFromZero) + " m")), font1, getPassFailColorFromMargin(copperTestResult.copper_summary.length.f_pair_12, copperTestResult.limit_ldi.Limit_length), stringPositionInsertionLoss);
                }
                else
                {
                    // Feet are meters times 3.28, then rounded: 12.25 m gives 40.18, printed as
                    // 40.2 ft. The colour is still chosen from the value in meters against
                    // Limit_length.
                    xGraphics.DrawString(String.Format("{0:0.##}", (Math.Round((copperTestResult.copper_summary.length.f_pair_12 * 3.28), 1, MidpointRounding.AwayFromZero) + " ft")), font1, getPassFailColorFromMargin(copperTestResult.copper_summary.length.f_pair_12, copperTestResult.limit_ldi.Limit_length), stringPositionInsertionLoss);
                }

            }
            else
            {
                // Non-coax cable: the same unit logic applied to the overall length.
                if (Settings.Default.LengthUnit == (int)LengthUnit.METRIC)
                {
                    xGraphics.DrawString(String.Format("{0:0.##}", ((Math.Round(copperTestResult.copper_summary.length.f_overall_length, 1, MidpointRounding.AwayFromZero) + " m"))), font1, getPassFailColorFromMargin(copperTestResult.copper_summary.length.f_overall_length, copperTestResult.limit_ldi.Limit_length), stringPositionInsertionLoss);
                }
                else
                {
                    // Feet branch for overall length. The pass/fail colour is again taken from the
                    // meter value.
                    xGraphics.DrawString(String.Format("{0:0.##}", (Math.Round((copperTestResult.copper_summary.length.f_overall_length * 3.28), 1, MidpointRounding.AwayFromZero) + " ft")), font1, getPassFailColorFromMargin(copperTestResult.copper_summary.length.f_overall_length, copperTestResult.limit_ldi.Limit_length), stringPositionInsertionLoss);
                }
            }

            // The wire map appears only if its flag is set. Without it the image area stays blank.
            if ((copperTestResult.copper_summary.copper_parameters & CopperTestParameter.WireMap) > 0)
            {
                // The image is built from the wire map, pair count, pairing, probe name and the
                // overall shield result as an int. It is then scaled into the 170-by-70 box.
                Image image = CopperPostProcessing.getWireMapFromResult(copperTestResult.copper_summary.wiremap, copperTestResult.autotest_info_copper.cableNoOfPairs,
                                                copperTestResult.autotest_info_copper.cablepairing, copperTestResult.autotest_info_common.localprobename, (int)copperTestResult.copper_summary.shieldIntegrity.ResultShieldOverall);
                xGraphics.DrawImage(image, stringPosition11);
                // The caption, with the pairing in parentheses, is skipped for coax probes, which
                // use the same name test as the length.
                if (!(copperTestResult.autotest_info_common.localprobename.ToString().ToUpper().Contains(CBL_TYPE_COAX)))
                    xGraphics.DrawString(String.Format(GlobalStrings.Report_Copper_Wiremap + " ( " + copperTestResult.autotest_info_copper.cablepairing + " ) "), font, solidBrush, stringPosition12);

            }
            // Drawing on this page through this object ends here, before the panel's dimensions
            // are returned.
            xGraphics.Dispose();

            PdfPageDimensions pdfPageDimensions = new PdfPageDimensions();
            // The panel always reports its full height as used. For rectLocY = 110 and height 100,
            // the next block starts at 210.
            pdfPageDimensions.endingY = rectLocY + headerHeight;

            return pdfPageDimensions;
        }

    }
}
