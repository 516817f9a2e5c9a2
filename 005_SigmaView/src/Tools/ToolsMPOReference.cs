/*
 * Runs an MPO reference or a fiber map and shows the outcome, with the mode set by setStrategy.
 * Run asks AutoTestOps to perform the set reference with a flag from the strategy. The result
 * returns through UpdateReference, which keeps it, enables Save and redraws. showReference alone
 * builds the label text, and it runs after a mode change, a language change and each new result.
 * Until a result arrives, the label keeps its starting text and Save stays disabled.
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
    /// MPO Reference screen: runs the MPO set
    /// reference or fiber map, shows what the controller hands back (the reference per wavelength
    /// and direction, or the channel each fiber arrives at) and saves it.
    /// </summary>
    public class ToolsMPOReference : PlainScreen, IViewSetReferenceUpdate
    {
        private Button mButtonRun;
        private Button mButtonSave;
        private Label mLabelReference;
        /// <summary>
        /// A null strategy is treated as the set-reference mode in both Run and showReference.
        /// </summary>
        private ABaseStrategy mStrategy;
        /// <summary>
        /// The latest result from UpdateReference; Save hands this object on.
        /// </summary>
        private SigmaTestResult mReference;

        public ToolsMPOReference()
            : base(LanguageKey.MPO_SET_REFERENCE)
        {
            mButtonRun = AddButton(LanguageKey.RUN);
            mButtonRun.Click += new System.EventHandler(this.mButtonRun_Click);
            mLabelReference = AddLine(LanguageKey.NO_REFERENCE_TAKEN);
            // The extra height leaves room for the fiber map's line per channel.
            mLabelReference.Height = 260;
            mButtonSave = AddButton(LanguageKey.SAVE);
            mButtonSave.Enabled = false;
            mButtonSave.Click += new System.EventHandler(this.mButtonSave_Click);
        }

        /// <summary>
        /// What the screen runs: setting the MPO reference or mapping the fibers.
        /// </summary>
        public abstract class ABaseStrategy
        {
            public abstract LanguageKey Title { get; }
            /// <summary>
            /// Decides both what Run asks for and how showReference lays out the result.
            /// </summary>
            public abstract bool IsSetReference { get; }
        }

        public class MPOSetReferenceMode : ABaseStrategy
        {
            public override LanguageKey Title { get { return LanguageKey.MPO_SET_REFERENCE; } }
            public override bool IsSetReference { get { return true; } }
        }

        public class MPOFiberMapMode : ABaseStrategy
        {
            public override LanguageKey Title { get { return LanguageKey.MPO_FIBER_MAP; } }
            public override bool IsSetReference { get { return false; } }
        }

        public void setStrategy(ABaseStrategy s)
        {
            mStrategy = s;
            SetText(uiLabelTitle, s.Title);
            showReference();
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            base.ChangeFontAndDisplayText(langMgr);
            showReference();
        }

        private void mButtonRun_Click(object sender, EventArgs e)
        {
            // True for set reference and false for fiber map; if no strategy is set yet, it counts
            // as set reference.
            mAbstractActionController.AutoTestOps.performSetReference(mStrategy == null || mStrategy.IsSetReference);
        }

        public void UpdateReference(SigmaTestResult reference)
        {
            mReference = reference;
            mButtonSave.Enabled = true;
            showReference();
        }

        /// <summary>
        /// The set reference shows the power per wavelength and direction; the fiber map the
        /// far-end channel of each channel.
        /// </summary>
        private void showReference()
        {
            // There is nothing to show before the first result, so the starting text stays.
            if (mReference == null) { return; }
            SigmaTestResult reference = mReference;
            // "g" is the current culture's short date plus short time pattern.
            string l_text = GetString(LanguageKey.REFERENCE_TAKEN) + " " + reference.autotestInfoCommonManaged.timeStamp.ToString("g");
            if (mStrategy == null || mStrategy.IsSetReference)
            {
                FxTestResultFullManaged l_fx = reference.fxTestResultFullManaged;
                if (l_fx != null)
                {
                    CalibrationDataManaged l_cal = l_fx.fiber_test_result_configuration.caliData;
                    // With no wavelength list there are no power lines, only the timestamp line.
                    int[] l_nm = l_fx.wavelengthNm ?? new int[0];
                    // Rows are the two wavelengths; the columns are out (local to remote), then
                    // back (remote to local). Values are stored scaled by 100, so -1234 shows as
                    // -12.34.
                    int[,] l_dbm = { { l_cal.dbm_Wavelength1_LocalToRemote, l_cal.dbm_Wavelength1_RemoteToLocal }, { l_cal.dbm_Wavelength2_LocalToRemote, l_cal.dbm_Wavelength2_RemoteToLocal } };
                    // Capped at two because this table has only two wavelength rows.
                    for (int i = 0; i < l_nm.Length && i < 2; i++)
                    {
                        l_text += Environment.NewLine + string.Format(GetString(LanguageKey.NM_DBM_OUT_BACK), l_nm[i], l_dbm[i, 0] / 100f, l_dbm[i, 1] / 100f);
                    }
                }
            }
            else
            {
                // The map is fetched from PowerMeterOps on every redraw rather than taken from the
                // stored result; entry i is shown against channel i + 1.
                int[] l_map = mAbstractActionController.ModelMediatorFacade.PowerMeterOps.MapMpoFibers();
                for (int i = 0; i < l_map.Length; i++)
                {
                    l_text += Environment.NewLine + string.Format(GetString(LanguageKey.CHANNEL_N), i + 1) + " -> " + l_map[i];
                }
            }
            mLabelReference.Text = l_text;
        }

        private void mButtonSave_Click(object sender, EventArgs e)
        {
            SaveReference(mReference, mButtonSave);
        }
    }
}
