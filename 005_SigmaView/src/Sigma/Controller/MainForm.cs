/*
 * Builds the unit's one full-screen window and turns front-panel key presses and UI state changes
 * into switches between on-screen views. The constructor runs a fixed boot sequence: it shows a
 * splash screen, prepares files and unit information, and cycles the touch-button LEDs on a worker
 * thread while the controllers and views are built. It then picks the first screen. A nested
 * strategy, chosen from the boot-up unit type and the probe type, creates the views up front,
 * parks them hidden below the header and stores them in this form's fields. The screen-switch
 * method swaps between these views by showing one and hiding the last. Keys and event-driven
 * autotests pass through a touch-lens input object (standard or MPO), which checks readiness, asks
 * about unsaved results, clears caches and moves the state machine.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.View;
using Sigma.Model.Data;
using System.Collections;
using Sigma.Model.Localization;
using Sigma.Model.State;
using Sigma.Controller;
using Sigma.Model.Utilities;
using Sigma.Model.Interfaces;
using Resco.Controls.Keyboard;
using Resco.Controls.KeyboardPro;
using Key = System.Windows.Forms.Keys;
using Sigma.Model.ViewMind;
using Sigma.View.Common;
using Sigma.View.Base;
using Sigma.View.Skins;
using Sigma.View.AutoTest;
using Sigma.View.Setup;
using Sigma.View.Setup.TestSettings;
using Sigma.View.Data;
using System.Threading;
using Sigma.View.Autotest;
using Sigma.View.Setup.Profile;
using Sigma.View.Setup.SystemSettings;
using Sigma.View.Tools;

namespace Sigma.Controller
{
    public partial class MainForm : Form, 
        IViewMasterView, 
        IControllerTouchLensOperation, 
        IChangeLanguage,
        ITouchlensRestriction
    {
        #region Properties
        /// <summary>
        /// Event source used twice in PostInterfaceSetup. Its monitoring is started there, and it
        /// is handed, as the event restriction, to the autotest restriction object built in the
        /// same method.
        /// </summary>
        private EventController mEventController;
        /// <summary>
        /// Central hub that most of this form reaches the model, controller operations, the
        /// strategy changer and the message box through. It is also copied into the static field of
        /// ABaseTouchlensInput and given to each strategy, so every part of this file shares the
        /// same instance.
        /// </summary>
        private AbstractGenericActionController mAbstractActionController;
        /// <summary>
        /// State machine that the constructor uses to choose the first screen. initCopperUIControls
        /// hands it to CommonView before any view is created.
        /// </summary>
        private IStateMachine mIStateMachineController;
        /// <summary>
        /// Performance logger whose LogTime checkpoints mark the boot stages. The same instance is
        /// passed to the main-form strategy, so its "initCopperUIControls ..." entries land in the
        /// same log.
        /// </summary>
        private ITimePerfLogger itimeperflogger;
        #endregion Properties

        #region Custom User Controls
        /// <summary>
        /// Created first by InitUIs and the only view visible from the start. It is also passed to
        /// AutotestRestrictionsV1, set as the top bar view and registered for auto refresh on both
        /// local and remote units.
        /// </summary>
        private HeaderStatusBar uiHeaderStatusBar;
        /// <summary>
        /// Each view field from here on is filled by a main-form strategy, and some only for local
        /// units or one unit type. A field the chosen strategy does not create stays null, so the
        /// state machine must not request a state whose view was never built.
        /// </summary>
        private USBMenu uiUsbMenu;
        /// <summary>
        /// One instance serves several copy and transfer screens. OnUIStateChanged calls
        /// SetCheckBoxOp with a different CheckBoxListOpE before showing it. It is also given to
        /// the autotest restriction object.
        /// </summary>
        private CheckBoxList uiCheckBoxList;
        private MainSetupMenu uiMainSetupMenu;
        private ProfileMenu uiProfileMenu;
        private ConfigurationMenu uiConfigurationMenu;
        private TestSettingsMenu uiTestSettingsMenu;
        /// <summary>
        /// A single instance is built with a SetupMenuType that depends on the strategy: Limit for
        /// copper, Fiber_Cable for fiber, MPO_Cable for MPO. Each list state then calls
        /// resetSetupMenu to retarget it before it is shown.
        /// </summary>
        private TestSetupMenuTypeA uiTestMenuSetupTypeA;
        private TestOptionMenu uiTestOptionMenu;
        private SystemSettingMenu uiSystemSettingMenu;
        private TimingSetupMenu uiTimingSetupMenu;
        private AudioSetupMenu uiAudioSetupMenu;
        private DateTimeSetupMenu uiDateTimeSetupMenu;
        private DeviceInfoMenu uiDeviceInfoMenu;
        private LanguagesMenu uiLanguageMenu;
        private StorageMenu uiStorageMenu;
        private BatteryMenu uiBatteryMenu;
        private FiberStandardLimitMenu uiFiberStandardLimitMenu;
        private CustomFiberCableUi uiCustomFiberCable;
        private FiberNetworkLimitMenu uiFiberNetworkLimitMenu;
        private LinkValidationMenu uiLinkValidationMenu;
        private InspectionProbeTestSettings uiInspectionProbeTestSettings;
        private MPOCustomLimitMenu uiMPOCustomLimitMenu;
        private CrossOverConfigMenu uiCrossOverConfigMenu;
        private CustomCopperCableUi uiCustomCopperCable;
        private CustomCopperConnectorUi uiCustomCopperConnector;
        private NVPMenu uiNvpMenu;
        private RestoreFactoryMenu uiRestoreFactoryMenu;
        private LabelSourceMainMenu uiLabelSourceMainMenu;
        private LabelSourceSimpleLabel uiLabelSourceSimpleLabel;
        private LabelSourceTemplateLabelUi uiLabelSourceTemplateLabel;
        private LabelSourceFreeformLabel uiLabelSourceFreeformLabel;
        /// <summary>
        /// Together with uiAutoTestDetail, this view is queued by the touch-lens input objects so
        /// that its ProcessBeforeHideTouchLenInput runs before the user leaves the autotest
        /// section.
        /// </summary>
        private AutotestMenu uiAutoTestMenu;
        private AutotestDetail uiAutoTestDetail;
        private AutotestWiremap uiAutoTestWiremap;
        private AutotestCharting uiAutoTestCharting;
        private AutotestFiberReference uiAutoTestFiberReference;
        private AutotestChartingOptionsMenu uiAutotestChartingOptionsMenu;
        private AutotestResistance uiAutotestResistance;
        private AutotestResDCRU uiAutotestResDCRU;
        private AutotestLengthDelay uiAutoTestLengthAndDelay;
        private LocatorCharting uiLocatorCharting;
        private AutotestFiberNetworkLimit uiAutotestFiberNetworkLimit;
        private AutotestFiberLossResult uiAutotestFiberLossResult;
        private AutotestFiberPowerMeterLossResult uiAutotestFiberPowerMeterLossResult;
        private AutotestMPOLoss uiAutotestMPOLoss;
        private AutotestMPOMap uiAutotestMPOMap;
        private AutotestMPO uiAutotestMPO;
        private MainDataMenu uiDataMenuMain;
        /// <summary>
        /// This view is also assigned as the controller's DataViewList. The touch-lens code clears
        /// and reloads it through that reference, and preloadToggleVisibleForm shows and hides it
        /// once at boot.
        /// </summary>
        private TestDataMenuPagination uiDataMenuResultsPagination;
        private ToolsMenu uiToolsMainPage;
        /// <summary>
        /// The constructor presets its strategy to Cu or Fiber from the boot-up unit type. Later,
        /// the set-reference states switch it between RefSelect, Cu and Fiber.
        /// </summary>
        private ToolsSetReferencePage uiToolsSetReferencePage;
        private ToolsDeveloperPage uiToolsDeveloperPage;
        private ToolsLearnNVP uiToolsLearnNVP;
        private ToolsLengthDelay uiToolsLengthDelay;
        private ToolsFactoryCalibration uiToolsFactoryCalibration;
        private ToolsFiberPowerMeter uiToolsFiberPowerMeter;
        private ToolsFiberPowerMeterReading uiToolsFiberPowerMeterReading;
        private ToolsFiberLightSource uiToolsFiberLightSource;
        private ToolsInspectionProbe uiToolsInspectionProbe;
        private ToolsMPOLightSource uiToolsMPOLightSource;
        private ToolsMPOReference uiToolsMPOReference;
        private ToolsMPOPowerMeter uiToolsMPOPowermeter;
        /// <summary>
        /// A generic list view shared by many site, operator, license, limit and custom cable
        /// states. ResetListType selects the list kind and the selection behaviour every time it is
        /// shown.
        /// </summary>
        private ListControlTypeA uiListControlTypeA;
        /// <summary>
        /// List view whose contents come from a strategy object. Each state that uses it passes a
        /// new list strategy (limits, MPO limits, probe profiles or tips) through SetStrategy.
        /// </summary>
        private ListControlTypeB uiListControlTypeB;
        /// <summary>
        /// Built only for local fiber and MPO units. The restore-limit states retarget it through
        /// setStrategy with an Ethernet, channel or custom limit source.
        /// </summary>
        private ListControlTypeC uiListControlTypeC;
        private ToolsNetworkFileTransfer uiToolsNetworkFileTransfer;
        private ToolsNtwFileTransferSelect uiToolsNtwFileTransferSelect;
        private ToolsWirelessNetwork uiToolsWirelessNetworkSetup;
        private ToolsWirelessNetworkAdhoc uiToolsWirelessNetworkAdhoc;
        private ToolsToneGenerator uiToolsToneGenerator;
        private ToolsBluetooth uiToolsBluetooth;
        private ToolsUpgrade uiToolsUpgrade;
        /// <summary>
        /// Built only on local units. The same control is reset into SiteCreate or SiteEdit mode
        /// for the two site-editing states.
        /// </summary>
        private EditableControlTypeA uiEditableControlTypeA;
        private AboutUsUi uiAboutUs;
        private EulaUi uiEulaUi;
        private ProgressUi uiProgressUi;
        private ToningUi uiToningUi;
        private WiremapProgessUI uiWiremapProgessUI;
        #endregion Custom User Controls

        #region PreInitialization
        /// <summary>
        /// Boot order matters here. Every step after InterfacesSetup reaches the hardware and model
        /// through mAbstractActionController, the views must exist before PostInterfaceSetup builds
        /// the restriction object, and the touch-lens input object is assigned only near the end,
        /// so key presses before that point are ignored.
        /// </summary>
        public MainForm()
        {
            #region Setup And Enter Screen

            // This is necessary to ensure Ereader uses the 
            // right method of scaling. Though this needs this 
            // to be set here as this was failing in ereader. 
            // Our Whidbey version is fine with setting it
            // in visual code. Also the upgrade from framework 1
            // to framework 2 alters the designer file line.
            // So be careful there. 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;

            // 272 by 480 pixels is the full screen. The numeric keyboard built in
            // InitializeComponent is 272 wide and 200 tall, docked at y 280, so 280 + 200 = 480
            // puts it exactly on the bottom edge.
            ClientSize = new System.Drawing.Size(272, 480);
            // At the screen's corner as on the unit, not where the desktop would cascade it; the
            // message boxes and keyboards are placed against it.
            StartPosition = FormStartPosition.Manual;
            // With no control box and no border, the client area is the whole window, so nothing
            // can be dragged, minimised or closed from a title bar.
            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            TopMost = false;
            this.ResumeLayout(false);
            // The black form is shown and painted before the splash screen. DoEvents pumps pending
            // window messages so the paint happens while the constructor is still running on the
            // UI thread.
            Show();
            Refresh();
            System.Windows.Forms.Application.DoEvents();

            // The splash is refreshed both before and after DoEvents so that it is fully drawn
            // before the long blocking initialisation below starts.
            SplashScreen lsplashscreen = new SplashScreen();
            lsplashscreen.Refresh();
            lsplashscreen.Show();
            System.Windows.Forms.Application.DoEvents();
            lsplashscreen.Refresh();

            // This runs while the splash is already on screen, and the DoEvents after it lets the
            // splash keep repainting during the call.
            Sigma.Model.Unmanaged.MemoryHelper.SetMemory(84);
            System.Windows.Forms.Application.DoEvents();

            // Creates the two keyboard controls and the component container. This must happen
            // before initCopperUIControls, which wraps rescoCustomKeyb and kbPro into the keyboard
            // input box.
            InitializeComponent();

            #endregion Setup And Enter Screen


            #region Initialization

            // Files are generated, and first-upgrade deletions are done, before UnitInformation
            // reads unit data from file, so that read sees the prepared file set.
            IFileInitializer lfileinit = new FileInitializerv1();
            lfileinit.GenerateInitializedFilesIfNeeded();
            Sigma.Model.Factory_RestoreFactorySettings.DefaultFactorySetting.DeletionsIfFirstUpgrade();

            // Shared checkpoint counter. The first LogTime writes "0" and leaves the counter at 1,
            // so each later stage logs the next integer: "1" after unit info, "2" after
            // InterfacesSetup, and so on.
            int itimecount = 0;
            itimeperflogger = TimePerfLoggerFactory.DefaultPerformanceLogger;
            itimeperflogger.LogTime((itimecount++).ToString());

            UnitInformation lunitinfo = new UnitInformation();
            // The same unit data object is passed to InterfacesSetup and to initCopperUIControls.
            UnitInfoData lunitinfodata = lunitinfo.GetUnitInfoFromFile();
            itimeperflogger.LogTime((itimecount++).ToString());

            // Everything after this dereferences mAbstractActionController and mEventController,
            // so this call has to leave both set.
            InterfacesSetup(lunitinfodata);
            itimeperflogger.LogTime((itimecount++).ToString());

            // Only the KeyDown handler is hooked here. Until mAbstractTouchLensInput is assigned
            // later in the constructor, MainForm_KeyDown's null check drops every key.
            initEvents();
            itimeperflogger.LogTime((itimecount++).ToString());

            // The LED chase runs on its own thread while the views are built and the hardware is
            // initialised. It is stopped only after PostInterfaceSetup returns.
            StartRunningLightThread();
            itimeperflogger.LogTime((itimecount++).ToString());

            // Builds the theme, message box, keyboards and all views. PostInterfaceSetup needs
            // uiHeaderStatusBar and uiCheckBoxList from this step.
            initCopperUIControls(lunitinfodata);
            itimeperflogger.LogTime((itimecount++).ToString());

            PostInterfaceSetup();
            itimeperflogger.LogTime((itimecount++).ToString());

            // Blocks until the LED thread ends. The thread checks the abort flag after each 500 ms
            // step, so the wait here is at most about half a second, and it finishes by lighting
            // the blue LED.
            StopRunningLightThread();
            itimeperflogger.LogTime((itimecount++).ToString());

            // The LCD stays off from here until TurnOnLcd further down. That covers the splash
            // closing, the preload toggling, the language change and the first screen switch.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOffLcd();

            lsplashscreen.Close();
            lsplashscreen.Dispose();

            // The form is painted again now that the splash is gone. Refresh is called on both
            // sides of DoEvents so the redraw finishes before preloading starts.
            Show();
            Refresh();
            System.Windows.Forms.Application.DoEvents();
            Refresh();
            itimeperflogger.LogTime((itimecount++).ToString());

            // Each preload view is briefly made visible while the LCD is still off.
            preloadToggleVisibleForm();
            itimeperflogger.LogTime((itimecount++).ToString());

            // The stored language replaces the English set during initCopperUIControls. True asks
            // for every dynamic control to be re-themed. False skips the lower-level language
            // change, which PostInterfaceSetup already made with this same stored value.
            mAbstractActionController.ControllerFacade.LanguageChange.ChangeLanguage(
                mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData().currentLanguage, 
                true, 
                false);

            // Battery reading and the auto-refresh pass run after the language change, so the
            // refreshed views draw their text in the final language.
            mAbstractActionController.ViewOps.SetViewBatteryReading();
            mAbstractActionController.StrategyChanger.AutoRefreshAll();

            // Both statics of ABaseTouchlensInput are set before either subclass is created below.
            // Every touch-lens input instance reads them instead of holding its own copy.
            ABaseTouchlensInput.GetAbstractGenericActionController(mAbstractActionController);
            ABaseTouchlensInput.SetMainForm(this);

            bool isshoweula = mAbstractActionController.ModelMediatorFacade.EulaViewMind.IsShowEula();

            // When the EULA must be shown, it becomes the first screen, and the branches below set
            // the touch-lens handler without changing state.
            if (isshoweula) { mIStateMachineController.SetCurrentState(UIStates.EulaFirstTime,true); }

            // A non-local unit with an MPO probe gets the MPO input handler and starts on the MPO
            // fiber test type screen with the red LED. Any other combination uses the standard
            // handler and starts on the setup menu.
            if (mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsMPOProbe() &&
                !mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
                // From here on, mAbstractTouchLensInput is non-null, so MainForm_KeyDown and
                // InitiateAutoTestFromEvent can process input.
                mAbstractTouchLensInput = new MPOTouchLensInput();
                if (!isshoweula)
                {
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led2LeftTopRed);
                    mIStateMachineController.SetCurrentState(UIStates.AutoTestMpoFiberTestType);
                }
            }
            else
            {
                // The standard handler covers copper, fiber, and local MPO units.
                mAbstractTouchLensInput = new StandardTouchLensInput();
                if (!isshoweula)
                {
                    mIStateMachineController.SetCurrentState(UIStates.SetupMenu);
                }
            }

            // The Closing handler is attached only after start-up finishes. LostFocus makes sure a
            // hidden form is shown again.
            Closing += new System.ComponentModel.CancelEventHandler(MainForm_Closing);
            this.LostFocus += new EventHandler(MainForm_LostFocus);
            // Added to prevent the numeric
            // keyboard from intercepting 
            // touch lens button press 
            Focus();           
            
            // Turns the screen back on once the first state has been chosen and the form has
            // focus.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnLcd();

            DebuggerFactory.DefaultDebugger.WriteLine("Now App Is Ready!");

            // The hardware layer is told the application is ready before the sleep and power-off
            // timing starts.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.AppIsReady();
            StartSleepAndPowerOffTiming();

            // The half-second delay runs inside the delegate, so the calibration due-date check
            // happens 500 ms after ThreadPoolHelper starts it, by which point the first screen is
            // set.
            DelegateVoidReturnVoidParam ldelverifycalibration = (() =>
            {
                Thread.Sleep(500);
                mAbstractActionController.ModelMediatorFacade.CalibrationOps.VerifyCalibrationDueDate();
            });
            ThreadPoolHelper.StaticStartJoin(ldelverifycalibration);
           
            #endregion Initialization

            // Copper and fiber boots preset the set-reference page to the matching strategy. Any
            // other boot type leaves it as the strategy built it.
            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.CopperBootUp)
            {
                uiToolsSetReferencePage.setStrategy(SetRefState.Cu);
            }
            else if (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup)
            {
                uiToolsSetReferencePage.setStrategy(SetRefState.Fiber);
            }
        }

        /// <summary>
        /// Runs whenever the form loses focus. If it has been hidden, it is shown and repainted. A
        /// visible form is left alone.
        /// </summary>
        void  MainForm_LostFocus(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                Show();
                Refresh();
            }
        }

        /// <summary>
        /// Order matters here. The hardware layer (when requested) and the language manager switch
        /// first. Then the theme font is read from the manager's current font string. Then controls
        /// are re-texted. The keyboard box is null until initCopperUIControls creates it, hence the
        /// check.
        /// </summary>
        public void ChangeLanguage(LanguageID lang,bool changeAllDynamicControls,bool callLowerLevelLanguageChange)
        {
            if (callLowerLevelLanguageChange) { mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.ChangeLanguage(lang); }
            mAbstractActionController.ModelMediatorFacade.LanguageMgrController.ChangeLanguage(lang);
            CommonView.SetThemeManagerFontBasedFromCurrentFontString();
            // ThemeChangeDynamicAllControls also releases the language manager's string arrays
            // after it has visited every control.
            if (changeAllDynamicControls) {ThemeChangeDynamicAllControls(); }
            if (mAbstractActionController.ViewKeyboardInputBox != null)
            {
                mAbstractActionController.ViewKeyboardInputBox.ChangeLanguage(lang);
            }
        }

        void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        #endregion PreInitialization

        #region State Change Methods
        /// <summary>
        /// Hardware, controller and event monitoring come up in a fixed order: lower-level
        /// Common.Initialize, its event thread, ControllerOps.Initialize, the lower-level language,
        /// event monitoring, then the controller ready flag. The ready flag is what lets
        /// ProcessTouchLensInput accept keys.
        /// </summary>
        private void PostInterfaceSetup()
        {
            // Held through the IEventController interface so that StartEventMonitoring can be
            // called below.
            IEventController l_ieventcotroller = mEventController;

            // Each checkpoint below logs "PostInterfaceSetup n", with n increasing by one: 0, 1, 2
            // and so on.
            int i = 0;
            itimeperflogger.LogTime("PostInterfaceSetup " + i++);
			//
			// DalrovoFacade.Common pre initialization
			//
			itimeperflogger.LogTime("PostInterfaceSetup " + i++);
            // Common must be initialised before its event thread starts and before
            // ControllerOps.Initialize uses it.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.Initialize();

			//
			// Event Controller Initialization
			//
			mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.InitializeEventThread();
			//
			// DalrovoController Post Initialization
			//
			itimeperflogger.LogTime("PostInterfaceSetup " + i++);
            // Controller operations are initialised only after the lower-level event thread
            // exists.
            mAbstractActionController.ControllerOps.Initialize();

            // Setting the default language here from
            // the settings data..

            SystemSettingsData lsysdata = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            // The hardware layer receives the saved language before event monitoring starts. The
            // constructor later passes false for the lower-level change for this reason.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.ChangeLanguage(lsysdata.currentLanguage);


			//
			// Event Controller Startup
			//
			itimeperflogger.LogTime("PostInterfaceSetup " + i++);
			// Event monitoring starts only after the controller and language are set, so events
			// arriving now find an initialised controller.
			l_ieventcotroller.StartEventMonitoring();

            //
            // Controller state is now allowed to change
            //
            mAbstractActionController.ControllerOps.SetControllerReadyState(true);
            itimeperflogger.LogTime("PostInterfaceSetup " + i++);
            mAbstractActionController.ControllerOps.SetControllerReadyState(true);
            itimeperflogger.LogTime("PostInterfaceSetup " + i++);

            // Only manage the remote device info when its really 
            // local and belongs only to this device...

            bool IsLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

            // Only a local unit refreshes its data view store and copies the managed test settings
            // into the unmanaged side. A remote unit skips both.
            if (IsLocal)
            {
                mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate();
                mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Update();
                mAbstractActionController.AutoTestOps.PushManagedTestSettingsToTestSettingsUnmanaged();
            }


            // Create the autotest restriction object here
            ITouchlensRestriction itouchlensrestriction = this;
            // The restriction object combines this form (as the touch-lens restriction), the event
            // controller, the header bar and the check box list. This is why initCopperUIControls
            // has to run before this method.
            IEventRestriction ieventrestriction = mEventController;

            mAbstractActionController.ModelMediatorFacade.AutotestRestrictions = 
                new AutotestRestrictionsV1(itouchlensrestriction,ieventrestriction, uiHeaderStatusBar, uiCheckBoxList);


            itimeperflogger.LogTime("PostInterfaceSetup " + i++);

            // An override exists only for a fiber boot. For any other boot it stays null and the
            // block below is skipped.
            ISettingsOverride lsettingsoverride = null;

            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup)
            {
                lsettingsoverride = new FiberSettingsOverride();
            }

            if (lsettingsoverride != null)
            {
                // The fiber override rewrites the managed test settings from the dual device info,
                // and does so only on a local unit.
                if (IsLocal)
                {
                    DualDeviceInfoManaged l_dualdevinfomanaged = 
                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.GetManagedDualDeviceInfo();

                    lsettingsoverride.ChangeConsolidatedSettings(
                        mAbstractActionController.ModelMediatorFacade.ManagedTestSetting, 
                        l_dualdevinfomanaged);
                }
            }
        }
        #endregion State Change Methods

        #region Exit Handling

        /// <summary>
        /// Standard designer disposal. The component container owns kbPro, which
        /// InitializeComponent created with this container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes ExitCleanUp run its body once. A second call finds the flag set and does nothing.
        /// </summary>
        private bool mExitCleanUpPerformed = false;

        /// <summary>
        /// Shuts down the action controller once. The null check covers a form whose construction
        /// stopped before the controller existed.
        /// </summary>
        void ExitCleanUp()
        {
            if (!mExitCleanUpPerformed)
            {
                mExitCleanUpPerformed = true;

                if (mAbstractActionController != null)
                {
                    mAbstractActionController.ControllerOps_ShutdownActionController();
                }
            }
        }

        /// <summary>
        /// The finalizer runs on the runtime's finalizer thread, so ExitCleanUp may execute there
        /// rather than on the UI thread.
        /// </summary>
        ~MainForm()
        {
            ExitCleanUp();
        }

        #endregion Exit Handling

        #region Initialize Components

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled in InitializeComponent with a 2000 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timerDoneInit;
        /// <summary>
        /// Numeric keypad control with a single layout named "Numeric". It starts hidden and is
        /// wrapped by RescoNumericKb in initCopperUIControls.
        /// </summary>
        private Resco.Controls.Keyboard.CustomKeyboard rescoCustomKeyb;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor1;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor2;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor3;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor4;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor5;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor6;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor7;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor8;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor9;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor10;
        /// <summary>
        /// This key sends its text "." instead of a key code, because its KeyValueSource is Text
        /// while the digit keys use Key.
        /// </summary>
        private Resco.Controls.Keyboard.KeyDescriptor keyNumKpPeriod;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor11;
        private Resco.Controls.Keyboard.KeyDescriptor keyDescriptor12;
        /// <summary>
        /// Full on-screen keyboard. Gestures, previews and tap sounds are turned off, and its panel
        /// sits at the bottom centre. It is wrapped by RescoFullKb for KeyboardMode.Full.
        /// </summary>
        private Resco.Controls.KeyboardPro.KeyboardPro kbPro;

        /// <summary>
        /// Lays out a 272 x 200 keypad. The digit columns start at x 0, 70 and 141, each 70 wide.
        /// Rows start at y 0, 50 and 100, each 48 tall. Back occupies the right column (x 212,
        /// width 60) from y 0 to 98, and Enter takes y 100 to 200 in the same column. The bottom
        /// row holds 0 (width 152) and the period key at x 153. The last column ends at 212 + 60 =
        /// 272, the form width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Resco.Controls.Keyboard.Layout layout1 = new Resco.Controls.Keyboard.Layout();
            this.keyDescriptor1 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor2 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor3 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor4 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor5 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor6 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor7 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor8 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor9 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor10 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyNumKpPeriod = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor11 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor12 = new Resco.Controls.Keyboard.KeyDescriptor();
            this.timerDoneInit = new System.Windows.Forms.Timer();
            this.rescoCustomKeyb = new Resco.Controls.Keyboard.CustomKeyboard();
            this.kbPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.SuspendLayout();
            // 
            // keyDescriptor1
            // 
            this.keyDescriptor1.Bounds = new System.Drawing.Rectangle(0, 0, 70, 48);
            this.keyDescriptor1.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor1.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor1.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor1.Keys = System.Windows.Forms.Keys.D7;
            this.keyDescriptor1.KeyText = "D7";
            this.keyDescriptor1.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor1.Name = null;
            this.keyDescriptor1.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor1.Text = "7";
            this.keyDescriptor1.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor2
            // 
            this.keyDescriptor2.Bounds = new System.Drawing.Rectangle(70, 0, 70, 48);
            this.keyDescriptor2.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor2.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor2.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor2.Keys = System.Windows.Forms.Keys.D8;
            this.keyDescriptor2.KeyText = "D8";
            this.keyDescriptor2.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor2.Name = null;
            this.keyDescriptor2.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor2.Text = "8";
            this.keyDescriptor2.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor3
            // 
            this.keyDescriptor3.Bounds = new System.Drawing.Rectangle(141, 0, 70, 48);
            this.keyDescriptor3.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor3.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor3.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor3.Keys = System.Windows.Forms.Keys.D9;
            this.keyDescriptor3.KeyText = "D9";
            this.keyDescriptor3.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor3.Name = null;
            this.keyDescriptor3.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor3.Text = "9";
            this.keyDescriptor3.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor4
            // 
            this.keyDescriptor4.Bounds = new System.Drawing.Rectangle(212, 0, 60, 98);
            this.keyDescriptor4.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor4.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor4.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor4.Keys = System.Windows.Forms.Keys.Back;
            this.keyDescriptor4.KeyText = "Back";
            this.keyDescriptor4.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor4.Name = null;
            this.keyDescriptor4.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor4.Text = "C";
            this.keyDescriptor4.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor5
            // 
            this.keyDescriptor5.Bounds = new System.Drawing.Rectangle(0, 50, 70, 48);
            this.keyDescriptor5.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor5.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor5.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor5.Keys = System.Windows.Forms.Keys.D4;
            this.keyDescriptor5.KeyText = "D4";
            this.keyDescriptor5.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor5.Name = null;
            this.keyDescriptor5.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor5.Text = "4";
            this.keyDescriptor5.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor6
            // 
            this.keyDescriptor6.Bounds = new System.Drawing.Rectangle(70, 50, 70, 48);
            this.keyDescriptor6.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor6.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor6.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor6.Keys = System.Windows.Forms.Keys.D5;
            this.keyDescriptor6.KeyText = "D5";
            this.keyDescriptor6.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor6.Name = null;
            this.keyDescriptor6.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor6.Text = "5";
            this.keyDescriptor6.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor7
            // 
            this.keyDescriptor7.Bounds = new System.Drawing.Rectangle(141, 50, 70, 48);
            this.keyDescriptor7.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor7.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor7.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor7.Keys = System.Windows.Forms.Keys.D6;
            this.keyDescriptor7.KeyText = "D6";
            this.keyDescriptor7.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor7.Name = null;
            this.keyDescriptor7.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor7.Text = "6";
            this.keyDescriptor7.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor8
            // 
            this.keyDescriptor8.Bounds = new System.Drawing.Rectangle(0, 100, 70, 48);
            this.keyDescriptor8.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor8.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor8.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor8.Keys = System.Windows.Forms.Keys.D1;
            this.keyDescriptor8.KeyText = "D1";
            this.keyDescriptor8.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor8.Name = null;
            this.keyDescriptor8.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor8.Text = "1";
            this.keyDescriptor8.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor9
            // 
            this.keyDescriptor9.Bounds = new System.Drawing.Rectangle(70, 100, 70, 48);
            this.keyDescriptor9.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor9.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor9.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor9.Keys = System.Windows.Forms.Keys.D2;
            this.keyDescriptor9.KeyText = "D2";
            this.keyDescriptor9.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor9.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor9.Text = "2";
            this.keyDescriptor9.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor10
            // 
            this.keyDescriptor10.Bounds = new System.Drawing.Rectangle(141, 100, 70, 48);
            this.keyDescriptor10.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor10.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor10.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor10.Keys = System.Windows.Forms.Keys.D3;
            this.keyDescriptor10.KeyText = "D3";
            this.keyDescriptor10.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor10.Name = null;
            this.keyDescriptor10.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor10.Text = "3";
            this.keyDescriptor10.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyNumKpPeriod
            // 
            this.keyNumKpPeriod.Bounds = new System.Drawing.Rectangle(153, 150, 58, 50);
            this.keyNumKpPeriod.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyNumKpPeriod.ForeColor = System.Drawing.Color.White;
            this.keyNumKpPeriod.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyNumKpPeriod.KeyText = ".";
            this.keyNumKpPeriod.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Text;
            this.keyNumKpPeriod.Name = null;
            this.keyNumKpPeriod.SelectedForeColor = System.Drawing.Color.White;
            this.keyNumKpPeriod.Text = ".";
            this.keyNumKpPeriod.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor11
            // 
            this.keyDescriptor11.Bounds = new System.Drawing.Rectangle(0, 150, 152, 50);
            this.keyDescriptor11.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor11.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor11.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor11.Keys = System.Windows.Forms.Keys.D0;
            this.keyDescriptor11.KeyText = "D0";
            this.keyDescriptor11.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor11.Name = null;
            this.keyDescriptor11.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor11.Text = "0";
            this.keyDescriptor11.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor12
            // 
            this.keyDescriptor12.Bounds = new System.Drawing.Rectangle(212, 100, 60, 100);
            this.keyDescriptor12.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor12.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor12.GradientBackColor = new Resco.Controls.Keyboard.GradientColor(System.Drawing.Color.Gray, System.Drawing.Color.Black, Resco.Controls.Keyboard.FillDirection.Vertical);
            this.keyDescriptor12.Keys = System.Windows.Forms.Keys.Return;
            this.keyDescriptor12.KeyText = "Return";
            this.keyDescriptor12.KeyValueSource = Resco.Controls.Keyboard.KeyDescriptor.KeyDataSource.Key;
            this.keyDescriptor12.SelectedForeColor = System.Drawing.Color.White;
            this.keyDescriptor12.Text = "Enter";
            this.keyDescriptor12.TextAlignment = Resco.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // timerDoneInit
            // 
            this.timerDoneInit.Enabled = true;
            this.timerDoneInit.Interval = 2000;
            // 
            // rescoCustomKeyb
            // 
            this.rescoCustomKeyb.BackColor = System.Drawing.Color.Gray;
            this.rescoCustomKeyb.Dock = System.Windows.Forms.DockStyle.Bottom;
            layout1.Height = 200;
            layout1.KeyDescriptors.Add(this.keyDescriptor1);
            layout1.KeyDescriptors.Add(this.keyDescriptor2);
            layout1.KeyDescriptors.Add(this.keyDescriptor3);
            layout1.KeyDescriptors.Add(this.keyDescriptor4);
            layout1.KeyDescriptors.Add(this.keyDescriptor5);
            layout1.KeyDescriptors.Add(this.keyDescriptor6);
            layout1.KeyDescriptors.Add(this.keyDescriptor7);
            layout1.KeyDescriptors.Add(this.keyDescriptor8);
            layout1.KeyDescriptors.Add(this.keyDescriptor9);
            layout1.KeyDescriptors.Add(this.keyDescriptor10);
            layout1.KeyDescriptors.Add(this.keyNumKpPeriod);
            layout1.KeyDescriptors.Add(this.keyDescriptor11);
            layout1.KeyDescriptors.Add(this.keyDescriptor12);
            layout1.Name = "Numeric";
            layout1.UseSkin = Resco.Controls.Keyboard.SkinType.DescriptorsOnly;
            layout1.Width = 272;
            this.rescoCustomKeyb.KeyboardLayouts.Add(layout1);
            this.rescoCustomKeyb.Location = new System.Drawing.Point(0, 280);
            this.rescoCustomKeyb.Name = "rescoCustomKeyb";
            this.rescoCustomKeyb.Size = new System.Drawing.Size(272, 200);
            this.rescoCustomKeyb.Visible = false;
            // 
            // kbPro
            // 
            this.kbPro.DisableFxEdit = true;
            this.kbPro.GestureMode = Resco.Controls.KeyboardPro.GestureModeType.Disabled;
            this.kbPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.BottomCenter;
            this.kbPro.PreviewMode = Resco.Controls.KeyboardPro.PreviewModeType.Disabled;
            this.kbPro.TapNotification = "No Sound";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(272, 480);
            this.ControlBox = false;
            this.Controls.Add(this.rescoCustomKeyb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.ResumeLayout(false);
        }

        #endregion Initialize Components

        /// <summary>
        /// Here isLocal means a copper boot, which is different from UnitInfo.IsLocal used
        /// elsewhere. Copper gets the copper strategy. Otherwise a fiber probe wins over an MPO
        /// probe when both report true, so a non-copper boot needs one of them attached.
        /// </summary>
        private ABaseMainFormStrategy getIMainFormStrategy()
        {
            bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.CopperBootUp;
            ABaseMainFormStrategy l_mainformstrategy = null;
            if (isLocal)
            {
                l_mainformstrategy = new MainFormCopperStrategy();
            }
            else
            {
                bool isFiberProbe = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsFiberProbe();
                bool isMPOProbe = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.IsMPOProbe();
                if (isFiberProbe)
                {
                    l_mainformstrategy = new MainFormFiberStrategy();
                }
                else if (isMPOProbe)
                {
                    l_mainformstrategy = new MainFormMPOStrategy();
                }
            }

            // The three setters must run before InitUIs, which reads the controller, the form and
            // the logger.
            l_mainformstrategy.SetAbstractGenericActionController(mAbstractActionController);
            l_mainformstrategy.SetMainForm(this);
            l_mainformstrategy.SetITimePerfLogger(itimeperflogger);

            return l_mainformstrategy;
        }

        #region Main Form Strategies

        /// <summary>
        /// Template for building the view pool. InitUIs creates the views common to all unit types
        /// and calls protInitUIs in the middle for the type-specific ones. Each view is placed,
        /// added to the form and made visible or hidden through delegateInitControls.
        /// </summary>
        public abstract class ABaseMainFormStrategy
        {
            protected MainForm mMainForm;
            protected AbstractGenericActionController mAbstractGenericActionController;
            /// <summary>
            /// Starts at (0, 0), so the header created first lands at the top. InitUIs then
            /// switches it to BODY_COORDINATES for every later view.
            /// </summary>
            protected System.Drawing.Point delegateVarPointCoordinate;
            protected ITimePerfLogger itimeperflogger;
            /// <summary>
            /// Visibility given to each view as it is added. It is true only for the header, then
            /// false for all the rest.
            /// </summary>
            protected bool bControlVisibility;
            protected System.Drawing.Point HEADER_COORDINATES = new System.Drawing.Point(0, 0);
            /// <summary>
            /// Body views begin 30 pixels down, below the header placed at the origin.
            /// </summary>
            protected System.Drawing.Point BODY_COORDINATES = new System.Drawing.Point(0, 30);

            protected abstract void protInitUIs(bool isLocal);

            public void SetMainForm(MainForm m)
            {
                mMainForm = m;
            }

            public void SetAbstractGenericActionController(AbstractGenericActionController m)
            {
                mAbstractGenericActionController = m;
            }

            public void SetITimePerfLogger(ITimePerfLogger m)
            {
                itimeperflogger = m;
            }

            /// <summary>
            /// Adding each view directly to the form's Controls is what lets
            /// ThemeChangeDynamicAllControls reach it later. The location and visibility come from
            /// the two fields set by the caller.
            /// </summary>
            protected void delegateInitControls(CommonView c)
            {
                c.Location = delegateVarPointCoordinate;
                mMainForm.Controls.Add(c);
                c.Visible = bControlVisibility;
            }

            /// <summary>
            /// isLocal here is UnitInfo.IsLocal. It decides whether local-only setup, label,
            /// storage and networking views are built. Views are added to Controls in the order
            /// created, with the subclass views after the EULA view.
            /// </summary>
            public void InitUIs()
            {
                bool isLocal = mAbstractGenericActionController.ModelMediatorFacade.UnitInfo.IsLocal();
                int itimecount = 0;

                // The header is the only control visible from the start
                bControlVisibility = true;
                mMainForm.uiHeaderStatusBar = new HeaderStatusBar();
                delegateInitControls(mMainForm.uiHeaderStatusBar);

                // Everything else lives in the body below the header
                bControlVisibility = false;
                // After the header, every view is positioned at the body coordinates and starts
                // hidden. OnUIStateChanged makes one visible at a time.
                delegateVarPointCoordinate = BODY_COORDINATES;

                mMainForm.uiUsbMenu = new USBMenu();
                delegateInitControls(mMainForm.uiUsbMenu);
                mMainForm.uiEulaUi = new EulaUi();
                delegateInitControls(mMainForm.uiEulaUi);

                // Subclass views are created here, between the EULA view and the progress views.
                protInitUIs(isLocal);

                mMainForm.uiProgressUi = new ProgressUi();
                delegateInitControls(mMainForm.uiProgressUi);
                mMainForm.uiToningUi = new ToningUi();
                delegateInitControls(mMainForm.uiToningUi);
                mMainForm.uiWiremapProgessUI = new WiremapProgessUI();
                delegateInitControls(mMainForm.uiWiremapProgessUI);
                mMainForm.uiAutoTestMenu = new AutotestMenu();
                delegateInitControls(mMainForm.uiAutoTestMenu);
                mMainForm.uiMainSetupMenu = new MainSetupMenu();
                delegateInitControls(mMainForm.uiMainSetupMenu);

                // The log labels say "initCopperUIControls" whatever the strategy is, so entries
                // from fiber and MPO boots carry the same prefix.
                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiTestSettingsMenu = new TestSettingsMenu();
                delegateInitControls(mMainForm.uiTestSettingsMenu);

                // Storage, label source and editable site views exist only on a local unit. States
                // that show them are not reachable on a remote unit without these fields being
                // null.
                if (isLocal)
                {
                    itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                    itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                    itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                    itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                    mMainForm.uiEditableControlTypeA = new EditableControlTypeA();
                    delegateInitControls(mMainForm.uiEditableControlTypeA);
                    mMainForm.uiStorageMenu = new StorageMenu();
                    delegateInitControls(mMainForm.uiStorageMenu);
                    mMainForm.uiLabelSourceMainMenu = new LabelSourceMainMenu();
                    delegateInitControls(mMainForm.uiLabelSourceMainMenu);
                    mMainForm.uiLabelSourceSimpleLabel = new LabelSourceSimpleLabel();
                    delegateInitControls(mMainForm.uiLabelSourceSimpleLabel);
                    mMainForm.uiLabelSourceFreeformLabel = new LabelSourceFreeformLabel();
                    delegateInitControls(mMainForm.uiLabelSourceFreeformLabel);
                    mMainForm.uiLabelSourceTemplateLabel = new LabelSourceTemplateLabelUi();
                    delegateInitControls(mMainForm.uiLabelSourceTemplateLabel);
                }

                // The list, check box and option views are built on both ends because many states,
                // including the copy screens, reuse them.
                mMainForm.uiListControlTypeA = new ListControlTypeA();
                delegateInitControls(mMainForm.uiListControlTypeA);
                mMainForm.uiCheckBoxList = new CheckBoxList();
                delegateInitControls(mMainForm.uiCheckBoxList);
                mMainForm.uiTestOptionMenu = new TestOptionMenu();
                delegateInitControls(mMainForm.uiTestOptionMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiSystemSettingMenu = new SystemSettingMenu();
                delegateInitControls(mMainForm.uiSystemSettingMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiTimingSetupMenu = new TimingSetupMenu();
                delegateInitControls(mMainForm.uiTimingSetupMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiAudioSetupMenu = new AudioSetupMenu();
                delegateInitControls(mMainForm.uiAudioSetupMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiDateTimeSetupMenu = new DateTimeSetupMenu();
                delegateInitControls(mMainForm.uiDateTimeSetupMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiDeviceInfoMenu = new DeviceInfoMenu();
                delegateInitControls(mMainForm.uiDeviceInfoMenu);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiRestoreFactoryMenu = new RestoreFactoryMenu();
                delegateInitControls(mMainForm.uiRestoreFactoryMenu);
                mMainForm.uiLanguageMenu = new LanguagesMenu();
                delegateInitControls(mMainForm.uiLanguageMenu);
                mMainForm.uiBatteryMenu = new BatteryMenu();
                delegateInitControls(mMainForm.uiBatteryMenu);

                itimeperflogger.LogTime("initCopperUIControls Data" + itimecount++);
                mMainForm.uiDataMenuMain = new MainDataMenu();
                delegateInitControls(mMainForm.uiDataMenuMain);
                mMainForm.uiDataMenuResultsPagination = new TestDataMenuPagination();
                delegateInitControls(mMainForm.uiDataMenuResultsPagination);

                mMainForm.uiToolsMainPage = new ToolsMenu();
                delegateInitControls(mMainForm.uiToolsMainPage);

                // The developer page exists only when the developer constant is set. Otherwise
                // uiToolsDeveloperPage stays null.
                if (GlobalConstants.BOOL_DEVELOPER_VERSION)
                {
                    mMainForm.uiToolsDeveloperPage = new ToolsDeveloperPage();
                    delegateInitControls(mMainForm.uiToolsDeveloperPage);
                }

                mMainForm.uiAboutUs = new AboutUsUi();
                delegateInitControls(mMainForm.uiAboutUs);

                // Networking views are local only. Units for which IsDalrovo is true get the two
                // network file-transfer views, and other local units get the ad hoc wireless view
                // instead.
                if (isLocal)
                {
                    mMainForm.uiToolsWirelessNetworkSetup = new ToolsWirelessNetwork();
                    delegateInitControls(mMainForm.uiToolsWirelessNetworkSetup);

                    if (mAbstractGenericActionController.ModelMediatorFacade.UnitInfo.GetUnitInfoData().IsDalrovo())
                    {
                        mMainForm.uiToolsNetworkFileTransfer = new ToolsNetworkFileTransfer();
                        delegateInitControls(mMainForm.uiToolsNetworkFileTransfer);
                        mMainForm.uiToolsNtwFileTransferSelect = new ToolsNtwFileTransferSelect();
                        delegateInitControls(mMainForm.uiToolsNtwFileTransferSelect);
                    }
                    else
                    {
                        mMainForm.uiToolsWirelessNetworkAdhoc = new ToolsWirelessNetworkAdhoc();
                        delegateInitControls(mMainForm.uiToolsWirelessNetworkAdhoc);
                    }

                    mMainForm.uiToolsBluetooth = new ToolsBluetooth();
                    delegateInitControls(mMainForm.uiToolsBluetooth);
                }

                // Tone generator and upgrade views are built for every unit type and both ends.
                mMainForm.uiToolsToneGenerator = new ToolsToneGenerator();
                delegateInitControls(mMainForm.uiToolsToneGenerator);
                mMainForm.uiToolsUpgrade = new ToolsUpgrade();
                delegateInitControls(mMainForm.uiToolsUpgrade);
            }
        }

        /// <summary>
        /// Copper views: charting, resistance and locator screens plus copper setup lists on a
        /// local unit. Length, detail, wiremap and the copper tools are built on both ends.
        /// </summary>
        public class MainFormCopperStrategy : ABaseMainFormStrategy
        {
            protected override void protInitUIs(bool isLocal)
            {
                int itimecount = 0;

                mMainForm.uiUsbMenu = new USBMenu();
                delegateInitControls(mMainForm.uiUsbMenu);

                // Charting, filter options, resistance, DCRU and locator views are local only.
                if (isLocal)
                {
                    mMainForm.uiAutoTestCharting = new AutotestCharting();
                    delegateInitControls(mMainForm.uiAutoTestCharting);
                    mMainForm.uiAutotestChartingOptionsMenu = new AutotestChartingOptionsMenu();
                    delegateInitControls(mMainForm.uiAutotestChartingOptionsMenu);
                    mMainForm.uiAutotestResistance = new AutotestResistance();
                    delegateInitControls(mMainForm.uiAutotestResistance);
                    mMainForm.uiAutotestResDCRU = new AutotestResDCRU();
                    delegateInitControls(mMainForm.uiAutotestResDCRU);
                    mMainForm.uiLocatorCharting = new LocatorCharting();
                    delegateInitControls(mMainForm.uiLocatorCharting);
                }

                mMainForm.uiAutoTestLengthAndDelay = new AutotestLengthDelay();
                delegateInitControls(mMainForm.uiAutoTestLengthAndDelay);

                itimeperflogger.LogTime("initCopperUIControls Autotest" + itimecount++);
                mMainForm.uiAutoTestDetail = new AutotestDetail();
                delegateInitControls(mMainForm.uiAutoTestDetail);
                mMainForm.uiAutoTestWiremap = new AutotestWiremap();
                delegateInitControls(mMainForm.uiAutoTestWiremap);

                // Local-only copper setup views. The shared setup-list view is built in Limit
                // mode.
                if (isLocal)
                {
                    mMainForm.uiProfileMenu = new ProfileMenu();
                    delegateInitControls(mMainForm.uiProfileMenu);
                    mMainForm.uiTestMenuSetupTypeA = new TestSetupMenuTypeA(SetupMenuType.Limit);
                    delegateInitControls(mMainForm.uiTestMenuSetupTypeA);
                    mMainForm.uiNvpMenu = new NVPMenu();
                    delegateInitControls(mMainForm.uiNvpMenu);
                    mMainForm.uiCustomCopperCable = new CustomCopperCableUi();
                    delegateInitControls(mMainForm.uiCustomCopperCable);
                    mMainForm.uiCrossOverConfigMenu = new CrossOverConfigMenu();
                    delegateInitControls(mMainForm.uiCrossOverConfigMenu);
                    mMainForm.uiCustomCopperConnector = new CustomCopperConnectorUi();
                    delegateInitControls(mMainForm.uiCustomCopperConnector);
                }

                itimeperflogger.LogTime("initCopperUIControls Tools" + itimecount++);
                // The set-reference, learn NVP, length/delay and factory calibration tools are
                // created on both ends.
                mMainForm.uiToolsSetReferencePage = new ToolsSetReferencePage();
                delegateInitControls(mMainForm.uiToolsSetReferencePage);
                mMainForm.uiToolsLearnNVP = new ToolsLearnNVP();
                delegateInitControls(mMainForm.uiToolsLearnNVP);
                mMainForm.uiToolsLengthDelay = new ToolsLengthDelay();
                delegateInitControls(mMainForm.uiToolsLengthDelay);
                mMainForm.uiToolsFactoryCalibration = new ToolsFactoryCalibration();
                delegateInitControls(mMainForm.uiToolsFactoryCalibration);
            }
        }

        /// <summary>
        /// Fiber views. Loss-result and reference screens, the inspection probe settings and fiber
        /// plus MPO tools are built on both ends. Power-meter loss, MPO loss and map, network limit
        /// and the limit menus are local only.
        /// </summary>
        public class MainFormFiberStrategy : ABaseMainFormStrategy
        {
            protected override void protInitUIs(bool isLocal)
            {
                int itimecount = 0;

                itimeperflogger.LogTime("initCopperUIControls Autotest" + itimecount++);
                // Local-only result views, including the MPO loss and map screens, so a fiber unit
                // can also show MPO results.
                if (isLocal)
                {
                    mMainForm.uiAutotestFiberPowerMeterLossResult = new AutotestFiberPowerMeterLossResult();
                    delegateInitControls(mMainForm.uiAutotestFiberPowerMeterLossResult);
                    mMainForm.uiAutotestMPOLoss = new AutotestMPOLoss();
                    delegateInitControls(mMainForm.uiAutotestMPOLoss);
                    mMainForm.uiAutotestMPOMap = new AutotestMPOMap();
                    delegateInitControls(mMainForm.uiAutotestMPOMap);
                    mMainForm.uiAutotestFiberNetworkLimit = new AutotestFiberNetworkLimit();
                    delegateInitControls(mMainForm.uiAutotestFiberNetworkLimit);
                }

                // Reference and loss-result screens exist on both ends.
                mMainForm.uiAutoTestFiberReference = new AutotestFiberReference();
                delegateInitControls(mMainForm.uiAutoTestFiberReference);
                mMainForm.uiAutotestFiberLossResult = new AutotestFiberLossResult();
                delegateInitControls(mMainForm.uiAutotestFiberLossResult);
                itimeperflogger.LogTime("initCopperUIControls Autotest" + itimecount++);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                // Unlike the MPO strategy, the fiber strategy builds the inspection probe settings
                // view on both ends.
                mMainForm.uiInspectionProbeTestSettings = new InspectionProbeTestSettings();
                delegateInitControls(mMainForm.uiInspectionProbeTestSettings);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiListControlTypeB = new ListControlTypeB();
                delegateInitControls(mMainForm.uiListControlTypeB);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                // Local-only fiber setup views. The shared setup-list view is built in Fiber_Cable
                // mode.
                if (isLocal)
                {
                    mMainForm.uiConfigurationMenu = new ConfigurationMenu();
                    delegateInitControls(mMainForm.uiConfigurationMenu);
                    mMainForm.uiFiberStandardLimitMenu = new FiberStandardLimitMenu();
                    delegateInitControls(mMainForm.uiFiberStandardLimitMenu);
                    mMainForm.uiFiberNetworkLimitMenu = new FiberNetworkLimitMenu();
                    delegateInitControls(mMainForm.uiFiberNetworkLimitMenu);
                    mMainForm.uiLinkValidationMenu = new LinkValidationMenu();
                    delegateInitControls(mMainForm.uiLinkValidationMenu);
                    mMainForm.uiTestMenuSetupTypeA = new TestSetupMenuTypeA(SetupMenuType.Fiber_Cable);
                    delegateInitControls(mMainForm.uiTestMenuSetupTypeA);
                    mMainForm.uiCustomFiberCable = new CustomFiberCableUi();
                    delegateInitControls(mMainForm.uiCustomFiberCable);
                    mMainForm.uiListControlTypeC = new ListControlTypeC();
                    delegateInitControls(mMainForm.uiListControlTypeC);
                }

                itimeperflogger.LogTime("initCopperUIControls Tools" + itimecount++);
                // The tools set also includes the MPO power meter and light source, so a fiber
                // boot can open those tool screens.
                mMainForm.uiToolsSetReferencePage = new ToolsSetReferencePage();
                delegateInitControls(mMainForm.uiToolsSetReferencePage);
                mMainForm.uiToolsLearnNVP = new ToolsLearnNVP();
                delegateInitControls(mMainForm.uiToolsLearnNVP);
                mMainForm.uiToolsFiberPowerMeter = new ToolsFiberPowerMeter();
                delegateInitControls(mMainForm.uiToolsFiberPowerMeter);
                mMainForm.uiToolsFiberPowerMeterReading = new ToolsFiberPowerMeterReading();
                delegateInitControls(mMainForm.uiToolsFiberPowerMeterReading);
                mMainForm.uiToolsFiberLightSource = new ToolsFiberLightSource();
                delegateInitControls(mMainForm.uiToolsFiberLightSource);
                mMainForm.uiToolsInspectionProbe = new ToolsInspectionProbe();
                delegateInitControls(mMainForm.uiToolsInspectionProbe);
                mMainForm.uiToolsMPOPowermeter = new ToolsMPOPowerMeter();
                delegateInitControls(mMainForm.uiToolsMPOPowermeter);
                // The MPO/MTP adapters tool sends through an MPO fan-out.
                mMainForm.uiToolsMPOLightSource = new ToolsMPOLightSource();
                delegateInitControls(mMainForm.uiToolsMPOLightSource);
            }
        }

        /// <summary>
        /// MPO views. The MPO test view, the list view and the MPO tools exist on both ends, and
        /// the result and limit screens are local only.
        /// </summary>
        public class MainFormMPOStrategy : ABaseMainFormStrategy
        {
            protected override void protInitUIs(bool isLocal)
            {
                int itimecount = 0;

                itimeperflogger.LogTime("initCopperUIControls Autotest" + itimecount++);
                // Local-only result views, including the fiber loss result, which the fiber
                // strategy builds on both ends.
                if (isLocal)
                {
                    mMainForm.uiAutotestFiberNetworkLimit = new AutotestFiberNetworkLimit();
                    delegateInitControls(mMainForm.uiAutotestFiberNetworkLimit);
                    mMainForm.uiAutotestFiberLossResult = new AutotestFiberLossResult();
                    delegateInitControls(mMainForm.uiAutotestFiberLossResult);
                    mMainForm.uiAutotestMPOLoss = new AutotestMPOLoss();
                    delegateInitControls(mMainForm.uiAutotestMPOLoss);
                    mMainForm.uiAutotestMPOMap = new AutotestMPOMap();
                    delegateInitControls(mMainForm.uiAutotestMPOMap);
                    mMainForm.uiAutotestFiberPowerMeterLossResult = new AutotestFiberPowerMeterLossResult();
                    delegateInitControls(mMainForm.uiAutotestFiberPowerMeterLossResult);
                }

                // Built on both ends because a remote MPO unit starts on this screen and returns
                // to it when its autotest key is pressed.
                mMainForm.uiAutotestMPO = new AutotestMPO();
                delegateInitControls(mMainForm.uiAutotestMPO);
                itimeperflogger.LogTime("initCopperUIControls Autotest" + itimecount++);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                mMainForm.uiListControlTypeB = new ListControlTypeB();
                delegateInitControls(mMainForm.uiListControlTypeB);

                itimeperflogger.LogTime("initCopperUIControls Setup" + itimecount++);
                // Local-only setup views, including the MPO custom limit menu. The shared
                // setup-list view is built in MPO_Cable mode.
                if (isLocal)
                {
                    mMainForm.uiConfigurationMenu = new ConfigurationMenu();
                    delegateInitControls(mMainForm.uiConfigurationMenu);
                    mMainForm.uiFiberStandardLimitMenu = new FiberStandardLimitMenu();
                    delegateInitControls(mMainForm.uiFiberStandardLimitMenu);
                    mMainForm.uiFiberNetworkLimitMenu = new FiberNetworkLimitMenu();
                    delegateInitControls(mMainForm.uiFiberNetworkLimitMenu);
                    mMainForm.uiLinkValidationMenu = new LinkValidationMenu();
                    delegateInitControls(mMainForm.uiLinkValidationMenu);
                    mMainForm.uiInspectionProbeTestSettings = new InspectionProbeTestSettings();
                    delegateInitControls(mMainForm.uiInspectionProbeTestSettings);
                    mMainForm.uiMPOCustomLimitMenu = new MPOCustomLimitMenu();
                    delegateInitControls(mMainForm.uiMPOCustomLimitMenu);
                    mMainForm.uiTestMenuSetupTypeA = new TestSetupMenuTypeA(SetupMenuType.MPO_Cable);
                    delegateInitControls(mMainForm.uiTestMenuSetupTypeA);
                    mMainForm.uiCustomFiberCable = new CustomFiberCableUi();
                    delegateInitControls(mMainForm.uiCustomFiberCable);
                    mMainForm.uiListControlTypeC = new ListControlTypeC();
                    delegateInitControls(mMainForm.uiListControlTypeC);
                }

                itimeperflogger.LogTime("initCopperUIControls Tools" + itimecount++);
                // MPO tools are built on both ends. The set-reference menu state on a remote MPO
                // unit opens the light source view.
                mMainForm.uiToolsMPOLightSource = new ToolsMPOLightSource();
                delegateInitControls(mMainForm.uiToolsMPOLightSource);
                mMainForm.uiToolsMPOReference = new ToolsMPOReference();
                delegateInitControls(mMainForm.uiToolsMPOReference);
                mMainForm.uiToolsMPOPowermeter = new ToolsMPOPowerMeter();
                delegateInitControls(mMainForm.uiToolsMPOPowermeter);
                mMainForm.uiToolsInspectionProbe = new ToolsInspectionProbe();
                delegateInitControls(mMainForm.uiToolsInspectionProbe);
            }
        }

        #endregion Main Form Strategies

        #region Touch lens and User Input

        /// <summary>
        /// Snapshot that ProcessTouchLensInput builds for each key press and passes to the per-key
        /// handlers. It covers manual versus event input, fiber boot, local unit, far-end link and
        /// the state before the key.
        /// </summary>
        public class TouchLensInputData
        {
            public bool isManualInput;
            public bool isFiber;
            public bool isLocal;
            public bool isFarEndConnected;
            public UIStates currstate;

            /// <summary>
            /// Returns a fresh instance on each call. Nothing is shared between key presses.
            /// </summary>
            public static TouchLensInputData GetContainer()
            {
                return new TouchLensInputData();
            }
        }

        /// <summary>
        /// Common key handling for both input variants. ProcessTouchLensInput checks readiness and
        /// the key, resolves unsaved results, clears caches and calls one of four abstract
        /// handlers. The subclasses decide which screens and LEDs each key leads to.
        /// </summary>
        public abstract class ABaseTouchlensInput
        {
            /// <summary>
            /// Views whose ProcessBeforeHideTouchLenInput should run before the autotest section is
            /// left. The subclasses enqueue each view only when it is not already present, and
            /// FlushQueuedAutoTestProcesses empties the queue.
            /// </summary>
            protected Queue<IViewCommonProcessBeforeHideTouchLensInput> mListIViewCommonProcessBeforeHideOnTouchLensPress = new Queue<IViewCommonProcessBeforeHideTouchLensInput>();
            /// <summary>
            /// Static, so both subclasses share the one controller and form set in the MainForm
            /// constructor before the input object is created.
            /// </summary>
            protected static AbstractGenericActionController mAbstractActionController;
            protected static MainForm mMainForm;

            public static void GetAbstractGenericActionController(AbstractGenericActionController a)
            {
                mAbstractActionController = a;
            }

            public static void SetMainForm(MainForm m)
            {
                mMainForm = m;
            }

            /// <summary>
            /// F6 is accepted before the arrow checks because they are bit tests. F6 is 0x75 and
            /// Left is 0x25, and 0x75 &amp; 0x25 == 0x25, so F6 would be rejected as Left. F2
            /// (0x71) gives 0x21 and passes. A key containing all the bits of an arrow code is
            /// refused, as is None.
            /// </summary>
            protected bool protCheckKey(Key k)
            {
                if (k == Key.F6) { return true;}
                if ((k & Key.Left) == Key.Left) { return false;}
                if ((k & Key.Right) == Key.Right) { return false;}
                if ((k & Key.Down) == Key.Down) { return false; }
                if ((k & Key.Up) == Key.Up) { return false; }
                if (k == Key.None) { return false; }

                return true;
            }

            /// <summary>
            /// Per-instance lock shared by both entry points below, so only one key press is
            /// processed at a time for an instance.
            /// </summary>
            private InterLocker interlockTouchLens = new InterLocker();
            /// <summary>
            /// Makes a single attempt at the lock. If another key is still being processed, this
            /// key is dropped, and the lock is released even if processing throws.
            /// </summary>
            public void prvProcessTouchLensInputWithLock(KeyEventData k)
            {
                if (interlockTouchLens.CheckLockAndSetIfFree()) {
                    try
                    {
                        ProcessTouchLensInput(k);
                    }
                    finally
                    {
                        interlockTouchLens.ReleaseLock();
                    }
                }
            }

            /// <summary>
            /// Runs the key on the calling thread when the lock is free. Otherwise it makes one
            /// retry on a pool thread after 500 ms. addDelay is captured by the lambda and set to
            /// true before StaticStart, so the retry sleeps. If the lock is still held after the
            /// delay, the key is dropped.
            /// </summary>
            public void ProcessTouchLensInputWithLock(KeyEventData k)
            {
                bool addDelay = false;
                DelegateVoidReturnVoidParam ldelGoTouchLens = (() => {
                    if (addDelay){ Thread.Sleep(500); }
                    prvProcessTouchLensInputWithLock(k); });

                if (interlockTouchLens.CheckLockAndSetIfFree())
                {
                    try
                    {
                        ProcessTouchLensInput(k);
                    }
                    finally
                    {
                        interlockTouchLens.ReleaseLock();
                    }
                }
                else
                {
                    addDelay = true;
                    ThreadPoolHelper.StaticStart(ldelGoTouchLens);
                }
            }

            /// <summary>
            /// Dequeues every entry, calls each non-null one and leaves the queue empty. Later
            /// presses can then enqueue the same views again.
            /// </summary>
            protected void FlushQueuedAutoTestProcesses()
            {
                while (mListIViewCommonProcessBeforeHideOnTouchLensPress.Count != 0)
                {
                    IViewCommonProcessBeforeHideTouchLensInput l_Iviewcommonprocessbeforehidetouchlensinput = mListIViewCommonProcessBeforeHideOnTouchLensPress.Dequeue();
                    if (l_Iviewcommonprocessbeforehidetouchlensinput != null)
                    {
                        l_Iviewcommonprocessbeforehidetouchlensinput.ProcessBeforeHideTouchLenInput();
                    }
                }
            }

            //
            // True if processed, false otherwise
            // This is accomplished by calling setuphandler functions
            //
            protected bool ProcessTouchLensInput(KeyEventData keyevtdata)
            {
                // Key code and manual flag come from the caller. InitiateAutoTestFromEvent passes
                // F2 with the flag it received, and the key handler passes the key with true.
                Key k = keyevtdata.keys;
                bool manualinput = keyevtdata.manualInput;

                bool isFiber = mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup;
                bool l_IsControllerReady = mAbstractActionController.ControllerOps.IsControllerReady();

                // Keys are handled only once the controller ready flag set in PostInterfaceSetup
                // is true. Before that, the only effect is aborting an autotest back to the setup
                // menu when the tone generator is enabled.
                if (l_IsControllerReady)
                {
                    DebuggerFactory.DefaultDebugger.WriteLine("isReadyToProcessTouchLens:" + k.ToString());

                    bool l_IsValidTouchLens = protCheckKey(k);
                    if (!l_IsValidTouchLens) { return false; }

                    // F1 is Setup, F2 Autotest, F3 Data, F4 Tools, F5 Jog (brightness) and F6
                    // Credits. Only the first four are section keys that go through the
                    // unsaved-result and cache-clearing steps.
                    bool l_Autotest = (k == Key.F2);
                    bool l_Setup = (k == Key.F1);
                    bool l_Data = (k == Key.F3);
                    bool l_Tools = (k == Key.F4);
                    bool l_Credits = (k == Key.F6);
                    bool l_Jog = (k == Key.F5);
                    bool RestricttouchleninputIfOnAnUIScreenOnOtherEnd = (l_Setup || l_Data || l_Tools || l_Autotest);
                    // The state is read before anything changes, so handlers see the screen the
                    // key was pressed on.
                    UIStates l_Currstate = mAbstractActionController.ModelMediatorFacade.StateMachineController.GetCurrentState();
                    bool l_isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

                    LabelSettingsData l_Labelsettingsdata = mAbstractActionController.ModelMediatorFacade.LabelSettingData.FetchData();
                    DualDeviceInfoManaged l_Dualdeviceinfomanaged = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.GetManagedDualDeviceInfo();
                    bool IsFarEndConnected = mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.IsFarEndConnected(l_Dualdeviceinfomanaged);

                    // Jog raises the brightness and then falls through. Since it is none of the
                    // section keys, the method ends by returning true without changing state.
                    if (l_Jog)
                    {
                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.IncreaseBrightness();
                    }

                    // A section key pressed while a result is neither saved nor timed out asks
                    // Yes/No. Yes discards it (and, on a local unit, tells the other end). No
                    // returns false, so the key has no further effect.
                    if (RestricttouchleninputIfOnAnUIScreenOnOtherEnd)
                    {
                        AutotestStatusData l_autoteststatusdata = mAbstractActionController.AutoTestOps.AutoTestOpsStatus;

                        if (!l_autoteststatusdata.ResultSaved && !l_autoteststatusdata.TimedOut)
                        {
                            var l_dialogresult = mAbstractActionController.SigmaMessageBox.ShowMessageBox(
                                string.Empty,
                                mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey._209DscrdChngResults),
                                MessageBoxIcon.Asterisk, 
                                MessageBoxButtons.YesNo);

                            if (ViewUtilityCrossCut.IsDialogResultOkOrYes(l_dialogresult))
                            {
                                mAbstractActionController.AutoTestOps.DiscardTestResult();
                                if (l_isLocal)
                                {
                                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.InformOtherEndResultIsAlreadySaved();
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

                    // On a local fiber unit in Standard mode with no active limit, autotest is
                    // refused with a message. An event-started test (manualinput false) is also
                    // stopped on the device before returning false.
                    if (l_Autotest)
                    {
                        // This is a fiber only unit and hence return here
                        if (l_isLocal && isFiber)
                        {
                            ConsolidatedSettings l_consolidatedsettings = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
                            if (l_consolidatedsettings.TestSettingsFx.fiberTestParameters == FiberTestParameters.Standard)
                            {
                                if (!l_consolidatedsettings.TestSettingsFx.fiberLimitSaved.lstIsLimitActive.Contains(true))
                                {
                                    mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(
                                        mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey._397SelectOneIsActive));

                                    if (!manualinput)
                                    {
                                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.StopAutotest();
                                    }

                                    return false;
                                }
                            }
                        }

                        // The queued views are processed before the autotest, except on the data
                        // menu screen or under file-based labeling.
                        if (l_Currstate != UIStates.DataMenu && !l_Labelsettingsdata.IsFileBasedLabeling())
                        {
                            // If none of the dialogs above need to be shown, then it
                            // should be safe to flush out the queue of 
                            // ProcessBeforeHide Calls here before moving over to the 
                            // autotest control
                            FlushQueuedAutoTestProcesses();
                        }
                    }

                    // Setup, Data and Tools keys drop every stored test result. The autotest key
                    // keeps them.
                    if (RestricttouchleninputIfOnAnUIScreenOnOtherEnd && !l_Autotest)
                    {
                        mAbstractActionController.ModelMediatorFacade.TestResultsContainer.ClearAllTestResults();
                    }

                    // Every section key except Data, the autotest key included, clears the data
                    // list for garbage collection unless labeling is file based. A remote unit
                    // also invalidates its data view store.
                    if (RestricttouchleninputIfOnAnUIScreenOnOtherEnd && !l_Data && !l_Labelsettingsdata.IsFileBasedLabeling())
                    {
                        mAbstractActionController.DataViewList.ClearForGc();
                        if (!l_isLocal)
                        {
                            mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Invalidate();
                        }
                    }

                    TouchLensInputData l_touchLenData = TouchLensInputData.GetContainer();
                    l_touchLenData.isFiber = isFiber;
                    l_touchLenData.isLocal = l_isLocal;
                    l_touchLenData.isFarEndConnected = IsFarEndConnected;
                    l_touchLenData.isManualInput = manualinput;
                    l_touchLenData.currstate = l_Currstate;

                    // Now Process key 
                    if (l_Autotest)
                    {
                        // The autotest key is timed with before and after entries in the default
                        // performance logger.
                        TimePerfLoggerFactory.DefaultPerformanceLogger.LogTime("ProcessTouchLensInput : Autotest Before");
                        protProcessAutotestKey(l_touchLenData);
                        TimePerfLoggerFactory.DefaultPerformanceLogger.LogTime("ProcessTouchLensInput : Autotest After");
                    }
                    else if (l_Setup)
                    {
                        // The section a key leads to is kept: the autotest key reloads the label
                        // list when it comes from another section.
                        mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates = MainUIStates.Setup;
                        this.protProcessSetupKey(l_touchLenData);
                    }
                    else if (l_Data)
                    {
                        mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates = MainUIStates.Data;
                        this.protProcessDataKey(l_touchLenData);
                    }
                    else if (l_Tools)
                    {
                        mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates = MainUIStates.Tools;
                        this.protProcessToolsKey(l_touchLenData);
                    }
                    else if (l_Credits)
                    {
                        // The about screen opens only where UiStateRestrictions allows it from
                        // setup or tools.
                        UiStateRestrictions.ShowUiIfAllowedOnSetupOrToolsOnly(mAbstractActionController.ModelMediatorFacade.StateMachineController, UIStates.AboutUs);
                    }

                    // If now processed now on Autotest flush the queue
                    if (RestricttouchleninputIfOnAnUIScreenOnOtherEnd && !l_Autotest)
                    {
                        // For Setup, Data and Tools, the queue is flushed after the new screen has
                        // been requested. The autotest path handles its own flushing.
                        this.FlushQueuedAutoTestProcesses();
                    }

                    // Returns true for any valid key once processing reaches the end, including
                    // Jog and keys that match no branch.
                    return true;
                }
                else
                {
                    if (mAbstractActionController.ModelMediatorFacade.ToneGeneratorOps.GetToneEnableStatus())
                    {
                        mAbstractActionController.AutoTestOps.abortCurrentAutoTestDueToError(UIStates.SetupMenu, true);
                    }
                }

                return false;
            }

            /// <summary>
            /// Each subclass maps the four section keys to LEDs, device roles and screens using the
            /// snapshot data.
            /// </summary>
            protected abstract void protProcessAutotestKey(TouchLensInputData touchlensData);
            protected abstract void protProcessSetupKey(TouchLensInputData touchlensData);
            protected abstract void protProcessDataKey(TouchLensInputData touchlensData);
            protected abstract void protProcessToolsKey(TouchLensInputData touchlensData);
        }

        /// <summary>
        /// Handler for copper, fiber and local MPO units. The autotest key picks an initiator from
        /// the local/remote role, the labeling mode and manual versus event input, then runs the
        /// test.
        /// </summary>
        public class StandardTouchLensInput : ABaseTouchlensInput
        {
            protected override void protProcessAutotestKey(TouchLensInputData touchlensData)
            {
                // The previous section is saved before MainMenu is set, so a file-based autotest
                // reloads the label list only when it comes from Setup, Data or Tools.
                MainUIStates l_olduiState = mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates;
                mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates = MainUIStates.MainMenu;
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led2LeftTopRed);
                bool IsPerformAutotest = false;

                LabelSettingsData l_Labelsettingsdata = mAbstractActionController.ModelMediatorFacade.LabelSettingData.FetchData();
                ConsolidatedSettings l_testsettingsdata = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();

                // A local fiber unit first checks the probe, performance grade and cable type.
                // When the check fails, a message is shown and no test runs, but the two views are
                // still queued below.
                bool l_isvalidfiberbarcodelength = true;
                if (touchlensData.isLocal && touchlensData.isFiber)
                {
                    l_isvalidfiberbarcodelength = FiberDictionary.CheckAutotestFiberValidity(
                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.getProbeID(),
                        l_testsettingsdata.TestSettingsFx.fiber_cable.PerformanceGrade,
                        l_testsettingsdata.TestSettingsFx.fiber_limit_data.CableType);
                }

                if (l_isvalidfiberbarcodelength)
                {
                    if (touchlensData.isLocal)
                    {
                        // With file-based labeling, the local unit becomes master and opens the
                        // results list instead of testing. The queue is flushed right away.
                        if (l_Labelsettingsdata.IsFileBasedLabeling())
                        {
                            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.DeviceState = DeviceState.I_am_Master;

                            if (l_olduiState != MainUIStates.MainMenu) 
                            { mAbstractActionController.DataViewList.ForceReloadOfList(); }

                            mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.DataMenuResults, true);
                            FlushQueuedAutoTestProcesses();
                        }
                        else
                        {
                            // Only for Fiber this part of the code below is valid 
                            if (touchlensData.isFiber)
                            {
                                // A local fiber unit lets the static utility choose the initiator.
                                // A local copper or MPO unit uses Local_AutoAvgTest.
                                mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestUiStaticUtility.TransformAutotestInitiatorIfFiberLocalOnly(mAbstractActionController);
                            }
                            else
                            {
                                mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestInitiator.Local_AutoAvgTest;
                            }

                            IsPerformAutotest = true;
                        }
                    }
                    else
                    {
                        // Remote unit. With file-based labeling, a manual press is refused with a
                        // message, and an event-started press runs RemoteRebound_Test. Without it,
                        // manual presses use RemoteLocatorRebound_TestStntn and event presses use
                        // RemoteRebound_Test.
                        if (l_Labelsettingsdata.IsFileBasedLabeling())
                        {
                            if (touchlensData.isManualInput)
                            {
                                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(
                                    mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey._293CanNotUseRemoteLabel));

                                IsPerformAutotest = false;
                            }
                            else
                            {
                                mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestInitiator.RemoteRebound_Test;
                                IsPerformAutotest = true;
                            }
                        }
                        else
                        {
                            if (touchlensData.isManualInput)
                            {
                                mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestInitiator.RemoteLocatorRebound_TestStntn;
                                IsPerformAutotest = true;
                            }
                            else
                            {
                                mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestInitiator.RemoteRebound_Test;
                                IsPerformAutotest = true;
                            }
                        }
                    }
                }
                else
                {
                    mAbstractActionController.ModelMediatorFacade.SigmaMessageBox.ShowMessageBoxOk(
                        mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey._505DisguardDirtyResult));
                    IsPerformAutotest = false;
                }

                // Queue.Contains keeps each view at most once, however many times the key is
                // pressed before a flush.
                if (!mListIViewCommonProcessBeforeHideOnTouchLensPress.Contains(
                    mMainForm.uiAutoTestDetail)) { mListIViewCommonProcessBeforeHideOnTouchLensPress.Enqueue(mMainForm.uiAutoTestDetail); }
                if (!mListIViewCommonProcessBeforeHideOnTouchLensPress.Contains(
                    mMainForm.uiAutoTestMenu)) { mListIViewCommonProcessBeforeHideOnTouchLensPress.Enqueue(mMainForm.uiAutoTestMenu); }

                // The test starts only after the views are queued, so a flush triggered during the
                // test finds them.
                if (IsPerformAutotest)
                {
                    mAbstractActionController.AutoTestOps.PerformAutoTest();
                }
            }

            protected override void protProcessSetupKey(TouchLensInputData touchlensData)
            {
                // Any open on-screen keyboard is closed before the setup menu is shown.
                mAbstractActionController.ViewKeyboardInputBox.CloseKeyBoardInput();
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led3RightTopBlue);
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.SetupMenu, true);
            }

            protected override void protProcessDataKey(TouchLensInputData touchlensData)
            {
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led1RightTopYellow);
                // The device becomes slave before the branch below, even when the remote unit then
                // only shows the "cannot view data" message.
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.DeviceState = DeviceState.I_am_Slave;

                if (touchlensData.isLocal)
                {
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.DataMenu,false);
                }
                else
                {
                    // show toast 
                    if (!touchlensData.isFarEndConnected)
                    {
                        mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(
                            mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey._94CanNotViewData));
                    }
                    else
                    {
                        mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.DataMenu, false);

                        // If current state is identical to this state do not
                        // trigger the RemoteRequestDataFromLocal ();
                        if (touchlensData.currstate != UIStates.DataMenu)
                        {
                            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.RemoteRequestDataFromLocal();
                        }
                    }
                }
            }

            /// <summary>
            /// Tools lights the green LED and opens the tools menu, and does the same on both ends.
            /// </summary>
            protected override void protProcessToolsKey(TouchLensInputData touchlensData)
            {
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(
                    WireXpertLedEnum.Led4RightTopGreen);
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.ToolsMainMenu, true);
            }
        }

        /// <summary>
        /// Handler for a remote unit with an MPO probe, as chosen in the constructor. The local
        /// branches mirror the standard handler. The remote branches keep the user on MPO test,
        /// system settings and MPO reference screens, and remote Data does nothing.
        /// </summary>
        public class MPOTouchLensInput : ABaseTouchlensInput
        {
            protected override void protProcessAutotestKey(TouchLensInputData touchlensData)
            {
                // Only a local unit runs an autotest here. A remote unit returns to the MPO test
                // type screen with the red LED.
                if (touchlensData.isLocal)
                {
                    bool IsPerformAutoTest = false;

                    LabelSettingsData l_Labelsettingsdata = mAbstractActionController.ModelMediatorFacade.LabelSettingData.FetchData();

                    mAbstractActionController.ModelMediatorFacade.StateMachineController.MainUiStates = MainUIStates.MainMenu;
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led2LeftTopRed);

                    if (l_Labelsettingsdata.IsFileBasedLabeling())
                    {
                        mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.DeviceState = DeviceState.I_am_Master;
                        // Unlike the standard handler, the label list is reloaded on every
                        // file-based press, whatever section the key came from.
                        mAbstractActionController.DataViewList.ForceReloadOfList();
                        mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.DataMenuResults);
                        FlushQueuedAutoTestProcesses();
                    }
                    else
                    {
                        mAbstractActionController.AutoTestOps.AutoTestInitiatorVar = AutoTestInitiator.Local_AutoAvgTest;
                        IsPerformAutoTest = true;
                    }

                    if (!mListIViewCommonProcessBeforeHideOnTouchLensPress.Contains(
                        mMainForm.uiAutoTestDetail)) { mListIViewCommonProcessBeforeHideOnTouchLensPress.Enqueue(mMainForm.uiAutoTestDetail); }
                    if (!mListIViewCommonProcessBeforeHideOnTouchLensPress.Contains(
                        mMainForm.uiAutoTestMenu)) { mListIViewCommonProcessBeforeHideOnTouchLensPress.Enqueue(mMainForm.uiAutoTestMenu); }

                    if (IsPerformAutoTest)
                    {
                        mAbstractActionController.AutoTestOps.PerformAutoTest();
                    }
                }
                else
                {
                    // Don't allow autotest attempt from remote 
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.AutoTestMpoFiberTestType);
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led2LeftTopRed);
                }
            }

            protected override void protProcessSetupKey(TouchLensInputData touchlensData)
            {
                mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led3RightTopBlue);
                // A remote MPO unit opens system settings instead of the main setup menu.
                if (touchlensData.isLocal)
                {
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.SetupMenu);
                }
                else
                {
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.SystemSettingsList);
                }
            }

            protected override void protProcessDataKey(TouchLensInputData touchlensData)
            {
                // A remote MPO unit ignores the Data key entirely. No LED changes and no screen
                // changes.
                if (touchlensData.isLocal)
                {
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led1RightTopYellow);
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.DataMenu);
                }
            }

            protected override void protProcessToolsKey(TouchLensInputData touchlensData)
            {
                if (touchlensData.isLocal)
                {
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led4RightTopGreen);
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.ToolsMainMenu);
                }
                else
                {
                    // A remote MPO unit goes straight to the MPO set-reference screen instead of
                    // the tools menu.
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led4RightTopGreen);
                    mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.MpoSetRefMainMenu);
                }
            }
        }

        /// <summary>
        /// Null until the end of the constructor. Set to the MPO or the standard handler depending
        /// on probe and role.
        /// </summary>
        private ABaseTouchlensInput mAbstractTouchLensInput;

        #endregion Touch lens and User Input

        #region Touch Lens Interface Method
        /// <summary>
        /// Starts true. SetTouchlensEnableFlag can turn it off, and while it is false both the key
        /// handler and the event-driven autotest entry ignore input.
        /// </summary>
        bool btouchlenEnableFlag = true;

        /// <summary>
        /// This does the processing in the calling thread for TouchLens Autotest specifically
        /// </summary>
        /// <param name="isKeyPressManually"></param>
        public void InitiateAutoTestFromEvent(bool isKeyPressManually)
        {
            if (!btouchlenEnableFlag) { return; }

            // Acts as a press of F2 carrying the caller's manual flag, so an event-driven autotest
            // takes the same path as the front-panel key.
            KeyEventData l_KeyEventData = new KeyEventData(Key.F2, isKeyPressManually);
            mAbstractTouchLensInput.ProcessTouchLensInputWithLock(l_KeyEventData);
        }

        //
        // Handles when pressed button is a system button on
        // unit and not via usb
        //

        void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!btouchlenEnableFlag) { return; }

            if (mAbstractTouchLensInput != null)
            {
                // Physical key presses are always marked manual, which changes remote labeling and
                // limit-check behaviour in the handlers.
                KeyEventData l_KeyEventData = new KeyEventData(e.KeyCode, true);
                    
                mAbstractTouchLensInput.ProcessTouchLensInputWithLock(l_KeyEventData);
            }
        }
        #endregion Touch Lens Interface Method

        #region Set Controls VisibleNot

        private delegate void InitCustomUserControls(CommonView c);

        /// <summary>
        /// Disabling it blocks both input entry points until it is set true again.
        /// </summary>
        public void SetTouchlensEnableFlag(bool b) { btouchlenEnableFlag = b; }

        /// <summary>
        /// InitializeComponent sets KeyPreview to true, so this form sees KeyDown before the
        /// focused child view does.
        /// </summary>
        private void initEvents()
        {
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(MainForm_KeyDown);
        }

        /// <summary>
        /// Fixed order: theme, message box, master view and autosaving first. Then the CommonView
        /// statics and English, before any view exists. Then the strategy builds the views, and
        /// finally the views are wired into refresh lists, keyboards and controller interfaces.
        /// </summary>
        private void initCopperUIControls(UnitInfoData unitinfodata)
        {
            bool isLocal = mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal();

            //
            // Some Initialization
            //
            int itimecount = 0;
            itimeperflogger.LogTime("initCopperUIControls " + itimecount++);

            itimeperflogger.LogTime("initCopperUIControls " + itimecount++);


            // Theme Algorithm
            AbstractSkinTemplate mSkinTemplate;

            // A remote unit uses the black theme and a local unit the light gray theme. The same
            // template is passed to every component set up below.
            if (!isLocal)
            {
                mSkinTemplate = new BlackTheme();
            }
            else
            {
                mSkinTemplate = new LightGrayTheme();
            }

            UINetworkLimitTemplate.SetAbstractSkinTemplate(mSkinTemplate);

            //Init Sigma Message Box
            ISigmaMessageBox mSigmaMessageBox = new SigmaMessageBox(this, mSkinTemplate);
            // The message box is owned by this form and themed. Later dialogs, including the
            // unsaved-result prompt, go through it.
            mAbstractActionController.ModelMediatorFacade.SigmaMessageBox = mSigmaMessageBox;

            mAbstractActionController.StrategyChanger.ChangeMasterView(this);

            InputMultiLineTextBox.SetAbstractSkinTemplate(mSkinTemplate);

            // The autosaving object is a single shared instance. It gets the theme, controller and
            // parent form before being registered as the test button, the finish notification and
            // the header updater.
            AutotestCommonSavingv2 l_iviewcommonautosaving = AutotestCommonSavingv2.GetInstance();

            l_iviewcommonautosaving.SetAbstractSkinTemplate(mSkinTemplate);
            l_iviewcommonautosaving.SetAbstractActionController(mAbstractActionController);

            IAutotestCommonSaving l_iviewcommonautosavingifc = l_iviewcommonautosaving;
            l_iviewcommonautosavingifc.SetParentForm(this);
            mAbstractActionController.AutotestCommonSaving = l_iviewcommonautosavingifc;


            // Plot colours are set only for a local copper boot, the case where the charting views
            // exist.
            if (isLocal && mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.CopperBootUp)
            {
                mAbstractActionController.ModelMediatorFacade.GraphViewMind.SetPlotColorArray(mSkinTemplate.getPlotChartColor());
            }

            itimeperflogger.LogTime("initCopperUIControls " + itimecount++);

            //Allow Creation of First User Control Instance so 
            //as to have a central shared method of changing themes
            //for futher instances
            itimeperflogger.LogTime("initCopperUIControls " + itimecount++);
            CommonView.SetAbstractActionController(mAbstractActionController);
            CommonView.SetStateMachineController(mIStateMachineController);
            CommonView.SetAbstractThemeManager(mSkinTemplate);
            // English is set with no re-theming and no lower-level change. The constructor later
            // switches to the stored language.
            mAbstractActionController.ControllerFacade.LanguageChange.ChangeLanguage(LanguageID.English,false,false);

            // Views are created here. Everything below that refers to a view field relies on this
            // strategy having built it.
            MainForm.ABaseMainFormStrategy imainformstrategy = getIMainFormStrategy();
            imainformstrategy.InitUIs();

            itimeperflogger.LogTime("initCopperUIControls Hookup" + itimecount++);

            mAbstractActionController.StrategyChanger.ChangeTopBarView(uiHeaderStatusBar);

            // A local unit auto-refreshes storage and header. A remote unit auto-refreshes the
            // test settings, options, header and system settings, plus the data menu as a data
            // view.
            if (isLocal)
            {
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiStorageMenu);
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiHeaderStatusBar);
            }
            else
            {
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiTestSettingsMenu);
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiTestOptionMenu);
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiHeaderStatusBar);
                mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiSystemSettingMenu);
                mAbstractActionController.StrategyChanger.AddAutoRefreshViewData(uiDataMenuMain);
            }

            // These four views are added on both ends.
            mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiMainSetupMenu);
            mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiBatteryMenu);
            mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiToolsInspectionProbe);
            mAbstractActionController.StrategyChanger.AddAutoRefreshViews(uiDeviceInfoMenu);

            // These are just the initializations i.e the adding parts
            mAbstractActionController.StrategyChanger.AddIViewTestButton(l_iviewcommonautosavingifc);
            mAbstractActionController.StrategyChanger.ChangeAutotestEventFinishNotification(l_iviewcommonautosavingifc);
            mAbstractActionController.StrategyChanger.AddAutotestUpdateHeaders(l_iviewcommonautosavingifc);

            // Change TouchLens Operation
            mAbstractActionController.StrategyChanger.ChangeTouchLensOperation(this);

            // Sets the shared parent form for the keyboard classes before the two keyboards are
            // wrapped below.
            ABaseViewKeyboard.SetParentForm(this);

            // The input box holds two modes: Full uses kbPro, and Numeric uses the keypad built in
            // InitializeComponent.
            IViewKeyboardInputBox l_iviewkeyboard = new ViewKeyboardInputBox(mAbstractActionController,this);

            l_iviewkeyboard.AddKeyBoard(KeyboardMode.Full, new RescoFullKb(kbPro));
            l_iviewkeyboard.AddKeyBoard(KeyboardMode.Numeric, new RescoNumericKb(rescoCustomKeyb));

            mAbstractActionController.ChangeKeyBoardViewInputBox(l_iviewkeyboard);

            // The pagination view becomes the data list that the touch-lens code clears and
            // reloads.
            mAbstractActionController.DataViewList = uiDataMenuResultsPagination;

            //
            // Change Learn View Nvp Interface
            //
            mAbstractActionController.StrategyChanger.ChangeViewLearnNvp(uiToolsLearnNVP);
            //
            // Change Inspection Probe interface
            //
            mAbstractActionController.StrategyChanger.ChangeViewInspectionProbe(uiToolsInspectionProbe);
            // The power meter and MPO reference views are registered with the strategy changer.
            mAbstractActionController.StrategyChanger.ChangeViewPowerMeter(uiToolsFiberPowerMeter);
            mAbstractActionController.StrategyChanger.ChangeViewMPOReference(uiToolsMPOReference);
            //
            // Change Set Reference Update Interface
            //
            mAbstractActionController.StrategyChanger.ChangeViewSetReferenceUpdate(uiToolsSetReferencePage);

            itimeperflogger.LogTime("initCopperUIControls Datatablepreload" + itimecount++);

            // On a local unit, the setup-list view is switched to its preload mode here so its
            // tables load during boot rather than on first display.
            if (isLocal)
            {
                uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.PreloadDataTables);
                itimeperflogger.LogTime("initCopperUIControls Datatablepreload" + itimecount++);
            }

            itimeperflogger.LogTime("initCopperUIControls Datatablepreload done" + itimecount++);
        }

        /// <summary>
        /// Makes each listed view visible, repaints and pumps messages, then hides it again. This
        /// is done during boot with the LCD off. The list currently holds the results pagination
        /// view alone.
        /// </summary>
        private void preloadToggleVisibleForm()
        {
            CommonView[] lpreloadviews = {
                                             uiDataMenuResultsPagination,
            };

            foreach (var currcommonview in lpreloadviews)
            {
                currcommonview.Visible = true;
                Refresh();
                System.Windows.Forms.Application.DoEvents();
                currcommonview.Visible = false;
            }
        }
        #endregion Set Controls VisibleNot 


        #region RunningLights Managings

        /// <summary>
        /// LED chase thread created by StartRunningLightThread and joined by
        /// StopRunningLightThread.
        /// </summary>
        private Thread thrdRunningLights;
        /// <summary>
        /// Set to false on start and to true on stop. The thread checks it after every LED step.
        /// </summary>
        private bool mboolRunningLightsAbort = false;

        private void RunningLightThread()
        {
            // Start with a changed one for final state
            // and to make sure there are atleast two actions
            // on caller startup
            WireXpertLedEnum[] larr = {
                                      WireXpertLedEnum.Led2LeftTopRed,
                                      WireXpertLedEnum.Led3RightTopBlue,
                                      WireXpertLedEnum.Led1RightTopYellow,
                                      WireXpertLedEnum.Led4RightTopGreen,
                                      WireXpertLedEnum.Led1RightTopYellow,
                                      WireXpertLedEnum.Led3RightTopBlue,
                                  };

            // One pass lights six LEDs at 500 ms each, about 3 seconds. The flag is checked after
            // each sleep, so stopping takes at most one step.
            while (!mboolRunningLightsAbort)
            {
                int l_arrlen = larr.Length;
                for (int i = 0; i < l_arrlen; i++)
                {
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(larr[i]);
                    Thread.Sleep(500);
                    if (mboolRunningLightsAbort) { break; }
                }
            }

            // After the loop, the blue LED is left on.
            mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led3RightTopBlue);
        }

        /// <summary>
        /// Blocks the constructor until the thread has exited and lit the blue LED.
        /// </summary>
        private void StopRunningLightThread()
        {
            mboolRunningLightsAbort = true;
            thrdRunningLights.Join();
        }

        private void StartRunningLightThread()
        {
            mboolRunningLightsAbort = false;
            thrdRunningLights = new Thread(RunningLightThread);
            // A foreground thread keeps the process alive while it runs, which is why the
            // constructor stops and joins it.
            thrdRunningLights.IsBackground = false;
            thrdRunningLights.Start();
        }
        #endregion RunningLights Managings

        #region On Layout Custom User Control Changes Method

        /// <summary>
        /// This is not to allow simultaneous execution of the 
        /// OnUIStateChanged(UIStates state) method below as 
        /// we could have reentrancy problems if we let it do this. 
        /// The main reason why we have it, is to allow the view to hide when 
        /// OnUIStateChanged(UIStates state) method is called which is 
        /// expected to have a just as much controller implication that is 
        /// safely running independent of the UI. A call that finds the 
        /// lock taken is skipped.
        /// </summary>
        object uiStateChangeLock = new object ();
        /// <summary>
        /// The delegate is run on the UI thread when needed through ViewMethodAutoInvokeIfNeeded.
        /// Monitor locks are re-entrant, so a nested state change raised on the same thread inside
        /// OnUIStateChanged still gets in.
        /// </summary>
        private void OnUIStateChangedWithBeginInvoke(UIStates state)
        {
            var delMethodCall = new DelegateVoidReturnVoidParam(() =>
                                                                    {
                                                                        if (Monitor.TryEnter(uiStateChangeLock))
                                                                        {
                                                                            try
                                                                            {
                                                                                OnUIStateChanged(state);
                                                                            }
                                                                            finally
                                                                            {
                                                                                Monitor.Exit(uiStateChangeLock);
                                                                            }
                                                                        }
                                                                    });

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(delMethodCall); 
        }

        /// <summary>
        /// The view currently on screen. It is null before the first state change, so the first
        /// call has no outgoing view to process.
        /// </summary>
        CommonView mCurrentCustomUserControl;

        /// <summary>
        /// Serialises the pool-thread post-render work of successive state changes.
        /// </summary>
        object lockPostProcUi = new object();
        /// <summary>
        /// Switches screens in a set order: the outgoing view's ProcessBeforeHide, selection and
        /// configuration of the new view, its SetupBeforeShow, show new and hide old, repaint and
        /// focus. After-hide and after-show hooks then run from a pool thread back on the UI
        /// thread.
        /// </summary>
        private void OnUIStateChanged(UIStates state)
        {
            // ProcessBeforeHide runs even when the new state maps to the same view, because the
            // check happens before the switch.
            IViewCommonProcessBeforeHide l_past_Iviewcommonprocessbeforehide = (mCurrentCustomUserControl as IViewCommonProcessBeforeHide);
            //
            // ProcessBeforeHide pertains to a pre call to for any events 
            // needing processing before a screen is hidden 
            //
            if (l_past_Iviewcommonprocessbeforehide != null) { l_past_Iviewcommonprocessbeforehide.ProcessBeforeHide();   }

            // The outgoing view is kept before the switch reassigns the field. It is used for
            // hiding and for ProcessViewAfterHide.
            CommonView mPastCustomUserControl = mCurrentCustomUserControl;
            IViewCommonSetupBeforeShow l_commonusercontrol;

            UIStates l_casestate = state;

            // Several states share one view and differ only in the setup call made here, for
            // example the list, check box and setup-list views.
            switch (l_casestate)
            {
                // The same EULA view is used at first start without a back button and, later, with
                // one.
                case UIStates.EulaFirstTime:
                    uiEulaUi.ShowBackButton(false);
                    mCurrentCustomUserControl = uiEulaUi;
                    break;
                case UIStates.EulaShowAgain:
                    uiEulaUi.ShowBackButton(true);
                    mCurrentCustomUserControl = uiEulaUi;
                    break;
                case UIStates.UsbConnected:
                    mCurrentCustomUserControl = uiUsbMenu;
                    break;
                case UIStates.ToneGenerator:
                    mCurrentCustomUserControl = uiToningUi;
                    break;
                case UIStates.Wiremapping:
                    mCurrentCustomUserControl = uiWiremapProgessUI;
                    break;
                case UIStates.TestProgress:
                    mCurrentCustomUserControl = uiProgressUi;
                    break;
                case UIStates.GetData_SendResultToUsb:
                    // The check box list is retargeted to USB copy before being shown.
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.SiteResultsToUsbCopy);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.AutoTestMenu:
                    mCurrentCustomUserControl = uiAutoTestMenu;
                    break;
                case UIStates.AutoTestStatus:
                    mCurrentCustomUserControl = uiAutoTestDetail;
                    break;
                case UIStates.AutoTestCharts:
                    mCurrentCustomUserControl = uiAutoTestCharting;
                    break;
                case UIStates.DataMenuResults:
                    // The pagination view opens in external-screen mode here, and in data-menu
                    // mode for DataMenuSub1.
                    uiDataMenuResultsPagination.SetDataPaginationOperationType(TestDataMenuPaginationOperationTypeT.OpenFromExternalScreens);
                    mCurrentCustomUserControl = uiDataMenuResultsPagination;
                    break;
                case UIStates.FilterMenu:
                    mCurrentCustomUserControl = uiAutotestChartingOptionsMenu;
                    break;
                case UIStates.WirMapDetailsMenu:
                    mCurrentCustomUserControl = uiAutoTestWiremap;
                    break;
                case UIStates.AutoTestLenAndNvpMenu:
                    mCurrentCustomUserControl = uiAutoTestLengthAndDelay;
                    break;
                case UIStates.AutoTestResMenu:
                    mCurrentCustomUserControl = uiAutotestResistance;
                    break;
                case UIStates.AutoTestLoopResMenu:
                    // The three resistance states share one view, each resetting it to its tab.
                    uiAutotestResDCRU.resettab(ResistanceMenuType.LoopResistance);
                    mCurrentCustomUserControl = uiAutotestResDCRU;
                    break;
                case UIStates.AutoTestDCRU_InPairMenu:
                    uiAutotestResDCRU.resettab(ResistanceMenuType.DCRU_InPair);
                    mCurrentCustomUserControl = uiAutotestResDCRU;
                    break;
                case UIStates.AutoTestDCRU_P2PMenu:
                    uiAutotestResDCRU.resettab(ResistanceMenuType.DCRU_P2P);
                    mCurrentCustomUserControl = uiAutotestResDCRU;
                    break;
                case UIStates.LocatorTone:
                    mCurrentCustomUserControl = uiLocatorCharting;
                    break;
                case UIStates.AutoTestFiberPassFail:
                    mCurrentCustomUserControl = uiAutotestFiberLossResult;
                    break;
                case UIStates.AutoTestFiberPowerMeterLossResult:
                    mCurrentCustomUserControl = uiAutotestFiberPowerMeterLossResult;
                    break;
                case UIStates.AutoTestFiberNetworkLimit:
                    mCurrentCustomUserControl = uiAutotestFiberNetworkLimit;
                    break;
                case UIStates.AutoTestFiberTestType:
                    uiAutoTestFiberReference.setStrategy();
                    mCurrentCustomUserControl = uiAutoTestFiberReference;
                    break;
                case UIStates.AutoTestMpoFiberTestType:
                    mCurrentCustomUserControl = uiAutotestMPO;
                    break;
                case UIStates.AutoTestMpoLossType:
                    mCurrentCustomUserControl = uiAutotestMPOLoss;
                    break;
                case UIStates.AutoTestMpoMap:
                    mCurrentCustomUserControl = uiAutotestMPOMap;
                    break;
                case UIStates.SetupMenu:
                    // The setup, data and tools menus each light their section LED as they are
                    // shown, whatever key or screen led there.
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led3RightTopBlue);
                    mCurrentCustomUserControl = uiMainSetupMenu;
                    break;
                case UIStates.ProfileMenu:
                    mCurrentCustomUserControl = uiProfileMenu;
                    break;
                case UIStates.ConfigurationMenu:
                    mCurrentCustomUserControl = uiConfigurationMenu;
                    break;
                case UIStates.TestMenu:
                    // The test settings view is opened on tab 0 here and on tab 1 for CableMenu.
                    uiTestSettingsMenu.ChangeTabIndex(0);
                    mCurrentCustomUserControl = uiTestSettingsMenu;
                    break;
                case UIStates.CableMenu:
                    mCurrentCustomUserControl = uiTestSettingsMenu;
                    uiTestSettingsMenu.ChangeTabIndex(1);
                    break;
                case UIStates.TestOptionMenu:
                    mCurrentCustomUserControl = uiTestOptionMenu;
                    break;
                case UIStates.CopperCablePrefList:
                    // Each preference list state retargets the one setup-list view to its menu
                    // type before showing it.
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.Cable);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.CopperConnectorPrefList:
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.Connector);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.FiberCablelist:
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.Fiber_Cable);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.TestLimitPrefListFx:
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.Limit);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.TestLimitPrefListMpo:
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.MPO_Cable);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.MpoConnectorPrefList:
                    uiTestMenuSetupTypeA.resetSetupMenu(SetupMenuType.MPO_Connector);
                    mCurrentCustomUserControl = uiTestMenuSetupTypeA;
                    break;
                case UIStates.MpoLimitSelectionList:
                    mCurrentCustomUserControl = uiListControlTypeB;
                    // A new MPO network limit list strategy is supplied on each visit.
                    uiListControlTypeB.SetStrategy(new MPONetworkLimitList());
                    break;
                case UIStates.MpoCustomLimitMenu:
                    mCurrentCustomUserControl = uiMPOCustomLimitMenu;
                    break;
                case UIStates.ToolsMpoLigthSourceChannelSelector:
                    // The MPO light source view shows either the channel selector or the light
                    // source selector, depending on the state.
                    uiToolsMPOLightSource.setStrategy(new ToolsMPOLightSource.ChannelSelector());
                    mCurrentCustomUserControl = uiToolsMPOLightSource;
                    break;
                case UIStates.SystemSettingsList:
                    // Tab 0 is the main system settings and tab 1 is the "more" page of the same
                    // view.
                    uiSystemSettingMenu.SetTabSelectedIndex(0);
                    mCurrentCustomUserControl = uiSystemSettingMenu;
                    break;
                case UIStates.MoreSystemSettingsMenu:
                    uiSystemSettingMenu.SetTabSelectedIndex(1);
                    mCurrentCustomUserControl = uiSystemSettingMenu;
                    break;
                case UIStates.Timing:
                    mCurrentCustomUserControl = uiTimingSetupMenu;
                    break;
                case UIStates.Audio:
                    mCurrentCustomUserControl = uiAudioSetupMenu;
                    break;
                case UIStates.DateTime:
                    mCurrentCustomUserControl = uiDateTimeSetupMenu;
                    break;
                case UIStates.NvpList:
                    mCurrentCustomUserControl = uiNvpMenu;
                    break;
                case UIStates.SetupCustomCopperCable:
                    mCurrentCustomUserControl = uiCustomCopperCable;
                    break;
                case UIStates.SetupCrossOverConfiguration:
                    mCurrentCustomUserControl = uiCrossOverConfigMenu;
                    break;
                case UIStates.SetupCustomFiberCable:
                    mCurrentCustomUserControl = uiCustomFiberCable;
                    break;
                case UIStates.SetupCustomCopperConnector:
                    mCurrentCustomUserControl = uiCustomCopperConnector;
                    break;
                case UIStates.DataMenu:
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led1RightTopYellow);
                    mCurrentCustomUserControl = uiDataMenuMain;
                    break;
                case UIStates.DataMenuSub1:
                    uiDataMenuResultsPagination.SetDataPaginationOperationType(TestDataMenuPaginationOperationTypeT.OpenFromDataMenu);
                    mCurrentCustomUserControl = uiDataMenuResultsPagination;
                    break;
                case UIStates.ToolsMainMenu:
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.TurnOnTouchButtonLed(WireXpertLedEnum.Led4RightTopGreen);
                    mCurrentCustomUserControl = uiToolsMainPage;
                    break;
                case UIStates.ToolsSetRefMenu:
                    // Three states share the set-reference page, choosing RefSelect, Cu or Fiber.
                    uiToolsSetReferencePage.setStrategy(SetRefState.RefSelect);
                    mCurrentCustomUserControl = uiToolsSetReferencePage;
                    break;
                case UIStates.ToolsSetRefCuMenu:
                    uiToolsSetReferencePage.setStrategy(SetRefState.Cu);
                    mCurrentCustomUserControl = uiToolsSetReferencePage;
                    break;
                case UIStates.ToolsSetRefFxMenu:
                    uiToolsSetReferencePage.setStrategy(SetRefState.Fiber);
                    mCurrentCustomUserControl = uiToolsSetReferencePage;
                    break;
                case UIStates.DeveloperMenu:
                    mCurrentCustomUserControl = uiToolsDeveloperPage;
                    break;
                case UIStates.AutoTestMenuAlt:
                    mCurrentCustomUserControl = uiAutoTestMenu;
                    break;
                case UIStates.AutoTestWiremapAlt:
                    mCurrentCustomUserControl = uiAutoTestWiremap;
                    break;
                case UIStates.ToolsFiberPowerMeterMain:
                    mCurrentCustomUserControl = uiToolsFiberPowerMeter;
                    break;
                case UIStates.ToolsFiberPowerMeterReading:
                    mCurrentCustomUserControl = uiToolsFiberPowerMeterReading;
                    break;
                case UIStates.ToolsFiberLightSource:
                    mCurrentCustomUserControl = uiToolsFiberLightSource;
                    break;
                case UIStates.ToolsInspectionProbeMain:
                    // Three inspection probe states share one view and set its state to main menu,
                    // mode select or run.
                    uiToolsInspectionProbe.setState(InspectionProbeStateE.MainMenu);
                    mCurrentCustomUserControl = uiToolsInspectionProbe;
                    break;
                case UIStates.ToolsInspectionProbeSelectMode:
                    uiToolsInspectionProbe.setState(InspectionProbeStateE.SelectMode);
                    mCurrentCustomUserControl = uiToolsInspectionProbe;
                    break;
                case UIStates.ToolsInspectionProbeRun:
                    uiToolsInspectionProbe.setState(InspectionProbeStateE.RunProbe);
                    mCurrentCustomUserControl = uiToolsInspectionProbe;
                    break;
                case UIStates.ToolsLearnNvp:
                    mCurrentCustomUserControl = uiToolsLearnNVP;
                    break;
                case UIStates.ToolsLengthDelay:
                    mCurrentCustomUserControl = uiToolsLengthDelay;
                    break;
                case UIStates.ToolsFactoryCalibration:
                    mCurrentCustomUserControl = uiToolsFactoryCalibration;
                    break;
                case UIStates.MpoSetRefMainMenu:
                    mCurrentCustomUserControl = uiToolsMPOLightSource;
                    uiToolsMPOLightSource.setStrategy(new ToolsMPOLightSource.LightSourceSelector());
                    break;
                case UIStates.MpoSetRefMenu:
                    // The MPO reference view switches between set-reference and fiber-map modes.
                    uiToolsMPOReference.setStrategy(new ToolsMPOReference.MPOSetReferenceMode());
                    mCurrentCustomUserControl = uiToolsMPOReference;
                    break;
                case UIStates.MpoMapMainMenu:
                    uiToolsMPOReference.setStrategy(new ToolsMPOReference.MPOFiberMapMode());
                    mCurrentCustomUserControl = uiToolsMPOReference;
                    break;
                case UIStates.MpoPowermeterMainMenu:
                    mCurrentCustomUserControl = uiToolsMPOPowermeter;
                    break;
                case UIStates.MpoPowermeterReadingMainMenu:
                    // Both MPO power meter states show the same view without further setup.
                    mCurrentCustomUserControl = uiToolsMPOPowermeter;
                    break;
                case UIStates.AboutUs:
                    mCurrentCustomUserControl = uiAboutUs;
                    break;
                case UIStates.GetData_SendResultToNetwork:
                    // Network and HTTP network copies reuse the check box list with their own
                    // operation.
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.SiteResultsCopyToNetwork);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.GetData_SendResultToHttpNetwork:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.SiteResultsCopyToHttpNetwork);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.ToolsFileTransferNetwork:
                    mCurrentCustomUserControl = uiToolsNetworkFileTransfer;
                    break;
                case UIStates.ToolsNtwFileTransferSelection:
                    mCurrentCustomUserControl = uiToolsNtwFileTransferSelect;
                    break;
                case UIStates.GetData_CopyLbtToNetwork:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.CopyLbtNetwork);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.GetData_CopyLbtToHttpNetwork:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.CopyLbtHttpNetwork);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.ToolsWirelessNetwork:
                    mCurrentCustomUserControl = uiToolsWirelessNetworkSetup;
                    break;
                case UIStates.ToolsWirelessNetworkAdHoc:
                    mCurrentCustomUserControl = uiToolsWirelessNetworkAdhoc;
                    break;
                case UIStates.ToolsToneGenerator:
                    mCurrentCustomUserControl = uiToolsToneGenerator;
                    break;
                case UIStates.ToolsBluetooth:
                    mCurrentCustomUserControl = uiToolsBluetooth;
                    break;
                case UIStates.SystemSettingsStorage:
                    mCurrentCustomUserControl = uiStorageMenu;
                    break;
                case UIStates.ToolsUpgrade:
                    mCurrentCustomUserControl = uiToolsUpgrade;
                    break;
                case UIStates.DeviceInfo:
                    mCurrentCustomUserControl = uiDeviceInfoMenu;
                    break;
                case UIStates.Battery:
                    mCurrentCustomUserControl = uiBatteryMenu;
                    break;
                case UIStates.Language:
                    mCurrentCustomUserControl = uiLanguageMenu;
                    break;
                case UIStates.AllowAccesRestricted:
                    mCurrentCustomUserControl = uiRestoreFactoryMenu;
                    break;
                case UIStates.LabelSourceMainMenu:
                    mCurrentCustomUserControl = uiLabelSourceMainMenu;
                    break;
                case UIStates.LabelSourceSimpleLabel:
                    mCurrentCustomUserControl = uiLabelSourceSimpleLabel;
                    break;
                case UIStates.LabelSourceTemplateLabel:
                    mCurrentCustomUserControl = uiLabelSourceTemplateLabel;
                    break;
                case UIStates.LabelSourceFreeformLabel:
                    mCurrentCustomUserControl = uiLabelSourceFreeformLabel;
                    break;
                case UIStates.DeleteLicScreen:
                    // Each list state picks a list kind and a behaviour such as
                    // SelectionManageWithNoAdd, InsideManage, SelectionAddManage or SelectAndExit.
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.DeleteLic, ListControlTypeBehavior.SelectionManageWithNoAdd);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.DeleteLicScreenCopy:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.DeleteLic, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CopyLbtScreen:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Lbt, ListControlTypeBehavior.SelectionManageWithNoAdd);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CopyLbtScreenCopy:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Lbt, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.GetData_ZalronexTasks_Screen:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.ZalronexTasks, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomCopperCable_Select_SourceList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperCable, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomCopperConnector_Select_SourceList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperConnector, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.GetData_ZalronexTasks:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.ZalronexTasks, ListControlTypeBehavior.SelectionManageWithNoAdd);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SiteOpList_Sub:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Site, ListControlTypeBehavior.SelectionAddManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SiteOpList_Sub_Only:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Site, ListControlTypeBehavior.SelectAndExit);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SiteList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Site, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.OperatorList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Operator, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.Add_New_Copy_SubSite:
                    // The editable view is reset into create or edit mode.
                    uiEditableControlTypeA.resetControl(EditableControlTypeEnum.SiteCreate);
                    mCurrentCustomUserControl = uiEditableControlTypeA;
                    break;
                case UIStates.Data_SubEditPick:
                    uiEditableControlTypeA.resetControl(EditableControlTypeEnum.SiteEdit);
                    mCurrentCustomUserControl = uiEditableControlTypeA;
                    break;
                case UIStates.OperatorList_Sub:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.Operator, ListControlTypeBehavior.SelectionAddManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CopyLbtScreen_Sub:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.LbtCopy);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.CopyLimitScreen_Sub:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.CustomLimitCopy);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.CopyLicScreen_Sub:
                    uiCheckBoxList.SetCheckBoxOp(CheckBoxListOpE.CopyLicense);
                    mCurrentCustomUserControl = uiCheckBoxList;
                    break;
                case UIStates.CustomLimitScreen:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomLimit, ListControlTypeBehavior.SelectionManageWithNoAdd);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomLimitScreenCopy:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomLimit, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SetupPrefList_CustomCopperCable:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperCable, ListControlTypeBehavior.SelectionAddManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SetupPrefList_CustomCopperConnector:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperConnector, ListControlTypeBehavior.SelectionAddManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomCopperCable_Select_SelectionList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperCable, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomCopperConnector_Select_SelectionList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomCopperConnector, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.SetupPrefListFiber_CustomFiberCable:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomFiberCable, ListControlTypeBehavior.SelectionAddManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.CustomFiberCable_Select_SelectionList:
                    uiListControlTypeA.ResetListType(ListControlTypeEnum.CustomFiberCable, ListControlTypeBehavior.InsideManage);
                    mCurrentCustomUserControl = uiListControlTypeA;
                    break;
                case UIStates.RestoreCustomLimitsScreen:
                    mCurrentCustomUserControl = uiFiberStandardLimitMenu;
                    break;
                case UIStates.RestoreFxLimitsScreen:
                    // Fiber limit and standard limit lists reuse the strategy-driven list view.
                    uiListControlTypeB.SetStrategy(new FiberLimitList());
                    mCurrentCustomUserControl = uiListControlTypeB;
                    break;
                case UIStates.RestoreFxStandardLimitsScreen:
                    uiListControlTypeB.SetStrategy(new FiberStandardLimitParent());
                    mCurrentCustomUserControl = uiListControlTypeB;
                    break;
                case UIStates.FxNetworkLimitMenu:
                    mCurrentCustomUserControl = uiFiberNetworkLimitMenu;
                    break;
                case UIStates.FxLinkValidationMenu:
                    mCurrentCustomUserControl = uiLinkValidationMenu;
                    break;
                case UIStates.FxRestoreEthernetScreen:
                    // Ethernet, channel and custom limit restore screens reuse one view with
                    // different strategies.
                    uiListControlTypeC.setStrategy(new FiberEthernetStandard());
                    mCurrentCustomUserControl = uiListControlTypeC;
                    break;
                case UIStates.FxRestoreChannelScreen:
                    uiListControlTypeC.setStrategy(new FiberChannelStandard());
                    mCurrentCustomUserControl = uiListControlTypeC;
                    break;
                case UIStates.FxRestoreCustomLimitScreen:
                    uiListControlTypeC.setStrategy(new FiberCustomLimit());
                    mCurrentCustomUserControl = uiListControlTypeC;
                    break;
                case UIStates.MpoRestoreFxStandardLimits:
                    uiListControlTypeB.SetStrategy(new ModalBandwidthList());
                    mCurrentCustomUserControl = uiListControlTypeB;
                    break;
                case UIStates.InspectionProbeSettings:
                    mCurrentCustomUserControl = uiInspectionProbeTestSettings;
                    break;
                case UIStates.InspectionProbeProfileSettings:
                    uiListControlTypeB.SetStrategy(new InspectionProbeProfileList());
                    mCurrentCustomUserControl = uiListControlTypeB;
                    break;
                case UIStates.InspectionProbeTipSettings:
                    uiListControlTypeB.SetStrategy(new InspectionProbeTipList());
                    mCurrentCustomUserControl = uiListControlTypeB;
                    break;
                // An unlisted state is logged and throws. By then the outgoing view's
                // ProcessBeforeHide has already run, and the current view field is unchanged.
                default:
                    ITraceLogger l3 = TraceLoggerFactory.GetITraceLogger();
                    l3.WriteString("In Mainform:Undefined State");                                     
                    throw new Exception("Undefined State");
            }

            // Hide components and forms not necessary for 
            // selected UI
            l_commonusercontrol = (mCurrentCustomUserControl as IViewCommonSetupBeforeShow);
			// SetupBeforeShow runs while the view is still hidden, before it is made visible.
			if (l_commonusercontrol != null) { l_commonusercontrol.SetupBeforeShow(); }

            // The new view is shown before the old one is hidden. When both are the same control,
            // it stays visible.
            mCurrentCustomUserControl.Visible = true;
			if ((mPastCustomUserControl != null) && (!mCurrentCustomUserControl.Equals(mPastCustomUserControl))) {
				mPastCustomUserControl.Visible = false;
			}

            Refresh();
			// The view is given focus after the repaint.
			mCurrentCustomUserControl.Focus(); // fixes menu buttons right not being selectable but should be
            		
			// Post-render work runs on a pool thread under lockPostProcUi and marshals the hooks
			// back through the view utility controller. The outgoing view is a captured local, but
			// the current view is the field, read when the delegate runs.
			DelegateVoidReturnVoidParam l_delpostrender = ( delegate {
                
				lock (lockPostProcUi)
				{
                    DelegateVoidReturnVoidParam l_dellOpBeforeShow = (() =>
                    {
                        IViewCommonProcessViewAfterHide l_past_Iviewcommonprocessviewafterhide = (mPastCustomUserControl as IViewCommonProcessViewAfterHide);
                        //
                        // ProcessViewAfterHide Pertains to a post call to any events needing processing after
                        // a control, if visible, is already hidden
                        //
                        if (l_past_Iviewcommonprocessviewafterhide != null) { l_past_Iviewcommonprocessviewafterhide.ProcessViewAfterHide(); }

                        IViewCommonProcessAfterShow l_current_Iviewcommonprocessaftershow = (mCurrentCustomUserControl as IViewCommonProcessAfterShow);
                        //
                        // ProcessAfterView If defiend is meant to process 
                        // After a controller is already Visible
                        //
                        if (l_current_Iviewcommonprocessaftershow != null) { l_current_Iviewcommonprocessaftershow.ProcessAfterShow(); }
                    });

                    mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(l_dellOpBeforeShow);

                    // A collection is requested after each screen switch while the lock is still
                    // held.
                    GCHelper.GCCollect();
				}
			});
            ThreadPoolHelper.StaticStart(l_delpostrender);
        }

        #endregion On Layout Custom User Control Changes Method
        #region Paint Methods
        /// <summary>
        /// Background erasing is left empty, and OnPaint clears to black instead.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(System.Drawing.Color.Black);
        }
        #endregion Paint Methods

        /// <summary>
        /// Visits only the form's direct child controls. delegateInitControls adds every view
        /// there, so each view that implements IChangeThemeDynamic receives the language manager.
        /// </summary>
        public void ThemeChangeDynamicAllControls()
        {
            foreach (var control in this.Controls)
            {
                IChangeThemeDynamic l_ichangethemedynamic = control as IChangeThemeDynamic;
                if (l_ichangethemedynamic != null) { l_ichangethemedynamic.ChangeFontAndDisplayText(mAbstractActionController.ModelMediatorFacade.LanguageMgrController); }
            }

            // We do this only once here after all controls have been called
            mAbstractActionController.ModelMediatorFacade.LanguageMgrController.StringArrayCleanUp();
        }

        /// <summary>
        /// Close is marshalled to the UI thread, so Exit may be called from any thread.
        /// </summary>
        public void Exit()
        {
            DelegateVoidReturnVoidParam l_closedelegate = (() =>
            {
                Close();
            });

            this.mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(l_closedelegate);
        }

        // Force a redraw 

        public void ForceRefresh()
        {
            // Like Exit, the repaint is routed through the view utility controller so it runs on
            // the UI thread.
            DelegateVoidReturnVoidParam ldel = (() =>
            {
                this.Refresh();
            });

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(ldel);
        }
    }
}
