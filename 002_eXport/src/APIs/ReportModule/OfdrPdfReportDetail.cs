#define PDF_ADD_SCALE_IN_IMG_CONN

using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using eXport.APIs.Misc;
using eXport.Properties;
using PdfSharp.Pdf;
using eXport.Localization;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.OFDRStructure;
using System.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using KnownColor = PdfSharp.Drawing.XKnownColor;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    ///  Pdf report detailed for OFDR media, populate the detailed report from test result.
    /// </summary>
    public class OfdrPdfReportDetail : AbstractPdfDetailedReport
    {
        /// <summary>
        /// a string constant variable representing the medium ( is OFDR ), under the test
        /// </summary>
        private const MediumUnderTest MEDIUM_UNDER_TEST = MediumUnderTest.OFDR;

        public OfdrPdfReportDetail()
            : base(0)
        {
        }

        /// <summary>
        /// constructor to support update of page number
        /// </summary>
        /// <param name="pageNumber"></param>
        public OfdrPdfReportDetail(int pageNumber)
            : base(pageNumber)
        {
        }

        /// <summary>
        /// create test report, override method from abstract class
        /// </summary>
        /// <param name="testResultObj">this is test result set to create detail report</param>
        /// <param name="pdfExistingDocument">if null then call CreatePdfPage method to creates document otherwise, page added on existing document</param>
        public override void CreateTestReport(Object testResultObj, PdfDocument pdfExistingDocument)
        {
            PdfPageDimensions pdfdim;
            OFDRTestResults ins_result = (OFDRTestResults)testResultObj;

            PdfPage pdfPage = null;
            if (pdfExistingDocument == null)
            {

                PdfPageInfo pdfSharpPageObj = CreatePdfPage();
                pdfPage = pdfSharpPageObj.pdfPage;
            }
            else
            {
                pdfPage = pdfExistingDocument.AddPage();
            }

            int widthToUseInDetailedSection = GetHeaderWidthBasedFromPage(pdfPage);

            ResultType overallResult = ins_result.overallResult;
            AutoTestInfoCommon at_info_com = ins_result.autotest_info_common;

            HeaderInfo headerInfo = new HeaderInfo();
            headerInfo.pdfPage = pdfPage;
            headerInfo.rectLocX = 10;
            headerInfo.rectLocY = 10;
            headerInfo.width = widthToUseInDetailedSection;
            headerInfo.height = 100;
            headerInfo.ellp_radius = 7;
            headerInfo.reportTitle = "Fiber Break Locator";
            headerInfo.overallResult = overallResult;
            headerInfo.autoTestInfoCommon = at_info_com;
            headerInfo.includePassFailCheckImage = false;

            pdfdim = CreateHeader(headerInfo);


            DetailInfo detailInfo = new DetailInfo();
            detailInfo.pdfPage = pdfPage;
            detailInfo.rectLocX = 10;
            detailInfo.rectLocY = pdfdim.endingY;
            detailInfo.width = widthToUseInDetailedSection;
            detailInfo.height = 100;
            detailInfo.mediumUnderTest = MediumUnderTest.OFDR;
            detailInfo.testResult = testResultObj;

            pdfdim = CreateDetails(detailInfo);

            FooterInfo footerInfo = new FooterInfo();
            footerInfo.pdfPage = pdfPage;
            footerInfo.rectLocX = 10;
            footerInfo.rectLocY = ((int)(pdfPage.Height - 30.0));
            footerInfo.width = widthToUseInDetailedSection;
            footerInfo.height = 15;
            footerInfo.mediumUnderTest = MediumUnderTest.OFDR;
            footerInfo.pageNumber = this.PdfPageNumber;
            footerInfo.time = GetDefaultTimeFormat();
            footerInfo.date = GetDefaultDateFormat();
            footerInfo.footerType = FooterType.Version;
            footerInfo.autoTestInfoCommon = at_info_com;

            pdfdim = CreateFooter(footerInfo);
        }

        protected override PdfPageDimensions CreateDetails(DetailInfo detailInfo)
        {
            PdfPage pdfPage = detailInfo.pdfPage;
            int rectLocX = detailInfo.rectLocX;
            int rectLocY = detailInfo.rectLocY;
            int width = detailInfo.width;
            int height = detailInfo.height;
            OFDRTestResults ins_result = (OFDRTestResults)detailInfo.testResult;
            AutoTestInfoCommon at_info_com = ins_result.autotest_info_common;

            XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
            XSolidBrush font_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XFont font = new XFont(font_type, 12, XFontStyle.Bold, font_options);
            XFont normal_font = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XColor grayPenColor = XColor.FromArgb(0, 0, 0);
            XPen Vpen = new XPen(grayPenColor, 1);
            int xoffset = 100;
            double x = rectLocX + 8;
            double y = rectLocY + 12;

            #region fnWriteInfo
             VoidReturnStringStringParam fnWriteInfo = delegate(string val1, string val2)
             {
                 gfx.DrawString(val1, normal_font, font_brush, x, y);
                 gfx.DrawString(val2, normal_font, font_brush, x + xoffset, y);
                 y += 12;
             };
            #endregion

             fnWriteInfo(GlobalStrings.TestResult_Limit + " : ", at_info_com.limitname);
             fnWriteInfo(GlobalStrings.Report_Date_Time + " : ", String.Format("{0}", at_info_com.testtimestamp));
             fnWriteInfo(GlobalStrings.TestResult_Cable_Name + " : ", at_info_com.cablename);
             fnWriteInfo(GlobalStrings.TestResult_Cable_Type + " : ", at_info_com.cableType);
             fnWriteInfo(GlobalStrings.TestResult_Connector_Name + " : ", at_info_com.connectorName);
             fnWriteInfo(GlobalStrings.TestResult_Local + " : ", String.Format("{0} {1}", at_info_com.localsn, at_info_com.localprobename));
             
             if (Settings.Default.IncludeCalibrationDate) fnWriteInfo(GlobalStrings.Report_Local_Cal_Date + " : ", at_info_com.localCalibDueDate);

            Point p1 = new Point(rectLocX, rectLocY + 95);
            Point p2 = new Point(width, rectLocY + 95);

            gfx.DrawLine(Vpen, p1, p2);

            List<ImageConnectorPerDistance> lstimgconnDist = new List<ImageConnectorPerDistance>();


            double tableX = rectLocX + 30;
            double tableY = rectLocY + 120;
            double firsLineInsideX = tableX + 20;
            double secondLineInsideX = firsLineInsideX + 95.0 ;
            x = p1.X;
            y = p1.Y + 10;

            gfx.DrawString("Event Table", font, font_brush, x + 15d + 100d, y + 5d);
            gfx.DrawString("Event Map", font, font_brush, 250.0 + firsLineInsideX + 15d + 60d, y + 5d);
            x = tableX;
            y = tableY + 12;
            
            double tableLen =  220d;
            
            gfx.DrawLine(Vpen, tableX, tableY, tableX + tableLen, tableY);

            #region fnWriteTitle
            Dictionary<ResultType, DrawingImageInfoBasedFromTestResult> drawingDict = GetDrawingImageInfoDict();

            VoidReturnObjStringString fnWriteTitle = delegate(Object obj, string val1, string val2, string strEvtDistance, string strEvtReflection)
            {
                if (obj != null)
                {
                    ResultType rt = (ResultType)obj;
                    DrawingImageInfoBasedFromTestResult drawingImgInfo = drawingDict[rt]; 
                    gfx.DrawImage(drawingImgInfo.bmp, x, y, 20d, 20d);
                    y += 18d;
                }
                else 
                {
                    y += 5d;
                }

                XRect rect = new XRect(firsLineInsideX, y + -13d, secondLineInsideX - firsLineInsideX, 30.0);
                gfx.DrawString(val1, normal_font, font_brush, rect, XStringFormat.TopCenter);

                rect = new XRect(secondLineInsideX, y + -13d, tableLen - 20.0 - 95.0, 30.0);
                gfx.DrawString(val2, normal_font, font_brush, rect, XStringFormat.TopCenter);

                rect = new XRect(firsLineInsideX + 250.0, y + -13d, secondLineInsideX - firsLineInsideX, 30.0);
                gfx.DrawString(strEvtDistance, normal_font, font_brush, rect, XStringFormat.TopCenter);

                rect = new XRect(secondLineInsideX + 250d, y + -13d, tableLen - 20.0 - 95.0, 30.0);
                gfx.DrawString(strEvtReflection, normal_font, font_brush, rect, XStringFormat.TopCenter);

                if (obj != null)
                {
                    ResultType rt = (ResultType)obj;

                    ImageConnectorPerDistance imgconnDist = new ImageConnectorPerDistance();
                    imgconnDist.resultType = rt;
                    imgconnDist.x = secondLineInsideX + 250.0;
                    imgconnDist.y = y + -13d;

                    lstimgconnDist.Add(imgconnDist);
                }

                y += 2d;
                gfx.DrawLine(Vpen, tableX, y, tableX + tableLen, y);             
            };
            #endregion

            fnWriteTitle(null, string.Format("Length(m)", string.Empty), string.Format("Reflection(dB)", string.Empty), string.Format("Length(m)", string.Empty), string.Format("Reflection(dB)", string.Empty));
            
            for (int i = 0; i < ins_result.numEvents; ++i)
            {
                fnWriteTitle(ins_result.result[i], String.Format("{0:F2}", ins_result.distance[i] / 3.28084f), String.Format("{0:F2}", ins_result.reflection[i] / (double)100), String.Format("{0:F2}", ins_result.distance[ins_result.numEvents - 1 - i] / 3.28084f), String.Format("{0:F2}", ins_result.reflection[ins_result.numEvents - 1 - i] / (double)100));
                ImageConnectorPerDistance mapEntry = lstimgconnDist[lstimgconnDist.Count - 1];
                mapEntry.resultType = (ResultType)ins_result.result[ins_result.numEvents - 1 - i];
                lstimgconnDist[lstimgconnDist.Count - 1] = mapEntry;
            }
            gfx.DrawLine(Vpen, tableX, tableY, tableX, y);
            x = firsLineInsideX;
            gfx.DrawLine(Vpen, x, tableY, x, y);

            x = secondLineInsideX;
            gfx.DrawLine(Vpen, x, tableY, x, y);

            gfx.DrawLine(Vpen, tableX + tableLen, tableY, tableX + tableLen, y);

#if PDF_ADD_SCALE_IN_IMG_CONN
            x = 410d;
            XPen vertline = new XPen(XColor.FromKnownColor(KnownColor.DarkGray), 5);
            vertline.LineCap = XLineCap.Round;
            gfx.DrawLine(vertline, x, tableY, x, y + 30);
            gfx.DrawRectangle(XBrushes.DarkGray, new XRect(x - 5, tableY - 5, 10, 7));
#endif

            foreach (ImageConnectorPerDistance lstvalue in lstimgconnDist)
            {
                XBrush resultBrush = XBrushes.Black;
                switch (lstvalue.resultType)
                {
                    case ResultType.FAIL: resultBrush = XBrushes.Red; break;
                    case ResultType.INFO: resultBrush = XBrushes.Blue; break;
                    case ResultType.PASS: resultBrush = XBrushes.Lime; break;
                }


                Rectangle rect = new Rectangle((int)lstvalue.x - 2, (int)lstvalue.y - 1, 15, 10);
                gfx.DrawEllipse(Pens.Black, resultBrush, rect);
            }

            gfx.DrawImage(Resources.Wirexpert, (x - 30.0), y + 15d, Resources.Wirexpert.Width * 0.1d, Resources.Wirexpert.Height * 0.1d);

            gfx.Dispose(); 

            PdfPageDimensions pdfdim = new PdfPageDimensions();
            pdfdim.endingY = rectLocY + height;
            return pdfdim;
        }

        private struct ImageConnectorPerDistance
        {
            public ResultType resultType;
            public double x;
            public double y;

        }
        private delegate void VoidReturnObjStringString(Object obj, string val1, string val2, string strEvtDistance, string strEvtReflection);

        private delegate void VoidReturnStringStringParam(string val1, string val2); 
    }
}
