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
        GradeCategory3,
        GradeCategory5,
        GradeCategory5e,
        GradeCategory6,
        GradeCategory6A,
        GradeCategory7,
        GradeCategory7A,
        GradeCategory8,
    }

    /// <summary>
    /// Status of a label in a label list.
    /// </summary>
    [System.Flags]
    public enum LbtAttribFlagE
    {
        PASS = 1,
        FAIL = 2,
        LOCAL_BORROW_PASS_FLAG = 4,
        LOCAL_BORROW_FAIL_FLAG = 8,
        TEST_INFORMATION_ONLY = 16,
        UNTESTED = 32,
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
