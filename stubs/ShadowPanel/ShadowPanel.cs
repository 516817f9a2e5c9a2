// Stand-in for ShadowPanel, an outside WinForms panel with a drop shadow that no package
// registry serves. Written from eXport's designer files: a panel filled with PanelColor, framed
// by BorderColor, with a shadow on its right and bottom edges. Only the members they set.
using System.Drawing;
using System.Windows.Forms;

namespace ShadowPanel
{
    public class ShadowPanel : Panel
    {
        private const int shadow = 4;
        private Color panelColor = Color.Empty;
        private Color borderColor = Color.Empty;

        public ShadowPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Padding = new Padding(1, 1, shadow + 1, shadow + 1);
        }

        public Color PanelColor { get { return panelColor; } set { panelColor = value; Invalidate(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle body = new Rectangle(0, 0, Width - shadow - 1, Height - shadow - 1);
            if (body.Width <= 0 || body.Height <= 0) return;
            using (Brush s = new SolidBrush(Color.FromArgb(90, Color.Black)))
            {
                e.Graphics.FillRectangle(s, shadow, body.Bottom + 1, body.Width, shadow);
                e.Graphics.FillRectangle(s, body.Right + 1, shadow, shadow, body.Height);
            }
            if (!panelColor.IsEmpty)
                using (Brush b = new SolidBrush(panelColor)) e.Graphics.FillRectangle(b, body);
            using (Pen p = new Pen(borderColor.IsEmpty ? SystemColors.ControlDark : borderColor))
                e.Graphics.DrawRectangle(p, body);
        }
    }
}
