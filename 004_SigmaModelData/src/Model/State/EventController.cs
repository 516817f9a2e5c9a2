using DalrovoPcKit;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Unmanaged;
using Sigma.Model.Interfaces;

namespace Sigma.Model.State
{
    public interface IEventController
    {
        void StartEventMonitoring();
    }

    /// <summary>
    /// The unit's events once monitoring has started: the unit's test button starts an autotest
    /// as F2 would (unless events are turned off); every event is also passed on to
    /// UnitEventArrived for the controller (USB, far end, battery).
    /// </summary>
    public class EventController : IEventController, IEventRestriction
    {
        private readonly ABaseDalrovoDllOpsCommon mCommon;
        private readonly IControllerTouchLensOperation mTouchLens;
        private volatile bool mEventsEnabled = true;
        private bool mStarted;

        public event DelegateUnitEvent UnitEventArrived;

        public EventController(ABaseDalrovoDllOpsCommon common, IControllerTouchLensOperation touchLens)
        {
            mCommon = common;
            mTouchLens = touchLens;
        }

        public void StartEventMonitoring()
        {
            if (mStarted) { return; }
            mStarted = true;
            mCommon.UnitEventReceived += new DelegateUnitEvent(this.OnUnitEvent);
        }

        public void SetEventEnableFlag(bool b)
        {
            mEventsEnabled = b;
        }

        private void OnUnitEvent(UnitEvent e)
        {
            if (!mEventsEnabled) { return; }
            if (e == UnitEvent.AutotestButton) { mTouchLens.InitiateAutoTestFromEvent(false); }
            DelegateUnitEvent l_handler = UnitEventArrived;
            if (l_handler != null) { l_handler(e); }
        }
    }
}
