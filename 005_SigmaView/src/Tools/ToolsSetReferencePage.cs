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
    /// Set Reference screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsSetReferencePage : PlainScreen
    {
        private Button mButtonCu;
        private Button mButtonFx;
        private Button mButtonRun;
        public ToolsSetReferencePage()
            : base("Set Reference")
        {
            mButtonCu = AddStateButton("Copper", UIStates.ToolsSetRefCuMenu);
            mButtonFx = AddStateButton("Fiber", UIStates.ToolsSetRefFxMenu);
            mButtonRun = AddButton("Set Reference");
            mButtonRun.Click += (s, e) => mAbstractActionController.AutoTestOps.performSetReference(true);
            setStrategy(SetRefState.RefSelect);
            ToolsReferenceSections.AttachFiberTop(this, uiPanelBody, mAbstractActionController, ThemeManager);
        }

        private SetRefState mSetRefState;

        /// <summary>
        /// RefSelect offers the copper and fiber reference pages; Cu and Fiber show one of them.
        /// </summary>
        public void setStrategy(SetRefState state)
        {
            mSetRefState = state;
            uiLabelTitle.Text = state == SetRefState.RefSelect ? "Set Reference" : "Set Reference " + state;
            mButtonCu.Visible = mButtonFx.Visible = state == SetRefState.RefSelect;
            mButtonRun.Visible = state != SetRefState.RefSelect;
        }
    }
}
