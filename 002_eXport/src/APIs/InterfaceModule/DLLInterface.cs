// Stands in for the calls eXport made into the tester's native plotting DLL: the pixel
// transform of plot points and the wire map picture. Written in managed code from the callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace eXport.APIs.InterfaceModule
{
    public static class DLLInterface
    {
        /// <summary>
        /// Recertifies the copper result marshalled at test_result against the limit file at
        /// limit_file_path, writing the new verdicts back into it; 0 when done. The limit engine
        /// that re-evaluates the measurements is native code of the tester's kit that does not
        /// ship here, so every result comes back not recertified (non-zero), which the
        /// Recertification dialog reports to the user.
        /// </summary>
        public static int RecertifyTestResultNew(IntPtr test_result, string limit_file_path)
        {
            return -1;
        }

        /// <summary>
        /// Pixel position of a value on an axis that grows with the value: start + (value - min) x scale.
        /// </summary>
        public static float getPixTransfrom(float min, float value, float scale, float start)
        {
            return start + (value - min) * scale;
        }

        /// <summary>
        /// Pixel position of a value on an axis drawn downwards from its maximum (screen Y):
        /// start + (max - value) x scale.
        /// </summary>
        public static float getPixTransfromInverted(float max, float value, float scale, float start)
        {
            return start + (max - value) * scale;
        }

        /// <summary>
        /// Draws the wire map into bmp_data as a 164 x 84, 24 bits per pixel picture (stride 492):
        /// the local pins 1-8 and shield on the left joined to the remote end on the right, each
        /// pin's error text (local, remote) beside it; an empty text means the pin is wired
        /// straight through.
        /// </summary>
        public static void getWireMapBmp(byte[] bmp_data, string pin1, string pin2, string pin3, string pin4,
            string pin5, string pin6, string pin7, string pin8, string shield,
            string pin1R, string pin2R, string pin3R, string pin4R, string pin5R,
            string pin6R, string pin7R, string pin8R, string shieldR, int bshield,
            string pairingType, string cablePairing, string probeType)
        {
            const int width = 164, height = 84, stride = 492;
            string[] local = { pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, shield };
            string[] remote = { pin1R, pin2R, pin3R, pin4R, pin5R, pin6R, pin7R, pin8R, shieldR };
            int rows = bshield > 0 ? 9 : 8;
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font font = new Font(FontFamily.GenericSansSerif, 6f))
                {
                    g.Clear(Color.White);
                    float rowHeight = (height - 2) / (float)rows;
                    for (int i = 0; i < rows; i++)
                    {
                        float y = 1 + i * rowHeight + rowHeight / 2;
                        string label = i < 8 ? (i + 1).ToString() : "S";
                        string error = ((local[i] ?? String.Empty).Trim('\0', ' ') + " " + (remote[i] ?? String.Empty).Trim('\0', ' ')).Trim();
                        Color color = error.Length == 0 ? Color.Green : Color.Red;
                        g.DrawString(label, font, Brushes.Black, 2, y - 5);
                        using (Pen pen = new Pen(color, 1.5f))
                            g.DrawLine(pen, 14, y, 80, y);
                        g.DrawString(label, font, Brushes.Black, 82, y - 5);
                        if (error.Length > 0)
                            g.DrawString(error, font, Brushes.Red, 94, y - 5);
                    }
                }
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int row = 0; row < height; row++)
                    Marshal.Copy(data.Scan0 + row * data.Stride, bmp_data, row * stride, Math.Min(stride, bmp_data.Length - row * stride));
                bmp.UnlockBits(data);
            }
        }
    }
}
