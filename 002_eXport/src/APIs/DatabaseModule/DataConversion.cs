/*
 * Packs float, int, short and enum arrays into byte arrays and unpacks them again. It also rounds
 * values, copies buffers to and from unmanaged memory, and rewrites worst-margin points. Overloads
 * that take total_freq_pts scale floats by 10, truncate them to short, and lay each array out as a
 * block of total_freq_pts points. deltaCompressShort then encodes those blocks, and the matching
 * readers run deltaDecompressShort and divide by 10, so one decimal place survives. When the first
 * short equals LIMIT_PLOT_COMPRESSION_FLAG times 10, the shorts are stored raw at 2 bytes each,
 * and readers test the first two bytes before choosing a decoder. Decoded per-point arrays have
 * 2300 elements, so total_freq_pts must not exceed 2300.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace eXport.APIs.DatabaseModule
{
    /// <summary>
    /// Holds only constants and static methods with no shared state; every method works solely on
    /// the arrays and values passed to it.
    /// </summary>
    class DataConversion
    {
        public const short LIMIT_BOUND_MAX = 120;
        public const short LIMIT_BOUND_MIN = -120;

        /// <summary>
        /// Multiplied by 10 this gives -10010, the first-short marker that switches encoding and
        /// decoding to the raw 2-byte layout; in the float path it corresponds to a first input
        /// value of -1001.
        /// </summary>
        public const short LIMIT_PLOT_COMPRESSION_FLAG = -1001;

        /// <summary>
        /// Uncompressed form: concatenates the arrays in the order 12, 36, 45, 78 and copies their
        /// raw 4-byte floats with no scaling, so four 100-point arrays give 1600 bytes. The
        /// compressed overload below uses a different layout, and the two outputs are not
        /// interchangeable.
        /// </summary>
        public static byte[] getBytesForPairWise(float[] pair12, float[] pair36, float[] pair45, float[] pair78)
        {
            float[] float_data = new float[pair12.Length + pair36.Length + pair45.Length + pair78.Length];

            Array.Copy(pair12, 0, float_data, 0, pair12.Length);
            Array.Copy(pair36, 0, float_data, pair12.Length, pair36.Length);
            Array.Copy(pair45, 0, float_data, pair36.Length + pair12.Length, pair45.Length);
            Array.Copy(pair78, 0, float_data, pair45.Length + pair36.Length + pair12.Length, pair78.Length);

            byte[] data = new byte[float_data.Length * 4];

            Buffer.BlockCopy(float_data, 0, data, 0, data.Length);

            return data;
        }

        /// <summary>
        /// Compressed form: multiplies the first total_freq_pts values of each input by 10 in
        /// place, so the caller's arrays come back scaled. It then places them as four consecutive
        /// blocks and delta-compresses them, so 500 points give 2000 shorts and 4 × 501 = 2004
        /// bytes.
        /// </summary>
        public static byte[] getBytesForPairWise(float[] pair12, float[] pair36, float[] pair45, float[] pair78, int total_freq_pts)
        {
            float[] float_data = new float[total_freq_pts * 4];

            // Each input must hold at least total_freq_pts values, or the loop runs past its end.
            for(int i = 0; i < total_freq_pts; i++)
            {
                pair12[i] *= 10;
                pair36[i] *= 10;
                pair45[i] *= 10;
                pair78[i] *= 10;
            }

            Array.Copy(pair12, 0, float_data, 0, total_freq_pts);
            Array.Copy(pair36, 0, float_data, total_freq_pts, total_freq_pts);
            Array.Copy(pair45, 0, float_data, total_freq_pts * 2, total_freq_pts);
            Array.Copy(pair78, 0, float_data, total_freq_pts * 3, total_freq_pts);

            // The conversion to short truncates toward zero, so 1.27 becomes 12.7, then 12, and
            // reads back as 1.2.
            return (deltaCompressShort(getShortForFloatArray(float_data), total_freq_pts) );
        }

        /// <summary>
        /// Uncompressed form for six arrays: copies them back to back in parameter order as raw
        /// 4-byte floats, giving 4 bytes per element of the combined length.
        /// </summary>
        public static byte[] getBytesForPairCombo(float[] pair1236, float[] pair1245, float[] pair1278,
                                                    float[] pair3645, float[] pair3678, float[] pair4578)
        {
            float[] float_data = new float[pair1236.Length + pair1245.Length + pair1278.Length +
                                           pair3645.Length + pair3678.Length + pair4578.Length];

            Array.Copy(pair1236, 0, float_data, 0, pair1236.Length);
            Array.Copy(pair1245, 0, float_data, pair1236.Length, pair1245.Length);
            Array.Copy(pair1278, 0, float_data, pair1245.Length + pair1236.Length, pair1278.Length);
            Array.Copy(pair3645, 0,float_data, pair1278.Length + pair1245.Length + pair1236.Length, pair3645.Length);
            Array.Copy(pair3678, 0, float_data, pair3645.Length + pair1278.Length + pair1245.Length + pair1236.Length, pair3678.Length);
            Array.Copy(pair4578, 0, float_data, pair3678.Length + pair3645.Length + pair1278.Length + 
                                                    pair1245.Length + pair1236.Length, pair4578.Length);

            byte[] data = new byte[float_data.Length * 4];

            Buffer.BlockCopy(float_data, 0, data, 0, data.Length);

            return data;
        }
        /// <summary>
        /// Compressed form for six arrays: the first total_freq_pts values of each caller array are
        /// multiplied by 10 in place, then stored as six blocks of total_freq_pts + 1 bytes, so 500
        /// points give 3006 bytes.
        /// </summary>
        public static byte[] getBytesForPairCombo(float[] pair1236, float[] pair1245, float[] pair1278,
                                                    float[] pair3645, float[] pair3678, float[] pair4578, int total_freq_pts)
        {
            float[] float_data = new float[total_freq_pts * 6];

            for (int i = 0; i < total_freq_pts; i++)
            {
                pair1236[i] *= 10;
                pair1245[i] *= 10;
                pair1278[i] *= 10;
                pair3645[i] *= 10;
                pair3678[i] *= 10;
                pair4578[i] *= 10;
            }

            Array.Copy(pair1236, 0, float_data, 0, total_freq_pts);
            Array.Copy(pair1245, 0, float_data, total_freq_pts, total_freq_pts);
            Array.Copy(pair1278, 0, float_data, total_freq_pts * 2, total_freq_pts);
            Array.Copy(pair3645, 0, float_data, total_freq_pts * 3, total_freq_pts);
            Array.Copy(pair3678, 0, float_data, total_freq_pts * 4, total_freq_pts);
            Array.Copy(pair4578, 0, float_data, total_freq_pts * 5, total_freq_pts);

            return (deltaCompressShort(getShortForFloatArray(float_data), total_freq_pts));
        }

        /// <summary>
        /// Encodes only the first six arrays through the uncompressed getBytesForPairCombo;
        /// pair7812 and the five parameters after it are not read. The returned array is a fresh
        /// copy of that output.
        /// </summary>
        public static byte[] getBytesForPairComboACRF(float[] pair1278, float[] pair3612, float[] pair4512,
                                                        float[] pair4536, float[] pair7836, float[] pair7845,
                                                        float[] pair7812, float[] pair1236, float[] pair1245,
                                                        float[] pair3645, float[] pair3678, float[] pair4578)
        {
            byte[] pair_combo = getBytesForPairCombo(pair1278, pair3612, pair4512, pair4536, pair7836, pair7845);
            byte[] data  = new byte[pair_combo.Length];

            Array.Copy(pair_combo, 0, data, 0, pair_combo.Length);
            
            return data;
        }
        /// <summary>
        /// Compressed counterpart: scales and delta-codes the first six arrays in place, just as
        /// the seven-argument getBytesForPairCombo does, and returns a copy of the result.
        /// getPairComboACRFFromByteArray reads this layout back.
        /// </summary>
        public static byte[] getBytesForPairComboACRF(float[] pair1278, float[] pair3612, float[] pair4512,
                                                        float[] pair4536, float[] pair7836, float[] pair7845,
                                                        float[] pair7812, float[] pair1236, float[] pair1245,
                                                        float[] pair3645, float[] pair3678, float[] pair4578, int total_freq_pts)
        {
            byte[] pair_combo = getBytesForPairCombo(pair1278, pair3612, pair4512, pair4536, pair7836, pair7845, total_freq_pts);
            byte[] data = new byte[pair_combo.Length];
            Array.Copy(pair_combo, 0, data, 0, pair_combo.Length);
            return data;
        }


        /// <summary>
        /// Copies the raw 4-byte ints with no scaling; getIntArrayFromByteArray reverses it.
        /// </summary>
        public static byte[] getBytesForIntArray(int[] int_arr)
        {
            byte[] data = new byte[int_arr.Length * 4];

            Buffer.BlockCopy(int_arr, 0, data, 0, data.Length);

            return data;
        }

        /// <summary>
        /// Stores each enum member as its underlying int value, 4 bytes per element;
        /// getEnumFromByteArray reverses this.
        /// </summary>
        public static byte[] getBytesForEnumArray(eXport.Structure.CommonStructure.ResultType[] enum_array)
        {
            int[] int_arr = new int[enum_array.Length];
            byte[] data = new byte[enum_array.Length * 4];

            for (int i = 0; i < enum_array.Length; i++)
                int_arr[i] = (int)enum_array[i];


            Buffer.BlockCopy(int_arr, 0, data, 0, data.Length);

            return data;
        }

        /// <summary>
        /// Copies only the first total_freq_pts ints; int_arr must hold at least that many, or
        /// BlockCopy throws.
        /// </summary>
        public static byte[] getBytesForIntArray(int[] int_arr, int total_freq_pts)
        {
            byte[] data = new byte[total_freq_pts * 4];

            Buffer.BlockCopy(int_arr, 0, data, 0, data.Length);

            return data;
        }

        /// <summary>
        /// Run-length encodes a frequency list as the first value followed by (spacing, count)
        /// pairs. For example, 100, 110, 120, 130, 150 becomes 100, 10, 3, 20, 1, and
        /// getStepSizeFromByte expands it back.
        /// </summary>
        public static byte[] getBytesForStepSize(int[] int_arr, int total_freq_pts)
        {
            List<int> compressed_arr = new List<int>();
            int freq_spacing = 0, last_frequency = 0;

            for (int i = 0; i < total_freq_pts; i++)
            {
                // The first point is stored as an absolute value; every later entry describes
                // steps relative to it.
                if (i == 0)
                {
                    compressed_arr.Add(int_arr[i]);
                    last_frequency = int_arr[i];
                    continue; 
                }
                else if (int_arr[i] - last_frequency == freq_spacing)
                    compressed_arr[compressed_arr.Count - 1]++;
                else
                {
                    // A spacing that differs from the current run opens a new (spacing, 1) pair;
                    // when a step repeats the current spacing, the count at the end of the list is
                    // incremented instead.
                    freq_spacing = int_arr[i] - last_frequency;
                    
                    compressed_arr.Add(freq_spacing);
                    compressed_arr.Add(1);
                }
                // In both branches this sets last_frequency to int_arr[i], so each step is
                // measured from the previous point.
                last_frequency += freq_spacing;
            }

            // Each int in the compressed list becomes 4 bytes, so the example above gives 20
            // bytes.
            int_arr = compressed_arr.ToArray();

            byte[] data = new byte[int_arr.Length * 4];
            Buffer.BlockCopy(int_arr, 0, data, 0, data.Length);

            return data;
        }

        public static byte[] getBytesForShortArray(short[] s_arr)
        {
            byte[] data = new byte[s_arr.Length * 2];

            Buffer.BlockCopy(s_arr, 0, data, 0, data.Length);

            return data;
        }

        /// <summary>
        /// Copies only the first total_freq_pts shorts, 2 bytes each; s_arr must hold at least that
        /// many.
        /// </summary>
        public static byte[] getBytesForShortArray(short[] s_arr, int total_freq_pts)
        {
            byte[] data = new byte[total_freq_pts * 2];

            Buffer.BlockCopy(s_arr, 0, data, 0, data.Length);

            return data;
        }
        
        /// <summary>
        /// Raw float copy, 4 bytes per element, with no scaling; getFloatArrayFromByteArray(byte[])
        /// reverses it.
        /// </summary>
        public static byte[] getBytesForFloatArray(float[] f_arr)
        {
            byte[] data = new byte[f_arr.Length * 4];

            Buffer.BlockCopy(f_arr, 0, data, 0, data.Length);

            return data;
        }
        /// <summary>
        /// Scales the values into a fixed 2300-slot buffer, leaving the caller's array untouched,
        /// so total_freq_pts must be at most 2300. All 2300 slots are compressed with a block size
        /// of total_freq_pts. With 2300 points this gives one 2301-byte block; with 1000 points two
        /// whole blocks (2002 bytes) are written into a 2302-byte array.
        /// </summary>
        public static byte[] getBytesForFloatArray(float[] f_arr, int total_freq_pts)
        {
            float[] a = new float[2300];
            for (int i = 0; i < total_freq_pts; i++)
            {
                a[i] = f_arr[i] * 10;
            }

            // If f_arr[0] is -1001, the first short is -10010, and all 2300 slots are stored raw
            // as 4600 bytes instead of being delta-coded.
            return (deltaCompressShort(getShortForFloatArray(a), total_freq_pts));
        }

        /// <summary>
        /// Truncates toward zero, so 12.7 becomes 12 and -12.7 becomes -12.
        /// </summary>
        public static short[] getShortForFloatArray(float[] f_arr)
        {
            short[] s_arr = new short[f_arr.Length];

            for (int i = 0; i < f_arr.Length; i++)
            {
                s_arr[i] = (short)f_arr[i];
            }

            return s_arr;
        }

        /// <summary>
        /// Multiplies by 10 before the cast, so 25 becomes 250; the result fits a short only for
        /// inputs from -3276 to 3276.
        /// </summary>
        public static short[] getShortForIntArray(int[] i_arr)
        {
            short[] s_arr = new short[i_arr.Length];

            for (int i = 0; i < i_arr.Length; i++)
            {
                s_arr[i] = (short)(i_arr[i] * 10);
            }

            return s_arr;
        }


        /// <summary>
        /// Same as the overload above, but converts only the first total_freq_pts values, and the
        /// output has exactly that length.
        /// </summary>
        public static short[] getShortForIntArray(int[] i_arr, int total_freq_pts)
        {
            short[] s_arr = new short[total_freq_pts];

            for (int i = 0; i < total_freq_pts; i++)
            {
                s_arr[i] = (short)(i_arr[i] * 10);
            }

            return s_arr;
        }


        public static void getPairWiseFromByteArray(out float[] pair12, out float[] pair36, out float[] pair45, out float[] pair78, int total_freq_pts, byte[] b_array)
        {
            short[] s_data;

            // Decoded block k holds pair k, in the order 12, 36, 45, 78 used by the compressed
            // getBytesForPairWise; each block starts at a multiple of total_freq_pts.
            s_data = deltaDecompressShort(b_array, total_freq_pts);

            pair12 = new float[2300];
            pair36 = new float[2300];
            pair45 = new float[2300];
            pair78 = new float[2300];


            // A null b_array makes s_data null, so the four outputs stay as zero-filled 2300-point
            // arrays.
            if (s_data != null)
            {
                for (int i = 0; i < total_freq_pts; i++)
                {
                    // Dividing by 10 undoes the encoder's scaling, so a stored 123 reads back as
                    // 12.3.
                    pair12[i] = s_data[i] / 10.0f;
                    pair36[i] = s_data[i + total_freq_pts] / 10.0f;
                    pair45[i] = s_data[i + total_freq_pts * 2] / 10.0f;
                    pair78[i] = s_data[i + total_freq_pts * 3] / 10.0f;
                }
            }

        }

        public static void getPairComboFromByteArray(out float[] pair1236, out float[] pair1245, out float[] pair1278,
                                                    out float[] pair3645, out float[] pair3678, out float[] pair4578, int total_freq_pts, byte[] b_array)
        {
            short[] s_data;

            // Expects the six-block layout written by the compressed getBytesForPairCombo, with
            // blocks in parameter order.
            s_data = deltaDecompressShort(b_array, total_freq_pts);

            pair1236 = new float[2300];
            pair1245 = new float[2300];
            pair1278 = new float[2300];
            pair3645 = new float[2300];
            pair3678 = new float[2300];
            pair4578 = new float[2300];

            // When s_data is null, all six outputs remain zero-filled 2300-point arrays.
            if (s_data != null)
            {
                for (int i = 0; i < total_freq_pts; i++)
                {
                    pair1236[i] = (s_data[i] / 10.0f);
                    pair1245[i] = (s_data[i + total_freq_pts] / 10.0f);
                    pair1278[i] = (s_data[i + total_freq_pts * 2] / 10.0f);
                    pair3645[i] = (s_data[i + total_freq_pts * 3] / 10.0f);
                    pair3678[i] = (s_data[i + total_freq_pts * 4] / 10.0f);
                    pair4578[i] = (s_data[i + total_freq_pts * 5] / 10.0f);
                }
            }
        }

        /// <summary>
        /// Decodes six blocks into the first six outputs, in the order used by the compressed
        /// getBytesForPairComboACRF; pair7812 and the five outputs after it are returned as
        /// zero-filled 2300-point arrays.
        /// </summary>
        public static void getPairComboACRFFromByteArray(out float[] pair1278, out float[] pair3612, out float[] pair4512, out float[] pair4536,
                                                            out float[] pair7836, out float[] pair7845, out float[] pair7812,
                                                            out float[] pair1236, out float[] pair1245, out float[] pair3645,
                                                            out float[] pair3678, out float[] pair4578, int total_freq_pts, byte[] b_array)
        {

            byte[] temp_array = new byte[b_array.Length];
            Buffer.BlockCopy(b_array, 0, temp_array, 0, b_array.Length);

            getPairComboFromByteArray(out pair1278, out pair3612, out pair4512, out pair4536,
                                        out pair7836, out pair7845, total_freq_pts, temp_array);

            pair7812 = new float[2300];
            pair1236 = new float[2300];
            pair1245 = new float[2300];
            pair3645 = new float[2300];
            pair3678 = new float[2300];
            pair4578 = new float[2300];
        }

        public static float[] getFloatArrayFromByteArray(int total_freq_pts, byte[] b_array)
        {
            short[] data = null;
            // Reads the first two bytes as a little-endian short, so b_array must be non-null and
            // at least two bytes long. A value of -10010 marks the raw layout written when the
            // first input value was -1001.
            if ((short)((b_array[1] << 8) | b_array[0]) == LIMIT_PLOT_COMPRESSION_FLAG * 10)
            {
                // Raw path: the result is -1001 followed by every remaining short divided by 10,
                // so its length comes from the byte count, not total_freq_pts. For example, 4600
                // bytes give 2300 values. The byte length must be even, or the last read runs past
                // the end.
                List<float> ret_data = new List<float>(100);
                ret_data.Add(LIMIT_PLOT_COMPRESSION_FLAG);
                for (int i = 2; i < b_array.Length; i += 2)
                {
                    short val = (short)((b_array[i + 1] << 8) | b_array[i]);
                    ret_data.Add(val / 10.0f);
                }
                return (ret_data.ToArray());
            }
            else
            {
                // Delta path: returns a 2300-element array with the first total_freq_pts decoded
                // values divided by 10 and zeros after them.
                data = deltaDecompressShort(b_array, total_freq_pts);
                float[] f_data = new float[2300];

                for (int i = 0; i < total_freq_pts; i++)
                {
                    f_data[i] = data[i] / 10.0f;
                }

                return f_data;
            }
        }

        public static int[] getIntArrayFromByteArray(byte[] b_array)
        {
            // The byte length must be a multiple of 4; otherwise the copy count exceeds the
            // destination size and BlockCopy throws.
            int[] data = new int[b_array.Length / 4];

            Buffer.BlockCopy(b_array, 0, data, 0, b_array.Length);

            return data;
        }

        public static short[] getShortArrayFromByteArray(byte[] b_array)
        {
            // The byte length must be even for the same reason; BlockCopy needs the whole count to
            // fit in the destination.
            short[] data = new short[b_array.Length / 2];

            Buffer.BlockCopy(b_array, 0, data, 0, b_array.Length);

            return data;
        }

        public static float[] getFloatArrayFromByteArray(byte[] b_array)
        {
            // Same rule as the int reader: the length must be a multiple of 4, or BlockCopy
            // throws.
            float[] data = new float[b_array.Length / 4];

            Buffer.BlockCopy(b_array, 0, data, 0, b_array.Length);

            return data;
        }

        public static eXport.Structure.CommonStructure.ResultType[] getEnumFromByteArray(byte[] b_array)
        {
            eXport.Structure.CommonStructure.ResultType[] data = new eXport.Structure.CommonStructure.ResultType[b_array.Length / 4];

            int[] int_data = new int[b_array.Length / 4];
            Buffer.BlockCopy(b_array, 0, int_data, 0, b_array.Length);

            // Enum casts do not check values, so ints that match no declared member pass through
            // unchanged.
            for(int i = 0; i < data.Length; i++)
                data[i] = (eXport.Structure.CommonStructure.ResultType)int_data[i];


            return data;
        }

        /// <summary>
        /// Expands the run-length list from getBytesForStepSize into a 2300-element array; the
        /// number of points comes from the counts in the stream, and the slots beyond them stay
        /// zero.
        /// </summary>
        public static int[] getStepSizeFromByte(byte[] b_arr, int total_freq_pts)
        {
            int[] decompressed_arr = new int[2300];
            int index = 0;

            System.IO.MemoryStream ms = new System.IO.MemoryStream(b_arr);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
            // The first int is the absolute starting frequency; b_arr must hold at least 4 bytes.
            decompressed_arr[index] = (br.ReadInt32());
            index++;

            // Reads (spacing, count) pairs until the stream ends; each pair appends count points,
            // each one spacing above the point before. For example, 100, 10, 3, 20, 1 becomes 100,
            // 110, 120, 130, 150. The total must stay within 2300 points.
            while (ms.Position != ms.Length)
            {
                int freq_spacing = br.ReadInt32();
                int multiplier = br.ReadInt32();

                for (int i = 0; i < multiplier; i++)
                {
                    decompressed_arr[index] = decompressed_arr[index - 1] + freq_spacing;
                    index++;
                }               
            }

            return decompressed_arr;
        }

        /// <summary>
        /// Raw writer used when the first short carries the marker: each short becomes 2 bytes,
        /// block by block. Only whole blocks of total_freq_pts are written, and any bytes for a
        /// trailing partial block stay zero.
        /// </summary>
        private static byte[] shortArrayToByteArray(short[] s_arr, int total_freq_pts)
        {
            int index = 0;
            byte[] data = new byte[s_arr.Length * 2];

            short actual_data_in_short = 0;


            for (int i = 0; i < (s_arr.Length / total_freq_pts); i++)
            {
                for (int j = 0; j < total_freq_pts; j++)
                {
                    actual_data_in_short = s_arr[j + (total_freq_pts * i)];
                    // BitConverter uses the machine's byte order, and byteArrayToShortArray reads
                    // the bytes back with that same order.
                    System.Array.Copy(BitConverter.GetBytes(actual_data_in_short), 0, data, index, Marshal.SizeOf(typeof(short)));
                    index += 2;
                }
            }
            return (data);
        }

        /// <summary>
        /// Encodes each block of total_freq_pts shorts as one 2-byte first value followed by one
        /// signed byte per later point. For example, 100, 105, 98 becomes the bytes for 100, then
        /// 5, then 249 (read as -7): four bytes in total.
        /// </summary>
        private static byte[] deltaCompressShort(short[] s_arr, int total_freq_pts)
        {
            byte[] data = null;

            // A null input returns null.
            if (s_arr != null)
            {
                // Only the first short of the whole array is checked; if it equals -10010, every
                // block is written raw instead of delta-coded.
                if (s_arr[0] == LIMIT_PLOT_COMPRESSION_FLAG * 10)
                    return shortArrayToByteArray(s_arr, total_freq_pts);

                int index = 0;

                //add one for full byte for first value of every total point
                int total_point_of_change = total_freq_pts + 1;

                // Each block of total_freq_pts shorts takes total_freq_pts + 1 bytes, so 4 blocks
                // of 500 points need 2004 bytes.
                data = new byte[((total_point_of_change) * s_arr.Length) / (total_freq_pts)];
                short actually_point = 0;
                for (int i = 0; i < (s_arr.Length / total_freq_pts); i++)
                {
                    for (int j = 0; j < total_freq_pts; j++)
                    {

                        // save first value
                        if (j == 0)
                        {
                            // The first point of each block resets the running value, so clamping
                            // in one block never affects the next.
                            actually_point = s_arr[j + (total_freq_pts * i)];
                            System.Array.Copy(BitConverter.GetBytes(actually_point), 0, data, index, Marshal.SizeOf(typeof(short)));
                            index += 2;
                        }
                        //delta compress the remaining points
                        else
                        {
                            // Rises greater than 127 are clamped to 127, the largest positive
                            // signed byte.
                            if (s_arr[j + (total_freq_pts * i)] >= actually_point)
                            {
                                if (s_arr[j + (total_freq_pts * i)] - actually_point > 127)
                                {
                                    data[index] = 127;
                                }
                                else
                                {
                                    data[index] = (byte)(s_arr[j + (total_freq_pts * i)] - actually_point);
                                }
                            }
                            else
                            {
                                // Falls greater than 128 are clamped to 128, which reads back as
                                // -128. Smaller falls are stored as 256 plus the negative
                                // difference, the signed byte's two's-complement form.
                                if (s_arr[j + (total_freq_pts * i)] - actually_point < -128)
                                {
                                    data[index] = 128;
                                }
                                else
                                {
                                    data[index] = (byte)(256 + s_arr[j + (total_freq_pts * i)] - actually_point);
                                }
                            }

                            // Adds the delta actually stored, so actually_point always matches
                            // what the decoder rebuilds. A clamped jump is made up over the
                            // following points; for example, 0, 300, 300 decodes as 0, 127, 254.
                            actually_point += (sbyte)data[index];

                            index++;
                        }
                    }
                }
            }

            return (data);
        }


        /// <summary>
        /// Every slot of each block is filled from the raw layout. Index steps 2 bytes per value.
        /// </summary>
        private static short[] byteArrayToShortArray(byte[] b_arr, int total_freq_pts)
        {
            int index = 0;
            // Shorts after the last whole block stay zero: 8 bytes with total_freq_pts of 3 give
            // four shorts, and the last one is 0.
            short[] data = new short[b_arr.Length / 2];


            for (int i = 0; i < (data.Length / total_freq_pts); i++)
            {
                for (int j = 0; j < total_freq_pts; j++)
                {
                    data[j + (i * total_freq_pts)] = (BitConverter.ToInt16(b_arr, index));
                    index += 2;
                }
            }
            return (data);
        }

        private static short[] deltaDecompressShort(byte[] b_arr, int total_freq_pts)
        {
            int index = 0;
            short[] data = null;

            // A null input returns null, which the pair readers turn into zero-filled outputs.
            if (b_arr != null)
            {
                //check if the byte array is in raw format
                short raw_val = BitConverter.ToInt16(b_arr, 0);
                // This check mirrors the one in deltaCompressShort, so data encoded raw is decoded
                // raw.
                if (raw_val == LIMIT_PLOT_COMPRESSION_FLAG * 10)
                    return byteArrayToShortArray(b_arr, total_freq_pts);

                int total_point_of_change = total_freq_pts + 1;

                // Inverts the size rule of deltaCompressShort: 2004 bytes with 500 points give
                // 2000 shorts.
                data = new short[(total_freq_pts * b_arr.Length) / (total_point_of_change)];

                // Bytes after the last whole block of total_freq_pts + 1 bytes are ignored.
                for (int i = 0; i < (b_arr.Length / total_point_of_change); i++)
                {
                    for (int j = 0; j < total_freq_pts; j++)
                    {

                        //save first value
                        if (j == 0)
                        {
                            // Reads the block's 2-byte starting value; every later point adds its
                            // signed-byte delta to the point before it.
                            data[j + (i * total_freq_pts)] = BitConverter.ToInt16(b_arr, index);
                            index += 2;
                        }
                        else
                        {
                            //increase/decrease the old by the sbyte value
                            data[j + (i * total_freq_pts)] = (short)(data[j - 1 + (i * total_freq_pts)] + ((sbyte)b_arr[index]));
                            index++;
                        }
                    }
                }
            }

            return (data);
        }

        /// <summary>
        /// Returns a copy of the array in unmanaged memory, which the collector does not move; the
        /// caller frees it with Marshal.FreeHGlobal.
        /// </summary>
        public static unsafe void *pMessageFromArray(byte[] array)
        {
            unsafe
            {
                // The allocation matches the array length exactly, and the pointer carries no
                // length, so the receiver must be given the size separately.
                IntPtr ptr = Marshal.AllocHGlobal(array.Length);
                Marshal.Copy(array, 0, ptr, array.Length);
                void* ptr2 = ptr.ToPointer();
                return ptr2;
            }
        }


        public static unsafe byte[] pMessageToArray(void* pMsg, int size)
        {
            // A negative size throws here, before the try block is reached.
            byte[] array = new byte[size];
            IntPtr msg = new IntPtr(pMsg);

            // Any exception from the copy, for example from a null pointer, is caught and null is
            // returned instead of being thrown.
            try
            {
                Marshal.Copy(msg, array, 0, size);
            }
            catch (Exception)
            {
                return null;
            }
            return array;
        }

        public static double roundOneDecimal(float value)
        {
            int tenth_round;
            if (value >= 0)
            {
                // Adding or subtracting 0.5 before truncating rounds halves away from zero: 1.24
                // gives 12.9, truncated to 12 (1.2), and -1.26 gives -13.1, truncated to -13
                // (-1.3).
                tenth_round = (int)((value * 10) + 0.5);
            }
            else
            {
                tenth_round = (int)((value * 10) - 0.5);
            }

            // The float quotient is only close to the tenth; rounding the widened double to one
            // decimal gives the nearest double with one decimal, such as 0.3 instead of about
            // 0.30000001.
            return Math.Round(tenth_round / 10.0f, 1, MidpointRounding.AwayFromZero);
        }

        public static short roundtwodecimalToShort(float value)
        {
            // Math.Round uses round-half-to-even by default, and the cast then truncates, so 1.234
            // becomes 123. The result fits a short only up to ±327.67.
            return ((short)(Math.Round(value, 2) * 100));
        }

        public static short roundthreedecimalToShort(float value)
        {
            // Same scheme in thousandths: 2.5 becomes 2500, and the result fits a short only up to
            // ±32.767.
            return ((short)(Math.Round(value, 3) * 1000));
        }

        /// <summary>
        /// For each pair, in the order 12, 36, 45, 78, a margin below 99999 overwrites the value at
        /// that margin's frequency index with the margin plus the shared limit at the same index.
        /// Margins of 99999 or more leave the array unchanged. For example, limit[5] = -20 with a
        /// margin of 3 at index 5 sets pair12[5] to -17.
        /// </summary>
        public static void recalculatePairWiseValueFromMargin(float[] pair12, float[] pair36,
                                                                float[] pair45, float[] pair78,
                                                                float[] limit, float[] f_worst_margin,
                                                            int[] i_worst_margin_freq)
        {
            if (f_worst_margin[0] < 99999f)
                pair12[i_worst_margin_freq[0]] = f_worst_margin[0] + limit[i_worst_margin_freq[0]];
            if (f_worst_margin[1] < 99999f)
                pair36[i_worst_margin_freq[1]] = f_worst_margin[1] + limit[i_worst_margin_freq[1]];
            if (f_worst_margin[2] < 99999f)
                pair45[i_worst_margin_freq[2]] = f_worst_margin[2] + limit[i_worst_margin_freq[2]];
            if (f_worst_margin[3] < 99999f)
                pair78[i_worst_margin_freq[3]] = f_worst_margin[3] + limit[i_worst_margin_freq[3]];
        }

        /// <summary>
        /// Same as recalculatePairWiseValueFromMargin, except the value is the limit minus the
        /// margin, so the same numbers give -23.
        /// </summary>
        public static void recalculateILPairWiseValueFromMargin(float[] pair12, float[] pair36,
                                                                float[] pair45, float[] pair78,
                                                                float[] limit, float[] f_worst_margin,
                                                                int[] i_worst_margin_freq)
        {
            if (f_worst_margin[0] < 99999f)
                pair12[i_worst_margin_freq[0]] = -f_worst_margin[0] + limit[i_worst_margin_freq[0]];
            if (f_worst_margin[1] < 99999f)
                pair36[i_worst_margin_freq[1]] = -f_worst_margin[1] + limit[i_worst_margin_freq[1]];
            if (f_worst_margin[2] < 99999f)
                pair45[i_worst_margin_freq[2]] = -f_worst_margin[2] + limit[i_worst_margin_freq[2]];
            if (f_worst_margin[3] < 99999f)
                pair78[i_worst_margin_freq[3]] = -f_worst_margin[3] + limit[i_worst_margin_freq[3]];
        }

        /// <summary>
        /// Six margin slots, in parameter order from pair1236 to pair4578, each written as margin
        /// plus limit at its own frequency index; slots of 99999 or more are skipped.
        /// </summary>
        public static void recalculatePairComboValueFromMargin(float[] pair1236, float[] pair1245,
                                                                float[] pair1278, float[] pair3645,
                                                                float[] pair3678, float[] pair4578,
                                                                float[] limit, float[] f_worst_margin,
                                                                int[] i_worst_margin_freq)
        {
            if (f_worst_margin[0] < 99999f)
                pair1236[i_worst_margin_freq[0]] = f_worst_margin[0] + limit[i_worst_margin_freq[0]];
            if (f_worst_margin[1] < 99999f)
                pair1245[i_worst_margin_freq[1]] = f_worst_margin[1] + limit[i_worst_margin_freq[1]];
            if (f_worst_margin[2] < 99999f)
                pair1278[i_worst_margin_freq[2]] = f_worst_margin[2] + limit[i_worst_margin_freq[2]];
            if (f_worst_margin[3] < 99999f)
                pair3645[i_worst_margin_freq[3]] = f_worst_margin[3] + limit[i_worst_margin_freq[3]];
            if (f_worst_margin[4] < 99999f)
                pair3678[i_worst_margin_freq[4]] = f_worst_margin[4] + limit[i_worst_margin_freq[4]];
            if (f_worst_margin[5] < 99999f)
                pair4578[i_worst_margin_freq[5]] = f_worst_margin[5] + limit[i_worst_margin_freq[5]];
        }

        /// <summary>
        /// Twelve margin slots, where slot k belongs to the k-th array parameter (0 is pair1278, 11
        /// is pair4578), even though the statements run in a different order.
        /// </summary>
        public static void recalculatePairComboACRFValueFromMargin(float[] pair1278, float[] pair3612,
                                                                float[] pair4512, float[] pair4536,
                                                                float[] pair7836, float[] pair7845,
                                                                float[] pair7812, float[] pair1236,
                                                                float[] pair1245, float[] pair3645,
                                                                float[] pair3678, float[] pair4578,
                                                                float[] limit, float[] f_worst_margin,
                                                                int[] i_worst_margin_freq)
        {
            // Slots 7 to 11 and slot 0 update pair1236, pair1245, pair1278, pair3645, pair3678 and
            // pair4578.
            if (f_worst_margin[7] < 99999f)
                pair1236[i_worst_margin_freq[7]] = f_worst_margin[7] + limit[i_worst_margin_freq[7]];
            if (f_worst_margin[8] < 99999f)
                pair1245[i_worst_margin_freq[8]] = f_worst_margin[8] + limit[i_worst_margin_freq[8]];
            if (f_worst_margin[0] < 99999f)
                pair1278[i_worst_margin_freq[0]] = f_worst_margin[0] + limit[i_worst_margin_freq[0]];
            if (f_worst_margin[9] < 99999f)
                pair3645[i_worst_margin_freq[9]] = f_worst_margin[9] + limit[i_worst_margin_freq[9]];
            if (f_worst_margin[10] < 99999f)
                pair3678[i_worst_margin_freq[10]] = f_worst_margin[10] + limit[i_worst_margin_freq[10]];
            if (f_worst_margin[11] < 99999f)
                pair4578[i_worst_margin_freq[11]] = f_worst_margin[11] + limit[i_worst_margin_freq[11]];

            // Slots 1 to 6 update pair3612, pair4512, pair7812 (slot 6), pair4536, pair7836 and
            // pair7845.
            if (f_worst_margin[1] < 99999f)
                pair3612[i_worst_margin_freq[1]] = f_worst_margin[1] + limit[i_worst_margin_freq[1]];
            if (f_worst_margin[2] < 99999f)
                pair4512[i_worst_margin_freq[2]] = f_worst_margin[2] + limit[i_worst_margin_freq[2]];
            if (f_worst_margin[6] < 99999f)
                pair7812[i_worst_margin_freq[6]] = f_worst_margin[6] + limit[i_worst_margin_freq[6]];
            if (f_worst_margin[3] < 99999f)
                pair4536[i_worst_margin_freq[3]] = f_worst_margin[3] + limit[i_worst_margin_freq[3]];
            if (f_worst_margin[4] < 99999f)
                pair7836[i_worst_margin_freq[4]] = f_worst_margin[4] + limit[i_worst_margin_freq[4]];
            if (f_worst_margin[5] < 99999f)
                pair7845[i_worst_margin_freq[5]] = f_worst_margin[5] + limit[i_worst_margin_freq[5]];
        }
    }

}
