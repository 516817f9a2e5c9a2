using System;
using System.Devices;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;
using eXport.Structure;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Tools > Device information: the tester's serial number, software version, unit type
    /// (local or remote) and calibration date, as its caller reads them from the tester's files
    /// into DeviceInfoStatus.
    /// </summary>
    public class DeviceInfomation : Form
    {
        public DeviceInfomation(RemoteDevice device)
        {
            TextBox textInfo = new TextBox();
            textInfo.Multiline = true;
            textInfo.ReadOnly = true;
            textInfo.Dock = DockStyle.Fill;
            textInfo.Text = string.Format("{0}: {1}\r\n{2}: {3}\r\n{4}: {5}\r\n{6}: {7}",
                GlobalStrings.DevInfo_Serial_No, DeviceInfoStatus.device_serial,
                GlobalStrings.DevInfo_Software_Ver, DeviceInfoStatus.device_softver,
                GlobalStrings.DevInfo_Unit_Type, DeviceInfoStatus.device_type == CommonStructure.DeviceType.LOCAL.ToString() ? GlobalStrings.TestResult_Local : GlobalStrings.TestResult_Remote,
                GlobalStrings.DevInfo_Calibrated_Date, DeviceInfoStatus.device_caldate);
            CustomMessageBox.layOutWithOK(this, textInfo);
            Text = GlobalStrings.Statusbar_Device_Information;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 220);
        }
    }
}
