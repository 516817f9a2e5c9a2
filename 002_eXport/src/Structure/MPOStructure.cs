using System;
using System.Runtime.InteropServices;
using ZALRONEX.Device;

namespace eXport.Structure
{
    public class MPOStructure
    {
        //***********************************************************************
        static public byte[] getBytesStructure(object structure)
        {
            // The size comes from the marshalled layout of the runtime type, not the managed size,
            // so a MpoTestResult gives the fixed instrument byte count.
            int size = Marshal.SizeOf(structure);
            byte[] data = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);

            // fDeleteOld is false because the buffer is fresh from AllocHGlobal and holds no
            // earlier structure to free.
            Marshal.StructureToPtr(structure, buffer, false);
            Marshal.Copy(buffer, data, 0, size);
            // On an exception in StructureToPtr or Copy the unmanaged buffer is not freed.
            Marshal.FreeHGlobal(buffer);

            return data;
        }

        //***********************************************************************
        /// <summary>
        /// Converts a byte array into an MpoTestResult structure
        /// </summary>
        /// <param name="arr">The bytes of the structure.</param>
        /// <returns>The MPO test result.</returns>
        static public MpoTestResult setBytesStructure(byte[] arr)
        {
            MpoTestResult structure = new MpoTestResult();
            int size = Marshal.SizeOf(structure);
            IntPtr i = Marshal.AllocHGlobal(size);

            // The array must be at least Marshal.SizeOf(MpoTestResult) bytes or Copy throws; extra
            // trailing bytes are ignored.
            Marshal.Copy(arr, 0, i, size);
            structure = (MpoTestResult)(Marshal.PtrToStructure(i, structure.GetType()));
            Marshal.FreeHGlobal(i);

            return structure;
        }

        //***********************************************************************
        /// <summary>
        /// Initialize Structure
        /// </summary>
        /// <returns>The initialized MPO test result.</returns>
        static public MpoTestResult initStructure()
        {
            MpoTestResult structure = new MpoTestResult();
            int size = Marshal.SizeOf(structure);
            IntPtr i = Marshal.AllocHGlobal(size);

            // Marshalling from an all-zero buffer sets every ByValArray to its full SizeConst
            // length and every string field to an empty value, unlike new MpoTestResult(), whose
            // arrays are null.
            Marshal.Copy(new byte[size], 0, i, size);
            structure = (MpoTestResult)(Marshal.PtrToStructure(i, structure.GetType()));
            Marshal.FreeHGlobal(i);

            return structure;
        }

        //***********************************************************************
        /// <summary>
        /// MpoTestResult Structure
        /// This structure stores the MPO test results.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MpoTestResult
        {
            /// <summary>
            /// Every per-channel array has 12 entries; these sizes fix the byte layout, so changing
            /// one shifts every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public Int16[] power;              // Power values obtained from the Reference Map

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public Int16[] loss;               // Loss values obtained from the Connection Map
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public Int16[] margin;             // Loss margin = Loss threshold value - loss value

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public CommonStructure.ResultType[] result; // Per channel Pass/Fail indicators (if applicable)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public CommonStructure.ResultType[] connectMapResult;

            public CommonStructure.ResultType overallResult; // Overall test Pass/Fail indicator (if applicable)

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public Int16[] ConnectionMap;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public Int16[] ReferenceMap;

            /// <summary>
            /// With CharSet.Unicode a ByValTStr of size 1 holds only the terminator, so the string
            /// always comes back empty.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string ConnectionMethod;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string ReferenceMethod;
            
            /// <summary>
            /// Padding bytes kept so later fields stay at the offsets the instrument layout
            /// expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] unused;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string setRefTime;

            public MpoTestSettings MpoTestInfo;
        };

        //***********************************************************************
        /// <summary>
        /// MpoTestSettings Structure
        /// Stores the MPO specific information applied to the test
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MpoTestSettings
        {
            //...- MPO specific info -...
            public Int16 LossLimit;           // Loss Limit to apply to connection tests

            public Int16 ChannelsUnderTest;   // number of channels being tested
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string ConnectionMethod;  // method for connection loss measurement

            /// <summary>
            /// Three filler bytes keep commonMPOInfo at its expected offset in the shared layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] unused;   // For MPO, need to use short instead of boolean in passing value between C# and C++

            //...- Test Station & Operator -...
            public CommonStructure.AutoTestInfoCommon commonMPOInfo;
        };

    }
}
