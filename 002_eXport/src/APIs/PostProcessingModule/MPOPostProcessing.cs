/*
 * Turns per-channel test results for a twelve-position multi-fiber link into pass/fail decisions,
 * summary text and a diagram bitmap. The numeric helpers take a loss or margin array, a selection
 * mask (bit i set means channel i+1 is under test) and, for some, a connection map that gives each
 * local position's remote position. Each helper walks the mask itself by shifting a one-bit value
 * left once per index. The three bitmap builders draw the same 700×1000 layout and then draw one
 * colored line per connected fiber. Every method is static and independent, so none needs to be
 * called before another.
 */
using System;
using System.Text;

using eXport.Localization;



using System.Drawing;

using PdfSharp.Drawing;

namespace eXport.APIs.PostProcessingModule
{
    /// <summary>
    /// Holds only static helpers and keeps no fields, so calls share no state and can run in any
    /// order.
    /// </summary>
    class MPOPostProcessing
    {
        /// <summary>
        /// Builds a new array the same length as loss, with each entry equal to limit minus that
        /// loss. Example: limit 300 and loss {120, 350} give {180, -50}, so a negative entry marks
        /// a channel above the limit. An empty loss gives an empty array, and a null loss throws
        /// NullReferenceException.
        /// </summary>
        public static short[] getMPOMargin(short[] loss, short limit)
        {
            // A fresh array is returned and loss is left unchanged.
            short[] loss_margin = new short[loss.Length];

            for (int i = 0; i < loss.Length; i++)
            {
                // The subtraction runs in int and the cast keeps only the low 16 bits. A result
                // outside the short range therefore wraps: limit 32767 with loss -10 gives 32777,
                // which is stored as -32759.
                loss_margin[i] = (short)(limit - loss[i]);
            }
            return loss_margin;
        }

