/*
 * Menu click handlers for time format, CSV layout and PDF record count, plus the static fields and
 * helper types that the rest of the form shares. Each handler checks its own menu item and
 * unchecks the others in its group, so each group acts like a radio selection. It then either
 * calls format_TimeStamp or assigns a value in Settings.Default. The static fields belong to the
 * class rather than to one form instance, so every method of the partial class reads and writes
 * the same values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SqlServerCe;
using System.Net;
using System.Net.NetworkInformation;
using System.Media;
using CodeVendor.Controls;
using System.Security.Cryptography;
using eXport.Properties;
using eXport.APIs.DatabaseModule;
using static eXport.Structure.CommonStructure;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        private void hrs24ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unchecking the 12-hour item first keeps only one time format marked;
            // format_TimeStamp then receives an empty string and "24HRS".
            hrs12ToolStripMenuItem.Checked = false;
            hrs24ToolStripMenuItem.Checked = true;
            format_TimeStamp(String.Empty, "24HRS");
        }       

        private void WITHDCRUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two layout items are cleared so that only this choice is shown as checked, and
            // csvLayout becomes 2.
            WITHDCRUToolStripMenuItem.Checked = true; 
            layoutBToolStripMenuItem.Checked = false;
            layoutAToolStripMenuItem.Checked = false;
            Settings.Default.csvLayout = 2;
        }

        private void tool400StripMenuItem_Click(object sender, EventArgs e)
        {           
            // Only one of the 400 and 500 items stays checked, matching the value assigned to
            // MaxCountPerPDF.
            tool400StripMenuItem.Checked = true;
            tool500StripMenuItem.Checked = false;

            Settings.Default.MaxCountPerPDF = 400;
        }
        private void tool500StripMenuItem_Click(object sender, EventArgs e)
        {            
            // This handler mirrors the 400 handler: it reverses the check marks and assigns 500
            // instead.
            tool400StripMenuItem.Checked = false;
            tool500StripMenuItem.Checked = true;

           Settings.Default.MaxCountPerPDF = 500;
        }

        public static int JReporter = 0;
        private static StringBuilder secret_passcode = new StringBuilder();


        /// <summary>
        /// These static counters start at zero and keep their values across calls until code resets
        /// them.
        /// </summary>
        public static int cntMPOandMPOLP = 0;
        public static int flgMPO = 0;
        public static int cntmpolp = 0;

        public static int selectedRows = 0;
        public static int totalCnt = 0;
        public static string ZalronexDeviceSetting = null;
        public static bool Mixed_Records = false;
        public static bool Mixed_RecordsDCRU = false;
        public static int CopperCount = 0;
        public static int FiberCount = 0;
        public static int MPOCount = 0;
        public static int MPOLPCount = 0;
        public static int OtherCount = 0;
        public static int chekupdate = 0;
        public static int chekupdateJR = 0;
        /// <summary>
        /// Members take the values 0 to 7 in declaration order, so reordering them changes any
        /// stored or compared integer values.
        /// </summary>
        enum AppStatus
        {
            Ready,
            Processing,
            Importing,
            Deleting,
            Merging,
            Loading,
            UpdateSW,
            Cancel
        }


        private static bool IsFirstLinkWareOpen = true;

        /// <summary>
        /// Bundles the source and destination databases, the autotest ids and a hierarchy into one
        /// value that can be passed as a single argument.
        /// </summary>
        struct CopyArgs
        {
            public Database_1_0 src_db;
            public Database_1_0 dest_db;
            public List<string> autotest_ids;
            public Hierarchy hierarchy;

        };

        static int previous_progress = 0;
        static int nofile = 0;
        public static int swithToPm = 0;
        static int total_ = 0;

        public static int foldernotfound = 0;
        static int pmdel = 0;
        static int showConfMsg = 0;
        static int nottoshow = 0;

        static int delTech = 0;
        static int downloadfilePm = 0;
         
        static int wsdcnt = 0;
        static int lbtcnt = 0;

        static int downloadfile = 0;
        static int download_cnt = 0;
        static int download_cntPM = 0;
        static WebClient client = null;
        static int PMDownload = 0;
        public static int UserLogin = 0;
        static int IsUploadClicked = 0;
        static int download = 0;
        static int successTrans = 0;
        static int successTransTech_Tech = 0;

        public static int logoutStatus = 0;
        static int selectedcnt = 0;
        static int pmtotech = 0;
        static int FileTrans = 0;
        static int Tech_Tech = 0;

        static int k = 0;
        static int y = 0;
        static int finalNode = 0;

        static string SourceEmail = string.Empty;
        static int delete = 0;
        static int delfromPM = 0;
        
        static int RefreshStatus=0;
        static int RefreshTech = 0;

        /// <summary>
        /// Sequential layout keeps the fields in the order written here, which must match the
        /// native tree-view item structure for interop calls. CharSet.Auto, together with LPTStr on
        /// lpszText, marshals the text in the platform's character set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            private struct TVITEM
            {
                public int mask;
                public IntPtr hItem;
                public int state;
                public int stateMask;
                [MarshalAs(UnmanagedType.LPTStr)]
                public string lpszText;
                public int cchTextMax;
                public int iImage; 
                public int iSelectedImage;
                public int cChildren;
                public IntPtr lParam;
            }

        public enum DeviceType
        {
            LOCAL,
            REMOTE
        }
        /// <summary>
        /// Matches any method that takes no parameters and returns nothing.
        /// </summary>
        public delegate void MyDelegate();
    }
}
