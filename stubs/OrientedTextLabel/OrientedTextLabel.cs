// Stand-in for CustomControl.OrientAbleTextControls.OrientedTextLabel, an outside WinForms label
// that draws its text turned by an angle; no package registry serves it. Written from eXport's
// designer files (RotationAngle 270, Rotate, Clockwise): only the members they set.
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl.OrientAbleTextControls
{
    public enum Orientation { Rotate }

    public enum Direction { Clockwise }

    public class OrientedTextLabel : Label
    {
        private double rotationAngle;
        private Orientation textOrientation = Orientation.Rotate;
        private Direction textDirection = Direction.Clockwise;

        public double RotationAngle { get { return rotationAngle; } set { rotationAngle = value; Invalidate(); } }
        public Orientation TextOrientation { get { return textOrientation; } set { textOrientation = value; Invalidate(); } }
        public Direction TextDirection { get { return textDirection; } set { textDirection = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SizeF size = g.MeasureString(Text, Font);
            // Turn about the middle of the label, clockwise by RotationAngle degrees.
            g.TranslateTransform(Width / 2f, Height / 2f);
            g.RotateTransform((float)rotationAngle);
            using (Brush b = new SolidBrush(ForeColor))
                g.DrawString(Text, Font, b, -size.Width / 2f, -size.Height / 2f);
            g.ResetTransform();
        }
    }
}
