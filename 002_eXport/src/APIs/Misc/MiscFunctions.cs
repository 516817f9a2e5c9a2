/*
 * Measures elapsed time with two independent start/stop pairs and reports the native processor
 * architecture. Each start call stores a reading in a static field, and the matching stop call
 * subtracts from it, so start must come before stop and the timing state is shared by every caller
 * in the process. GetProcessorArchitecture fills a struct through a kernel32 call and maps its
 * architecture code to a ProcessorArchitecture value.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace eXport.APIs.Misc
{
    class MiscFunctions
    {
        /// <summary>
        /// Sequential layout marshals fields in declaration order, so their order and sizes must
        /// match the native structure the call fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_INFO
        {
            public Int16 wProcessorArchitecture;
            public Int16 wReserved;
            public int dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public IntPtr dwActiveProcessorMask;
            public int dwNumberOfProcessors;
            public int dwProcessorType;
            public int dwAllocationGranularity;
            public Int16 wProcessorLevel;
            public Int16 wProcessorRevision;
        }

        private const int PROCESSOR_ARCHITECTURE_AMD64 = 9;
        private const int PROCESSOR_ARCHITECTURE_IA64 = 6;
        private const int PROCESSOR_ARCHITECTURE_INTEL = 0;        

        /// <summary>
        /// time holds the TickCount reading taken by startMiliTimer; ltime holds the counter
        /// reading taken by startMicroTimer.
        /// </summary>
        static private int time;
        static private long ltime;

        /// <summary>
        /// API Call for using High Performance SW Timer
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        /// <summary>
        /// API Call for using High Performance SW Timer
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        [DllImport("kernel32.dll")]
        private static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Start timer
        /// </summary>
        public static void startMiliTimer()
        {
            time = System.Environment.TickCount;
        }

        /// <summary>
        /// Stop timer and return value in mS
        /// </summary>
        public static double stopMiliTimer()
        {
            // Both readings are in milliseconds, so the difference is the elapsed time in
            // milliseconds; if no start was made, time is 0.
            return (double)System.Environment.TickCount - time;
        }

        public static void startMicroTimer()
        {
            QueryPerformanceCounter(out ltime);
        }

        public static double stopMicroTimer()
        {
            long endTime, nFrequency;
            QueryPerformanceCounter(out endTime);
            QueryPerformanceFrequency(out nFrequency);
            // Counts divided by counts per second give seconds; for example, 5000 counts at a
            // frequency of 10,000,000 give 0.0005 s, which times 1,000,000 is 500 microseconds.
            return ((double)(endTime - ltime) / nFrequency) * 1000000;
        }

        public static ProcessorArchitecture GetProcessorArchitecture()
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            GetNativeSystemInfo(ref info);

            // Any code other than the three constants falls to default and returns None.
            switch (info.wProcessorArchitecture)
            {
                case PROCESSOR_ARCHITECTURE_IA64:
                    return ProcessorArchitecture.IA64;
                case PROCESSOR_ARCHITECTURE_INTEL:
                    return ProcessorArchitecture.X86;
                case PROCESSOR_ARCHITECTURE_AMD64:
                    return ProcessorArchitecture.Amd64;
                default:
                    return ProcessorArchitecture.None;
            }
        }        
    }
}
