/*
 * Draws two parts of a PDF detail report with PdfSharp: an OTDR trace graph and a full inspection
 * probe result page. For the graph, createGraphPane_otdr fills the shared maxX, minX, maxY and
 * minY fields through Y_getMaxValue_otdr and rounds them. It then draws the axes, ticks, gridlines
 * and labels, and passes the plot area and bounds to drawCurve_otdr, which maps each sample to
 * page points and draws the trace and an optional zero line. The IsYAxisInverted setting switches
 * both the Y labels and the curve mapping. For the probe page, createIPTestReport advances the
 * page counters, adds an A4 portrait page and fills it through the header, detail and footer
 * methods in turn, each opening its own XGraphics on the page.
 */
#region NameSpaceReferences
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using ZedGraph;
using eXport.APIs.InterfaceModule;
using eXport.Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.InspectionProbeStructure;
using eXport.Localization;
using eXport.GUIs.Main;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

#endregion
namespace eXport.APIs.ReportModule
{
    internal partial class PDFDetailReport
    {        
        #region otdr report - draw line and calculation
        /// <summary>
        /// Plots the trace as one polyline and, when flg_zero_line is set, a black horizontal line
        /// at Y = 0 labelled "0". width and height are the point extents of the plot area and
        /// Graph_start is its top-left corner, so xscale and yscale convert data units to points
        /// per unit. Example: width 530 over an X range of 0 to 10.6 gives 50 points per unit.
        /// Graph_start is a PointF passed by value, so moving it below for the label leaves the
        /// caller's copy unchanged.
        /// </summary>
        private void drawCurve_otdr(PdfPage main_page, float width, float height, PointF Graph_start
                               , float maxX, float maxY, float minX, float minY, PointPairList plotdata
                               , XGraphics gfx, bool flg_zero_line)
        {
            XPen pen_foreground;

            float xscale = width / (maxX - minX);
            float yscale = height / (maxY - minY);

            pen_foreground = new XPen(XColor.FromKnownColor(XKnownColor.Blue), 0.5);
            float x_y_coordinates_x, x_y_coordinates_y;
            PointF[] point;
            // One PointF per sample, in the same order as plotdata, so DrawLines joins
            // neighbouring samples.
            point = new PointF[plotdata.Count];

            pen_foreground = new XPen(XColor.FromKnownColor(XKnownColor.Blue), 0.1);

            int graph_point_count = plotdata.Count;

            //Draw Graph Curve Path
            if (Properties.Settings.Default.IsYAxisInverted)
            {
                // X is mapped the same way in both branches, from minX with xscale and the left
                // edge. The setting switches only the Y mapping: getPixTransfromInverted with maxY
                // as the reference, or getPixTransfrom with the absolute value of minY.
                for (int i = 0; i < plotdata.Count; i++)
                {
                    x_y_coordinates_x = (float)plotdata[i].X;
                    x_y_coordinates_y = (float)plotdata[i].Y;

                    point[i].X = DLLInterface.getPixTransfrom(minX, x_y_coordinates_x, xscale, Graph_start.X);
                    point[i].Y = DLLInterface.getPixTransfromInverted(maxY, x_y_coordinates_y, yscale, Graph_start.Y);
                }
            }
            else
            {
                for (int i = 0; i < plotdata.Count; i++)
                {
                    x_y_coordinates_x = (float)plotdata[i].X;
                    x_y_coordinates_y = (float)plotdata[i].Y;

                    point[i].X = DLLInterface.getPixTransfrom(minX, x_y_coordinates_x, xscale, Graph_start.X);
                    point[i].Y = DLLInterface.getPixTransfrom(Math.Abs(minY), x_y_coordinates_y, yscale, Graph_start.Y);
                }
            }

            // The trace is drawn before the zero line, so the black zero line is painted over it
            // where the two cross.
            gfx.DrawLines(pen_foreground, point);

            // Draw y zero line.
            XFont graph_XFont = new XFont(font_type, 6, XFontStyle.Regular, font_options);

            XStringFormat graph_Format = new XStringFormat();
            graph_Format.Alignment = XStringAlignment.Center;

            XSolidBrush graph_FontBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));

