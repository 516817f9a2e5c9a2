/*
 * Draws the pages of a PDF detail report with PdfSharp: frequency graphs with dB and MHz axes, red
 * or black pass/fail brushes, rounding helpers for axis limits, and a one-page fiber test layout.
 * createGraphPane works out or reuses the axis range held in the maxX, minX, maxY and minY fields.
 * It then draws both axes with ticks, labels and light gray grid lines, and passes the same
 * geometry and range to drawCurve. drawCurve maps each series to page points and may add a zero
 * line. createFiberTestReport adds an A4 page to main_document, advances the page counters and
 * stacks five sections down the page, choosing the power meter or non power meter version of each
 * from one flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing.Layout;
using eXport.APIs.InterfaceModule;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;
using eXport;
using eXport.APIs.ReportModule;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {

        //*********Global variable declartion.
        PdfDocument main_document;   //to add each pagea and form a  single PDF document.
        FontFamily font_type;    //get font type for PdfDocument
        /// <summary>
        /// page_no and pagination_no both change in createFiberTestReport; page_no copies
        /// pagination_no only while page_no is still 0.
        /// </summary>
        int page_no;    //navigate to a PDF file and updating the page number on a each page.
        int pagination_no;    //navigate to a PDF file and updating the page number on a each page.
        /// <summary>
        /// Set to maxY by createGraphPane whenever the graph type contains "Local".
        /// </summary>
        float YAxis;
        /// <summary>
        /// Axis range in data units, shared by Y_getMaxValue, createGraphPane and drawCurve.
        /// createGraphPane rounds these fields in place for Local graphs; any other graph type is
        /// drawn with whatever values they already hold.
        /// </summary>
        float maxX;
        float maxY;
        float minY;
        float minX;
        
        
        /// <summary>
        /// Negative margins give a red brush; zero and positive margins give black. For example,
        /// -0.3 gives red and 0 gives black.
        /// </summary>
        public static XSolidBrush getPassFailColorFromMargin(double margin)
        {
            if (margin < 0)
            {
                return new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
            }
            else
            {
                return new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            }
        }

        /// <summary>
        /// Additional parametr for limits report
        /// </summary>
        public static XSolidBrush getPassFailColorFromMargin(double value, double limit)
        {
            // The value fails when it is above the limit. For example, value 5.2 against limit 5
            // gives -0.2 and a red brush, while a value equal to the limit stays black.
            if ((limit - value) < 0)
            {
                return new XSolidBrush(XColor.FromKnownColor(XKnownColor.Red));
            }
            else
            {
                return new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            }
        }


        /// <summary>
        /// Draws the axes inside rect_graphpane, keeping a 20 point strip at the right and bottom,
        /// then plots either the local or the remote series. The type test is a substring match:
        /// any TypeWXpert containing "Local" recomputes the Y range from both lists and plots
        /// plotdata. Any other type plots remote_plotdata against the current fields.
        /// </summary>
        private void createGraphPane(PdfPage main_page,XRect rect_graphpane, XGraphics gfx,List<PointPairList> plotdata,List<PointPairList> remote_plotdata,String TypeWXpert)
        {
            // Set in the Y label loop when minY is negative and there is at least one intermediate
            // label; it tells drawCurve to add a zero line.
            bool flg_zero = false;
            XSolidBrush SolidBrushblack = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XColor xcolor = XColor.FromArgb(0, 0, 0);
            XPen xpen = new XPen(xcolor, 0.5);
            if (TypeWXpert.ToString().Contains("Local"))
            {
                // The Y range covers local and remote values together, so both plots share one
                // scale. Only minY and maxY are recomputed here. The rounding then lifts maxY to a
                // multiple of 20, pushes a negative minY down to a multiple of 20 and sets a minY
                // from 0 to 50 to 0. The X ends are rounded to multiples of 10 from their existing
                // values.
                Y_getMaxValue(plotdata,remote_plotdata);
                maxX= Roundtozero_X(maxX);
                minX = Roundtozero_X(minX);
                maxY = Round(maxY);
                minY = Roundtozero(minY);

            }
            
            // Target spacing in points between ticks, giving roughly one tick per 30 points on
            // each axis.
            int sample_x = 30;
            int sample_y = 30;

            //Draw X-Axis (MHz)
            int X1_Axis = Convert.ToInt16(rect_graphpane.X);
            // Convert.ToInt16 rounds each coordinate to the nearest whole point and throws
            // OverflowException outside the short range.
            int X2_Axis = Convert.ToInt16((rect_graphpane.X + rect_graphpane.Width) - 20);
            int XDistance = X2_Axis - X1_Axis;
            // The X axis sits 20 points above the bottom of the pane and ends 20 points short of
            // its right edge. It meets the Y axis at (rect.X, Y_Axis).
            int Y_Axis = Convert.ToInt16(((rect_graphpane.Y + rect_graphpane.Height) - 20));

            int X1_YAxis = Convert.ToInt16(rect_graphpane.X);
            PointF LeftVPoints = new PointF(X1_Axis, Y_Axis);    //start point for Vertical lane.
            PointF RightVPoints = new PointF(X2_Axis, Y_Axis);   //start point for Vertical lane.
            gfx.DrawLine(xpen, LeftVPoints, RightVPoints);  //Draw Horizontal Vertical line.
            //Draw Y-Axis (dB)
            int X1_YPoint = Convert.ToInt16(rect_graphpane.X);
            int X2_YPoint = Convert.ToInt16(rect_graphpane.X);
            int Y1_YPoint = Convert.ToInt16(rect_graphpane.Y);
            int Y2_YPoint = Convert.ToInt16(rect_graphpane.Y + rect_graphpane.Height - 20);   //20 is small factor for vissiblity
            int YDistance_YAxis = Y2_YPoint - Y1_YPoint;
            PointF StartPoints_YAxis = new PointF(X1_YPoint, Y1_YPoint);    //start point for Vertical lane.
            PointF EndPoints_YAxis = new PointF(X2_YPoint, Y2_YPoint);   //start point for Vertical lane.
            gfx.DrawLine(xpen, StartPoints_YAxis, EndPoints_YAxis);  //Draw Horizontal Vertical line.

            XColor gcolor = XColor.FromArgb(0, 0, 0);
            XPen grpen = new XPen(gcolor, 0.5);

            //x-unit placement
            XFont fond_Ymark = new XFont(font_type, 6, XFontStyle.Regular, font_options);
            XStringFormat SF_Ymark = new XStringFormat();
            SF_Ymark.Alignment = XStringAlignment.Center;
            // The pane must be at least 30 points wide. Otherwise this integer division gives 0
            // and the next line throws DivideByZeroException. Example: XDistance 400 gives a
            // spacing of 13, 30 steps, and a label increment of 13/400 of the range minX to maxX.
            int YmarkDist = XDistance / sample_x;
            // YmarkDist is truncated, so the last tick can fall short of X2_Axis; for example, 30
            // ticks of 13 end at 390 on a 400 point axis.
            var no_of_steps = XDistance / YmarkDist;
            var YScaleDist = (maxX - minX) * YmarkDist / XDistance;
            // The first tick is placed one spacing right of the Y axis, so labels start at minX
            // plus one increment and the origin gets no X label.
            float yunit = minX;
            float X1_Ymark = X1_Axis;
            float X2_Ymark = X1_YPoint;
            // Each X tick runs from 3 points above the axis line to 2 points below it, and its
            // label is centred under the lower end.
            float Y1_Ymark = Y_Axis - 8 + 5;
            float Y2_Ymark = Y_Axis - 8 + 10;
            float Y3_Ymark=0;
            
                            // X1_Ymark and X2_Ymark both start at rect.X and move together, so
                            // each tick and grid line is vertical.
                            for (int step = 1; step <= no_of_steps; step++)
                {
                    X1_Ymark += YmarkDist;
                    X2_Ymark += YmarkDist;
                    yunit +=  YScaleDist;
                PointF Ypoint1 = new PointF(Convert.ToSingle(X1_Ymark), Convert.ToSingle(Y1_Ymark));
                PointF Ypoint2 = new PointF(Convert.ToSingle(X2_Ymark), Convert.ToSingle(Y2_Ymark));
                XColor GridColor = XColor.FromArgb(0, 0, 0);
                XPen GridlinePen = new XPen(GridColor, 0.5);
                gfx.DrawLine(GridlinePen, Ypoint1, Ypoint2);  //Draw Horizontal Vertical line.

                //Grid lines
                if(step==1)
                    Y3_Ymark = Y2_Ymark- YDistance_YAxis - 2;
                
                // Y3_Ymark, set on the first step, is Y2_Ymark minus the axis length minus 2,
                // which is rect.Y. Each grid line therefore runs from just above the X axis to the
                // top of the pane.
                PointF Gridline1 = new PointF(Convert.ToSingle(X1_Ymark), Convert.ToSingle(Y1_Ymark));
                PointF Gridline2 = new PointF(Convert.ToSingle(X2_Ymark), Convert.ToSingle(Y3_Ymark));

                XPen GridLine = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);
                    gfx.DrawLine(GridLine, Gridline1, Gridline2);
                // The "0" format rounds the label to a whole number of MHz.
                gfx.DrawString(string.Format("{0}", yunit.ToString("0")), fond_Ymark, SolidBrushblack, Ypoint2, SF_Ymark);
            }
            //draw Y-Axis (dB)
            X1_YPoint = Convert.ToInt16(rect_graphpane.X - 3);
            // X1 and X2 lie 3 points either side of the Y axis. The loop draws ticks from X1 to X2
            // - 3, so they sit on the left of the axis only. Y starts at the bottom of the pane,
            // 20 points below the X axis.
            X2_YPoint = Convert.ToInt16(rect_graphpane.X + 3);
            Y1_YPoint = Convert.ToInt16(rect_graphpane.Y + rect_graphpane.Height);
            Y2_YPoint = Convert.ToInt16(rect_graphpane.Y + rect_graphpane.Height);
            // YDistance is the number of label intervals and YmarkDist1 is their spacing in
            // points. For example, a pane 220 high gives a 200 point axis, 6 intervals and a
            // spacing of 33. An axis shorter than 30 points makes YDistance 0, and the next line
            // throws DivideByZeroException.
            int YDistance = YDistance_YAxis / sample_y;
            int YmarkDist1 = YDistance_YAxis / YDistance;
            var YScaleDist1 =  maxY/ YDistance;
            if (TypeWXpert.ToString().Contains("Local"))
            {
                YAxis = maxY;

            }

        
            float yunit1 = YAxis;
            X1_Ymark = X1_YPoint;
            X2_Ymark = X2_YPoint;
            Y1_Ymark = Y1_YPoint;
            Y2_Ymark = Y2_YPoint;

            XPen xpenGrid = new XPen(XColor.FromKnownColor(XKnownColor.LightGray), 0.1);

            // This loops over YDistance+1 positions. The first label is minY (maxY if the axis is
            // inverted), the last label is the other end, and the positions in between step evenly
            // from one to the other.
            for (int step = 1; step <= YDistance+1; step++)
            {
                // Step 1 moves up 20 points to the X axis plus one spacing; each later step moves
                // up one spacing. Each tick and grid line is drawn at the current height, but its
                // label is drawn one spacing lower. Label k therefore sits k-1 spacings above the
                // X axis, and the grid line of step k lines up with the label of step k+1.
                if(step==1)
                {
                    Y1_Ymark = Y1_Ymark - YmarkDist1 - 20;
                    Y2_Ymark = Y2_Ymark - YmarkDist1 - 20;
                    // With the default axis, the labels run from minY at the X axis up to maxY;
                    // with IsYAxisInverted set, they run from maxY down to minY.
                    if (!Properties.Settings.Default.IsYAxisInverted)
                    {
                        yunit1 = minY;
                    }
                    else
                    {
                        yunit1 = maxY;
                    }
                    if (yunit1 < 0)
                    {
                        yunit1 = (-Math.Abs(yunit1));
                    }
                }
                else if(step== YDistance + 1)
                {
                    // This extra last step draws only the top label, because ticks and grid lines
                    // are limited to step <= YDistance.
                    Y1_Ymark = Y1_Ymark - YmarkDist1;
                    Y2_Ymark = Y2_Ymark - YmarkDist1;
                    if (!Properties.Settings.Default.IsYAxisInverted)
                    {
                        yunit1 = maxY;
                    }
                    else
                    {
                        yunit1 = minY;
                    }
                    if (yunit1 < 0)
                    {
                        yunit1 = (-Math.Abs(yunit1));
                    }

                }
                else
                {

                    // Intermediate labels are spaced linearly. For example, minY -20, maxY 60 and
                    // 6 intervals give step 2 the value -20 + 80/6 = -6.67, printed as -7.
                    if (!Properties.Settings.Default.IsYAxisInverted)
                        yunit1 = minY + (step - 1) * (maxY - minY) / YDistance;
                    else
                        yunit1 = maxY - (step - 1) * (maxY - minY) / YDistance;
                        if(minY<0)
                    {
                        flg_zero = true;
                    }
                    Y1_Ymark = Y1_Ymark - YmarkDist1;
                    Y2_Ymark = Y2_Ymark - YmarkDist1;

                }
                
                PointF point1 = new PointF(X1_Ymark, Y1_Ymark);
                PointF point2 = new PointF(X2_Ymark - 3, Y2_Ymark);
                XColor xcolor1 = XColor.FromArgb(0, 0, 0);
                XPen xpen1 = new XPen(xcolor1, 0.5);

                // The grid line starts on the Y axis at rect.X and ends at rect.X + XDistance, the
                // end of the X axis.
                PointF Gridpoint1 = new PointF(X1_Ymark+3, Y1_Ymark);
                PointF Gridpoint2 = new PointF(X2_Ymark + XDistance-3, Y2_Ymark);
                if (step <= YDistance) { 
                gfx.DrawLine(xpen1, point1, point2);  //Draw Horizontal Vertical line.
                gfx.DrawLine(xpenGrid, Gridpoint1, Gridpoint2);
                }  
                 // The label is centred 13 points left of the Y axis, one spacing below its tick,
                 // so it lines up with the previous step's grid line.
                 point2 = new PointF(X1_Ymark - 10, Y1_Ymark + YmarkDist1 - 2);
                gfx.DrawString(string.Format("{0}", yunit1.ToString("0")), fond_Ymark, SolidBrushblack, point2, SF_Ymark);

            }
            // "dB" goes just above the top of the Y axis, and "MHz" is centred under the X axis
            // labels.
            gfx.DrawString("dB", fond_Ymark, SolidBrushblack, rect_graphpane.X - 3, rect_graphpane.Y - 6);
            gfx.DrawString("MHz", fond_Ymark, SolidBrushblack, rect_graphpane.X + rect_graphpane.Width / 2, Y_Axis+7, SF_Ymark);

            // make plot
            if (TypeWXpert.ToString().Contains("Local"))
            {
                // drawCurve gets the axis lengths in points and the top of the Y axis as its
                // origin. Its range parameters have the same names as the fields, so inside
                // drawCurve those names refer to the values passed here.
                drawCurve(main_page,XDistance, YDistance_YAxis, StartPoints_YAxis, maxX, maxY, minX, minY , plotdata, gfx,flg_zero);
            }
            else
                drawCurve(main_page, XDistance, YDistance_YAxis, StartPoints_YAxis, maxX, maxY, minX, minY, remote_plotdata, gfx,flg_zero);
        }

        /// <summary>
        /// Maps each series to page points using a points-per-unit scale on each axis, with
        /// DLLInterface doing each point's transform, and draws the series as a polyline. Each
        /// series needs at least one point with a non-null Tag, because the first point's Tag picks
        /// the colour.
        /// </summary>
        private void drawCurve(PdfPage main_page,float width, float height, PointF Graph_start, float maxX, float maxY, float minX, float minY, List<PointPairList> plotdata, XGraphics gfx, bool flg_zero_line)
        {
            //xpcurve used to plot graphic.
            //Getting a existed pen.
            XPen xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Blue), 0.5);
            // Points per data unit; for example, a 380 point axis over 0 to 1000 MHz gives 0.38
            // points per MHz. The Y scale is worked out the same way over maxY - minY.
            float width_value = (float)width /(float) (maxX - minX);    //converting value to floating point number.
            float height_value = (float)height / (maxY - minY);    //converting value to floating point number.
            foreach (PointPairList points in plotdata)    //XPoints.List[i] gives first sweep - PointPointList;
            {
                //Declaring a point data type collection.
                PointF[] xpoints = new PointF[points.Count];
                int i = 0;
                // Tag names are matched exactly and with case. A Tag matching none of these names
                // keeps the pen of the previous series, or the 0.5 wide blue pen for the first
                // series.
                if (points[i].Tag.ToString() == "RED")
                {

                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Red), 0.1);

                }
                else if (points[i].Tag.ToString() == "ORANGE")
                {

                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Orange), 0.1);
                }
                else if (points[i].Tag.ToString() == "THISTLE")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Thistle), 0.1);
                }



                else if (points[i].Tag.ToString() == "BLUE")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Blue), 0.1);
                }
                else if (points[i].Tag.ToString() == "GREEN")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Green), 0.1);
                }
                else if (points[i].Tag.ToString() == "OLIVEDRAB")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.OliveDrab), 0.1);
                }
                else if (points[i].Tag.ToString() == "FUCHSIA")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Fuchsia), 0.1);
                }
                else if (points[i].Tag.ToString() == "CHOCOLATE")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Chocolate), 0.1);
                }
                else if (points[i].Tag.ToString() == "BLACK")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Black), 0.1);
                }
                else if (points[i].Tag.ToString() == "CORAL")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Coral), 0.1);
                }
                
                else if (points[i].Tag.ToString() == "BROWN")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Brown), 0.1);
                }
                else if (points[i].Tag.ToString() == "DARKORCHID")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.DarkOrchid), 0.1);
                }
                else if (points[i].Tag.ToString() == "DARKTURQUOISE")
                {
                    xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.DarkTurquoise), 0.1);
                }


                // The default orientation passes maxY as the Y reference to
                // getPixTransfromInverted; the inverted axis passes Math.Abs(minY) to
                // getPixTransfrom. X always uses minX and Graph_start.X.
                if (!Properties.Settings.Default.IsYAxisInverted)
                {
                    for (i = 0; i < points.Count; i++)
                    {
                        float x_value = (float)points[i].X;    //get first point x-cordinate
                        float y_value = (float)points[i].Y;    //get first point y-cordinate
                                                               //Transforming physical x-axis point to pixel values.
                        xpoints[i].X = DLLInterface.getPixTransfrom(minX, x_value, width_value, Graph_start.X);
                        xpoints[i].Y = DLLInterface.getPixTransfromInverted(maxY, y_value, height_value, Graph_start.Y);
                    }
                }
                else
                {
                    for (i = 0; i < points.Count; i++)
                    {
                        float x_value = (float)points[i].X;    //get first point x-cordinate
                        float y_value = (float)points[i].Y;    //get first point y-cordinate
                                                               //Transforming physical x-axis point to pixel values.
                        xpoints[i].X = DLLInterface.getPixTransfrom(minX, x_value, width_value, Graph_start.X);
                        xpoints[i].Y = DLLInterface.getPixTransfrom(Math.Abs(minY), y_value, height_value, Graph_start.Y);
                    }
                }

                // Points are joined in list order, so the line follows the order of the
                // PointPairList rather than sorted X.
                gfx.DrawLines(xpen123, xpoints);
            }

            XFont fond_mark = new XFont(font_type, 6, XFontStyle.Regular, font_options);
            XStringFormat SF_mark = new XStringFormat();
            SF_mark.Alignment = XStringAlignment.Center;

            XSolidBrush SolidBrushyellow = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            // The zero line has one point per whole unit at Y value 0, from X 0 up to maxX - 1,
            // starting at 0 rather than at minX. It needs maxX to be at least 1, because its last
            // point is read back below.
            int no_of_steps = (int)maxX;
            //To Draw zero line.
            
            if (flg_zero_line)
            {
                PointF[] xpoints = new PointF[(int)no_of_steps];
                for (int i = 0; i < no_of_steps; i++)
                {
                    if (!Properties.Settings.Default.IsYAxisInverted)
                    {
                        xpoints[i].X = DLLInterface.getPixTransfrom(minX, i, width_value, Graph_start.X);
                        xpoints[i].Y = DLLInterface.getPixTransfromInverted(maxY, 0, height_value, Graph_start.Y);
                    }
                    else
                    {
                        xpoints[i].X = DLLInterface.getPixTransfrom(minX, i, width_value, Graph_start.X);
                        xpoints[i].Y = DLLInterface.getPixTransfrom(Math.Abs(minY), 0, height_value, Graph_start.Y);
                    }
                }
                // Graph_start is a struct passed by value, so moving it to place the "0" label 12
                // points left of the axis and 2 points above the zero line does not change the
                // caller's point.
                Graph_start.Y = xpoints[((int)no_of_steps) - 1].Y; //getting last step values
                Graph_start.Y = Graph_start.Y - (int)2;    
                Graph_start.X = Graph_start.X - 12;
                gfx.DrawString(string.Format("{0}", 0), fond_mark, SolidBrushyellow, Graph_start, SF_mark);
                //Getting existed pen
                xpen123 = new XPen(XColor.FromKnownColor(XKnownColor.Black), 0.5);
                gfx.DrawLines(xpen123, xpoints);
            }
        }


        /// <summary>
        /// Find maxY value to plot a graph.
        /// </summary>
        public void Y_getMaxValue(List<PointPairList> plotdata,List<PointPairList> remote_plotdata)
        {
            // Both maxima start at 0, so maxY is never below 0, even when every value is negative.
            // The minima start at float.MaxValue, so with no points at all minY stays
            // float.MaxValue. Only minY and maxY are written.
            float max_value=0,max_value1 = 0, temp_value=0;
            float min_value = float.MaxValue, temp_value1 = float.MaxValue;
            //used to get maxY value.

            foreach (PointPairList points in plotdata)    //XPoints.List[i] gives first sweep - PointPointList;
            {
                for (int i = 0; i < points.Count; i++)
                {
                    temp_value = (float)points[i].Y;
                    if (temp_value > max_value)
                    {
                        max_value = temp_value;

                    }
                    if(temp_value<min_value)
                    {
                       min_value = temp_value;
                    }
                }
            }


            foreach (PointPairList points in remote_plotdata)    //XPoints.List[i] gives first sweep - PointPointList;
            {
                for (int i = 0; i < points.Count; i++)
                {
                    temp_value = (float)points[i].Y;;
                    if (temp_value > max_value1)
                    {
                        max_value1 = temp_value;

                    }
                    if (temp_value < temp_value1)
                    {
                        temp_value1 = temp_value;
                    }
                }
            }
            // The result takes the smaller minimum and the larger maximum of the two lists. For
            // example, local Y from -5 to 40 and remote Y from 2 to 55 give minY -5 and maxY 55.
            if (min_value < temp_value1)
            {
                minY = min_value;
            }
            else
            {
                minY = temp_value1;
            }

            if (max_value > max_value1)
            {
                maxY = max_value;
            }
            else
            {
                maxY = max_value1;
            }
        }
        //Find min as worst pair param.
        private int minWorstpair(List<double> worstpair)
        {
            // Returns the index of the smallest value; with ties, the strict comparison keeps the
            // first, and an empty list returns 0.
            double min = Double.MaxValue;
            int pos = 0;
            for (int k = 0; k < worstpair.Count; k++)
            {
                if (worstpair[k] < min)
                {
                    min = worstpair[k];
                    pos = k;

                }

            }
            return pos;
        }
        /// <summary>
        /// Rounds positive x up to the next multiple of 20: 47 gives 40 + 20 = 60, 40 stays 40 and
        /// 40.5 gives 60. Negative x moves toward zero, so -47 gives -40, because the int cast
        /// truncates and a negative remainder adds nothing.
        /// </summary>
        public static float Round(float x)
        {
            return (int)(x / 20) * 20 + (x % 20 > 0 ? 20 : 0);
        }
        /// <summary>
        /// Any x from 0 to 10 inclusive gives 0. Negative x moves away from zero to a multiple of
        /// 10, so -3 gives -10. x above 10 goes to the nearest multiple of 10 using Math.Round's
        /// default banker's rounding, so 14 gives 10 and 25 gives 20.
        /// </summary>
        public static float Roundtozero_X(float x)
        {
            if(x<0 || x > 10)
            {
                if(x<0)
                {
                    x = Math.Abs(x);
                    x = (int)(x / 10) * 10 + (x % 10 > 0 ? 10 : 0);
                    return -x;
                }
                return (int)Math.Round(x/10.0)*10;
            }
            return 0;
        }

        /// <summary>
        /// Any x from 0 to 50 inclusive gives 0. Negative x moves away from zero to a multiple of
        /// 20, so -5 gives -20 and -47 gives -60.
        /// </summary>
        public static float Roundtozero(float x)
        {
            if (x < 0 || x > 50)
            {
                if (x < 0)
                {
                    x=Math.Abs(x);
                    x = (int)(x / 20) * 20 + (x % 20 > 0 ? 20 : 0);
                    return -x;
                }
                return (int)Math.Round(x / 20.0) * 10;
            }
            return 0;
        }
        /// <summary>
        /// Integer version of Round: 47 gives 60 and 40 gives 40. -47 gives -40, because C# integer
        /// division and remainder truncate toward zero.
        /// </summary>
        public static int Round(int x)
        {
            return (x / 20) * 20 + (x % 20 > 0 ? 20 : 0);
        }
        /// <summary>
        /// Picks the frequency that applies to a loss type: RL gives freq3dBpoint, NEXT gives
        /// freq4dBpoint, and ACRN and every other type give 0.
        /// </summary>
        public static float apply3dBRule(Loss loss_type, float freq3dBpoint, float freq4dBpoint)
        {
            float flg_freq = 0;
            if (loss_type == Loss.RL)
            {
                flg_freq = freq3dBpoint;
            }
            else if (loss_type == Loss.NEXT|| loss_type == Loss.ACRN)
            {
                if (loss_type == Loss.NEXT)
                {
                    flg_freq = freq4dBpoint;
                }
                else
                {
                    flg_freq = 0;
                }
            }
            return flg_freq;
        }

        /// <summary>
        /// Appends one A4 portrait page to main_document, which must already exist. The sections
        /// are laid out top to bottom, each starting where the one above ends, and each create
        /// method gets its rectangle as x, y, width and height.
        /// </summary>
        public void createFiberTestReport(eXport.Structure.FiberStructure.FiberTier1TestResult fiber_test_result)
        {
            // pagination_no goes up on every call. page_no takes pagination_no while it is 0 and
            // afterwards goes up by one, so from then on this method moves both together.
            pagination_no++;
            if (page_no == 0)
            {
                page_no = pagination_no;
            }
            else
            {
                page_no++;
            }

            PdfPage main_page = main_document.AddPage();
            // PageSizeConverter gives A4 in points, about 595 by 842, so the 585 wide sections
            // starting at x 10 reach the right edge.
            XSize pageSize = PageSizeConverter.ToSize(PageSize.A4);
            main_page.Height = pageSize.Height;
            main_page.Width = pageSize.Width;
            main_page.Orientation = PageOrientation.Portrait;

            //Header Start.
            int header_rect_xcordinate = 10;
            int header_rect_ycordinate = 10;
            int header_rect_width = 585;

            int header_rect_height = 180;
            int header_rectwidth_180= 7;    //7 is taken based upon size of the logo.
            //Header Ended.
            createHeader_Fiber(main_page, header_rect_xcordinate, header_rect_ycordinate, header_rect_width, header_rect_height, header_rectwidth_180, fiber_test_result);

            //Detail start.
            int detail_rect_xcordinate = 10;
            int detail_rect_ycordinate = header_rect_ycordinate + header_rect_height;
            int detail_rect_width = header_rect_width;
            int detail_rect_height = 90;
            createDetail_Fiber(main_page, detail_rect_xcordinate, detail_rect_ycordinate, detail_rect_width, detail_rect_height, fiber_test_result);
            //Detail completed.

            //Network start.
            int Network_rect_xcordinate = detail_rect_xcordinate;
            // Without a power meter, the bands run: header 10 to 190, detail 190 to 280, limits
            // 280 to 380, WV 380 to 505, footer 505 to 705. With a power meter, the limits band is
            // 15 points shorter, so everything below moves up 15 and the footer ends at 690.
            int Network_rect_ycordinate = detail_rect_ycordinate + detail_rect_height;
            int Network_rect_width = detail_rect_width;
            int Network_rect_height = 100;
            // IsPowerMeter 0 picks the plain limit, WV and network sections; any other value picks
            // the power meter versions. The same flag is tested again for each band.
            if (fiber_test_result.autotest_info_fiber.IsPowerMeter == 0)
            {
                createDetail_Limit(main_page, Network_rect_xcordinate, Network_rect_ycordinate, Network_rect_width, Network_rect_height, fiber_test_result);

            }
                else
            {
                    Network_rect_height = 100-15;
                    createDetail_PM_Limit(main_page, Network_rect_xcordinate, Network_rect_ycordinate, Network_rect_width, Network_rect_height, fiber_test_result);
            }

                //Network completed.
                //Worst pair start.

                int wst_pair_rect_xcordinate = Network_rect_xcordinate;   
            int wst_pair_rect_ycordinate = Network_rect_ycordinate + Network_rect_height; 
            int wst_pair_rect_width = Network_rect_width;

            int wst_pair_rect_height = 100+25;
            if (fiber_test_result.autotest_info_fiber.IsPowerMeter == 0)
            {

                createDetail_WV(main_page, wst_pair_rect_xcordinate, wst_pair_rect_ycordinate, wst_pair_rect_width, wst_pair_rect_height, fiber_test_result);
            }
            else
            {
                createDetail_PM_WV(main_page, wst_pair_rect_xcordinate, wst_pair_rect_ycordinate, wst_pair_rect_width, wst_pair_rect_height, fiber_test_result);
            }

            //Worst pair end.

            int lower_footer_rect_xcordinate = wst_pair_rect_xcordinate;
            int lower_footer_rect_ycordinate = wst_pair_rect_ycordinate + wst_pair_rect_height;
            int lower_footer_rect_height = 100 + 100;
            

            int lower_footer_rect_width = header_rect_width;
                                                           
            if (fiber_test_result.autotest_info_fiber.IsPowerMeter == 0)
            {
                createDetail_Network(main_page, lower_footer_rect_xcordinate, lower_footer_rect_ycordinate, lower_footer_rect_width, lower_footer_rect_height, fiber_test_result);
            }
            else
            {
                createDetail_PM_FOOTER(main_page, lower_footer_rect_xcordinate, lower_footer_rect_ycordinate, lower_footer_rect_width, lower_footer_rect_height, fiber_test_result);
            }               

            
        }

    }
}
