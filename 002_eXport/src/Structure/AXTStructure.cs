using System;
using System.Collections.Generic;

namespace eXport.Structure
{
    /// <summary>
    /// container for the alien crosstalk (AXT) test result definitions, as AXTBinFormat writes
    /// and reads them
    /// </summary>
    public class AXTStructure
    {
        /// <summary>
        /// Power-sum crosstalk of one disturber against the victim, per pair, in 0.01 dB.
        /// </summary>
        public struct IndPSData
        {
            public string disturber_name;
            public List<short> PSANEXT_local_12;
            public List<short> PSANEXT_local_36;
            public List<short> PSANEXT_local_45;
            public List<short> PSANEXT_local_78;
            public List<short> PSANEXT_remote_12;
            public List<short> PSANEXT_remote_36;
            public List<short> PSANEXT_remote_45;
            public List<short> PSANEXT_remote_78;
            public List<short> PSAACRF_local_12;
            public List<short> PSAACRF_local_36;
            public List<short> PSAACRF_local_45;
            public List<short> PSAACRF_local_78;
            public List<short> PSAACRF_remote_12;
            public List<short> PSAACRF_remote_36;
            public List<short> PSAACRF_remote_45;
            public List<short> PSAACRF_remote_78;
        }

        /// <summary>
        /// Insertion loss of one cable (victim or disturber), per pair, in 0.01 dB.
        /// </summary>
        public struct IndILData
        {
            public string disturber_name;
            public List<short> LOCAL_IL_12;
            public List<short> LOCAL_IL_36;
            public List<short> LOCAL_IL_45;
            public List<short> LOCAL_IL_78;
            public List<short> REMOTE_IL_12;
            public List<short> REMOTE_IL_36;
            public List<short> REMOTE_IL_45;
            public List<short> REMOTE_IL_78;
        }

        /// <summary>
        /// The limit lines the AXT result was tested against.
        /// </summary>
        public struct AXTLimitData
        {
            public string limit_name;
            public int max_no_freq_point;
            public List<float> PSANEXT_limit;
            public List<float> PSAACRF_limit;
        }

        /// <summary>
        /// One victim's full AXT result with its disturbers.
        /// </summary>
        public struct OverallAXTFullTestResult
        {
            public CommonStructure.AutoTestInfoCommon autotest_info_common;
            public CommonStructure.ResultType overallResult;
            public string victim_label;
            public int max_no_freq_point;
            public int no_disturber;
            public AXTLimitData limit_data;
            public IndILData Victim_IL_data;
            public List<IndPSData> XT_data;
            public List<IndILData> IL_data;
            public CopperStructure.TestResultWorstMargin PSANEXT_worst_margin;
            public CopperStructure.TestResultWorstMargin PSAACRF_worst_margin;
        }
    }
}
