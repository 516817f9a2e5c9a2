using System.Windows.Forms;

namespace Sigma.View.Common
{
    /// <summary>
    /// Checks the views share across screens.
    /// </summary>
    public static class ViewUtilityCrossCut
    {
        public static bool IsDialogResultOkOrYes(DialogResult d)
        {
            return d == DialogResult.OK || d == DialogResult.Yes;
        }
    }
}
