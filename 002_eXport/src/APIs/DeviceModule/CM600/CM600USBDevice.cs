// Stands in for the CM600 meter on the USB HID bus and the HID device class it is built on
// (HIDDevice, from an outside HID library that no package registry serves). Written from
// eXport's callers. No HID transport is reachable where this build runs, so FindCM600Device
// finds no meter and the import reports "instrument not connected", as it does on a PC with no
// CM600 plugged in.
using System;
using System.Collections.Generic;
using static eXport.Structure.CM600Structure;

namespace eXport.APIs.DeviceModule.CM600
{
    public abstract class HIDDevice : IDisposable
    {
        public int OutputReportLength { get; protected set; }

        public int InputReportLength { get; protected set; }

        public virtual void Dispose()
        {
        }
    }

    public class CM600USBDevice : HIDDevice
    {
        public class DataReceivedChangedEventArgs : EventArgs
        {
            public int packet_received;
        }

        public class DataReceivedCompletedChangedEventArgs : EventArgs
        {
            public List<CM600FileType> cm600_result = new List<CM600FileType>();
        }

        public delegate void DataReceivedEventHandler(object sender, DataReceivedChangedEventArgs args);

        public delegate void DataReceivedCompletedEventHandler(object sender, DataReceivedCompletedChangedEventArgs args);

        public event DataReceivedEventHandler OnDataReceived;

        public event DataReceivedCompletedEventHandler OnDataReceivedCompleted;

        /// <summary>The first CM600 on the HID bus, or null when none is connected.</summary>
        public static CM600USBDevice FindCM600Device()
        {
            return null;
        }

        /// <summary>Asks the meter for its stored results; they arrive through the two events.</summary>
        public void SetReadCommand()
        {
            throw new InvalidOperationException("The CM600 is not connected");
        }
    }
}
