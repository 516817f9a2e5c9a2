using System;
using System.Devices;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eXport.Localization;
using eXport.Properties;

namespace eXport.GUIs.Main
{
    /// <summary>
    /// Tools > Device information: the tester's software version and unit configuration, read
    /// from its files over the device connection.
    /// </summary>
    public class DeviceInfomation : Form
    {
        public DeviceInfomation(RemoteDevice device)
        {
            TextBox textInfo = new TextBox();
            textInfo.Multiline = true;
            textInfo.ReadOnly = true;
            textInfo.Dock = DockStyle.Fill;
            textInfo.Text = string.Format("{0}:\r\n{1}\r\n\r\n{2}:\r\n{3}",
                GlobalStrings.DevInfo_Software_Ver, readDeviceFile(device, Resources.SOFTVER_FILEPATH),
                GlobalStrings.DevInfo_Unit_Type, readDeviceFile(device, Resources.DEVICE_CONFIG_FILEPATH));
            Button buttonOK = new Button();
            buttonOK.Text = GlobalStrings.Button_OK;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Bottom;
            Controls.Add(textInfo);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            Text = GlobalStrings.Statusbar_Device_Information;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 220);
        }

        private static string readDeviceFile(RemoteDevice device, string device_path)
        {
            string temp_file_path = Path.GetTempFileName();
            try
            {
                RemoteFile.CopyFileFromDevice(device, device_path, temp_file_path, true);
                return File.ReadAllText(temp_file_path).Trim();
            }
            catch (Exception)
            {
                return "-";
            }
            finally
            {
                File.Delete(temp_file_path);
            }
        }
    }
}
