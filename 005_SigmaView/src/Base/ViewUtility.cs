using System.Windows.Forms;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    /// <summary>
    /// Runs a view method on the thread that owns the control: at once when already there, else
    /// through Invoke.
    /// </summary>
    public static partial class ViewUtility
    {
        public static void ViewMethodAutoInvokeIfNeeded(Control c, DelegateVoidReturnVoidParam del)
        {
            if (c.InvokeRequired)
            {
                c.Invoke(del);
            }
            else
            {
                del();
            }
        }
    }
}
