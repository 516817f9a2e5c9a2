/*
 * Lets the user take a test reference and keep it. The page opens in a selection state, where two
 * buttons lead to the copper and fiber reference screens. setStrategy switches which controls are
 * shown for each state. Run asks the controller to perform the set reference, and the result comes
 * back later through UpdateReference, which stores it, shows it and enables Save. A change of
 * language redraws the stored reference.
 */
using System;
using System.Windows.Forms;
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
    /// Set Reference screen: runs the set
    /// reference, shows the reference the controller hands back (per pair on copper) and saves it.
    /// </summary>
    public class ToolsSetReferencePage : PlainScreen, IViewSetReferenceUpdate
    {
        private Button mButtonCu;
        private Button mButtonFx;
        private Button mButtonRun;
        private Button mButtonSave;
        private Label mLabelReference;
        /// <summary>
        /// Stays null until UpdateReference is called, and showReference reads its members without
        /// a check.
        /// </summary>
        private SigmaTestResult mReference;
        public ToolsSetReferencePage()
            : base(LanguageKey.SET_REFERENCE_PAGE)
        {
            mButtonCu = AddStateButton(LanguageKey.COPPER, UIStates.ToolsSetRefCuMenu);
            mButtonFx = AddStateButton(LanguageKey.FIBER, UIStates.ToolsSetRefFxMenu);
            mButtonRun = AddButton(LanguageKey.SET_REFERENCE_PAGE);
            mButtonRun.Click += new System.EventHandler(this.mButtonRun_Click);
            mLabelReference = AddLine(LanguageKey.NO_REFERENCE_TAKEN);
            mLabelReference.Height = 100;
            mButtonSave = AddButton(LanguageKey.SAVE_REFERENCE);
            // Save stays disabled until UpdateReference stores a reference, so the click handler
            // has one to pass.
            mButtonSave.Enabled = false;
            mButtonSave.Click += new System.EventHandler(this.mButtonSave_Click);
            // Must come after every control is created, because setStrategy sets their Visible
            // properties.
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
            // RefSelect gives the page title, Cu gives the copper title, and every other state
            // gives the fiber title.
            SetText(uiLabelTitle, state == SetRefState.RefSelect ? LanguageKey.SET_REFERENCE_PAGE : (state == SetRefState.Cu ? LanguageKey.SET_REFERENCE_CU : LanguageKey.SET_REFERENCE_FIBER));
            mButtonCu.Visible = mButtonFx.Visible = state == SetRefState.RefSelect;
            mButtonRun.Visible = state != SetRefState.RefSelect;
            // Only the copper state shows the reference text and Save; the fiber state shows just
            // Run.
            mLabelReference.Visible = mButtonSave.Visible = state == SetRefState.Cu;
        }

        private void mButtonRun_Click(object sender, EventArgs e)
        {
            // Nothing is read back here; the page shows a reference only when UpdateReference is
            // called.
            mAbstractActionController.AutoTestOps.performSetReference(true);
        }

        /// <summary>
        /// The reference taken: the length and loop resistance of each pair of the reference cords.
        /// </summary>
        public void UpdateReference(SigmaTestResult reference)
        {
            mReference = reference;
            showReference();
            mButtonSave.Enabled = true;
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            base.ChangeFontAndDisplayText(langMgr);
            // Rebuilds the text so the heading and "Pair" appear in the new language; it is
            // skipped before any reference arrives.
            if (mReference != null) { showReference(); }
        }

        private void showReference()
        {
            SigmaTestResult reference = mReference;
            string l_text = GetString(LanguageKey.REFERENCE_TAKEN) + " " + reference.autotestInfoCommonManaged.timeStamp.ToString("g");
            CuTestResultFullManaged l_cu = reference.cuTestResultFullManaged;
            // The loop runs zero times when there is no copper result or no lengths, which leaves
            // just the heading. It expects loopResistanceOhm to have at least as many entries as
            // pairLengthMeters.
            for (int p = 0; l_cu != null && l_cu.pairLengthMeters != null && p < l_cu.pairLengthMeters.Length; p++)
            {
                // For example, pair index 0 with 12.26 Ohm becomes "Pair 1: <length>, 12.3 Ohm".
                l_text += Environment.NewLine + string.Format(GetString(LanguageKey.PAIR) + " {0}: {1}, {2:0.0} Ohm", p + 1, Sigma.View.Autotest.ResultScreen.FormatLength(l_cu.pairLengthMeters[p]), l_cu.loopResistanceOhm[p]);
            }
            mLabelReference.Text = l_text;
        }

        private void mButtonSave_Click(object sender, EventArgs e)
        {
            SaveReference(mReference, mButtonSave);
        }
    }
}