        /// <summary>
        /// Turns the low twelve bits of the mask into a list of one-based channel numbers, lowest
        /// first. Example: mask 0x0805 has bits 0, 2 and 11 set, so the result is "1,3,12". A mask
        /// of 0 gives an empty string, and bits above bit 11 are ignored.
        /// </summary>
        public static string getSelectedChannelString(short selected_ch)
        {
            // Single-bit probe that starts at bit 0 and moves up one bit per pass.
            short and = 1;
            short bitsel;
            char sepchr = ',';

            StringBuilder build = new StringBuilder();

            // The loop runs a fixed twelve times, so the probe peaks at 2048 before the last
            // shift. That shift makes it 4096, which still fits in a short.
            for (int i = 0; i < 12; i++)
            {
                bitsel = Convert.ToInt16(selected_ch & and);
                // Positions 1 to 11 are written with a comma after them, and position 12 without
                // one because it is the last that can appear.
                if (bitsel > 0 && i < 11)
                    build.Append(string.Format("{0}{1}", i + 1, sepchr));
                else if (bitsel > 0 && i == 11)
                    build.Append(string.Format("{0}", i + 1));
                // The shift produces an int, and Convert.ToInt16 narrows it back. That conversion
                // is checked, so it only stays valid while the probe stays at or below bit 14.
                and = Convert.ToInt16(and << 1);
            }
            return build.ToString();
        }
        /// <summary>
        /// Returns the index of the largest value among positions that are both selected in the
        /// mask and not marked 15 in connection_map. Example: loss {50, 80, 80}, mask 0b111 and map
        /// {0, 1, 2} give 1, because the strict comparison keeps the first of equal values. If no
        /// position qualifies, 0 is returned. connection_map must be at least as long as loss.
        /// </summary>
        public static int getWorstLossIndex(short[] loss, short selected_ch, short[] connection_map)
        {
            // MPLOSS
            short tmp = short.MinValue;
            // The probe is shifted on every pass, so it stays aligned with index i even for
            // skipped positions. With more than 15 entries, the shift on the 15th pass yields
            // 32768, and Convert.ToInt16 throws OverflowException.
            short and = 1;
            short bitsel;
            int i, tmp_index = 0;

            // Both the mask and connection_map are read at the same index i, so the mask's bit
            // order matches the array order.
            for (i = 0; i < loss.Length; i++)
            {
                bitsel = Convert.ToInt16(selected_ch & and);
                and = Convert.ToInt16(and << 1);
                // A map entry of 15 excludes the position even when its mask bit is set.
                if (connection_map[i] != 15 && bitsel > 0)
                {
                    // short.MinValue serves as the "nothing found yet" marker, so the first
                    // qualifying entry seeds the running maximum regardless of its value.
                    if (tmp == short.MinValue)
                    {
                        tmp = loss[i];
                        tmp_index = i;
                    }

                    // The strict greater-than means later ties never replace an earlier index.
                    if (loss[i] > tmp)
                    {
                        tmp = loss[i];
                        tmp_index = i;
                    }
                }
            }

            // The result is an index into loss, not a channel number. Add 1 to match the numbering
            // used by getSelectedChannelString.
            return tmp_index;
        }
        /// <summary>
        /// Mirrors getWorstLossIndex but keeps the smallest value among selected, connected
        /// positions. Example: values {180, -50, 20}, mask 0b111 and map {0, 1, 2} give index 1. It
        /// scans whatever array is passed as loss, so passing the output of getMPOMargin finds the
        /// tightest margin. If nothing qualifies, it returns 0.
        /// </summary>
        public static int getWorstMarginIndex(short[] loss, short selected_ch, short[] connection_map)
        {
            // MPMARG
            short tmp = short.MinValue;
            // Same per-index probe as getWorstLossIndex, with the same 15-entry ceiling before
            // Convert.ToInt16 overflows.
            short and = 1;
            short bitsel;
            int i, tmp_index = 0;

            for (i = 0; i < loss.Length; i++)
            {
                bitsel = Convert.ToInt16(selected_ch & and);
                and = Convert.ToInt16(and << 1);
                // Positions whose map entry is 15 or whose mask bit is clear never take part in
                // the minimum.
                if (connection_map[i] != 15 && bitsel > 0)
                {
                    // The first qualifying value seeds tmp, so the minimum search does not start
                    // from short.MinValue, which would beat every real value.
                    if (tmp == short.MinValue)
                    {
                        tmp = loss[i];
                        tmp_index = i;
                    }

                    // The strict less-than keeps the earliest index among equal minimums.
                    if (loss[i] < tmp)
                    {
                        tmp = loss[i];
                        tmp_index = i;
                    }
                }
            }

            return tmp_index;
        }
        /// <summary>
        /// Reports failure as soon as any selected position has a loss above limit, and stops at
        /// that position. Example: limit 300 and loss {120, 350} give false with mask 0b01 and true
        /// with mask 0b11. Unlike the index finders, it does not consult a connection map, so a
        /// selected but unconnected position still counts. An empty array gives false.
        /// </summary>
        public static bool isMPOFailbyMargin(short[] loss, short limit, short selected_ch)
        {
            short and = 1;
            short bitsel;

            for (int i = 0; i < loss.Length; i++)
            {
                bitsel = Convert.ToInt16(selected_ch & and);
                and = Convert.ToInt16(and << 1);

                // limit - loss[i] is computed in int, so this comparison cannot wrap. A loss
                // exactly equal to limit passes.
                if (bitsel > 0 && limit - loss[i] < 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when any selected position's connection map entry differs from the
        /// reference map at the same index. reference_map must be at least as long as
        /// connection_map. Entries marked 15 are compared like any other value here. An empty map
        /// or a mask of 0 gives false.
        /// </summary>
        public static bool isMPOFailbyPolarity(short[] connection_map, short[] reference_map, short selected_ch)
        {
            short and = 1, bitsel;
            for (int i = 0; i < connection_map.Length; i++)
            {
                bitsel = Convert.ToInt16(selected_ch & and);
                and = Convert.ToInt16(and << 1);
                // The probe was already shifted above, so bitsel still refers to bit i and not bit
                // i+1.
                if (bitsel > 0 && connection_map[i] != reference_map[i])
                    return true;
            }

            return false;
        }

        #region Polarity Graph

        /// <summary>
        ///  Build a bitmap with fiber mapping to be used on pdf generation.
        /// </summary>
        /// <param name="mpolp_test_result"> Struct containing all data from test. </param>
        
        public static Bitmap getmpolpFiberPolarityBmp(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {
            // Draws the connector diagram into a new 700×1000 bitmap. The order is: outer frame,
            // three header labels, twelve numbered ellipses per side, the outline of each
            // connector body, then one line per connected fiber. The caller receives the bitmap
            // and is responsible for disposing it.
            short and = 1;
            string FontName = "Arial";
            int FontSize = 35;

            // using a temp bmp to initalize graph area
            Bitmap bmp = new Bitmap(1, 1);
            // This Graphics belongs to the 1×1 placeholder and is replaced once the full-size
            // bitmap exists.
            Graphics g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Font
            Font _Font = new Font(FontName, FontSize, FontStyle.Regular);
            Font _small_font = new Font(FontName, 35, FontStyle.Regular);

            // Image
            bmp = new Bitmap(bmp, 700, 1000);
            // Drawing must target the 700×1000 bitmap. The replacement bitmap is a scaled copy of
            // the placeholder, so it starts from that single pixel's content.
            g = Graphics.FromImage(bmp);

            // definition of boundaries
            XRect _boundary = new XRect(5.0, 5.0, 700, 1000);

            // Header text sits at fixed offsets from the boundary origin (5,5). The channel title
            // is at x=265, y=15, and the two side labels are at x=65 and x=485, y=45.
            SolidBrush tintAir = new SolidBrush(Color.Black);
            g.DrawString(GlobalStrings.TestResult_Channel, _Font, tintAir, Convert.ToSingle(_boundary.X + 260), Convert.ToSingle(_boundary.Y + 10));
            g.DrawString(GlobalStrings.TestResult_Local, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 60), Convert.ToSingle(_boundary.Y + 40));
            g.DrawString(GlobalStrings.TestResult_Remote, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 480), Convert.ToSingle(_boundary.Y + 40));

            // This value only feeds _ypositionMarg, which the loop increments but no drawing call
            // reads.
            XRect _markerTabular = new XRect(5.0, 100, 500, 0);
            XRect _marginTabular = new XRect(_markerTabular.X + 70, 100, 500, 0);
            float _ypositionMarg = Convert.ToSingle(_markerTabular.X) - 5;

            // These arrays record, for each of the twelve rows, where a fiber line attaches.
            // Entries are filled in row order by the ellipse loop and read by the fiber loop, so
            // the ellipse loop must run first.
            int[] _circle_pos_xL = new int[12];
            int[] _circle_pos_yL = new int[12];
            int[] _circle_pos_xR = new int[12];
            int[] _circle_pos_yR = new int[12];

            // circle position
            XRect _circle_cont_pos_L = new XRect(_boundary.X + 70, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);
            // The left body starts at (75,70) and the right at (505,70). Only X and Y are used for
            // positioning; the width and height are never read.
            XRect _circle_cont_pos_R = new XRect(_boundary.X + 500, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);

            XColor lineColor;
            lineColor = XColor.FromArgb(0, 0, 0);
            // Black outlines the frame and bodies. For fibers, green marks a selected position
            // that matches the reference, red marks a selected mismatch, and orange marks a
            // position outside the mask.
            Pen pen = new Pen(System.Drawing.Color.Black);
            Pen penOK = new Pen(System.Drawing.Color.Green, 3);
            Pen penFail = new Pen(System.Drawing.Color.Red, 3);
            Pen penFree = new Pen(System.Drawing.Color.Orange, 3);

            // The four frame lines run from (5,5) to (690,990), using width minus 10 and height
            // minus 10 as the far corner.
            Point point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            Point point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);


            // Top edge of each body at y=100, spanning 120 pixels: x 75 to 195 on the left and x
            // 505 to 625 on the right.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y + 30));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            g.DrawLine(pen, point1, point2);

            // The first row starts at y=105, 5 pixels below the top edge, and each later row is 75
            // pixels lower.
            float ver_pos_L = Convert.ToSingle(_circle_cont_pos_L.Y + 35);
            float ver_pos_R = Convert.ToSingle(_circle_cont_pos_R.Y + 35);

            // These record the row tops of the sixth and seventh positions. The body outline uses
            // them to draw a notch beside those rows. They stay 0 if the loop does not reach those
            // rows.
            float _5x, _5y, _6x, _6y;
            _5x = _5y = _6x = _6y = 0; 

            // 1st LANE50 60X60 big circles 
            Rectangle circle_L = new Rectangle();
            Rectangle circle_R = new Rectangle();
            // The loop runs exactly twelve times, driven by the array length rather than by the
            // test data.
            for (int i = 0; i < _circle_pos_xL.Length; i++)
            {
                // Single-digit labels start at x+40 (115 on the left). Two-digit labels 10 to 12
                // start 20 pixels further left so the wider text stays inside the ellipse.
                if (i < 9)
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 40), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 40), ver_pos_R);
                  
