/*
 * Declares the shared contracts for building detail PDF reports with PdfSharp: a struct of common
 * header values, an interface for the common report sections, an interface of drawing helpers, a
 * corner enum, one section interface per test type, and a worst-case value record. Nearly every
 * section and drawing method takes a page or XGraphics, a starting XRect and a RectRegion, and
 * returns an XRect. Because the input and output types match, a caller can pass one call's result
 * straight in as the origin of the next call. Only signatures appear here, so all layout behaviour
 * is up to the implementing types.
 */
using System;
using System.Drawing;

using PdfSharp.Pdf;
using PdfSharp.Drawing;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;

using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.CM600Structure;
using static eXport.Structure.OTDRStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.OFDRStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.InspectionProbeStructure;


namespace eXport.APIs.ReportModule.PDF
{
    /// <summary>
    /// Because this is a struct, each assignment or property read copies every field. Its default
    /// value leaves all strings and both images null, page_no at 0 and test_date_time at
    /// DateTime.MinValue.
    /// </summary>
    public struct DetailCommonData
    {
        //preset
        public String report_title;  //General//
        public String company_name;  //General//

        //common autotest info
        public String cable_label, cable_name, cable_manufacturer,
                        connector_name, connector_manufacturer, test_limit;
        public String operator_name, project_name;
        public String site_name, site_note, site_address, site_contact, building_name, floor_name,
                      room_name, rack_name, panel_name;
        /// <summary>
        /// Each local_* field has a remote_* counterpart except local_device_name. The caldue dates
        /// are plain strings, unlike test_date_time, so nothing here parses or formats them.
        /// </summary>
        public String local_device_name, local_sn, remote_sn,
                      local_probe_name, remote_probe_name,
                      local_probe_sn, remote_probe_sn, local_caldue_date, remote_caldue_date;
        public String device_software_ver, reporting_software_ver;
        public DateTime test_date_time;
        /// <summary>
        /// These are System.Drawing.Image references, so copying the struct copies the references
        /// and not the bitmaps. Disposing a logo through one copy therefore affects every copy that
        /// shares it.
        /// </summary>
        public Image company_logo, vendor_logo;

        //common result info
        public ResultType overall_result;
        public int page_no;

        //div type
        public TestType test_type;
        
    }

    /// <summary>
    /// Public, like the helper interface below, whereas the per-test-type interfaces further down
    /// are internal and can only be used inside this assembly.
    /// </summary>
    public interface ICommonPDFDetailReport
    {
        /// <summary>
        /// DetailCommonData is a struct, so a field can't be set through this property directly.
        /// CommonData.page_no = 2 does not compile. Instead use var d = CommonData; d.page_no = 2;
        /// CommonData = d;
        /// </summary>
        DetailCommonData CommonData { get; set; }
        /// <summary>
        /// Several parameters line up with DetailCommonData fields: test_result with
        /// overall_result, testType with test_type, and report_title, company_logo, vendor_logo,
        /// company_name, reporting_software_ver and page_no with the fields of the same names.
        /// </summary>
        void parseCommonInfo(AutoTestInfoCommon autotest_common_info, ResultType test_result, String report_title, 
                                Image company_logo, Image vendor_logo, string company_name, string reporting_software_ver, int page_no, TestType testType); 

        /// <summary>
        /// The section builders share one shape: a page, an origin rect and a corner go in, and a
        /// rect comes out. Sections can therefore be chained by feeding each returned rect into the
        /// next call.
        /// </summary>
        XRect createHeader(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createCommonInfo(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        /// <summary>
        /// The two device-info variants have identical signatures. displayremoteinfo is the only
        /// extra input among the common section builders.
        /// </summary>
        XRect createCommonDeviceInfo(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region, bool displayremoteinfo);
        XRect createCommonDeviceInfo_MPOLP(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region, bool displayremoteinfo);
        XRect createFooter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        void setstringheight(PdfPage pdf_page);
        string FindCableLenth(string cableLabel, int length);

    }

    /// <summary>
    /// FontFamily here resolves through the using alias to eXport.APIs.ReportModule.PdfFontFamily.
    /// It is not System.Drawing.FontFamily, even though System.Drawing is imported, because an
    /// alias takes precedence over types brought in by namespace imports.
    /// </summary>
    public interface IPDFObjWriter
    {
        //fonts
        FontFamily Fonttype { get; }
        XFont HeaderFont { get; }
        XFont RegularFont { get; }
        XFont RegularBoldFont { get; }

        //Brush
        XBrush BlackBrush { get; }
        XBrush GreenBrush { get; }
        XBrush RedBrush { get; }

        //pen
        XPen RegularBlackPen { get; }

        //String format
        XStringFormat LeftJustified { get; }
        XStringFormat RightJustified { get; }
        XStringFormat CenterAlign { get; }

        int StringSpaceMargin { get; }
        double StringHeight { get; }
        bool UnsymFont { get; }

        /// <summary>
        /// Takes its text first, while the multi-row writers take their texts last as a params
        /// array.
        /// </summary>
        XRect writeString(String text, XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect loc, RectRegion rect_region);

        XRect writeMultiRowsString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts);
        /// <summary>
        /// The params array must come last, so this overload inserts defheight and height before
        /// it. A call such as (gfx, font, brush, fmt, rect, region, true, 5.0, "a") binds here,
        /// because a bool and a double can't convert to String for the shorter overload.
        /// </summary>
        XRect writeMultiRowsString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, bool defheight, double height, params String[] texts);

