namespace Sigma.Model.Data
{
    /// <summary>
    /// The kind of a test or of a saved result. LBT is the copper autotest result, LBTCABLEONLY and
    /// FiberRemoteMode fiber loss results, MTP MPO results, PM power-meter and IP inspection-probe
    /// results.
    /// </summary>
    public enum TestType
    {
        LBT = 0,
        LBTCABLEONLY,
        FiberRemoteMode,
        MTP,
        PM,
        IP,
        COPPER,
        COPMM,
        FIBER,
        FIBER_INSPECTION_PROBE,
        OTHERS,
    }

    public enum TestTypeGroup
    {
        COPPER,
        FIBER,
        FIBERPM,
        MPO,
        INSPECTION,
    }

    /// <summary>
    /// Grade of a result against its limit.
    /// </summary>
    public enum TestLimitGrade
    {
        OFF_GRADE = 0,
        GradeCategory,
    }

    /// <summary>
    /// Status of a label in a label list.
    /// </summary>
    public enum LbtAttribFlagE
    {
        UNTESTED = 0,
        PASS,
        FAIL,
        TEST_INFORMATION_ONLY,
        LOCAL_BORROW_PASS_FLAG,
        LOCAL_BORROW_FAIL_FLAG,
    }

    /// <summary>
    /// Battery and mains state read from the unit.
    /// </summary>
    public class PowerStatusManaged
    {
        public bool IsAC_Connected;
        public bool IsCharging;
        public uint BatteryCapacity;
    }
}
