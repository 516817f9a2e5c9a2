/*
 * Shows whether the unit's tone generator is on and offers a Stop button that switches it off. The
 * status is read again at each SetupBeforeShow and after each Stop tap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// Tone screen: whether the unit sends its tone down the cable, and a button that stops it.
    /// </summary>
    public class ToningUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label uiLabelTone;
        private Button uiButtonStop;

        public ToningUi()
            : base(LanguageKey.TONE)
        {
            // Starts empty; SetupBeforeShow fills it with the on or off text.
            uiLabelTone = AddLine(string.Empty);
            uiButtonStop = AddButton(LanguageKey.STOP_TONE);
            uiButtonStop.Click += new System.EventHandler(this.uiButtonStop_Click);
        }

        public void SetupBeforeShow()
        {
            bool l_on = mAbstractActionController.ModelMediatorFacade.ToneGeneratorOps.GetToneEnableStatus();
            // The text is looked up with GetString rather than SetText, so it is in the language
            // current at setup time and only changes at the next setup.
            uiLabelTone.Text = GetString(l_on ? LanguageKey.TONE_ON : LanguageKey.TONE_OFF);
            uiButtonStop.Enabled = l_on;
        }

        private void uiButtonStop_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.PsiberFacade.Common.SetToneGen(false);
            // Reads the status back from the tone generator rather than assuming it is off, so the
            // label and the button follow what the unit reports.
            SetupBeforeShow();
        }
    }
}
