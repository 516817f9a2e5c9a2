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
    /// MPO Light Source screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsMPOLightSource : PlainScreen
    {
        public ToolsMPOLightSource()
            : base("MPO Light Source")
        {
        }

        /// <summary>
        /// What the screen offers: the light source or the channel choice.
        /// </summary>
        public abstract class ABaseStrategy
        {
            public abstract string Title { get; }
        }

        public class ChannelSelector : ABaseStrategy
        {
            public override string Title { get { return "MPO Channel"; } }
        }

        public class LightSourceSelector : ABaseStrategy
        {
            public override string Title { get { return "MPO Light Source"; } }
        }

        public void setStrategy(ABaseStrategy s)
        {
            uiLabelTitle.Text = s.Title;
        }
    }
}
