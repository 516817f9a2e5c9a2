using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Resistance screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class AutotestResDCRU : ResultScreen
    {
        public AutotestResDCRU()
            : base("Resistance")
        {
        }

        /// <summary>
        /// Shows the resistance table the given type names.
        /// </summary>
        public void resettab(ResistanceMenuType type)
        {
            uiLabelTitle.Text = type.ToString().Replace('_', ' ');
        }
    }
}
