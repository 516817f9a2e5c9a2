// Stands in for the Resco handheld toolkit's WinForms controls used by the Sigma screens:
// Resco.Controls.OutlookControls.ImageButton, Resco.Controls.ImageBox.ImageBox,
// Resco.Controls.ImageListEx and Resco.Controls.RichTextBox.RichTextBox.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    /// <summary>A flat button that draws its image (or text) with a rounded or square border; Click is the control's.</summary>
    public class ImageButton : Resco.Drawing.PaintedControl
    {
        bool mPressed;
        public enum ButtonType { Square, Round }
        public ButtonType ButtonStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Gray;
        public int BorderCornerSize { get; set; }
        public Image ImageDefault { get; set; }
        public Image ImagePressed { get; set; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); mPressed = true; Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); mPressed = false; Invalidate(); }

        protected override void Draw(System.Drawing.Graphics g)
        {
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var bg = new SolidBrush(Parent?.BackColor ?? Color.Black)) g.FillRectangle(bg, ClientRectangle);
            int radius = ButtonStyle == ButtonType.Round ? Math.Max(BorderCornerSize, 8) : BorderCornerSize;
            using (var path = Resco.Drawing.Paint.Rounded(r, radius))
            {
                using (var b = new SolidBrush(mPressed ? ControlPaint.Dark(BackColor) : BackColor)) g.FillPath(b, path);
                if (BorderColor.A != 0) using (var p = new Pen(BorderColor)) g.DrawPath(p, path);
            }
            var img = mPressed && ImagePressed != null ? ImagePressed : ImageDefault;
            if (img != null) g.DrawImage(img, Resco.Drawing.Paint.Fit(ClientRectangle, img.Size, false));
            Resco.Drawing.Paint.Text(g, Text, Font, ForeColor, ClientRectangle, Resco.Drawing.Alignment.MiddleCenter, false);
        }
    }
}

namespace Resco.Controls.ImageBox
{
    /// <summary>Shows an image, scaled to fit when StretchImage is set.</summary>
    public class ImageBox : Resco.Drawing.PaintedControl
    {
        Image mImage;
        public Image Image { get => mImage; set { mImage = value; Invalidate(); } }
        public bool StretchImage { get; set; }
        protected override void Draw(System.Drawing.Graphics g)
        {
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            if (mImage != null) g.DrawImage(mImage, StretchImage ? ClientRectangle : Resco.Drawing.Paint.Fit(ClientRectangle, mImage.Size, false));
        }
    }
}

namespace Resco.Controls
{
    /// <summary>A list of images addressed by index.</summary>
    public class ImageListEx : System.ComponentModel.Component
    {
        public List<Image> Images { get; } = new List<Image>();
        public ImageListEx() { }
        public ImageListEx(System.ComponentModel.IContainer container) { container?.Add(this); }
    }
}

namespace Resco.Controls.RichTextBox
{
    /// <summary>A read-only help viewer: the WinForms rich text box; DisableSelection drops any selection the user makes.</summary>
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
        public bool DisableSelection { get; set; }
        public new ScrollBars ScrollBars
        {
            get => (ScrollBars)((int)base.ScrollBars & 3);
            set => base.ScrollBars = (RichTextBoxScrollBars)(int)value;
        }
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (DisableSelection && SelectionLength > 0) SelectionLength = 0;
        }
    }
}
