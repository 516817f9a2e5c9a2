using System;
using System.Runtime.InteropServices;
using eXport.Structure;
using eXport.APIs.Misc;

namespace eXport.Structure
{
	/// <summary>
	/// container for CM600 file type definitions
	/// </summary>
	public class CM600Structure
	{

		/// <summary>
		/// Pack = 1 leaves no padding, so the marshalled size is the sum of the field sizes and
		/// must match the device record byte for byte.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
		public struct CM600FileType
		{
			/// <summary>
			/// object is not valid for space
			/// </summary>
			public System.UInt32 valid;

			/// <summary>
			/// pair one cable length
			/// </summary>
			public System.Single pair1_length;

			/// <summary>
			/// pair two cable length
			/// </summary>
			public System.Single pair2_length;

			/// <summary>
			/// pair three cable length
			/// </summary>
			public System.Single pair3_length;

			/// <summary>
			/// pair four cable length
			/// </summary>
			public System.Single pair4_length;

			/// <summary>
			/// cable nominal velocity of propagation
			/// </summary>
			public System.Single NVP;

			/// <summary>
			/// Minimum votlage load we found on enetworked device
			/// </summary>
			public System.Single Enet_volts_min;

			/// <summary>
			/// Maximum volatage load we found on enetworked device
			/// </summary>
			public System.Single Enet_volts_high;

			/// <summary>
			/// Field order and sizes define the binary layout, so reordering or retyping any field
			/// shifts every later field.
			/// </summary>
			public System.Single Enet_volts_Amps;

			/// <summary>
			/// file number in flash devices
			/// </summary>
			public System.UInt16 File_Number;

			/// <summary>
			/// file name string
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 22)]
			public string File_Name;

			/// <summary>
			/// saved mode at time of test
			/// </summary>
			public System.UInt16 mode;

			/// <summary>
			///  port status capabilities 
			/// </summary>
			public System.UInt16 Port_Status_capability;

			/// <summary>
			/// port status link capability
			/// </summary>
			public System.UInt16 Port_Status_link;

			/// <summary>
			/// future use
			/// </summary>
			[MarshalAs( UnmanagedType.ByValArray, SizeConst=9 )]  
			public System.UInt16[] x_val;

			/// <summary>
			/// future use
			/// </summary>
			[MarshalAs( UnmanagedType.ByValArray, SizeConst=9 )]  
			public System.Byte[] Split_wire;

			/// <summary>
			/// These last two bytes finish the record, and nothing follows them in the layout.
			/// </summary>
			public System.Byte pair_short;

