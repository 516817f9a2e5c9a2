using System;
using System.IO;

namespace Sigma.Model
{
    public static class GlobalConstants
    {
        public const String LOOP_RECOVERY_FLAG_FILE = @"\ResidentFlash2\Sigma\LOOP_RECOVERY_FLAG.TXT";

        /// <summary>
        /// Set when repeated crashes left the loop-recovery flag file behind; the next start only
        /// removes the file (SigmaViewProgram).
        /// </summary>
        public static bool LOOP_RECOVERY_ENABLED
        {
            get { return File.Exists(LOOP_RECOVERY_FLAG_FILE); }
        }

        /// <summary>
        /// Developer build: shows the developer page and the IP addresses on the splash.
        /// </summary>
        public const bool BOOL_DEVELOPER_VERSION = false;
    }
}
