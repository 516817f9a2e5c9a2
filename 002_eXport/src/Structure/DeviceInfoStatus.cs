/*
 * Holds the connected device's status and its serial, software version, type and calibration date
 * as static fields shared by the whole process.
 */
namespace eXport.Structure
{
    public class DeviceInfoStatus
    {
        public enum Status { DISCONNECTED, BUSYING, CONNECTED };
        public static Status devicestatus;

        public static string device_serial;
        public static string device_softver;
        public static string device_type;
        public static string device_caldate;
    }
}
