using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using NUnit.Framework;
using ZALRONEX.Device;

namespace ZALRONEX.Tests
{
    /// <summary>
    /// The OLTS-85 import's instrument check, against the serial instrument stand-in
    /// (stubs/SerialInstrument) on a socat pseudo-terminal found through Mono's registry.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SerialImportTests
    {
        const string Port = "/dev/ttyUSB158E";
        string folder;
        Process instrument;

        [SetUp]
        public void SetUp()
        {
            // The GUID in "N" form gives each test its own folder, so one test's idn.txt never
            // reaches the next.
            folder = Path.Combine(Path.GetTempPath(), "zalronex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            if (instrument != null)
            {
                // Closing its input unplugs the stand-in, which stops socat.
                if (!instrument.HasExited)
                {
                    instrument.StandardInput.Close();
                }
                if (!instrument.WaitForExit(10000))
                {
                    instrument.Kill();
                }
                // Cleared so that a later test which never plugs in does not touch this process
                // again.
                instrument = null;
            }
            Directory.Delete(folder, true);
        }

        void PlugIn()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono",
                "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "SerialInstrument.exe") + "\" \"" + folder + "\" " + Port);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            instrument = Process.Start(psi);
            // The wait is bounded at 20 seconds, and the assert fails both on timeout and on any
            // first line other than "ready " plus the port.
            var ready = instrument.StandardOutput.ReadLineAsync();
            Assert.That(ready.Wait(20000) && ready.Result == "ready " + Port, "stand-in did not start");
        }

        [Test, Timeout(90000)]
        public void OltsHostRefusesAnMpoInstrument()
        {
            // This identity names an MPO model, which the OLTS host is expected to refuse.
            File.WriteAllText(Path.Combine(folder, "idn.txt"), "ZALRONEX MPO-LP,SN2002,2.1.0");
            PlugIn();
            DeviceHost olts = new DeviceHost(new SerialConnection());
            try
            {
                // Connection is asserted first so that a false IDNQuery result comes from the
                // identity check, not from an unopened port.
                Assert.That(olts.IsConnected);
                Assert.That(olts.IDNQuery(), Is.False);
            }
            finally
            {
                olts.Dispose();
            }
        }

        /// <summary>
        /// The MPO set-reference date keeps the dd/MM/yyyy hh:mm:ss tt form the reports read,
        /// whatever the machine's culture, and a map list's last value keeps its whole text.
        /// </summary>
        [Test]
        public void MpoDateAndLastMapValueKeepTheirText()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // 14:07:09 on 2020-03-05 must come out day first and on a 12-hour clock, with PM,
                // even though de-DE's own patterns differ.
                Assert.AreEqual("05/03/2020 02:07:09 PM", ZALRONEX.MPO.Utils.ParseDateTime("2020-03-05", "14:07:09"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // Once its brackets are trimmed, the last value must still hold both numbers, so the
            // comma inside the list does not cut it short.
            Assert.AreEqual("-20.10,-20.09", ZALRONEX.MPO.Utils.parseMapList("{\"Ref-Wlen1\":[-20.10,-20.09]}")["Ref-Wlen1"].Trim('[', ']'));
        }
    }
}
