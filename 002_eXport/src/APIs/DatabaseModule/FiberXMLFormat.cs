/*
 * Serializes four calibration readings of a fiber test result into XML bytes and parses them back.
 * Each reading's raw BitConverter bytes are packed into chars by getString and become the text of
 * one element under a SetRefdBmData root. Reading reverses this with getBytes and
 * BitConverter.ToInt16. The bytes on both sides are UTF-16 code units copied in memory order, not
 * an encoded XML file, so output of writeFiberXMLReport is the input readFiberXMLReport expects.
 */
using System;
using System.Xml;
using System.IO;
using static eXport.Structure.FiberStructure;


namespace eXport.APIs.DatabaseModule
{
	/// <summary>
	/// This class is used to define the fiber test result XML string format
	/// </summary>
	public class FiberXMLFormat
	{
			private const string SET_REF_DBM_DATA = "SetRefdBmData";
			private const string LR1 = "LR1";
			private const string LR2 = "LR2";
			private const string RL1 = "RL1";
			private const string RL2 = "RL2";
			/// <summary>
			/// Shared static writer pair; writeFiberXMLReport replaces both at the start of each
			/// call, so text from an earlier call is not carried over.
			/// </summary>
			private static StringWriter sb_writer = new StringWriter();
			private static XmlTextWriter writer = new XmlTextWriter(sb_writer);

			/// <summary>
			/// Method to write the calidata into XML format 
			/// </summary>
			/// <param name="fiber_test_result">calidata</param>
			/// <returns>xml content as bytearray</returns>
			public static byte[] writeFiberXMLReport(FiberTier1TestResult fiber_test_result)
			{
				XmlDocument xmlReport = new XmlDocument();
				sb_writer = new StringWriter();
				writer = new XmlTextWriter(sb_writer);
				XmlElement checkListRoot = xmlReport.CreateElement(SET_REF_DBM_DATA);
				xmlReport.AppendChild(checkListRoot);
				
				XmlElement LR1Elem = xmlReport.CreateElement(LR1);
				// getString packs each two bytes into one char, so a 2-byte reading becomes one
				// char of element text.
				LR1Elem.InnerText = FiberXMLFormat.getString(System.BitConverter.GetBytes(fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote));
				checkListRoot.AppendChild(LR1Elem);


				LR1Elem = xmlReport.CreateElement(LR2);
				LR1Elem.InnerText = FiberXMLFormat.getString(System.BitConverter.GetBytes(fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote));
				checkListRoot.AppendChild(LR1Elem);

				LR1Elem = xmlReport.CreateElement(RL1);
				LR1Elem.InnerText = FiberXMLFormat.getString(System.BitConverter.GetBytes(fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal));
				checkListRoot.AppendChild(LR1Elem);


				LR1Elem = xmlReport.CreateElement(RL2);
				LR1Elem.InnerText = FiberXMLFormat.getString(System.BitConverter.GetBytes(fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal));
				checkListRoot.AppendChild(LR1Elem);


				// WriteTo emits only the element tree, with no XML declaration because none was
				// added, and the flushed text is then turned into bytes at two per char.
				xmlReport.WriteTo(writer);
				sb_writer.Flush();
				byte[] bytes = FiberXMLFormat.getBytes(sb_writer.ToString());
				return bytes;
			}

			/// <summary>
			/// Method to get the calidata from read xml content.
			/// </summary>
			/// <param name="xml_bytes">xml content as byte</param>
			/// <param name="fiber_test_result">calidata</param>
			public static void readFiberXMLReport(byte[] xml_bytes, ref FiberTier1TestResult fiber_test_result)
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				// Keeps whitespace-only element text, which a reading whose char is a space or tab
				// produces; if that text were dropped, ToInt16 would get too few bytes.
				xmlDoc.PreserveWhitespace = true;

				string xml_content = FiberXMLFormat.getString(xml_bytes);
				xmlDoc.LoadXml(xml_content);

				XmlNode node;
				// All four elements must exist, since SelectSingleNode returns null otherwise and
				// InnerText then throws. ToInt16 reads the first two bytes of the text.
				node = xmlDoc.SelectSingleNode(string.Format("//{0}/{1}", SET_REF_DBM_DATA, LR1));
				fiber_test_result.caliData.dbm_Wavelength1_LocalToRemote = System.BitConverter.ToInt16(FiberXMLFormat.getBytes(node.InnerText), 0);

				node = xmlDoc.SelectSingleNode(string.Format("//{0}/{1}", SET_REF_DBM_DATA, LR2));
				fiber_test_result.caliData.dbm_Wavelength2_LocalToRemote = System.BitConverter.ToInt16(FiberXMLFormat.getBytes(node.InnerText), 0);

				node = xmlDoc.SelectSingleNode(string.Format("//{0}/{1}", SET_REF_DBM_DATA, RL1));
				fiber_test_result.caliData.dbm_Wavelength1_RemoteToLocal = System.BitConverter.ToInt16(FiberXMLFormat.getBytes(node.InnerText), 0);

				node = xmlDoc.SelectSingleNode(string.Format("//{0}/{1}", SET_REF_DBM_DATA, RL2));
				fiber_test_result.caliData.dbm_Wavelength2_RemoteToLocal = System.BitConverter.ToInt16(FiberXMLFormat.getBytes(node.InnerText), 0);

			}

			/// <summary>
			/// Convert string to byte[]
			/// </summary>
			/// <param name="str">string to convert</param>
			/// <returns>byte[]</returns>
			private static byte[] getBytes(string str)
			{
				// Copies code units verbatim: "AB" gives 4 bytes, with no encoding step or
				// byte-order mark.
				byte[] bytes = new byte[str.Length * sizeof(char)];
				System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
				return bytes;
			}

			/// <summary>
			/// Convert byte[] to string
			/// </summary>
			/// <param name="bytes">byte[] to convert</param>
			/// <returns>string</returns>
			private static string getString(byte[] bytes)
			{
				// bytes must have an even length, because BlockCopy copies all bytes.Length bytes
				// into bytes.Length / 2 chars.
				char[] chars = new char[bytes.Length / sizeof(char)];
				System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
				return new string(chars);
			}
		
	}
}
