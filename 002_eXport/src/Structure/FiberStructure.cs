using System;
using System.Runtime.InteropServices;

namespace eXport.Structure
{
    /// <summary>
    /// container for the fiber (OLTS / power meter) test result definitions
    /// </summary>
    public class FiberStructure
    {
        /// <summary>
        /// Initialize Structure: every string empty, every array at its full length.
        /// </summary>
        static public FiberTier1TestResult initStructure()
        {
            FiberTier1TestResult structure = new FiberTier1TestResult();
            // The common part is marshalled from an all-zero buffer, which gives every string field
            // an empty value, as MPOStructure.initStructure does.
            int size = Marshal.SizeOf(typeof(CommonStructure.AutoTestInfoCommon));
            IntPtr i = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, i, size);
            structure.autotest_info_common = (CommonStructure.AutoTestInfoCommon)Marshal.PtrToStructure(i, typeof(CommonStructure.AutoTestInfoCommon));
            Marshal.FreeHGlobal(i);
            structure.autotest_info_fiber.testMethod = String.Empty;
            structure.autotest_info_fiber.rxConfig = String.Empty;
            structure.autotest_info_fiber.calibMethod = String.Empty;
            structure.autotest_info_fiber.setRefDate = String.Empty;
            structure.Results = new FiberNetworkResults[100];
            for (int n = 0; n < structure.Results.Length; n++)
                structure.Results[n].limit_name = new byte[64];
            return structure;
        }

        /// <summary>
        /// Reference (set-reference) power per wavelength and direction, in 0.01 dBm.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SetRefdBmData
        {
            public short dbm_Wavelength1_LocalToRemote;
            public short dbm_Wavelength2_LocalToRemote;
            public short dbm_Wavelength1_RemoteToLocal;
            public short dbm_Wavelength2_RemoteToLocal;
        }

        /// <summary>
        /// Fiber-specific autotest information.
        /// </summary>
        public struct AutoTestInfoFiber
        {
            public string testMethod;
            public string rxConfig;
            public string calibMethod;
            public string setRefDate;
            public short wavelength1;
            public short wavelength2;
            public short connectors;
            public short splice;
            public short connectorLoss;
            public short spliceLoss;
            public short IsPowerMeter;
            public string Connector_Grade;
            public string Length_Result;
            public float? Fiber_Loss_W1;
            public float? Fiber_Loss_W2;
        }

        /// <summary>
        /// Result of one wavelength in one direction: loss and margin in 0.01 dB.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FiberResultData
        {
            public short resultData;
            public short margin;
            public CommonStructure.ResultType resultPassFailType;
            /// <summary>The result's test parameter (FIBER_TEST_PARAMS), as Database_1_0.FiberTestParam.</summary>
            public int fetch_FiberTestParam;
        }

        /// <summary>
        /// One fiber's results at both wavelengths and in both directions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FiberResult
        {
            public FiberResultData Wavelength1_LocalToRemote;
            public FiberResultData Wavelength1_RemoteToLocal;
            public FiberResultData Wavelength2_LocalToRemote;
            public FiberResultData Wavelength2_RemoteToLocal;
        }

        /// <summary>
        /// Limits the result was checked against (loss per km in 0.01 dB, length in m).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UpdatedFiberLimit
        {
            public int lengthLimit;
            public short lossPerKmLimitLambda1SM;
            public short lossPerKmLimitLambda2SM;
            public short lossPerKmLimitLambda1MM;
            public short lossPerKmLimitLambda2MM;
            public short linkValidationActive;
            public short linkValidationLimitLambda1SM;
            public short linkValidationLimitLambda2SM;
            public short linkValidationLimitLambda1MM;
            public short linkValidationLimitLambda2MM;
        }

        /// <summary>
        /// Power meter calibration data of one wavelength.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PowerMeterCalData
        {
            public float AbsPowdBm;
            public float RelPowdB;
        }

        /// <summary>
        /// Power meter results.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PowerMeterResults
        {
            public PowerMeterCalData PowerMeterCalDatalamda1;
            public PowerMeterCalData PowerMeterCalDatalamda2;
            public FiberResultData PowerMeterResultLambda1;
            public FiberResultData PowerMeterResultLambda2;
        }

        /// <summary>
        /// Result against one network limit. The stored stream holds 100 of these; the Result
        /// field (resultPassFailLoss) sits at byte offset 72.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FiberNetworkResults
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] limit_name;
            public int LimitActive;
            public CommonStructure.ResultType resultPassFail_fiberLength;
            public CommonStructure.ResultType resultPassFailLoss;
            /// <summary>Loss margin against the limit at each wavelength, in 0.01 dB.</summary>
            public short margin_lambda1;
            public short margin_lambda2;
        }

        /// <summary>
        /// FiberTier1TestResult Structure
        /// This structure stores a fiber tier 1 (loss / length) test result.
        /// </summary>
        public struct FiberTier1TestResult
        {
            public CommonStructure.AutoTestInfoCommon autotest_info_common;
            public AutoTestInfoFiber autotest_info_fiber;
            public CommonStructure.ResultType overallResult;
            /// <summary>The overall result's text as stored.</summary>
            public string OverallResult;
            public FiberResult fiber1;
            public FiberResult fiber2;
            public int fiberLength;
            public int propDelay;
            public float fRefractiveIndex;
            public short wavelength1_WorstMargin;
            public short wavelength2_WorstMargin;
            public UpdatedFiberLimit updatedFiberLimit;
            public PowerMeterResults powerMeter;
            public int enableNetworkActive;
            public int fiber_test_params;
            public CommonStructure.ResultType resultPassFail_fiberLength;
            public CommonStructure.ResultType resultPassFail_networklimits;
            public FiberNetworkResults[] Results;
            public SetRefdBmData caliData;
        }
    }
}
