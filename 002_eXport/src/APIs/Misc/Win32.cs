/*
 * Declares user32 and kernel32 entry points for finding windows, sending messages and peeking the
 * message queue, plus a helper that hands a string to another window through WM_COPYDATA. SendArgs
 * fills a CopyDataStruct with a zero-initialised LocalAlloc buffer, sends it, then frees the
 * buffer through the struct's Dispose.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;

namespace eXport.APIs.Misc
{
    public class Win32
    {
        //Window Messages
        public const int WM_CLOSE = 0x10;
        public const int BN_CLICKED = 245;
        public const int WM_COPYDATA = 0x4a;
        public const int WM_COMMAND = 0x111;

        [DllImport("User32.dll")]
        public static extern int FindWindow(string strClassName, string strWindowName);

        [DllImport("User32.dll")]
        public static extern int FindWindowEx(int hwndParent, int hwndChildAfter, string strClassName, string strWindowName);

        /// <summary>
        /// Unlike the int-handle overload above, this one sets SetLastError, so a caller can read
        /// the failure code with Marshal.GetLastWin32Error after a zero result.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        [DllImport("User32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, [MarshalAs(UnmanagedType.LPStr)] string lParam);

        [DllImport("User32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(int hWnd, int msg, int wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref CopyDataStruct lParam);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalAlloc(int flag, int size);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr p);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool PeekMessage(out Message msg, IntPtr hWnd, uint messageFilterMin, uint messageFilterMax, uint flags);


        /// <summary>
        /// Returns true once SendMessage has returned, without reading the receiver's reply.
        /// SendMessage blocks until the target window has handled WM_COPYDATA, which is what lets
        /// the buffer be freed straight afterwards in the finally block.
        /// </summary>
        public static bool SendArgs(IntPtr targetHWnd, string args)
        {
            CopyDataStruct cds = new CopyDataStruct();
            try
            {
                // Two bytes per UTF-16 char plus one char for a terminator: "abc" gives 8 bytes.
                // Only args.Length chars are copied, so the last two bytes keep the zeros from the
                // 0x40 (LMEM_ZEROINIT) allocation and end the string.
                cds.cbData = (args.Length + 1) * 2;
                cds.lpData = LocalAlloc(0x40, cds.cbData);
                Marshal.Copy(args.ToCharArray(), 0, cds.lpData, args.Length);
                cds.dwData = (IntPtr)1;
                SendMessage(targetHWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                cds.Dispose();
            }
            return true;
        }

        #region Dispose Method
        ~Win32()
        {
        }
        #endregion

        #region Internal Use Data Structure
        public struct CopyDataStruct : IDisposable
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
            public void Dispose()
            {
                // Zeroing lpData makes a second Dispose on the same variable do nothing; being a
                // struct, copies taken earlier still hold the old pointer.
                if (lpData != IntPtr.Zero)
                {
                    LocalFree(lpData);
                    lpData = IntPtr.Zero;
                }

            }
        }

        /// <summary>
        /// Field order mirrors the Win32 MSG layout that PeekMessage fills; the System.Drawing
        /// Point holds two ints like the native POINT.
        /// </summary>
        public struct Message
        {
            public IntPtr hWnd;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point p;
        }
        #endregion
    }
}
