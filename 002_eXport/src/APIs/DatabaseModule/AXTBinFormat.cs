/*
 * Packs an AXT full test result into a flat byte array and rebuilds it, using BinaryWriter and
 * BinaryReader over a MemoryStream, both little-endian. The two methods walk one fixed field
 * order: a four-byte header, the result code, the victim label, the point and disturber counts, a
 * limit block, a victim IL block, then an XT block and an IL block for each disturber. No array
 * carries its own length, because each one is sized by the overall max_no_freq_point. A change to
 * either method must therefore be mirrored in the other at the same position, or every later field
 * is read from the wrong offset.
 */
using System.Collections.Generic;
using System.IO;
using eXport.Structure;
using Microsoft.VisualBasic;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Holds no instance state: both methods are static, and the byte layout exists only as their
    /// matching sequences of writes and reads.
    /// </summary>
    public class AXTBinFormat
    {
        #region(VERSION_IDENTIFIER)
        /// <summary>
        /// Version parts are packed by shifting into the first Int32 of the output; with 1, 0 and 0
        /// the packed value is 1 &lt;&lt; 8 = 0x100, or 256.
        /// </summary>
        private const byte MAJOR = 0x01;
        private const byte MINOR = 0x00;
        private const byte BETA = 0x00;
        #endregion(VERSION_IDENTIFIER)
        
        /// <summary>
        /// Serialises the whole result in one pass. XT_data and IL_data must each hold at least
        /// no_disturber entries, and every array must hold at least max_no_freq_point values, or
        /// the indexing throws. Size example, with float limits and short samples as the reader
        /// reads them, 100 points and 3 disturbers: limits take 2 × 100 × 4 = 800 bytes, victim IL
        /// takes 8 × 100 × 2 = 1600, and each disturber takes 24 × 100 × 2 = 4800, so 14400 for
        /// three. Add 20 bytes of Int32 values and the length-prefixed strings.
        /// </summary>
        public static byte[] convertOverallAXTFullTestResult2Bin(AXTStructure.OverallAXTFullTestResult axt_test_result)
        {
            // The stream grows as bytes are written, and ToArray at the end returns only the bytes
            // actually written.
            MemoryStream memory_stream = new MemoryStream();
            BinaryWriter bin_writer = new BinaryWriter(memory_stream);

            // Written as one Int32, so the header fills four bytes, 00 01 00 00 in little-endian
            // order for version 1.0.0; the reader takes those four bytes one at a time.
            bin_writer.Write(((int)MAJOR << 8 | (int)MINOR << 4 | (int)BETA));
            // The enum goes out as its Int32 value and is cast back on read, so renumbering the
            // enum's members changes what stored data decodes to.
            bin_writer.Write((int)axt_test_result.overallResult);
            // Strings are written as a 7-bit encoded length prefix followed by UTF-8 bytes, the
            // form ReadString expects; a null string makes Write throw ArgumentNullException.
            bin_writer.Write(axt_test_result.victim_label);
            // This count sizes every per-frequency loop below and in the reader, for the limits as
            // well as the IL and XT arrays.
            bin_writer.Write(axt_test_result.max_no_freq_point);
            // Number of XT and IL block pairs appended after the victim IL block.
            bin_writer.Write(axt_test_result.no_disturber);

            bin_writer.Write(axt_test_result.limit_data.limit_name);
            bin_writer.Write(axt_test_result.limit_data.max_no_freq_point);
            // Limits go out as whole arrays, all PSANEXT values first and then all PSAACRF values,
            // not interleaved per point.
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.limit_data.PSANEXT_limit[i]);
            }

            // PSAACRF limits start right after the last PSANEXT limit, max_no_freq_point × 4 bytes
            // into the limit arrays.
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.limit_data.PSAACRF_limit[i]);
            }

            // Victim IL block: the name, then eight arrays in the order local 12, 36, 45, 78 and
            // remote 12, 36, 45, 78, which the reader repeats exactly.
            bin_writer.Write(axt_test_result.Victim_IL_data.disturber_name);
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.LOCAL_IL_12[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.LOCAL_IL_36[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.LOCAL_IL_45[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.LOCAL_IL_78[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.REMOTE_IL_12[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.REMOTE_IL_36[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.REMOTE_IL_45[i]);
            }

            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                bin_writer.Write(axt_test_result.Victim_IL_data.REMOTE_IL_78[i]);
            }

            // Each disturber writes its XT block and then its IL block before the next disturber
            // starts. XT_data[k] and IL_data[k] are paired by index, and the reader depends on
            // this interleaving.
            for (int k = 0; k < axt_test_result.no_disturber; ++k)
            {
                bin_writer.Write(axt_test_result.XT_data[k].disturber_name);
                // Inside an XT block the 16 arrays run PSANEXT local, PSAACRF local, PSANEXT
                // remote, then PSAACRF remote, each over pairs 12, 36, 45 and 78.
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_local_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_local_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_local_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_local_78[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_local_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_local_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_local_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_local_78[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_remote_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_remote_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_remote_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSANEXT_remote_78[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_remote_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_remote_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_remote_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.XT_data[k].PSAACRF_remote_78[i]);
                }

                // The IL entry's name is stored separately from the XT entry's name, so each comes
                // back exactly as written.
                bin_writer.Write(axt_test_result.IL_data[k].disturber_name);
                
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].LOCAL_IL_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].LOCAL_IL_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].LOCAL_IL_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].LOCAL_IL_78[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].REMOTE_IL_12[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].REMOTE_IL_36[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].REMOTE_IL_45[i]);
                }

                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    bin_writer.Write(axt_test_result.IL_data[k].REMOTE_IL_78[i]);
                }
            }

            // With zero points and zero disturbers the output holds only the five Int32 values and
            // the three strings, which is 20 bytes plus the strings.
            return memory_stream.ToArray();
        }

        /// <summary>
        /// Rebuilds a result by reading fields in exactly the writer's order. If the data ends
        /// before the fields its own counts call for, the reader throws EndOfStreamException and no
        /// partial result is returned.
        /// </summary>
        public static AXTStructure.OverallAXTFullTestResult getOverallAXTFullTestResultFromBin(byte[] data_stream)
        {
            AXTStructure.OverallAXTFullTestResult axt_test_result = new AXTStructure.OverallAXTFullTestResult();
            // The stream reads straight from the caller's array, starting at index 0.
            MemoryStream memory_stream = new MemoryStream(data_stream);
            BinaryReader bin_reader = new BinaryReader(memory_stream);
            // These four reads consume the header written as one Int32, so the result code is read
            // from the fifth byte.
            byte major = bin_reader.ReadByte();
            byte minor = bin_reader.ReadByte();
            byte beta = bin_reader.ReadByte();
            byte reserved = bin_reader.ReadByte();

            // Any Int32 casts to the enum, including values the enum does not define; no range
            // check happens here.
            axt_test_result.overallResult = (CommonStructure.ResultType)bin_reader.ReadInt32();
            axt_test_result.victim_label = bin_reader.ReadString();
            // Read before the arrays because it sets how many values each list receives; a zero or
            // negative count leaves every list empty.
            axt_test_result.max_no_freq_point = bin_reader.ReadInt32();
            axt_test_result.no_disturber = bin_reader.ReadInt32();
            // Every list is created before reading, so the Add calls never meet a null list, and a
            // zero count still gives empty lists rather than null.
            axt_test_result.Victim_IL_data = new AXTStructure.IndILData();
            axt_test_result.XT_data = new List<AXTStructure.IndPSData>();
            axt_test_result.IL_data = new List<AXTStructure.IndILData>();
            axt_test_result.limit_data.PSANEXT_limit = new List<float>();
            axt_test_result.limit_data.PSAACRF_limit = new List<float>();
            axt_test_result.Victim_IL_data.LOCAL_IL_12 = new List<short>();
            axt_test_result.Victim_IL_data.LOCAL_IL_36 = new List<short>();
            axt_test_result.Victim_IL_data.LOCAL_IL_45 = new List<short>();
            axt_test_result.Victim_IL_data.LOCAL_IL_78 = new List<short>();
            axt_test_result.Victim_IL_data.REMOTE_IL_12 = new List<short>();
            axt_test_result.Victim_IL_data.REMOTE_IL_36 = new List<short>();
            axt_test_result.Victim_IL_data.REMOTE_IL_45 = new List<short>();
            axt_test_result.Victim_IL_data.REMOTE_IL_78 = new List<short>();
            
            axt_test_result.limit_data.limit_name = bin_reader.ReadString();
            axt_test_result.limit_data.max_no_freq_point = bin_reader.ReadInt32();
            // The limit arrays are read using the overall max_no_freq_point, the same count the
            // writer uses, so the following fields line up.
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                // ReadSingle matches the 4-byte floats written for limits; every other array in
                // the format is read as 2-byte Int16.
                axt_test_result.limit_data.PSANEXT_limit.Add(bin_reader.ReadSingle());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.limit_data.PSAACRF_limit.Add(bin_reader.ReadSingle());
            }

            // Victim IL block: the name comes first, then eight arrays in the writer's
            // local-then-remote order.
            axt_test_result.Victim_IL_data.disturber_name = bin_reader.ReadString();
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.LOCAL_IL_12.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.LOCAL_IL_36.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.LOCAL_IL_45.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.LOCAL_IL_78.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.REMOTE_IL_12.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.REMOTE_IL_36.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.REMOTE_IL_45.Add(bin_reader.ReadInt16());
            }
            for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
            {
                axt_test_result.Victim_IL_data.REMOTE_IL_78.Add(bin_reader.ReadInt16());
            }

            // Each pass consumes one XT block and the IL block that directly follows it, matching
            // the writer's interleaving.
            for (int k = 0; k < axt_test_result.no_disturber; ++k)
            {
                // New objects are created on every pass, so entries added to XT_data and IL_data
                // never share lists.
                AXTStructure.IndPSData ps_data = new AXTStructure.IndPSData();
                AXTStructure.IndILData il_data = new AXTStructure.IndILData();
                ps_data.PSANEXT_local_12 = new List<short>();
                ps_data.PSANEXT_local_36 = new List<short>();
                ps_data.PSANEXT_local_45 = new List<short>();
                ps_data.PSANEXT_local_78 = new List<short>();
                ps_data.PSAACRF_local_12 = new List<short>();
                ps_data.PSAACRF_local_36 = new List<short>();
                ps_data.PSAACRF_local_45 = new List<short>();
                ps_data.PSAACRF_local_78 = new List<short>();
                ps_data.PSANEXT_remote_12 = new List<short>();
                ps_data.PSANEXT_remote_36 = new List<short>();
                ps_data.PSANEXT_remote_45 = new List<short>();
                ps_data.PSANEXT_remote_78 = new List<short>();
                ps_data.PSAACRF_remote_12 = new List<short>();
                ps_data.PSAACRF_remote_36 = new List<short>();
                ps_data.PSAACRF_remote_45 = new List<short>();
                ps_data.PSAACRF_remote_78 = new List<short>();

                il_data.LOCAL_IL_12 = new List<short>();
                il_data.LOCAL_IL_36 = new List<short>();
                il_data.LOCAL_IL_45 = new List<short>();
                il_data.LOCAL_IL_78 = new List<short>();
                il_data.REMOTE_IL_12 = new List<short>();
                il_data.REMOTE_IL_36 = new List<short>();
                il_data.REMOTE_IL_45 = new List<short>();
                il_data.REMOTE_IL_78 = new List<short>();

                // The name comes before its 16 arrays; reading any array before it would shift
                // every later field.
                ps_data.disturber_name = bin_reader.ReadString();
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_local_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_local_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_local_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_local_78.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_local_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_local_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_local_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_local_78.Add(bin_reader.ReadInt16());
                }

                
                // The eight remote arrays follow all eight local ones, as the writer emits them.
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_remote_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_remote_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_remote_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSANEXT_remote_78.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_remote_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_remote_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_remote_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    ps_data.PSAACRF_remote_78.Add(bin_reader.ReadInt16());
                }


                // The IL block's name sits right after the last XT array.
                il_data.disturber_name = bin_reader.ReadString();
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.LOCAL_IL_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.LOCAL_IL_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.LOCAL_IL_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.LOCAL_IL_78.Add(bin_reader.ReadInt16());
                }

                
                // Remote IL arrays follow the four local ones and close this disturber's data.
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.REMOTE_IL_12.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.REMOTE_IL_36.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.REMOTE_IL_45.Add(bin_reader.ReadInt16());
                }
                for (int i = 0; i < axt_test_result.max_no_freq_point; ++i)
                {
                    il_data.REMOTE_IL_78.Add(bin_reader.ReadInt16());
                }

                // Both lists grow in step, so XT_data[k] and IL_data[k] describe the same
                // disturber, and each list ends with no_disturber entries.
                axt_test_result.XT_data.Add(ps_data);
                axt_test_result.IL_data.Add(il_data);
            }
            // Bytes left after the last disturber block are not read.
            return axt_test_result;
        }

    }
}
