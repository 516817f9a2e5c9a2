using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Autotest;
using Sigma.View.Base;

namespace Sigma.Controller
{
    /// <summary>
    /// What the views reach the program through: the model objects (ModelMediatorFacade), the
    /// views the controller talks back to (StrategyChanger), and the operations on them
    /// (AutoTestOps, ControllerOps, ViewOps, ...). One instance is shared by every view.
    /// </summary>
    public abstract class AbstractGenericActionController
    {
        protected AbstractGenericActionController(ModelMediatorFacade m)
        {
            ModelMediatorFacade = m;
            StrategyChanger = new StrategyChanger();
            ControllerFacade = new ControllerFacade(StrategyChanger);
            ViewUtilityController = new ViewUtilityController(StrategyChanger);
            ControllerOps = new ControllerOps(this);
            ViewOps = new ViewOps(this);
            AutoTestOps = new AutoTestOps(this);
            StrategyAutotestDataToGuiManager = new StrategyAutotestDataToGuiManager(this);
            InterfaceSwitchingManager = new InterfaceSwitchingManager(this);
            AutoTestDataDisplayOps = new AutoTestDataDisplayOps(this);
            SerialWrapper = new SerialWrapper();
        }

        public ModelMediatorFacade ModelMediatorFacade { get; private set; }
        public ControllerFacade ControllerFacade { get; private set; }
        public StrategyChanger StrategyChanger { get; private set; }
        public ViewUtilityController ViewUtilityController { get; private set; }
        public ControllerOps ControllerOps { get; private set; }
        public ViewOps ViewOps { get; private set; }
        public AutoTestOps AutoTestOps { get; private set; }
        public StrategyAutotestDataToGuiManager StrategyAutotestDataToGuiManager { get; private set; }
        public InterfaceSwitchingManager InterfaceSwitchingManager { get; private set; }
        public ABaseAutoTestDataDisplay AutoTestDataDisplayOps { get; private set; }
        public SerialWrapper SerialWrapper { get; private set; }

        /// <summary>
        /// The message box the model facade holds; MainForm sets it once the skin exists.
        /// </summary>
        public ISigmaMessageBox SigmaMessageBox
        {
            get { return ModelMediatorFacade.SigmaMessageBox; }
        }

        public IViewKeyboardInputBox ViewKeyboardInputBox { get; private set; }

        public void ChangeKeyBoardViewInputBox(IViewKeyboardInputBox k)
        {
            ViewKeyboardInputBox = k;
        }

        public IDataViewList DataViewList { get; set; }

        public IAutotestCommonSaving AutotestCommonSaving { get; set; }

        /// <summary>
        /// From here on keys and events are no longer acted on.
        /// </summary>
        public void ControllerOps_ShutdownActionController()
        {
            ControllerOps.SetControllerReadyState(false);
        }
    }

    /// <summary>
    /// The controller MainForm builds.
    /// </summary>
    public class GenericActionController : AbstractGenericActionController
    {
        public GenericActionController(ModelMediatorFacade m)
            : base(m)
        {
        }
    }

    /// <summary>
    /// Controller-level operations the views start: the language change runs through the master
    /// view.
    /// </summary>
    public class ControllerFacade
    {
        private readonly StrategyChanger mStrategyChanger;

        public ControllerFacade(StrategyChanger s)
        {
            mStrategyChanger = s;
        }

        public IChangeLanguage LanguageChange
        {
            get { return mStrategyChanger.MasterView as IChangeLanguage; }
        }
    }

    /// <summary>
    /// Runs view code on the thread of the master view.
    /// </summary>
    public class ViewUtilityController
    {
        private readonly StrategyChanger mStrategyChanger;

        public ViewUtilityController(StrategyChanger s)
        {
            mStrategyChanger = s;
        }

        public void ViewMethodAutoInvokeIfNeeded(Control c, DelegateVoidReturnVoidParam del)
        {
            ViewUtility.ViewMethodAutoInvokeIfNeeded(c, del);
        }

        public void ViewMethodAutoInvokeIfNeeded(DelegateVoidReturnVoidParam del)
        {
            Control c = mStrategyChanger.MasterView as Control;
            if (c == null || c.IsDisposed || !c.IsHandleCreated)
            {
                del();
                return;
            }
            ViewUtility.ViewMethodAutoInvokeIfNeeded(c, del);
        }
    }

    /// <summary>
    /// Ready flag: keys and events are only acted on once start-up has finished.
    /// </summary>
    public class ControllerOps
    {
        private readonly AbstractGenericActionController mController;
        private volatile bool mReady;

        public ControllerOps(AbstractGenericActionController c)
        {
            mController = c;
        }

        public void Initialize()
        {
            mReady = false;
        }

        public void SetControllerReadyState(bool b)
        {
            mReady = b;
        }

        public bool IsControllerReady()
        {
            return mReady;
        }

        /// <summary>
        /// True while an autotest or set reference is running.
        /// </summary>
        public bool ControllerBusyAtAutotest()
        {
            return mController.AutoTestOps.IsRunning;
        }
    }

    /// <summary>
    /// Updates views from device readings.
    /// </summary>
    public class ViewOps
    {
        private readonly AbstractGenericActionController mController;

        public ViewOps(AbstractGenericActionController c)
        {
            mController = c;
        }

        public void SetViewBatteryReading()
        {
            IViewTopBar topbar = mController.StrategyChanger.TopBarView;
            if (topbar == null) { return; }
            PowerStatusManaged p = mController.ModelMediatorFacade.DalrovoFacade.Common.GetPowerStatus();
            mController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(() => topbar.SetBatteryLevel(p));
        }

        /// <summary>
        /// The delay the unit's TDR measured goes to the Learn NVP screen, which is shown.
        /// </summary>
        public void SetViewLearnNvpReading()
        {
            IViewLearnNvp view = mController.StrategyChanger.ViewLearnNvp;
            if (view == null) { return; }
            float delay = mController.ModelMediatorFacade.CopperToolsOps.TdrDelayNs;
            mController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(() => view.UpdateTdrDelay(delay));
            if (mController.ModelMediatorFacade.StateMachineController.CurrentState != UIStates.ToolsLearnNvp)
            {
                mController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.ToolsLearnNvp);
            }
        }

        /// <summary>
        /// The unit's power meter reading goes to the power meter screen showing.
        /// </summary>
        public void SetViewPowerMeterReading()
        {
            IViewPowerMeter view = mController.StrategyChanger.ViewPowerMeter;
            if (view == null) { return; }
            DalrovoPcKit.PowerMeterReading reading = mController.ModelMediatorFacade.PowerMeterOps.ReadPowerMeter();
            mController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(() => view.UpdatePowerMeter(reading));
        }

        /// <summary>
        /// The inspection probe looks at the end faces in the mode chosen; the inspection screen
        /// shows what it saw.
        /// </summary>
        public void SetViewInspectionProbeReading()
        {
            IViewInspectionProbe view = mController.StrategyChanger.ViewInspectionProbe;
            if (view == null) { return; }
            DalrovoPcKit.EndFaceInspection inspection = mController.ModelMediatorFacade.InspectionProbeOps.RunProbe();
            mController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(() => view.UpdateInspection(inspection));
        }
    }
}
