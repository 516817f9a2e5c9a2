using System;
using System.Runtime.InteropServices;

namespace eXport.Structure
{
    /// <summary>
    /// This is C# Structure
    /// </summary>
   public class SummaryStructure
    {
        /// <summary>
        /// Strings are marshalled as Unicode when this struct crosses into native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SummaryResult
        {
            /// <summary>
            /// Field order is the sequential native layout; reordering or inserting fields changes
            /// what native callers see.
            /// </summary>
            public CommonStructure.TestType test_type; //Native, Terminated, CrossConnected, Unknown
            /// <summary>
            /// The code puts no limit on length here; any limit is the database's.
            /// </summary>
            public string cable_label; //alphanumeric - limited by database
            public CommonStructure.ResultType result_type;  //Native, Terminated, CrossConnected, Unknown
            public float length; //Get Length for Resistance and Loss Test
            public float worst_next; //Get Max NEXT for NEXT test, always Near-End
            public float worst_rl; //Get Max RL for RL test, always Near-End
            public float worst_loss; //Not Applicable for Native test, Get Max Loss for any other tests
            /// <summary>
            /// Kept as text rather than a flag, so comparisons depend on the exact string stored.
            /// </summary>
            public string limit; // Pass or Fail
            public string datetime; //DateTime String            
            /// <summary>
            /// Wavelength text; per the note it is relevant only to cross-connected loss results.
            /// </summary>
            public string Str_worst_lamda; // String value of worst wavelength for loss in case of cross-connected test, testpack V2 supports only Native Measurement            
            public string local_caldue_date; //Local Calibration Due Date
            public string remote_caldue_date; //Remote Calibration Due Date
            public string device_software_ver; //Firmware Version from Instrument
        }
    }
}
