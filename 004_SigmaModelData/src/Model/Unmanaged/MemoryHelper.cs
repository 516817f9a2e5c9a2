using System;
using System.Diagnostics;

namespace Sigma.Model.Unmanaged
{
    /// <summary>
    /// Memory of the unit. SetMemory gives the program store its share in percent of the device's
    /// RAM; on this machine there is no such split, so the share is only kept and reported.
    /// </summary>
    public static class MemoryHelper
    {
        private static int mProgramMemoryPercent = -1;

        public static void SetMemory(int programMemoryPercent)
        {
            mProgramMemoryPercent = programMemoryPercent;
        }

        public static String DisplayMemoryStats()
        {
            Process l_proc = Process.GetCurrentProcess();
            return "Program memory share: " + mProgramMemoryPercent + "%\n" +
                "GC heap: " + GC.GetTotalMemory(false) + " bytes\n" +
                "Working set: " + l_proc.WorkingSet64 + " bytes\n" +
                "Private: " + l_proc.PrivateMemorySize64 + " bytes\n";
        }
    }
}
