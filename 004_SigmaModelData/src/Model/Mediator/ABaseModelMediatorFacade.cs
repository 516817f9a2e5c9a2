/*
 * Builds, once and in a fixed order, every model object the screens reach, and holds each as a
 * property. The system, test and label settings files each get one ManagedSetting, and that same
 * instance is handed to every object that reads or writes that file, so a change made through one
 * of them is the data the others fetch next. Objects that take another object in their constructor
 * are created after it. Some constructors act at once: SystemSettingsOps reads the stored sleep
 * and power-off intervals, and NetworkViewMind rejoins a remembered Wi-Fi network, so building
 * this facade can start a network join.
 */
using Sigma.Model.Data;
using Sigma.Model.DalrovoModel;
using Sigma.Model.Unmanaged;
using Sigma.Model.DataStorage;
using Sigma.Model.Interfaces;
using Sigma.Model.Labeling;
using Sigma.Model.Licensing.Product;
using Sigma.Model.Localization;
using Sigma.Model.Network;
using Sigma.Model.SigmaDateTime;
using Sigma.Model.State;
using Sigma.Model.UIStateMachine;
using Sigma.Model.ViewMind;

namespace Sigma.Model.Mediator
{
    /// <summary>
    /// The model parts the screens reach through the controller's model mediator, each made once
    /// over the unit's files.
    /// </summary>
    public abstract class ABaseModelMediatorFacade
    {
        /// <summary>
        /// The same instance goes to EulaViewMind and SystemSettingsOps, so both see what either
        /// one pushes.
        /// </summary>
        public ManagedSetting<SystemSettingsData> ManagedSystemSetting { get; private set; }
        public ManagedSetting<ConsolidatedSettings> ManagedTestSetting { get; private set; }
        /// <summary>
        /// This instance is shared by LabelManagerController, LabelUiOps and
        /// ComplexCloudController, so a task loaded through ComplexCloudController.LoadConfig
        /// changes the labelling the other two fetch.
        /// </summary>
        public ManagedSetting<LabelSettingsData> LabelSettingData { get; private set; }
        public UnitInformation UnitInfo { get; private set; }
        public ABaseLanguageManager LanguageMgrController { get; private set; }
        public IStateMachine StateMachineController { get; private set; }
        /// <summary>
        /// The only property with a public setter; the constructor leaves it null until a caller
        /// assigns it.
        /// </summary>
        public ISigmaMessageBox SigmaMessageBox { get; set; }
        public DalrovoFacade DalrovoFacade { get; private set; }
        public PsiberFacade PsiberFacade { get; private set; }
        /// <summary>
        /// Handed to DataViewDataManager, so both work on the one results database.
        /// </summary>
        public TestResultDatabase Db { get; private set; }
        public DataViewDataManager DataViewDataManager { get; private set; }
        public UsbStorage UsbStorage { get; private set; }
        public LicensingOps LicensingOps { get; private set; }
        public EulaViewMind EulaViewMind { get; private set; }
        public GraphViewMind GraphViewMind { get; private set; }
        public LocatorViewMind LocatorViewMind { get; private set; }
        public TestViewMind TestViewMind { get; private set; }
        public TestMind TestMind { get; private set; }
        public NetworkViewMind NetworkViewMind { get; private set; }
        public LabelManagerController LabelManagerController { get; private set; }
        public LabelUiOps LabelUiOps { get; private set; }
        public ISigmaDateTime SigmaDateTime { get; private set; }
        public CalibrationOps CalibrationOps { get; private set; }
        public ComplexCloudController ComplexCloudController { get; private set; }
        public InspectionProbeOps InspectionProbeOps { get; private set; }
        public PowerMeterOps PowerMeterOps { get; private set; }
        public CopperToolsOps CopperToolsOps { get; private set; }
        public PushMessageController PushMessageController { get; private set; }
        public SystemSettingsOps SystemSettingsOps { get; private set; }
        public TestResultsContainer TestResultsContainer { get; private set; }
        public TestSettingOps TestSettingOps { get; private set; }
        public ToneGeneratorOps ToneGeneratorOps { get; private set; }
        /// <summary>
        /// Typed as object, so callers must cast it to CustomFiberCableManager before use.
        /// </summary>
        public object CustomFiberCableManager { get; private set; }

        protected ABaseModelMediatorFacade()
        {
            // The three settings objects must exist before the constructors below that take them.
            ManagedSystemSetting = new ManagedSetting<SystemSettingsData>(SettingsFiles.SYSTEM_SETTINGS);
            ManagedTestSetting = new ManagedSetting<ConsolidatedSettings>(SettingsFiles.TEST_SETTINGS);
            LabelSettingData = new ManagedSetting<LabelSettingsData>(SettingsFiles.LABEL_SETTINGS);
            UnitInfo = new UnitInformation();
            LanguageMgrController = new LanguageManager();
            StateMachineController = new StateMachineController();
            DalrovoFacade = new DalrovoFacade();
            PsiberFacade = new PsiberFacade();
            Db = new TestResultDatabase();
            DataViewDataManager = new DataViewDataManager(Db);
            UsbStorage = new UsbStorage();
            LicensingOps = new LicensingOps();
            EulaViewMind = new EulaViewMind(ManagedSystemSetting);
            GraphViewMind = new GraphViewMind();
            LocatorViewMind = new LocatorViewMind();
            TestViewMind = new TestViewMind();
            // TestMind gets the TestViewMind built on the line before.
            TestMind = new TestMind(TestViewMind);
            // This credentials setting is created only here and is reachable only through
            // NetworkViewMind.NetworkCredentialStorage. The NetworkViewMind constructor rejoins
            // the stored network when RemAssocNetw is set and an SSID is stored.
            NetworkViewMind = new NetworkViewMind(new ManagedSetting<NetworkCredentialData>(SettingsFiles.NETWORK_CREDENTIALS));
            LabelManagerController = new LabelManagerController(LabelSettingData);
            LabelUiOps = new LabelUiOps(LabelSettingData);
            SigmaDateTime = new SigmaDateTimeOps();
            CalibrationOps = new CalibrationOps();
            ComplexCloudController = new ComplexCloudController(LabelSettingData);
            InspectionProbeOps = new InspectionProbeOps();
            PowerMeterOps = new PowerMeterOps();
            CopperToolsOps = new CopperToolsOps();
            PushMessageController = new PushMessageController();
            // The sleep and power-off minutes are read once, here; after the stored intervals
            // change, SetSleepAndAutoPowerOff must be called again for CheckIdle to use them.
            SystemSettingsOps = new SystemSettingsOps(ManagedSystemSetting);
            TestResultsContainer = new TestResultsContainer();
            TestSettingOps = new TestSettingOps(ManagedTestSetting);
            ToneGeneratorOps = new ToneGeneratorOps();
            CustomFiberCableManager = new CustomFiberCableManager(SettingsFiles.CUSTOM_FIBER_CABLES);
        }
    }
}
