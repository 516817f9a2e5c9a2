/*
 * Report wraps a HID report's bytes and caches their length. OutputReport allocates a zero-filled
 * buffer of the device's OutputReportLength, while InputReport takes received bytes through
 * SetData and then runs its subclass's ProcessData on them.
 */
namespace eXport.APIs.DeviceModule.CM600
{
	public abstract class Report
	{
		private byte[] m_arrBuffer;
		private int m_nLength;

		public Report(HIDDevice oDev)
		{
		}

		protected void SetBuffer(byte[] arrBytes)
		{
			m_arrBuffer = arrBytes;
			m_nLength = m_arrBuffer.Length;
		}

		public byte[] Buffer
		{
			get
			{
				return m_arrBuffer;
			}
		}

		public int BufferLength
		{
			get
			{
				return m_nLength;
			}
		}
	}

	public abstract class OutputReport : Report
	{
		public OutputReport(HIDDevice oDev): base(oDev)
		{
			this.SetBuffer(new byte[oDev.OutputReportLength]);
		}
	}

	public abstract class InputReport : Report
	{
		public abstract void ProcessData();

		public InputReport(HIDDevice oDev): base(oDev)
		{
		}

		public void SetData(byte[] arrData)
		{
			this.SetBuffer(arrData);
			ProcessData();
		}
	}
}
