// Temporary bridge, not part of the window: CommonStructure.getTestTypeFromImage calls
// eXport.compareImages, and the AXT and copper detail windows call getPassFailColorFromMargin,
// whose real bodies are in eXport.23.cs, held out of the build until the main window compiles.
// This file holds a copy of those methods so that their callers build before it; delete this
// file when eXport.23.cs comes into the build.
using System.Drawing;

namespace eXport.GUIs.Main
{
    public partial class eXport
    {
        public static bool compareImages(Bitmap image1, Bitmap image2)
        {
            if (image1.Width != image2.Width || image1.Height != image2.Height)
                return false;
            for (int x = 0; x < image1.Width; x++)
                for (int y = 0; y < image1.Height; y++)
                    if (image1.GetPixel(x, y) != image2.GetPixel(x, y))
                        return false;
            return true;
        }

        public static Color getPassFailColorFromMargin(float margin)
        {
            // A negative margin is failing. Zero counts as a pass.
            return margin < 0.0f ? Color.Red : Color.Black;
        }
    }
}
