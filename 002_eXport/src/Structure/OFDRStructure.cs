using System;
using System.Runtime.InteropServices;

namespace eXport.Structure
{
    /// <summary>
    /// container for the OFDR (reflectometry event map) test result definitions; the result is
    /// stored as its marshalled bytes
    /// </summary>
    public class OFDRStructure
    {
        /// <summary>
        /// Most events one OFDR result holds.
        /// </summary>
        public const int MAX_EVENTS = 64;

        static public byte[] getBytesStructure(OFDRTestResults structure)
        {
            // The marshalled bytes of any structure, as for the MPO results.
            return MPOStructure.getBytesStructure(structure);
        }

        static public OFDRTestResults setBytesStructure(byte[] arr)
        {
            OFDRTestResults structure = new OFDRTestResults();
            int size = Marshal.SizeOf(structure);
            IntPtr i = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, i, size);
            structure = (OFDRTestResults)(Marshal.PtrToStructure(i, structure.GetType()));
            Marshal.FreeHGlobal(i);
            return structure;
        }

        /// <summary>
        /// OFDR result: per event its pass/fail, its distance in resolution steps (x resolution
        /// x 0.0001 gives metres) and its reflection in 0.01 dB; totalLength in 0.1 m.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OFDRTestResults
        {
            public CommonStructure.AutoTestInfoCommon autotest_info_common;
            public CommonStructure.ResultType overallResult;
            public int resolution;
            public int totalLength;
            public int numEvents;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_EVENTS)]
            public CommonStructure.ResultType[] result;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_EVENTS)]
            public int[] distance;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_EVENTS)]
            public short[] reflection;
        }
    }
}
