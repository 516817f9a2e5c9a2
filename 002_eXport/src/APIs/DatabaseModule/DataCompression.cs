/*
 * Compresses byte arrays with a native deflate library into a framed format and restores them. The
 * frame is a two-character ASCII marker, then the original length as four BitConverter bytes in
 * machine byte order, then the deflate output at level 9. Decompression checks the marker and the
 * minimum length, and rejects stored sizes beyond what the payload could inflate to. It also
 * requires the native routine to produce exactly the stored length. Both public methods return
 * null on any failure instead of throwing.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace eXport.APIs.DatabaseModule
{
    public class DataCompression
    {
        /// <summary>
        /// Native deflate entry point: writes at most nDst bytes into pDst and reports the bytes
        /// written through compress_size; callers treat any nonzero return as failure.
        /// </summary>
        [DllImport("pcMinizDll.dll")]
        internal static extern int compress(
                                      [MarshalAs(UnmanagedType.LPArray)] 
				      byte[] pDst, 
		                      uint nDst, 
		        	      [MarshalAs(UnmanagedType.LPArray)] 
				      byte[] pSrc, 
		        	      uint nSrc, 
		        	      ref uint compress_size,
                                      int level);

        /// <summary>
        /// Native inflate entry point: fills pDst up to nDst bytes and hands the produced count
        /// back through uncompress_size.
        /// </summary>
        [DllImport("pcMinizDll.dll")]
        internal static extern int uncompress(
                                        [MarshalAs(UnmanagedType.LPArray)]
                                        byte[] pDst,
                                        uint nDst,
                                        [MarshalAs(UnmanagedType.LPArray)]
                                        byte[] pSrc,
                                        uint nSrc,
                                        ref uint uncompress_size);

        private const string MAGIC_WORD = "Mz";//compressed steam would add this so in decompression we could know.

        private const ulong MAX_DEFLATE_RATIO = 1032;//deflate cannot expand a stream more than this many times.

        public static byte[] compressByteStream(byte[] uncompress_bytes)
        {
            // The output buffer is sized to the worst-case deflate bound, so data that deflate cannot shrink
            // still has room.
            var compressedArray = new byte[Math.Max(128L + (uncompress_bytes.Length * 110L) / 100, 128L + uncompress_bytes.Length + ((uncompress_bytes.Length / (31 * 1024)) + 1) * 5L)];
            uint compress_size = 0;
            // Level 9 is passed as the last argument; a nonzero status makes the method return
            // null.
            if (compress(compressedArray, (uint)compressedArray.Length, uncompress_bytes, (uint)uncompress_bytes.Length, ref compress_size, 9) != 0)
            {
                return null;
            }
            // The header takes 2 marker bytes plus 4 length bytes, so a 1000-byte input that
            // deflates to 300 bytes yields a 306-byte result.
            var resultBytes = new byte[compress_size + Marshal.SizeOf(typeof(uint)) + Encoding.ASCII.GetByteCount(MAGIC_WORD)];
            Array.Copy(Encoding.ASCII.GetBytes(MAGIC_WORD), 0, resultBytes, 0, Encoding.ASCII.GetByteCount(MAGIC_WORD));            
            // The length is written from an int and read back as a uint during decompression,
            // which matches for any non-negative array length.
            Array.Copy(BitConverter.GetBytes(uncompress_bytes.Length), 0, resultBytes, Encoding.ASCII.GetByteCount(MAGIC_WORD), Marshal.SizeOf(typeof(uint)));
            Array.Copy(compressedArray, 0, resultBytes, Marshal.SizeOf(typeof(uint)) + Encoding.ASCII.GetByteCount(MAGIC_WORD), compress_size);
            return resultBytes;
        }


        public static byte[] unCompressByteStream(byte[] compressed_bytes)
        {
            // Anything shorter than the 6-byte header cannot be a valid frame.
            if (compressed_bytes.Length < Marshal.SizeOf(typeof(uint)) + Encoding.ASCII.GetByteCount(MAGIC_WORD))
            {
                return null;
            }
            if (Encoding.ASCII.GetString(compressed_bytes, 0, Encoding.ASCII.GetByteCount(MAGIC_WORD)).Equals(MAGIC_WORD))
            {
                var uncompress_size = BitConverter.ToUInt32(compressed_bytes,Encoding.ASCII.GetByteCount(MAGIC_WORD));
                var temp = new byte[compressed_bytes.Length - Marshal.SizeOf(typeof(uint)) - Encoding.ASCII.GetByteCount(MAGIC_WORD)];
                // Both sides are widened to ulong so the product cannot overflow; a 10-byte
                // payload allows a declared size of at most 10320 bytes.
                if ((ulong)uncompress_size > (ulong)temp.Length * MAX_DEFLATE_RATIO)
                {
                    return null;
                }
                var uncompressed_array = new byte[uncompress_size];
                Array.Copy(compressed_bytes, Marshal.SizeOf(typeof(uint)) + Encoding.ASCII.GetByteCount(MAGIC_WORD), temp, 0, temp.Length);
                // A produced count that differs from the stored length is rejected, so truncated
                // or mislabelled data is not returned partly filled.
                if (uncompress(uncompressed_array, (uint)uncompressed_array.Length, temp, (uint)temp.Length, ref uncompress_size) != 0
                    || uncompress_size != (uint)uncompressed_array.Length)
                {
                    return null;
                }
                return uncompressed_array;
            }
            // Input without the marker is not treated as compressed and yields null.
            return null;
        }
    }
}
