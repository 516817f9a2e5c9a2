using System;
using System.Runtime.Serialization;
using Sigma.Model.Rules;

namespace Sigma.Model.Data
{
    /// <summary>
    /// One test result as the unit holds and stores it: the common part, and the copper part
    /// (cuTestResultFullManaged) or the fiber part (fxTestResultFullManaged) by test type.
    /// </summary>
    [Serializable]
    public class SigmaTestResult
    {
        public TestType testType;
        public AutotestInfoCommonManaged autotestInfoCommonManaged = new AutotestInfoCommonManaged();
        public CuTestResultFullManaged cuTestResultFullManaged;
        public FxTestResultFullManaged fxTestResultFullManaged;
    }

    [Serializable]
    public class LimitDbData
    {
        public string LimitName = string.Empty;
    }

    [Serializable]
    public class AutotestInfoCommonManaged
    {
        public string cableLabel = string.Empty;
        public string operatorName = string.Empty;
        public string siteName = string.Empty;
        public DateTime timeStamp = DateTime.Now;
        public ResultType overallResult = ResultType.FAIL;
        public TestLimitGrade testLimitGrade = TestLimitGrade.OFF_GRADE;
        public LimitDbData limitDbData = new LimitDbData();
        public DualDeviceInfoManaged dualDeviceInfoManaged = new DualDeviceInfoManaged();
    }

    [Serializable]
    public class CuTestResultFullManaged
    {
        /// <summary>
        /// Set from the data after measuring or loading (SigmaTestResultUtilityCopper), not
        /// stored.
        /// </summary>
        [NonSerialized]
        public RulesCopperShowDetailsonGuiData postCopperRules;
        public bool wiremapPass;
        /// <summary>
        /// Far-end pin each near-end pin 1-8 is wired to; 0 is open.
        /// </summary>
        public int[] wiremap = new int[8];
        public float[] pairLengthMeters = new float[4];
        public float[] loopResistanceOhm = new float[4];
        public float nvp;
        /// <summary>
        /// The cable and connector of the test settings the result was measured with.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public string cableName = string.Empty;
        [System.Runtime.Serialization.OptionalField]
        public string connectorName = string.Empty;
        public float lengthLimitMeters;
        public float loopResistanceLimitOhm;
        public Type3dBruleManaged type3dbRuleManaged = new Type3dBruleManaged();
        /// <summary>
        /// Resistance unbalance within each pair, and between the pairs 12-36, 12-45, 12-78,
        /// 36-45, 36-78, 45-78. Results saved without them read them as null.
        /// </summary>
        [OptionalField]
        public float[] dcruInPairOhm;
        [OptionalField]
        public float[] dcruPairToPairOhm;
        /// <summary>
        /// The frequency sweep the charts plot: the points in kHz, insertion loss and PSNEXT per
        /// pair, NEXT per pair combination, each with its limit line.
        /// </summary>
        [OptionalField]
        public int[] freqPointsKHz;
        [OptionalField]
        public float[][] insertionLossDb;
        [OptionalField]
        public float[][] nextDb;
        [OptionalField]
        public float[][] psnextDb;
        [OptionalField]
        public float[] insertionLossLimitDb;
        [OptionalField]
        public float[] nextLimitDb;
        [OptionalField]
        public float[] psnextLimitDb;
    }

    [Serializable]
    public class FiberTestResultSummaryManaged
    {
        public float FiberLengthInFloat;
        public bool overallPass;
    }

    [Serializable]
    public class FiberTestResultConfigurationManaged
    {
        public string calibMethod = CalibMethod.JumperMethod.ToString();
        public short connectors;
        public short splice;
        public RxMethod rxConfig = RxMethod.SINGLE_WAVELENGTH;
        public TestMethod testMethod = TestMethod.Unidirectional;
        public FiberLimitData updatedFiberLimit = new FiberLimitData();
        public CalibrationDataManaged caliData = new CalibrationDataManaged();
        /// <summary>
        /// The fiber cable of the test settings the result was measured with.
        /// </summary>
        [OptionalField]
        public FiberCableDbData fiberCable;
    }

    /// <summary>
    /// The reference power levels set before the test, in hundredths of a dBm, for both
    /// wavelengths and both directions.
    /// </summary>
    [Serializable]
    public class CalibrationDataManaged
    {
        public int dbm_Wavelength1_LocalToRemote;
        public int dbm_Wavelength1_RemoteToLocal;
        public int dbm_Wavelength2_LocalToRemote;
        public int dbm_Wavelength2_RemoteToLocal;
    }

    [Serializable]
    public class FxTestResultFullManaged
    {
        public FiberTestResultSummaryManaged fiber_test_result_summary = new FiberTestResultSummaryManaged();
        public FiberTestResultConfigurationManaged fiber_test_result_configuration = new FiberTestResultConfigurationManaged();
        public int[] wavelengthNm = new int[0];
        public float[] lossDb = new float[0];
        public float[] lossLimitDb = new float[0];
        /// <summary>
        /// Loss of each fiber per direction and wavelength. Results saved without them read them
        /// as null.
        /// </summary>
        [OptionalField]
        public FiberLossReadingManaged[] lossReadings;
        /// <summary>
        /// An MPO result: the far-end fiber each channel arrives at (0: no light) and each
        /// channel's loss per wavelength (NaN where no light arrives).
        /// </summary>
        [OptionalField]
        public int[] mpoFiberMap;
        [OptionalField]
        public float[][] mpoChannelLossDb;
    }

    /// <summary>
    /// One loss reading: a fiber, the direction the light went (local to remote or back) and the
    /// wavelength, with the limit it is graded by.
    /// </summary>
    [Serializable]
    public class FiberLossReadingManaged
    {
        public int fiber;
        public bool remoteToLocal;
        public int wavelengthNm;
        public float lossDb;
        public float limitDb;
    }
}
