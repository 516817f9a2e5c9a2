using System;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;

namespace Sigma.Controller
{
    /// <summary>
    /// Who started the autotest: the local unit (averaging with the far end, or a fiber unit on
    /// its own), or the far end rebounding a test or a locator test.
    /// </summary>
    public enum AutoTestInitiator
    {
        Local_AutoAvgTest,
        Local_FiberLocalOnly,
        RemoteRebound_Test,
        RemoteLocatorRebound_TestStntn,
    }

    /// <summary>
    /// Whether the last result was saved and whether it timed out; a result neither saved nor
    /// timed out makes the front keys ask before it is discarded.
    /// </summary>
    public class AutotestStatusData
    {
        public bool ResultSaved = true;
        public bool TimedOut = false;
    }

    /// <summary>
    /// Runs an autotest or a set reference on the device: the progress screen while it runs, the
    /// result screen of the unit type after it, and the saved/discarded state of the result.
    /// </summary>
    public class AutoTestOps
    {
        private readonly AbstractGenericActionController mController;
        private readonly InterLocker mRunLock = new InterLocker();

        public AutoTestOps(AbstractGenericActionController c)
        {
            mController = c;
            AutoTestOpsStatus = new AutotestStatusData();
        }

        public AutoTestInitiator AutoTestInitiatorVar { get; set; }

        public AutotestStatusData AutoTestOpsStatus { get; private set; }

        public bool IsRunning { get; private set; }

        private ModelMediatorFacade Model { get { return mController.ModelMediatorFacade; } }

        /// <summary>
        /// Starts the test AutoTestInitiatorVar names on a pool thread; a test already running is
        /// not started twice. The unit measures its cable against the current test settings under
        /// the current label; the result is held unsaved and shown on the result screen.
        /// </summary>
        public void PerformAutoTest()
        {
            if (!mRunLock.CheckLockAndSetIfFree()) { return; }
            IsRunning = true;
            restrict(true);
            Model.StateMachineController.SetCurrentState(UIStates.TestProgress);
            DelegateVoidReturnVoidParam run = () =>
            {
                SigmaTestResult result = null;
                try
                {
                    result = measure(Model.LabelManagerController.GetCurrentTrimmedLabel());
                }
                finally
                {
                    IsRunning = false;
                    restrict(false);
                    mRunLock.ReleaseLock();
                }
                if (result != null)
                {
                    // The unit sounds the end of the test unless its audio is switched off.
                    if (Model.ManagedSystemSetting.FetchData().AudioEnabled) { Model.DalrovoFacade.Common.Beep(); }
                    mController.StrategyAutotestDataToGuiManager.SetTestResult(TestResultContainerOriginE.Client, result, true);
                    AutoTestOpsStatus.ResultSaved = false;
                    AutoTestOpsStatus.TimedOut = false;
                    // The progress screen is not kept to go back to: Back from the result leads
                    // to the screen the test started from.
                    Model.StateMachineController.UpdateCurrentLevel(UIStates.UNDEFINED_VALUE);
                    Model.StateMachineController.SetCurrentState(resultState());
                }
                else
                {
                    Model.StateMachineController.SetCurrentState(UIStates.SetupMenu, true);
                }
            };
            ThreadPoolHelper.StaticStart(run);
        }

        public void PerformAutoTest(AutoTestInitiator initiator)
        {
            AutoTestInitiatorVar = initiator;
            PerformAutoTest();
        }

        private SigmaTestResult measure(string label)
        {
            return Model.DalrovoFacade.Common.RunAutotest(Model.ManagedTestSetting.FetchData(), label);
        }

        private void restrict(bool b)
        {
            if (Model.AutotestRestrictions != null) { Model.AutotestRestrictions.Restrict(b); }
        }

        /// <summary>
        /// The first result screen of the unit type.
        /// </summary>
        private UIStates resultState()
        {
            switch (Model.UnitInfo.UnitTypeOnBootUp)
            {
                case UnitInfoOnBootUp.CopperBootUp:
                    return UIStates.AutoTestStatus;
                case UnitInfoOnBootUp.FiberBootup:
                    return UIStates.AutoTestFiberPassFail;
                default:
                    return UIStates.AutoTestMpoFiberTestType;
            }
        }

        /// <summary>
        /// Measures the reference cords on the unit and keeps the measurement as the reference
        /// the reference screens show; isManual tells a key press from a device event (on an MPO
        /// unit, false runs the fiber map).
        /// </summary>
        public void performSetReference(bool isManual)
        {
            if (!mRunLock.CheckLockAndSetIfFree()) { return; }
            IsRunning = true;
            DelegateVoidReturnVoidParam run = () =>
            {
                try
                {
                    SigmaTestResult result = measure("Reference");
                    if (result != null && Model.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup)
                    {
                        // A fiber reference (the power through the reference cords per wavelength
                        // and direction) is shown (and can be saved) on the reference screen.
                        FiberReferenceOps.TakeReference(Model.DalrovoFacade.Common, result);
                        mController.StrategyAutotestDataToGuiManager.SetTestResult(TestResultContainerOriginE.Client, result, true);
                        AutoTestOpsStatus.ResultSaved = false;
                        Model.StateMachineController.SetCurrentState(UIStates.AutoTestFiberTestType);
                    }
                    else if (result != null)
                    {
                        mController.StrategyAutotestDataToGuiManager.SetTestResult(TestResultContainerOriginE.Server, result, false);
                        showReference(result, isManual);
                    }
                }
                finally
                {
                    IsRunning = false;
                    mRunLock.ReleaseLock();
                }
            };
            ThreadPoolHelper.StaticStart(run);
        }

        /// <summary>
        /// The reference goes to the screen that shows and saves it: the copper set-reference
        /// page, or on an MPO unit the MPO reference screen (the fiber map when isManual is false).
        /// </summary>
        private void showReference(SigmaTestResult result, bool isManual)
        {
            IViewSetReferenceUpdate view;
            UIStates state;
            if (Model.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.CopperBootUp)
            {
                view = mController.StrategyChanger.ViewSetReferenceUpdate;
                state = UIStates.ToolsSetRefCuMenu;
            }
            else
            {
                FiberReferenceOps.TakeReference(Model.DalrovoFacade.Common, result);
                view = mController.StrategyChanger.ViewMPOReference;
                state = isManual ? UIStates.MpoSetRefMenu : UIStates.MpoMapMainMenu;
            }
            if (view == null) { return; }
            mController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(() => view.UpdateReference(result));
            Model.StateMachineController.SetCurrentState(state);
        }

        /// <summary>
        /// Hands the saved cable and limit settings down as the current test settings.
        /// </summary>
        public void PushManagedTestSettingsToTestSettingsUnmanaged()
        {
            ConsolidatedSettings s = Model.ManagedTestSetting.FetchData();
            Model.TestSettingOps.PushManagedTestSettings(s.TestSettingsFx.fiber_cable, TestSettingParameterUpdate.FiberCable);
        }

        public void DiscardTestResult()
        {
            Model.TestResultsContainer.ClearAllTestResults();
            AutoTestOpsStatus.ResultSaved = true;
        }

        /// <summary>
        /// Stops a running test and goes to the given state; stopDevice also stops the device.
        /// </summary>
        public void abortCurrentAutoTestDueToError(UIStates state, bool stopDevice)
        {
            if (stopDevice) { Model.DalrovoFacade.Common.StopAutotest(); }
            AutoTestOpsStatus.ResultSaved = true;
            Model.StateMachineController.SetCurrentState(state);
        }
    }
}
