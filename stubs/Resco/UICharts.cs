// Stands in for Resco.UICharts (the Resco handheld toolkit's chart element): series of numbers
// plotted as lines or points against the argument series of the X axis, with auto-ranged axes whose
// start and end values are written beside the plot, and a movable vertical cross line.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Resco.UIElements;

namespace Resco.UICharts
{
    public enum PointDisplayType { None, Value, Marker }
    public enum DisplayType { Line, Point, Bar }
    public enum ViewType { Line, Point, Bar, Area }
    public enum RangeMode { Auto, Manual }

    public class Range
    {
        public double Min, Max;
        public Range(double min, double max) { Min = min; Max = max; }
    }

    public class PointStyle { public PointDisplayType DisplayType { get; set; } }

    public class Series
    {
        public string Name { get; set; }
        public Color Color { get; set; } = Color.Blue;
        public DisplayType DisplayType { get; set; }
        public ViewType ViewType { get; set; } = ViewType.Line;
        public PointStyle Labels { get; } = new PointStyle();
        public PointStyle Markers { get; } = new PointStyle();
        public virtual int Count => 0;
        public virtual object this[int index] => null;
        public virtual double ValueAt(int index) => double.NaN;

        /// <summary>Smallest and largest finite value of the series (0..0 when it has none).</summary>
        public Range TotalRange
        {
            get
            {
                double min = double.MaxValue, max = double.MinValue;
                for (int i = 0; i < Count; i++) { double v = ValueAt(i); if (double.IsNaN(v) || double.IsInfinity(v)) continue; min = Math.Min(min, v); max = Math.Max(max, v); }
                return min > max ? new Range(0, 0) : new Range(min, max);
            }
        }

        /// <summary>Index of the value nearest to v.</summary>
        public int ToIndex(double v)
        {
            int best = -1;
            double d = double.MaxValue;
            for (int i = 0; i < Count; i++) { double dv = Math.Abs(ValueAt(i) - v); if (dv < d) { d = dv; best = i; } }
            return best;
        }
    }

    public class NumericSeries : Series
    {
        double[] mValues = new double[0];
        public NumericSeries() { }
        public NumericSeries(Color color, string name, double[] values) { Color = color; Name = name; Values = values; }
        public double[] Values { get => mValues; set => mValues = value ?? new double[0]; }
        public override int Count => mValues.Length;
        public override object this[int index] => mValues[index];
        public override double ValueAt(int index) => mValues[index];
    }

