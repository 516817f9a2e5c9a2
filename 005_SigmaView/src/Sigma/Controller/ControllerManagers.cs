using Sigma.Model.Data;
using Sigma.Model.Localization;

namespace Sigma.Controller
{
    /// <summary>
    /// The saved result the result screens show.
    /// </summary>
    public interface IStrategyAutotestDataToGui
    {
        SigmaTestResult GetSigmaTestResult();
    }

    /// <summary>
    /// Hands a result to the result screens: held in the model's result container, shown by the
    /// screen the state names.
    /// </summary>
    public class StrategyAutotestDataToGuiManager : IStrategyAutotestDataToGui
    {
        private readonly AbstractGenericActionController mController;
        private TestResultContainerOriginE mOrigin = TestResultContainerOriginE.Client;

        public StrategyAutotestDataToGuiManager(AbstractGenericActionController c)
        {
            mController = c;
        }

        public IStrategyAutotestDataToGui IStrategyAutotestDataToGui { get { return this; } }

        /// <summary>
        /// isCurrent makes this result the one the screens show.
        /// </summary>
        public void SetTestResult(TestResultContainerOriginE origin, SigmaTestResult result, bool isCurrent)
        {
            mController.ModelMediatorFacade.TestResultsContainer.SetTestResult(origin, result);
            if (isCurrent) { mOrigin = origin; }
        }

        public SigmaTestResult GetSigmaTestResult()
        {
            return mController.ModelMediatorFacade.TestResultsContainer.GetTestResult(mOrigin);
        }
    }

    /// <summary>
    /// Whether a result of a test type can be shown on this unit, and the switch of the result
    /// screens to that type.
    /// </summary>
    public interface IDisplaySwitcher
    {
        bool CanSwitchBasedFromUnitInfoBootupType(UnitInfoOnBootUp unitType, TestType testType);
        string GetStringBasedFromUnitInfoAndSelectedTestType(UnitInfoOnBootUp unitType, TestType testType);
        void Switch(TestTypeGroup group, TestType testType);
    }

    /// <summary>
    /// A copper unit shows copper results, a fiber unit fiber and MPO results; both show the
    /// other tests (power meter, inspection probe).
    /// </summary>
    public class DisplaySwitcher : IDisplaySwitcher
    {
        private readonly AbstractGenericActionController mController;

        public DisplaySwitcher(AbstractGenericActionController c)
        {
            mController = c;
        }

        public bool CanSwitchBasedFromUnitInfoBootupType(UnitInfoOnBootUp unitType, TestType testType)
        {
            if (GlobalDictionaries.IsTestTypeOthers(testType)) { return true; }
            if (unitType == UnitInfoOnBootUp.CopperBootUp) { return testType == TestType.LBT; }
            return testType == TestType.LBTCABLEONLY || testType == TestType.FiberRemoteMode || testType == TestType.MTP;
        }

        public string GetStringBasedFromUnitInfoAndSelectedTestType(UnitInfoOnBootUp unitType, TestType testType)
        {
            if (CanSwitchBasedFromUnitInfoBootupType(unitType, testType)) { return null; }
            return mController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.NotaConfiguredUNIT) + testType;
        }

        public void Switch(TestTypeGroup group, TestType testType)
        {
            mController.ModelMediatorFacade.TestViewMind.TestType = testType;
        }
    }

    public class InterfaceSwitchingManager
    {
        public InterfaceSwitchingManager(AbstractGenericActionController c)
        {
            DisplaySwitcher = new DisplaySwitcher(c);
        }

        public IDisplaySwitcher DisplaySwitcher { get; private set; }
    }

    /// <summary>
    /// How the result screens are entered: after a test just run, or for a saved result.
    /// </summary>
    public enum AutotestMenuStrategyE
    {
        ViewLiveResult,
        ViewPostMortemResult,
    }

    public class AutoTestUiMindData
    {
        public AutotestMenuStrategyE strategy;

        public static AutoTestUiMindData GetContainer()
        {
            return new AutoTestUiMindData();
        }
    }

    /// <summary>
    /// Shows the held result on the first result screen of its test type.
    /// </summary>
    public abstract class ABaseAutoTestDataDisplay
    {
        public abstract void ChangeBehaviorAndPrepareViewAndProcessTestResult(AutoTestUiMindData data, bool showNow);
    }

    public class AutoTestDataDisplayOps : ABaseAutoTestDataDisplay
    {
        private readonly AbstractGenericActionController mController;

        public AutoTestDataDisplayOps(AbstractGenericActionController c)
        {
            mController = c;
        }

        public AutotestMenuStrategyE Strategy { get; private set; }

        public override void ChangeBehaviorAndPrepareViewAndProcessTestResult(AutoTestUiMindData data, bool showNow)
        {
            Strategy = data.strategy;
            if (!showNow) { return; }
            UIStates state;
            switch (mController.ModelMediatorFacade.TestViewMind.TestType)
            {
                case TestType.LBT:
                    state = UIStates.AutoTestStatus;
                    break;
                case TestType.MTP:
                    state = UIStates.AutoTestMpoLossType;
                    break;
                default:
                    state = UIStates.AutoTestFiberPassFail;
                    break;
            }
            mController.ModelMediatorFacade.StateMachineController.SetCurrentState(state);
        }
    }
}
