using System.Windows.Forms;
using Resco.UIElements;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
    /// <summary>
    /// What the setup screens do after a pick in an option view, and their timed refresh.
    /// </summary>
    public static partial class ViewUtility
    {
        /// <summary>
        /// A pick that leads to another screen keeps its row marked; any other pick is cleared,
        /// so the same row can be picked again.
        /// </summary>
        public static void UiOptionViewBehaviorAfterItemSelected(bool itemLeadsOn, UIOptionView view)
        {
            if (!itemLeadsOn)
            {
                view.SelectedItem = null;
            }
        }

        /// <summary>
        /// Runs the refresh on the control's thread, only while the control is shown.
        /// </summary>
        public static void AutoRefreshDisplayIfVisible(DelegateVoidReturnVoidParam refresh, Control c)
        {
            ViewMethodAutoInvokeIfNeeded(c, delegate()
            {
                if (c.Visible)
                {
                    refresh();
                }
            });
        }
    }
}