			public System.Byte ID_found;
		}


		/// <summary>
		/// container for CM600 test result.
		/// </summary>
		public struct CM600TestResult
		{
			/// <summary>
			/// CM600 overall result
			/// </summary>
			public CommonStructure.ResultType overall_result;

			/// <summary>
			/// CM600 file type 
			/// </summary>
			public CM600FileType CM600_file_type;
			
			/// <summary>
			/// CM600 test result
			/// </summary>
			public CommonStructure.AutoTestInfoCommon autotest_info_common;
		}

		/// <summary>
		///  mode enum 
		/// </summary>
		[FlagsAttribute()]
		public enum Mode
		{
			/// <summary>
			/// Each value is its own bit, so one 16-bit mode word can carry several flags combined
			/// with OR.
			/// </summary>
			COAX=1, 
			CABLE=2,  
			NETWORK=4,
			PAIR_MODE=8,
			CABLE_ERROR=16,
			REMOTE_ERROR=32,
			REMOTE_FOUND=64,
			POE_MODE=128,
			SPLIT_MODE=256,
			THOUSANDBaseT=512,
			WIRE_ORDER=1024,
			WIRE_SHORT=2048,
			VOICE_MODE=4096,
			VOLTAGE_SHORT=8192,
			POE_PLUS=16384,
			METERS=32768,
		}

		[FlagsAttribute()]
		public enum PortStatus
		{
			/// <summary>
			/// Bits 0x0100 and 0x4000 have no name, so a combined value holding them prints as a
			/// plain number.
			/// </summary>
			PORT_REMOTE_10BT=0x0001,
			PORT_REMOTE_10BT_FD=0x0002,
			PORT_REMOTE_100BTX=0x0004,
			PORT_REMOTE_100BTX_FD=0x0008,
			PORT_REMOTE_SYM_PAUSE=0x0010,
			
			PORT_STATUS_LINK_GOOD=0x0020,
			PORT_AUTO_NEG_COMPLETE=0x0040,
			PORT_MDIX_STATUS=0x0080,
			PORT_STAT_FULL_DUPLEX=0x0200, 
			PORT_STAT_SPEED_100MBIT=0x0400,
			PORT_TX_FLOW_CTRL=0x0800,
			PORT_RX_FLOW_CTRL=0x1000,
			PORT_REVERSED_POLARITY=0x2000,
			PORT_HP_MDIX=0x8000 
		}

		public const int MAX_NUM_FILE = 256;
		/// <summary>
		/// The size of one record in a device file.
		/// </summary>
		public const int FILE_SIZE = 96;
		public const int PACKET_SIZE = 64;

		/// <summary>
		/// function to convert any structure to an array of bytes.
		/// mostly used to save structures to a file. 
		/// </summary>
		/// <param name="structure">Object or structure that is to be converted</param>
		/// <returns>returns an array of bytes.</returns>
		public static byte[] getBytesStructure(Object structure)
		{
			// The size comes from the marshalling layout, not the managed size, so Pack and the
			// MarshalAs sizes decide it.
			int size = System.Runtime.InteropServices.Marshal.SizeOf( structure );
			byte[] arr = new byte[size];
			IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal( size );
			// Passing false is needed because the unmanaged block is fresh, and there is no old
			// structure in it to free.
			System.Runtime.InteropServices.Marshal.StructureToPtr( structure, ptr, false );
			System.Runtime.InteropServices.Marshal.Copy( ptr, arr, 0, size );
			System.Runtime.InteropServices.Marshal.FreeHGlobal( ptr );
			return arr;

		}


		/// <summary>
		/// function to convert an array of bytes to a CM600FileType structure
		/// </summary>
		/// <param name="arr">properly formated array of bytes. 
		/// length of array and structure must be the same.</param>
		/// <returns>CM600FileType structure.</returns>
		public static CM600FileType setBytesCM600FileTypeStr(byte[] arr)
		{
			CM600FileType structure = new CM600FileType();
			int size = System.Runtime.InteropServices.Marshal.SizeOf( typeof(CM600FileType) );
			IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal( size );  
  
			// The array must hold at least size bytes, otherwise Copy throws and the unmanaged
			// block is never freed.
			System.Runtime.InteropServices.Marshal.Copy( arr, 0, ptr, size );  
  
			structure = (CM600FileType) System.Runtime.InteropServices.Marshal.PtrToStructure(ptr,  typeof(CM600FileType) );  
  
			System.Runtime.InteropServices.Marshal.FreeHGlobal( ptr );  
			return structure;
		}

		/// <summary>
		/// function to convert an array of bytes to a CM600FileType structure
		/// </summary>
		/// <param name="arr">properly formated array of bytes. 
		/// length of array and structure must be the same.</param>
		/// <param name="arr_size">number of records to convert.</param>
		/// <returns></returns>
		public static CM600FileType[] setBytesCM600FileTypeStr(byte[] arr, int arr_size)
		{
			CM600FileType[] structure = new CM600FileType[arr_size];
			int size = System.Runtime.InteropServices.Marshal.SizeOf( typeof(CM600FileType) );
			IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal( size );  

			// Records start FILE_SIZE bytes apart, so arr needs at least arr_size times FILE_SIZE
			// bytes. One buffer is reused for every record.
			for(int i = 0; i < arr_size; i++)
			{
				System.Runtime.InteropServices.Marshal.Copy( arr, FILE_SIZE*i, ptr, size );  
  
				structure[i] = (CM600FileType) System.Runtime.InteropServices.Marshal.PtrToStructure(ptr,  typeof(CM600FileType) );  
			}
			System.Runtime.InteropServices.Marshal.FreeHGlobal( ptr );  
			return structure;
		}
	}
}
