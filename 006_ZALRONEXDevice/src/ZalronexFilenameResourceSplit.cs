/*
 * Holds the label, number and file-type parts split from a resource name.
 */
namespace ZALRONEX.Device
{
	#region ZalronexFilenameResourceSplit
	public class ZalronexFilenameResourceSplit
	{
		public string label;
		public string num;
		public string filetype;
	}
	#endregion
}
