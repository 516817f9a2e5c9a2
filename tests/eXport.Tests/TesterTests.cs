using System;
using System.Windows.Forms;
using NUnit.Framework;
using eXport.Structure;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>Tester control from the main window over the ActiveSync stand-in.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class TesterTests : DeviceWindowFixture
    {
        /// <summary>What the device information window shows.</summary>
        private string info;

        protected override void Answer(Form form)
        {
            if (form is GUIs.Main.DeviceInfomation)
                info = form.Controls[0].Text;
            base.Answer(form);
        }

        [Test]
        public void ConnectReadDeviceInfoAndFollowTheTesterAcrossACableChange()
        {
            MakeTester("0");
            Run("connectToDeviceToolStripMenuItem_Click");
            Assert.AreEqual(DeviceInfoStatus.Status.CONNECTED, DeviceInfoStatus.devicestatus);
            Assert.IsNotNull(MainWindow.wxpert);

            Run("deviceInformationToolStripMenuItem_Click");
            CollectionAssert.Contains(shown, typeof(GUIs.Main.DeviceInfomation));
            Assert.AreEqual("SN4711", DeviceInfoStatus.device_serial);
            Assert.AreEqual("3.1.7", DeviceInfoStatus.device_softver);
            Assert.AreEqual("6/2020/14", DeviceInfoStatus.device_caldate);
            Assert.AreEqual(CommonStructure.DeviceType.LOCAL.ToString(), DeviceInfoStatus.device_type);
            StringAssert.Contains(": Local", info);
            StringAssert.Contains(": 6/2020/14", info);

            // Remote display copies procterm.exe, then cerdisp.exe, from the program's folder to the
            // tester. That folder is Application.ExecutablePath's, which Mono takes from the command
            // line: under dotnet test the SDK's test host, holding neither, so the code's own error
            // path answers and the unit stays connected.
            shown.Clear();
            Run("remoteDisplayToolStripMenuItem_Click");
            CollectionAssert.Contains(shown, typeof(CustomMessageBox));
            Assert.AreEqual(DeviceInfoStatus.Status.CONNECTED, DeviceInfoStatus.devicestatus);

            // Unplugged and plugged again: the manager reports both, and the keep-alive follows the unit.
            System.IO.Directory.Move(device, device + ".off");
            WaitFor(() => DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.DISCONNECTED);
            System.IO.Directory.Move(device + ".off", device);
            WaitFor(() => DeviceInfoStatus.devicestatus == DeviceInfoStatus.Status.CONNECTED && Get<bool>("bKeepAlive"));
            MainWindow.wxpert = null;
            WaitFor(() => MainWindow.wxpert != null);
        }
    }
}
