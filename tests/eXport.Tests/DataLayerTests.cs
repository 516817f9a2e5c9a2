/*
 * Exercises the project and limit databases and the byte-level helpers beneath them, with each
 * test working in its own temporary folder. Builders (Fiber, Copper, Common, Wavelength, Axt, IL)
 * fill result structures with only the values the assertions later read back. Each test inserts
 * through a Database_1_0 opened by NewProject, reads back through the summary, detail, hierarchy
 * or merge calls, and compares. SetUp must run before NewProject, because the project file is
 * placed in the folder SetUp creates, and TearDown removes that folder with everything written
 * into it. Axt and IL are internal so the detail-window tests can reuse the same AXT result.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Structure;

namespace eXport.Tests
{
    [TestFixture]
    public class DataLayerTests
    {
        /// <summary>
        /// Per-test folder; every file a test writes goes here, so no two tests share a project.
        /// </summary>
        private string dir;

        [SetUp]
        public void SetUp()
        {
            // The GUID in "N" form is 32 hex digits without hyphens, which gives each test a fresh
            // folder name that is valid in a path.
            dir = Path.Combine(Path.GetTempPath(), "eXportData" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        [TearDown]
        public void TearDown()
        {
            // An IOException while deleting is swallowed, so a file still held open does not turn
            // a passing test into a failure; the folder is then left in the temp path.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Creates an empty project file and opens it. The assertion stops the test at once if
        /// creation does not report SUCCESSFUL, rather than letting it fail later on an unopened
        /// file.
        /// </summary>
        private Database_1_0 NewProject()
        {
            string file = Path.Combine(dir, "project.prx");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, Database_1_0.createProjectDatabase(file, false));
            return new Database_1_0(file);
        }

        /// <summary>
        /// Builds a fiber result from the initialised structure, so unset members keep their
        /// defaults. Rack K1 and panel P1 differ from the copper builder's K2 and P2, which is what
        /// gives the hierarchy tests two branches under one site. resultData 123 and calibration
        /// -700 are the values the read-back assertions compare against.
        /// </summary>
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

        /// <summary>
        /// Builds a copper result with overall FAIL and rack K2, so its summary row differs from a
        /// fiber one in both result and location.
        /// </summary>
        private static CopperStructure.CopperTestResult Copper(string label, string time)
        {
            CopperStructure.CopperTestResult r = CopperStructure.initStructure();
            r.autotest_info_common.cablelabel = label;
            r.autotest_info_common.testtimestamp = time;
            r.autotest_info_common.localsn = "SN2";
            r.autotest_info_common.sitename = "Site";
            r.autotest_info_common.building = "B1";
            r.autotest_info_common.floor = "F1";
            r.autotest_info_common.room = "R1";
            r.autotest_info_common.rack = "K2";
            r.autotest_info_common.panel = "P2";
            r.autotest_info_common.operator_name = "Ann";
            r.copper_summary.overall_result = CommonStructure.ResultType.FAIL;
            r.autotest_info_copper.cableNVP = 60;
            r.copper_summary.length.f_pair_12 = 50f;
            return r;
        }

        /// <summary>
        /// Takes the common block of an initialised fiber structure as a filled-in default, then
        /// overwrites label, time and location. Result types that are created with new rather than
        /// an init call get their common part from here.
        /// </summary>
        private static CommonStructure.AutoTestInfoCommon Common(string label, string time)
        {
            CommonStructure.AutoTestInfoCommon c = FiberStructure.initStructure().autotest_info_common;
            c.cablelabel = label;
            c.testtimestamp = time;
            c.localsn = "SN3";
            c.sitename = "Site";
            c.building = "B2";
            c.floor = "F2";
            c.room = "R2";
            c.rack = "K3";
            c.panel = "P3";
            return c;
        }

        /// <summary>
        /// All four arrays have twelve entries, one per channel, and LossLimit is 150 for every
        /// wavelength built here.
        /// </summary>
        internal static MPOLPStructure.MpolpWavelengthResult Wavelength(short nm)
        {
            return new MPOLPStructure.MpolpWavelengthResult
            {
                Wavelength = nm,
                LossLimit = 150,
                power = new short[12],
                loss = new short[12],
                margin = new short[12],
                result = new CommonStructure.ResultType[12]
            };
        }

        /// <summary>
        /// An AXT result of one disturber at two frequency points, each pair's worst margin at
        /// the last point (59.5 dB against a limit of 59 dB).
        /// </summary>
        internal static AXTStructure.OverallAXTFullTestResult Axt(CommonStructure.AutoTestInfoCommon common, string label)
        {
            AXTStructure.OverallAXTFullTestResult axt = new AXTStructure.OverallAXTFullTestResult();
            axt.autotest_info_common = common;
            axt.victim_label = label;
            // The top-level point count and the limit block's point count are both 2, matching the
            // two values in each limit list and in each crosstalk and IL list.
            axt.max_no_freq_point = 2;
            axt.no_disturber = 1;
            axt.limit_data.limit_name = "AXT";
            axt.limit_data.max_no_freq_point = 2;
            axt.limit_data.PSANEXT_limit = new System.Collections.Generic.List<float> { 60f, 59f };
            axt.limit_data.PSAACRF_limit = new System.Collections.Generic.List<float> { 40f, 39f };
            axt.Victim_IL_data = IL(label);
            // One list serves every pair and both ends. Read in hundredths against the limits
            // above, 6500 is 65.0 dB against 60, a 5.0 dB margin, and 5950 is 59.5 dB against 59,
            // a 0.5 dB margin, so the last point is each pair's worst.
            System.Collections.Generic.List<short> xt = new System.Collections.Generic.List<short> { 6500, 5950 };
            axt.XT_data = new System.Collections.Generic.List<AXTStructure.IndPSData>
            {
                new AXTStructure.IndPSData
                {
                    disturber_name = "D1",
                    PSANEXT_local_12 = xt, PSANEXT_local_36 = xt, PSANEXT_local_45 = xt, PSANEXT_local_78 = xt,
                    PSANEXT_remote_12 = xt, PSANEXT_remote_36 = xt, PSANEXT_remote_45 = xt, PSANEXT_remote_78 = xt,
                    PSAACRF_local_12 = xt, PSAACRF_local_36 = xt, PSAACRF_local_45 = xt, PSAACRF_local_78 = xt,
                    PSAACRF_remote_12 = xt, PSAACRF_remote_36 = xt, PSAACRF_remote_45 = xt, PSAACRF_remote_78 = xt
                }
            };
            // The IL list names the same disturber, D1, as the crosstalk list, so that one
            // disturber has both kinds of data.
            axt.IL_data = new System.Collections.Generic.List<AXTStructure.IndILData> { IL("D1") };
            return axt;
        }

        internal static AXTStructure.IndILData IL(string name)
        {
            // The same two-point list is shared by all eight pair and end members.
            System.Collections.Generic.List<short> two = new System.Collections.Generic.List<short> { 100, 120 };
            return new AXTStructure.IndILData
            {
                disturber_name = name,
                LOCAL_IL_12 = two, LOCAL_IL_36 = two, LOCAL_IL_45 = two, LOCAL_IL_78 = two,
                REMOTE_IL_12 = two, REMOTE_IL_36 = two, REMOTE_IL_45 = two, REMOTE_IL_78 = two
            };
        }

        [Test]
        public void AStreamThatDeflateCannotShrinkIsPackedAndUnpackedWhole()
        {
            // Eight distinct bytes give deflate no repeats to exploit; the test checks only that
            // compressing and then uncompressing returns exactly the input.
            byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
            CollectionAssert.AreEqual(data, DataCompression.unCompressByteStream(DataCompression.compressByteStream(data)));
        }

        [Test]
        public unsafe void AMessagePointerFromAnArrayStillHoldsItsBytesAfterACollection()
        {
            // Mono pins what the stack points at: the array is held on the heap and the pointer
            // kept inverted, so the collector may move the array as it may on .NET.
            byte[][] data = { Enumerable.Range(1, 8).Select(i => (byte)i).ToArray() };
            long message = ~(long)DataConversion.pMessageFromArray(data[0]);
            // A full collection here gives the runtime a chance to move the array before the
            // pointer is read.
            GC.Collect();
            // New arrays take the place the moved array left.
            byte[][] others = Enumerable.Range(0, 100000).Select(i => Enumerable.Repeat((byte)0xEE, 64).ToArray()).ToArray();
            // Undoing the inversion and reading eight bytes must still give 1 to 8, even though
            // the filler arrays of 0xEE bytes may now occupy the array's old place.
            CollectionAssert.AreEqual(data[0], DataConversion.pMessageToArray((void*)~message, 8));
            // Keeps the filler arrays alive past the read, so their memory cannot be reclaimed
            // before the comparison is made.
            GC.KeepAlive(others);
        }

        [Test]
        public void EachResultTypeIsInsertedAndReadBack()
        {
            // One result of each of eight types goes into one project. Each summary row's test
            // type then selects the detail reader that checks one stored value.
            Database_1_0 db = NewProject();
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCopperResult(Copper("C1", "2020-01-03 09:00:00")));
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertFiberResult(Fiber("L1", "2020-01-02 10:00:00")));

            CM600Structure.CM600TestResult cm600 = new CM600Structure.CM600TestResult();
            cm600.autotest_info_common = Common("M1", "2020-01-04 08:00:00");
            cm600.CM600_file_type.valid = 0x5555AAAEu;
            cm600.CM600_file_type.File_Name = "M1";
            cm600.CM600_file_type.pair1_length = 12.5f;
            // x_val and Split_wire get nine-entry arrays instead of being left null.
            cm600.CM600_file_type.x_val = new ushort[9];
            cm600.CM600_file_type.Split_wire = new byte[9];
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertCM600Result(cm600, "M1"));

            OFDRStructure.OFDRTestResults ofdr = new OFDRStructure.OFDRTestResults();
            ofdr.autotest_info_common = Common("O1", "2020-01-05 08:00:00");
            ofdr.numEvents = 2;
            // The three event arrays are sized to MAX_EVENTS even though numEvents is 2;
            // distance[1] = 500 is the value read back for the second event.
            ofdr.result = new CommonStructure.ResultType[OFDRStructure.MAX_EVENTS];
            ofdr.distance = new int[OFDRStructure.MAX_EVENTS];
            ofdr.reflection = new short[OFDRStructure.MAX_EVENTS];
            ofdr.distance[1] = 500;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOFDRResult(ofdr));

            MPOLPStructure.MpolpTestResult mpolp = new MPOLPStructure.MpolpTestResult();
            mpolp.MpoTestInfo.commonMPOInfo = Common("P1", "2020-01-06 08:00:00");
            mpolp.ConnectionMethod = "A";
            mpolp.ReferenceMethod = "A";
            mpolp.ReferenceScheme = "1";
            mpolp.ConnectionMap = new short[12];
            mpolp.ReferenceMap = new short[12];
            mpolp.connectMapResult = new CommonStructure.ResultType[12];
            mpolp.wavelength_W1 = Wavelength(850);
            mpolp.wavelength_W2 = Wavelength(1300);
            // Only W1's channel 3 loss is set, so reading back 75 shows the loss returned for the
            // right wavelength and channel.
            mpolp.wavelength_W1.loss[3] = 75;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_Result(mpolp));

            AXTStructure.OverallAXTFullTestResult axt = Axt(Common("A1", "2020-01-07 08:00:00"), "A1");
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertAXTResult(axt, "A1"));

            InspectionProbeStructure.InspectionProbeTestResult ip = InspectionProbeStructure.initStructure();
            ip.autotest_info_common = Common("I1", "2020-01-08 08:00:00");
            ip.overallResult = CommonStructure.ResultType.PASS;
            ip.NMPerPixelH = 100;
            ip.NMPerPixelL = 100;
            // widthH 320 is the value the MPOLP_IP case checks after reading back.
            ip.widthH = 320;
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insert_MPOLP_IPResult(ip));

            string sor = Path.Combine(dir, "Trace1.sor");
            // Writes a small binary trace by hand for the OTDR import. The import reads from this
            // path, so the writer must be disposed before insertOTDRResult runs.
            using (BinaryWriter w = new BinaryWriter(File.Create(sor)))
            {
                // Writes the text as ASCII followed by a zero byte, so every string written
                // through z ends in a terminator.
                Action<string> z = text => { w.Write(System.Text.Encoding.ASCII.GetBytes(text)); w.Write((byte)0); };
                z("Map"); w.Write((ushort)100); w.Write(40); w.Write((short)2);
                z("GenParams"); w.Write((ushort)100); w.Write(30);
                // The values written include the text CAB-9 and the number 1310, which the OTDR
                // case below reads back as cable id and nominal wavelength.
                z("GenParams"); w.Write(System.Text.Encoding.ASCII.GetBytes("EN")); z("CAB-9"); z("F1");
                w.Write((short)652); w.Write((short)1310); z("A"); z("B"); z(""); w.Write(System.Text.Encoding.ASCII.GetBytes("BC"));
                w.Write(0); w.Write(0); z("Ann"); z("");
            }
            // The second argument is the id under which this result is stored.
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertOTDRResult(sor, "OTDR-1"));

            DataTable summary = db.getSummaryResult();
            // Eight rows, one for each result inserted above.
            Assert.AreEqual(8, summary.Rows.Count);
            foreach (DataRow row in summary.Rows)
            {
                // The constant is split at its first space, and only the leading word is used as
                // the column name.
                string id = (string)row[Database_1_0.AUTOTEST_ID.Split(' ')[0]];
                switch ((string)row[Database_1_0.TEST_TYPE.Split(' ')[0]])
                {
                    case "COPPER":
                        CopperStructure.CopperTestResult copper = db.getDetailCopperResult(id);
                        Assert.AreEqual("C1", copper.autotest_info_common.cablelabel);
                        Assert.AreEqual(CommonStructure.ResultType.FAIL, copper.copper_summary.overall_result);
                        break;
                    case "FIBER_SM":
                        FiberStructure.FiberTier1TestResult fiber = db.getDetailFiberResult(id);
                        Assert.AreEqual(123, fiber.fiber1.Wavelength1_LocalToRemote.resultData);
                        Assert.AreEqual(-700, fiber.caliData.dbm_Wavelength1_LocalToRemote);
                        break;
                    case "CM600":
                        Assert.AreEqual(12.5f, db.getDetailCM600Result(id).CM600_file_type.pair1_length);
                        break;
                    case "OFDR":
                        Assert.AreEqual(500, db.getDetailOFDRResult(id).distance[1]);
                        break;
                    case "MPOLP":
                        Assert.AreEqual(75, db.getDetailMPOLPResult(id).wavelength_W1.loss[3]);
                        break;
                    case "MPOLP_IP":
                        Assert.AreEqual(320, db.getDetailIPResult(id, true).widthH);
                        break;
                    case "OTDR":
                        OTDRStructure.OTDRData otdr = db.getDetailOTDRResult(id);
                        Assert.AreEqual("CAB-9", otdr.gen_params_block.cable_id);
                        Assert.AreEqual(1310, otdr.gen_params_block.nominal_wavelength);
                        break;
                    case "AXT":
                        Assert.AreEqual(59f, db.getDetailAXTResult(id).limit_data.PSANEXT_limit[1]);
                        break;
                    // Any test type other than the eight inserted fails the test, so an extra or
                    // renamed type is caught.
                    default:
                        Assert.Fail("unexpected test type " + row[Database_1_0.TEST_TYPE.Split(' ')[0]]);
                        break;
                }
            }
        }

        [Test]
        public void APowerMeterResultAtTheSecondWavelengthWithoutStoredPowersIsRead()
        {
            Database_1_0 db = NewProject();
            FiberStructure.FiberTier1TestResult meter = Fiber("PM1", "2020-01-02 10:00:00");
            meter.autotest_info_fiber.IsPowerMeter = 1;
            // This power-meter result has no first wavelength, so its reading is kept in the
            // second lambda's result.
            meter.autotest_info_fiber.wavelength1 = 0;
            meter.autotest_info_fiber.wavelength2 = 1310;
            meter.powerMeter.PowerMeterResultLambda2.resultData = 250;
            db.insertFiberResult(meter);
            // The power columns are left empty, as the lambda 1 read allows.
            DataTable all = db.getAllResults();
            // Clears both power columns in the table copy, then merges the copy back, so the
            // stored record has empty power values before it is read.
            all.Rows[0]["ABS_POWER"] = DBNull.Value;
            all.Rows[0]["REL_POWER"] = DBNull.Value;
            db.mergeTableResults(all);
            // The second-lambda reading of 250 must still come back with the power columns empty.
            Assert.AreEqual(250, db.getDetailFiberResult((string)all.Rows[0]["Autotest_ID"]).powerMeter.PowerMeterResultLambda2.resultData);
        }

        [Test]
        public void WorstMarginsOfAFiberResultTestedAgainstNetworkLimitsAreShownAsStored()
        {
            Database_1_0 db = NewProject();
            FiberStructure.FiberTier1TestResult fiber = Fiber("L1", "2020-01-02 10:00:00");
            // Worst margins are stored in hundredths, so 345 reads as 3.45 dB and -120 as -1.2 dB
            // in the summary.
            fiber.wavelength1_WorstMargin = 345;
            fiber.wavelength2_WorstMargin = -120;
            db.insertFiberResult(fiber);
            DataTable all = db.getAllResults();
            // Marking the record as tested against network limits and merging it back is what
            // makes the summary show these two margins.
            all.Rows[0]["FIBER_TEST_PARAMS"] = (int)Database_1_0.FiberTestParam.NETWORK_LIMITS;
            db.mergeTableResults(all);
            DataRow row = db.getSummaryResult().Rows[0];
            // The column name is the localized heading plus " (dB)"; the tolerance absorbs float
            // rounding of 3.45.
            Assert.AreEqual(3.45f, (float)row[eXport.Localization.GlobalStrings.Database_W1_Worst_Margin + " (dB)"], 1e-4);
            Assert.AreEqual(-1.2f, (float)row[eXport.Localization.GlobalStrings.Database_W2_Worst_Margin + " (dB)"], 1e-4);
        }

        [Test]
        public void AFiberResultWithoutAConnectorGradeShowsNoneAfterOneWithAGrade()
        {
            Database_1_0 db = NewProject();
            FiberStructure.FiberTier1TestResult graded = Fiber("L1", "2020-01-02 10:00:00");
            graded.autotest_info_fiber.Connector_Grade = "Grade B";
            db.insertFiberResult(graded);
            db.insertFiberResult(Fiber("L2", "2020-01-02 11:00:00"));
            // An empty filter with the sort "Cable_Label" returns all rows ordered by label, so
            // rows[0] is L1 and rows[1] is L2 whatever the insert order.
            DataRow[] rows = db.getAllResults().Select("", "Cable_Label");
            Assert.AreEqual("Grade B", db.getDetailFiberResult((string)rows[0]["Autotest_ID"]).autotest_info_fiber.Connector_Grade);
            // L2 is read after L1 and must not keep L1's grade; it was built without one, so its
            // detail gives null.
            Assert.IsNull(db.getDetailFiberResult((string)rows[1]["Autotest_ID"]).autotest_info_fiber.Connector_Grade);
        }

        [Test]
        public void ABranchWithAnEmptyLevelIsShownAndRemovedUnderItsPlaceholder()
        {
            Database_1_0 db = NewProject();
            CopperStructure.CopperTestResult copper = Copper("C1", "2020-01-03 09:00:00");
            // A null building leaves one level of the location empty.
            copper.autotest_info_common.building = null;
            db.insertCopperResult(copper);
            CommonStructure.Hierarchy node = db.getFullHierarchyTree()[0];
            // The empty level appears as "Unspecified-Building", and a node carrying that
            // placeholder is the one that exists, filters the summary and can be removed.
            Assert.AreEqual("Unspecified-Building", node.building);
            Assert.IsTrue(db.hierarchyExist(node));
            Assert.AreEqual(1, db.getSummaryResult(node).Rows.Count);
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.removeHierachryTree(node));
            // No branch remains after removal, because the single result's branch was the only
            // one.
            Assert.AreEqual(0, db.getFullHierarchyTree().Length);
        }

        [Test]
        public void HierarchyIsBuiltFromResultsAndNodesAreAddedAndRemoved()
        {
            Database_1_0 db = NewProject();
            db.insertCopperResult(Copper("C1", "2020-01-03 09:00:00"));
            db.insertFiberResult(Fiber("L1", "2020-01-02 10:00:00"));

            // Copper sits under rack K2 and fiber under K1, with the same site, building, floor
            // and room, so the tree holds two branches.
            CommonStructure.Hierarchy[] tree = db.getFullHierarchyTree();
            Assert.AreEqual(2, tree.Length);
            CommonStructure.Hierarchy rack = new CommonStructure.Hierarchy { site = "Site", building = "B1", floor = "F1", room = "R1", rack = "K2" };
            // A node filled down to rack K2 matches only the copper result; a node with only the
            // site set matches both.
            Assert.AreEqual(1, db.getSummaryResult(rack).Rows.Count);
            Assert.AreEqual(2, db.getSummaryResult(new CommonStructure.Hierarchy { site = "Site" }).Rows.Count);

            // Every level is filled, so this branch can exist with no results under it.
            CommonStructure.Hierarchy empty = new CommonStructure.Hierarchy { site = "Other", building = "X", floor = "X", room = "X", rack = "X", panel = "X" };
            Assert.IsFalse(db.hierarchyExist(empty));
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertHierarchyTree(empty));
            Assert.IsTrue(db.hierarchyExist(empty));
            // Removing by site alone takes the whole branch below that site with it.
            Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.removeHierachryTree(new CommonStructure.Hierarchy { site = "Other" }));
            Assert.IsFalse(db.hierarchyExist(empty));
        }

        [Test]
        public void CopiesOfAResultAreNumberedAfterTheHighestStoredCopy()
        {
            Database_1_0 db = NewProject();
            // Stores the plain id and two numbered copies. The highest copy is 10, not 9, so the
            // next number has to come from comparing numbers; comparing the text would rank 9
            // above 10.
            foreach (string id in new[] { "A1", "A1~~9", "A1~~10" })
                Assert.AreEqual(Database_1_0.ErrorCodeDB.SUCCESSFUL, db.insertAXTResult(Axt(Common(id, "2020-01-07 08:00:00"), id), id));

            DataTable import = new DataTable();
            import.Columns.Add("Autotest_ID");
            import.Columns.Add("Duplicate_Order");
            import.Rows.Add("A1", "9999");
            import.Rows.Add("A1", "9999");
            // Both imported rows carry the stored id A1, and each is renamed to the next free copy
            // number.
            db.UpdateDuplicateDataOrder(import);
            // 10 + 1 gives 11 for the first row and 12 for the second, so the second row's number
            // counts the copy just assigned to the first.
            Assert.AreEqual("A1~~11", import.Rows[0]["Autotest_ID"]);
            Assert.AreEqual("A1~~12", import.Rows[1]["Autotest_ID"]);
        }

        [Test, Apartment(System.Threading.ApartmentState.STA)]
        public void AMergeThatFailsOnADuplicateKeepsTheStoredRecords()
        {
            Database_1_0 db = NewProject();
            db.insertCopperResult(Copper("C1", "2020-01-03 09:00:00"));
            db.insertCopperResult(Copper("C2", "2020-01-04 09:00:00"));
            // The first record twice, then the second: the copy fails on the repeat.
            DataTable import = db.getAllResults();
            DataRow twice = import.NewRow();
            // Copying the ItemArray makes a second row with the same id as the first.
            twice.ItemArray = import.Rows[0].ItemArray;
            import.Rows.InsertAt(twice, 1);
            // The WinForms timer ticks on this STA thread's message loop every 100 ms, so it can
            // close a box shown during the merge and let mergeTableResults return.
            using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The merge reports the duplicate in a message box; it is closed as a user does.
                close.Tick += delegate { foreach (CustomMessageBox box in System.Windows.Forms.Application.OpenForms.OfType<CustomMessageBox>().ToList()) box.Close(); };
                close.Start();
                db.mergeTableResults(import);
            }
            // Order is not compared; the check is only that the two stored labels remain and no
            // third record was added.
            CollectionAssert.AreEquivalent(new[] { "C1", "C2" }, db.getAllResults().Rows.Cast<DataRow>().Select(r => r["Cable_Label"]));
        }

        [Test]
        public void LimitDatabaseIsCreatedAndRead()
        {
            string file = Path.Combine(dir, "limits.ldb");
            // Creates and opens a limit file in the test folder; its version check must report
            // compatible before any limit is inserted.
            Assert.AreEqual(LimitDatabase.ErrorCodeDB.SUCCESSFUL, LimitDatabase.createLimitDatabase(file, false));
            LimitDatabase limits = new LimitDatabase(file);
            Assert.IsTrue(limits.checkDatabaseVersionCompatibility().Compatible);
            CopperLimit.TestLimit limit = CopperLimit.initStructure();
            limit.nMaxLimitFreq = 250;
            Assert.AreEqual(LimitDatabase.ErrorCodeDB.SUCCESSFUL, limits.insertCopperLimit(limit, "Cat6.lmt", "CAT6"));
            // One inserted limit gives one row in the copper limit table.
            Assert.AreEqual(1, limits.getCopperLimits().Rows.Count);
        }

        [Test]
        public void EachLimitGradeIsFoundByItsMemberName()
        {
            // The name each member gets from ToString must map back to the same member.
            foreach (CopperLimit.TestLimitGrade grade in Enum.GetValues(typeof(CopperLimit.TestLimitGrade)))
                Assert.AreEqual(grade, CopperLimit.getTestLimitGradeFromString(grade.ToString()));
        }

        [Test]
        public void ZoneResultsAreWrittenInTheLayoutTheyAreReadFrom()
        {
            InspectionProbeStructure.ZoneDetail[] zones = new InspectionProbeStructure.ZoneDetail[2];
            zones[0].result = System.Text.Encoding.ASCII.GetBytes("PASS");
            zones[1].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
            // The count 2 is passed to both the write and the read, so the reader takes the same
            // number of zones from the bytes.
            byte[] bytes = InspectionProbeStructure.getBytesZoneDetailStr(zones, 2);
            InspectionProbeStructure.ZoneDetail[] read = InspectionProbeStructure.setBytesZoneDetailStr_OLTS85(bytes, 2);
            Assert.AreEqual("PASS", System.Text.Encoding.ASCII.GetString(read[0].result));
            Assert.AreEqual("FAIL", System.Text.Encoding.ASCII.GetString(read[1].result));
        }
    }
}
