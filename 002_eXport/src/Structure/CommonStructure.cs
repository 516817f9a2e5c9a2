/*
 * Gathers shared definitions used across the program: placeholder names for unfilled hierarchy
 * levels, enums for device side, result, hierarchy level and test type, copper plot counts and
 * parameter flags, database column names, and a fixed-layout struct for autotest header text.
 * Three static parsers map exact upper-case strings to DeviceType, ResultType and TestType, and
 * each falls back to a default value rather than failing on an unknown string. A fourth picks a
 * TestType by matching a bitmap against the built-in test icons. The hierarchy levels appear both
 * as HierarchyType and as the Hierarchy struct's string fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

using eXport;
using eXport.Localization;
using eXport.GUIs.Main;


namespace eXport.Structure
{
    public class CommonStructure
    {
        /// <summary>
        /// These are compile-time constant concatenations, so for example UNSPECIFIED_SITE is
        /// "Unspecified-Site"; all six level names share this prefix.
        /// </summary>
        public const string UNSPECIFIED = "Unspecified";
        public const string UNSPECIFIED_SITE = UNSPECIFIED + "-Site";
        public const string UNSPECIFIED_BUILDING = UNSPECIFIED + "-Building";
        public const string UNSPECIFIED_FLOOR = UNSPECIFIED + "-Floor";
        public const string UNSPECIFIED_ROOM = UNSPECIFIED + "-Room";
        public const string UNSPECIFIED_RACK = UNSPECIFIED + "-Rack";
        public const string UNSPECIFIED_PANEL = UNSPECIFIED + "-Panel";

        /// <summary>
        /// Explicit 0 and 1 keep the integer values fixed even if the members are reordered;
        /// getDeviceTypeFromString maps only the exact strings LOCAL and REMOTE.
        /// </summary>
        public enum DeviceType
        {
            LOCAL = 0,
            REMOTE = 1
        }

        /// <summary>
        /// PASS through NONE take the values 0 to 6; Pass_NoFirstChannel is pinned to 15, so
        /// NULL_TYPE, which follows it, is 16. Adding a member among the first seven shifts the
        /// values after it, while 15 and 16 stay put.
        /// </summary>
        public enum ResultType
        {
            PASS,
            FAIL,
            INFO,
            MPAS,
            MFAI,
            OK,
            NONE,
            /// <summary>
            /// The ConnectionMap value of an MPO channel that has no connection.
            /// </summary>
            Pass_NoFirstChannel = 15,
            /// <summary>No result (an empty event row).</summary>
            NULL_TYPE
        }

        /// <summary>
        /// Counts of the copper plots: the four pairs of a twisted-quad cable, the six pair
        /// combinations (NEXT) and the twelve far-end combinations (ACRF).
        /// </summary>
        public static class Definition
        {
            public const int TWISTED_QUAD_PAIRS = 4;
            public const int PAIR_COMBINATIONS = 6;
            public const int ALIEN_PAIR_COMBINATIONS = 12;
        }

        /// <summary>The copper parameters as the bits of CopperStructure.CopperTestParameter.</summary>
        public enum CopperParameters
        {
            IL = CopperStructure.CopperTestParameter.bIL,
            RL = CopperStructure.CopperTestParameter.bRL,
            NEXT = CopperStructure.CopperTestParameter.bNEXT,
            PSNEXT = CopperStructure.CopperTestParameter.bPSNEXT,
            ACRF = CopperStructure.CopperTestParameter.bACRF,
            PSACRF = CopperStructure.CopperTestParameter.bPSACRF,
            ACRN = CopperStructure.CopperTestParameter.bACRN,
            PSACRN = CopperStructure.CopperTestParameter.bPSACRN
        }

        /// <summary>Project database columns the result grid is read by ("name type", as in Database_1_0).</summary>
        public const string Database_Autotest_ID = APIs.DatabaseModule.Database_1_0.AUTOTEST_ID;
        public const string Database_Test_Type = APIs.DatabaseModule.Database_1_0.TEST_TYPE;
        public const string Database_Local_Software_Ver = APIs.DatabaseModule.Database_1_0.LOCAL_SOFTWARE_VER;
        public const string Database_Remote_Tester_Caldue = APIs.DatabaseModule.Database_1_0.REMOTE_TESTER_CALDUE;

        /// <summary>
        /// Ordered from the top level down; SITE to PANEL match the Hierarchy struct's fields,
        /// which have no project entry.
        /// </summary>
        public enum HierarchyType
        {
            PROJECT,
            SITE,
            BUILDING,
            FLOOR,
            ROOM,
            RACK,
            PANEL
        }

        /// <summary>
        /// ALL is 0 and has no string in getTestTypeFromString, which turns "ALL" into COPPER.
        /// </summary>
        public enum TestType
        {
            ALL,
            COPPER,
            FIBER_SM,
            FIBER_MM,
            POWER_METER,
            MPO,
            INSPECTION_PROBE,
            OTDR,
            OFDR,
            CM600,
            AXT,
            FLUKE,
            OLTS85,
            OLTS85_IP,
            MPOLP,
            MPOLP_IP
        }

        /// <summary>
        /// As a struct it is copied on assignment, and a default instance has all six levels null.
        /// </summary>
        public struct Hierarchy
        {
            public string site;
            public string building;
            public string floor;
            public string room;
            public string rack;
            public string panel;
        }

        /// <summary>
        /// Sequential layout with ANSI strings fixes the order and size of every field, so adding,
        /// removing, reordering or resizing one shifts the offsets of all fields after it. Each
        /// ByValTStr field is an inline buffer of SizeConst characters that includes the
        /// terminating null. When marshaled to native memory, a longer string is cut to SizeConst -
        /// 1 characters, for example at most 39 for a 40-character field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct AutoTestInfoCommon
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cablelabel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string sitename;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
            public string testtimestamp;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string operator_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string limitname;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string limitstandard;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string license;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string recertified;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string localtester;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string localsn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string remotetester;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string remotesn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string localprobename;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string localsoftver;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string localprobesn;
            /// <summary>
            /// A two-byte integer placed inline between the string buffers; its position is part of
            /// the layout.
            /// </summary>
            public short localprobecount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string remoteprobename;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string remoteprobesn;
            public short remoteprobecount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string building;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string floor;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string room;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string rack;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string panel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string pathway;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string position;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cablename;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cableManufacturer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cableType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string cablePerfGrade;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string connectorName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string connectorManufacturer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string connectorType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string connectorPerfGrade;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string labelSource;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string testerType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string siteAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string siteContact;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string siteNotes;

            /// <summary>
            /// Calibration due dates are kept as text, not DateTime, in 20-character buffers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string localCalibDueDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string remoteCalibDueDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string lengthUnit;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other string, such as "local" or "", gives
        /// LOCAL, and a null value throws NullReferenceException from the Equals call.
        /// </summary>
        public static DeviceType getDeviceTypeFromString(string value)
        {
            if (value.Equals("LOCAL"))
                return DeviceType.LOCAL;
            if (value.Equals("REMOTE"))
                return DeviceType.REMOTE;
            return DeviceType.LOCAL;
        }
        /// <summary>
        /// Only five codes are recognised. OK, NONE and any unknown or wrongly cased string fall
        /// back to FAIL, so bad input reads as a failed test, and a null value throws.
        /// </summary>
        public static ResultType getResultTypeFromString(string value)
        {
            if (value.Equals("PASS"))
                return ResultType.PASS;
            if (value.Equals("FAIL"))
                return ResultType.FAIL;
            if (value.Equals("MPAS"))
                return ResultType.MPAS;
            if (value.Equals("MFAI"))
                return ResultType.MFAI;
            if (value.Equals("INFO"))
                return ResultType.INFO;
            return ResultType.FAIL;
        }

        /// <summary>
        /// Each branch needs an exact, case-sensitive match, so the checking order does not matter
        /// because MPOLP_IP and MPOLP cannot both match. Unmatched strings, ALL included, default
        /// to COPPER, and null throws.
        /// </summary>
        public static TestType getTestTypeFromString(string value)
        {
            if (value.Equals("COPPER"))
                return TestType.COPPER;

            if (value.Equals("FIBER_SM"))
                return TestType.FIBER_SM;
            if (value.Equals("FIBER_MM"))
                return TestType.FIBER_MM;
            if (value.Equals("POWER_METER"))
                return TestType.POWER_METER;

            if (value.Equals("MPO"))
                return TestType.MPO;

            if (value.Equals("INSPECTION_PROBE"))
                return TestType.INSPECTION_PROBE;

            if (value.Equals("OTDR"))
                return TestType.OTDR;

            if (value.Equals("CM600"))
                return TestType.CM600;

            if (value.Equals("AXT"))
                return TestType.AXT;

            if (value.Equals("OFDR"))
                return TestType.OFDR;

            if (value.Equals("FLUKE"))
                return TestType.FLUKE;

            if (value.Equals("OLTS85"))
                return TestType.OLTS85;

            if (value.Equals("OLTS85_IP"))
                return TestType.OLTS85_IP;

            if (value.Equals("MPOLP_IP"))
                return TestType.MPOLP_IP;

            if (value.Equals("MPOLP"))
                return TestType.MPOLP;

            return TestType.COPPER;
        }

        /// <summary>
        /// Tests the bitmap against the built-in icons in turn through eXport.compareImages and
        /// returns the first match; an image that matches none gives COPPER, the same result as the
        /// copper icon itself.
        /// </summary>
        public static TestType getTestTypeFromImage(Bitmap image)
        {
            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.CU_icon))
                return TestType.COPPER;

            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.fx_SM_icon))
                return TestType.FIBER_SM;

            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.fx_SM_icon))
                return TestType.FIBER_MM;

            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.pm_icon))
                return TestType.POWER_METER;

            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.MPO_icon))
                return TestType.MPO;

            if (GUIs.Main.eXport.compareImages(image, Properties.Resources.ip_icon))
                return TestType.INSPECTION_PROBE;
            
            return TestType.COPPER;
        }
    }

}
