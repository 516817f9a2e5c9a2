using System;
using System.Windows.Forms;
using Sigma.Model.Mediator;

namespace Sigma.Controller
{
    public partial class MainForm : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONDOWN = 0x0201;

        private System.Windows.Forms.Timer timerIdle;
        private Panel uiPanelLcdOff;

        /// <summary>
        /// Sleep interval and auto power-off: once a second the idle time is checked against the
        /// timing settings. Asleep, the LCD is off and the screen dark until a tap or key; powered
        /// off, the program ends.
        /// </summary>
        private void StartSleepAndPowerOffTiming()
        {
            uiPanelLcdOff = new Panel();
            uiPanelLcdOff.Dock = DockStyle.Fill;
            uiPanelLcdOff.BackColor = System.Drawing.Color.Black;
            uiPanelLcdOff.Visible = false;
            uiPanelLcdOff.Click += new System.EventHandler(this.uiPanelLcdOff_Click);
            Controls.Add(uiPanelLcdOff);

            timerIdle = new System.Windows.Forms.Timer();
            timerIdle.Interval = 1000;
            timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
            timerIdle.Enabled = true;

            Application.AddMessageFilter(this);
            Disposed += new System.EventHandler(this.MainForm_Disposed);
        }

        /// <summary>
        /// Every tap and key restarts the idle time; the one that wakes the unit goes no further.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_LBUTTONDOWN) { return false; }
            return WakeUp();
        }

        private bool WakeUp()
        {
            if (!mAbstractActionController.ModelMediatorFacade.SystemSettingsOps.NoteActivity()) { return false; }
            uiPanelLcdOff.Visible = false;
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnLcd();
            return true;
        }

        private void uiPanelLcdOff_Click(object sender, EventArgs e)
        {
            WakeUp();
        }

        private void timerIdle_Tick(object sender, EventArgs e)
        {
            switch (mAbstractActionController.ModelMediatorFacade.SystemSettingsOps.CheckIdle())
            {
                case IdleAction.Sleep:
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOffLcd();
                    uiPanelLcdOff.BringToFront();
                    uiPanelLcdOff.Visible = true;
                    break;
                case IdleAction.PowerOff:
                    timerIdle.Enabled = false;
                    Close();
                    break;
            }
        }

        private void MainForm_Disposed(object sender, EventArgs e)
        {
            timerIdle.Enabled = false;
            Application.RemoveMessageFilter(this);
        }
    }
}
