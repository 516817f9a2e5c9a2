using System.Collections.Generic;
using System.Text;
using NUnit.Framework;
using eXport.APIs.PostProcessingModule;
using eXport.Structure;

namespace eXport.Tests
{
    [TestFixture]
    public class PostProcessingTests
    {
        [Test]
        public void EachModuleTurnsItsInputIntoResults()
        {
            // Copper: the worst propagation delay of the four pairs.
            Assert.AreEqual(30u, CopperPostProcessing.getWorstPropDelay(10, 30, 20, 5));

            // Fiber: one failed wavelength/direction fails the fiber; the worst margin is the smallest.
            Assert.AreEqual(CommonStructure.ResultType.FAIL, FiberPostProcessing.getTotalFiberResult(CommonStructure.ResultType.PASS,
                CommonStructure.ResultType.PASS, CommonStructure.ResultType.FAIL, CommonStructure.ResultType.PASS));
            Assert.AreEqual((short)-12, FiberPostProcessing.getWorstMargin(5, 7, -12, 3, 9, 0, 1, 2));

            // MPO: margin is the limit less each channel's loss.
            CollectionAssert.AreEqual(new short[] { 100, -50 }, MPOPostProcessing.getMPOMargin(new short[] { 50, 200 }, 150));

            // Inspection probe: any failed zone fails the end face.
            InspectionProbeStructure.ZoneDetail pass = new InspectionProbeStructure.ZoneDetail { result = Encoding.ASCII.GetBytes("PASS") };
            InspectionProbeStructure.ZoneDetail fail = new InspectionProbeStructure.ZoneDetail { result = Encoding.ASCII.GetBytes("FAIL") };
            Assert.AreEqual(CommonStructure.ResultType.FAIL, IPPostProcessing.getIPOverallPassFail(new[] { pass, fail }));
            Assert.AreEqual(CommonStructure.ResultType.PASS, IPPostProcessing.getIPOverallPassFail(new[] { pass }));

            // CM600: the longest pair, in metres when the unit is metres, else feet turned into metres.
            CM600Structure.CM600TestResult cm600 = new CM600Structure.CM600TestResult();
            cm600.CM600_file_type.pair1_length = 32.8f;
            cm600.CM600_file_type.pair3_length = 10f;
            Assert.AreEqual(10.0, CM600PostProcessing.getCableLength(cm600), 0.001);
            cm600.CM600_file_type.mode = (ushort)CM600Structure.Mode.METERS;
            Assert.AreEqual(32.8, CM600PostProcessing.getCableLength(cm600), 0.001);

            // OTDR: with alarms active, an event over the connector loss limit (1 dB, kept in hundredths) fails the trace.
            OTDRStructure.OTDRData otdr = new OTDRStructure.OTDRData();
            otdr.acterna_config_block.active = "FAIL";
            otdr.acterna_config_block.connector_loss_limit = 100;
            otdr.fxd_params_block.group_index = 146800;
            otdr.key_events_block.data_per_event = new List<OTDRStructure.Event> { new OTDRStructure.Event { event_no = 1, event_loss = 1500 } };
            Assert.AreEqual(CommonStructure.ResultType.FAIL, OTDRPostProcessing.getEVTARAPassFail(otdr));
            otdr.key_events_block.data_per_event[0] = new OTDRStructure.Event { event_no = 1, event_loss = 500 };
            Assert.AreEqual(CommonStructure.ResultType.PASS, OTDRPostProcessing.getEVTARAPassFail(otdr));
        }
    }
}
