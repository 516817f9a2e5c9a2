using ZALRONEX.Device;

namespace ZALRONEX.MPO
{
	/// <summary>
	/// Serial link to the MPO instrument, found and opened as SerialConnection finds its port. The
	/// constructor throws UnauthorizedAccessException when the port is held by another program.
	/// </summary>
	public class VMPO_SerialConnection : VMPO_ABaseDeviceConnection
	{
		private SerialConnection mSerialConnection = new SerialConnection();

		public override void Dispose()
		{
			mSerialConnection.Dispose();
		}

		public override void write(string command)
		{
			mSerialConnection.write(command);
		}

		public override string read()
		{
			return mSerialConnection.read();
		}

		public override bool IsConnected
		{
			get { return mSerialConnection.IsConnected; }
		}
	}
}
