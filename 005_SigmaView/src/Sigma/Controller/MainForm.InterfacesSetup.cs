using Sigma.Model.Data;
using Sigma.Model.State;

namespace Sigma.Controller
{
    public partial class MainForm
    {
        /// <summary>
        /// Builds the model facade and the controller for the unit, takes the state machine from
        /// it and joins its state changes to OnUIStateChangedWithBeginInvoke, builds the event
        /// controller, and hands the device object to SigmaViewProgram for the crash path's reboot.
        /// </summary>
        private void InterfacesSetup(UnitInfoData unitinfodata)
        {
            ModelMediatorFacade lmodel = new ModelMediatorFacade();
            mAbstractActionController = new GenericActionController(lmodel);

            mIStateMachineController = lmodel.StateMachineController;
            mIStateMachineController.UIStateChanged += OnUIStateChangedWithBeginInvoke;

            mEventController = new EventController(lmodel.DalrovoFacade.Common, this);

            SigmaViewProgram.SetDalrovoDllCommon(lmodel.DalrovoFacade.Common);
        }
    }
}
