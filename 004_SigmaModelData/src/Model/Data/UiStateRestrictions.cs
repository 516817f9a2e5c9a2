/*
 * Decides whether a screen may be pushed onto the state machine over the current one. Each public
 * method reads the current state once and either returns the answer or calls SetCurrentState.
 * IsBusyState is the shared gate, and IsSetupOrToolsState narrows it further by also refusing the
 * test, result and data screens.
 */
using Sigma.Model.State;

namespace Sigma.Model.Data
{
    /// <summary>
    /// Which screens the header bar, the USB stick and F6 may open over the current one: none
    /// while the EULA is pending or a test or a transfer runs.
    /// </summary>
    public static class UiStateRestrictions
    {
        /// <summary>
        /// Busy states block every overlay; UNDEFINED_VALUE counts as busy, so nothing opens before
        /// a state has been set.
        /// </summary>
        private static bool IsBusyState(UIStates state)
        {
            switch (state)
            {
                case UIStates.EulaFirstTime:
                case UIStates.TestProgress:
                case UIStates.Wiremapping:
                case UIStates.ToneGenerator:
                case UIStates.UsbConnected:
                case UIStates.ToolsUpgrade:
                case UIStates.UNDEFINED_VALUE:
                    return true;
                default:
                    return false;
            }
        }

        public static bool HeaderBarUiAllowedToShow(IStateMachine stateMachine)
        {
            return !IsBusyState(stateMachine.GetCurrentState());
        }

        public static void ShowUsbUiIfAllowed(IStateMachine stateMachine)
        {
            // When busy, the request is dropped rather than queued, so the USB screen does not
            // appear later once the state frees up.
            if (HeaderBarUiAllowedToShow(stateMachine)) { stateMachine.SetCurrentState(UIStates.UsbConnected); }
        }

        /// <summary>
        /// Opens the state only from the setup or tools section.
        /// </summary>
        public static void ShowUiIfAllowedOnSetupOrToolsOnly(IStateMachine stateMachine, UIStates state)
        {
            // Example: from DataMenu the request is ignored because DataMenu is in the refusing
            // list, while from a state in neither list the target state opens.
            if (IsSetupOrToolsState(stateMachine.GetCurrentState())) { stateMachine.SetCurrentState(state); }
        }

        private static bool IsSetupOrToolsState(UIStates state)
        {
            // Checked first so that busy states stay refused, even though they would otherwise
            // fall to the default branch of the switch below.
            if (IsBusyState(state)) { return false; }
            switch (state)
            {
                case UIStates.AutoTestCharts:
                case UIStates.AutoTestDCRU_InPairMenu:
                case UIStates.AutoTestDCRU_P2PMenu:
                case UIStates.AutoTestFiberNetworkLimit:
                case UIStates.AutoTestFiberPassFail:
                case UIStates.AutoTestFiberPowerMeterLossResult:
                case UIStates.AutoTestFiberTestType:
                case UIStates.AutoTestLenAndNvpMenu:
                case UIStates.AutoTestLoopResMenu:
                case UIStates.AutoTestMenu:
                case UIStates.AutoTestMenuAlt:
                case UIStates.AutoTestMpoFiberTestType:
                case UIStates.AutoTestMpoLossType:
                case UIStates.AutoTestMpoMap:
                case UIStates.AutoTestResMenu:
                case UIStates.AutoTestStatus:
                case UIStates.AutoTestWiremapAlt:
                case UIStates.DataMenu:
                case UIStates.DataMenuResults:
                case UIStates.DataMenuSub1:
                case UIStates.Data_SubEditPick:
                case UIStates.FilterMenu:
                case UIStates.GetData_CopyLbtToHttpNetwork:
                case UIStates.GetData_CopyLbtToNetwork:
                case UIStates.GetData_SendResultToHttpNetwork:
                case UIStates.GetData_SendResultToNetwork:
                case UIStates.GetData_SendResultToUsb:
                case UIStates.GetData_ZalronexTasks:
                case UIStates.GetData_ZalronexTasks_Screen:
                case UIStates.LocatorTone:
                case UIStates.WirMapDetailsMenu:
                case UIStates.EulaShowAgain:
                    return false;
                // Any state not listed, including values added to UIStates later, counts as setup
                // or tools and is allowed.
                default:
                    return true;
            }
        }
    }
}
