// The CM600 meter on the USB HID bus: asked for its stored files, it sends them as input reports
// of 64 data bytes (after the report id), MAX_NUM_FILE records of FILE_SIZE bytes in all; each
// record holds a CM600FileType, and only records marked valid hold a result. stubs/CM600Device
// answers to these vendor and product ids and this read command.
using System;
using System.Collections.Generic;
using static eXport.Structure.CM600Structure;

namespace eXport.APIs.DeviceModule.CM600
{
    public class CM600USBDevice : HIDDevice
    {
        public const int VENDOR_ID = 0x04D8;
        public const int PRODUCT_ID = 0x0600;
        public const byte READ_COMMAND = 0x52;

        /// <summary>The valid field of a record that holds a result.</summary>
        public const uint VALID_RECORD = 0x5555AAAEu;

        /// <summary>MAX_NUM_FILE records of FILE_SIZE bytes in PACKET_SIZE packets: 384.</summary>
        public const int PACKET_COUNT = MAX_NUM_FILE * FILE_SIZE / PACKET_SIZE;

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

        private byte[] files = new byte[MAX_NUM_FILE * FILE_SIZE];
        private int packets;

        private class CM600OutputReport : OutputReport
        {
            public CM600OutputReport(HIDDevice oDev, byte command) : base(oDev)
            {
                Buffer[1] = command;
            }
        }

        /// <summary>The first CM600 on the HID bus, or null when none is connected.</summary>
        public static CM600USBDevice FindCM600Device()
        {
            return (CM600USBDevice)FindDevice(VENDOR_ID, PRODUCT_ID, typeof(CM600USBDevice));
        }

        /// <summary>Asks the meter for its stored results; they arrive through the two events.</summary>
        public void SetReadCommand()
        {
            packets = 0;
            Write(new CM600OutputReport(this, READ_COMMAND).Buffer);
        }

        protected override void HandleDataReceived(byte[] arrReport)
        {
            if (packets >= PACKET_COUNT)
                return;
            // Byte 0 is the report id.
            Array.Copy(arrReport, 1, files, packets * PACKET_SIZE, PACKET_SIZE);
            packets++;
            if (OnDataReceived != null)
                OnDataReceived(this, new DataReceivedChangedEventArgs { packet_received = packets });
            if (packets < PACKET_COUNT)
                return;

            DataReceivedCompletedChangedEventArgs args = new DataReceivedCompletedChangedEventArgs();
            byte[] record = new byte[FILE_SIZE];
            for (int i = 0; i < MAX_NUM_FILE; i++)
            {
                Array.Copy(files, i * FILE_SIZE, record, 0, FILE_SIZE);
                CM600FileType file = setBytesCM600FileTypeStr(record);
                if (file.valid == VALID_RECORD)
                    args.cm600_result.Add(file);
            }
            if (OnDataReceivedCompleted != null)
                OnDataReceivedCompleted(this, args);
        }
    }
}
