/*
 * Checks that readFiberXMLReport reads four hexadecimal character references from UTF-16
 * SetRefdBmData XML into the four dBm calibration fields.
 */
using System;
using System.Text;
using NUnit.Framework;
using eXport.APIs.DatabaseModule;
using eXport.Structure;
namespace eXport.UnitTest
{
    [TestFixture]
    public class XmlTestClass
    {
        [Test]
        public void FiberXmlTest()
        {
            // With 8001 passes and a step of 4, the references cover every value from 0 to 32003
            // once.
            for(int testCnt = 0; testCnt < 8001; testCnt++)
            {
                int testNum = testCnt * 4;
                // Each of the four elements gets a distinct consecutive value, so a field read
                // from the wrong element fails the assertion. The x4 format pads to at least four
                // lowercase hex digits; testNum 20 gives &#x0014;.
                var testNumStr = String.Format(@"<SetRefdBmData  xml:space=""preserve""><LR1>&#x{0:x4};</LR1><LR2>&#x{1:x4};</LR2><RL1>&#x{2:x4};</RL1><RL2>&#x{3:x4};</RL2></SetRefdBmData>",
                    testNum, testNum+1,testNum+2,testNum+3);
                // Unicode here means UTF-16 little-endian bytes.
                byte[] b = System.Text.ASCIIEncoding.Unicode.GetBytes(testNumStr);

                FiberStructure.FiberTier1TestResult t;
                t = new FiberStructure.FiberTier1TestResult();
                // caliData is created before the call, so the reader receives a result with a
                // non-null calibration object.
                t.caliData = new FiberStructure.SetRefdBmData();
                FiberXMLFormat.readFiberXMLReport(b, ref t);
                Assert.AreEqual(testNum, t.caliData.dbm_Wavelength1_LocalToRemote);
                Assert.AreEqual(testNum+1, t.caliData.dbm_Wavelength2_LocalToRemote);
                Assert.AreEqual(testNum+2, t.caliData.dbm_Wavelength1_RemoteToLocal);
                Assert.AreEqual(testNum+3, t.caliData.dbm_Wavelength2_RemoteToLocal);
            }


        }
    }
}