                    // Index 5 gives y=105+5×75=480, and index 6 gives 555.
                    if (i == 5)
                    {
                        _5x = ver_pos_L;
                        _5y = ver_pos_R;
                    }
                    if (i == 6)
                    {
                        _6x = ver_pos_L;
                        _6y = ver_pos_R;
                    }
                }
                else
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 20), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 20), ver_pos_R);
                }

                // Each ellipse is 100×50 and starts 10 pixels inside the body. For the left side
                // at row 0 that is (85,103). The ellipse spans x 85 to 185.
                circle_L = new Rectangle(Convert.ToInt32(_circle_cont_pos_L.X) + 10, Convert.ToInt32(ver_pos_L) - 2, 100, 50);
                circle_R = new Rectangle(Convert.ToInt32(_circle_cont_pos_R.X) + 10, Convert.ToInt32(ver_pos_R) - 2, 100, 50);

                // defining the position x & y of the circles center
                _circle_pos_xL[i] = Convert.ToInt32(_circle_cont_pos_L.X) + 110;
                // Left fibers attach at x=185, the right edge of the left ellipse. Right fibers
                // attach at x=515, the left edge of the right ellipse. Both attach 20 pixels below
                // the row top, near the ellipse's middle.
                _circle_pos_yL[i] = Convert.ToInt32(ver_pos_L) + 20;
                _circle_pos_xR[i] = Convert.ToInt32(_circle_cont_pos_R.X) + 10;
                _circle_pos_yR[i] = Convert.ToInt32(ver_pos_R) + 20;

                g.DrawEllipse(pen, circle_L);
                g.DrawEllipse(pen, circle_R);

                // After twelve passes ver_pos_L is 105+12×75=1005. The bottom edges below use
                // ver_pos minus 22, which is y=983.
                ver_pos_L += 75;
                ver_pos_R += 75;
                _ypositionMarg += 75;
            } // big circles finished
            
            // line between caps 1 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            // Left edge of the left body, from its top (y=100) down to its bottom (y=983).
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            // The right edge of the left body runs down only to the sixth row (y=480). It resumes
            // at the seventh row plus 10 (y=565), leaving room for the notch.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps6 2  min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            // Continues the right edge from y=565 to the bottom at y=983.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps 6 
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);

            // Together with the two horizontals above, this closes a 30-pixel-wide notch from
            // x=195 to 225 between y=480 and 565.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);

            // The right body repeats the same geometry at x=505: a full left edge, plus a right
            // edge at 625 broken by a notch that reaches out to 655.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);

            // line between caps 6
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);

            // LEFT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            // Bottom edge of each body at y=983. It closes the outline that starts at the top edge
            // drawn at y=100.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);


            // RIGHT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);


            g.DrawLine(pen, point1, point2);

            // 
            // DRAW ALL FIBERS
            //

            // LANE 50 
            for (int i = 0; i < mpolp_test_result.ConnectionMap.Length; i++)
            {
                // The selection mask comes from the test info, and its bit i is tested for map
                // position i.
                short bitsel = Convert.ToInt16(mpolp_test_result.MpoTestInfo.ChannelsUnderTest & and);
                and = Convert.ToInt16(and << 1);

                // Map entries of 15 get no line. Every other entry is used directly as a row index
                // on the right side, so it must be 0 to 11, or the array access throws
                // IndexOutOfRangeException.
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    Point p1 = new Point(_circle_pos_xL[i], _circle_pos_yL[i]);
                    // The line runs from left row i to the right row named by the map. Example: a
                    // map of {11, 10, …} draws row 1 to row 12 and row 2 to row 11.
                    Point p2 = new Point(_circle_pos_xR[mpolp_test_result.ConnectionMap[i]], _circle_pos_yR[mpolp_test_result.ConnectionMap[i]]);
                    // The green/red choice uses the same per-position comparison that
                    // isMPOFailbyPolarity uses for its result.
                    if (bitsel > 0)
                    {
                        if (mpolp_test_result.ConnectionMap[i] == mpolp_test_result.ReferenceMap[i])
                            g.DrawLine(penOK, p1, p2);  // no problem
                        else
                            g.DrawLine(penFail, p1, p2); // error fiber connection
                    }
                    else
                        g.DrawLine(penFree, p1, p2);    // loopback fiber
                }
            }
            
            // Only the large font is released here. The bitmap itself stays alive and is returned.
            _Font.Dispose();

            g.Flush();  // <- flush and dispose = free mem from resources
            g.Dispose();

            // The Graphics has been disposed, but the bitmap it drew on remains valid for the
            // caller.
            return bmp;
        }

        /// <summary>
        ///  Build a bitmap with fiber mapping to be used on pdf generation.
        /// </summary>
        public static Bitmap getFiberPolarityBmp(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {
            // Draws exactly the same layout and coloring as getmpolpFiberPolarityBmp from the same
            // result type. The steps are: placeholder bitmap, 700×1000 canvas, frame, headers,
            // twelve rows of ellipses, body outlines with a notch beside rows 6 and 7, then fiber
            // lines colored from the mask and the reference map.
            short and = 1;
            string FontName = "Arial";
            int FontSize = 35;

            // using a temp bmp to initalize graph area
            Bitmap bmp = new Bitmap(1, 1);
            // Temporary Graphics for the 1×1 placeholder; the next one, created after the resize,
            // is the one that draws.
            Graphics g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Font
            Font _Font = new Font(FontName, FontSize, FontStyle.Regular);
            Font _small_font = new Font(FontName, 35, FontStyle.Regular);

            bmp = new Bitmap(bmp, 700, 1000);
            // All following drawing calls go to the 700×1000 bitmap through this second Graphics.
            g = Graphics.FromImage(bmp);

            // definition of boundaries
            XRect _boundary = new XRect(5.0, 5.0, 700, 1000);

            // The headers are placed as in the sibling method: the title at (265,15) and the side
            // labels at (65,45) and (485,45).
            SolidBrush tintAir = new SolidBrush(Color.Black);
            g.DrawString(GlobalStrings.TestResult_Channel, _Font, tintAir, Convert.ToSingle(_boundary.X + 260), Convert.ToSingle(_boundary.Y + 10));
            g.DrawString(GlobalStrings.TestResult_Local, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 60), Convert.ToSingle(_boundary.Y + 40));
            g.DrawString(GlobalStrings.TestResult_Remote, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 480), Convert.ToSingle(_boundary.Y + 40));

            XRect _markerTabular = new XRect(5.0, 100, 500, 0);
            XRect _marginTabular = new XRect(_markerTabular.X + 70, 100, 500, 0);
            float _ypositionMarg = Convert.ToSingle(_markerTabular.X) - 5;

            // Per-row attachment points for fiber lines. They are written by the ellipse loop and
            // read by the fiber loop afterwards.
            int[] _circle_pos_xL = new int[12];
            int[] _circle_pos_yL = new int[12];
            int[] _circle_pos_xR = new int[12];
            int[] _circle_pos_yR = new int[12];

            // circle position
            XRect _circle_cont_pos_L = new XRect(_boundary.X + 70, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);
            // Body origins are (75,70) on the left and (505,70) on the right, so the right body
            // sits 430 pixels further across.
            XRect _circle_cont_pos_R = new XRect(_boundary.X + 500, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);

            XColor lineColor;
            lineColor = XColor.FromArgb(0, 0, 0);
            Pen pen = new Pen(System.Drawing.Color.Black);
            Pen penOK = new Pen(System.Drawing.Color.Green, 3);
            Pen penFail = new Pen(System.Drawing.Color.Red, 3);
            Pen penFree = new Pen(System.Drawing.Color.Orange, 3);

            // Outer frame from (5,5) to (690,990).
            Point point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            Point point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);


            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y + 30));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            g.DrawLine(pen, point1, point2);

            // Rows start at y=105 and are spaced 75 pixels apart, so row k starts at 105+75k.
            float ver_pos_L = Convert.ToSingle(_circle_cont_pos_L.Y + 35);
            float ver_pos_R = Convert.ToSingle(_circle_cont_pos_R.Y + 35);

            float _5x, _5y, _6x, _6y;
            _5x = _5y = _6x = _6y = 0; 

            // 1st SORMA 80X20 big circles 
            Rectangle circle_L = new Rectangle();
            Rectangle circle_R = new Rectangle();
            // Twelve fixed rows regardless of the result data. A connection map longer than twelve
            // would index past these arrays in the fiber loop.
            for (int i = 0; i < _circle_pos_xL.Length; i++)
            {
                // Labels 1 to 9 are drawn 20 pixels further right than 10 to 12, so their text is
                // centered in the ellipse.
                if (i < 9)
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 40), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 40), ver_pos_R);
                  
                    // Rows 6 and 7 (indices 5 and 6) set the notch bounds at y=480 and y=555.
                    if (i == 5)
                    {
                        _5x = ver_pos_L;
                        _5y = ver_pos_R;
                    }
                    if (i == 6)
                    {
                        _6x = ver_pos_L;
                        _6y = ver_pos_R;
                    }
                }
                else
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 20), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 20), ver_pos_R);
                }

                // Each 100×50 ellipse starts 10 pixels right of the body edge and 2 pixels above
                // the row top.
                circle_L = new Rectangle(Convert.ToInt32(_circle_cont_pos_L.X) + 10, Convert.ToInt32(ver_pos_L) - 2, 100, 50);
                circle_R = new Rectangle(Convert.ToInt32(_circle_cont_pos_R.X) + 10, Convert.ToInt32(ver_pos_R) - 2, 100, 50);

                // defining the position x & y of the circles center
                _circle_pos_xL[i] = Convert.ToInt32(_circle_cont_pos_L.X) + 110;
                _circle_pos_yL[i] = Convert.ToInt32(ver_pos_L) + 20;
                _circle_pos_xR[i] = Convert.ToInt32(_circle_cont_pos_R.X) + 10;
                _circle_pos_yR[i] = Convert.ToInt32(ver_pos_R) + 20;

                g.DrawEllipse(pen, circle_L);
                g.DrawEllipse(pen, circle_R);

                // After the loop, the row cursor is at 1005, and the bottom edge is drawn 22
                // pixels above it at 983.
                ver_pos_L += 75;
                ver_pos_R += 75;
                _ypositionMarg += 75;
            } // big circles finished
            // line between caps 1 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            // The right edge of the left body stops at the sixth row's top (480) so that the notch
            // can start there.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps6 2  min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            // The right edge resumes 10 pixels below the seventh row's top (565) and runs to the
            // bottom edge at 983.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps 6 
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);

            // Closes the notch with a vertical at x=225 between y=480 and y=565.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            // The right body uses the same notch bounds taken from the right-hand row cursor,
            // which runs in step with the left one.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);

            // line between caps 6
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);

            // LEFT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            // Bottom edges at y=983 close both outlines.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);


            // RIGHT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);


            g.DrawLine(pen, point1, point2);

            // 
            // DRAW ALL FIBERS
            //

            // LANE 50 
            for (int i = 0; i < mpolp_test_result.ConnectionMap.Length; i++)
            {
                // Bit i of ChannelsUnderTest decides whether position i is judged against the
                // reference or drawn as unselected.
                short bitsel = Convert.ToInt16(mpolp_test_result.MpoTestInfo.ChannelsUnderTest & and);
                and = Convert.ToInt16(and << 1);

                // A map entry of 15 skips the position entirely. Any other value must be a valid
                // row index from 0 to 11.
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    Point p1 = new Point(_circle_pos_xL[i], _circle_pos_yL[i]);
                    Point p2 = new Point(_circle_pos_xR[mpolp_test_result.ConnectionMap[i]], _circle_pos_yR[mpolp_test_result.ConnectionMap[i]]);
                    // Selected positions are green when ConnectionMap[i] equals ReferenceMap[i]
                    // and red otherwise. Unselected positions are drawn orange whatever their
                    // mapping.
                    if (bitsel > 0)
                    {
                        if (mpolp_test_result.ConnectionMap[i] == mpolp_test_result.ReferenceMap[i])
                            g.DrawLine(penOK, p1, p2);  // no problem
                        else
                            g.DrawLine(penFail, p1, p2); // error fiber connection
                    }
                    else
                        g.DrawLine(penFree, p1, p2);    // loopback fiber        
                }
            }

            // The large font is released before the Graphics is flushed and disposed.
            _Font.Dispose();

            g.Flush();  // <- flush and dispose = free mem from resources
            g.Dispose();

            // The caller owns and must dispose the returned bitmap.
            return bmp;
        }


        /// <summary>
        /// Same diagram as the two builders above, drawn from the other result type. It relies on
        /// that type having ConnectionMap, ReferenceMap and MpoTestInfo.ChannelsUnderTest with the
        /// same meaning. The steps are the same: placeholder, 700×1000 canvas, frame, headers,
        /// twelve rows per side, notched body outlines, then colored fiber lines.
        /// </summary>
        public static Bitmap getFiberPolarityBmp(eXport.Structure.MPOStructure.MpoTestResult mpo_test_result)
        {
            short and = 1;
            string FontName = "Arial";
            int FontSize = 35;

            // using a temp bmp to initalize graph area
            Bitmap bmp = new Bitmap(1, 1);
            // Graphics for the 1×1 placeholder, superseded after the resize below.
            Graphics g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Font
            Font _Font = new Font(FontName, FontSize, FontStyle.Regular);
            Font _small_font = new Font(FontName, 35, FontStyle.Regular);

            // Image
            bmp = new Bitmap(bmp, 700, 1000);
            // Drawing targets the 700×1000 bitmap from here on.
            g = Graphics.FromImage(bmp);

            // definition of boundaries
            XRect _boundary = new XRect(5.0, 5.0, 700, 1000);

            // Headers at fixed offsets from the (5,5) origin: the title at x=265 and the side
            // labels at x=65 and x=485.
            SolidBrush tintAir = new SolidBrush(Color.Black);
            g.DrawString(GlobalStrings.TestResult_Channel, _Font, tintAir, Convert.ToSingle(_boundary.X + 260), Convert.ToSingle(_boundary.Y + 10));
            g.DrawString(GlobalStrings.TestResult_Local, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 60), Convert.ToSingle(_boundary.Y + 40));
            g.DrawString(GlobalStrings.TestResult_Remote, _Font, Brushes.Black, Convert.ToSingle(_boundary.X + 480), Convert.ToSingle(_boundary.Y + 40));

            XRect _markerTabular = new XRect(5.0, 100, 500, 0);
            XRect _marginTabular = new XRect(_markerTabular.X + 70, 100, 500, 0);
            float _ypositionMarg = Convert.ToSingle(_markerTabular.X) - 5;

            // Attachment points for the twelve rows on each side, filled in the ellipse loop
            // before the fiber loop reads them.
            int[] _circle_pos_xL = new int[12];
            int[] _circle_pos_yL = new int[12];
            int[] _circle_pos_xR = new int[12];
            int[] _circle_pos_yR = new int[12];

            // circle position
            XRect _circle_cont_pos_L = new XRect(_boundary.X + 70, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);
            // Left body at (75,70) and right body at (505,70). The width and height given here are
            // not used by any drawing call.
            XRect _circle_cont_pos_R = new XRect(_boundary.X + 500, _boundary.Y + 65, _boundary.Width - 30, _boundary.Height - 30);

            XColor lineColor;
            lineColor = XColor.FromArgb(0, 0, 0);
            Pen pen = new Pen(System.Drawing.Color.Black);
            Pen penOK = new Pen(System.Drawing.Color.Green, 3);
            Pen penFail = new Pen(System.Drawing.Color.Red, 3);
            Pen penFree = new Pen(System.Drawing.Color.Orange, 3);

            // Outer frame corners at (5,5) and (690,990).
            Point point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            Point point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.X), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Y));
            point2 = new Point(Convert.ToInt32(_boundary.Width - 10), Convert.ToInt32(_boundary.Height - 10));
            g.DrawLine(pen, point1, point2);


            // Top edges at y=100 on both bodies, each 120 pixels wide.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y + 30));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            g.DrawLine(pen, point1, point2);

            // Row tops start at y=105 and advance by 75 per row.
            float ver_pos_L = Convert.ToSingle(_circle_cont_pos_L.Y + 35);
            float ver_pos_R = Convert.ToSingle(_circle_cont_pos_R.Y + 35);
            
            float _5x, _5y, _6x, _6y;
            _5x = _5y = _6x = _6y = 0; 

            // 1st SORMA 80X20 big circles 
            Rectangle circle_L = new Rectangle();
            Rectangle circle_R = new Rectangle();
            // Exactly twelve rows per side are drawn, whatever the result contains.
            for (int i = 0; i < _circle_pos_xL.Length; i++)
            {
                if (i < 9)
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 40), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 40), ver_pos_R);
                  
                    // Index 5 stores y=480 and index 6 stores y=555; the notch in the outline is
                    // cut between them.
                    if (i == 5)
                    {
                        _5x = ver_pos_L;
                        _5y = ver_pos_R;
                    }
                    if (i == 6)
                    {
                        _6x = ver_pos_L;
                        _6y = ver_pos_R;
                    }

                }
                else
                {
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_L.X + 20), ver_pos_L);
                    g.DrawString(string.Format("{0}", i + 1), _small_font, Brushes.Black, Convert.ToSingle(_circle_cont_pos_R.X + 20), ver_pos_R);
                }
                
                // 100×50 ellipses placed 10 pixels inside the body edge. For the first left row
                // that is (85,103) to (185,153).
                circle_L = new Rectangle(Convert.ToInt32(_circle_cont_pos_L.X) + 10, Convert.ToInt32(ver_pos_L) - 2,  100, 50);
                circle_R = new Rectangle(Convert.ToInt32(_circle_cont_pos_R.X) + 10, Convert.ToInt32(ver_pos_R) - 2,  100, 50);

                // defining the position x & y of the circles center
                _circle_pos_xL[i] = Convert.ToInt32(_circle_cont_pos_L.X) + 110;
                _circle_pos_yL[i] = Convert.ToInt32(ver_pos_L) + 20;
                _circle_pos_xR[i] = Convert.ToInt32(_circle_cont_pos_R.X) + 10;
                _circle_pos_yR[i] = Convert.ToInt32(ver_pos_R) + 20;
                
                g.DrawEllipse(pen, circle_L);
                g.DrawEllipse(pen, circle_R);

                // After the last row the cursor reaches 1005, from which the bottom edge at 983 is
                // derived.
                ver_pos_L += 75;
                ver_pos_R += 75;
                _ypositionMarg += 75;
            } // big circles finished

            // line between caps 1 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            // Full-height left edge of the left body, y=100 to 983.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_circle_cont_pos_L.Y) + 30);
            // Upper part of the right edge, stopping at the sixth row (y=480).
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps6 2  min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            // Lower part of the right edge, from y=565 to the bottom.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            g.DrawLine(pen, point1, point2);

            // line between caps 6 
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(_6x) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);

            // Notch outer wall at x=225, joining y=480 to y=565.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_5x));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 150, Convert.ToInt32(_6x) + 10);
            g.DrawLine(pen, point1, point2);


            // The right body is outlined the same way, 430 pixels further right.
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_circle_cont_pos_R.Y) + 30);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            // line between caps 2 min
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);

            // line between caps 5
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_6y) + 10);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);

            // line between caps 6
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            g.DrawLine(pen, point1, point2);

            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_5y));
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 150, Convert.ToInt32(_6y) + 10);
            g.DrawLine(pen, point1, point2);


            // LEFT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_L.X), Convert.ToInt32(ver_pos_L) - 22);
            // Bottom edges of both bodies at y=983.
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_L.X) + 120, Convert.ToInt32(ver_pos_L) - 22);
            g.DrawLine(pen, point1, point2);


            // RIGHT 12 FIBER CAP line
            point1 = new Point(Convert.ToInt32(_circle_cont_pos_R.X), Convert.ToInt32(ver_pos_R) - 22);
            point2 = new Point(Convert.ToInt32(_circle_cont_pos_R.X) + 120, Convert.ToInt32(ver_pos_R) - 22);
            g.DrawLine(pen, point1, point2);


            g.DrawLine(pen, point1, point2);

            // 
            // DRAW ALL FIBERS
            //

            // SORMA 80x20
            for (int i = 0; i < mpo_test_result.ConnectionMap.Length; i++)
            {
                // Bit i of the mask applies to map position i. The probe never exceeds bit 12
                // here, because the arrays stop the loop after twelve entries.
                short bitsel = Convert.ToInt16(mpo_test_result.MpoTestInfo.ChannelsUnderTest & and);
                and = Convert.ToInt16(and << 1);

                // Entries of 15 are not drawn. Any other entry becomes a right-side row index and
                // must be in the range 0 to 11.
                if (mpo_test_result.ConnectionMap[i] != 15)
                {
                    Point p1 = new Point(_circle_pos_xL[i], _circle_pos_yL[i]);
                    // Example: ConnectionMap[0] = 0 draws a straight line from left row 1 to right
                    // row 1. ConnectionMap[0] = 11 draws a diagonal from row 1 down to row 12.
                    Point p2 = new Point(_circle_pos_xR[mpo_test_result.ConnectionMap[i]], _circle_pos_yR[mpo_test_result.ConnectionMap[i]]);
                    if (bitsel > 0)
                    {
                        // Matching the reference for a selected position gives green, and a
                        // mismatch gives red. This is the same comparison isMPOFailbyPolarity
                        // makes.
                        if (mpo_test_result.ConnectionMap[i] == mpo_test_result.ReferenceMap[i])
                            g.DrawLine(penOK, p1, p2);  // no problem
                        else
                            g.DrawLine(penFail, p1, p2); // error fiber connection
                    }
                    else
                        g.DrawLine(penFree, p1, p2);    // free fiber        
                }
            }

            // The large font is released; the returned bitmap is not affected.
            _Font.Dispose();

            g.Flush();  // <- flush and dispose = free mem from resources
            g.Dispose();

            // The bitmap outlives the disposed Graphics and must be disposed by the caller.
            return bmp;
        }
        
        #endregion Polarity Graph

    }
}
