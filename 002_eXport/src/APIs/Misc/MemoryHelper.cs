using System;
using System.Runtime.InteropServices;

namespace eXport.APIs.Misc
{
    /// <summary>
    /// All memory related helper functions should be put here
    /// </summary>
    public class MemoryHelper
    {
        [DllImport("kernel32.dll", EntryPoint = "RtlFillMemory")]
        private static extern void FillMemory(IntPtr destination, uint length, byte fill);

        /// <summary>
        /// Return Zero-filled Allocated Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetZeroFilledAllocatedObject<T>()
        {
            // Marshal.SizeOf needs an instance, so for a reference type T the default null would
            // make this fail.
            T oStruct = default(T);
            // Get the Size of the C# Structure
            int size = Marshal.SizeOf(oStruct);
            IntPtr pResult = IntPtr.Zero;
            try
            {
                // Allocate Global memory to store Result structure
                pResult = Marshal.AllocHGlobal(size);
                // Assign Zero to Each Byte
                FillMemory(pResult, (uint)size, 0x00);
                // Convert IntPtr to Structure
                oStruct = (T)Marshal.PtrToStructure(pResult, oStruct.GetType());
            }
            finally
            {
                // Free Allocated memory
                Marshal.FreeHGlobal(pResult);
            }
            return oStruct;
        }
    }
}
