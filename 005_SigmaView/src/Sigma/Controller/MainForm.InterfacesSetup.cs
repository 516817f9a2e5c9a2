using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;

namespace Sigma.Controller
{
    public partial class MainForm
    {
        /// <summary>
        /// Builds the model facade and the controller for the unit, takes the state machine from
        /// it and joins its state changes to OnUIStateChangedWithBeginInvoke, builds the event
        /// controller (handing USB events to the status bar), and hands the device object to
        /// SigmaViewProgram for the crash path's reboot.
        /// </summary>
        private void InterfacesSetup(UnitInfoData unitinfodata)
        {
            ModelMediatorFacade lmodel = new ModelMediatorFacade();
            mAbstractActionController = new GenericActionController(lmodel);

            mIStateMachineController = lmodel.StateMachineController;
            mIStateMachineController.UIStateChanged += OnUIStateChangedWithBeginInvoke;

            mEventController = new EventController(lmodel.DalrovoFacade.Common, this);
            mEventController.UnitEventArrived += new Sigma.Model.Unmanaged.DelegateUnitEvent(this.mEventController_UnitEventArrived);

            SigmaViewProgram.SetDalrovoDllCommon(lmodel.DalrovoFacade.Common);
        }

        /// <summary>
        /// A stick put in or taken out shows or hides the status bar's USB icon, which opens the
        /// USB menu; the TDR's and the power meter's readings go to their tool screens.
        /// </summary>
        private void mEventController_UnitEventArrived(DalrovoPcKit.UnitEvent e)
        {
            IViewTopBar l_topbar = mAbstractActionController.StrategyChanger.TopBarView;
            if (l_topbar != null && (e == DalrovoPcKit.UnitEvent.UsbInserted || e == DalrovoPcKit.UnitEvent.UsbRemoved))
            {
                l_topbar.ToggleUsb(e == DalrovoPcKit.UnitEvent.UsbInserted);
            }
            else if (e == DalrovoPcKit.UnitEvent.TdrMeasured)
            {
                mAbstractActionController.ViewOps.SetViewLearnNvpReading();
            }
            else if (e == DalrovoPcKit.UnitEvent.PowerMeterReading)
            {
                mAbstractActionController.ViewOps.SetViewPowerMeterReading();
            }
        }
    }
}
