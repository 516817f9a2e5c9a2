using System;

namespace ZALRONEX.Device
{
	// Arguments for the DriveDetected event.
	public class DriveDetectorEventArgs : EventArgs
	{
		// true if you want to cancel the event
		public bool Cancel;

		// detected drive letter
		public string Drive;

		// true if this is a hook for query remove or
		// false if this is a hook for device removed
		public bool HookQueryRemove = false;

		/// <summary>
		/// Defaults are: do not cancel, no drive letter yet, and hook device removal rather than
		/// query-remove.
		/// </summary>
		public DriveDetectorEventArgs()
		{
			this.Cancel = false;
			this.Drive = "";
			this.HookQueryRemove = false;
		}
	}
}
