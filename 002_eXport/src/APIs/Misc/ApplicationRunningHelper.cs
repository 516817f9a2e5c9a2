using System;

using System.Runtime.InteropServices;
using System.Diagnostics;

namespace eXport.APIs.Misc
{
    /// <summary>
    /// Single-instance check: any other process with this executable's name counts as an already
    /// running copy.
    /// </summary>
    public static class ApplicationRunningHelper
    {
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        public static bool AlreadyRunning()
        {
            Process current = Process.GetCurrentProcess();
            // The list includes this process too, so another copy exists only when there are more
            // than one.
            Process[] p = Process.GetProcessesByName(current.ProcessName);

            // Loop through the running processes in with the same name 
            if (p.Length > 1)
            {
                for (int i = 0; i < p.Length; i++)
                {
                    if (p[i].Id != current.Id)
                    {
                        // Get the window handle 
                        IntPtr hWnd = p[i].MainWindowHandle;
                        // If iconic, we need to restore the window 
                        if (IsIconic(hWnd))
                        {
                            ShowWindowAsync(hWnd, 9);
                        }
                        // Bring it to the foreground
                        SetForegroundWindow(hWnd);
                        // Only the first other copy is restored and brought forward.
                        break;
                    }
                }
                // Returns true even when that copy has no main window yet and its handle is zero.
                return true;//aleady running the exe
            }

            return false;
        }
        /// <summary>
        /// Gives the main window handle of the first other copy, or IntPtr.Zero when this is the
        /// only one running.
        /// </summary>
        public static IntPtr getWndHandler()
        {
            Process current = Process.GetCurrentProcess();
            Process[] p = Process.GetProcessesByName(current.ProcessName);
            // Loop through the running processes in with the same name
            if (p.Length > 1)
            {
                for (int i = 0; i < p.Length; i++)
                {
                    if (p[i].Id != current.Id)
                    {
                        return p[i].MainWindowHandle;
                    }
                }
            }
            return IntPtr.Zero;
        }
    }
}
