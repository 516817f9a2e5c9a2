using ZALRONEX.Device;

namespace ZALRONEX.MPO
{
	/// <summary>
	/// The MPO instrument's line transport: the same write/read contract as ABaseDeviceConnection,
	/// so VMPO_DeviceHost hands it to the device layer's DeviceHost.
	/// </summary>
	public abstract class VMPO_ABaseDeviceConnection : ABaseDeviceConnection
	{
	}
}
