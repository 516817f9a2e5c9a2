/*
 * Describes a limit record with a fixed native layout and moves it to and from a flat byte array.
 * getTestLimitGradeFromString turns a grade name into a TestLimitGrade. getBytesStructure writes
 * any layout struct through a temporary unmanaged buffer into bytes, and setBytesStructure reads
 * such bytes back into a TestLimit. initStructure builds a blank TestLimit by the same unmanaged
 * round trip from zeroed memory. The class keeps no state, so its methods may be called in any
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace eXport.Structure
{
    public class CopperLimit
    {
        const int MAX_DATA_POINTS = (2300); 


        /// <summary>
        /// The values are not contiguous: the CAT grades run 0 to 8, the CLASS grades 19 to 27
        /// (Limit_CLASS_C = 19 through Limit_CLASS_II = 27), and the two BASE grades are 60 and 61.
        /// The number, not the name, goes into the marshaled TestLimit, so changing these values
        /// changes the byte image.
        /// </summary>
        public enum TestLimitGrade
        {
            Limit_CAT_3 = 0,
            Limit_CAT_5,
            Limit_CAT_5E,
            Limit_CAT_6,
            Limit_CAT_6A,
            Limit_CAT_7,
            Limit_CAT_7A,
            Limit_CAT_8_1,
            Limit_CAT_8_2,
            Limit_CLASS_C = 19,
            Limit_CLASS_D,
            Limit_CLASS_E,
            Limit_CLASS_EA,
            Limit_CLASS_F,
            Limit_CLASS_FA,
            Limit_CLASS_FA_1600,
            Limit_CLASS_I,
            Limit_CLASS_II,
            Limit_10BASE_T = 60,
            Limit_100BASE_TX,
        }; 


        /// <summary>
        /// Matches the exact enum member name with ordinal, case-sensitive string equality, so
        /// "Limit_CLASS_E" gives Limit_CLASS_E (21). A numeric string such as "21", the same name
        /// in another case, null or any unknown text falls through to Limit_CAT_5E.
        /// </summary>
        public static TestLimitGrade getTestLimitGradeFromString(String value)
        {
            if (value == TestLimitGrade.Limit_CAT_3.ToString())
                return TestLimitGrade.Limit_CAT_3;
            else if (value == TestLimitGrade.Limit_CAT_5.ToString())
                return TestLimitGrade.Limit_CAT_5;
            else if (value == TestLimitGrade.Limit_CAT_5E.ToString())
                return TestLimitGrade.Limit_CAT_5E;
            else if (value == TestLimitGrade.Limit_CAT_6.ToString())
                return TestLimitGrade.Limit_CAT_6;
            else if (value == TestLimitGrade.Limit_CAT_6A.ToString())
                return TestLimitGrade.Limit_CAT_6A;
            else if (value == TestLimitGrade.Limit_CAT_7.ToString())
                return TestLimitGrade.Limit_CAT_7;
            else if (value == TestLimitGrade.Limit_CAT_7A.ToString())
                return TestLimitGrade.Limit_CAT_7A;
            else if (value == TestLimitGrade.Limit_CAT_8_1.ToString())
                return TestLimitGrade.Limit_CAT_8_1;
            else if (value == TestLimitGrade.Limit_CAT_8_2.ToString())
                return TestLimitGrade.Limit_CAT_8_2;
            else if (value == TestLimitGrade.Limit_CLASS_C.ToString())
                return TestLimitGrade.Limit_CLASS_C;
            else if (value == TestLimitGrade.Limit_CLASS_D.ToString())
                return TestLimitGrade.Limit_CLASS_D;
            else if (value == TestLimitGrade.Limit_CLASS_E.ToString())
                return TestLimitGrade.Limit_CLASS_E;
            else if (value == TestLimitGrade.Limit_CLASS_EA.ToString())
                return TestLimitGrade.Limit_CLASS_EA;
            else if (value == TestLimitGrade.Limit_CLASS_F.ToString())
                return TestLimitGrade.Limit_CLASS_F;
            else if (value == TestLimitGrade.Limit_CLASS_FA.ToString())
                return TestLimitGrade.Limit_CLASS_FA;
            else if (value == TestLimitGrade.Limit_CLASS_FA_1600.ToString())
                return TestLimitGrade.Limit_CLASS_FA_1600;
            else if (value == TestLimitGrade.Limit_CLASS_I.ToString())
                return TestLimitGrade.Limit_CLASS_I;
            else if (value == TestLimitGrade.Limit_CLASS_II.ToString())
                return TestLimitGrade.Limit_CLASS_II;
            else if (value == TestLimitGrade.Limit_10BASE_T.ToString())
                return TestLimitGrade.Limit_10BASE_T;
            else if (value == TestLimitGrade.Limit_100BASE_TX.ToString())
                return TestLimitGrade.Limit_100BASE_TX;
            else
                return TestLimitGrade.Limit_CAT_5E; //default to CAT-5E value
        }


        public enum TestLimitInterface
        {
            Limit_Channel = 0,
            Limit_Link,
            Limit_Link_PL3,
            Limit_baseline,
            Limit_ConnHW,
        }; 


        /// <summary>
        /// Sequential layout keeps the fields in declared order in the native image; moving or
        /// adding a field changes every offset that getBytesStructure produces and
        /// setBytesStructure reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TestLimit
        {
            /// <summary>
            /// ByValTStr embeds a fixed 20-character buffer, and a longer string is cut short when
            /// marshaled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string chlimitVersion; //Limit version. 

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string chlimitDescription; //Limit description.

            /// <summary>
            /// Both enum fields marshal as 4-byte integers holding the enum's numeric value.
            /// </summary>
            public TestLimitGrade LimitGrade; //Limit grade
            public TestLimitInterface LimitInterface; //Limit define on what interface

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string chLimitName;//Limit Name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string chStandardName;//Standard Name

            public int nMaxLimitFreq; //the maximum frequency

            /// <summary>
            /// Each of the eight limit arrays is embedded inline as exactly 2300 floats.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst =2300)]
            public float[] fLimits_InsertionLoss;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_Next;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_PsNext;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_ReturnLoss;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_Acrf;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_PsAcrf;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_AcrN;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2300)]
            public float[] fLimits_PsAcrN;
        }; 




        /// <summary>
        /// Works on any boxed struct with a marshalable layout, not only TestLimit; its output is
        /// what setBytesStructure expects.
        /// </summary>
        public static byte[] getBytesStructure(object structure)
        {
            int size = Marshal.SizeOf(structure); 
            byte[] arr = new byte[size]; 

            IntPtr ptr = Marshal.AllocHGlobal(size); 
            // false because the buffer is fresh and holds nothing to release before writing.
            Marshal.StructureToPtr(structure, ptr, false); 
            Marshal.Copy(ptr, arr, 0, size); 
            Marshal.FreeHGlobal(ptr); 
        
            return arr; 
        }


        /// <summary>
        /// Only the first SizeOf(TestLimit) bytes of arr are read, so arr must be at least that
        /// long; any extra bytes are ignored.
        /// </summary>
        public static TestLimit setBytesStructure(byte[] arr)
        {
            TestLimit tLimit = new TestLimit(); 
            int size = Marshal.SizeOf(tLimit);   

            IntPtr ptr = Marshal.AllocHGlobal(size); 

            Marshal.Copy(arr, 0, ptr, size); 
            // PtrToStructure builds new managed strings and 2300-element arrays from the buffer,
            // so the result shares nothing with arr.
            tLimit = (TestLimit)Marshal.PtrToStructure(ptr, tLimit.GetType()); 
            Marshal.FreeHGlobal(ptr); 

            return tLimit; 
        }


        /// <summary>
        /// A plain new TestLimit() has null strings and null arrays; reading it back from zeroed
        /// unmanaged memory gives each float array its full 2300 elements, so callers can index
        /// them at once.
        /// </summary>
        public static TestLimit initStructure()
        {
            TestLimit tLimit = new TestLimit(); 

            int size = Marshal.SizeOf(tLimit); 
            IntPtr ptr = Marshal.AllocHGlobal(size); 
            // AllocHGlobal does not clear the memory, so it is zeroed first: the strings come
            // back empty and the numbers 0, as in the other initStructure methods.
            Marshal.Copy(new byte[size], 0, ptr, size);
            tLimit = (TestLimit)Marshal.PtrToStructure(ptr, tLimit.GetType()); 

            Marshal.FreeHGlobal(ptr); 

            return tLimit; 
        }
    }
}
