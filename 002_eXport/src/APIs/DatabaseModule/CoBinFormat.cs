/*
 * Packs the binary curve data of one copper result into a single byte stream and unpacks it again.
 * Each insertParamData call appends one block to the instance's private MemoryStream, and
 * getBinStream copies out everything appended so far. retrieveParamData walks a given stream block
 * by block and sets the public field that matches each block's code. Writing and reading share
 * only the block layout: a 4-byte code, a 4-byte length, then that many bytes.
 */
using System;
using System.IO;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// The copper plot stream (PLOTS_STREAM column): the sweep, local/remote curves, phases,
    /// limit lines and locator data of one copper result, each stored as a block of its
    /// ParameterDataType, its length and its bytes. insertParamData adds a block, getBinStream
    /// gives the stream, retrieveParamData reads a stream back into the fields; a block the
    /// stream lacks leaves its field null.
    /// </summary>
    public class CoBinFormat
    {
        /// <summary>
        /// Members carry the implicit values 0 to 21 in declaration order, and those integers are
        /// what the stream stores. Reordering or inserting a member changes the code of every later
        /// member, so existing streams would be read into the wrong fields.
        /// </summary>
        public enum ParameterDataType
        {
            FREQ_SWEEP,
            LOCAL_IL,
            LOCAL_RL,
            LOCAL_NEXT,
            LOCAL_ACRF,
            REM_RL,
            REM_NEXT,
            REM_ACRF,
            LOCAL_RL_PHASE,
            LOCAL_NEXT_PHASE,
            LIMIT_IL,
            LIMIT_RL,
            LIMIT_NEXT,
            LIMIT_PSNEXT,
            LIMIT_ACRF,
            LIMIT_PSACRF,
            LIMIT_ACRN,
            LIMIT_PSACRN,
            LOCATOR_NEXT_POS,
            LOCATOR_NEXT_DATA,
            LOCATOR_RL_POS,
            LOCATOR_RL_DATA
        }

        public byte[] freq_sweep;
        public byte[] loc_IL;
        public byte[] loc_RL;
        public byte[] loc_NEXT;
        public byte[] loc_ACRF;
        public byte[] rem_RL;
        public byte[] rem_NEXT;
        public byte[] rem_ACRF;
        public byte[] loc_RL_phase;
        public byte[] loc_NEXT_phase;
        public byte[] limit_IL;
        public byte[] limit_RL;
        public byte[] limit_NEXT;
        public byte[] limit_PSNEXT;
        public byte[] limit_ACRF;
        public byte[] limit_PSACRF;
        public byte[] limit_ACRN;
        public byte[] limit_PSACRN;
        public byte[] locator_NEXT_pos;
        public byte[] locator_NEXT_data;
        public byte[] locator_RL_pos;
        public byte[] locator_RL_data;

        /// <summary>
        /// It is never reset or replaced, so every insert on one instance lands in the same stream
        /// and blocks accumulate in call order.
        /// </summary>
        private readonly MemoryStream stream = new MemoryStream();

        public void insertParamData(byte[] data, ParameterDataType type)
        {
            // The writer is not disposed: BinaryWriter's Dispose closes the stream it wraps by
            // default, which would make the next insert on this instance throw.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((int)type);
            // A null array is written as length 0, so it reads back as an empty array rather than
            // null. Example: 3 bytes under LOCAL_IL (code 1) append 01 00 00 00, then 03 00 00 00,
            // then the 3 bytes, 11 bytes in all.
            writer.Write(data == null ? 0 : data.Length);
            if (data != null)
                writer.Write(data);
            writer.Flush();
        }

        public byte[] getBinStream()
        {
            return stream.ToArray();
        }

        public void retrieveParamData(byte[] bin_stream)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(bin_stream)))
            {
                // A block needs at least its 8 header bytes, and fewer trailing bytes end the loop
                // unread. Fields are not cleared first, so a field whose block is absent keeps
                // whatever value it already had.
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    ParameterDataType type = (ParameterDataType)reader.ReadInt32();
                    // ReadBytes returns fewer bytes than asked when the stream ends early, so a
                    // truncated last block yields a shorter array. A negative length throws
                    // ArgumentOutOfRangeException.
                    byte[] data = reader.ReadBytes(reader.ReadInt32());
                    // A code outside the enum matches no case, so its bytes are consumed and
                    // dropped. When a code repeats, the later block overwrites the earlier one.
                    switch (type)
                    {
                        case ParameterDataType.FREQ_SWEEP: freq_sweep = data; break;
                        case ParameterDataType.LOCAL_IL: loc_IL = data; break;
                        case ParameterDataType.LOCAL_RL: loc_RL = data; break;
                        case ParameterDataType.LOCAL_NEXT: loc_NEXT = data; break;
                        case ParameterDataType.LOCAL_ACRF: loc_ACRF = data; break;
                        case ParameterDataType.REM_RL: rem_RL = data; break;
                        case ParameterDataType.REM_NEXT: rem_NEXT = data; break;
                        case ParameterDataType.REM_ACRF: rem_ACRF = data; break;
                        case ParameterDataType.LOCAL_RL_PHASE: loc_RL_phase = data; break;
                        case ParameterDataType.LOCAL_NEXT_PHASE: loc_NEXT_phase = data; break;
                        case ParameterDataType.LIMIT_IL: limit_IL = data; break;
                        case ParameterDataType.LIMIT_RL: limit_RL = data; break;
                        case ParameterDataType.LIMIT_NEXT: limit_NEXT = data; break;
                        case ParameterDataType.LIMIT_PSNEXT: limit_PSNEXT = data; break;
                        case ParameterDataType.LIMIT_ACRF: limit_ACRF = data; break;
                        case ParameterDataType.LIMIT_PSACRF: limit_PSACRF = data; break;
                        case ParameterDataType.LIMIT_ACRN: limit_ACRN = data; break;
                        case ParameterDataType.LIMIT_PSACRN: limit_PSACRN = data; break;
                        case ParameterDataType.LOCATOR_NEXT_POS: locator_NEXT_pos = data; break;
                        case ParameterDataType.LOCATOR_NEXT_DATA: locator_NEXT_data = data; break;
                        case ParameterDataType.LOCATOR_RL_POS: locator_RL_pos = data; break;
                        case ParameterDataType.LOCATOR_RL_DATA: locator_RL_data = data; break;
                    }
                }
            }
        }
    }
}
