using System.Windows.Forms;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    /// <summary>
    /// Runs a view method on the thread that owns the control: at once when already there, else
    /// queued to it (BeginInvoke), so a caller that holds the UI thread waiting cannot deadlock.
    /// </summary>
    public static class ViewUtility
    {
        public static void ViewMethodAutoInvokeIfNeeded(Control c, DelegateVoidReturnVoidParam del)
        {
            if (c.InvokeRequired)
            {
                c.BeginInvoke(del);
            }
            else
            {
                del();
            }
        }

        /// <summary>
        /// Runs the refresh only while the view is shown.
        /// </summary>
        public static void AutoRefreshDisplayIfVisible(DelegateVoidReturnVoidParam refresh, Control c)
        {
            ViewMethodAutoInvokeIfNeeded(c, () => { if (c.Visible) { refresh(); } });
        }

        /// <summary>
        /// After a row was picked the selection is cleared, so the same row can be picked again;
        /// an empty pick is cleared too.
        /// </summary>
        public static void UiOptionViewBehaviorAfterItemSelected(bool itemSelected, Resco.UIElements.UIOptionView view)
        {
            view.SelectedItem = null;
        }
    }
}
