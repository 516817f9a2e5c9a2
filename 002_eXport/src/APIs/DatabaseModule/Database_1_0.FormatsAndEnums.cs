/*
 * Shared static settings and type definitions for the database module's part of the Database_1_0
 * class. They cover a US English culture, date and time format patterns, two integer counters,
 * device drive file names with a matching search pattern, two connection flags, enums for search,
 * update and replace operations, database error codes and cable pairing, and a Version struct.
 * Every field is public, static and writable, so one value is shared by all code in the program.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data.SQLite;
using eXport;
using eXport.APIs;
using eXport.Structure;
using eXport.GUIs;
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// When this culture is passed to formatting or parsing together with the patterns below,
        /// MMM gives English month abbreviations and tt gives AM or PM.
        /// </summary>
        public static CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-us");
        public static string dateSeparator = "/";
        /// <summary>
        /// In .NET custom date patterns a '/' is the culture's date separator, not a literal slash,
        /// so these patterns give slashes only under a culture such as en-US.
        /// </summary>
        public static string ts_d_M_yyyy = "d/M/yyyy";
        public static string ts_dd_MM_yyyy = "dd/MM/yyyy";
        public static string ts_dd_MMM_yyyy = "dd/MMM/yyyy";
        public static string ts_M_d_yyyy = "M/d/yyyy";
        public static string ts_MM_dd_yyyy = "MM/dd/yyyy";
        public static string ts_MMM_d_yyyy = "MMM d yyyy";
        public static string ts_MMM_dd_yyyy = "MMM dd yyyy";
        public static string ts_yyyy_MMM_dd = "yyyy/MMM/dd";
        /// <summary>
        /// h gives the hour 1–12 with no padding and hh pads it to two digits, so 9 in the morning
        /// becomes "9:05 AM" with h:mm tt.
        /// </summary>
        public static string ts_h_mm_tt = "h:mm tt";
        public static string ts_h_mm_ss_tt = "h:mm:ss tt";
        public static string ts_hh_mm_ss_tt = "hh:mm:ss tt";
        public static string ts_tt_hh_mm_ss = "tt hh:mm:ss";

        public static int NoshowOk = 0;
        public static int errordb = 0;
      
        
        public static string DEVICE_WP_DRIVE_FILE_1 = "WP_ResDrive_1.ini";
        public static string DEVICE_WP_DRIVE_FILE_2 = "WP_ResDrive_2.ini";
        public static string DEVICE_WP_DRIVE_FILE_3 = "WP_ResDrive_3.ini";
        /// <summary>
        /// The wildcard matches any .ini file, including the three named above.
        /// </summary>
        public static string DEVICE_WP_DRIVE_FILETYPE = "*.ini";
        
        public static bool IS_DEVICE_WP_CONNECTED = false;
        public static bool IS_DEVICE_WP_CONN_INITIALIZE = false;
       
       
        
        /// <summary>
        /// Members take the default values 0, 1, 2 and so on in declaration order, so reordering
        /// them changes any numeric value stored or compared elsewhere.
        /// </summary>
        public enum SearchType
        {
            CABLE_NAME,
            LIMIT,
            TEST_TYPE,
            LENGTH_LONGER,
            LENGTH_SHORTER,
            TIME_LATER,
            TIME_BEFORE,
            DUPLICATE_DATA
        }

        public enum UpdateType
        {
            SITE,
            BUILDING,
            FLOOR,
            ROOM,
            RACK,
            PANEL
        }

        public enum ReplaceType
        {
            CABLE_NAME,
            OPERATOR_NAME
        }

        /// <summary>
        /// SUCCESSFUL is first and so has the value 0.
        /// </summary>
        public enum ErrorCodeDB
        {
            SUCCESSFUL,
            FILE_EXISTED,
            FILE_ACCESS_DENIED,
            INVALID_FORMAT,
            VERSION_INCOMPATIBLE,
            SQL_ERROR
        }

        public enum CablePairing
        {
            T568A, T568B
        }

        /// <summary>
        /// Major and Minor are bytes, so each ranges from 0 to 255.
        /// </summary>
        public struct Version
        {
            public Byte Major;
            public Byte Minor;
            public Boolean Beta;
            public Boolean Converted;
            public Boolean Compatible;
        }

    }

}
