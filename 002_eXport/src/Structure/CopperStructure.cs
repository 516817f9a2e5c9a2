using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eXport.Structure
{
    /// <summary>
    /// Copper Structure
    /// Contains all TIA structure, enumeration, used for Copper testing
    /// </summary>
    public class CopperStructure
    {
        /// <summary>
        /// Defines the maximum data points of the frequency plots.
        /// </summary>
        public const int MAX_DATA_POINTS = 2300;

        /// <summary>
        /// Defines the maximum number of plots to be displayed in the iCheckMate tests graph
        /// </summary>
        /// <remarks>
        /// 1)    Insertion Loss (IL)
        /// 2)    Return Loss (RL)
        /// 3)    NEXT
        /// 4)    ACRF
        /// 5)    PSNEXT
        /// 6)    PSACRF
        /// 7)    ACRN
        /// 8)    PSACRN
        /// 9)    Wire Map -  N/A
        /// 10)   Length - N/A
        /// 11)   Delay - N/A
        /// 12)   Resistance - N/A
        /// </remarks>
        private const int NUM_MAX_PLOTS = 12;
        #region Copper Enumeration
        /// <summary>
        /// Limit grade used for Cu testing
        /// </summary>
        public enum TestLimitGrade : int
        {
            /// <summary>
            /// These numeric values are stored in the raw result bytes, so existing members must
            /// keep their numbers. The CAT grades run from 0 to 8.
            /// </summary>
            Limit_CAT_3 = 0,       /**< CAT_3 . */
            Limit_CAT_5,           /**< CAT_5 . */
            Limit_CAT_5E,          /**< CAT_5E . */
            Limit_CAT_6,           /**< CAT_6 . */
            Limit_CAT_6A,          /**< CAT_6A . */
            Limit_CAT_7,           /**< CAT_7 . */
            Limit_CAT_7A,          /**< CAT_7A . */
            Limit_CAT_8_1,         /**< CAT_8_1 . */
            Limit_CAT_8_2,         /**< CAT_8_2 . */
            /// <summary>
            /// The values from 9 to 18 are left unused. The CLASS grades restart at 19 and run on
            /// to 27.
            /// </summary>
            Limit_CLASS_C = 19,    /**< CLASS_C . */
            Limit_CLASS_D,         /**< CLASS_D . */
            Limit_CLASS_E,         /**< CLASS_E . */
            Limit_CLASS_EA,        /**< CLASS_EA . */
            Limit_CLASS_F,         /**< CLASS_F . */
            Limit_CLASS_FA,        /**< CLASS_FA . */
            Limit_CLASS_FA_1600,   /**< CLASS_FA_1600 . */
            Limit_CLASS_I,         /**< CLASS_I . */
            Limit_CLASS_II,        /**< CLASS_II . */
            /// <summary>
            /// The 10BASE_T and 100BASE_TX grades restart at 60 and 61.
            /// </summary>
            Limit_10BASE_T = 60,   /**< 10BASE_T . */
            Limit_100BASE_TX       /**< 100BASE_TX . */
        }

        /// <summary>
        /// Limit interface for Cu testing
        /// </summary>
        public enum TestLimitInterface : int
        {
            /// <summary>
            /// The value is stored as an int in the raw result bytes, so reordering these members
            /// changes the meaning of saved data.
            /// </summary>
            Limit_Channel = 0,      /**< TIA/ISO channel limit . */
            Limit_Link,             /**< TIA/ISO link limit . */
            Limit_Link_PL3,         /**< Link limit used for PL3 . */
            Limit_baseline,         /**< GigaTest defined limit . */
            Limit_ConnHW            /**< for NVP testing only . */
        }
        /// <summary>
        /// Manufacturer_specific_Test_ID.
        /// In the addition to the Cu parameters, these identifiers indicates the current Cu test mode: single,
        ///     multi specific test, or autotest.
        /// </summary>
        public enum CopperCableTestID :int
        {
            /// <summary>
            /// The order of these members fixes their stored numeric values, so new members must go
            /// before NUM_Test_ID and must not reorder the others.
            /// </summary>
            Test_ID_Insertion_Loss = 0,  /**< Insertion loss . */
            Test_ID_Return_Loss,         /**< Return loss . */
            Test_ID_NEXT,                /**< Near end crosstak . */
            Test_ID_PSNEXT,              /**< Power sum NEXT . */
            Test_ID_ACRF,                /**< Attenuation to crosstalk ratio far end . */
            Test_ID_PSACRF,              /**< Power sum ACRF . */
            Test_ID_ACRN,                /**< Attenuation to crosstalk ratio near end . */
            Test_ID_PSACRN,              /**< Power sum ACRN . */
            Test_ID_Wiremap,             /**< Wiremap . */
            Test_ID_Length,              /**< Length . */
            Test_ID_Delay,               /**< Delay . */
            Test_ID_Resistance,           /**< Resistance . */
            /// <summary>
            /// This member is a count, equal to 12, not a test. It matches the number of plots in
            /// NUM_MAX_PLOTS.
            /// </summary>
            NUM_Test_ID
        }
        /// <summary>
        /// Copper Cable Test Id
        /// </summary>
        /// <param name="value">Id of the test to return</param>
        /// <returns>CopperCableTestId</returns>
        public static CopperCableTestID getCopperCableTestIDFromString(string value)
        {
            // Unlike the grade and interface lookups, this match is case-sensitive and tolerates a
            // null value. Null or any unmatched text falls through to Insertion Loss.
            if (value == CopperCableTestID.Test_ID_Insertion_Loss.ToString())
            {
                return CopperCableTestID.Test_ID_Insertion_Loss;
            }
            else if (value == CopperCableTestID.Test_ID_Return_Loss.ToString())
            {
                return CopperCableTestID.Test_ID_Return_Loss;
            }
            else if (value == CopperCableTestID.Test_ID_NEXT.ToString())
            {
                return CopperCableTestID.Test_ID_NEXT;
            }
            else if (value == CopperCableTestID.Test_ID_PSNEXT.ToString())
            {
                return CopperCableTestID.Test_ID_PSNEXT;
            }
            else if (value == CopperCableTestID.Test_ID_ACRF.ToString())
            {
                return CopperCableTestID.Test_ID_ACRF;
            }
            else if (value == CopperCableTestID.Test_ID_PSACRF.ToString())
            {
                return CopperCableTestID.Test_ID_PSACRF;
            }
            else if (value == CopperCableTestID.Test_ID_ACRN.ToString())
            {
                return CopperCableTestID.Test_ID_ACRN;
            }
            else if (value == CopperCableTestID.Test_ID_PSACRN.ToString())
            {
                return CopperCableTestID.Test_ID_PSACRN;
            }
            else if (value == CopperCableTestID.Test_ID_Wiremap.ToString())
            {
                return CopperCableTestID.Test_ID_Wiremap;
            }
            else if (value == CopperCableTestID.Test_ID_Length.ToString())
            {
                return CopperCableTestID.Test_ID_Length;
            }
            else if (value == CopperCableTestID.Test_ID_Delay.ToString())
            {
                return CopperCableTestID.Test_ID_Delay;
            }
            else if (value == CopperCableTestID.Test_ID_Resistance.ToString())
            {
                return CopperCableTestID.Test_ID_Resistance;
            }
            else
            {
                // Default value 
                return CopperCableTestID.Test_ID_Insertion_Loss;
            }
        }

        /// <summary>
        /// Get Test Limit Grade
        /// </summary>
        /// <param name="value">Test Limit Grade to be returned</param>
        /// <returns>Test Limit Grade</returns>
        public static TestLimitGrade getTestLimitGradeFromString(string value)
        {
            // Both sides of each comparison are lowered, so "limit_cat_6a" and "LIMIT_CAT_6A" both
            // match. A null value throws here, before any comparison runs.
            value = value.ToLower();
            if (value == TestLimitGrade.Limit_CAT_3.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_3;
            }
            else if (value == TestLimitGrade.Limit_CAT_5.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_5;
            }
            else if (value == TestLimitGrade.Limit_CAT_5E.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_5E;
            }
            else if (value == TestLimitGrade.Limit_CAT_6.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_6;
            }
            else if (value == TestLimitGrade.Limit_CAT_6A.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_6A;
            }
            else if (value == TestLimitGrade.Limit_CAT_7.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_7;
            }
            else if (value == TestLimitGrade.Limit_CAT_7A.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_7A;
            }
            else if (value == TestLimitGrade.Limit_CAT_8_1.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_8_1;
            }
            else if (value == TestLimitGrade.Limit_CAT_8_2.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CAT_8_2;
            }
            else if (value == TestLimitGrade.Limit_CLASS_C.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_C;
            }
            else if (value == TestLimitGrade.Limit_CLASS_D.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_D;
            }
            else if (value == TestLimitGrade.Limit_CLASS_E.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_E;
            }
            else if (value == TestLimitGrade.Limit_CLASS_EA.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_EA;
            }
            else if (value == TestLimitGrade.Limit_CLASS_F.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_F;
            }
            else if (value == TestLimitGrade.Limit_CLASS_FA.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_FA;
            }
            else if (value == TestLimitGrade.Limit_CLASS_FA_1600.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_FA_1600;
            }
            else if (value == TestLimitGrade.Limit_CLASS_I.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_I;
            }
            else if (value == TestLimitGrade.Limit_CLASS_II.ToString().ToLower())
            {
                return TestLimitGrade.Limit_CLASS_II;
            }
            else if (value == TestLimitGrade.Limit_10BASE_T.ToString().ToLower())
            {
                return TestLimitGrade.Limit_10BASE_T;
            }
            else if (value == TestLimitGrade.Limit_100BASE_TX.ToString().ToLower())
            {
                return TestLimitGrade.Limit_100BASE_TX;
            }
            else
            {
                // Set Default to CAT 5E
                return TestLimitGrade.Limit_CAT_5E;
            }
        }


        /// <summary>
        /// Get Test Limit Interface
        /// </summary>
        /// <param name="value">Test Limit Interface to be returned</param>
        /// <returns>Test Limit Interface</returns>
        public static TestLimitInterface getTestLimitInterfaceFromString(string value)
        {
            // The lookup is case-insensitive, as in the grade lookup. A null value throws here.
            value = value.ToLower();
            // Baseline is tested first, but all names differ, so the order of these tests does not
            // change the result.
            if (value == TestLimitInterface.Limit_baseline.ToString().ToLower())
            {
                return TestLimitInterface.Limit_baseline;
            }
            else if (value == TestLimitInterface.Limit_Channel.ToString().ToLower())
            {
                return TestLimitInterface.Limit_Channel;
            }
            else if (value == TestLimitInterface.Limit_Link.ToString().ToLower())
            {
                return TestLimitInterface.Limit_Link;
            }
            else if (value == TestLimitInterface.Limit_Link_PL3.ToString().ToLower())
            {
                return TestLimitInterface.Limit_Link_PL3;
            }
            else if (value == TestLimitInterface.Limit_ConnHW.ToString().ToLower())
            {
                return TestLimitInterface.Limit_ConnHW;
            }
            else
            {
                // Set to Test Limit Channel
                return TestLimitInterface.Limit_Channel;
            }
        }

        /// <summary>
        /// Convert a structure into its unmanaged byte layout
        /// </summary>
        /// <param name="structure">Structure to convert</param>
        /// <returns>Bytes of the structure</returns>
        public static byte[] getBytesStructure(object structure)
        {
            // The size is the marshalled size, including every fixed array and fixed string, not
            // the managed size. For a CopperTestResult this exceeds 993,600 bytes, because the
            // local and remote RF blocks alone take 496,800 bytes each.
            int size = Marshal.SizeOf(structure);
            byte[] bytes = new byte[size];
            // Unmanaged memory is used only as a staging area. The finally block always releases
            // it, even if marshalling throws.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // The last argument is false because the buffer is freshly allocated and holds no
                // earlier structure whose contents would need releasing. Fixed strings longer than
                // their size limit are cut to fit, with room left for the terminator.
                Marshal.StructureToPtr(structure, buffer, false);
                // The returned array always has exactly the marshalled size, whatever the content
                // of the structure.
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// Build a copper test result from its unmanaged byte layout
        /// </summary>
        /// <param name="arr">Bytes of the structure</param>
        /// <returns>Copper test result</returns>
        public static CopperTestResult setBytesStructure(byte[] arr)
        {
            CopperTestResult result = new CopperTestResult();
            // The input must hold at least this many bytes, or the copy below throws. Bytes beyond
            // this size are ignored.
            int size = Marshal.SizeOf(result);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // The bytes are taken as-is, so the input must use the same field order, sizes and
                // packing as these structures. Changing any field, SizeConst or enum underlying
                // type breaks every stored result.
                Marshal.Copy(arr, 0, buffer, size);
                // Building the value through the marshaller allocates each fixed-size array at its
                // declared length. Enum fields take whatever integer is in the bytes, even one
                // with no named member.
                result = (CopperTestResult)Marshal.PtrToStructure(buffer, result.GetType());
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return result;
        }

        /// <summary>
        /// Create a copper test result with all its fixed size arrays allocated
        /// </summary>
        /// <returns>Copper test result</returns>
        public static CopperTestResult initStructure()
        {
            // A plain new CopperTestResult leaves every array and string null. The zero-filled
            // round trip below gives fixed-length arrays instead.
            CopperTestResult result = new CopperTestResult();
            int size = Marshal.SizeOf(result);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Every field starts at zero. As a result, enum fields hold their zero member, for
                // example Limit_CAT_3, Limit_Channel, Test_ID_Insertion_Loss and OK1. Strings come
                // back empty.
                Marshal.Copy(new byte[size], 0, buffer, size);
                result = (CopperTestResult)Marshal.PtrToStructure(buffer, result.GetType());
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return result;
        }

        /// <summary>
        /// Copper test parameter
        /// </summary>
        [Flags]
        public enum CopperTestParameter
        {
            /// <summary>
            /// Each member is a distinct single bit, so members can be combined with "|" and tested
            /// with "&amp;". A new member must take an unused bit.
            /// </summary>
            bDualEndTest = 0x0001,        /**< **OBSOLETE** - 2 stations are required. This parameter is currently not used since single end wiremap only require 1 trix. */
            bWiremap = 0x0002,            /**< Wiremap test . */
            bLength = 0x0004,             /**< Length test . */
            bDealy = 0x0008,              /**< Delay test . */
            bDelayskew = 0x0010,           /**< Delay skew test . */
            bLoopResistance = 0x0020,      /**< Loop resistance test . */
            bIL = 0x0040,                 /**< Insertion loss test . */
            bRL = 0x0080,                 /**< Return loss test . */
            bNEXT = 0x0100,               /**< NEXT test . */
            bPSNEXT = 0x0200,             /**< Power sum NEXT test . */
            bACRF = 0x0400,               /**< ACRF test . */
            bPSACRF = 0x0800,             /**< Power sum ACRF test . */
            bACRN = 0x1000,               /**< ACRN test . */
            bPSACRN = 0x2000,             /**< Power sum ACRN test . */
            bTCL = 0x4000,                /**< TCL test . */
            bELTCTL = 0x8000,             /**< ELTCTL test . */
            bNEXTLocator = 0x10000,       /**< NE locator function . */
            bRLLocator = 0x20000,         /**< RL locator function . */
            b3dBrule = 0x40000,           /**< The 3dB rule . */
            bPhaseData = 0x80000,         /**< Phase delay for IL and Relative phase delay for NEXT . */
            bACWiremap = 0x100000,        /**< enable the Pair by Pair AC Wiremap test . */
            bSingleEndAutoTest = 0x200000, /**< enable wire map, DC resistance, Length, Delay and Delay skew. */
            bPairResistUnbal = 0x400000,  /**< enable Pair resistance unabalance testing . */
            bP2PResistUnbal = 0x800000,   /**< enable Pair to Pair resistance unabalance testing . */
            bCrossover = 0x1000000,       /**< enable the crossover pair test . */
            bShieldtest = 0x2000000,       /**< Shield Test flag . */
            /// <summary>
            /// The highest bit used is 0x40000000, which fits in the 32-bit field it is marshalled
            /// into.
            /// </summary>
            bMPassFail = 0x4000000,       /**< Flag to run MPassFail. */
            bRemote = 0x8000000,          /**< Only the local end is reported (no remote results). */
            bContinuity = 0x10000000,     /**< Continuity-only test. */
            bDQDelayskew = 0x20000000,    /**< Delay skew of a data-quad (no adaptor row). */
            bCol = 0x40000000,            /**< Compliance section is shown. */

            // Other names the callers use for the bits above.
            WireMap = bWiremap,
            IL = bIL, IL_OPTION = bIL, bInsertLoss = bIL,
            RL = bRL, RETURN_LOSS_OPTION = bRL, bReturnLoss = bRL,
            RETURN_LOSS_PHASE_OPTION = bPhaseData,
            NEXT = bNEXT, NEXT_OPTION = bNEXT,
            PS_NEXT = bPSNEXT, PSNEXT_OPTION = bPSNEXT,
            ACRF = bACRF, ACRF_OPTION = bACRF,
            PS_ACRF = bPSACRF, PSACRF_OPTION = bPSACRF,
            ACRN = bACRN, ACRN_OPTION = bACRN,
            PS_ACRN = bPSACRN, PSACRN_OPTION = bPSACRN,
            bP2PUnBalanced = bP2PResistUnbal
        }
        
        /// <summary>
        /// Further flags of CopperTestResultSummary.copper_parameters.
        /// </summary>
        public static class Parameters
        {
            /// <summary>The result carries DTA-applied (adapter-compensated) values.</summary>
            public const CopperTestParameter DTAApplied = unchecked((CopperTestParameter)0x80000000);
            /// <summary>The test ran in pre-scan mode (the obsolete dual-end bit).</summary>
            public const CopperTestParameter PreScanMode = CopperTestParameter.bDualEndTest;
            /// <summary>Pair-to-pair DC resistance unbalance was tested.</summary>
            public const CopperTestParameter DCRUPair2Pair = CopperTestParameter.bP2PResistUnbal;
        }

        /// <summary>
        /// Each crossover type is one bit, so several types can be set at once. The summary stores
        /// this value as a 4-byte int.
        /// </summary>
        [Flags]
        public enum CrossOverOptions
        {
            /// <summary>
            /// Combine these types as bits rather than compare them for equality.
            /// </summary>
            CrossOverType0 = 0x01,
            CrossOverType1 = 0x02,
            CrossOverType2 = 0x04,
            CrossOverType3 = 0x08,
            CrossOverType4 = 0x10,
            CrossOverType5 = 0x20,
        }
        /// <summary>
        /// Copper test result option
        /// </summary>
        [Flags]
        public enum CopperTestResultOption 
        {
            /// <summary>
            /// Direct Attach option
            /// </summary>
            bDirectattach = 0x0001,
            /// <summary>
            /// AutoTest On Connection option
            /// </summary>
            bAutotestonconnection = 0x0002,
            /// <summary>
            /// TERADATA Enable
            /// </summary>
            bTERAEnabled = 0x0004
        }

        /// <summary>
        /// 3dB Rule
        /// </summary>

        public struct Type3dBrule
        {
            /// <summary>
            /// Flag of 3dB rule is applied (0-->3dB; 1-->4dB) or not (-1)
            /// </summary>
            public Int32 b_3dB_Rule_Applied;
            /// <summary>
            /// Frequency point number of 3dB in IL plot for Cat3 
            /// </summary>
            public Int32 IL_3dB_freqPts;
            /// <summary>
            /// Frequency point number of 4dB in IL plot for Cat3 
            /// </summary>
            public Int32 IL_4dB_freqPts;

        }

        /// <summary>
        /// Adaptor information against the tester termination
        /// </summary>
        public struct AutoTestInfoCopper
        {
            /// <summary>
            /// pairing scheme of cabling type 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cablepairing;

            /// <summary>
            /// No of pair
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cableNoOfPairs;    

            /// <summary>
            /// NVP value  100~1000
            /// </summary>
            public Int16 cableNVP;

             /// <summary>
             /// cable Impedance
             /// </summary>
            public Int16 cableImpedance;  

        }

        /// <summary>
        /// Word position in the 2D sweep frequency array.
        /// Indicates the location that also corresponds to the frequency point number. Some data will be stored in one of the words, such as OVERLOAD_PT, instead of using the freq point number.
        /// used to indicate the place in the 2D sweep frequency array
        /// </summary>
        public enum PairwiseRF
        {
            /// <summary>
            /// These values serve as indexes into arrays sized by NUM_PairwiseRF. The order must
            /// match the order of the data in the byte layout.
            /// </summary>
            PAIR_12 = 0,   /**< PAIR_12 . */
            PAIR_36,       /**< PAIR_36 . */
            PAIR_45,       /**< PAIR_45 . */
            PAIR_78,       /**< PAIR_78 . */
            /// <summary>
            /// This member is a count (4) and sets the length of each pairwise array.
            /// </summary>
            NUM_PairwiseRF /**< NUM_PairwiseRF . */
        }
        /// <summary>
        /// used to indicate the place in the 3D sweep frequency array for NEXT, ACRN and Relative propagation delay.
        /// </summary>
        public enum PairComboRF
        {
            /// <summary>
            /// The six unordered pairings of the four pairs, in a fixed order, index the arrays
            /// sized by NUM_PairComboRF.
            /// </summary>
            PAIR_1236 = 0,   /**< PAIR_1236 . */
            PAIR_1245,       /**< PAIR_1245 . */
            PAIR_1278,       /**< PAIR_1278 . */
            PAIR_3645,       /**< PAIR_3645 . */
            PAIR_3678,       /**< PAIR_3678 . */
            PAIR_4578,       /**< PAIR_4578 . */
            /// <summary>
            /// This member is a count (6), used as the SizeConst of the combo arrays.
            /// </summary>
            NUM_PairComboRF  /**< NUM_PairComboRF . */
        }
        /// <summary>
        /// used to indicate the place in the 3D sweep frequency array for ACRF.
        /// </summary>
        public enum PairComboACRF
        {
            /// <summary>
            /// Unlike PairComboRF, this list holds both directions of each pairing, for example
            /// 1278 and 7812, which gives 12 entries.
            /// </summary>
            PAIR_ACRF_1278 = 0,    /**< PAIR_ACRF_1278 . */
            PAIR_ACRF_3612,        /**< PAIR_ACRF_3612 . */
            PAIR_ACRF_4512,        /**< PAIR_ACRF_4512 . */
            PAIR_ACRF_4536,        /**< PAIR_ACRF_4536 . */
            PAIR_ACRF_7836,        /**< PAIR_ACRF_7836 . */
            PAIR_ACRF_7845,        /**< PAIR_ACRF_7845 . */
            PAIR_ACRF_7812,        /**< PAIR_ACRF_7812 . */
            PAIR_ACRF_1236,        /**< PAIR_ACRF_1236 . */
            PAIR_ACRF_1245,        /**< PAIR_ACRF_1245 . */
            PAIR_ACRF_3645,        /**< PAIR_ACRF_3645 . */
            PAIR_ACRF_3678,        /**< PAIR_ACRF_3678 . */
            PAIR_ACRF_4578,        /**< PAIR_ACRF_4578 . */
            /// <summary>
            /// This member is a count (12), used as the SizeConst of the ACRF arrays.
            /// </summary>
            NUM_PairComboACRF /**< NUM_PairComboACRF . */
        }

        /// <summary>
        /// Large data structure of the measurement results, mis_meas_data contains Miscellaneous measurement,  local_meas_data contains local RF measurement
        /// And remote_meas_data contains remote measurement<br>
        /// Measurement results from miscellaneous test. (OBSOLETE, REPLACED by DC_resistance_result)
        /// </summary>
        public struct MisCopperTestResults
        {
            /// <summary>
            /// The frequency table uses the same point count as every data array, so point index i
            /// of a curve belongs to frequency i_sweep_freq[i].
            /// </summary>
            public SweepFreq RF_sweep_freq;                    /**< contains information about the 2D sweep frequency points.The temporary data in the array could be larger than the number of actual response data points.
                                                             The actual data points for display are in the individual response data arrays in the different plots. */

            /* Measurement results from miscellaneous test. (OBSOLETE, REPLACED by DC_resistance_result) */
            public DC_resistanceResult DC_resistance;          /**< OBSOLETE . */
            /// <summary>
            /// The result-type fields sit between the value fields they describe. The order here is
            /// part of the byte layout and must stay as written.
            /// </summary>
            public DC_resistanceResultType DC_resistance_result; /**< Results types from miscellaneous test. . */

            /// <summary>
            /// /*^ Round trip delay results (REPLACED BY round_trip_delay_result) */
            /// </summary>
            public RoundtripDelayResult round_trip_delay;
            public RoundtripDelayResultType round_trip_delay_result; /**< Results types from miscellaneous test. . */

            public DC_resistancePairResult PAIR_Unbalance;     /**< OBSOLETE . */
            public DC_resistancePairResultType ResultPAIR_Unbalance; /**< Results from miscellaneous test. . */
            public DC_resistancePairResult PAIR_Unbalance_Ratio; /**< OBSOLETE . */
            public DC_resistancePairResultType ResultPAIR_Unbalance_Ratio; /**< Results from miscellaneous test. . */
            public DC_resistanceComboResult P2P_Unbalance;     /**< OBSOLETE . */
            public DC_resistanceComboResultType ResultP2P_Unbalance; /**< Results from miscellaneous test. . */
            public DC_resistanceComboResult P2P_Unbalance_Ratio; /**< OBSOLETE . */
            public DC_resistanceComboResultType ResultP2P_Unbalnce_Ratio; /**< Results from miscellaneous test. . */
        }
        /// <summary>
        /// Measurement results from RF tests.
        /// </summary>
        public struct RFCopperTestResults
        {
            /* Measurement results from RF tests. */
            public TestPairwiseRF IL;                       /**< Insertion loss . */
            /// <summary>
            /// Each pairwise block holds 4 curves of 2,300 floats each: 4 × 2,300 × 4 = 36,800
            /// bytes.
            /// </summary>
            public TestPairwiseRF RL;                       /**< Return loss . */
            public TestPairwiseRF PSNEXT;                   /**< Power sum near end crosstalk . */
            public TestPairwiseRF PSACRF;                   /**< Power sum ACRF . */
            public TestPairwiseRF PSACRN;                   /**< Power sum ACRN . */
            public TestPairwiseRF RLphase;                  /**< OBSOLETE . */
            /// <summary>
            /// Each combo block holds 6 curves: 6 × 9,200 = 55,200 bytes.
            /// </summary>
            public TestPairComboRF NEXT;                    /**< Near end crosstalk . */
            public TestPairComboRF ACRN;                    /**< Attenuation to crosstalk ratio near end . */
            public TestPairComboRF NEXTphase;               /**< OBSOLETE . */
            /// <summary>
            /// The ACRF block holds 12 curves, which comes to 110,400 bytes. The whole struct is 6
            /// × 36,800 + 3 × 55,200 + 110,400 = 496,800 bytes.
            /// </summary>
            public TestPairComboACRF ACRF;                   /**< Attenuation to crosstalk ratio far end . */
            
        }
        /// <summary>
        /// Actual data for amplitude in the individual curves to be plotted
        /// </summary>
        public struct TestPairDataPoints
        {
            /// <summary>
            /// Actual data for amplitude in the individual curves to be plotted.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DATA_POINTS)]
            public float[] f_pair_data_points;           
        };

        /// <summary>
        /// Structure uses when the measurement is done by pair (e.g. IL, RL)
        /// </summary>
        public struct TestPairwiseRF
        {
            /// <summary>
            /// Measurement is made by pair.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((byte) PairwiseRF.NUM_PairwiseRF))]
            public TestPairDataPoints[] pair_wise;
        }

        /// <summary>
        ///  Structure used when the measurement is done on a combination of 2 pairs (e.g. NEXT)
        /// </summary>
        public struct TestPairComboRF
        {
            /// <summary>
            ///  Measurement is made by pair combo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((byte)PairComboRF.NUM_PairComboRF))]
            public TestPairDataPoints[] pair_combo;
        }

        /// <summary>
        ///  Structure used when the measurement is done on ACRF combinations
        /// </summary>
        public struct TestPairComboACRF
        {
            /// <summary>
            ///  Measurement is made by ACRF combo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((byte)PairComboACRF.NUM_PairComboACRF))]
            public TestPairDataPoints[] pair_combo_acrf; 
        }
        /// <summary>
        /// Copper Meas data
        /// </summary>
        public struct CopperMeasData
        {
            /// <summary>
            /// Measurement results from miscellaneous test.
            /// </summary>
            public MisCopperTestResults mis_meas_data;
            /// <summary>
            /// Measurement results from RF test (using Station/Port A/1)
            /// </summary>
            public RFCopperTestResults local_meas_data;
            /// <summary>
            /// Measurement results from RF test (using Remote/Port B/2)
            /// </summary>
            public RFCopperTestResults remote_meas_data;
        }

        /// <summary>
        /// Shield Integrity structure
        /// </summary>
        public struct ShieldIntegrity
        {
            /// <summary>
            /// All five fields take 4 bytes each, which gives a fixed 20-byte layout.
            /// </summary>
            public float ShieldMeasLocal;
            public float ShieldMeasRemote;
            public CommonStructure.ResultType ResultShieldLocal;
            public CommonStructure.ResultType ResultShieldRemote;
            public CommonStructure.ResultType ResultShieldOverall;
        }
        /// <summary>
        /// Structure that contains the information about the 2D sweep frequency points.
        /// The temporary data in the array could be larger than the number of actual response data points.
        /// The actual data points for display are in the individual response data arrays in the different plots.
        /// </summary>
        public struct SweepFreq
        {
            /// <summary>
            /// These counts can be smaller than MAX_DATA_POINTS. Entries past them are still
            /// present in the fixed array and are not valid points.
            /// </summary>
            public Int32 i_total_freq_pts;         /**< total number of frequency points . */
            public Int32 i_total_freq_pts_display; /**< total number of frequency points displayed . */
            /// <summary>
            /// This length must stay at MAX_DATA_POINTS so the frequency table lines up with the
            /// data arrays.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DATA_POINTS)]
            public Int32[] i_sweep_freq;           /**< frequency in MHz for each point . */
        }

        /// <summary>
        /// Each array holds one entry per plot, NUM_MAX_PLOTS (12) in all. The same struct is used
        /// separately for the local and the remote station.
        /// </summary>
        public struct WorstMarginPerPlot
        {
            /// <summary>
            /// A change to NUM_MAX_PLOTS changes the size of this struct and of every summary that
            /// embeds it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NUM_MAX_PLOTS)]
            public float[] f_worst_margin_per_plot;    /**< Worst margin per plot */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NUM_MAX_PLOTS)]
            public Int32[] i_worst_margin_freq_per_plot; /*!< Correspondent frequency of worst margin per plot */
        }
        /// <summary>
        /// Structure that contains the information for the worst margin
        /// </summary>
        public struct WorstPlot
        {
            /// <summary>
            /// The fields of this struct keep their declared order in the byte layout.
            /// </summary>
            public CommonStructure.DeviceType worst_plot_device;  /**< DEVICE ENUM value with worst margin . */
            /// <summary>
            ///  For NEXT plot, contain the worst margin pair (or combo ) 
            /// </summary>
            public Int32 i_plot_pair_id;            
            /// <summary>
            /// The margin is in dB. Its frequency is stored as an integer in the field below.
            /// </summary>
            public float f_worst_margin;           /**< Value of the worst margin in dB for this plot . */
            public Int32 i_worst_margin_freq;      /**< Correspondent frequency of worst margin for this plot. */
        }

        /// <summary>
        /// Y-axis scaling of a plot
        /// </summary>
        public struct PlotYaxisScale
        {
            /*! @name Plot_Control

                   * The following parameters control the Y-axis scaling for a few pre-selected plots, including:
                   *    --1) Insertion Loss;
                   *    --2) Return Loss; 
                   *    --3) NEXT; 
                   *    --4) ACRF; 
                   *    --5) PSNEXT; 
                   *    --6) PSACRF; 
                   *    --7) ACRN; 
                   *    --8) PSACRN.
            */
            private float f_Y_axis_max;		/**< Maximum value of Y-axis for measurement plots. */
            /// <summary>
            /// These private fields still take 8 bytes in the marshalled layout. Removing them
            /// would shift every field that follows in the summary.
            /// </summary>
            private float f_Y_axis_min;		/**< Minimum value of Y-axis for measurement plots. */
        }

        /// <summary>
        /// Structure that contains the information for test results and margin for each test 
        /// </summary>
        public struct TestResultWorstMargin
        {
            /// <summary>
            /// The first field holds a result type. The worst plot and both 12-entry margin sets
            /// follow it.
            /// </summary>
            public CommonStructure.ResultType testResultType;
            public float f_worst_margin;           /**< Value of the worst margin in dB. */
            public WorstPlot worstPlot;            /*!< Structure that contains the information for the worst margin . */
            /// <summary>
            /// One 12-entry set covers the local station and the other covers the remote station.
            /// </summary>
            public WorstMarginPerPlot Local;       /**< 12 element array that contains the 12 worst margin values for the 12 plots per station/port A . */
            public WorstMarginPerPlot Remote;      /**< 12 element array that contains the 12 worst margin values for the 12 plots per station/port B. */

        }

        /// <summary>
        /// WireMap result
        /// </summary>
        public struct WireMapResult
        {
            /// <summary>
            /// The code is stored as an int. Each string below takes a fixed 40 bytes, so the
            /// struct comes to 4 + 17 × 40 = 684 bytes.
            /// </summary>
            public WiremapCode wiremap_code;     /**< results from reading the dip switches that tell how the adaptors are wired( AC, DC local, and DC remote). */
            /// <summary>
            /// Text longer than 39 characters is cut when marshalled, because one byte is kept for
            /// the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_shield;           /**< Wire map shield error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin1;               /**< Wire map pin1 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin2;               /**< Wire map pin2 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin3;               /**< Wire map pin3	 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin4;               /**< Wire map pin4 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin5;               /**< Wire map pin5 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin6;               /**< Wire map pin6 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin7;               /**< Wire map pin7 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin8;               /**< Wire map pin8 error, station A. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_shieldR;            /**< Wire map shield error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin1R;              /**< Wire map pin1 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin2R;              /**< Wire map pin2 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin3R;              /**< Wire map pin3	 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin4R;              /**< Wire map pin4 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin5R;              /**< Wire map pin5 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin6R;              /**< Wire map pin6 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin7R;              /**< Wire map pin7 error, remote station B. . */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string wmap_pin8R;              /**< Wire map pin8 error, remote station B. . */

        }
        /// <summary>
        ///Measurement results from locator functions
        /// </summary>
        public struct CopperLocatorData
        {
		 /// <summary>
		 /// These counts tell how many entries of the arrays below are in use. The arrays
		 /// themselves always keep their full declared length.
		 /// </summary>
		 public Int32 iNEXTlocator_PtNumber;                          /**< total number of points . */
		 public Int32 iNEXTlocator_Peak_Number;                       /**< number of transitions between peaks and valleys . */
         /// <summary>
        /// /*!frequency points of peaks (pair) and valleys (combo) */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
         public Int32[] iNEXTlocator_Peak; 
         /// <summary>
        /// /*!contain the position (distance) of each peak or valley for each 6 pairs or combos */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)PairComboRF.NUM_PairComboRF)]
         public TestPairDataPoints[] NEXTlocatorPosition; 
         /// <summary> 
         /// /*!contain the magnitude (Y-value) of each peak or valley for each 6 pairs or combos */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)PairComboRF.NUM_PairComboRF)]
         public TestPairDataPoints[] NEXTlocatorData;       

		 /// <summary>
		 /// The RL locator mirrors the NEXT locator, but it keeps per-pair data (4 curves) rather
		 /// than per-combo data (6 curves).
		 /// </summary>
		 public Int32 iRLlocator_PtNumber;                            /**< total number of points . */
		 public Int32 iRLlocator_Peak_Number;                         /**< number of transitions between peaks and valleys . */
         /// <summary>
        /// /*!frequency points of peaks (pair) and valleys (combo) */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
         public Int32[] iRLlocator_Peak;
         /// <summary>
         /// /* contain the position (distance) of each peak or valley for each 4 pairwises */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)PairwiseRF.NUM_PairwiseRF)]
         public TestPairDataPoints[] RLlocatorPosition;
         /// <summary>
         /// /* contain the magnitude (Y-value) of each peak or valley for each 4 pairs */
         /// </summary>
		 [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)PairwiseRF.NUM_PairwiseRF)]
         public TestPairDataPoints[] RLlocatorData;
        }

        /// <summary>
        /// Limits coresponding to resistance unbalance results
        /// </summary>

        public struct TestLimitLDI
        {
            /// <summary>
            /// Each limit is a tolerance in percent, stored as a 4-byte float. The struct is 32
            /// bytes.
            /// </summary>
            public float Limit_length;             /**< Pair length to tolerance in %. */
            public float Limit_delay;              /**< Pair round trip delay to tolerance in %. */
            public float Limit_delay_skew;         /**< Pair delay skew to tolerance in %. */
            public float Limit_loop_resistance;    /**< Loop resistance to tolerance in %. */
            public float Limit_pair_unbalance;     /**< Pair unbalance to tolerance in %. */
            public float Limit_pair_unbalance_ratio; /**< Pair unbalance ratio to tolerance in %. */
            public float Limit_p2p_unbalance;      /**< P2P unbalance to tolerance in %. */           
            public float Limit_p2p_unbalance_ratio;/**< P2P unbalance ratio to tolerance in %. */
        }
        /*! @name Limits

               * The limits of all the measurement plots for creating a test report.
        */
        #region Struct Limit
        /// <summary>
        /// Limits of all plots for creating a test report
        /// </summary>
        public struct TestLimit
        {
            /// <summary>
            /// Limit version defined in Limit Editor.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string chlimitVersion;                                   
            /// <summary>
            /// User description for limit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string chlimitDescription;           
            /// <summary>
            /// Limit grade used for Cu testing
            /// </summary>
            public TestLimitGrade LimitGrade;     
            /// <summary>
            /// Limit interface for Cu testing
            /// </summary>
            public TestLimitInterface LimitInterface;   
            /// <summary>
            /// Limit name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string chLimitName; 
            /// <summary>
            /// Standard Version
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string chStandardName;               
            
            /// <summary>
            /// The maximum limit frequency is in MHz, matching the integer frequencies in
            /// SweepFreq.
            /// </summary>
            public int i_max_limit_freq;        /**< Maximum limit frequency in MHz. */
            
            /// <summary>
            /// Each limit array is a single 2,300-point curve rather than one curve per pair, so
            /// all pairs share the same limit.
            /// </summary>
            public TestPairDataPoints Limits_InsertionLoss;     /**< Insertion loss limits structure array for each pair. */
            public TestPairDataPoints Limits_Next;              /**< NEXT limits structure array for each pair. */
            public TestPairDataPoints Limits_PsNext;            /**< PSNEXT limits structure array for each pair. */
            public TestPairDataPoints Limits_ReturnLoss;        /**< Return loss limits structure array for each pair. */
            public TestPairDataPoints Limits_Acrf;              /**< ACRF limits structure array for each pair. */
            public TestPairDataPoints Limits_PsAcrf;            /**< PSACRF limits structure array for each pair. */
            public TestPairDataPoints Limits_AcrN;              /**< ACRN limits structure array for each pair. */
            public TestPairDataPoints Limits_PsAcrN;            /**< PSACRN limits structure array for each pair. */


        }
        #endregion Struct Limit

        /// <summary>
        /// Overall results
        /// </summary>
        #region Overall Results
        public struct CopperTestResultSummary
        {
            /// <summary>
            /// The field order of this struct is the byte layout of the summary. New fields can
            /// only be added at the end without breaking existing data.
            /// </summary>
            public CommonStructure.ResultType overall_result;          /**< Overall test results type. */
            public CommonStructure.ResultType wiremap_result;          /**< Wiremap test results type */
            public WireMapResult wiremap;                          /**< Wiremap structure */
            public ShieldIntegrity shieldIntegrity;                /**< Shield integrity structure */
            /// <summary>
            /// The result type comes before the values it describes, unlike the pairing in
            /// MisCopperTestResults.
            /// </summary>
            public LengthResultType result_length;                 /**< Length and delay results type. */
            public LengthResult length;
            public TestResultWorstMargin IL;                       /**< Worst margin (value, result type, frequency when the worst margin is measured) for IL. */
            public TestResultWorstMargin RL;                       /**< Worst margin (value, result type, frequency when the worst margin is measured) for RL. */
            public TestResultWorstMargin NEXT;                     /**< Worst margin (value, result type, frequency when the worst margin is measured)  for NEXT. */
            public TestResultWorstMargin PSNEXT;                   /**< Worst margin (value, result type, frequency when the worst margin is measured)  for PSNEXT. */
            public TestResultWorstMargin ACRF;                     /**< Worst margin (value, result type, frequency when the worst margin is measured)  for ACRF. */
            public TestResultWorstMargin PSACRF;                   /**< Worst margin (value, result type, frequency when the worst margin is measured)  for PSACRF. */
            public TestResultWorstMargin ACRN;                     /**< Worst margin (value, result type, frequency when the worst margin is measured)  for ACRN. */
            public TestResultWorstMargin PSACRN;                   /**< Worst margin (value, result type, frequency when the worst margin is measured)  for PSACRN. */
            /// <summary>
            /// The advice arrays inside take 5 and 20 entries as ints, fixed by NUM_ADVICE_ID.
            /// </summary>
            public WireXpertAdviceResult WireXpert_advice;         /**< WireXpert Advice. */
            public PlotYaxisScale plot_IL;                         /**< Y axis scaling for IL plot. */
            public PlotYaxisScale plot_RL;                         /**< Y axis scaling for RL plot. */
            public PlotYaxisScale plot_NEXT;                       /**< Y axis scaling for NEXT plot. */
            public PlotYaxisScale plot_PSNEXT;                     /**< Y axis scaling for PSNEXT plot. */
            public PlotYaxisScale plot_ACRF;                       /**< Y axis scaling for ACRF plot. */
            public PlotYaxisScale plot_PSACRF;                     /**< Y axis scaling for PSACRF plot. */
            public PlotYaxisScale plot_ACRN;                       /**< Y axis scaling for ACRN plot. */
            public PlotYaxisScale plot_PSACRN;                     /**< Y axis scaling for PSACRN plot. */
            /// <summary>
            /// Limit label
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string currentLabel;
            /// <summary>
            /// These three result types sit between the label and the worst-result array. Their
            /// position is part of the layout.
            /// </summary>
            public CommonStructure.ResultType overall_resistance_result;      /**< Overall resistance results type (Pair, P2P). */
            public CommonStructure.ResultType Result_Res_Unbal_PAIR; /**< Overall resistance unbalance results (pair). */
            public CommonStructure.ResultType Result_Res_Unbal_P2P;  /**< Overall resistance unbalance results (P2P). */

            /// <summary>
            /// Four worst paramater measurement result
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public CopperCableTestID[] FourWorstMeasResults; 

            /// <summary>
            /// The percent fields follow the absolute values in the same order, pair then P2P.
            /// </summary>
            public float f_overall_resistance;     /**< Overall resistance (no up/down delta subtracted). */
            public float Res_Unbal_PAIR_Val_Overall; /**< Overall resistance unbalance results (pair). */
            public float Res_Unbal_P2P_Val_Overall;  /**< Overall resistance unbalance results (P2P). */
            public float Res_Unbal_PAIR_Per_Overall; /**< % overall resistance unbalance results (pair) . */
            public float Res_Unbal_P2P_Per_Overall;  /**< % overall resistance unbalance results (P2P) . */
            
            /// <summary>
            /// Overall test results type for length.
            /// </summary>
            public CommonStructure.ResultType LengthAndDelay_Overall;     /**< Overall length results . */
            
            /// <summary>
            /// Copper test parameters
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public CopperTestParameter copper_parameters;
            /// <summary>
            /// Copper test result options
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public CopperTestResultOption copperTestResultOptions;
            

            /// <summary>
            /// CrossOverOptions
            /// </summary>
            public CrossOverOptions crossOverOptions;
        }
        #endregion Overall Results

        /// <summary>
        /// Complete copper test result
        /// </summary>
        public struct CopperTestResult
        {
            /// <summary>
            /// The summary comes first, so summary fields sit at fixed offsets from the start of
            /// the byte array. The large measurement block follows it.
            /// </summary>
            public CopperTestResultSummary copper_summary;              /**< Summary of the results. */
            public CopperMeasData copper_measurement_data;              /**< Measurement data. */
            public CopperLocatorData copper_locator_data;               /**< Locator data. */
            public TestLimit updated_limit;                             /**< Limit used for the test. */
            /// <summary>
            /// The learned NVP value is stored as a 4-byte int between the limit and the 3dB rule
            /// information.
            /// </summary>
            public Int32 i_learn_nvp;                                   /**< Learned NVP. */
            public Type3dBrule info_3dB_rule;                           /**< 3dB rule information. */
            public CommonStructure.AutoTestInfoCommon autotest_info_common; /**< Common autotest information. */
            public AutoTestInfoCopper autotest_info_copper;             /**< Copper autotest information. */
            public TestLimitLDI limit_ldi;                              /**< Length, delay and resistance limits. */
            /// <summary>
            /// Reference set time
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string setRefTime;
        }

        public enum WireXpertAdviceID : int
        {
            /* WireXpert Advice result */
            Autotest_Success,                      /**< Successful Autotest **/
            /// <summary>
            /// Each of these values is stored as an int in the advice arrays. New members must go
            /// before NUM_ADVICE_ID.
            /// </summary>
            WireMap_Error_Type1,                   /**< e.g. of pin 1 to 4, pin 2 to 5, pine 3 to 6, or X to 0 */
            WireMap_Error_Type2,                   /**< others non-pin 1 to 4, pin 2 to 5, pine 3 to 6, or X to 0 wiremap error */
            Length_Error,                          /**< Length failure, or length short result */
            ReturnLoss_Error_Type1,                /**< Return Loss failure when all 4 pairs are affected... do a pair swap */
            /// <summary>
            /// This count (5) sets the summary array length to 5 and the full array length to 5 × 4
            /// = 20.
            /// </summary>
            NUM_ADVICE_ID
        }

        /// <summary>
        /// Results for WireXpert Advice.
        /// </summary>
        public struct WireXpertAdviceResult
        {
            /// <summary>
            /// The array length equals the number of advice IDs (5). A zero-filled entry reads as
            /// Autotest_Success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)WireXpertAdviceID.NUM_ADVICE_ID)]
            public WireXpertAdviceID[] advice_id_summary; /**< Four worst advice for display in summary section. */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (byte)WireXpertAdviceID.NUM_ADVICE_ID * 4)]
            public WireXpertAdviceID[] advice_id_full;
        }

        /// <summary>
        /// Numeric codes for an assortment of standard wiring conditions.
        /// </summary>
        public enum WiremapCode
        {
            /// <summary>
            /// OK1 and OK2 have explicit values. The later members continue from NOSHIELD1 = 2
            /// onward, so inserting a member renumbers every code after it.
            /// </summary>
            OK1 = 0x0,                          /**< OK1 */
            OK2 = 0x1,                          /**< OK2 */
            NOSHIELD1 = 0x2,                    /**< NOSHIELD1 */
            OPEN36_1,                           /**< OPEN36_1 */
            OPEN36_2,                           /**< OPEN36_2 */
            OPEN36_3,                           /**< OPEN36_3 */
            OPEN36_4,                           /**< OPEN36_4 */
            OPEN12_1,                           /**< OPEN12_1 */
            OPEN12_2,                           /**< OPEN12_2 */
            OPEN12_3,                           /**< OPEN12_3 */
            OPEN12_4,                           /**< OPEN12_4 */
            OPEN45_1,                           /**< OPEN45_1 */
            OPEN45_2,                           /**< OPEN45_2 */
            OPEN45_3,                           /**< OPEN45_3 */
            OPEN45_4,                           /**< OPEN45_4 */
            OPEN78_1,                           /**< OPEN78_1 */
            OPEN78_2,                           /**< OPEN78_2 */
            OPEN78_3,                           /**< OPEN78_3 */
            OPEN78_4,                           /**< OPEN78_4 */
            SHORT36_1,                          /**< SHORT36_1 */
            SHORT36_3,                          /**< SHORT36_3 */
            SHORT12_1,                          /**< SHORT12_1 */
            SHORT12_3,                          /**< SHORT12_3 */
            SHORT45_1,                          /**< SHORT45_1 */
            SHORT45_3,                          /**< SHORT45_3 */
            SHORT78_1,                          /**< SHORT78_1 */
            SHORT78_3,                          /**< SHORT78_3 */
            REVERSED12,                         /**< REVERSED12 */
            REVERSED36,                         /**< REVERSED36 */
            REVERSED45,                         /**< REVERSED45 */
            REVERSED78,                         /**< REVERSED78 */
            SPLIT3645,                          /**< SPLIT3645 */
            SPLIT3678,                          /**< SPLIT3678 */
            SPLIT1236,                          /**< SPLIT1236 */
            SPLIT1245,                          /**< SPLIT1245 */
            SPLIT1278,                          /**< SPLIT1278 */
            SPLIT4578,                          /**< SPLIT4578 */
            TRANSPOSE1236,                      /**< TRANSPOSE1236 */
            TRANSPOSE1245,                      /**< TRANSPOSE1245 */
            TRANSPOSE1278,                      /**< TRANSPOSE1278 */
            TRANSPOSE3645,                      /**< TRANSPOSE3645 */
            TRANSPOSE3678,                      /**< TRANSPOSE3678 */
            TRANSPOSE4578,                      /**< TRANSPOSE4578 */
            OPEN12_SHORT45_TRANSPOSE3678,       /**< OPEN12_SHORT45_TRANSPOSE3678 */
            /// <summary>
            /// Any code that does not match a specific condition goes here. Its value is one past
            /// the last named condition.
            /// </summary>
            OTHER_WIREMAP_ERRORS

        }
        /// <summary>
        /// Round trip delay results (REPLACED BY round_trip_delay_result)
        /// </summary>
        public struct RoundtripDelayResult
        {
            /// <summary>
            /// All five fields are unsigned 32-bit values, so together they take a fixed 20 bytes.
            /// </summary>
            public UInt32 ui_delay_skew;               /**< Delay skew. */
            public UInt32 u_pair_12;                   /**< Round trip delay for pair 12. */
            public UInt32 u_pair_36;                   /**< Round trip delay for pair 36. */
            public UInt32 u_pair_45;                   /**< Round trip delay for pair 45. */
            public UInt32 u_pair_78;                   /**< Round trip delay for pair 78. */
        }

        /// <summary>
        /// Results types from miscellaneous test.
        /// </summary>
        public struct RoundtripDelayResultType
        {
            /// <summary>
            /// Each result type pairs with the value field of the same name in
            /// RoundtripDelayResult.
            /// </summary>
            public CommonStructure.ResultType delay_skew;      /**< Result type of delay skew. */
            public CommonStructure.ResultType pair_12;         /**< Round trip delay for pair 12. */
            public CommonStructure.ResultType pair_36;         /**< Round trip delay for pair 36. */
            public CommonStructure.ResultType pair_45;         /**< Round trip delay for pair 45. */
            public CommonStructure.ResultType pair_78;         /**< Round trip delay for pair 78. */
        }
        /// <summary>
        /// Resistance results from DC_resistance test
        /// </summary>
        public struct DC_resistanceResult
        {
            /// <summary>
            /// The four pair values are followed by the delta. The struct is a fixed 20 bytes.
            /// </summary>
            public float f_pair_12;                    /**< Resistance measurement for pair_12. */
            public float f_pair_36;                    /**< Resistance measurement for pair_36. */
            public float f_pair_45;                    /**< Resistance measurement for pair_45. */
            public float f_pair_78;                    /**< Resistance measurement for pair_78. */
            public float f_delta;                      /**< Difference of Maximum and Minimum Resistance measurement . */
        }

        /// <summary>
        /// Results types from miscellaneous test.
        /// </summary>
        public struct DC_resistanceResultType
        {
            public CommonStructure.ResultType pair_12;                 /**< Results of resistance measurement for pair_12. */
            public CommonStructure.ResultType pair_36;                 /**< Results of resistance measurement for pair_36. */
            public CommonStructure.ResultType pair_45;                 /**< Results of resistance measurement for pair_45. */
            public CommonStructure.ResultType pair_78;                 /**< Results of resistance measurement for pair_78. */
            /// <summary>
            /// This field still takes 4 bytes in the layout, even though it is marked obsolete.
            /// </summary>
            public CommonStructure.ResultType resistance_delta;		/**< Results of delta resistance - OBSOLETE! */
        }

        /// <summary>
        /// Resistance results for pair resistance unbalance
        /// </summary>
        public struct DC_resistancePairResult
        {
            /// <summary>
            /// This struct has no delta field, unlike DC_resistanceResult, so it is 16 bytes.
            /// </summary>
            public float f_pair_12;                    /**< Resistance unbalance results for PAIR_12. */
            public float f_pair_36;                    /**< Resistance unbalance results for PAIR_36. */
            public float f_pair_45;                    /**< Resistance unbalance results for PAIR_45. */
            public float f_pair_78;                    /**< Resistance unbalance results for PAIR_78. */
        }

        /// <summary>
        /// Results types for pair resistance unbalance
        /// </summary>
        public struct DC_resistancePairResultType
        {
           public CommonStructure.ResultType pair_12;                 /**< Results of resistance unbalance for PAIR_12. */
           public CommonStructure.ResultType pair_36;                 /**< Results of resistance unbalance for PAIR_36. */
           public CommonStructure.ResultType pair_45;                 /**< Results of resistance unbalance for PAIR_45. */
           public CommonStructure.ResultType pair_78;                 /**< Results of resistance unbalance for PAIR_78. */
           /// <summary>
           /// The extra Overall entry makes this struct five fields long, not four.
           /// </summary>
           public CommonStructure.ResultType Overall;                 /**< Overall result based on four PAIR results. */
        }

        /// <summary>
        /// Resistance results for P2P resistance unbalance
        /// </summary>
        public struct DC_resistanceComboResult
        {
            /// <summary>
            /// The six combos follow the same order as PairComboRF.
            /// </summary>
            public float fPair12_36;                 /**< Resistance unbalance results for pair combination 12_36. */
            public float fPair12_45;                 /**< Resistance unbalance results for pair combination 12_45. */
            public float fPair12_78;                 /**< Resistance unbalance results for pair combination 12_78. */
            public float fPair36_45;                 /**< Resistance unbalance results for pair combination 36_45. */
            public float fPair36_78;                 /**< Resistance unbalance results for pair combination 36_78. */
            public float fPair45_78;                 /**< Resistance unbalance results for pair combination 45_78. */
        }


        /// <summary>
        /// Results types for P2P resistance unbalance
        /// </summary>
        public struct DC_resistanceComboResultType
        {
            public CommonStructure.ResultType Pair12_36;               /**< Results of resistance unbalance for pair combination 12_36. */
            public CommonStructure.ResultType Pair12_45;               /**< Results of resistance unbalance for pair combination 12_45. */
            public CommonStructure.ResultType Pair12_78;               /**< Results of resistance unbalance for pair combination 12_78. */
            public CommonStructure.ResultType Pair36_45;               /**< Results of resistance unbalance for pair combination 36_45. */
            public CommonStructure.ResultType Pair36_78;               /**< Results of resistance unbalance for pair combination 36_78. */
            public CommonStructure.ResultType Pair45_78;               /**< Results of resistance unbalance for pair combination 45_78. */
            /// <summary>
            /// This field still takes 4 bytes in the layout, even though it is marked obsolete.
            /// </summary>
            public CommonStructure.ResultType Overall;                 /**< Results of resistance unbalance as a whole - OBSOLETE!. */
        }

        /// <summary>
        /// Length measurement results
        /// </summary>
        public struct LengthResult
        {
            /// <summary>
            /// The overall length comes first, followed by the four per-pair values in pair order
            /// 12, 36, 45, 78.
            /// </summary>
            public float f_overall_length;             /**< Length of Cat X Cable. */
            public float f_pair_12;                    /**< Delay for pair_12. */
            public float f_pair_36;                    /**< Delay for pair_36. */
            public float f_pair_45;                    /**< Delay for pair_45. */
            public float f_pair_78;                    /**< Delay for pair_78. */
        }

        /// <summary>
        /// Length measurement results types
        /// </summary>
        public struct LengthResultType
        {
            /// <summary>
            /// Each result type pairs with the LengthResult field in the same position.
            /// </summary>
            public CommonStructure.ResultType overall_length;        /**< Results of the length of Cat X Cable. */
            public CommonStructure.ResultType pair_12;                /**< Results of delay for pair_12. */
            public CommonStructure.ResultType pair_36;               /**< Results of delay for pair_36. */
            public CommonStructure.ResultType pair_45;               /**< Results of delay for pair_45. */
            public CommonStructure.ResultType pair_78;               /**< Results of delay for pair_78. */
        }
        #endregion Copper Enumeration
    }
}
