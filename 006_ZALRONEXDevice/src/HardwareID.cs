/*
 * Holds two strings, VID and PID; the constructor takes VID first.
 */
namespace ZALRONEX.Device
{	
	#region HardwareID
	public class HardwareID
	{
		public string PID;
		public string VID;

		#region Constructor(s)
		public HardwareID(string vid, string pid)
		{
			this.PID=pid;
			this.VID=vid;
		}
		#endregion
	}
	#endregion
}
