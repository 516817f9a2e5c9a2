/*
 * Controls the MPO light source through PowerMeterOps in two views that setStrategy chooses
 * between: on/off buttons plus a channel button, or twelve channel buttons. Every action writes to
 * PowerMeterOps and then reads its state back into the status line, so the line shows what the
 * model holds rather than what was pressed. The channel button reaches the selector through the
 * state machine, and each selector button carries its channel number in Tag.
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
    /// MPO Light Source screen: the MPO source on
    /// or off, or the channel (1 to 12) it sends on.
    /// </summary>
    public class ToolsMPOLightSource : PlainScreen, IViewCommonSetupBeforeShow
    {
        private const int MPO_CHANNELS = 12;
        private Label mLabelSource;
        private Button mButtonOn;
        private Button mButtonOff;
        private Button mButtonChannel;
        /// <summary>
        /// Index i holds the button for channel i + 1.
        /// </summary>
        private Button[] mButtonChannels = new Button[MPO_CHANNELS];

        public ToolsMPOLightSource()
            : base(LanguageKey.MPO_LIGHT_SOURCE)
        {
            mLabelSource = AddLine("");
            mButtonOn = AddButton(LanguageKey.TURN_SOURCE_ON);
            mButtonOn.Click += new System.EventHandler(this.mButtonOn_Click);
            mButtonOff = AddButton(LanguageKey.TURN_SOURCE_OFF);
            mButtonOff.Click += new System.EventHandler(this.mButtonOff_Click);
            mButtonChannel = AddStateButton(LanguageKey.CHANNEL, UIStates.ToolsMpoLigthSourceChannelSelector);
            for (int i = 0; i < MPO_CHANNELS; i++)
            {
                mButtonChannels[i] = AddButton(string.Format(GetString(LanguageKey.CHANNEL_N), i + 1));
                // Tag is the 1-based channel number, read back both on click and when the label is
                // rebuilt in another language.
                mButtonChannels[i].Tag = i + 1;
                mButtonChannels[i].Click += new System.EventHandler(this.channelButton_Click);
            }
        }

        /// <summary>
        /// What the screen offers: the light source or the channel choice.
        /// </summary>
        public abstract class ABaseStrategy
        {
            public abstract LanguageKey Title { get; }
        }

        public class ChannelSelector : ABaseStrategy
        {
            public override LanguageKey Title { get { return LanguageKey.MPO_CHANNEL; } }
        }

        public class LightSourceSelector : ABaseStrategy
        {
            public override LanguageKey Title { get { return LanguageKey.MPO_LIGHT_SOURCE; } }
        }

        public void setStrategy(ABaseStrategy s)
        {
            SetText(uiLabelTitle, s.Title);
            // Only ChannelSelector shows the channel buttons; any other strategy shows the source
            // controls.
            bool l_channels = s is ChannelSelector;
            mButtonOn.Visible = mButtonOff.Visible = mButtonChannel.Visible = !l_channels;
            foreach (Button b in mButtonChannels) { b.Visible = l_channels; }
        }

        public void SetupBeforeShow()
        {
            showSource();
        }

        public override void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            base.ChangeFontAndDisplayText(langMgr);
            // The channel labels are built from a format and the Tag, so they are rebuilt here for
            // the new language.
            foreach (Button b in mButtonChannels) { b.Text = string.Format(GetString(LanguageKey.CHANNEL_N), b.Tag); }
        }

        private void mButtonOn_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SetMpoLightSource(true);
            showSource();
        }

        private void mButtonOff_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SetMpoLightSource(false);
            showSource();
        }

        private void channelButton_Click(object sender, EventArgs e)
        {
            // The Tag was stored as a boxed int, so the cast back must be to int.
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SelectMpoChannel((int)((Button)sender).Tag);
            showSource();
        }

        private void showSource()
        {
            Sigma.Model.Mediator.PowerMeterOps l_ops = mAbstractActionController.ModelMediatorFacade.PowerMeterOps;
            // A channel of 0 adds nothing. Otherwise the channel is appended: with the source on
            // and channel 3, the line is the on text, a comma, then ON_CHANNEL formatted with 3.
            mLabelSource.Text = GetString(l_ops.MpoLightSourceOn ? LanguageKey.SOURCE_ON : LanguageKey.SOURCE_OFF) + (l_ops.MpoChannel == 0 ? "" : ", " + string.Format(GetString(LanguageKey.ON_CHANNEL), l_ops.MpoChannel));
        }
    }
}
