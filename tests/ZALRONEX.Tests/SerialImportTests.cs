using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NUnit.Framework;
using ZALRONEX.Device;
using ZALRONEX.MPO;

namespace ZALRONEX.Tests
{
    /// <summary>
    /// E14: the OLTS-85 and MPO-LP imports' device calls, against the serial instrument stand-in
    /// (stubs/SerialInstrument) on a socat pseudo-terminal found through Mono's registry.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SerialImportTests
    {
        const string Port = "/dev/ttyUSB158E";
        string folder;
        Process instrument;

        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0xFF };

        [SetUp]
        public void SetUp()
        {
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
                instrument = null;
            }
            Directory.Delete(folder, true);
        }

        // Site A holds nothing; Site B one loss result and one inspection result with two images
        // and its report.
        void WriteResults(string idn, string lossFields)
        {
            File.WriteAllText(Path.Combine(folder, "idn.txt"), idn);
            Directory.CreateDirectory(Path.Combine(folder, "Site A"));
            string tier1 = Directory.CreateDirectory(Path.Combine(folder, "Site B", "TIER1")).FullName;
            string mscope = Directory.CreateDirectory(Path.Combine(folder, "Site B", "MSCOPE")).FullName;
            File.WriteAllText(Path.Combine(tier1, "A-01.1.txt"), lossFields);
            File.WriteAllText(Path.Combine(mscope, "P-07.2.txt"),
                "RESOURCES,\"P-07.2.hm.png\",\"P-07.2.thm.png\",\"P-07.2.pfr.xml\"\nSERIALNUMBER,\"SN1001\"\nTIMESTAMP,2026-01-05 10:20:30\n");
            File.WriteAllBytes(Path.Combine(mscope, "P-07.2.hm.png"), Png);
            File.WriteAllBytes(Path.Combine(mscope, "P-07.2.thm.png"), Png.Reverse().ToArray());
            File.WriteAllText(Path.Combine(mscope, "P-07.2.pfr.xml"), "<eval result=\"PASS\"/>");
        }

        void PlugIn()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono",
                "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "SerialInstrument.exe") + "\" \"" + folder + "\" " + Port);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            instrument = Process.Start(psi);
            var ready = instrument.StandardOutput.ReadLineAsync();
            Assert.That(ready.Wait(20000) && ready.Result == "ready " + Port, "stand-in did not start");
        }

        static IDictionary<string, string> Fields(string text)
        {
            return text.Split('\n').Where(l => l.Length > 0).ToDictionary(l => l.Split(',')[0], l => l.Substring(l.IndexOf(',') + 1));
        }

        void AssertResult(IDictionary<string, string> got, string file, string key, string value)
        {
            IDictionary<string, string> expected = Fields(File.ReadAllText(Path.Combine(folder, "Site B", file)));
            expected.Add("DICTIONARY_KEY", key);
            expected.Add("DICTIONARY_VALUE", value);
            expected.Add("CURR_STORAGE_GRP", "Site B");
            CollectionAssert.AreEquivalent(expected, got);
        }

        byte[] Stored(string name)
        {
            return File.ReadAllBytes(Path.Combine(folder, "Site B", "MSCOPE", name));
        }

        [Test, Timeout(90000)]
        public void Olts85ImportReadsProjectsResultsAndImages()
        {
            WriteResults("ZALRONEX OLTS-85,SN1001,1.0.4", "TIMESTAMP,2026-01-05 10:20:30\n/TEST_RSLT,1,PASS\n/CBL_LIST,{Cable,OM3}\n");
            PlugIn();

            DeviceHost host = new DeviceHost(new SerialConnection());
            try
            {
                Assert.That(host.IsConnected && host.IDNQuery());
                Assert.That(host.GetProjectList(), Is.EqualTo(new[] { "Site A", "Site B" }));
                host.getTesterActiveProject();
                Assert.That(host.SetActiveProject("Site C"), Is.False);
                Assert.That(host.SetActiveProject("Site B"));

                IList<IDictionary<string, string>> loss = host.getAllTier1TestResults();
                Assert.That(loss.Count, Is.EqualTo(1));
                AssertResult(loss[0], "TIER1/A-01.1.txt", "A-01", "1");

                IList<IDictionary<string, string>> ip = host.getAllIPTestResults();
                Assert.That(ip.Count, Is.EqualTo(1));
                AssertResult(ip[0], "MSCOPE/P-07.2.txt", "P-07", "2");
                string[] resources = ip[0]["RESOURCES"].Replace("\"", "").Split(',');
                ZalronexResourceData high = host.GetResourceFiles(resources[0], "P-07");
                ZalronexResourceData feature = host.GetResourceFiles(resources[1], "P-07");
                ZalronexResourceData report = host.GetResourceFiles(resources[2], "P-07");
                Assert.That(high.ResourceType, Is.EqualTo(ZalronexResourceTypeE.IPRIMAGEHIGH));
                Assert.That(high.DataBytes, Is.EqualTo(Stored("P-07.2.hm.png")));
                Assert.That(feature.ResourceType, Is.EqualTo(ZalronexResourceTypeE.IPRFEATUREHIGHPNG));
                Assert.That(feature.DataBytes, Is.EqualTo(Stored("P-07.2.thm.png")));
                Assert.That(report.ResourceType, Is.EqualTo(ZalronexResourceTypeE.IPRREPORTPDF));
                Assert.That(report.DataBytes, Is.EqualTo(Stored("P-07.2.pfr.xml")));

                host.setbackTesterActiveProject();
                Assert.That(host.WriteAndRead(":SYSTEM:PROJ:NAME?"), Is.EqualTo("\"Site A\""));
            }
            finally
            {
                host.Dispose();
            }
        }

        [Test, Timeout(90000)]
        public void MpoLpImportReadsProjectsResultsAndImages()
        {
            WriteResults("ZALRONEX MPO-LP,SN2002,2.1.0", "LABEL,\"A-01\"\n/LOSS_WLEN1,0,0,1.21,1.30\n/TEST_CFG_LIST_JSON,{\"limitName\":\"TIA\"}\n");
            PlugIn();

            VMPO_ABaseDeviceHost host = new VMPO_DeviceHost(new VMPO_SerialConnection());
            try
            {
                Assert.That(host.VMPO_IsConnected && host.VMPO_IDNQuery());
                Assert.That(host.VMPO_GetProjectList(), Is.EqualTo(new[] { "Site A", "Site B" }));
                host.VMPO_getTesterActiveProject();
                Assert.That(host.VMPO_SetActiveProject("Site B"));

                IList<IDictionary<string, string>> loss = host.VMPO_getAllMPOTestResults();
                Assert.That(loss.Count, Is.EqualTo(1));
                Assert.That(loss[0]["/LOSS_WLEN1"], Is.EqualTo("0,0,1.21,1.30"));
                Assert.That(loss[0]["/TEST_CFG_LIST_JSON"], Is.EqualTo("{\"limitName\":\"TIA\"}"));
                Assert.That(loss[0]["LABEL"].Trim('"'), Is.EqualTo("A-01"));

                IList<IDictionary<string, string>> ip = host.VMPO_getAllIPTestResults();
                AssertResult(ip.Single(), "MSCOPE/P-07.2.txt", "P-07", "2");
                VMPO_ZalronexResourceData high = host.VMPO_GetResourceFiles("P-07.2.hm.png", "P-07");
                VMPO_ZalronexResourceData report = host.VMPO_GetResourceFiles("P-07.2.pfr.xml", "P-07");
                Assert.That(high.ResourceType, Is.EqualTo(VMPO_ZalronexResourceTypeE.VMPO_RESOURCE_TYPE_IP_IMAGE_HIGH_RESOLUTION));
                Assert.That(high.DataBytes, Is.EqualTo(Stored("P-07.2.hm.png")));
                Assert.That(report.ResourceType, Is.EqualTo(VMPO_ZalronexResourceTypeE.VMPO_RESOURCE_TYPE_IP_TEST_REPORT));
                Assert.That(report.DataBytes, Is.EqualTo(Stored("P-07.2.pfr.xml")));

                // The label list generator's transfer to the tester.
                host.VMPO_executeWriteCommand(":SYSTEM:PROJ:CREA:LBL:LIST \"Floor1.lbl\",\"A-01\"");
                host.VMPO_setbackTesterActiveProject();
                Assert.That(host.VMPO_SetActiveProject("Site A"));
                Assert.That(File.ReadAllText(Path.Combine(folder, "LabelLists", "Floor1.lbl")).Trim(), Is.EqualTo("A-01"));
            }
            finally
            {
                host.Dispose();
            }
        }

        [Test, Timeout(90000)]
        public void OltsHostRefusesAnMpoInstrument()
        {
            WriteResults("ZALRONEX MPO-LP,SN2002,2.1.0", "");
            PlugIn();
            DeviceHost olts = new DeviceHost(new SerialConnection());
            try
            {
                Assert.That(olts.IsConnected);
                Assert.That(olts.IDNQuery(), Is.False);
            }
            finally
            {
                olts.Dispose();
            }
        }
    }
}
