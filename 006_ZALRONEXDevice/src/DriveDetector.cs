using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZALRONEX.Device
{
	/// <summary>
	/// Watches the machine's drives and raises DeviceArrived or DeviceRemoved, with the drive in
	/// the event arguments, when one appears or goes away. The drive list is compared once a second.
	/// </summary>
	public class DriveDetector
	{
		public event DriveDetectorEventHandler DeviceArrived;
		public event DriveDetectorEventHandler DeviceRemoved;

		private List<string> _drives;
		private Timer _timer;

		public DriveDetector()
		{
			_drives = driveNames();
			_timer = new Timer(poll, null, 1000, 1000);
		}

		private static List<string> driveNames()
		{
			List<string> ret = new List<string>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				ret.Add(drive.Name);
			}
			return ret;
		}

		private void poll(object state)
		{
			List<string> now = driveNames();
			List<string> before = _drives;
			_drives = now;
			foreach (string drive in now)
			{
				if (!before.Contains(drive) && DeviceArrived != null)
				{
					DriveDetectorEventArgs e = new DriveDetectorEventArgs();
					e.Drive = drive;
					DeviceArrived(this, e);
				}
			}
			foreach (string drive in before)
			{
				if (!now.Contains(drive) && DeviceRemoved != null)
				{
					DriveDetectorEventArgs e = new DriveDetectorEventArgs();
					e.Drive = drive;
					DeviceRemoved(this, e);
				}
			}
		}
	}
}
