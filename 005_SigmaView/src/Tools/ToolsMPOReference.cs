using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// MPO Reference screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsMPOReference : PlainScreen
    {
        public ToolsMPOReference()
            : base("MPO Reference")
        {
        }

        /// <summary>
        /// What the screen runs: setting the MPO reference or mapping the fibers.
        /// </summary>
        public abstract class ABaseStrategy
        {
            public abstract string Title { get; }
        }

        public class MPOSetReferenceMode : ABaseStrategy
        {
            public override string Title { get { return "MPO Set Reference"; } }
        }

        public class MPOFiberMapMode : ABaseStrategy
        {
            public override string Title { get { return "MPO Fiber Map"; } }
        }

        public void setStrategy(ABaseStrategy s)
        {
            uiLabelTitle.Text = s.Title;
        }
    }
}
