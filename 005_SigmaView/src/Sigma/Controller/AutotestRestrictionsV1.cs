using Sigma.Model.Interfaces;
using Sigma.View.Common;

namespace Sigma.Controller
{
    /// <summary>
    /// What an autotest narrows while it runs: the front keys, the device events that would start
    /// another test, and the status bar's icons; the bar shows its busy cursor meanwhile.
    /// </summary>
    public class AutotestRestrictionsV1
    {
        private readonly ITouchlensRestriction mTouchlensRestriction;
        private readonly IEventRestriction mEventRestriction;
        private readonly HeaderStatusBar mHeaderStatusBar;
        private readonly CheckBoxList mCheckBoxList;

        public AutotestRestrictionsV1(ITouchlensRestriction t, IEventRestriction e, HeaderStatusBar h, CheckBoxList c)
        {
            mTouchlensRestriction = t;
            mEventRestriction = e;
            mHeaderStatusBar = h;
            mCheckBoxList = c;
        }

        public void Restrict(bool restrict)
        {
            mTouchlensRestriction.SetTouchlensEnableFlag(!restrict);
            mEventRestriction.SetEventEnableFlag(!restrict);
            mHeaderStatusBar.SetEnabledProperty(!restrict);
            mHeaderStatusBar.showLoadingCursor(restrict);
        }
    }
}
