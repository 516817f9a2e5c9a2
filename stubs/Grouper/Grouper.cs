// Stand-in for CodeVendor.Controls.Grouper, an outside WinForms group-box control that no
// package registry serves. Written from eXport's designer files: a container with a title,
// rounded border, optional drop shadow and gradient background. Only the members they set.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CodeVendor.Controls
{
    public class Grouper : UserControl
    {
        public enum GroupBoxGradientMode
        {
            None = -1,
            Vertical = LinearGradientMode.Vertical,
            ForwardDiagonal = LinearGradientMode.ForwardDiagonal,
            BackwardDiagonal = LinearGradientMode.BackwardDiagonal
        }

        private string groupTitle = "";
        private Image groupImage;
        private Color backgroundColor = SystemColors.Control;
        private Color backgroundGradientColor = Color.White;
        private GroupBoxGradientMode backgroundGradientMode = GroupBoxGradientMode.None;
        private Color borderColor = Color.Black;
        private float borderThickness = 1f;
        private Color customGroupBoxColor = Color.White;
        private bool paintGroupBox;
        private int roundCorners = 10;
        private Color shadowColor = Color.DarkGray;
        private bool shadowControl;
        private int shadowThickness = 3;

        public Grouper()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Its controls take this back colour and so show the group's own background, not the
            // form's (the dialogs' form colour is their transparency key, Fuchsia).
            BackColor = Color.Transparent;
            Padding = new Padding(6, 20, 6, 6);
        }

        [Category("Appearance")] public string GroupTitle { get { return groupTitle; } set { groupTitle = value ?? ""; Invalidate(); } }
        [Category("Appearance")] public Image GroupImage { get { return groupImage; } set { groupImage = value; Invalidate(); } }
        [Category("Appearance")] public Color BackgroundColor { get { return backgroundColor; } set { backgroundColor = value; Invalidate(); } }
        [Category("Appearance")] public Color BackgroundGradientColor { get { return backgroundGradientColor; } set { backgroundGradientColor = value; Invalidate(); } }
        [Category("Appearance")] public GroupBoxGradientMode BackgroundGradientMode { get { return backgroundGradientMode; } set { backgroundGradientMode = value; Invalidate(); } }
        [Category("Appearance")] public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
        [Category("Appearance")] public float BorderThickness { get { return borderThickness; } set { borderThickness = value; Invalidate(); } }
        [Category("Appearance")] public Color CustomGroupBoxColor { get { return customGroupBoxColor; } set { customGroupBoxColor = value; Invalidate(); } }
        [Category("Appearance")] public bool PaintGroupBox { get { return paintGroupBox; } set { paintGroupBox = value; Invalidate(); } }
        [Category("Appearance")] public int RoundCorners { get { return roundCorners; } set { roundCorners = value; Invalidate(); } }
        [Category("Appearance")] public Color ShadowColor { get { return shadowColor; } set { shadowColor = value; Invalidate(); } }
        [Category("Appearance")] public bool ShadowControl { get { return shadowControl; } set { shadowControl = value; Invalidate(); } }
        [Category("Appearance")] public int ShadowThickness { get { return shadowThickness; } set { shadowThickness = value; Invalidate(); } }

        private static GraphicsPath RoundRect(RectangleF r, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            float d = System.Math.Min(radius * 2, System.Math.Min(r.Width, r.Height));
            if (d <= 1) { path.AddRectangle(r); return path; }
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle all = ClientRectangle;
            if (all.Width <= 0 || all.Height <= 0) return;
            if (backgroundGradientMode == GroupBoxGradientMode.None)
                using (Brush b = new SolidBrush(backgroundColor)) e.Graphics.FillRectangle(b, all);
            else
                using (Brush b = new LinearGradientBrush(all, backgroundColor, backgroundGradientColor, (LinearGradientMode)backgroundGradientMode))
                    e.Graphics.FillRectangle(b, all);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int shadow = shadowControl ? System.Math.Max(0, shadowThickness) : 0;
            float pen = System.Math.Max(0f, borderThickness);
            RectangleF box = new RectangleF(pen / 2, Font.Height / 2f + pen / 2, Width - 1 - pen - shadow, Height - 1 - Font.Height / 2f - pen - shadow);
            if (box.Width <= 0 || box.Height <= 0) return;
            if (shadow > 0)
                using (GraphicsPath sp = RoundRect(new RectangleF(box.X + shadow, box.Y + shadow, box.Width, box.Height), roundCorners))
                using (Brush sb = new SolidBrush(shadowColor)) g.FillPath(sb, sp);
            using (GraphicsPath bp = RoundRect(box, roundCorners))
            {
                if (paintGroupBox || shadow > 0)
                    using (Brush fb = new SolidBrush(paintGroupBox ? customGroupBoxColor : backgroundColor)) g.FillPath(fb, bp);
                if (pen > 0)
                    using (Pen p = new Pen(borderColor, pen)) g.DrawPath(p, bp);
            }
            float x = 8 + roundCorners / 2f;
            if (groupImage != null)
            {
                g.DrawImage(groupImage, x, 0, Font.Height, Font.Height);
                x += Font.Height + 2;
            }
            if (groupTitle.Length > 0)
            {
                SizeF ts = g.MeasureString(groupTitle, Font);
                using (Brush tb = new SolidBrush(paintGroupBox ? customGroupBoxColor : backgroundColor)) g.FillRectangle(tb, x - 2, 0, ts.Width + 4, ts.Height);
                using (Brush fb = new SolidBrush(ForeColor)) g.DrawString(groupTitle, Font, fb, x, 0);
            }
        }
    }
}
