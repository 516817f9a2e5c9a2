using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using PdfSharp.Drawing;
using ZedGraph;
using eXport.APIs.Misc;
using eXport.Properties;
using FontFamily = eXport.APIs.ReportModule.PdfFontFamily;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule.PDF
{
    /// <summary>
    /// Shared fonts, brushes, pens and string formats of the report templates, and the helpers
    /// that place text, images, boxes and graphs relative to a corner of a rectangle. Every
    /// write returns the chosen corner of what it drew, keeping its size, so the caller can
    /// place the next item beside or below it.
    /// </summary>
    public class PDFObjWriter : IPDFObjWriter
    {
        private readonly FontFamily font_type;
        private readonly XPdfFontOptions font_options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode);
        private readonly bool unsym_font;
        private double string_height;
        private XRect last_bottom_corner = XRect.Empty;

        public PDFObjWriter()
        {
            switch (Settings.Default.CurrentLanguage)
            {
                // The CJK languages share one family, whose rows differ in height per script.
                case (int)LocalizationFonts.Language.SimplifiedChinese:
                case (int)LocalizationFonts.Language.TraditionalChinese:
                case (int)LocalizationFonts.Language.Japanese:
                case (int)LocalizationFonts.Language.Korean:
                    font_type = new FontFamily(LocalizationFonts.Font_Korean);
                    unsym_font = true;
                    break;
                default:
                    font_type = new FontFamily(GenericFontFamilies.SansSerif);
                    break;
            }
            HeaderFont = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            RegularFont = new XFont(font_type, 8, XFontStyle.Regular, font_options);
            RegularBoldFont = new XFont(font_type, 8, XFontStyle.Bold, font_options);
            RegularFontUnderline = new XFont(font_type, 8, XFontStyle.Underline, font_options);
            string_height = RegularFont.GetHeight();
        }

        public FontFamily Fonttype { get { return font_type; } }
        public XFont HeaderFont { get; private set; }
        public XFont RegularFont { get; private set; }
        public XFont RegularBoldFont { get; private set; }
        public XFont RegularFontUnderline { get; private set; }

        public XBrush BlackBrush { get { return XBrushes.Black; } }
        public XBrush GreenBrush { get { return XBrushes.Green; } }
        public XBrush RedBrush { get { return XBrushes.Red; } }

        public XPen RegularBlackPen { get { return new XPen(XColors.Black, 0.5); } }

        public XStringFormat LeftJustified { get { return XStringFormats.TopLeft; } }
        public XStringFormat RightJustified { get { return XStringFormats.TopRight; } }
        public XStringFormat CenterAlign { get { return XStringFormats.TopCenter; } }

        public int StringSpaceMargin { get { return 5; } }
        public double StringHeight { get { return string_height; } }
        public bool UnsymFont { get { return unsym_font; } }

        public void setstringheight(double height)
        {
            string_height = height;
        }

        /// <summary>
        /// The corner of rect as the start of what comes next, keeping rect's size: beside a top
        /// corner the next item can take the same size, and from a bottom corner the caller can
        /// step back up by the height of what it wrote.
        /// </summary>
        public XRect getRectRegionPoint(XRect rect, RectRegion rect_region)
        {
            switch (rect_region)
            {
                case RectRegion.TopRight: return new XRect(new XPoint(rect.Right, rect.Top), rect.Size);
                case RectRegion.BottomLeft: return last_bottom_corner = new XRect(new XPoint(rect.Left, rect.Bottom), rect.Size);
                case RectRegion.BottomRight: return last_bottom_corner = new XRect(new XPoint(rect.Right, rect.Bottom), rect.Size);
                default: return rect;
            }
        }

        /// <summary>
        /// Grows dest_rect so that it reaches what source_rect holds, one margin beyond it:
        /// downwards to its bottom for a bottom corner, rightwards to its location for a right
        /// corner. What the last bottom corner handed back holds (its X may have moved since)
        /// ends at its Y.
        /// </summary>
        public XRect getIncrementRectBoxSize(XRect source_rect, XRect dest_rect, RectRegion rect_region)
        {
            double bottom = source_rect.Y == last_bottom_corner.Y && source_rect.Size == last_bottom_corner.Size ? source_rect.Y : source_rect.Bottom;
            if (rect_region == RectRegion.BottomLeft || rect_region == RectRegion.BottomRight)
                dest_rect.Height = Math.Max(dest_rect.Height, bottom - dest_rect.Y + StringSpaceMargin);
            if (rect_region == RectRegion.TopRight || rect_region == RectRegion.BottomRight)
                dest_rect.Width = Math.Max(dest_rect.Width, source_rect.X - dest_rect.X + StringSpaceMargin);
            return dest_rect;
        }

        public double getLongestStringWidth(XGraphics gfx, XFont font, XStringFormat string_format, params String[] texts)
        {
            return texts.Select(t => gfx.MeasureString(t ?? string.Empty, font, string_format).Width).DefaultIfEmpty(0).Max();
        }

        public double getLongestStringHeight(XGraphics gfx, XFont font, XStringFormat string_format, params String[] texts)
        {
            return texts.Select(t => gfx.MeasureString(t ?? string.Empty, font, string_format).Height).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Writes text with its left edge (left justified), right edge (right justified) or centre
        /// (centre aligned) at loc's X and its top at loc's Y.
        /// </summary>
        public XRect writeString(String text, XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect loc, RectRegion rect_region)
        {
            text = text ?? string.Empty;
            XSize size = gfx.MeasureString(text, font, string_format);
            double x = loc.X;
            if (string_format.Alignment == XStringAlignment.Far)
                x -= size.Width;
            else if (string_format.Alignment == XStringAlignment.Center)
                x -= size.Width / 2;
            XRect box = new XRect(new XPoint(x, loc.Y), size);
            gfx.DrawString(text, font, brush, box, XStringFormats.TopLeft);
            return getRectRegionPoint(box, rect_region);
        }

        public XRect writeMultiRowsString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts)
        {
            return writeMultiRowsString(gfx, font, brush, string_format, rect, rect_region, false, 0, texts);
        }

        /// <summary>
        /// Writes one text a row; with defheight every row is height high, else the font's height.
        /// Right-justified rows end at rect's X.
        /// </summary>
        public XRect writeMultiRowsString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, bool defheight, double height, params String[] texts)
        {
            double row_height = defheight ? height : font.GetHeight();
            double width = getLongestStringWidth(gfx, font, string_format, texts);
            for (int i = 0; i < texts.Length; i++)
            {
                XRect loc = new XRect(rect.X, rect.Y + i * row_height, 0, 0);
                writeString(texts[i], gfx, font, brush, string_format, loc, RectRegion.TopLeft);
            }
            double left = string_format.Alignment == XStringAlignment.Far ? rect.X - width : rect.X;
            return getRectRegionPoint(new XRect(left, rect.Y, width, texts.Length * row_height), rect_region);
        }

        /// <summary>
        /// Writes text wrapped into rows no wider than max_width.
        /// </summary>
        public XRect writeMultiRowsString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, String text, double max_width)
        {
            return writeMultiRowsString(gfx, font, brush, string_format, rect, rect_region, wrapString(gfx, font, string_format, text, max_width));
        }

        /// <summary>
        /// Writes text wrapped as above, its first row standing on rect's Y as on a baseline (as
        /// text drawn at a point stands), and returns the number of rows it took.
        /// </summary>
        public int writeMultiRowsString_rint(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, String text, double max_width)
        {
            string[] rows = wrapString(gfx, font, string_format, text, max_width);
            for (int i = 0; i < rows.Length; i++)
                gfx.DrawString(rows[i], font, brush, new XPoint(rect.X, rect.Y + i * font.GetHeight()), XStringFormats.BaseLineLeft);
            return rows.Length;
        }

        private string[] wrapString(XGraphics gfx, XFont font, XStringFormat string_format, String text, double max_width)
        {
            List<string> rows = new List<string>();
            string row = string.Empty;
            foreach (char c in text ?? string.Empty)
            {
                if (row.Length > 0 && gfx.MeasureString(row + c, font, string_format).Width > max_width)
                {
                    rows.Add(row);
                    row = string.Empty;
                }
                row += c;
            }
            rows.Add(row);
            return rows.ToArray();
        }

        /// <summary>
        /// As writeMultiRowsString, a row reading fail written red and one reading pass green.
        /// </summary>
        public XRect writeMultiRowsString_MultiColour(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, bool defheight, double height, params String[] texts)
        {
            double row_height = defheight ? height : font.GetHeight();
            double width = getLongestStringWidth(gfx, font, string_format, texts);
            for (int i = 0; i < texts.Length; i++)
                writeMultiRowsString(gfx, font, getResultBrush(texts[i], brush, RedBrush, GreenBrush), string_format, new XRect(rect.X, rect.Y + i * row_height, 0, 0), RectRegion.TopLeft, defheight, height, texts[i]);
            return getRectRegionPoint(new XRect(rect.X, rect.Y, width, texts.Length * row_height), rect_region);
        }

        private static XBrush getResultBrush(string text, XBrush brush, XBrush fail_brush, XBrush pass_brush)
        {
            text = text ?? string.Empty;
            return text.IndexOf("fail", StringComparison.OrdinalIgnoreCase) >= 0 ? fail_brush
                 : text.IndexOf("pass", StringComparison.OrdinalIgnoreCase) >= 0 ? pass_brush : brush;
        }

        public XRect writeMultiRowsStringHdr(XGraphics gfx, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts)
        {
            return writeMultiRowsString(gfx, RegularBoldFont, brush, string_format, rect, rect_region, texts);
        }

        public XRect writeMultiRowsBoxString(XGraphics gfx, XFont font, XBrush brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts)
        {
            return writeMultiRowsBoxString(gfx, font, brush, brush, brush, string_format, rect, rect_region, texts);
        }

        /// <summary>
        /// Writes a column of boxed cells, one text a cell; a cell reading fail is written with
        /// fail_brush, one reading pass with pass_brush.
        /// </summary>
        public XRect writeMultiRowsBoxString(XGraphics gfx, XFont font, XBrush brush, XBrush fail_brush, XBrush pass_brush, XStringFormat string_format, XRect rect, RectRegion rect_region, params String[] texts)
        {
            double row_height = font.GetHeight() + StringSpaceMargin;
            double width = getLongestStringWidth(gfx, font, string_format, texts) + 2 * StringSpaceMargin;
            for (int i = 0; i < texts.Length; i++)
            {
                XRect cell = new XRect(rect.X, rect.Y + i * row_height, width, row_height);
                gfx.DrawRectangle(RegularBlackPen, cell);
                string text = texts[i] ?? string.Empty;
                XBrush cell_brush = getResultBrush(text, brush, fail_brush, pass_brush);
                writeString(text, gfx, font, cell_brush, XStringFormats.TopLeft, new XRect(cell.X + StringSpaceMargin, cell.Y + StringSpaceMargin / 2.0, 0, 0), RectRegion.TopLeft);
            }
            return getRectRegionPoint(new XRect(rect.X, rect.Y, width, texts.Length * row_height), rect_region);
        }

        /// <summary>
        /// Draws img at rect's top-left corner in its own proportions, no larger than its art or
        /// than rect, and returns the chosen corner of rect narrowed to the drawn width, so that the
        /// next image of a row follows it and a row keeps rect's height.
        /// </summary>
        public XRect insertImage(Image img, XGraphics gfx, XRect rect, RectRegion rect_region)
        {
            if (img == null)
                return getRectRegionPoint(rect, rect_region);
            XImage image = img.ToXImage();
            double scale = Math.Min(1, Math.Min(rect.Width / image.PointWidth, rect.Height / image.PointHeight));
            gfx.DrawImage(image, new XRect(rect.Location, new XSize(image.PointWidth * scale, image.PointHeight * scale)));
            rect.Width = image.PointWidth * scale;
            return getRectRegionPoint(rect, rect_region);
        }

        public XRect insertImage(Image img, XGraphics gfx, XPoint location, RectRegion rect_region)
        {
            if (img == null)
                return getRectRegionPoint(new XRect(location, new XSize()), rect_region);
            XImage image = img.ToXImage();
            XRect rect = new XRect(location, new XSize(image.PointWidth, image.PointHeight));
            gfx.DrawImage(image, rect);
            return getRectRegionPoint(rect, rect_region);
        }

        public XRect drawRectangleBox(XPen pen, XGraphics gfx, XRect rect, RectRegion rect_region)
        {
            gfx.DrawRectangle(pen, rect);
            return getRectRegionPoint(rect, rect_region);
        }

        /// <summary>
        /// Draws a ZedGraph pane of the curves over min_point..max_point into rect, the limit
        /// curve in red, and returns rect's chosen corner.
        /// </summary>
        public XRect drawCurvesWithGraphPane(String title, String x_axis_title, String y_axis_title, XGraphics gfx, XRect rect, RectRegion rect_region, XPoint min_point, XPoint max_point, bool y_inverted, XPoint[] limit, params XPoint[][] curves)
        {
            const float scale = 3;
            GraphPane pane = new GraphPane(new RectangleF(0, 0, (float)rect.Width * scale, (float)rect.Height * scale), title, x_axis_title, y_axis_title);
            pane.Legend.IsVisible = false;
            pane.XAxis.Scale.Min = min_point.X;
            pane.XAxis.Scale.Max = max_point.X;
            pane.YAxis.Scale.Min = min_point.Y;
            pane.YAxis.Scale.Max = max_point.Y;
            pane.YAxis.Scale.IsReverse = y_inverted;
            Color[] colors = { Color.Blue, Color.Green, Color.Orange, Color.Brown, Color.DarkOrchid, Color.DarkTurquoise, Color.Chocolate, Color.Olive };
            for (int i = 0; curves != null && i < curves.Length; i++)
                pane.AddCurve(string.Empty, curves[i].Select(p => p.X).ToArray(), curves[i].Select(p => p.Y).ToArray(), colors[i % colors.Length], SymbolType.None);
            if (limit != null)
                pane.AddCurve(string.Empty, limit.Select(p => p.X).ToArray(), limit.Select(p => p.Y).ToArray(), Color.Red, SymbolType.None).Line.Width = 2;
            using (Bitmap bmp = new Bitmap((int)(rect.Width * scale), (int)(rect.Height * scale)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    pane.Draw(g);
                gfx.DrawImage(bmp, rect);
            }
            return getRectRegionPoint(rect, rect_region);
        }

        /// <summary>
        /// One curve per y_values array: the points from offset to total_points, every
        /// alt_shift-th point, at the x_values frequencies.
        /// </summary>
        public XPoint[][] getPDFCurveObjs(int[] x_values, int total_points, int offset, int alt_shift, params float[][] y_values)
        {
            XPoint[][] curves = new XPoint[y_values.Length][];
            for (int c = 0; c < y_values.Length; c++)
            {
                List<XPoint> points = new List<XPoint>();
                int count = Math.Min(total_points, Math.Min(x_values.Length, y_values[c] == null ? 0 : y_values[c].Length));
                for (int i = Math.Max(offset, 0); i < count; i += Math.Max(alt_shift, 1))
                    points.Add(new XPoint(x_values[i], y_values[c][i]));
                curves[c] = points.ToArray();
            }
            return curves;
        }

        public XPoint[] truncatePDFCurveObjs(XPoint[] curve, float truncate_x_value)
        {
            return curve.Where(p => p.X <= truncate_x_value).ToArray();
        }

        public void getXYMaxMinFromCurves(out XPoint min_point, out XPoint max_point, params XPoint[][] curves)
        {
            XPoint[] all = curves.Where(c => c != null).SelectMany(c => c).ToArray();
            min_point = all.Length == 0 ? new XPoint() : new XPoint(all.Min(p => p.X), all.Min(p => p.Y));
            max_point = all.Length == 0 ? new XPoint() : new XPoint(all.Max(p => p.X), all.Max(p => p.Y));
        }
    }
}