            if (flg_zero_line)
            {
                // There is one zero-line point per plot sample, placed at that sample's X value,
                // so the line spans the real X range of the trace.
                PointF[] zeroLinePoints = new PointF[graph_point_count];

                // The branches match the curve loop above. Here the inverted case uses
                // getPixTransfromInverted and the non-inverted case uses getPixTransfrom.
                if (Properties.Settings.Default.IsYAxisInverted)
                {
                    for (int i = 0; i < graph_point_count; i++)
                    {
                        zeroLinePoints[i].X = DLLInterface.getPixTransfrom(minX, (float)plotdata[i].X, xscale, Graph_start.X);
                        zeroLinePoints[i].Y = DLLInterface.getPixTransfromInverted(maxY, 0, yscale, Graph_start.Y);
                    }
                }
                else
                {
                    for (int i = 0; i < graph_point_count; i++)
                    {
                        zeroLinePoints[i].X = DLLInterface.getPixTransfrom(minX, (float)plotdata[i].X, xscale, Graph_start.X);
                        zeroLinePoints[i].Y = DLLInterface.getPixTransfrom(Math.Abs(minY), 0, yscale, Graph_start.Y);
                    }
                }
                // Every zero-line point has the same Y, so the last one gives the height of zero.
                // The "0" label is then placed 12 points left of and 2 points above the plot's
                // left edge at that height, centred by graph_Format.
                Graph_start.Y = zeroLinePoints[graph_point_count - 1].Y;
                Graph_start = new PointF(Graph_start.X - 12, Graph_start.Y - 2);
                gfx.DrawString(String.Format("0"), graph_XFont, graph_FontBrush, Graph_start, graph_Format);

                /* draw zero line */
                pen_foreground = new XPen(XColor.FromKnownColor(XKnownColor.Black), 0.5);
                // The zero line uses a 0.5 pen, thicker than the 0.1 pen used for the trace.
                gfx.DrawLines(pen_foreground, zeroLinePoints);
            }
        }

        /// <summary>
        /// Lays out the OTDR graph inside rect_graphpane. It finds and rounds the data range, draws
        /// the X axis 20 points above the pane bottom and the Y axis along its left edge, and adds
        /// ticks, light gray gridlines and labels for both axes. It then writes the dB and distance
        /// unit captions and hands the plot area to drawCurve_otdr. The range lives in the class
        /// fields maxX, minX, maxY and minY, which every call overwrites.
        /// </summary>
        private void createGraphPane_otdr(PdfPage main_page, XRect rect_graphpane, XGraphics gfx
                                , PointPairList plotdata, String distance_unit)
        {
            // This flag is set only when a middle Y tick is labelled and minY is negative, and it
            // decides whether drawCurve_otdr draws the zero line. With fewer than two Y gridlines
            // there is no middle tick, so no zero line appears even for negative data.
            bool y_axis_keep_zero_flg = false;

            // Pen and brush to draw.
            XSolidBrush blackBrush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XColor black = XColor.FromArgb(0, 0, 0);

            XPen pen_xline = new XPen(black, 0.5);

            // This call must run before the rounding below, which works on the fields it fills.
            Y_getMaxValue_otdr(plotdata);

            // maxX is rounded to three decimals and the other bounds go through their own rounding
            // helpers. These rounded values are what the axes label and what the curve is scaled
            // against.
            maxX = (float) Decimal.Round(new Decimal(maxX), 3);
            minX = Roundtozero_X(minX);
            maxY = Round(maxY);
            minY = Roundtozero(minY);

            // 3. Draw the X Axis
            XRect gRect = rect_graphpane;
            // xcount is the target spacing in points between X ticks, and ycut_length is the
            // spacing between Y gridlines.
            int xcount = 50;
            int ycut_length = 30;
            int xlocation = Convert.ToInt16(gRect.X);
            // The axes stop 20 points short of the pane's right and bottom edges, leaving room for
            // the tick labels and the unit caption.
            int xend = Convert.ToInt16(gRect.X + gRect.Width - 20);
            int xlength = xend - xlocation;
            int yLocation = Convert.ToInt16(gRect.Y + gRect.Height - 20);
            int zeroY = Convert.ToInt16(gRect.X);

            PointF pnt_start = new PointF(xlocation, yLocation);
            PointF pnt_end = new PointF(xend, yLocation);
            gfx.DrawLine(pen_xline, pnt_start, pnt_end);

            // Y-Axis 

            int ylocation = Convert.ToInt16(gRect.X);
            // The Y axis runs along the pane's left edge from its top down to yLocation, so both
            // axes meet at (gRect.X, yLocation).
            int yzeroY = Convert.ToInt16(gRect.X);
            int yStartY = Convert.ToInt16(gRect.Y);
            int yEndY = Convert.ToInt16(gRect.Y + gRect.Height - 20);
            int ylength = yEndY - yStartY;

            PointF pnt_ystart = new PointF(ylocation, yStartY);
            PointF pnt_yend = new PointF(yzeroY, yEndY);

            gfx.DrawLine(pen_xline, pnt_ystart, pnt_yend);

            // 4. Draw the X ticks(values of x)
            // Prepare format and font of Y ticks and label

            XFont graph_XFont = new XFont(font_type, 6, XFontStyle.Regular, font_options);
            XStringFormat graph_Format = new XStringFormat();
            graph_Format.Alignment = XStringAlignment.Center;

            // write the x ticks
            int number = xlength / xcount;
            // Integer division, worked through: xlength 530 gives number 10 and locationTick 53
            // points apart. Tick i is labelled i times maxX/10, so the last tick reads maxX and
            // the origin itself gets no label.
            int locationTick = xlength / number;
            float valueXTick = maxX / number;
            float valueTick = 0;
            float nTick = xlocation;
            float textX = zeroY;
            // Each X tick runs from 3 points above to 2 points below the axis, and its label is
            // centred on the lower end.
            float pntTopY = yLocation - 8 + 5;
            float pntBottomY = yLocation - 8 + 10;
            float previousY = 0;

            for (int i = 1; i <= number; i++)
            {
                nTick = nTick + locationTick;
                textX = textX + locationTick;
                valueTick = valueTick + valueXTick;

                /* draw datum lines */
                PointF pntLineTop, pntLineBottom;
                pntLineTop = new PointF(Convert.ToSingle(nTick), Convert.ToSingle(pntTopY));
                pntLineBottom = new PointF(Convert.ToSingle(textX), Convert.ToSingle(pntBottomY));

                XColor black_datumLine = XColor.FromArgb(0, 0, 0);
                XPen pen_datumLine = new XPen(black_datumLine, 0.5);

                gfx.DrawLine(pen_datumLine, pntLineTop, pntLineBottom);

                if (i == 1)
                {
                    // previousY works out to yLocation minus ylength, which is the top of the Y
                    // axis, so each vertical gridline spans the full plot height. The value is
                    // constant, so it is computed only on the first pass.
                    previousY = pntBottomY - ylength - 2;
                }

                /* draw perpendicular lines */
                PointF pntPLineStart, pntPLineEnd;
                pntPLineStart = new PointF(Convert.ToSingle(nTick), Convert.ToSingle(pntTopY));
                pntPLineEnd = new PointF(Convert.ToSingle(textX), Convert.ToSingle(previousY));

                XPen pen_perpendicularLine = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);

                gfx.DrawLine(pen_perpendicularLine, pntPLineStart, pntPLineEnd);

                //Fill the values of x Axis
                gfx.DrawString(String.Format("{0}", valueTick.ToString("0.00")), graph_XFont, blackBrush, pntLineBottom, graph_Format);
            }

            // Calculate number of Y ticks
            xlocation = Convert.ToInt16(gRect.X - 3);
            xend = Convert.ToInt16(gRect.X + 3);
            yStartY = Convert.ToInt16(gRect.Y + gRect.Height);
            yEndY = Convert.ToInt16(gRect.Y + gRect.Height);

            // Example: ylength 180 gives yLineNumber 6 gridlines spaced yLinenTick 30 points
            // apart. The loop runs yLineNumber + 1 times because there is one more label than
            // gridlines. Label k is drawn k - 1 steps above the X axis, so the first sits level
            // with the axis and the last beside the top gridline.
            int yLineNumber = ylength / ycut_length;
            int yLinenTick = ylength / yLineNumber;

            float yLineValueTick = YAxis;

            nTick = xlocation;
            textX = xend;
            pntTopY = yStartY;
            pntBottomY = yEndY;

            XPen pen_perpendicularYLine = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);

            for (int i = 1; i <= yLineNumber + 1; i++)
            {
                /* make Y minus values from pivot point */
                if (i == 1)
                {
                    // The first gridline is one step above the X axis, because yStartY is the pane
                    // bottom and subtracting the 20-point margin reaches yLocation. The first
                    // label is the bottom value: minY when the axis is inverted, maxY otherwise.
                    pntTopY = pntTopY - yLinenTick - 20;
                    pntBottomY = pntBottomY - yLinenTick - 20;

                    if (Properties.Settings.Default.IsYAxisInverted)
                        yLineValueTick = minY;
                    else
                        yLineValueTick = maxY;


                    if (yLineValueTick < 0)
                    {
                        yLineValueTick = -(Math.Abs(yLineValueTick));
                    }
                }
                else if (i == yLineNumber + 1)
                {
                    // The last pass only places the top label, which is maxY when inverted and
                    // minY otherwise. No line is drawn on this pass because i exceeds yLineNumber.
                    pntTopY = pntTopY - yLinenTick;
                    pntBottomY = pntBottomY - yLinenTick;

                    if (Properties.Settings.Default.IsYAxisInverted)
                        yLineValueTick = maxY;
                    else
                        yLineValueTick = minY;


                    if (yLineValueTick < 0)
                    {
                        yLineValueTick = -(Math.Abs(yLineValueTick));
                    }
                }
                else
                {
                    // Middle ticks are labelled in even steps between the first and last values.
                    // Example: maxY 0 and minY -40 with 4 gridlines label the middle ticks -10,
                    // -20 and -30.
                    if (Properties.Settings.Default.IsYAxisInverted)
                        yLineValueTick = minY + (i - 1) * (maxY - minY) / yLineNumber;
                    else
                        yLineValueTick = maxY - (i - 1) * (maxY - minY) / yLineNumber;

                    if (minY < 0)
                    {
                        y_axis_keep_zero_flg = true;
                    }

                    pntTopY = pntTopY - yLinenTick;
                    pntBottomY = pntBottomY - yLinenTick;
                }

                PointF pntYTickTopStart, pntYTickBottomEnd;
                XColor black_clr = XColor.FromArgb(0, 0, 0);
                XPen pen_ytickLine = new XPen(black_clr, 0.5);
                pntYTickTopStart = new PointF(nTick, pntTopY);
                // The tick runs from 3 points left of the Y axis to the axis itself. The gridline
                // runs from the axis to the right end of the X axis, because textX + xlength - 3
                // equals gRect.X + xlength.
                pntYTickBottomEnd = new PointF(textX - 3, pntBottomY);


                PointF pntYAgainTopStart, pntYAgainBottomEnd;
                pntYAgainTopStart = new PointF(nTick + 3, pntTopY);
                pntYAgainBottomEnd = new PointF(textX + xlength - 3, pntBottomY);


                /* print Y axis datum line and value */
                if (i <= yLineNumber)
                {
                    gfx.DrawLine(pen_ytickLine, pntYTickTopStart, pntYTickBottomEnd);
                    gfx.DrawLine(pen_perpendicularYLine, pntYAgainTopStart, pntYAgainBottomEnd);
                }
                //Fill the values of y Axis
                pntYTickBottomEnd = new PointF(nTick - 10, pntTopY + yLinenTick - 2);
                // Y labels are rounded to whole dB and centred 13 points left of the axis, 2
                // points above the height they stand for.
                gfx.DrawString(String.Format("{0}", yLineValueTick.ToString("0")), graph_XFont, blackBrush, pntYTickBottomEnd, graph_Format);
            }

            // The dB caption sits just above the pane's top-left corner. The distance unit is
            // centred below the X axis, near the middle of the pane.
            gfx.DrawString("dB", graph_XFont, blackBrush,
                           rect_graphpane.X - 3, rect_graphpane.Y - 2);

            gfx.DrawString(distance_unit, graph_XFont, blackBrush,
                           rect_graphpane.X + (rect_graphpane.Width / 2) + 4, yLocation + 2 + 7,
                           graph_Format);
            // The plot area passed on is xlength by ylength from the top of the Y axis, matching
            // the grid drawn above. The rounded bounds set the scaling.
            drawCurve_otdr(main_page, xlength, ylength, pnt_ystart, maxX, maxY, minX, minY, plotdata, gfx, y_axis_keep_zero_flg);
        }
        /// <summary>
        /// Scans every sample once for the largest and smallest X and Y and stores them in the
        /// shared maxX, minX, maxY and minY fields. The maxima start at 0, so they are never below
        /// 0: Y values -3 and -12 give maxY 0 and minY -12, which keeps zero inside the Y range.
        /// With no samples, minX and minY stay at Single.MaxValue.
        /// </summary>
        public void Y_getMaxValue_otdr(PointPairList plotdata)
        {
            // Set the max y value and min value for graph
            maxY = 0;
            minY = Single.MaxValue;

            maxX = 0;
            minX = Single.MaxValue;
            float tmpPlotValueY = 0;
            float tmpPlotValueX = 0;

            for (int i = 0; i < plotdata.Count; i++)
            {
                tmpPlotValueY = (float)plotdata[i].Y;

                if (tmpPlotValueY > maxY)
                {
                    maxY = tmpPlotValueY;
                }

                if (tmpPlotValueY < minY)
                {
                    minY = tmpPlotValueY;
                }
                tmpPlotValueX = (float)plotdata[i].X;

                if (tmpPlotValueX > maxX)
                {
                    maxX = tmpPlotValueX;
                }

                if (tmpPlotValueX < minX)
                {
                    minX = tmpPlotValueX;
                }
            }
        }
        /// <summary>
        /// Builds a two-line tag with the Y value as magnitude in dB and the X value as distance in
        /// km, using the default formatting of the doubles.
        /// </summary>
        private string generateCurveLineTagDistance(double x, double y)
        {
            return String.Format("Magnitude: {0} (dB)\nDistance: {1} (km)", y, x);
        }
        #endregion

        #region IP REPORT

        /// <summary>
        /// Adds one A4 portrait page for an inspection probe result and fills it with the header,
        /// detail and footer sections in that order. The sections are placed by fixed offsets: the
        /// header at y 10 with height 100, the detail at y 110 with height 70, and the footer
        /// reference at y 380. The footer reads page_no, so the counters are updated first.
        /// </summary>
        public void createIPTestReport(InspectionProbeTestResult ip_test_result)
        {
            /* new page for inspection probe report */
            pagination_no++;

            // page_no takes the running pagination_no the first time and then advances by one per
            // call. With pagination_no at 3 before the call, a first probe page gets number 4.
            if (page_no == 0)
            {
                page_no = pagination_no;
            }
            else
            {
                page_no = page_no + 1;
            }
            PdfPage main_page = main_document.AddPage();

            // A4 in points is 595 by 842. The sections use 585 as their right-edge x coordinate,
            // starting from x 10.
            XSize pSize = PdfSharp.PageSizeConverter.ToSize(PageSize.A4);
            main_page.Height = (XUnit)pSize.Height;
            main_page.Width = (XUnit)pSize.Width;
            main_page.Orientation = PageOrientation.Portrait;

            int rect_width = 585;
            int rect_height = 100;
            int radius = 7;
            createHeader_ip(main_page, 10, 10, rect_width, rect_height, radius, ip_test_result);

            int loc_x = 10;
            int loc_y = rect_height + 10;
            int length = 70;

            createDetail_ip(main_page, loc_x, loc_y, rect_width, length, ip_test_result);

            loc_x = loc_x;
            loc_y = loc_y + length + 200;
            int heightOfLine = 15;

            createFooter_ip(main_page, loc_x, loc_y, rect_width, heightOfLine, ip_test_result);
        }

        /// <summary>
        /// Draws the header section: two horizontal rules bracketing it, the centred report title,
        /// a column of labels with their values 100 points to the right, a pass or fail badge, the
        /// optional company logo and the company name. It opens its own XGraphics on the page and
        /// disposes it at the end. PdfSharp allows only one open XGraphics per page, so this method
        /// must not run while another is still open.
        /// </summary>
        public void createHeader_ip(PdfPage main_page, int rect_loc_x, int rect_loc_y
                                  , int width, int height, int ellp_radius, InspectionProbeTestResult ip_test_result)
        {
            XFont text_font = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            XFont text_font_small = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush fill_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush fill_brush_water_mark = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));

            int rectMiddleY = 12;
            int rectRight_width = 250;
            int rectRight_location_x = 100;

            XRect graph_rect = new XRect(rect_loc_x, rect_loc_y, width - 10, height);
            Size RoundRect_Location_point = new Size(ellp_radius, ellp_radius);

            XRect rect_cycleText = new XRect(
                                   graph_rect.X + RoundRect_Location_point.Width,
                                   graph_rect.Y + RoundRect_Location_point.Height,
                                   20, 20);

            XRect rectTitle = new XRect(
                                   rect_cycleText.X + rect_cycleText.Width,
                                   rect_cycleText.Y + rect_cycleText.Height / 2,
                                   50, 0);

            // The badge box is 40 points square, 35 points in from the right of graph_rect. Its
            // caption sits 45 points lower and is right-aligned to the box width.
            XRect rect_image_logo = new XRect(graph_rect.Width - 35, graph_rect.Y + 5,
                                              40, 40);

            XRect rect_logo_text = new XRect(rect_image_logo.X - 1, rect_image_logo.Y + 45, 40, 0);
            XRect rectSubTitle = new XRect(rectTitle.X + rectTitle.Width + 190,
                                  rectTitle.Y + rectTitle.Height - 10, 50, 0);

            // Label rows are stacked 12 points apart below the 20-point top-left box. With
            // rect_loc_y 10 and radius 7, the rows fall at y 59, 71, 83, 95 and 107. All these
            // rects have height 0, so only their position matters.
            XRect rectDateXPdfPage = new XRect(
                               rect_cycleText.X, rect_cycleText.Y + rect_cycleText.Height + rectMiddleY + 10, rectRight_width, 0);

            XRect rectProfileNameTitle = new XRect(rectDateXPdfPage.X, rectDateXPdfPage.Y + rectDateXPdfPage.Height + rectMiddleY,
                                   rectRight_width, 0);

            XRect rectFibreTypeTitle = new XRect(rectProfileNameTitle.X, rectProfileNameTitle.Y + rectProfileNameTitle.Height + rectMiddleY,
                                   rectRight_width, 0);

            XRect rectFibreTypeName = new XRect(rectFibreTypeTitle.X, rectFibreTypeTitle.Y + rectFibreTypeTitle.Height + rectMiddleY,
                                   rectRight_width, 0);

            XRect rectOperatorName = new XRect(rectFibreTypeName.X, rectFibreTypeName.Y + rectFibreTypeName.Height + rectMiddleY,
                                   rectRight_width, 0);

            // Each value rect is the matching label rect shifted 100 points right.
            XRect rectDateXPdfPageRight = new XRect(rectDateXPdfPage.X + rectRight_location_x, rectDateXPdfPage.Y,
                                   rectRight_width, 0);

            XRect rectProfileNameRight = new XRect(rectProfileNameTitle.X + rectRight_location_x, rectProfileNameTitle.Y,
                                   rectRight_width, 0);

            XRect rectFibreTypeNameRight = new XRect(rectFibreTypeTitle.X + rectRight_location_x, rectFibreTypeTitle.Y,
                                   rectRight_width, 0);

            XRect rectFibrePropertyNameRight = new XRect(rectFibreTypeName.X + rectRight_location_x, rectFibreTypeName.Y,
                                   50, 0);

            XRect rectOperatorNameRight = new XRect(rectOperatorName.X + rectRight_location_x, rectOperatorName.Y,
                                   50, 0);

            /* Drawing lines for content distinction */
            Point line_loc_start = new Point(rect_loc_x, rect_loc_y);
            // width is used as the end x coordinate, so with the values from createIPTestReport
            // the rules run from x 10 to x 585.
            Point line_loc_end = new Point(width, rect_loc_y);

            XColor black = XColor.FromArgb(0, 0, 0);
            XPen xLineStyle1 = new XPen(black, 1);

            XStringFormat graph_Format = new XStringFormat();
            graph_Format.Alignment = XStringAlignment.Center;

            XStringFormat graph_Format_text = new XStringFormat();
            graph_Format_text.Alignment = XStringAlignment.Far;

            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            /* To draw line */
            gfx.DrawLine(xLineStyle1, line_loc_start, line_loc_end);

            /* another horizontal line for separation */
            Point line_loc_start_2 = new Point(rect_loc_x, rect_loc_y + height + 5);
            Point line_loc_end_2 = new Point(width, rect_loc_y + height + 5);

            XColor newblack = XColor.FromArgb(0, 0, 0);
            XPen xLineStyle2 = new XPen(newblack, 1);
            gfx.DrawLine(xLineStyle2, line_loc_start_2, line_loc_end_2);

            /* Draw text string */
            gfx.DrawString(String.Format(GlobalStrings.Report_Inspection_Probe_Title), text_font, fill_brush, rectSubTitle, graph_Format);
            gfx.DrawString(String.Format("{0} :", GlobalStrings.Report_Date_Time), text_font_small, fill_brush, rectDateXPdfPage);
            gfx.DrawString(String.Format("{0} :", GlobalStrings.TestResult_Profile_Name), text_font_small, fill_brush, rectProfileNameTitle); /* profile name, fibre type, fibre type name, operator name */
            gfx.DrawString(String.Format("{0} :", GlobalStrings.TestResult_Fiber_Type), text_font_small, fill_brush, rectFibreTypeTitle);
            gfx.DrawString(String.Format("{0} :", GlobalStrings.TestResult_Fiber_Name), text_font_small, fill_brush, rectFibreTypeName);
            gfx.DrawString(String.Format("{0} :", GlobalStrings.TestResult_Operator), text_font_small, fill_brush, rectOperatorName);

            gfx.DrawString(String.Format("{0}", ip_test_result.autotest_info_common.testtimestamp), text_font_small, fill_brush, rectDateXPdfPageRight);
            gfx.DrawString(String.Format("{0}", ip_test_result.autotest_info_common.limitname), text_font_small, fill_brush, rectProfileNameRight);
            gfx.DrawString(String.Format("{0}", ip_test_result.autotest_info_common.cableType), text_font_small, fill_brush, rectFibreTypeNameRight);
            gfx.DrawString(String.Format("{0}", ip_test_result.autotest_info_common.cablelabel), text_font_small, fill_brush, rectFibrePropertyNameRight);
            gfx.DrawString(String.Format("{0}", ip_test_result.autotest_info_common.operator_name), text_font_small, fill_brush, rectOperatorNameRight);

            /* To check whether is pass or fail */
            int numZone;
            numZone = ip_test_result.numZone;
            string[] resultList = new string[numZone];
            bool tmp_flg = false;

            for (int i = 0; i < numZone; i++)
            {
                // Each zone result is a byte buffer, decoded as UTF-8 with trailing NUL characters
                // trimmed; a null buffer becomes an empty string. A single zone whose text
                // contains the text of ResultType.FAIL marks the whole report as failed, using a
                // case-sensitive match. With numZone 0 nothing fails.
                resultList[i] = System.Text.Encoding.UTF8.GetString(ip_test_result.zone[i].result ?? new byte[0]).TrimEnd('\0');
                if (resultList[i].ToString().Contains(ResultType.FAIL.ToString()))
                {
                    tmp_flg = true;
                }
            }

            /* show pass/fail image */
            if (ip_test_result.sizeReport > 0)
            {
                // The badge is drawn only when sizeReport is above 0. In that case any failed zone
                // gives the fail image and caption, and otherwise the pass image and caption are
                // shown.
                if (tmp_flg) /* fail image */
                {
                    gfx.DrawImage(Properties.Resources.fail_report, rect_image_logo);
                    gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Fail), text_font, fill_brush, rect_logo_text, graph_Format_text);
                }
                else
                {
                    gfx.DrawImage(Properties.Resources.pass_report, rect_image_logo);
                    gfx.DrawString(String.Format("{0}", GlobalStrings.TestResult_Pass), text_font, fill_brush, rect_logo_text, graph_Format_text);
                }
            }

            /* draw company logo */
            if (Properties.Settings.Default.CompanyLogo != null)
            {
                // The stored logo is converted to bytes and back into an Image through the
                // CompanyDetails helpers, so it can be measured and drawn.
                System.Drawing.Image image_gal = CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Properties.Settings.Default.CompanyLogo.ToArray()));
                /* The following calculation scales the logo to fit into the small box */
                if (((float)image_gal.Width / image_gal.Height) < 1.2)
                {
                    /* Near-square logo */
                    double scalingFactor = getScalingFactorInFrame(image_gal.Width, image_gal.Height, 32, 32);
                    // Logos with a width/height ratio below 1.2 are fitted into a 32 by 32 frame.
                    // Wider ones, such as 300 by 100 (ratio 3), are fitted into 128 by 32. The box
                    // keeps the top-left corner of the original 20 by 20 box, and its size is the
                    // image size divided by the scaling factor.
                    rect_cycleText = new XRect(
                               graph_rect.X + RoundRect_Location_point.Width,
                               graph_rect.Y + RoundRect_Location_point.Height,
                               (image_gal.Width / scalingFactor), (image_gal.Height / scalingFactor));
                }
                else
                {
                    /* Wide logo */
                    double scalingFactor = getScalingFactorInFrame(image_gal.Width, image_gal.Height, 128, 32);
                    rect_cycleText = new XRect(
                               graph_rect.X + RoundRect_Location_point.Width,
                               graph_rect.Y + RoundRect_Location_point.Height,
                               (image_gal.Width / scalingFactor), (image_gal.Height / scalingFactor));
                }

                gfx.DrawImage(image_gal, rect_cycleText);
            }

            // rectTitle is rebuilt from rect_cycleText, so the company name follows the right edge
            // and vertical middle of the logo when one is drawn, or of the 20 by 20 box otherwise.
            // The label rows were laid out from the original box, so the logo size does not move
            // them.
            rectTitle = new XRect(
                                   rect_cycleText.X + rect_cycleText.Width,
                                   rect_cycleText.Y + rect_cycleText.Height / 2,
                                   50, 0);
            gfx.DrawString(Properties.Settings.Default.CompanyName, text_font_small, fill_brush_water_mark, rectTitle);
            // Disposed here so the next section can open its own XGraphics on this page.
            gfx.Dispose();
        }

        /// <summary>
        /// Draws the footer anchored to the page bottom rather than to rect_loc_y. One row holds
        /// the printed date and signature and the next holds the device and reporting software
        /// versions, with horizontal rules between them. The vertical borders, vendor name and page
        /// number are handed to PDFReportCommon through a FooterPageAndTextOrImageSectionInfo that
        /// shares this method's XGraphics.
        /// </summary>
        public void createFooter_ip(PdfPage main_page, int rect_loc_x, int rect_loc_y
                                , int width, int height, InspectionProbeTestResult ip_test_result)
        {
            XFont text_font_small = new XFont(font_type, 10, XFontStyle.Regular, font_options);
            XFont text_font_xsmall = new XFont(font_type, 8, XFontStyle.Regular, font_options);

            XSolidBrush fill_brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XColor black = XColor.FromArgb(0, 0, 0);
            Point line_loc_start = new Point(rect_loc_x, rect_loc_y + height);
            Point line_loc_end = new Point(width, rect_loc_y + height);
            XPen xLineStyle1 = new XPen(black, 0.5);

            int rectMiddleY = 15;
            int rectRight_width = 250;
            int radius = 7;

            XRect graph_rect = new XRect(rect_loc_x + 8, rect_loc_y, width - 10, height);

            XRect footerText1 = new XRect(graph_rect.X, graph_rect.Y + rectMiddleY, rectRight_width, 0);

            /* Drawing Grid */
            XGraphics gfx = XGraphics.FromPdfPage(main_page);
            // On an A4 page of height 842, the first row is at y 802 with rules at 792 and 807.
            // The second row is at 817, with a rule at 822.
            XRect graph_rect2 = new XRect(footerText1.X, main_page.Height - 40, footerText1.Width, footerText1.Height);
            line_loc_start = new Point((int)graph_rect2.X - 8, (int)graph_rect2.Y - 10);
            line_loc_end = new Point(width, (int)graph_rect2.Y - 10);

            gfx.DrawLine(xLineStyle1, line_loc_start, line_loc_end);

            XRect rect_printed = new XRect(graph_rect2.X, graph_rect2.Y, graph_rect2.Width, graph_rect2.Height);
            gfx.DrawString(String.Format("{0} : ", GlobalStrings.Report_Printed), text_font_small, fill_brush, rect_printed);
            XRect rect_datetime = new XRect(rect_printed.X + 50, rect_printed.Y, rect_printed.Width, rect_printed.Height);
            // date and datetime are class fields, so the printed time is whatever they hold when
            // the footer is drawn.
            gfx.DrawString(String.Format("{0} {1}", date, datetime), text_font_small, fill_brush, rect_datetime);
            XRect rect_signature = new XRect(graph_rect2.X + 400, graph_rect2.Y, graph_rect2.Width, graph_rect2.Height);
            gfx.DrawString(String.Format("{0} : ", GlobalStrings.Report_Signature), text_font_small, fill_brush, rect_signature);

            line_loc_start = new Point((int)graph_rect2.X - 8, (int)graph_rect2.Y + 5);
            line_loc_end = new Point(width, (int)graph_rect2.Y + 5);

            gfx.DrawLine(xLineStyle1, line_loc_start, line_loc_end);

            XRect rect_device_software = new XRect(graph_rect2.X, graph_rect2.Y + 15, graph_rect2.Width, graph_rect2.Height);
            gfx.DrawString(String.Format("{0} : ", GlobalStrings.Report_Device_Software), text_font_small, fill_brush, rect_device_software);
            // Device software is the version recorded in the test result. Reporting software is
            // the version taken from the application settings.
            String m_Local_iOLM_Ver = ip_test_result.autotest_info_common.localsoftver;
            XRect rect_localSoftVer = new XRect(rect_device_software.X + 100, rect_device_software.Y, rect_device_software.Width, rect_device_software.Height);
            gfx.DrawString(m_Local_iOLM_Ver, text_font_small, fill_brush, rect_localSoftVer);

            XRect rect_deviceName2 = new XRect(rect_device_software.X + 400, rect_device_software.Y, rect_device_software.Width, rect_device_software.Height);
            gfx.DrawString(String.Format("{0} : ", GlobalStrings.Report_Reporting_Software), text_font_small, fill_brush, rect_deviceName2);
            XRect rect_deviceName2_software = new XRect(rect_deviceName2.X + 130, rect_deviceName2.Y, rect_deviceName2.Width, rect_deviceName2.Height);
            gfx.DrawString(String.Format(Properties.Settings.Default.eXportVer), text_font_small, fill_brush, rect_deviceName2_software);

            line_loc_start = new Point((int)rect_device_software.X - 8, (int)rect_device_software.Y + 5);
            line_loc_end = new Point(width, (int)rect_device_software.Y + 5);

            gfx.DrawLine(xLineStyle1, line_loc_start, line_loc_end);

            /* vertical border lines */
            Point footerLeft = new Point(width, 10);
            // The two border segments run from y 10 down to the lowest footer rule, one at x 10
            // and one at x width. They are passed to the common footer code as the VLine start and
            // end pairs.
            Point footerRight = new Point(width, (int)rect_device_software.Y + 5);

            Point headerLeft = new Point(10, 10);
            Point headerRight = new Point(10, (int)rect_device_software.Y + 5);

            // The page id rect is 40 points left of the right edge and 5 points above the page
            // bottom.
            XRect rectPageId = new XRect(width - 40, main_page.Height - 5, 0, 0);
            FooterPageAndTextOrImageSectionInfo footer_page_info = new FooterPageAndTextOrImageSectionInfo();
            footer_page_info.XGfx = gfx;
            footer_page_info.PdfMainPage = main_page;
            footer_page_info.VendorName = Properties.Settings.Default.VendorName;
            footer_page_info.PageNo = page_no;
            footer_page_info.XNormalFont = text_font_xsmall;
            footer_page_info.XFontBrush = fill_brush;
            footer_page_info.RectPageId = rectPageId;
            footer_page_info.Vpen = xLineStyle1;
            footer_page_info.VLineStart1 = headerLeft;
            footer_page_info.VlineEnd1 = headerRight;
            footer_page_info.VLineStart2 = footerLeft;
            footer_page_info.VLineEnd2 = footerRight;
            footer_page_info.RectLocX = 10;
            footer_page_info.EllpRadius = radius;

            IPdfReportCommonMethod iOLM_CommonPDFReport = new PDFReportCommon();
            // The common helper draws with the same gfx, so gfx is disposed only after it returns.
            iOLM_CommonPDFReport.CreateFooterPageAndTextOrImageSection(footer_page_info);

            gfx.Dispose();
        }
        #endregion
    }
}
