/*
 * Marshaling layouts that match the probe's result record byte for byte, with helpers to convert
 * between these structures and raw bytes. Whole structures go through an unmanaged buffer with
 * StructureToPtr or PtrToStructure. Zone results also have a compact form of a 2-byte mark
 * followed by 4 result bytes per zone, plus a 2-byte tail. The init helpers build structures from
 * zeroed memory so that each fixed array exists at its declared length.
 */
using System;
using System.Runtime.InteropServices;

namespace eXport.Structure
{
    /// <summary>
    /// This is Structure layout of Inspection Probe
    /// Here, List all Structure used for it
    /// </summary>
    public class InspectionProbeStructure
    {
        //LIST ALL THE Structures Obtained from Inspection Probe DLL

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct InspectionProbeTestResult
        {
            /// <summary>
            /// Sequential layout means field order here sets the byte offsets, so fields must not
            /// be reordered or have their types changed.
            /// </summary>
            public CommonStructure.ResultType overallResult;
            public int centerXH;
            public int centerYH;
            public int widthH;
            public int heightH;
            public int NMPerPixelH;
            public ImageX imageH;
            public int centerXL;
            public int centerYL;
            public int widthL;
            public int heightL;
            public int NMPerPixelL;
            public ImageX imageL;
            public int sizeFeatureH;
            public FeatureMapX featuremaphigh;
            public int sizeFeatureL;
            public FeatureMapX featuremaplow;
            public int sizeReport;
            public ReportX report;
            public double claddingDiam;
            public double coreDiam;
            public int numZone;
            /// <summary>
            /// The embedded zone array always holds NO_ZONE (10) entries, whatever numZone says.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NO_ZONE)]
            public ZoneDetail[] zone;
            public CommonStructure.AutoTestInfoCommon autotest_info_common;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ImageX
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public byte[] metaData;
            /// <summary>
            /// One raw grey frame of 640 x 480 = 307200 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PIXELS_PER_RAWH * RAWSH)]
            public byte[] data;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] unusedBuffer;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct FeatureMapX
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FEATURE_MAP_SIZE)]
            public byte[] data;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] unusedBuffer;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ReportX
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_REPORT_SIZE)]
            public byte[] data;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] unusedBuffer;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ZoneDetail
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] result;
            public double outerDiamteterUM;
            /// <summary>
            /// Holds the color as an int. getIPFeaturedImage takes its first three machine-order
            /// bytes as red, green and blue.
            /// </summary>
            public int outerDiaColorValue;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct Zones
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ZoneDetail[] zone;
        };

        //Constants

        public const int MAX_FEATURE_MAP_SIZE = 60000;
        public const int MAX_REPORT_SIZE = 60000;
        public const int PIXELS_PER_RAWH = 640;
        public const int RAWSH = 480;
        public const int NO_ZONE = 10;
        public const int SIZE_OF_ZONE = 128;

        //for structure -> convert array[]
        public static byte[] getBytesStructure(object structure)
        {
            // SizeOf on the instance gives the unmanaged size of its runtime type, including all
            // fixed arrays.
            int rawsize = Marshal.SizeOf(structure);
            byte[] rawstructure = new byte[rawsize];

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // fDeleteOld is false because the newly allocated buffer holds no earlier structure to
            // release.
            Marshal.StructureToPtr(structure, buffer, false);
            Marshal.Copy(buffer, rawstructure, 0, rawsize);
            Marshal.FreeHGlobal(buffer);

            return rawstructure;
        }

        //for convert array[] -> strucure.
        public static InspectionProbeTestResult setBytesStructure(byte[] arr)
        {
            // arr must hold at least the structure's unmanaged size. Only the first rawsize bytes
            // are read.
            InspectionProbeTestResult structure = new InspectionProbeTestResult();
            int rawsize = Marshal.SizeOf(structure);

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(arr, 0, buffer, rawsize);
            structure = (InspectionProbeTestResult)Marshal.PtrToStructure(buffer, structure.GetType());
            Marshal.FreeHGlobal(buffer);

            return structure;
        }


        /// <summary>
        /// arr holds arr_size ZoneDetail layouts back to back. Zone i starts at rawsize * i, and
        /// one buffer is reused for each of them.
        /// </summary>
        public static ZoneDetail[] setBytesZoneDetailStr(byte[] arr, int arr_size)
        {
            ZoneDetail[] zone_details = new ZoneDetail[arr_size];
            int rawsize = Marshal.SizeOf(typeof(ZoneDetail));

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);

            for (int i = 0; i < arr_size; i++)
            {
                Marshal.Copy(arr, rawsize * i, buffer, rawsize);
                zone_details[i] = (ZoneDetail)Marshal.PtrToStructure(buffer, typeof(ZoneDetail));
            }
            Marshal.FreeHGlobal(buffer);

            return zone_details;
        }


        //for invert it.
        public static byte[] getBytesZoneDetailStr(ZoneDetail[] arr_zone_details, int NumberofZones)
        {
            // The size is 4 result bytes plus a 2-byte mark per zone, plus a 2-byte tail. For 3
            // zones that is 12 + 6 + 2 = 20 bytes. Every result array needs at least 4 bytes.
            byte[] rawDataZoneDetail = new byte[(NumberofZones * sizeof(byte) *4) + (sizeof(ushort) * NumberofZones) + sizeof(ushort)];
            byte[] mark = new byte[2];

            // Each zone takes a 2-byte mark and then its 4 result bytes, the layout that
            // setBytesZoneDetailStr_OLTS85 reads back.
            for (int i = 0; i < NumberofZones; i++)
            {
                int offset = i * (sizeof(byte) * 4 + sizeof(ushort));
                Array.Copy(mark, 0, rawDataZoneDetail, offset, sizeof(ushort));
                Array.Copy(arr_zone_details[i].result, 0, rawDataZoneDetail, offset + sizeof(ushort), sizeof(byte) * 4);
            }
            return rawDataZoneDetail;
        }

        /// <summary>
        /// Reads back the layout of getBytesZoneDetailStr. Zone k's 4 result bytes start at 2 + 6k,
        /// so for 3 zones that is bytes 2-5, 8-11 and 14-17. Only result is set, and name stays
        /// null. Reading stops after NumberofZones zones.
        /// </summary>
        public static ZoneDetail[] setBytesZoneDetailStr_OLTS85 (byte[] arr, int NumberofZones)
        {
            ZoneDetail[] result_details = new ZoneDetail[NumberofZones];
            int byte_counter = 0;
            int zone_counter = 0;
            int total_loop = 0;
            byte[] result = new byte[4];
            total_loop = arr.Length;

            // Each step skips the 2-byte mark before a zone's result and then moves on 6 bytes.
            for (var i = 2; i < total_loop; i = i + 6)
            {

                for (int j = i; j < i + 4; j++)
                {
                    result[byte_counter] = arr[j];

                    // byte_counter fills result one byte at a time. When it reaches 3, the 4 bytes
                    // are copied into a fresh array so later zones do not overwrite them.
                    if (byte_counter >= 3)
                    {
                        byte_counter = 0;
                        if (zone_counter >= NumberofZones)
                        {
                            return result_details;
                        }
                        else
                        {
                            result_details[zone_counter].result = new byte[4];
                            Array.Copy(result, result_details[zone_counter].result, 4);
                        }
                        zone_counter++;
                    }
                    else
                        byte_counter++;
                }
            }

            return result_details;
        }

        public static InspectionProbeTestResult initStructure()
        {
            InspectionProbeTestResult structure = new InspectionProbeTestResult();
            int rawsize = Marshal.SizeOf(structure);

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // AllocHGlobal does not clear the memory, so it is zeroed before the structure is
            // built from it.
            Marshal.Copy(new byte[rawsize], 0, buffer, rawsize);
            // PtrToStructure creates every ByValArray field at its full SizeConst length filled
            // with zeros, whereas new InspectionProbeTestResult() leaves those arrays null.
            structure = (InspectionProbeTestResult)Marshal.PtrToStructure(buffer, structure.GetType());
            Marshal.FreeHGlobal(buffer);

            return structure;
        }
        //Initalize zone struct UI
        public static Zones zoneInitStructure()
        {
            Zones structure = new Zones();
            int rawsize = Marshal.SizeOf(structure);

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // Zeroes the buffer, since AllocHGlobal does not clear it. All 16 zones then come back
            // with zero-filled name and result arrays of full length.
            Marshal.Copy(new byte[rawsize], 0, buffer, rawsize);
            structure = (Zones)Marshal.PtrToStructure(buffer, structure.GetType());
            Marshal.FreeHGlobal(buffer);

            return structure;
        }
    }
}
