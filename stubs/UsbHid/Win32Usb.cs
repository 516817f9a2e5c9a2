// Stands in for the Win32 helpers of the same USB HID library: the HID device interface class
// and the registration of a window for its arrival and removal messages (user32
// RegisterDeviceNotification), called by UsbAwareForm.
using System;
using System.Runtime.InteropServices;

namespace eXport.APIs.DeviceModule.CM600
{
    public static class Win32Usb
    {
        /// <summary>GUID_DEVINTERFACE_HID, the device interface class of HID devices.</summary>
        public static readonly Guid HIDGuid = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

        [StructLayout(LayoutKind.Sequential)]
        private struct DeviceBroadcastInterface
        {
            public int Size;
            public int DeviceType;
            public int Reserved;
            public Guid ClassGuid;
            public short Name;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hwnd, ref DeviceBroadcastInterface oInterface, int nFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterDeviceNotification(IntPtr hHandle);

        /// <summary>Asks Windows to send hWnd WM_DEVICECHANGE for devices of gClass; the handle undoes it.</summary>
        public static IntPtr RegisterForUsbEvents(IntPtr hWnd, Guid gClass)
        {
            DeviceBroadcastInterface oInterface = new DeviceBroadcastInterface();
            oInterface.Size = Marshal.SizeOf(oInterface);
            oInterface.ClassGuid = gClass;
            oInterface.DeviceType = DBT_DEVTYP_DEVICEINTERFACE;
            return RegisterDeviceNotification(hWnd, ref oInterface, DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        public static bool UnregisterForUsbEvents(IntPtr hHandle)
        {
            return UnregisterDeviceNotification(hHandle);
        }
    }
}
