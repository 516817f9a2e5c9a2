/*
 * Moves test-result files between bytes and disk, starts the external program named by
 * linkware_filepath, and turns that program's XML export into SummaryResult records. The methods
 * chain by paths: deserializeFLWFile yields a file path that getFlukeSummaryCSV can pass to the
 * program, and the index.xml path it returns is what parseFlukeSummaryCSV reads. The class keeps
 * no state; the XML element names are fixed constants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

using eXport.Structure;

namespace eXport.APIs.PostProcessingModule
{
    public class FlukePostProcessing
    {
        /// <summary>
        /// File name the export is expected to produce inside the folder given with -XML.
        /// </summary>
        private const string INDEX_FILE = "index.xml";
        #region(XML_IDENTIFIER)
        private const string TEST_RESULT_SUMMARY = "TestResultSummary";
        private const string TEST_SUMMARY = "TestSummary";
        private const string CABLE_ID = "CableID";
        private const string DATE_TIME = "DateTime";
        private const string PASS_FAIL = "PassFail";
        private const string STANDARD = "Standard";
        private const string LENGTH = "Length";
        private const string HEADROOM_NEXT = "HeadroomNEXT";
        private const string HEADROOM_RL = "HeadroomRL";
        private const string HEADROOM_LOSS = "HeadroomLoss";
        private const string MEDIA = "Media";
        private const string TWISTED_PAIR = "Twisted Pair";
        private const string FIBER = "Fiber";
        #endregion(XML_IDENTIFIER)

        /// <summary>
        /// Reads the whole file into one array sized from its length; an empty file yields an empty
        /// array.
        /// </summary>
        public static byte[] serializeFLWFile(String flw_filepath)
        {
            FileStream file = File.OpenRead(flw_filepath);
            byte[] b_flw_data = new byte[file.Length];
            file.Read(b_flw_data, 0, (int)file.Length);
            file.Close();
            return b_flw_data;
        }

        public static string deserializeFLWFile(byte[] b_flw_stream)
        {
            // GetTempFileName already creates an empty file, which File.Create reopens and
            // truncates. The returned path therefore always exists, null input leaves the file
            // empty, and nothing here deletes it.
            string filepath = Path.GetTempFileName();
            FileStream file = File.Create(filepath);
            if (b_flw_stream != null)
            {
                uint flw_data_length = (uint)b_flw_stream.Length;
                file.Write(b_flw_stream, 0, b_flw_stream.Length);
            }
            file.Flush();
            file.Close();
            return filepath;
        }

        public static void startLinkWare(string linkware_filepath, string flw_filepath)
        {
            // The path is wrapped in quotes so that spaces stay within one argument, and the call
            // returns without waiting for the program.
            Process.Start(linkware_filepath, string.Format("\"{0}\"", flw_filepath));
        }

        public static string getFlukeSummaryCSV(string linkware_filepath, string flw_filepath)
        {
            // This random name under the temp folder is not created here. The program is told to
            // write its export there, and the returned path treats it as a folder holding
            // index.xml.
            string index_filepath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string command = string.Format("\"{0}\" -XML=\"{1}\"", flw_filepath, index_filepath);
            Process linkware = Process.Start(linkware_filepath, command);
            // Blocks until the program exits, so the export is finished before its path is
            // returned.
            linkware.WaitForExit();
            return Path.Combine(index_filepath, INDEX_FILE);
        }

        /// <summary>
        /// Only summaries whose Media text contains Twisted Pair or Fiber produce a record, so the
        /// returned array can be shorter than the node list, or empty.
        /// </summary>
        public static SummaryStructure.SummaryResult[] parseFlukeSummaryCSV(string filepath)
        {
            List<SummaryStructure.SummaryResult> summary_result_list = new List<SummaryStructure.SummaryResult>();
            
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filepath);
            // XPathConstructor builds //TestResultSummary/TestSummary, which matches summaries at
            // any depth.
            XmlNodeList node_list = xmlDoc.SelectNodes(XPathConstructor(TEST_RESULT_SUMMARY, TEST_SUMMARY));

            SummaryStructure.SummaryResult summary_unit;
            foreach (XmlNode node in node_list)
            {
                // Starting from default values keeps the previous node's values from carrying
                // over; for example, a fiber entry without HeadroomLoss keeps worst_loss at 0.
                summary_unit = default(SummaryStructure.SummaryResult);
                //some details only for copper link
                if(node.SelectSingleNode(MEDIA).InnerText.Contains(TWISTED_PAIR))
                { 
                    // SelectSingleNode returns null for a missing element, and reading InnerText
                    // then throws, which ends the whole parse.
                    summary_unit.cable_label = node.SelectSingleNode(CABLE_ID).InnerText;

                    // ParseExact needs this exact shape: two spaces between date and time, and a
                    // 12-hour clock with AM or PM. Any other text throws FormatException. The
                    // value is then stored as text in the current culture's default format.
                    DateTime datetime = DateTime.ParseExact(node.SelectSingleNode(DATE_TIME).InnerText, "MM/dd/yyyy  hh:mm:ss tt", CultureInfo.InvariantCulture);
                    summary_unit.datetime = datetime.ToString();
                    summary_unit.limit = node.SelectSingleNode(STANDARD).InnerText;
                    summary_unit.result_type = CommonStructure.getResultTypeFromString(node.SelectSingleNode(PASS_FAIL).InnerText);
                    summary_unit.test_type = CommonStructure.TestType.FLUKE;
                    string length_value = node.SelectSingleNode(LENGTH).InnerText;
                    // The unit is removed only when a space precedes it, so 45.2 m becomes 45.2,
                    // while 45.2m keeps its unit and parses to 0.
                    if (length_value.Contains("ft"))
                    {
                        length_value = length_value.Replace(" ft", string.Empty);
                    }
                    else
                    {
                        length_value = length_value.Replace(" m", string.Empty);
                    }
                    // If parsing fails, TryParse leaves length at 0. A length in feet is divided
                    // by 3.28 into metres, for example 328 ft becomes 100; metres stay as they are.
                    if (float.TryParse(length_value, out summary_unit.length) && node.SelectSingleNode(LENGTH).InnerText.Contains("ft"))
                    {
                        summary_unit.length = summary_unit.length / 3.28f;
                }
                    string worst_next_result = node.SelectSingleNode(HEADROOM_NEXT).InnerText;
                    // The dB suffix is stripped before parsing, so 3.5 dB gives 3.5, and
                    // unparsable text leaves worst_next at 0.
                    float.TryParse(worst_next_result.Replace(" dB", string.Empty), out summary_unit.worst_next);
                    string worst_rl_result = node.SelectSingleNode(HEADROOM_RL).InnerText;
                    float.TryParse(worst_rl_result.Replace(" dB", string.Empty), out summary_unit.worst_rl);

                    summary_result_list.Add(summary_unit);
                }
                else if (node.SelectSingleNode(MEDIA).InnerText.Contains(FIBER))
                {
                    // Fiber records are parsed the same way as copper, but fill worst_loss instead
                    // of worst_next and worst_rl.
                    summary_unit.cable_label = node.SelectSingleNode(CABLE_ID).InnerText;
                    DateTime datetime = DateTime.ParseExact(node.SelectSingleNode(DATE_TIME).InnerText, "MM/dd/yyyy  hh:mm:ss tt", CultureInfo.InvariantCulture);
                    summary_unit.datetime = datetime.ToString();
                    summary_unit.limit = node.SelectSingleNode(STANDARD).InnerText;
                    summary_unit.result_type = CommonStructure.getResultTypeFromString(node.SelectSingleNode(PASS_FAIL).InnerText);
                    summary_unit.test_type = CommonStructure.TestType.FLUKE;
                    string length_value = node.SelectSingleNode(LENGTH).InnerText;
                    if (length_value.Contains("ft"))
                    {
                        length_value = length_value.Replace(" ft", string.Empty);
                    }
                    else
                    {
                        length_value = length_value.Replace(" m", string.Empty);
                    }
                    if (float.TryParse(length_value, out summary_unit.length) && node.SelectSingleNode(LENGTH).InnerText.Contains("ft"))
                    {
                        summary_unit.length = summary_unit.length / 3.28f;
                }
                    // This is the only element checked for absence; without it, worst_loss stays
                    // 0.
                    if (node.SelectSingleNode(HEADROOM_LOSS) != null)
                    {
                        string worst_loss_result = node.SelectSingleNode(HEADROOM_LOSS).InnerText;
                        float.TryParse(worst_loss_result.Replace(" dB", string.Empty), out summary_unit.worst_loss);
                    }
                    summary_result_list.Add(summary_unit);
                }
            }
            return summary_result_list.ToArray();
        }

        /// <summary>
        /// Joins element names into a descendant path: (A, B) gives //A/B, and an empty list gives
        /// just //.
        /// </summary>
        private static string XPathConstructor(params string[] str_list)
        {
            StringBuilder query = new StringBuilder();
            query.Append("//");
            for (int i = 0; i < str_list.Length; i++)
            {
                query.Append(str_list[i]);
                if (i < str_list.Length - 1)
                {
                    query.Append("/");
                }
            }
            return query.ToString();
        }
    }
}
