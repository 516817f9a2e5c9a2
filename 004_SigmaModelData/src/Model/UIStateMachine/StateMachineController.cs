/*
 * Keeps the current UI state and a list of earlier states for Back, both guarded by one lock.
 * SetCurrentState records the state being left and then changes the state. The Back methods pop
 * entries from the history. UpdateCurrentLevel replaces the state silently. UIStateChanged is
 * raised only after the lock is released, so handlers never run while holding it.
 */
using System.Collections.Generic;
using Sigma.Model.Data;
using Sigma.Model.State;

namespace Sigma.Model.UIStateMachine
{
    public class StateMachineController : IStateMachine
    {
        private readonly object mLock = new object();
        private readonly List<UIStates> mHistory = new List<UIStates>();
        private UIStates mCurrentState = UIStates.UNDEFINED_VALUE;

        public event DelegateUIStateChanged UIStateChanged;

        /// <summary>
        /// The section the front keys last led to; the unit starts in the setup section.
        /// </summary>
        public MainUIStates MainUiStates { get; set; } = MainUIStates.Setup;

        public UIStates CurrentState { get { lock (mLock) { return mCurrentState; } } }

        public UIStates GetCurrentState() { return CurrentState; }

        public void SetCurrentState(UIStates state)
        {
            SetCurrentState(state, false);
        }

        public void SetCurrentState(UIStates state, bool resetHistory)
        {
            lock (mLock)
            {
                // A reset empties the history. Otherwise the state being left is recorded, except
                // UNDEFINED_VALUE (nothing shown yet) or the same state again, so re-entering a
                // screen adds no extra Back step.
                if (resetHistory) { mHistory.Clear(); }
                else if (mCurrentState != UIStates.UNDEFINED_VALUE && mCurrentState != state) { mHistory.Add(mCurrentState); }
                mCurrentState = state;
            }
            // The event is raised even when the new state equals the old one.
            RaiseChanged(state);
        }

        public void SetCurrentStateIfNotUndefined(UIStates state)
        {
            if (state != UIStates.UNDEFINED_VALUE) { SetCurrentState(state); }
        }

        public void BackPrevUIState()
        {
            BackPrevUIStateNumJumps(1);
        }

        /// <summary>
        /// Goes back the given number of visited states; with no history left the state stays.
        /// </summary>
        public void BackPrevUIStateNumJumps(int jumps)
        {
            UIStates l_state;
            lock (mLock)
            {
                if (mHistory.Count == 0 || jumps < 1) { return; }
                // For example, with history [A, B, C] and jumps 2, the index is 1: the state
                // becomes B and the history shrinks to [A]. If jumps exceeds the count, the index
                // clamps to 0, the oldest state returns and the history empties.
                int l_index = System.Math.Max(0, mHistory.Count - jumps);
                l_state = mHistory[l_index];
                mHistory.RemoveRange(l_index, mHistory.Count - l_index);
                mCurrentState = l_state;
            }
            RaiseChanged(l_state);
        }

        public void UpdateCurrentLevel(UIStates state)
        {
            // Adds no history entry and raises no event, so listeners are not told of this change.
            lock (mLock) { mCurrentState = state; }
        }

        private void RaiseChanged(UIStates state)
        {
            DelegateUIStateChanged l_handler = UIStateChanged;
            if (l_handler != null) { l_handler(state); }
        }
    }
}
