/*
 * Holds twelve static string-to-int dictionaries in Exp and Is pairs: eight for CM600, two for IP
 * and two for OTDR.
 */
using System;
using System.Collections.Generic;

namespace eXport.APIs.ReportModule
{
    internal class ResDictionary
    {
        /// <summary>
        /// Static fields with no initializer start as null, so each must be assigned before any
        /// lookup.
        /// </summary>
        internal static Dictionary<String, int> CM600OpExp;
        internal static Dictionary<String, int> CM600OpIs;
        internal static Dictionary<String, int> CM600OpConnActionExp;
        internal static Dictionary<String, int> CM600OpConnActionIs;
        internal static Dictionary<String, int> CM600OpRepCommentExp;
        internal static Dictionary<String, int> CM600OpRepCommentIs;
        internal static Dictionary<String, int> CM600OpTmExp;
        internal static Dictionary<String, int> CM600OpTmIs;
        internal static Dictionary<String, int> IPOpExp;
        internal static Dictionary<String, int> IPOpIs;
        internal static Dictionary<String, int> OTDROpExp;
        internal static Dictionary<String, int> OTDROpIs;
    }
}
