using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// The report code was written for the PDFsharp 1.x GDI build, which took a System.Drawing
    /// FontFamily, Image, Point and Color where PDFsharp 6 takes names and X types. The report
    /// files alias FontFamily to this class; it carries the family name that XFont takes.
    /// </summary>
    public class PdfFontFamily
    {
        static PdfFontFamily()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new InstalledFontResolver();
        }

        /// <summary>
        /// fontconfig's name of each report language's script, in LocalizationFonts.Language
        /// order up to Korean.
        /// </summary>
        private static readonly string[] scripts = { "en", "zh-cn", "zh-tw", "ja", "ko" };

        /// <summary>
        /// A family by name is the CJK reports' (Arial Unicode MS, which holds every CJK script on
        /// Windows): the name carries the report language, by which fontconfig picks the font of
        /// that name with the language's glyphs.
        /// </summary>
        public PdfFontFamily(string name) { Name = name + ":lang=" + scripts[Properties.Settings.Default.CurrentLanguage]; }

        public PdfFontFamily(GenericFontFamilies generic)
        {
            using (FontFamily family = new FontFamily(generic))
                Name = family.Name;
        }

        public string Name { get; private set; }

        public static implicit operator string(PdfFontFamily family) { return family.Name; }
    }

    /// <summary>
    /// XGraphics calls in the GDI build's forms: System.Drawing images and points.
    /// </summary>
    public static class PdfSharpBridge
    {
        public static XImage ToXImage(this Image image)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        public static void DrawImage(this XGraphics gfx, Image image, XRect rect) { gfx.DrawImage(image.ToXImage(), rect); }
        public static void DrawImage(this XGraphics gfx, Image image, XPoint point) { gfx.DrawImage(image.ToXImage(), point); }
        public static void DrawImage(this XGraphics gfx, Image image, double x, double y) { gfx.DrawImage(image.ToXImage(), x, y); }
        public static void DrawImage(this XGraphics gfx, Image image, double x, double y, double width, double height) { gfx.DrawImage(image.ToXImage(), x, y, width, height); }
        public static void DrawString(this XGraphics gfx, string s, XFont font, XBrush brush, PointF point) { gfx.DrawString(s, font, brush, point.X, point.Y); }
        public static void DrawString(this XGraphics gfx, string s, XFont font, XBrush brush, PointF point, XStringFormat format) { gfx.DrawString(s, font, brush, point.X, point.Y, format); }
        public static void DrawLine(this XGraphics gfx, XPen pen, Point start, Point end) { gfx.DrawLine(pen, start.X, start.Y, end.X, end.Y); }
        public static void DrawLine(this XGraphics gfx, XPen pen, PointF start, PointF end) { gfx.DrawLine(pen, start.X, start.Y, end.X, end.Y); }
        public static void DrawLines(this XGraphics gfx, XPen pen, PointF[] points) { gfx.DrawLines(pen, Array.ConvertAll(points, p => new XPoint(p.X, p.Y))); }
        public static void DrawRoundedRectangle(this XGraphics gfx, SolidBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight) { gfx.DrawRoundedRectangle(new XSolidBrush(brush.Color.ToXColor()), x, y, width, height, ellipseWidth, ellipseHeight); }
        public static void DrawEllipse(this XGraphics gfx, Pen pen, XBrush brush, Rectangle rect) { gfx.DrawEllipse(new XPen(pen.Color.ToXColor(), pen.Width), brush, new XRect(rect.X, rect.Y, rect.Width, rect.Height)); }
        public static XColor ToXColor(this Color color) { return XColor.FromArgb(color.A, color.R, color.G, color.B); }
    }

    /// <summary>
    /// PDFsharp 6 finds no fonts by itself off Windows: this resolves a family to the TrueType
    /// files installed on the machine (file names such as DejaVuSans-Bold.ttf), or to the file
    /// fontconfig names the family in (stubs/Calibri/fonts.conf names the families the CJK reports
    /// draw with), falling back to DejaVu Sans when the family is not installed.
    /// </summary>
    public class InstalledFontResolver : IFontResolver
    {
        private readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public InstalledFontResolver()
        {
            foreach (string dir in new[] { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) })
            {
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                    continue;
                foreach (string file in Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories))
                    if (!files.ContainsKey(Path.GetFileNameWithoutExtension(file)))
                        files[Path.GetFileNameWithoutExtension(file)] = file;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string family = familyName.Replace(" ", "");
            if (!files.ContainsKey(family) && !files.ContainsKey(family + "-Regular"))
                FontconfigFile(family, familyName);
            string[] suffixes = bold && italic ? new[] { "-BoldOblique", "-BoldItalic" } : bold ? new[] { "-Bold" } : italic ? new[] { "-Oblique", "-Italic" } : new[] { "", "-Regular" };
            foreach (string name in new[] { family, "DejaVuSans" })
            {
                foreach (string suffix in suffixes)
                    if (files.ContainsKey(name + suffix))
                        return new FontResolverInfo(name + suffix);
                if (files.ContainsKey(name))
                    return new FontResolverInfo(name, bold, italic);
            }
            foreach (string name in files.Keys)
                return new FontResolverInfo(name, bold, italic);
            return null;
        }

        private void FontconfigFile(string family, string familyName)
        {
            ProcessStartInfo info = new ProcessStartInfo("fc-list", "\"" + familyName + "\" file") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process fc = Process.Start(info))
            {
                // One "<file>: " line a font of the family.
                string file = fc.StandardOutput.ReadLine();
                fc.WaitForExit();
                if (!string.IsNullOrEmpty(file))
                    files[family] = file.TrimEnd(' ', ':');
            }
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(files[faceName]);
        }
    }
}
