// Stand-in for the ActiveSync remote API library (System.Devices: RemoteDeviceManager,
// RemoteDevice, RemoteFile, RemoteDirectory), which no package registry serves. Written from
// eXport's callers. A folder on disk plays the tester's file system: the device is connected
// while the folder named by the environment variable EXPORT_DEVICE_FOLDER exists, and a device
// path such as \ResidentFlash2\Data\site.wsd is that folder's ResidentFlash2/Data/site.wsd.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Devices
{
    public enum ProcessCreationFlags
    {
        None = 0
    }

    public class RemoteDeviceConnectEventArgs : EventArgs
    {
        public RemoteDeviceConnectEventArgs(RemoteDevice device)
        {
            Device = device;
        }

        public RemoteDevice Device { get; private set; }
    }

    /// <summary>The tester seen through its folder.</summary>
    public class RemoteDevice
    {
        internal RemoteDevice(string root)
        {
            Root = root;
        }

        public string Root { get; private set; }

        /// <summary>The local file that stands for a device path.</summary>
        public string LocalPath(string devicePath)
        {
            string relative = devicePath.Replace('\\', '/').TrimStart('/');
            return relative.Length == 0 ? Root : Path.Combine(Root, relative);
        }

        /// <summary>
        /// The folder holds files only: a program started on the tester has nothing to run here,
        /// so the call returns after checking that the program file is on the device.
        /// </summary>
        public void CreateProcess(string applicationName, string commandLine, ProcessCreationFlags flags)
        {
            if (!File.Exists(LocalPath(applicationName)))
                throw new FileNotFoundException("No such program on the device", applicationName);
        }
    }

    public class RemoteDeviceList
    {
        /// <summary>The device when its folder exists, else null.</summary>
        public RemoteDevice FirstConnectedDevice
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("EXPORT_DEVICE_FOLDER");
                return !string.IsNullOrEmpty(root) && Directory.Exists(root) ? new RemoteDevice(root) : null;
            }
        }
    }

    /// <summary>
    /// Watches the device folder once a second and raises DeviceConnected / DeviceDisconnected
    /// on the thread that created the manager.
    /// </summary>
    public class RemoteDeviceManager : IDisposable
    {
        private readonly SynchronizationContext context;
        private readonly Timer timer;
        private bool connected;

        public RemoteDeviceManager()
        {
            Devices = new RemoteDeviceList();
            context = SynchronizationContext.Current;
            connected = Devices.FirstConnectedDevice != null;
            timer = new Timer(Poll, null, 1000, 1000);
        }

        public RemoteDeviceList Devices { get; private set; }

        public event EventHandler<RemoteDeviceConnectEventArgs> DeviceConnected;

        public event EventHandler<RemoteDeviceConnectEventArgs> DeviceDisconnected;

        private void Poll(object state)
        {
            RemoteDevice device = Devices.FirstConnectedDevice;
            if ((device != null) == connected)
                return;
            connected = device != null;
            EventHandler<RemoteDeviceConnectEventArgs> handler = connected ? DeviceConnected : DeviceDisconnected;
            if (handler == null)
                return;
            RemoteDeviceConnectEventArgs args = new RemoteDeviceConnectEventArgs(device);
            if (context != null)
                context.Post(delegate { handler(this, args); }, null);
            else
                handler(this, args);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public static class RemoteFile
    {
        public static void CopyFileFromDevice(RemoteDevice device, string deviceFileName, string desktopFileName, bool overwrite)
        {
            File.Copy(device.LocalPath(deviceFileName), desktopFileName, overwrite);
        }

        public static void CopyFileToDevice(RemoteDevice device, string desktopFileName, string deviceFileName, bool overwrite)
        {
            string target = device.LocalPath(deviceFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(desktopFileName, target, overwrite);
        }

        public static void Copy(RemoteDevice device, string existingFileName, string newFileName, bool overwrite)
        {
            File.Copy(device.LocalPath(existingFileName), device.LocalPath(newFileName), overwrite);
        }

        public static void Delete(RemoteDevice device, string fileName)
        {
            File.Delete(device.LocalPath(fileName));
        }

        public static bool Exists(RemoteDevice device, string fileName)
        {
            return File.Exists(device.LocalPath(fileName));
        }
    }

    public static class RemoteDirectory
    {
        /// <summary>Names of the files in a device folder (callers join them to the folder).</summary>
        public static string[] GetFiles(RemoteDevice device, string path)
        {
            return ToNames(Directory.GetFiles(device.LocalPath(path)));
        }

        /// <summary>Names of the folders in a device folder.</summary>
        public static string[] GetDirectories(RemoteDevice device, string path)
        {
            return ToNames(Directory.GetDirectories(device.LocalPath(path)));
        }

        public static bool Exists(RemoteDevice device, string path)
        {
            return Directory.Exists(device.LocalPath(path));
        }

        public static void CreateDirectory(RemoteDevice device, string path)
        {
            Directory.CreateDirectory(device.LocalPath(path));
        }

        public static void Delete(RemoteDevice device, string path, bool recursive)
        {
            Directory.Delete(device.LocalPath(path), recursive);
        }

        private static string[] ToNames(string[] localEntries)
        {
            List<string> result = new List<string>();
            foreach (string entry in localEntries)
                result.Add(Path.GetFileName(entry));
            result.Sort(StringComparer.OrdinalIgnoreCase);
            return result.ToArray();
        }
    }
}