    public class Axis
    {
        readonly UIChart mChart;
        Series mSeries;
        double mCross = double.NaN;
        internal Axis(UIChart chart) { mChart = chart; }
        public RangeMode RangeMode { get; set; } = RangeMode.Auto;
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        /// <summary>The argument series (X values); the chart's first series unless set.</summary>
        public Series Series { get => mSeries ?? (mChart.Series.Count > 0 ? mChart.Series[0] : null); set { mSeries = value; mChart.Invalidate(); } }
        public double CrossLineValue { get => double.IsNaN(mCross) ? 0 : mCross; set { mCross = value; mChart.Invalidate(); } }
        public bool CrossLineVisible { get; set; } = true;
        public Color CrossLineColor { get; set; } = Color.Yellow;
        internal bool HasCrossLine => !double.IsNaN(mCross) && CrossLineVisible;
        public Range Range(IEnumerable<Series> values)
        {
            if (RangeMode == RangeMode.Manual) return new Range(Minimum, Maximum);
            double min = double.MaxValue, max = double.MinValue;
            foreach (var s in values) { var r = s.TotalRange; if (s.Count == 0) continue; min = Math.Min(min, r.Min); max = Math.Max(max, r.Max); }
            return min > max ? new Range(0, 1) : min == max ? new Range(min - 1, max + 1) : new Range(min, max);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly UIChart mChart;
        internal SeriesCollection(UIChart chart) { mChart = chart; }
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); mChart.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); mChart.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); mChart.Invalidate(); }
    }

    /// <summary>Plots every series but the X axis's argument series, point i at x = argument[i] (or i when there is none).</summary>
    public class UIChart : UIElement
    {
        public SeriesCollection Series { get; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Color GridColor { get; set; } = Color.FromArgb(60, 60, 60);

        public UIChart() { Series = new SeriesCollection(this); AxisX = new Axis(this); AxisY = new Axis(this); }

        protected override void OnPaint(System.Drawing.Graphics g)
        {
            var box = Rectangle.Inflate(ContentBounds, -4, -4);
            var arg = AxisX.Series;
            var plotted = new List<Series>();
            foreach (var s in Series) if (s != arg) plotted.Add(s);
            var xr = arg != null && arg.Count > 0 ? AxisX.Range(new[] { arg }) : new Range(0, Math.Max(1, MaxCount(plotted) - 1));
            var yr = AxisY.Range(plotted);
            // The Y range's end and start are written left of the plot, the X range's start and end under it.
            string yMax = Value(yr.Max), yMin = Value(yr.Min);
            int lw = (int)Math.Ceiling(Math.Max(g.MeasureString(yMax, Font).Width, g.MeasureString(yMin, Font).Width)) + 2;
            var area = new Rectangle(box.X + lw, box.Y, box.Width - lw, box.Height - Font.Height);
            if (area.Width <= 2 || area.Height <= 2) return;
            var yText = new Rectangle(box.X, area.Y, lw - 2, area.Height + 1);
            var xText = new Rectangle(area.X, area.Bottom + 1, area.Width + 1, Font.Height);
            Resco.Drawing.Paint.Text(g, yMax, Font, ForeColor, yText, Resco.Drawing.Alignment.TopRight, false);
            Resco.Drawing.Paint.Text(g, yMin, Font, ForeColor, yText, Resco.Drawing.Alignment.BottomRight, false);
            Resco.Drawing.Paint.Text(g, Value(xr.Min), Font, ForeColor, xText, Resco.Drawing.Alignment.TopLeft, false);
            Resco.Drawing.Paint.Text(g, Value(xr.Max), Font, ForeColor, xText, Resco.Drawing.Alignment.TopRight, false);
            Func<double, float> X = v => (float)(area.X + (v - xr.Min) * area.Width / Math.Max(1e-12, xr.Max - xr.Min));
            Func<double, float> Y = v => (float)(area.Bottom - (v - yr.Min) * area.Height / Math.Max(1e-12, yr.Max - yr.Min));
            using (var pen = new Pen(GridColor))
            {
                g.DrawRectangle(pen, area);
                if (yr.Min < 0 && yr.Max > 0) g.DrawLine(pen, area.X, Y(0), area.Right, Y(0));
            }
            var clip = g.Clip;
            g.SetClip(area, System.Drawing.Drawing2D.CombineMode.Intersect);
            foreach (var s in plotted)
            {
                using (var pen = new Pen(s.Color, 1.5f))
                {
                    PointF? last = null;
                    for (int i = 0; i < s.Count; i++)
                    {
                        double xv = arg != null && i < arg.Count ? arg.ValueAt(i) : i, yv = s.ValueAt(i);
                        if (double.IsNaN(yv) || double.IsNaN(xv)) { last = null; continue; }
                        var p = new PointF(X(xv), Y(yv));
                        // Bar and Area series fall through to the line branch in this stub, so
                        // they are drawn as joined lines, whereas the Resco chart draws them as
                        // bars and filled areas.
                        if (s.ViewType == ViewType.Point || s.DisplayType == DisplayType.Point) g.FillRectangle(new SolidBrush(s.Color), p.X - 1, p.Y - 1, 3, 3);
                        else if (last.HasValue) g.DrawLine(pen, last.Value, p);
                        last = p;
                    }
                }
            }
            if (AxisX.HasCrossLine)
                using (var pen = new Pen(AxisX.CrossLineColor)) { float x = X(AxisX.CrossLineValue); g.DrawLine(pen, x, area.Y, x, area.Bottom); }
            g.Clip = clip;
        }

        static string Value(double v) => v.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);

        static int MaxCount(List<Series> l) { int m = 0; foreach (var s in l) m = Math.Max(m, s.Count); return m; }
    }
}
