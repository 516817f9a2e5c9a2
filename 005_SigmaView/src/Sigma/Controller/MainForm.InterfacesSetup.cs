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
        /// controller (handing the unit's events to the status bar), and hands the device object to
        /// SigmaViewProgram for the crash path's reboot.
        /// </summary>
        private void InterfacesSetup(UnitInfoData unitinfodata)
        {
            ModelMediatorFacade lmodel = new ModelMediatorFacade();
            mAbstractActionController = new GenericActionController(lmodel);

            mIStateMachineController = lmodel.StateMachineController;
            mIStateMachineController.UIStateChanged += new DelegateUIStateChanged(this.OnUIStateChangedWithBeginInvoke);

            mEventController = new EventController(lmodel.DalrovoFacade.Common, this);
            mEventController.UnitEventArrived += new Sigma.Model.Unmanaged.DelegateUnitEvent(this.mEventController_UnitEventArrived);

            SigmaViewProgram.SetDalrovoDllCommon(lmodel.DalrovoFacade.Common);
        }

        /// <summary>
        /// The unit's events reach the status bar: a stick put in or taken out shows or hides the
        /// USB icon (it opens the USB menu), the battery reading, the Wi-Fi and Bluetooth icons and
        /// the talk set follow the unit; the TDR's and the power meter's readings go to their tool
        /// screens; then the views registered for refreshing show the new values.
        /// </summary>
        private void mEventController_UnitEventArrived(DalrovoPcKit.UnitEvent e)
        {
            IViewTopBar l_topbar = mAbstractActionController.StrategyChanger.TopBarView;
            if (e == DalrovoPcKit.UnitEvent.TdrMeasured)
            {
                mAbstractActionController.ViewOps.SetViewLearnNvpReading();
            }
            else if (e == DalrovoPcKit.UnitEvent.PowerMeterReading)
            {
                mAbstractActionController.ViewOps.SetViewPowerMeterReading();
            }
            if (l_topbar == null) { return; }
            Sigma.Model.Unmanaged.ABaseDalrovoDllOpsCommon l_unit = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common;
            switch (e)
            {
                case DalrovoPcKit.UnitEvent.UsbInserted:
                case DalrovoPcKit.UnitEvent.UsbRemoved:
                    l_topbar.ToggleUsb(e == DalrovoPcKit.UnitEvent.UsbInserted);
                    break;
                case DalrovoPcKit.UnitEvent.BatteryChanged:
                    mAbstractActionController.ViewOps.SetViewBatteryReading();
                    break;
                case DalrovoPcKit.UnitEvent.WifiChanged:
                    l_topbar.SetWifiVisibility(mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.IsAlreadyConnectedToNetwork());
                    break;
                case DalrovoPcKit.UnitEvent.BluetoothChanged:
                    l_topbar.SetBluetoothVisibility(l_unit.IsBluetoothOn());
                    break;
                case DalrovoPcKit.UnitEvent.TalkSetChanged:
                case DalrovoPcKit.UnitEvent.FarEndConnected:
                case DalrovoPcKit.UnitEvent.FarEndDisconnected:
                    // Stopped (0) and calling (1) show the talk set ready, on call (2) in use; with
                    // no far end it cannot be used.
                    if (!l_unit.IsFarEndConnected(l_unit.GetManagedDualDeviceInfo())) { l_topbar.SetIconTalksetDisabled(); }
                    else if (l_unit.GetTalkSetState() == 2) { l_topbar.SetIconTalksetOnCall(); }
                    else { l_topbar.SetIconTalksetStopped(); }
                    break;
            }
            mAbstractActionController.StrategyChanger.AutoRefreshAll();
        }
    }
}
