namespace Sigma.Model.Data
{
    public enum CalibMethod { JumperMethod, PatchChord_2L_2R, PatchChord_3L_3R, Master1, Master2Mandatory, Master2Recommended }
    /// <summary>
    /// The copper grades under the names the chart code compares with; they are TestLimitGrade
    /// values.
    /// </summary>
    public static class CopperTestLimitGrade
    {
        public const TestLimitGrade GradeCategory7 = TestLimitGrade.GradeCategory7;
    }
    public enum DataViewFilteringE { ShowAllTestResults, ShowCopperOnly, ShowFiberOnly }
    public enum DataViewSortingE { Nothing, Sort_By_Result, Sort_By_Cable_Grade, Sort_By_Cable_Id, Sort_By_Time }
    public enum LabelingTypeE { NoneLabeling, MemoryBasedLabeling, FileBasedLabeling }
    public enum RxMethod { SINGLE_WAVELENGTH, Left, Right, ORef, ORem }
    public enum Status_Tonegen { TONEGEN_SUCCESS, TONEGEN_IN_PROGRESS, TONEGEN_NOT_AVAILABLE, TONEGEN_FAILED }
    public enum TestMethod { Unidirectional, Bidirectional, SingleMode, BiDMode }

    /// <summary>
    /// Probe types: the femto names are the fiber probes as the device reports them, the
    /// ProbeType names the same probes as the reference screens name them.
    /// </summary>
    public enum ZAHR_ProbeType
    {
        NONE = 0,
        COPPER,
        FemtoMM,
        FemtoSM,
        FemtoMMEF,
        MPO,
        ProbeType_MM = FemtoMM,
        ProbeType_SM = FemtoSM,
        ProbeType_MMEF = FemtoMMEF,
        SINGLEMODE = FemtoSM,
    }

    public enum InspectionProbeStateE { Disabled, MainMenu, SelectMode, RunProbe }
    public enum InspectionProbeModeE { SingleFiber, Mpo }
    public enum wificonnstatus { CONN_IDLE, CONN_IN_PROGRESS, CONN_CONNECTED, CONN_FAILED }
    public enum DeviceState { IDLE, I_am_Master, I_am_Slave, DISPLAYING_DATA }
    public enum WireXpertLedEnum { AllOff, Led1RightTopYellow, Led2LeftTopRed, Led3RightTopBlue, Led4RightTopGreen }

    /// <summary>
    /// The unit type read from the device files at start. CABLE_ONLY and FIBER_ONLY are the names
    /// the saved-results list uses for the copper and fiber units; COPPER_ONLY is the unit whose
    /// label list holds MPO results.
    /// </summary>
    public enum UnitInfoOnBootUp
    {
        CopperBootUp = 0,
        FiberBootup = 1,
        COPPER_ONLY = 2,
        ZanOnly = 3,
        SigmaRemote = 4,
        ThirdPartyRemote = 5,
        UnitRemoteBackup = 6,
        CABLE_ONLY = CopperBootUp,
        FIBER_ONLY = FiberBootup,
    }

    public enum TestResultContainerOriginE { Client, Server }
    public enum TestSettingParameterUpdate { FiberCable, CopperCable, CopperConnector, Limit }
    public enum FiberCableGradeType { OM1, OM2, OM3, OM4, OM5, G652D, G657 }
    public enum FiberCableType { MM50, MM62, SM }
    public enum FiberTestParameters { Standard, Custom }
    public enum PlotDirection { Up, Down, ReverseInAttenuteForwardImpedance = Down }
    public enum LengthUnit { Meter, Feet, SI = Meter, ENG = Feet }
    public enum MarginType { InsertionLoss, NEXT, PSNEXT, PSANEXT, alien }

    /// <summary>
    /// The overall result of a saved test as the results list shows it (stored as a byte).
    /// APPLY_REMOTE_UPGRADE marks a label-list row still to be tested (shown as "UnTested").
    /// </summary>
    public enum ResultType : byte { FAIL = 0, PASS = 1, FAIL_STAR = 2, PASS_STAR = 3, INFO = 4, APPLY_REMOTE_UPGRADE = 5 }

    public enum SaveFromE { eOriginAutotest, eOriginFiberReference }
    public enum SYNELOR_DeviceType { LocalDevice, RemoteDevice }
    public enum ListControlTypeEnum { Operator, Site, Lbt, CustomLimit, DeleteLic, ZalronexTasks, CustomCopperCable, CustomCopperConnector, CustomFiberCable }
    public enum ListControlTypeBehavior { InsideManage, SelectionAddManage, SelectionManageWithNoAdd, SelectAndExit }
}
