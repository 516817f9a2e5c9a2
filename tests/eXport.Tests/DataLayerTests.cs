using System;
using System.Data;
using System.IO;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Structure;

namespace eXport.Tests
{
    [TestFixture]
    public class DataLayerTests
    {
        private string dir;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "eXportData" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        [TearDown]
        public void TearDown()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private Database_1_0 NewProject()
        {
            string file = Path.Combine(dir, "project.prx");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(file, false));
            return new Database_1_0(file);
        }

        private static FiberStructure.FiberTier1TestResult Fiber(string label, string time)
        {
            FiberStructure.FiberTier1TestResult r = FiberStructure.initStructure();
            r.autotest_info_common.cablelabel = label;
            r.autotest_info_common.testtimestamp = time;
            r.autotest_info_common.localsn = "SN1";
            r.autotest_info_common.localprobename = "OLTS SM";
            r.autotest_info_common.sitename = "Site";
            r.autotest_info_common.building = "B1";
            r.autotest_info_common.floor = "F1";
            r.autotest_info_common.room = "R1";
            r.autotest_info_common.rack = "K1";
            r.autotest_info_common.panel = "P1";
            r.overallResult = CommonStructure.ResultType.PASS;
            r.fiber1.Wavelength1_LocalToRemote.resultData = 123;
            r.fiber1.Wavelength1_LocalToRemote.margin = 45;
            r.fiberLength = 1000;
            r.caliData.dbm_Wavelength1_LocalToRemote = -700;
            return r;
        }

        [Test]
        public void FiberResultRoundTrip()
        {
            Database_1_0 db = NewProject();
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(Fiber("L1", "2020-01-02 10:00:00")));
            DataTable summary = db.getSummaryResult();
            Assert.AreEqual(1, summary.Rows.Count);
            string id = (string)summary.Rows[0][Database_1_0.AUTOTEST_ID.Split(' ')[0]];
            FiberStructure.FiberTier1TestResult back = db.getDetailFiberResult(id);
            Assert.AreEqual("L1", back.autotest_info_common.cablelabel);
            Assert.AreEqual(123, back.fiber1.Wavelength1_LocalToRemote.resultData);
            Assert.AreEqual(-700, back.caliData.dbm_Wavelength1_LocalToRemote);
        }
    }
}
