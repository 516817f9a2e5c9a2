using System;

namespace ZALRONEX.MPO
{
	public class VMPO_ZalronexResourceData
	{
		public VMPO_ZalronexResourceTypeE ResourceType;
		/// <summary>
		/// Bytes decoded from the hex text of the reply; ResourceType says which image or report
		/// they are.
		/// </summary>
		public Byte[] DataBytes;
	}
}