        /// <summary>
        /// Unlike its siblings, this writer takes no XFont argument.
        /// </summary>
        XRect writeMultiRowsStringHdr(XGraphics gfx, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts);
        XRect writeMultiRowsBoxString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts);

        XRect insertImage(Image img, XGraphics gfx, XRect rect, RectRegion rect_region);
        /// <summary>
        /// The XPoint overload gives only a location and no size, whereas the XRect overload
        /// supplies both.
        /// </summary>
        XRect insertImage(Image img, XGraphics gfx, XPoint location, RectRegion rect_region);

        XRect drawRectangleBox(XPen pen, XGraphics gfx, XRect rect, RectRegion rect_region);
        /// <summary>
        /// Because curves is params, callers can pass curves one by one or a whole XPoint[][], such
        /// as the result of getPDFCurveObjs. min_point and max_point have the same types as the out
        /// values of getXYMaxMinFromCurves. limit is a single separate XPoint[] curve.
        /// </summary>
        XRect drawCurvesWithGraphPane(String title, String x_axis_title, String y_axis_title, XGraphics gfx, XRect rect, RectRegion rect_region, XPoint min_point, XPoint max_point, bool y_inverted, XPoint[] limit, params XPoint[][] curves);

        XRect getRectRegionPoint(XRect rect, RectRegion rect_region);
        XRect getIncrementRectBoxSize(XRect source_rect, XRect dest_rect, RectRegion rect_region);
        double getLongestStringWidth(XGraphics gfx, XFont font, XStringFormat string_format, params String[] texts);

        /// <summary>
        /// One int[] of x values is passed alongside any number of float[] y series. The XPoint[][]
        /// return type fits directly into the params curves of drawCurvesWithGraphPane and
        /// getXYMaxMinFromCurves.
        /// </summary>
        XPoint[][] getPDFCurveObjs(int[] x_values, int total_points, int offset, int alt_shift, params float[][] y_values);
        /// <summary>
        /// Works on a single XPoint[] curve, so truncating every curve of a getPDFCurveObjs result
        /// takes one call per element.
        /// </summary>
        XPoint[] truncatePDFCurveObjs(XPoint[] curve, float truncate_x_value);
        /// <summary>
        /// Both results come back through out parameters, so the caller declares the two XPoint
        /// variables. The method gets no return value.
        /// </summary>
        void getXYMaxMinFromCurves(out XPoint min_point, out XPoint max_point, params XPoint[][] curves);
    }

    /// <summary>
    /// The explicit values fix each corner's underlying int, so casts to and from int stay the same
    /// if the members are reordered.
    /// </summary>
    public enum RectRegion
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3
    }


    //CM600 detail report//

    internal interface ICM600PDFDetailReport
    {
        /// <summary>
        /// Each per-test-type interface pairs a result property, typed with that test's own
        /// structure, with section builders that have the same page, rect and corner shape as the
        /// common ones.
        /// </summary>
        CM600TestResult CM600TestResult { get; set; }

        XRect createCM600Parameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }

    //CM600 detail report//


    //Copper detail report//
    internal interface ICopperPDFDetailReport
    {
        CopperTestResult CopperTestResult { get; set; }

        XRect createWireMapParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createLengthDelayParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createILParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createRLParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        

        XRect createNEXTParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        
        XRect createACRFParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createACRNParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createPSParameter(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createNetworkCompliant(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //Copper detail report//


    //Fiber detail report//
    internal interface IFiberPDFDetailReport
    {
        XRect createFiberConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createFiberLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createNetworkCompliance(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createNetworkLimits(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createPowerMeterLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);

        /// <summary>
        /// Here the result property is declared after the section builders and is typed
        /// FiberTier1TestResult.
        /// </summary>
        FiberTier1TestResult FiberTestResult { get; set; }
    }
    //Fiber detail report//
    
    //Inspection Probe detail report//
    internal interface IInspectionProbePDFDetailReport
    {
        InspectionProbeTestResult IPTestResult { get; set; }

        XRect createIPImages(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createIPZone(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //Inspection Probe detail report//
    
    //MPOLP detail report//
    internal interface IMPOLPPDFDetailReport
    {
        MpolpTestResult MPOLPTestResult { get; set; }

        XRect createMPOLPConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createMPOLPLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createMPOLPPolarity(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //MPOLP detail report//

    //MPO detail report//
    internal interface IMPOPDFDetailReport
    {
        MpoTestResult MPOTestResult { get; set; }

        XRect createMPOConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createMPOLoss(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createMPOPolarity(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //MPO detail report//

    //OFDR detail report//
    internal interface IOFDRPDFDetailReport
    {
        OFDRTestResults OFDRTestResult { get; set; }

        XRect createEventResults(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //OFDR detail report//

    //OTDR detail report//
    internal interface IOTDRPDFDetailReport
    {
        /// <summary>
        /// The property is named OTDRTestResult but typed OTDRData.
        /// </summary>
        OTDRData OTDRTestResult { get; set; }

        XRect createOTDRConfig(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createOTDREvents(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
        XRect createOTDRTraceGraph(PdfPage pdf_page, XRect origin_rect, RectRegion rect_region);
    }
    //OTDR detail report//

    public struct WorstCaseValues
    {
        /// <summary>
        /// A plain struct with no constructor. A default instance has worst_pair at 0 and value,
        /// limit, margin and freq all at 0.
        /// </summary>
        public int worst_pair;
        public float value;
        public float limit;
        public float margin;
        public float freq;
    }
}
