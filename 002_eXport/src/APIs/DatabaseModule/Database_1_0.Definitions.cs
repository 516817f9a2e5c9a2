/*
 * Declares the column definitions of the TestResult table and the instance state that the parts of
 * the partial class Database_1_0 share. Most constants are complete SQL column definitions, while
 * a few bare identifiers carry no type part. Four private definitions, MAJOR to CONVERTED, stay
 * inside the class. The fields hold the project file, connection details, the SQLite objects and
 * values kept between the steps of a read. One static helper turns a byte array into
 * FiberStructure.FiberNetworkResults records by copying each fixed-size slice through unmanaged
 * memory.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using eXport.Structure;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// The project database's names and state that the other pieces of Database_1_0 share: the
    /// TestResult table and its columns (each constant holds "name type", Split(' ')[0] gives the
    /// name, createProjectDatabase joins them whole), the Version table, the open file and the
    /// values the reads carry between steps.
    /// </summary>
    public partial class Database_1_0
    {
        /// <summary>
        /// A bare table name with no type part, so it can be placed into SQL text as it is, and
        /// Split(' ')[0] returns it unchanged.
        /// </summary>
        public const string TEST_RESULT_TABLE = "TestResult";
        /// <summary>
        /// Bare like TEST_RESULT_TABLE, with no type part, so it is not a column definition.
        /// Because it is private, only code inside Database_1_0 can reach it.
        /// </summary>
        const string AUTOTEST_IDX = "Autotest_IDX";

        /// <summary>
        /// These four definitions are private, so only Database_1_0's own parts use them. Under
        /// SQLite's affinity rules tinyint contains INT and gets INTEGER affinity, while bit
        /// matches no rule and gets NUMERIC affinity.
        /// </summary>
        const string MAJOR = "Major tinyint";
        const string MINOR = "Minor tinyint";
        const string BETA = "Beta bit";
        const string CONVERTED = "Converted bit";

        /// <summary>Column added to a view's table: the position of the row's cable label in natural order.</summary>
        public const string NATURAL_CABLE_LABEL = "Natural_Cable_Label";

        /// <summary>Test parameter of a fiber result (FIBER_TEST_PARAMS column).</summary>
        public enum FiberTestParam
        {
            /// <summary>
            /// Explicit values fix each member's integer even if the members are reordered. The
            /// values 0, 1 and 2 are not separate bits, so OR-ing LOSS_LENGTH's neighbours
            /// NETWORK_LIMITS and ATTENUATION gives 3, which names no member.
            /// </summary>
            LOSS_LENGTH = 0,
            NETWORK_LIMITS = 1,
            ATTENUATION = 2
        }

        /// <summary>
        /// This is the only definition here with NOT NULL, so an insert that leaves Autotest_ID out
        /// or binds null fails. Split(' ')[0] gives Autotest_ID; the rest, nvarchar(50) NOT NULL,
        /// matters only when the table is created.
        /// </summary>
        public const string AUTOTEST_ID = "Autotest_ID nvarchar(50) NOT NULL";
        public const string TEST_TYPE = "Test_Type nvarchar(20)";
        /// <summary>
        /// Column names keep their own case, which often differs from the constant's: DEVICE_TYPE
        /// stays upper case while TEST_TYPE yields Test_Type. SQLite matches ASCII identifiers
        /// without regard to case, so both spellings reach the same column there.
        /// </summary>
        public const string DEVICE_TYPE = "DEVICE_TYPE nvarchar(255)";
        public const string CABLE_LABEL = "Cable_Label nvarchar(255)";
        /// <summary>
        /// The declared width is 4, much narrower than the 255 of most text columns. SQLite ignores
        /// declared lengths and stores longer text whole.
        /// </summary>
        public const string OVERALL_RESULT = "Overall_Result nvarchar(4)";
        public const string SITE = "Site nvarchar(40)";
        public const string SITE_ADDRESS = "SITE_ADDRESS nvarchar(255)";
        public const string SITE_CONTACT = "SITE_CONTACT nvarchar(255)";
        public const string SITE_NOTES = "SITE_NOTES nvarchar(255)";
        /// <summary>
        /// SQLite has no date storage class; datetime matches no affinity rule and gets NUMERIC
        /// affinity. A text value that does not look like a number therefore stays text.
        /// </summary>
        public const string TIME_STAMP = "Time_Stamp datetime";
        /// <summary>
        /// This is the only definition with a DEFAULT clause, so a row inserted without Operator
        /// gets the declared default instead of NULL. Split(' ')[0] still returns Operator because
        /// the default follows the type.
        /// </summary>
        public const string OPERATOR = "Operator nvarchar(255) DEFAULT ''";
        /// <summary>
        /// The constant's name and the column's name differ: LIMIT.Split(' ')[0] returns
        /// Limit_Name. SQL built from this constant therefore names Limit_Name.
        /// </summary>
        public const string LIMIT = "Limit_Name nvarchar(255)";
        public const string STANDARD = "Standard nvarchar(255)";
        public const string LIMITFILE_VERSION = "LIMITFILE_VERSION nvarchar(255)";
        public const string LIMIT_DESCRIPTION = "LIMIT_DESCRIPTION nvarchar(255)";
        public const string LICENSE = "LICENSE nvarchar(255)";
        public const string DOCUMENT_NAME = "DOCUMENT_NAME nvarchar(255)";
        public const string MEASUREMENT = "MEASUREMENT nvarchar(255)";
        public const string DELETED = "DELETED nvarchar(255)";
        public const string RECERTIFIED = "Recertified nvarchar(255)";
        public const string LOCAL_TESTER_TYPE = "LOCAL_TESTER_TYPE nvarchar(255)";
        public const string LOCAL_TESTER_SN = "LOCAL_TESTER_SN nvarchar(255)";
        /// <summary>
        /// It is declared nvarchar(20), so this value is held as text, not in a datetime column
        /// like Time_Stamp. REMOTE_TESTER_CALDUE below follows the same rule.
        /// </summary>
        public const string LOCAL_TESTER_CALDUE = "Local_Tester_CalDue nvarchar(20)";
        public const string REMOTE_TESTER_TYPE = "REMOTE_TESTER_TYPE nvarchar(255)";
        public const string REMOTE_TESTER_SN = "REMOTE_TESTER_SN nvarchar(255)";
        public const string REMOTE_TESTER_CALDUE = "Remote_Tester_CalDue nvarchar(20)";
        /// <summary>
        /// This is text of at most 20 characters where the width is enforced; SQLite stores longer
        /// text whole.
        /// </summary>
        public const string LOCAL_SOFTWARE_VER = "Local_Software_Ver nvarchar(20)";
        public const string LOCAL_PROBE_NAME = "LOCAL_PROBE_NAME nvarchar(255)";
        public const string LOCAL_PROBE_SN = "LOCAL_PROBE_SN nvarchar(255)";
        /// <summary>
        /// smallint follows the SQL range -32768 to 32767 where that range is enforced. SQLite
        /// gives it INTEGER affinity and stores any 64-bit integer.
        /// </summary>
        public const string LOCAL_PROBE_COUNT = "LOCAL_PROBE_COUNT smallint";
        public const string REMOTE_PROBE_NAME = "REMOTE_PROBE_NAME nvarchar(255)";
        public const string REMOTE_PROBE_SN = "REMOTE_PROBE_SN nvarchar(255)";
        public const string REMOTE_PROBE_COUNT = "REMOTE_PROBE_COUNT smallint";
        public const string BUILDING = "Building nvarchar(255)";
        public const string FLOOR = "Floor nvarchar(255)";
        public const string ROOM = "ROOM nvarchar(255)";
        public const string RACK = "Rack nvarchar(255)";
        public const string PATCH_PANEL = "PATCH_PANEL nvarchar(255)";
        public const string BUNDLE = "BUNDLE nvarchar(255)";
        public const string PATHWAY = "Pathway nvarchar(255)";
        public const string POSITION = "POSITION nvarchar(255)";
        public const string CABLE_NAME = "CABLE_NAME nvarchar(255)";
        public const string CABLE_MANUFACTURER = "CABLE_MANUFACTURER nvarchar(255)";
        public const string CABLE_TYPE = "CABLE_TYPE nvarchar(255)";
        public const string CABLE_PERFORM_GRADE = "CABLE_PERFORM_GRADE nvarchar(255)";
        public const string CONNECTOR_NAME = "CONNECTOR_NAME nvarchar(255)";
        public const string CONNECTOR_MANUFACTURER = "CONNECTOR_MANUFACTURER nvarchar(255)";
        public const string CONNECTOR_SHIELD = "CONNECTOR_SHIELD nvarchar(255)";
        public const string CONNECTOR_PERFORM_GRADE = "CONNECTOR_PERFORM_GRADE nvarchar(255)";
        /// <summary>
        /// The column name is lower case, cable_pairing, unlike the constant and the neighbouring
        /// CABLE_PAIRS.
        /// </summary>
        public const string CABLE_PAIRING = "cable_pairing nvarchar(255)";
        public const string CABLE_PAIRS = "CABLE_PAIRS nvarchar(255)";
        /// <summary>
        /// CABLE_NVP and CABLE_IMPEDANCE are smallint, so they hold whole numbers only.
        /// </summary>
        public const string CABLE_NVP = "CABLE_NVP smallint";
        public const string CABLE_IMPEDANCE = "CABLE_IMPEDANCE smallint";
        public const string COPPER_TEST_PARAMS = "COPPER_TEST_PARAMS int";
        public const string CROSSOVER_OPTIONS = "CROSSOVER_OPTIONS int";
        public const string COPPER_TEST_OPTIONS = "COPPER_TEST_OPTIONS int";
        public const string IL_RESULT = "IL_RESULT nvarchar(255)";
        /// <summary>
        /// Margins are smallint. With SQLite's INTEGER affinity a real value such as 2.5 cannot
        /// convert without loss and is stored as REAL, while 3.0 is stored as the integer 3.
        /// </summary>
        public const string IL_MARGIN = "IL_MARGIN smallint";
        public const string RL_RESULT = "RL_RESULT nvarchar(255)";
        /// <summary>
        /// The case changes again: RL_MARGIN yields RL_Margin and NEXT_MARGIN yields NEXT_Margin,
        /// while ACRF_MARGIN and the rest stay upper case.
        /// </summary>
        public const string RL_MARGIN = "RL_Margin smallint";
        public const string NEXT_RESULT = "NEXT_RESULT nvarchar(255)";
        public const string NEXT_MARGIN = "NEXT_Margin smallint";
        public const string ACRF_RESULT = "ACRF_RESULT nvarchar(255)";
        public const string ACRF_MARGIN = "ACRF_MARGIN smallint";
        public const string ACRN_RESULT = "ACRN_RESULT nvarchar(255)";
        public const string ACRN_MARGIN = "ACRN_MARGIN smallint";
        public const string PSNEXT_RESULT = "PSNEXT_RESULT nvarchar(255)";
        public const string PSNEXT_MARGIN = "PSNEXT_MARGIN smallint";
        public const string PSACRF_RESULT = "PSACRF_RESULT nvarchar(255)";
        public const string PSACRF_MARGIN = "PSACRF_MARGIN smallint";
        public const string PSACRN_RESULT = "PSACRN_RESULT nvarchar(255)";
        public const string PSACRN_MARGIN = "PSACRN_MARGIN smallint";
        /// <summary>
        /// There are nine WMAP columns, P1 to P8 plus SHIELD, followed by the same nine with an R
        /// suffix. All eighteen are text, and WMAP_RESULT follows them.
        /// </summary>
        public const string WMAP_P1 = "WMAP_P1 nvarchar(255)";
        public const string WMAP_P2 = "WMAP_P2 nvarchar(255)";
        public const string WMAP_P3 = "WMAP_P3 nvarchar(255)";
        public const string WMAP_P4 = "WMAP_P4 nvarchar(255)";
        public const string WMAP_P5 = "WMAP_P5 nvarchar(255)";
        public const string WMAP_P6 = "WMAP_P6 nvarchar(255)";
        public const string WMAP_P7 = "WMAP_P7 nvarchar(255)";
        public const string WMAP_P8 = "WMAP_P8 nvarchar(255)";
        public const string WMAP_SHIELD = "WMAP_SHIELD nvarchar(255)";
        public const string WMAP_P1R = "WMAP_P1R nvarchar(255)";
        public const string WMAP_P2R = "WMAP_P2R nvarchar(255)";
        public const string WMAP_P3R = "WMAP_P3R nvarchar(255)";
        public const string WMAP_P4R = "WMAP_P4R nvarchar(255)";
        public const string WMAP_P5R = "WMAP_P5R nvarchar(255)";
        public const string WMAP_P6R = "WMAP_P6R nvarchar(255)";
        public const string WMAP_P7R = "WMAP_P7R nvarchar(255)";
        public const string WMAP_P8R = "WMAP_P8R nvarchar(255)";
        public const string WMAP_SHIELDR = "WMAP_SHIELDR nvarchar(255)";
        public const string WMAP_RESULT = "WMAP_RESULT nvarchar(255)";
        public const string RESULT_SHIELDMEAS_LOCAL = "RESULT_SHIELDMEAS_LOCAL nvarchar(255)";
        public const string RESULT_SHIELDMEAS_REMOTE = "RESULT_SHIELDMEAS_REMOTE nvarchar(255)";
        public const string RESULT_SHIELDMEAS_OVERALL = "RESULT_SHIELDMEAS_OVERALL nvarchar(255)";
        /// <summary>
        /// SHIELDMEAS_LOCAL and SHIELDMEAS_REMOTE are real, while their three result columns just
        /// above are text.
        /// </summary>
        public const string SHIELDMEAS_LOCAL = "SHIELDMEAS_LOCAL real";
        public const string SHIELDMEAS_REMOTE = "SHIELDMEAS_REMOTE real";
        /// <summary>
        /// Per-pair groups use the suffixes 12, 36, 45 and 78, four pairs each, here and in the DC
        /// resistance, DCRU_INP and RTDELAY groups below.
        /// </summary>
        public const string LENGTH_PAIR_12 = "LENGTH_PAIR_12 smallint";
        public const string LENGTH_PAIR_36 = "LENGTH_PAIR_36 smallint";
        public const string LENGTH_PAIR_45 = "LENGTH_PAIR_45 smallint";
        public const string LENGTH_PAIR_78 = "LENGTH_PAIR_78 smallint";
        /// <summary>
        /// Overall_Length is int while the four pair lengths above are smallint.
        /// </summary>
        public const string OVERALL_LENGTH = "Overall_Length int";
        public const string LENGTH_PAIR_RESULT_12 = "LENGTH_PAIR_RESULT_12 nvarchar(255)";
        public const string LENGTH_PAIR_RESULT_36 = "LENGTH_PAIR_RESULT_36 nvarchar(255)";
        public const string LENGTH_PAIR_RESULT_45 = "LENGTH_PAIR_RESULT_45 nvarchar(255)";
        public const string LENGTH_PAIR_RESULT_78 = "LENGTH_PAIR_RESULT_78 nvarchar(255)";
        public const string OVERALL_LENGTH_RESULT = "OVERALL_LENGTH_RESULT nvarchar(255)";
        /// <summary>
        /// The value columns here are mixed case, from DC_Res_Pair_12 to DC_Res_Delta, while their
        /// result columns below are upper case. A delta value and its result follow the four pairs.
        /// </summary>
        public const string DC_RES_PAIR_12 = "DC_Res_Pair_12 smallint";
        public const string DC_RES_PAIR_36 = "DC_Res_Pair_36 smallint";
        public const string DC_RES_PAIR_45 = "DC_Res_Pair_45 smallint";
        public const string DC_RES_PAIR_78 = "DC_Res_Pair_78 smallint";
        public const string DC_RES_DELTA = "DC_Res_Delta smallint";
        public const string DC_RES_PAIR_RESULT_12 = "DC_RES_PAIR_RESULT_12 nvarchar(255)";
        public const string DC_RES_PAIR_RESULT_36 = "DC_RES_PAIR_RESULT_36 nvarchar(255)";
        public const string DC_RES_PAIR_RESULT_45 = "DC_RES_PAIR_RESULT_45 nvarchar(255)";
        public const string DC_RES_PAIR_RESULT_78 = "DC_RES_PAIR_RESULT_78 nvarchar(255)";
        public const string DC_RES_DELTA_RESULT = "DC_RES_DELTA_RESULT nvarchar(255)";
        public const string OVERALL_DC_RESISTANCE_RESULT = "OVERALL_DC_RESISTANCE_RESULT nvarchar(255)";
        public const string OVERALL_DCRU_INP_RESULT = "OVERALL_DCRU_INP_RESULT nvarchar(255)";
        public const string OVERALL_DCRU_P2P_RESULT = "OVERALL_DCRU_P2P_RESULT nvarchar(255)";
        /// <summary>
        /// The suffixes 1236, 1245, 1278, 3645, 3678 and 4578 join two of the four pair suffixes;
        /// choosing 2 of 4 gives exactly these 6. In each result group an OVERALL column follows
        /// the six.
        /// </summary>
        public const string DCRU_P2P_PER_PAIR_RESULT_1236 = "DCRU_P2P_PER_PAIR_RESULT_1236 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_1245 = "DCRU_P2P_PER_PAIR_RESULT_1245 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_1278 = "DCRU_P2P_PER_PAIR_RESULT_1278 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_3645 = "DCRU_P2P_PER_PAIR_RESULT_3645 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_3678 = "DCRU_P2P_PER_PAIR_RESULT_3678 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_4578 = "DCRU_P2P_PER_PAIR_RESULT_4578 nvarchar(255)";
        public const string DCRU_P2P_PER_PAIR_RESULT_OVERALL = "DCRU_P2P_PER_PAIR_RESULT_OVERALL nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_1236 = "DCRU_P2P_VAL_PAIR_RESULT_1236 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_1245 = "DCRU_P2P_VAL_PAIR_RESULT_1245 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_1278 = "DCRU_P2P_VAL_PAIR_RESULT_1278 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_3645 = "DCRU_P2P_VAL_PAIR_RESULT_3645 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_3678 = "DCRU_P2P_VAL_PAIR_RESULT_3678 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_4578 = "DCRU_P2P_VAL_PAIR_RESULT_4578 nvarchar(255)";
        public const string DCRU_P2P_VAL_PAIR_RESULT_OVERALL = "DCRU_P2P_VAL_PAIR_RESULT_OVERALL nvarchar(255)";
        /// <summary>
        /// These are the smallint counterparts of the six pair-combination results and have no
        /// OVERALL entry. The overall numbers sit in DCRU_P2P_VALUE_OVERALL (real) and
        /// DCRU_P2P_PER_OVERALL (smallint) further down.
        /// </summary>
        public const string DCRU_P2P_PER_PAIR_1236 = "DCRU_P2P_PER_PAIR_1236 smallint";
        public const string DCRU_P2P_PER_PAIR_1245 = "DCRU_P2P_PER_PAIR_1245 smallint";
        public const string DCRU_P2P_PER_PAIR_1278 = "DCRU_P2P_PER_PAIR_1278 smallint";
        public const string DCRU_P2P_PER_PAIR_3645 = "DCRU_P2P_PER_PAIR_3645 smallint";
        public const string DCRU_P2P_PER_PAIR_3678 = "DCRU_P2P_PER_PAIR_3678 smallint";
        public const string DCRU_P2P_PER_PAIR_4578 = "DCRU_P2P_PER_PAIR_4578 smallint";
        public const string DCRU_P2P_VAL_PAIR_1236 = "DCRU_P2P_VAL_PAIR_1236 smallint";
        public const string DCRU_P2P_VAL_PAIR_1245 = "DCRU_P2P_VAL_PAIR_1245 smallint";
        public const string DCRU_P2P_VAL_PAIR_1278 = "DCRU_P2P_VAL_PAIR_1278 smallint";
        public const string DCRU_P2P_VAL_PAIR_3645 = "DCRU_P2P_VAL_PAIR_3645 smallint";
        public const string DCRU_P2P_VAL_PAIR_3678 = "DCRU_P2P_VAL_PAIR_3678 smallint";
        public const string DCRU_P2P_VAL_PAIR_4578 = "DCRU_P2P_VAL_PAIR_4578 smallint";
        /// <summary>
        /// DCRU_INP uses the same pattern over the four single pairs: per-pair result text plus
        /// OVERALL for PER and VAL, then smallint values per pair.
        /// </summary>
        public const string DCRU_INP_PER_PAIR_RESULT_12 = "DCRU_INP_PER_PAIR_RESULT_12 nvarchar(255)";
        public const string DCRU_INP_PER_PAIR_RESULT_36 = "DCRU_INP_PER_PAIR_RESULT_36 nvarchar(255)";
        public const string DCRU_INP_PER_PAIR_RESULT_45 = "DCRU_INP_PER_PAIR_RESULT_45 nvarchar(255)";
        public const string DCRU_INP_PER_PAIR_RESULT_78 = "DCRU_INP_PER_PAIR_RESULT_78 nvarchar(255)";
        public const string DCRU_INP_PER_PAIR_RESULT_OVERALL = "DCRU_INP_PER_PAIR_RESULT_OVERALL nvarchar(255)";
        public const string DCRU_INP_VAL_PAIR_RESULT_12 = "DCRU_INP_VAL_PAIR_RESULT_12 nvarchar(255)";
        public const string DCRU_INP_VAL_PAIR_RESULT_36 = "DCRU_INP_VAL_PAIR_RESULT_36 nvarchar(255)";
        public const string DCRU_INP_VAL_PAIR_RESULT_45 = "DCRU_INP_VAL_PAIR_RESULT_45 nvarchar(255)";
        public const string DCRU_INP_VAL_PAIR_RESULT_78 = "DCRU_INP_VAL_PAIR_RESULT_78 nvarchar(255)";
        public const string DCRU_INP_VAL_PAIR_RESULT_OVERALL = "DCRU_INP_VAL_PAIR_RESULT_OVERALL nvarchar(255)";
        public const string DCRU_INP_PER_PAIR_12 = "DCRU_INP_PER_PAIR_12 smallint";
        public const string DCRU_INP_PER_PAIR_36 = "DCRU_INP_PER_PAIR_36 smallint";
        public const string DCRU_INP_PER_PAIR_45 = "DCRU_INP_PER_PAIR_45 smallint";
        public const string DCRU_INP_PER_PAIR_78 = "DCRU_INP_PER_PAIR_78 smallint";
        public const string DCRU_INP_VAL_PAIR_12 = "DCRU_INP_VAL_PAIR_12 smallint";
        public const string DCRU_INP_VAL_PAIR_36 = "DCRU_INP_VAL_PAIR_36 smallint";
        public const string DCRU_INP_VAL_PAIR_45 = "DCRU_INP_VAL_PAIR_45 smallint";
        public const string DCRU_INP_VAL_PAIR_78 = "DCRU_INP_VAL_PAIR_78 smallint";
        /// <summary>
        /// RTDELAY has four pair values and a skew value, all smallint, then a result for each of
        /// the five and an overall RTDELAY_RESULT.
        /// </summary>
        public const string RTDELAY_PAIR_12 = "RTDELAY_PAIR_12 smallint";
        public const string RTDELAY_PAIR_36 = "RTDELAY_PAIR_36 smallint";
        public const string RTDELAY_PAIR_45 = "RTDELAY_PAIR_45 smallint";
        public const string RTDELAY_PAIR_78 = "RTDELAY_PAIR_78 smallint";
        public const string RTDELAY_SKEW = "RTDELAY_SKEW smallint";
        public const string RTDELAY_PAIR_RESULT_12 = "RTDELAY_PAIR_RESULT_12 nvarchar(255)";
        public const string RTDELAY_PAIR_RESULT_36 = "RTDELAY_PAIR_RESULT_36 nvarchar(255)";
        public const string RTDELAY_PAIR_RESULT_45 = "RTDELAY_PAIR_RESULT_45 nvarchar(255)";
        public const string RTDELAY_PAIR_RESULT_78 = "RTDELAY_PAIR_RESULT_78 nvarchar(255)";
        public const string RTDELAY_SKEW_RESULT = "RTDELAY_SKEW_RESULT nvarchar(255)";
        public const string RTDELAY_RESULT = "RTDELAY_RESULT nvarchar(255)";
        /// <summary>
        /// The column name is lower case, total_freq_points, while TOTAL_FREQ_POINTS_DISPLAY keeps
        /// upper case.
        /// </summary>
        public const string TOTAL_FREQ_POINTS = "total_freq_points int";
        public const string TOTAL_FREQ_POINTS_DISPLAY = "TOTAL_FREQ_POINTS_DISPLAY int";
        public const string MAX_LIMIT_FREQ = "MAX_LIMIT_FREQ int";
        /// <summary>
        /// Per CoBinFormat, its stream goes in this column. In SQLite image matches no affinity
        /// rule and gets NUMERIC affinity, which never converts a BLOB, so bytes bound as a blob
        /// are kept byte for byte.
        /// </summary>
        public const string PLOTS_STREAM = "Plots_Stream image";
        /// <summary>
        /// Eight groups follow, for IL, RL, NEXT, PSNEXT, ACRF, PSACRF, ACRN and PSACRN, each with
        /// the same eight suffixes in the same order. That makes 8 x 8 = 64 definitions, from
        /// IL_W_PLOT_DEVICE to PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT.
        /// </summary>
        public const string IL_W_PLOT_DEVICE = "IL_W_PLOT_DEVICE nvarchar(255)";
        public const string IL_W_PLOT_PAIR_ID = "IL_W_PLOT_PAIR_ID int";
        /// <summary>
        /// In each group F_W_MARGIN is float while N_W_MARGIN_FREQ is int, and the four PER_PLOT
        /// columns are image blobs, split into LOC and REM.
        /// </summary>
        public const string IL_F_W_MARGIN = "IL_F_W_MARGIN float";
        public const string IL_N_W_MARGIN_FREQ = "IL_N_W_MARGIN_FREQ int";
        public const string IL_LOC_F_W_MARGIN_PER_PLOT = "IL_LOC_F_W_MARGIN_PER_PLOT image";
        public const string IL_LOC_F_W_MARGIN_FREQ_PER_PLOT = "IL_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string IL_REM_F_W_MARGIN_PER_PLOT = "IL_REM_F_W_MARGIN_PER_PLOT image";
        public const string IL_REM_F_W_MARGIN_FREQ_PER_PLOT = "IL_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string RL_W_PLOT_DEVICE = "RL_W_PLOT_DEVICE nvarchar(255)";
        public const string RL_W_PLOT_PAIR_ID = "RL_W_PLOT_PAIR_ID int";
        public const string RL_F_W_MARGIN = "RL_F_W_MARGIN float";
        public const string RL_N_W_MARGIN_FREQ = "RL_N_W_MARGIN_FREQ int";
        public const string RL_LOC_F_W_MARGIN_PER_PLOT = "RL_LOC_F_W_MARGIN_PER_PLOT image";
        public const string RL_LOC_F_W_MARGIN_FREQ_PER_PLOT = "RL_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string RL_REM_F_W_MARGIN_PER_PLOT = "RL_REM_F_W_MARGIN_PER_PLOT image";
        public const string RL_REM_F_W_MARGIN_FREQ_PER_PLOT = "RL_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string NEXT_W_PLOT_DEVICE = "NEXT_W_PLOT_DEVICE nvarchar(255)";
        public const string NEXT_W_PLOT_PAIR_ID = "NEXT_W_PLOT_PAIR_ID int";
        public const string NEXT_F_W_MARGIN = "NEXT_F_W_MARGIN float";
        public const string NEXT_N_W_MARGIN_FREQ = "NEXT_N_W_MARGIN_FREQ int";
        public const string NEXT_LOC_F_W_MARGIN_PER_PLOT = "NEXT_LOC_F_W_MARGIN_PER_PLOT image";
        public const string NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT = "NEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string NEXT_REM_F_W_MARGIN_PER_PLOT = "NEXT_REM_F_W_MARGIN_PER_PLOT image";
        public const string NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT = "NEXT_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSNEXT_W_PLOT_DEVICE = "PSNEXT_W_PLOT_DEVICE nvarchar(255)";
        public const string PSNEXT_W_PLOT_PAIR_ID = "PSNEXT_W_PLOT_PAIR_ID int";
        public const string PSNEXT_F_W_MARGIN = "PSNEXT_F_W_MARGIN float";
        public const string PSNEXT_N_W_MARGIN_FREQ = "PSNEXT_N_W_MARGIN_FREQ int";
        public const string PSNEXT_LOC_F_W_MARGIN_PER_PLOT = "PSNEXT_LOC_F_W_MARGIN_PER_PLOT image";
        public const string PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT = "PSNEXT_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSNEXT_REM_F_W_MARGIN_PER_PLOT = "PSNEXT_REM_F_W_MARGIN_PER_PLOT image";
        public const string PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT = "PSNEXT_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string ACRF_W_PLOT_DEVICE = "ACRF_W_PLOT_DEVICE nvarchar(255)";
        public const string ACRF_W_PLOT_PAIR_ID = "ACRF_W_PLOT_PAIR_ID int";
        public const string ACRF_F_W_MARGIN = "ACRF_F_W_MARGIN float";
        public const string ACRF_N_W_MARGIN_FREQ = "ACRF_N_W_MARGIN_FREQ int";
        public const string ACRF_LOC_F_W_MARGIN_PER_PLOT = "ACRF_LOC_F_W_MARGIN_PER_PLOT image";
        public const string ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT = "ACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string ACRF_REM_F_W_MARGIN_PER_PLOT = "ACRF_REM_F_W_MARGIN_PER_PLOT image";
        public const string ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT = "ACRF_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSACRF_W_PLOT_DEVICE = "PSACRF_W_PLOT_DEVICE nvarchar(255)";
        public const string PSACRF_W_PLOT_PAIR_ID = "PSACRF_W_PLOT_PAIR_ID int";
        public const string PSACRF_F_W_MARGIN = "PSACRF_F_W_MARGIN float";
        public const string PSACRF_N_W_MARGIN_FREQ = "PSACRF_N_W_MARGIN_FREQ int";
        public const string PSACRF_LOC_F_W_MARGIN_PER_PLOT = "PSACRF_LOC_F_W_MARGIN_PER_PLOT image";
        public const string PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT = "PSACRF_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSACRF_REM_F_W_MARGIN_PER_PLOT = "PSACRF_REM_F_W_MARGIN_PER_PLOT image";
        public const string PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT = "PSACRF_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string ACRN_W_PLOT_DEVICE = "ACRN_W_PLOT_DEVICE nvarchar(255)";
        public const string ACRN_W_PLOT_PAIR_ID = "ACRN_W_PLOT_PAIR_ID int";
        public const string ACRN_F_W_MARGIN = "ACRN_F_W_MARGIN float";
        public const string ACRN_N_W_MARGIN_FREQ = "ACRN_N_W_MARGIN_FREQ int";
        public const string ACRN_LOC_F_W_MARGIN_PER_PLOT = "ACRN_LOC_F_W_MARGIN_PER_PLOT image";
        public const string ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT = "ACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string ACRN_REM_F_W_MARGIN_PER_PLOT = "ACRN_REM_F_W_MARGIN_PER_PLOT image";
        public const string ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT = "ACRN_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSACRN_W_PLOT_DEVICE = "PSACRN_W_PLOT_DEVICE nvarchar(255)";
        public const string PSACRN_W_PLOT_PAIR_ID = "PSACRN_W_PLOT_PAIR_ID int";
        public const string PSACRN_F_W_MARGIN = "PSACRN_F_W_MARGIN float";
        public const string PSACRN_N_W_MARGIN_FREQ = "PSACRN_N_W_MARGIN_FREQ int";
        public const string PSACRN_LOC_F_W_MARGIN_PER_PLOT = "PSACRN_LOC_F_W_MARGIN_PER_PLOT image";
        public const string PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT = "PSACRN_LOC_F_W_MARGIN_FREQ_PER_PLOT image";
        public const string PSACRN_REM_F_W_MARGIN_PER_PLOT = "PSACRN_REM_F_W_MARGIN_PER_PLOT image";
        public const string PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT = "PSACRN_REM_F_W_MARGIN_FREQ_PER_PLOT image";
        /// <summary>
        /// The limit group holds two text columns, then four float and four real. In SQLite float
        /// and real both get REAL affinity.
        /// </summary>
        public const string LIMIT_GRADE = "LIMIT_GRADE nvarchar(255)";
        public const string LIMIT_INTERFACE = "LIMIT_INTERFACE nvarchar(255)";
        public const string LIMIT_DELAY = "LIMIT_DELAY float";
        public const string LIMIT_DELAY_SKEW = "LIMIT_DELAY_SKEW float";
        public const string LIMIT_LENGTH = "LIMIT_LENGTH float";
        public const string LIMIT_RES_UBAL = "LIMIT_RES_UBAL float";
        public const string LIMIT_DCRU_INP_VAL = "LIMIT_DCRU_INP_VAL real";
        public const string LIMIT_DCRU_INP_PER = "LIMIT_DCRU_INP_PER real";
        public const string LIMIT_DCRU_P2P_VAL = "LIMIT_DCRU_P2P_VAL real";
        public const string LIMIT_DCRU_P2P_PER = "LIMIT_DCRU_P2P_PER real";
        /// <summary>
        /// There are four numbered text slots, 1 to 4, all nvarchar(255).
        /// </summary>
        public const string FOUR_WORST_MEAS_RESULTS_1 = "FOUR_WORST_MEAS_RESULTS_1 nvarchar(255)";
        public const string FOUR_WORST_MEAS_RESULTS_2 = "FOUR_WORST_MEAS_RESULTS_2 nvarchar(255)";
        public const string FOUR_WORST_MEAS_RESULTS_3 = "FOUR_WORST_MEAS_RESULTS_3 nvarchar(255)";
        public const string FOUR_WORST_MEAS_RESULTS_4 = "FOUR_WORST_MEAS_RESULTS_4 nvarchar(255)";
        /// <summary>
        /// RESISTANCE_VALUE_OVERALL is float, while the two DCRU VALUE totals are real and the two
        /// PER totals are smallint.
        /// </summary>
        public const string RESISTANCE_VALUE_OVERALL = "RESISTANCE_VALUE_OVERALL float";
        public const string DCRU_INP_VALUE_OVERALL = "DCRU_INP_VALUE_OVERALL real";
        public const string DCRU_P2P_VALUE_OVERALL = "DCRU_P2P_VALUE_OVERALL real";
        public const string DCRU_INP_PER_OVERALL = "DCRU_INP_PER_OVERALL smallint";
        public const string DCRU_P2P_PER_OVERALL = "DCRU_P2P_PER_OVERALL smallint";
        /// <summary>
        /// These are four int columns, a PT_NUMBER and a PEAK each for NEXT and RL.
        /// </summary>
        public const string I_NEXT_LOCATOR_PT_NUMBER = "I_NEXT_LOCATOR_PT_NUMBER int";
        public const string I_NEXT_LOCATOR_PEAK = "I_NEXT_LOCATOR_PEAK int";
        public const string I_RL_LOCATOR_PT_NUMBER = "I_RL_LOCATOR_PT_NUMBER int";
        public const string I_RL_LOCATOR_PEAK = "I_RL_LOCATOR_PEAK int";
        public const string PROP_DELAY = "PROP_DELAY int";
        public const string FIBER_LENGTH = "FIBER_LENGTH int";
        /// <summary>
        /// This is a full grid of F1 and F2 by W1 and W2 by L2R and R2L, each with DATA, MARGIN and
        /// RESULT, so 2 x 2 x 2 x 3 = 24 definitions. DATA and MARGIN are smallint and RESULT is
        /// text.
        /// </summary>
        public const string F1_W1_L2R_DATA = "F1_W1_L2R_DATA smallint";
        public const string F1_W1_L2R_MARGIN = "F1_W1_L2R_MARGIN smallint";
        public const string F1_W1_L2R_RESULT = "F1_W1_L2R_RESULT nvarchar(255)";
        public const string F1_W1_R2L_DATA = "F1_W1_R2L_DATA smallint";
        public const string F1_W1_R2L_MARGIN = "F1_W1_R2L_MARGIN smallint";
        public const string F1_W1_R2L_RESULT = "F1_W1_R2L_RESULT nvarchar(255)";
        public const string F1_W2_L2R_DATA = "F1_W2_L2R_DATA smallint";
        public const string F1_W2_L2R_MARGIN = "F1_W2_L2R_MARGIN smallint";
        public const string F1_W2_L2R_RESULT = "F1_W2_L2R_RESULT nvarchar(255)";
        public const string F1_W2_R2L_DATA = "F1_W2_R2L_DATA smallint";
        public const string F1_W2_R2L_MARGIN = "F1_W2_R2L_MARGIN smallint";
        public const string F1_W2_R2L_RESULT = "F1_W2_R2L_RESULT nvarchar(255)";
        public const string F2_W1_L2R_DATA = "F2_W1_L2R_DATA smallint";
        public const string F2_W1_L2R_MARGIN = "F2_W1_L2R_MARGIN smallint";
        public const string F2_W1_L2R_RESULT = "F2_W1_L2R_RESULT nvarchar(255)";
        public const string F2_W1_R2L_DATA = "F2_W1_R2L_DATA smallint";
        public const string F2_W1_R2L_MARGIN = "F2_W1_R2L_MARGIN smallint";
        public const string F2_W1_R2L_RESULT = "F2_W1_R2L_RESULT nvarchar(255)";
        public const string F2_W2_L2R_DATA = "F2_W2_L2R_DATA smallint";
        public const string F2_W2_L2R_MARGIN = "F2_W2_L2R_MARGIN smallint";
        public const string F2_W2_L2R_RESULT = "F2_W2_L2R_RESULT nvarchar(255)";
        public const string F2_W2_R2L_DATA = "F2_W2_R2L_DATA smallint";
        public const string F2_W2_R2L_MARGIN = "F2_W2_R2L_MARGIN smallint";
        public const string F2_W2_R2L_RESULT = "F2_W2_R2L_RESULT nvarchar(255)";
        public const string CONNECTORS = "CONNECTORS smallint";
        public const string SPLICES = "SPLICES smallint";
        public const string CONNECTOR_LOSS = "CONNECTOR_LOSS smallint";
        public const string SPLICE_LOSS = "SPLICE_LOSS smallint";
        public const string LENGTH_LIMIT = "LENGTH_LIMIT int";
        /// <summary>
        /// SET_REF_DATE is text, not datetime, so no date conversion applies to it.
        /// </summary>
        public const string SET_REF_DATE = "SET_REF_DATE nvarchar(255)";
        public const string CALIBRATION_METHOD = "CALIBRATION_METHOD nvarchar(255)";
        public const string TEST_METHOD = "TEST_METHOD nvarchar(255)";
        public const string RX_CONFIG = "RX_CONFIG nvarchar(255)";
        public const string WAVELENGTH_1 = "WAVELENGTH_1 smallint";
        public const string WAVELENGTH_2 = "WAVELENGTH_2 smallint";
        public const string REFRACTIVE_INDEX = "REFRACTIVE_INDEX float";
        /// <summary>
        /// These are four smallint loss limits: SM1, SM2, MM1 and MM2.
        /// </summary>
        public const string LOSS_LIMIT_SM1 = "LOSS_LIMIT_SM1 smallint";
        public const string LOSS_LIMIT_SM2 = "LOSS_LIMIT_SM2 smallint";
        public const string LOSS_LIMIT_MM1 = "LOSS_LIMIT_MM1 smallint";
        public const string LOSS_LIMIT_MM2 = "LOSS_LIMIT_MM2 smallint";
        /// <summary>
        /// Case differs within this pair: W1_WORST_MARGIN yields W1_Worst_Margin, while
        /// W2_WORST_MARGIN stays upper case.
        /// </summary>
        public const string W1_WORST_MARGIN = "W1_Worst_Margin smallint";
        public const string W2_WORST_MARGIN = "W2_WORST_MARGIN smallint";
        public const string FIBER_LENGTH_RESULT = "FIBER_LENGTH_RESULT nvarchar(255)";
        public const string ABS_POWER = "ABS_POWER float";
        public const string REL_POWER = "REL_POWER float";
        /// <summary>
        /// NL_ACTIVE is a plain int and sits beside the NETWORK_LIMIT_RESULTS image blob.
        /// </summary>
        public const string NL_ACTIVE = "NL_ACTIVE int";
        public const string NETWORK_LIMIT_RESULTS = "NETWORK_LIMIT_RESULTS image";
        public const string FIBER_TEST_PARAMS = "FIBER_TEST_PARAMS int";
        /// <summary>
        /// The MPO definitions mix smallint settings, image blobs and text results. The _W2 block
        /// below repeats LOSS_LIMIT, WAVELENGTH, POWER, LOSS, MARGIN and IND_RESULT with the same
        /// types.
        /// </summary>
        public const string MPO_LOSS_LIMIT = "MPO_LOSS_LIMIT smallint";
        public const string MPO_CHANNEL_SELECTOR = "MPO_CHANNEL_SELECTOR smallint";
        public const string MPO_WAVELENGTH = "MPO_WAVELENGTH smallint";
        public const string MPO_POWER = "MPO_POWER image";
        public const string MPO_LOSS = "MPO_LOSS image";
        public const string MPO_MARGIN = "MPO_MARGIN image";
        public const string MPO_IND_RESULT = "MPO_IND_RESULT image";
        public const string MPO_OVERALL_RESULT = "MPO_OVERALL_RESULT nvarchar(255)";
        public const string MPO_CONNECTION_MAP = "MPO_CONNECTION_MAP image";
        public const string MPO_CONNECTION_MAP_RESULT = "MPO_CONNECTION_MAP_RESULT image";
        public const string MPO_CONNECTION_MAP_ERROR = "MPO_CONNECTION_MAP_ERROR nvarchar(255)";
        public const string MPO_CONNECTION_MAP_POLARITY = "MPO_CONNECTION_MAP_POLARITY nvarchar(255)";
        public const string MPO_REFERENCE_MAP = "MPO_REFERENCE_MAP image";
        public const string MPO_REFERENCE_METHOD = "MPO_REFERENCE_METHOD nvarchar(255)";
        public const string MPO_REFERENCE_SCHEME = "MPO_REFERENCE_SCHEME nvarchar(255)";
        public const string MPO_LOSS_LIMIT_W2 = "MPO_LOSS_LIMIT_W2 smallint";
        public const string MPO_WAVELENGTH_W2 = "MPO_WAVELENGTH_W2 smallint";
        public const string MPO_POWER_W2 = "MPO_POWER_W2 image";
        public const string MPO_LOSS_W2 = "MPO_LOSS_W2 image";
        public const string MPO_MARGIN_W2 = "MPO_MARGIN_W2 image";
        public const string MPO_IND_RESULT_W2 = "MPO_IND_RESULT_W2 image";
        /// <summary>
        /// These names are mixed case: MPO_NO_OF_CONNECTIONS yields MPO_No_of_Connections, and the
        /// splice and cassette columns follow the same pattern. Each count is smallint and each
        /// loss is float.
        /// </summary>
        public const string MPO_NO_OF_CONNECTIONS = "MPO_No_of_Connections smallint";
        public const string MPO_LOSS_PER_CONNECTIONS = "MPO_Loss_per_Connections float";
        public const string MPO_NO_OF_SPLICES = "MPO_No_of_Splices smallint";
        public const string MPO_LOSS_PER_SPLICES = "MPO_Loss_per_Splices float";
        public const string MPOLC_NO_OF_CASSETTES = "MPOLC_No_of_Cassettes smallint";
        public const string MPOLC_LOSS_PER_CASSETTES = "MPOLC_Loss_per_Cassettes float";
        public const string CONNECTOR_GRADE = "CONNECTOR_GRADE nvarchar(255)";
        public const string LENGTH_RESULT = "LENGTH_RESULT nvarchar(255)";
        public const string FIBER_LOSS_W1 = "FIBER_LOSS_W1 float";
        public const string FIBER_LOSS_W2 = "FIBER_LOSS_W2 float";
        public const string EXPECTED_POLARITY = "EXPECTED_POLARITY nvarchar(255)";
        /// <summary>
        /// There are two parallel sets, H and L. Each holds CENTER_X, CENTER_Y, WIDTH and HEIGHT as
        /// int, plus an IMAGE blob.
        /// </summary>
        public const string CENTER_XH = "CENTER_XH int";
        public const string CENTER_YH = "CENTER_YH int";
        public const string WIDTH_H = "WIDTH_H int";
        public const string HEIGHT_H = "HEIGHT_H int";
        public const string IMAGE_HIGH = "IMAGE_HIGH image";
        public const string CENTER_XL = "CENTER_XL int";
        public const string CENTER_YL = "CENTER_YL int";
        public const string WIDTH_L = "WIDTH_L int";
        public const string HEIGHT_L = "HEIGHT_L int";
        public const string IMAGE_LOW = "IMAGE_LOW image";
        /// <summary>
        /// NM_PER_PIXEL, SIZE_FEATURE and FEATURE come in H and L pairs; the SIZE columns are int
        /// and the FEATURE columns are image.
        /// </summary>
        public const string NM_PER_PIXEL_H = "NM_PER_PIXEL_H int";
        public const string NM_PER_PIXEL_L = "NM_PER_PIXEL_L int";
        public const string SIZE_FEATURE_H = "SIZE_FEATURE_H int";
        public const string SIZE_FEATURE_L = "SIZE_FEATURE_L int";
        public const string FEATURE_L = "FEATURE_L image";
        public const string FEATURE_H = "FEATURE_H image";
        /// <summary>
        /// SIZE_IP_REPORT is an int stored beside the IP_REPORT blob.
        /// </summary>
        public const string SIZE_IP_REPORT = "SIZE_IP_REPORT int";
        public const string IP_REPORT = "IP_REPORT image";
        public const string CLADDING_DIAM = "CLADDING_DIAM float";
        public const string CORE_DIAM = "CORE_DIAM float";
        /// <summary>
        /// The column name is lower case, num_zone, and sits next to the ZONE_DETAIL blob.
        /// </summary>
        public const string NUM_ZONE = "num_zone int";
        public const string ZONE_DETAIL = "ZONE_DETAIL image";
        /// <summary>
        /// The declared width is 5, the narrowest here after Overall_Result's 4.
        /// </summary>
        public const string DUPLICATE_ORDER = "Duplicate_Order nvarchar(5)";
        public const string FIP = "FIP nvarchar(255)";

        /// <summary>The project file and its SQL CE connection string.</summary>
        public string filepath;
        public string connectionString;
        public string ProjectName;
        /// <summary>"SQLCE" or "SQLITE", set by check_Database_Type.</summary>
        public string dataBase_Type = string.Empty;
        /// <summary>Text of the last error when opening the database.</summary>
        public string dberror = string.Empty;
        /// <summary>Rows found by the last duplicate search.</summary>
        public DataTable dtDuplicateData;
        /// <summary>
        /// This is a private FileStream. An open FileStream keeps its handle until disposed, and
        /// other opens of the same file then depend on the FileShare it was opened with.
        /// </summary>
        private FileStream db_access;
        private Version ver;
        private DateTimeFormatInfo dateTimeFormatInfo;

        /// <summary>
        /// The SQLite connection, command and adapter are fields, so they outlive a single method
        /// call. A connection keeps its database file in use until it is closed or disposed.
        /// </summary>
        private SQLiteConnection SQLiteCn;
        private SQLiteCommand SQLiteCmd;
        private SQLiteDataAdapter SQLiteAptr;

        // Values carried between the steps of a summary read.
        private string test_type;
        private string Tester_LSN;
        private string Tester_RSN;
        private string char_LSN;
        private int copperparam;
        private int bnetworklimit;
        private float next_margin;
        private float worstpair;
        private string ROWLIST;

        /// <summary>
        /// The network-limit results stream: count FiberNetworkResults records one after another.
        /// </summary>
        private static FiberStructure.FiberNetworkResults[] setBytesNetworkLimitsResultStr(byte[] stream, int count)
        {
            // Marshal.SizeOf gives the unmanaged size of one record as set by its layout
            // attributes. That size is also the stride between records in the stream.
            int size = Marshal.SizeOf(typeof(FiberStructure.FiberNetworkResults));
            // The array always has count entries, and an entry whose bytes the stream lacks keeps
            // the struct's default value. A count of 0 returns an empty array, and a negative
            // count throws OverflowException.
            FiberStructure.FiberNetworkResults[] results = new FiberStructure.FiberNetworkResults[count];
            // One unmanaged buffer the size of a single record is reused for every record.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // The loop stops at count or at the first record that would run past the stream.
                // Example: size 12, count 3, 30 bytes: i=0 needs 12, i=1 needs 24, i=2 needs 36 >
                // 30, so results[2] stays default. A null stream throws only when count > 0, since
                // i < count is tested first.
                for (int i = 0; i < count && (i + 1) * size <= stream.Length; i++)
                {
                    // This copies record i, bytes i*size to i*size+size-1, into the buffer. Bytes
                    // past the last requested record are never read.
                    Marshal.Copy(stream, i * size, buffer, size);
                    // PtrToStructure builds a new managed struct from the buffer, so overwriting
                    // the buffer on the next pass leaves results[i] intact.
                    results[i] = (FiberStructure.FiberNetworkResults)Marshal.PtrToStructure(buffer, typeof(FiberStructure.FiberNetworkResults));
                }
            }
            finally
            {
                // The buffer is freed in finally, so the unmanaged memory is released even if
                // copying or marshaling throws.
                Marshal.FreeHGlobal(buffer);
            }
            return results;
        }
    }
}
