using System.Windows.Forms;

namespace Sigma.Model.State
{
    /// <summary>
    /// A front key press; manualInput is false when the autotest was started by the hardware.
    /// </summary>
    public class KeyEventData
    {
        public Keys keys;
        public bool manualInput;

        public KeyEventData(Keys k, bool isManualInput)
        {
            keys = k;
            manualInput = isManualInput;
        }
    }
}
