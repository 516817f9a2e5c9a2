using static eXport.Structure.CopperStructure;

namespace eXport.APIs.ReportModule
{
    /// <summary>
    /// Marker values of a copper result: a value at or below ERROR_CODE (the -1001 of an unset
    /// point) or a limit of LIMIT_ERROR_CODE (99999) means none, a length above OVERLENGTH
    /// (9999 tenths of a metre) means out of range.
    /// </summary>
    public static class CopperTestXMLReader
    {
        public const float ERROR_CODE = -1001f;
        public const float LIMIT_ERROR_CODE = 99999f;
        public const float OVERLENGTH = 999.9f;
    }

    /// <summary>
    /// The number of plots of each copper parameter: one per pair (4), per pair combination (6)
    /// or per combination and direction (12 for ACR-F).
    /// </summary>
    public static class CopperPlot
    {
        public const int ILPlot = 4;
        public const int RLPlot = 4;
        public const int NEXTPlot = 6;
        public const int ACRFPlot = 12;
        public const int ACRNPlot = 6;
        public const int PSNEXTPlot = 4;
        public const int PSACRFPlot = 4;
        public const int PSACRNPlot = 4;
    }

    /// <summary>
    /// The copper_parameters bits that the reports test, under the names the reports use.
    /// </summary>
    public static class CopperParameterInfo
    {
        public const CopperTestParameter COPPER_OPTION_LDI = CopperTestParameter.bACWiremap;
        public const CopperTestParameter COPPER_OPTION_LTR = CopperTestParameter.bSingleEndAutoTest;
        public const CopperTestParameter COPPER_OPTION_IP = CopperTestParameter.bPairResistUnbal;
        public const CopperTestParameter COPPER_OPTION_PAIR2PAIR = CopperTestParameter.bP2PResistUnbal;
        public const CopperTestParameter COPPER_OPTION_PSNext = CopperTestParameter.bPSNEXT;
        public const CopperTestParameter COPPER_OPTION_PSACRF = CopperTestParameter.bPSACRF;
        public const CopperTestParameter COPPER_OPTION_PSACRN = CopperTestParameter.bPSACRN;
        public const CopperTestParameter COPPER_OPTION_ShieldTest = CopperTestParameter.bShieldtest;
    }

    public enum Copper_Parameters
    {
        RL_COMPLETE_3dB_Limit = (int)CopperTestParameter.b3dBrule,
        PS_AFELFEXT_LIMIT = (int)CopperTestParameter.b3dBrule,
        PS_NEXT_Valid = (int)CopperTestParameter.bPSNEXT,
        PS_ACRF_Valid = (int)CopperTestParameter.bPSACRF,
        PS_ACRN_Valid = (int)CopperTestParameter.bPSACRN
    }

    public static class ConfigSelection
    {
        public enum PlotRL_Selection { SpecialRL = (int)CopperTestParameter.b3dBrule }
        public enum PlotNEXT_Selection { SpecialNEXT = (int)CopperTestParameter.b3dBrule }
        public enum CopperTest_Selection
        {
            PSNEXT = (int)CopperTestParameter.bPSNEXT,
            PSACRF = (int)CopperTestParameter.bPSACRF,
            PSACRN = (int)CopperTestParameter.bPSACRN
        }
    }

    public static class LengthConvert
    {
        /// <summary>
        /// Multiplies a length in metres into feet, as the reports show it when the length unit
        /// setting is feet.
        /// </summary>
        public const float FTtoMFactor = 3.28f;
    }

    /// <summary>
    /// Values of Settings.Default.LengthUnit: 0 shows lengths in metres, 1 in feet.
    /// </summary>
    public enum LengthUnit { METRIC, IMPERIAL }

    public enum AxtSummationType { PSANEXT, PSAACRF }

    /// <summary>
    /// The power sums of one AXT result per pair and station, one value a frequency point.
    /// </summary>
    public struct AxtSummationData
    {
        public float[] sum_local_pair12, sum_local_pair36, sum_local_pair45, sum_local_pair78;
        public float[] sum_remote_pair12, sum_remote_pair36, sum_remote_pair45, sum_remote_pair78;
    }
}
