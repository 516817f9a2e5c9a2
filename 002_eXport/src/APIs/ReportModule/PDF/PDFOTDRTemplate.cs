/*
 * Renders an OTDR test result as three boxed sections of a PDF page: a device and test
 * configuration table, a trace plot and an event table. Each public method opens its own XGraphics
 * on the given page and starts a box the full width of origin_rect and two margins high. It lays
 * out content from the box's inset top-left corner, grows the box to fit, outlines it, disposes
 * the graphics and returns the point of the finished box that rect_region selects. All three read
 * the OTDRData held in OTDRTestResult, which must be set first. Columns sit side by side because
 * each write uses RectRegion.TopRight and its returned rect becomes the start of the next column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static eXport.Structure.OTDRStructure;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using eXport.APIs.PostProcessingModule;
using eXport.Localization;


namespace eXport.APIs.ReportModule.PDF
{
    class PDFOTDRTemplate : PDFObjWriter, IOTDRPDFDetailReport
    {
        /// <summary>
        /// Backing store for OTDRTestResult; createOTDREvents reads some values from it directly
        /// rather than through the property.
        /// </summary>
        private OTDRData otdr_test_result;
        /// <summary>
        /// Must be assigned before any create method runs, since each one dereferences it with no
        /// check.
        /// </summary>
        public OTDRData OTDRTestResult
        {
	        get { return otdr_test_result; }
	        set { otdr_test_result = value; }
        }
        #region IOTDRPDFDetailReport 成员

        /// <summary>
        /// Lays out four columns left to right: configuration labels, their values, test labels,
        /// their values. A margin gap separates the columns.
        /// </summary>
        public XRect createOTDRConfig(PdfSharp.Pdf.PdfPage pdf_page, 
            XRect origin_rect,
            RectRegion rect_region)
        {
            // A fresh XGraphics is used for this section and disposed before the method returns.
            XGraphics devicegraph = XGraphics.FromPdfPage(pdf_page);

            // The starting height of two margins covers the top and bottom padding; content height
            // is added later by getIncrementRectBoxSize.
            XRect temp_rect = new XRect(
                new XPoint(origin_rect.X, origin_rect.Y), 
                new XSize(origin_rect.Width, StringSpaceMargin * 2));
            
            // Content starts one margin inside the box, with zero size so the first write gives it
            // its extent.
            XRect tempConfigRect = new XRect(new XPoint((temp_rect.X + StringSpaceMargin), 
                (temp_rect.Y + StringSpaceMargin)), new XSize());
            tempConfigRect = writeMultiRowsString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempConfigRect, RectRegion.TopRight,
                string.Format("{0} : ",GlobalStrings.OTDR_Device_Name),
                string.Format("{0} : ",GlobalStrings.OTDR_Device_ID),
                string.Format("{0} : ",GlobalStrings.OTDR_Optical_Module_Name),
                string.Format("{0} : ",GlobalStrings.OTDR_Optical_Module_ID),
                string.Format("{0} (ns) :",GlobalStrings.OTDR_Pulse),
                string.Format("{0} : ",GlobalStrings.OTDR_Average),
                string.Format("{0} (km) :",GlobalStrings.OTDR_Range));
            // Shifts the next column right by one margin, leaving a gap after the labels.
            tempConfigRect.X = tempConfigRect.X + StringSpaceMargin;

            // Only this first label column grows the box, so the box height follows these seven
            // label rows.
            temp_rect = getIncrementRectBoxSize(tempConfigRect, temp_rect, RectRegion.BottomLeft);

            // Values appear in the same order as the labels beside them and use the overload
            // taking UnsymFont and StringHeight. Only the first entry of pulse_widths_used is
            // shown. The range is scaled by 0.001 to match the km label and rounded away from zero
            // to three places, e.g. 12345.6785 gives 12.346.
            tempConfigRect = writeMultiRowsString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempConfigRect, RectRegion.TopRight, UnsymFont, StringHeight,
                string.Format("{0}", OTDRTestResult.sup_params_block.OTDR_mainframe_id),
                string.Format("{0}", OTDRTestResult.sup_params_block.OTDR_mainframe_sn),
                string.Format("{0}", OTDRTestResult.sup_params_block.optical_module_id),
                string.Format("{0}", OTDRTestResult.sup_params_block.optical_module_sn),
                string.Format("{0}", OTDRTestResult.fxd_params_block.pulse_widths_used[0]),
                string.Format("{0}", OTDRTestResult.fxd_params_block.no_of_avg),
                string.Format("{0}", Math.Round(
                                        OTDRPostProcessing.getDistFromTime(
                                                            OTDRTestResult.fxd_params_block.acquisition_range, 
                                                            OTDRTestResult.fxd_params_block.group_index
                                                           )
                                        * 0.001, 3, MidpointRounding.AwayFromZero))
                );
            tempConfigRect.X = tempConfigRect.X + StringSpaceMargin;

            tempConfigRect = writeMultiRowsString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                 tempConfigRect, RectRegion.TopRight,
                string.Format("{0}: ",GlobalStrings.Context_Operator_Name),
                string.Format("{0} :",GlobalStrings.TestResult_Fiber_Name),
                string.Format("{0} (nm):", GlobalStrings.TestResult_Wavelength),
                string.Format("{0} :",GlobalStrings.TestResult_Origin),
                string.Format("{0} :",GlobalStrings.TestResult_End));
            tempConfigRect.X = tempConfigRect.X + StringSpaceMargin;

            tempConfigRect = writeMultiRowsString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                 tempConfigRect, RectRegion.TopRight, UnsymFont, StringHeight,
                 string.Format("{0}", OTDRTestResult.gen_params_block.operator_name),
                 string.Format("{0}", OTDRTestResult.gen_params_block.fiber_id),
                 string.Format("{0}", string.Format("{0}", OTDRTestResult.gen_params_block.nominal_wavelength)),
                 string.Format("{0}", OTDRTestResult.gen_params_block.originating_location),
                 string.Format("{0}", OTDRTestResult.gen_params_block.terminating_location));

            // The outline is drawn after all columns so it encloses them.
            drawRectangleBox(RegularBlackPen, devicegraph, temp_rect, RectRegion.BottomLeft);

            // Only the size changes; the location stays at the original corner that
            // getRectRegionPoint measures from.
            origin_rect.Size = temp_rect.Size;

            devicegraph.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }

        /// <summary>
        /// Builds a distance/level curve from scale 0 of the data points and plots it in a graph
        /// pane under a bold title, stopping the curve a little past the last key event.
        /// </summary>
        public XRect createOTDRTraceGraph(PdfSharp.Pdf.PdfPage pdf_page,
            XRect origin_rect, 
            RectRegion rect_region)
        {
            XGraphics devicegraph = XGraphics.FromPdfPage(pdf_page);

            XRect temp_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y),new XSize(origin_rect.Width, StringSpaceMargin * 2));
            XRect tempGraphRect = new XRect(new XPoint(
                (temp_rect.X + StringSpaceMargin), (temp_rect.Y + StringSpaceMargin)),
                new XSize());

            List<XPoint> trace;
            XPoint max;
            XPoint min;
            trace = new List<XPoint>();
            double event_length_point = 0;
            int scale_index = 0;

            tempGraphRect = writeString(string.Format("{0}:", GlobalStrings.TestResult_OTDR_Traces),
                devicegraph, RegularBoldFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.BottomLeft);
            temp_rect = getIncrementRectBoxSize(tempGraphRect, temp_rect, RectRegion.BottomLeft);

            // Each iteration overwrites the value, so after the loop it holds the distance of the
            // last event in the list, or stays 0 when there are no events.
            foreach (eXport.Structure.OTDRStructure.Event eventLevel in OTDRTestResult.key_events_block.data_per_event)
            {
                event_length_point = 
                    OTDRPostProcessing.getDistFromTime(eventLevel.event_propagation_time, 
                    OTDRTestResult.fxd_params_block.group_index);
            }

            // Only scale_index 0 is plotted. X is the point's distance times 0.001, and Y reduces
            // to data_points[pos] / scale_factor, e.g. 20000 / 1000 = 20.
            for (int pos = 0; pos < OTDRTestResult.data_pts_block.data_per_scale[scale_index].total_data_points;pos++)
            {
                trace.Add(new XPoint(
                    OTDRPostProcessing.getDistFromPoint(pos, 
                        OTDRTestResult.fxd_params_block.data_spacing[scale_index],
                        OTDRTestResult.fxd_params_block.group_index) * 0.001, 
                        OTDRTestResult.data_pts_block.data_per_scale[scale_index].data_points[pos] * 0.001 / (OTDRTestResult.data_pts_block.data_per_scale[scale_index].scale_factor * 0.001)));
                // The check runs after the point is added, so the curve ends with the first point
                // more than 10 distance units past the last event. The comparison uses
                // getDistFromPoint's unscaled value, not the 0.001-scaled X, and with no events
                // the cutoff is 10.
                if (event_length_point + 10 < OTDRPostProcessing.getDistFromPoint(pos,
                    OTDRTestResult.fxd_params_block.data_spacing[scale_index],
                    OTDRTestResult.fxd_params_block.group_index))
                    break;
            }

            // The curve's extremes are passed to the graph pane as its axis bounds.
            getXYMaxMinFromCurves(out max,
                out min, trace.ToArray());

            // The pane fills the width minus both margins, and its height is a quarter of
            // origin_rect's width, e.g. a width of 500 gives 125.
            tempGraphRect = drawCurvesWithGraphPane(string.Empty, 
                OTDRTestResult.fxd_params_block.distance_unit, "dB", devicegraph,
                new XRect(tempGraphRect.Location, 
                    new XSize(origin_rect.Width - (StringSpaceMargin * 2),
                    origin_rect.Width / 4)),
                RectRegion.BottomLeft, max, min, 
                true, null, trace.ToArray());

            // Grows the box to enclose the title and the graph.
            temp_rect =
                getIncrementRectBoxSize(tempGraphRect, temp_rect,
                    RectRegion.BottomLeft);

            drawRectangleBox(RegularBlackPen, devicegraph, temp_rect, RectRegion.BottomLeft);

            origin_rect.Size = temp_rect.Size;

            devicegraph.Dispose();

            return getRectRegionPoint(origin_rect,rect_region);
        }

        /// <summary>
        /// Builds a table with one column per quantity, each list holding a header cell followed by
        /// one row per key event. The lists are written side by side.
        /// </summary>
        public XRect createOTDREvents(PdfSharp.Pdf.PdfPage pdf_page, 
            XRect origin_rect, 
            RectRegion rect_region)
        {
            XGraphics devicegraph = XGraphics.FromPdfPage(pdf_page);

            XRect temp_rect = new XRect(new XPoint(origin_rect.X, origin_rect.Y), 
                new XSize(origin_rect.Width, StringSpaceMargin * 2));

            XRect tempGraphRect = new XRect(
                new XPoint((temp_rect.X + StringSpaceMargin), (temp_rect.Y + StringSpaceMargin)), 
                new XSize());

            // EventLoss holds each event's section length, stack_loss the running sum of rounded
            // losses, and section_length the previous event's distance in km, starting at 0.
            double EventLoss = 0;
            double stack_loss = 0;
            double section_length = 0;

            List<string> labelList = new List<string>();
            List<string> distanceList = new List<string>();
            List<string> lossList = new List<string>();
            List<string> stackList = new List<string>();
            List<string> reflectList = new List<string>();
            List<string> slopeList = new List<string>();
            List<string> sectionList = new List<string>();

            tempGraphRect = writeString(
                string.Format("{0}:", GlobalStrings.TestResult_Events),
                devicegraph,
                RegularBoldFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.BottomLeft);

            temp_rect = getIncrementRectBoxSize(tempGraphRect, temp_rect,
                    RectRegion.BottomLeft);

            // Header cells go first so row 0 of every column is its title and the event rows line
            // up across columns.
            labelList.Add(string.Format(" {0}: ", GlobalStrings.TestResult_Events)); 
            distanceList.Add(string.Format(" {0} (km): ", GlobalStrings.TestResult_Distance));
            lossList.Add(string.Format(" {0} (dB): ", GlobalStrings.TestResult_Loss));
            stackList.Add(string.Format(" {0} (dB): ", GlobalStrings.TestResult_Cumulative_Loss)); 
            reflectList.Add(string.Format(" {0} (dB): ", GlobalStrings.TestResult_Reflectance)); 
            slopeList.Add(string.Format(" {0} (dB/km): ", GlobalStrings.TestResult_Slope));
            sectionList.Add(string.Format(" {0} (km): ", GlobalStrings.TestResult_Section_Length));

            foreach (eXport.Structure.OTDRStructure.Event eventLevel in OTDRTestResult.key_events_block.data_per_event)
            {
                // Each loss is rounded before it is summed, so the column adds up the values
                // displayed, e.g. 150 and 250 give 0.150 then 0.400.
                stack_loss += Math.Round(eventLevel.event_loss * 0.001, 3, MidpointRounding.ToEven);
                labelList.Add(eventLevel.event_no.ToString());
                
                distanceList.Add(string.Format(" {0:0.000}", Math.Round(OTDRPostProcessing.getDistFromTime(eventLevel.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.ToEven)));

                lossList.Add(string.Format(" {0:0.000}", Math.Round(eventLevel.event_loss * 0.001, 3)));
                stackList.Add(string.Format(" {0:0.000}", stack_loss));

                reflectList.Add(string.Format(" {0:0.000}", Math.Round(eventLevel.event_reflectance * 0.001, 3)));

                // An attenuation coefficient of exactly zero is printed as a dash instead of
                // 0.000.
                if (eventLevel.attn_coefficient_fiber == 0)
                    slopeList.Add(string.Format(" -"));
                else
                    slopeList.Add(string.Format(" {0:0.000}", Math.Round(eventLevel.attn_coefficient_fiber * 0.001, 3, MidpointRounding.ToEven)));

                // The section is this event's distance minus the previous one, with the first
                // measured from 0, e.g. events at 1.200 and 3.450 km give 1.200 and 2.250.
                // section_length is updated only after the difference is taken.
                EventLoss = Math.Round(OTDRPostProcessing.getDistFromTime(eventLevel.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.ToEven) - section_length;
                section_length = Math.Round(OTDRPostProcessing.getDistFromTime(eventLevel.event_propagation_time, otdr_test_result.fxd_params_block.group_index) * 0.001, 3, MidpointRounding.ToEven);
                sectionList.Add(string.Format(" {0:0.000}", EventLoss));

            }

            // Each call starts where the previous column ended, placing the seven columns left to
            // right in the order of the lists.
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, labelList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, distanceList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, lossList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, stackList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, reflectList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, slopeList.ToArray());
            tempGraphRect = writeMultiRowsBoxString(devicegraph, RegularFont, BlackBrush, LeftJustified,
                tempGraphRect, RectRegion.TopRight, sectionList.ToArray());

            // The box is grown from the rect returned for the last column.
            temp_rect =
                getIncrementRectBoxSize(tempGraphRect, temp_rect,
                    RectRegion.BottomLeft);

            // The outline is drawn once all columns are in place, so it encloses the whole table.
            drawRectangleBox(RegularBlackPen, devicegraph, temp_rect, RectRegion.BottomLeft);

            origin_rect.Size = temp_rect.Size;

            devicegraph.Dispose();

            return getRectRegionPoint(origin_rect, rect_region);
        }
        #endregion
    }
}
