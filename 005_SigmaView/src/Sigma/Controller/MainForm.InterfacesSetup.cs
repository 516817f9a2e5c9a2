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
            // A stick put in or taken out shows or hides the status bar's USB icon, which opens
            // the USB menu.
            mEventController.UnitEventArrived += e =>
            {
                IViewTopBar l_topbar = mAbstractActionController.StrategyChanger.TopBarView;
                if (l_topbar != null && (e == DalrovoPcKit.UnitEvent.UsbInserted || e == DalrovoPcKit.UnitEvent.UsbRemoved))
                {
                    l_topbar.ToggleUsb(e == DalrovoPcKit.UnitEvent.UsbInserted);
                }
            };

            SigmaViewProgram.SetDalrovoDllCommon(lmodel.DalrovoFacade.Common);
        }
    }
}
