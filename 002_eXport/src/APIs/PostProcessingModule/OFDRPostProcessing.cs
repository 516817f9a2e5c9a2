using System;
using System.Drawing;
using eXport.Structure;

namespace eXport.APIs.PostProcessingModule
{
    /// <summary>
    /// OFDR post processing: the event map of a result.
    /// </summary>
    public class OFDRPostProcessing
    {
        /// <summary>
        /// Draws the fiber as a line from its start to its last event, with one mark per event at
        /// its distance, green for a passed event and red otherwise.
        /// </summary>
        public static Bitmap getEventMap(OFDRStructure.OFDRTestResults ofdr_test_result)
        {
            const int width = 600, height = 80, margin = 20;
            Bitmap map = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(map))
            {
                g.Clear(Color.White);
                int y = height / 2;
                g.DrawLine(Pens.Black, margin, y, width - margin, y);
                int events = ofdr_test_result.distance == null ? 0 : Math.Min(ofdr_test_result.numEvents, ofdr_test_result.distance.Length);
                int longest = 1;
                for (int i = 0; i < events; i++)
                    longest = Math.Max(longest, ofdr_test_result.distance[i]);
                for (int i = 0; i < events; i++)
                {
                    float x = margin + (width - 2 * margin) * (float)ofdr_test_result.distance[i] / longest;
                    bool passed = ofdr_test_result.result != null && i < ofdr_test_result.result.Length && ofdr_test_result.result[i] == CommonStructure.ResultType.PASS;
                    using (Brush brush = new SolidBrush(passed ? Color.Green : Color.Red))
                        g.FillRectangle(brush, x - 3, y - 12, 6, 24);
                }
            }
            return map;
        }
    }
}
