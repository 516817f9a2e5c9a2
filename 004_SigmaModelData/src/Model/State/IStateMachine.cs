using Sigma.Model.Data;

namespace Sigma.Model.State
{
    public delegate void DelegateUIStateChanged(UIStates state);

    /// <summary>
    /// The UI state machine: the current state, the states visited before it (for Back), and the
    /// event MainForm listens to for switching screens.
    /// </summary>
    public interface IStateMachine
    {
        event DelegateUIStateChanged UIStateChanged;

        UIStates CurrentState { get; }
        MainUIStates MainUiStates { get; set; }

        UIStates GetCurrentState();
        void SetCurrentState(UIStates state);
        /// <summary>
        /// resetHistory: the state is a starting point (front keys, EULA, idle); Back from it goes
        /// nowhere.
        /// </summary>
        void SetCurrentState(UIStates state, bool resetHistory);
        void SetCurrentStateIfNotUndefined(UIStates state);
        void BackPrevUIState();
        void BackPrevUIStateNumJumps(int jumps);
        /// <summary>
        /// Changes the current state in place (a tab of the same screen) without raising the
        /// event and without a history entry.
        /// </summary>
        void UpdateCurrentLevel(UIStates state);
    }
}
