// Stands in for the HID device class of the USB HID library that CM600.cs (its report classes)
// and UsbAwareForm are written against, without its Windows transport (SetupDi, hid.dll, overlapped
// ReadFile/WriteFile): a device is attached to a stand-in bus, a folder (HID_DEVICES, else
// <temp>/hid) where each attached device leaves a file "<vid>_<pid>" (hex, 4 digits) holding
// "<port> <input report length> <output report length>"; its reports travel over TCP on
// 127.0.0.1:<port>, handed to the subclass as bytes.
// stubs/CM600Device is such a device.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace eXport.APIs.DeviceModule.CM600
{
    public abstract class HIDDevice : IDisposable
    {
        private TcpClient client;
        private Stream stream;

        public int OutputReportLength { get; private set; }

        public int InputReportLength { get; private set; }

        /// <summary>Called on the reading thread for every input report the device sends.</summary>
        protected abstract void HandleDataReceived(byte[] arrReport);

        /// <summary>The first attached device with this vendor and product id, as an instance of oType; null when none is attached.</summary>
        public static HIDDevice FindDevice(int nVid, int nPid, Type oType)
        {
            string bus = Environment.GetEnvironmentVariable("HID_DEVICES");
            if (string.IsNullOrEmpty(bus))
                bus = Path.Combine(Path.GetTempPath(), "hid");
            string entry = Path.Combine(bus, nVid.ToString("x4") + "_" + nPid.ToString("x4"));
            if (!File.Exists(entry))
                return null;
            string[] caps = File.ReadAllText(entry).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            HIDDevice device = (HIDDevice)Activator.CreateInstance(oType);
            try
            {
                device.client = new TcpClient("127.0.0.1", int.Parse(caps[0], CultureInfo.InvariantCulture));
            }
            catch (SocketException)
            {
                return null; // unplugged, its entry left behind
            }
            device.stream = device.client.GetStream();
            device.InputReportLength = int.Parse(caps[1], CultureInfo.InvariantCulture);
            device.OutputReportLength = int.Parse(caps[2], CultureInfo.InvariantCulture);
            Thread reader = new Thread(device.ReadReports) { IsBackground = true };
            reader.Start();
            return device;
        }

        private void ReadReports()
        {
            try
            {
                while (true)
                {
                    byte[] report = new byte[InputReportLength];
                    for (int got = 0; got < report.Length; )
                    {
                        int n = stream.Read(report, got, report.Length - got);
                        if (n <= 0)
                            return;
                        got += n;
                    }
                    HandleDataReceived(report);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>Sends an output report to the device.</summary>
        protected void Write(byte[] arrReport)
        {
            stream.Write(arrReport, 0, arrReport.Length);
            stream.Flush();
        }

        public virtual void Dispose()
        {
            if (client != null)
                client.Close();
        }
    }
}
