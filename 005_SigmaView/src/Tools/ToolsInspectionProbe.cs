/*
 * Drives the inspection probe screen through three states that setState sets from outside: a main
 * menu that leads to the mode choice or to the run, the mode choice itself, and the run page. The
 * chosen mode is held in the model's InspectionProbeOps, not in this screen, so every refresh
 * reads the mode line from there again. On the run page the Inspect button hands off to ViewOps.
 * Results come back through UpdateInspection, which fills the result label with an overall
 * verdict, the profile and one line per end face.
 */
using System;
using System.Windows.Forms;
using DalrovoPcKit;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Inspection Probe screen: the main page
    /// leads to the mode choice (one end face or an MPO connector's twelve) and to the run, where
    /// the unit's probe inspects the end faces and each is shown with its grade.
    /// </summary>
    public class ToolsInspectionProbe : PlainScreen, IViewAutoRefreshValueDisplay, IViewInspectionProbe
    {
        private Label mLabelMode;
        private Button mButtonSelectMode;
        private Button mButtonRun;
        private Button mButtonSingle;
        private Button mButtonMpo;
        private Button mButtonInspect;
        private Label mLabelResult;

        public ToolsInspectionProbe()
            : base(LanguageKey.INSPECTION_PROBE_TITLE)
        {
            // The mode line stays visible in every state; AutoRefreshDisplay fills its text.
            mLabelMode = AddLine("");
            mButtonSelectMode = AddStateButton(LanguageKey.SELECT_MODE, UIStates.ToolsInspectionProbeSelectMode);
            mButtonRun = AddStateButton(LanguageKey.RUN, UIStates.ToolsInspectionProbeRun);
            mButtonSingle = AddButton(LanguageKey.SINGLE_FIBER);
            // The Tag carries the mode value that modeButton_Click stores, so both mode buttons
            // share one handler.
            mButtonSingle.Tag = InspectionProbeModeE.SingleFiber;
            mButtonSingle.Click += new System.EventHandler(this.modeButton_Click);
            mButtonMpo = AddButton(LanguageKey.MPO_12_FIBERS);
            mButtonMpo.Tag = InspectionProbeModeE.Mpo;
            mButtonMpo.Click += new System.EventHandler(this.modeButton_Click);
            mButtonInspect = AddButton(LanguageKey.INSPECT);
            mButtonInspect.Click += new System.EventHandler(this.mButtonInspect_Click);
            mLabelResult = AddLine("");
            // Taller than a normal line so it can hold the verdict, the profile line and one line
            // per end face.
            mLabelResult.Height = 240;
        }

        private InspectionProbeStateE mState;

        public void setState(InspectionProbeStateE state)
        {
            mState = state;
            SetText(uiLabelTitle, state == InspectionProbeStateE.SelectMode ? LanguageKey.INSPECTION_PROBE_MODE : state == InspectionProbeStateE.RunProbe ? LanguageKey.INSPECTION_PROBE_RUN : LanguageKey.INSPECTION_PROBE_TITLE);
            // Each group of buttons shows in exactly one state; any state other than these three
            // hides all of them and leaves only the mode line.
            mButtonSelectMode.Visible = mButtonRun.Visible = state == InspectionProbeStateE.MainMenu;
            mButtonSingle.Visible = mButtonMpo.Visible = state == InspectionProbeStateE.SelectMode;
            mButtonInspect.Visible = mLabelResult.Visible = state == InspectionProbeStateE.RunProbe;
            AutoRefreshDisplay();
        }

        public void AutoRefreshDisplay()
        {
            // Any mode other than Mpo is shown as single fiber.
            mLabelMode.Text = GetString(LanguageKey.MODE) + ": " + GetString(mAbstractActionController.ModelMediatorFacade.InspectionProbeOps.Mode == InspectionProbeModeE.Mpo ? LanguageKey.MPO_12_FIBERS : LanguageKey.SINGLE_FIBER);
        }

        /// <summary>
        /// The mode picked is kept and the screen goes back to where it came from.
        /// </summary>
        private void modeButton_Click(object sender, EventArgs e)
        {
            // The mode is stored in the model first; BackPrevUIState then returns to the screen
            // this one was reached from.
            mAbstractActionController.ModelMediatorFacade.InspectionProbeOps.Mode = (InspectionProbeModeE)((Button)sender).Tag;
            AutoRefreshDisplay();
            mIStateMachineController.BackPrevUIState();
        }

        private void mButtonInspect_Click(object sender, EventArgs e)
        {
            // Only asks ViewOps for a reading; this screen changes only when UpdateInspection is
            // called with the result.
            mAbstractActionController.ViewOps.SetViewInspectionProbeReading();
        }

        /// <summary>
        /// Each end face with its defects and scratches; the connector passes when every end face
        /// does.
        /// </summary>
        public void UpdateInspection(EndFaceInspection inspection)
        {
            bool l_pass = true;
            string l_text = "";
            // Pass sets the count, so Defects and Scratches must hold at least as many entries. An
            // empty Pass leaves l_pass true and adds no fiber lines. For example, Pass {true,
            // false} gives the FAIL text overall, with fiber 1 shown as PASS and fiber 2 as FAIL.
            for (int i = 0; i < inspection.Pass.Length; i++)
            {
                l_pass &= inspection.Pass[i];
                l_text += string.Format("{0} {1}: ", GetString(LanguageKey.FIBER), i + 1) + string.Format(GetString(LanguageKey.DEFECTS_SCRATCHES), inspection.Defects[i], inspection.Scratches[i])
                    + ", " + GetString(inspection.Pass[i] ? LanguageKey.PASS : LanguageKey.FAIL) + Environment.NewLine;
            }
            // When the test settings hold no inspection profile, the first profile
            // InspectionProbeOps offers is shown instead.
            mLabelResult.Text = GetString(l_pass ? LanguageKey.PASS : LanguageKey.FAIL) + Environment.NewLine + GetString(LanguageKey.INSPECTION_PROFILE) + ": "
                + (mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData().TestSettingsFx.inspectionProfile ?? mAbstractActionController.ModelMediatorFacade.InspectionProbeOps.Profiles[0]) + Environment.NewLine + l_text;
        }
    }
}
