/*
 * Holds the views the controller calls back into. Single views sit in properties that each setter
 * replaces, and stay null until MainForm hands them over; showReference and the unit event handler
 * check for null before use. Refreshable views are gathered in a list, and AutoRefreshAll walks it
 * after each unit event.
 */
using System.Collections.Generic;
using Sigma.Model.Interfaces;

namespace Sigma.Controller
{
    /// <summary>
    /// Holds the views the controller talks back to; MainForm hands them over once it has built
    /// the screens.
    /// </summary>
    public class StrategyChanger
    {
        /// <summary>
        /// Kept in registration order, with no nulls and no repeats, because AddAutoRefreshViews is
        /// the only way in.
        /// </summary>
        private readonly List<IViewAutoRefreshValueDisplay> mAutoRefreshViews = new List<IViewAutoRefreshValueDisplay>();
        /// <summary>
        /// This list and the next one take any object, including null and repeats.
        /// </summary>
        private readonly List<object> mTestButtonViews = new List<object>();
        private readonly List<object> mAutotestUpdateHeaders = new List<object>();

        public IViewMasterView MasterView { get; private set; }
        public IViewTopBar TopBarView { get; private set; }
        public IControllerTouchLensOperation TouchLensOperation { get; private set; }
        public IViewToneOps ToneOps { get; private set; }
        public IViewAutoRefreshValueDisplay AutoRefreshViewData { get; private set; }
        public object AutotestEventFinishNotification { get; private set; }
        public IViewLearnNvp ViewLearnNvp { get; private set; }
        public IViewInspectionProbe ViewInspectionProbe { get; private set; }
        public IViewPowerMeter ViewPowerMeter { get; private set; }
        public IViewSetReferenceUpdate ViewMPOReference { get; private set; }
        public IViewSetReferenceUpdate ViewSetReferenceUpdate { get; private set; }

        public void ChangeMasterView(IViewMasterView v) { MasterView = v; }
        public void ChangeTopBarView(IViewTopBar v) { TopBarView = v; }
        public void ChangeTouchLensOperation(IControllerTouchLensOperation t) { TouchLensOperation = t; }
        public void SetIViewToneOps(IViewToneOps t) { ToneOps = t; }

        /// <summary>
        /// Views whose shown values are refreshed when settings change; a strategy that does not
        /// build a view hands null, which is left out.
        /// </summary>
        public void AddAutoRefreshViews(IViewAutoRefreshValueDisplay v)
        {
            // Without the Contains check, a view registered twice would refresh twice on every
            // AutoRefreshAll.
            if (v != null && !mAutoRefreshViews.Contains(v)) { mAutoRefreshViews.Add(v); }
        }

        /// <summary>
        /// This is a single slot, not a list entry: a second call replaces the first view. A view
        /// that is both here and in the list refreshes twice.
        /// </summary>
        public void AddAutoRefreshViewData(IViewAutoRefreshValueDisplay v) { AutoRefreshViewData = v; }
        public void AddIViewTestButton(object v) { mTestButtonViews.Add(v); }
        public void ChangeAutotestEventFinishNotification(object v) { AutotestEventFinishNotification = v; }
        public void AddAutotestUpdateHeaders(object v) { mAutotestUpdateHeaders.Add(v); }
        public void ChangeViewLearnNvp(IViewLearnNvp v) { ViewLearnNvp = v; }
        public void ChangeViewInspectionProbe(IViewInspectionProbe v) { ViewInspectionProbe = v; }
        public void ChangeViewPowerMeter(IViewPowerMeter v) { ViewPowerMeter = v; }
        public void ChangeViewMPOReference(IViewSetReferenceUpdate v) { ViewMPOReference = v; }
        public void ChangeViewSetReferenceUpdate(IViewSetReferenceUpdate v) { ViewSetReferenceUpdate = v; }

        /// <summary>
        /// Refreshes every registered view, the data view included.
        /// </summary>
        public void AutoRefreshAll()
        {
            // The listed views refresh first, in the order they were added; the data view comes
            // last and is skipped while it is null.
            foreach (IViewAutoRefreshValueDisplay v in mAutoRefreshViews) { v.AutoRefreshDisplay(); }
            if (AutoRefreshViewData != null) { AutoRefreshViewData.AutoRefreshDisplay(); }
        }
    }
}
