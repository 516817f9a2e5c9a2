/*
 * Round-trips sample strings through StringHelper's compress and decompress. The samples include
 * an empty string and odd and even lengths. Each result must equal a fixed expected string, and
 * decompression must restore the source exactly.
 */
using NUnit.Framework;
using eXport.APIs.Misc;
namespace eXport.UnitTest
{
    [TestFixture]
    public class StringHelperTestClass
    {
        [Test]
        public void UnicodeCompression()
        {
            var sourceStr = new string[]{"ABC", "A", "AB", "ABCD", ""};
            var targetStr = new string[]{"䅂䌀", "䄀", "䅂", "䅂䍄", ""};
            for(int i = 0; i<sourceStr.Length; i++)
            {
                var s = StringHelper.UnicodeCompress(sourceStr[i]);
                Assert.AreEqual(targetStr[i], s);
                s = StringHelper.UnicodeDecompress(s);
                Assert.AreEqual(sourceStr[i], s);
            }
           
        }
    }
}
