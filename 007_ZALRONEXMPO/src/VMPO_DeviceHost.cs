using System.Collections.Generic;
using ZALRONEX.Device;

namespace ZALRONEX.MPO
{
	/// <summary>
	/// The MPO instrument speaks the same commands as the OLTS, so each query is handed to the
	/// device layer's DeviceHost; only the identity check differs.
	/// </summary>
	public class VMPO_DeviceHost : VMPO_ABaseDeviceHost
	{
		private DeviceHost mDeviceHost;

		public VMPO_DeviceHost(VMPO_ABaseDeviceConnection connection)
		{
			mDeviceHost = new DeviceHost(connection);
		}

		public override bool VMPO_IsConnected
		{
			get { return mDeviceHost.IsConnected; }
		}

		public override bool VMPO_IDNQuery()
		{
			// "MPO" must appear after the first character, as "OLTS" does for DeviceHost.
			string ret = mDeviceHost.WriteAndRead("*IDN?").Replace("\"", string.Empty);
			return ret.IndexOf("MPO") > 0;
		}

		public override List<string> VMPO_GetProjectList()
		{
			return mDeviceHost.GetProjectList();
		}

		public override bool VMPO_SetActiveProject(string activeProject)
		{
			return mDeviceHost.SetActiveProject(activeProject);
		}

		public override void VMPO_getTesterActiveProject()
		{
			mDeviceHost.getTesterActiveProject();
		}

		public override void VMPO_setbackTesterActiveProject()
		{
			mDeviceHost.setbackTesterActiveProject();
		}

		public override IList<IDictionary<string, string>> VMPO_getAllMPOTestResults()
		{
			// MPO loss results are stored as Tier 1 results.
			return mDeviceHost.getAllTier1TestResults();
		}

		public override IList<IDictionary<string, string>> VMPO_getAllIPTestResults()
		{
			return mDeviceHost.getAllIPTestResults();
		}

		public override VMPO_ZalronexResourceData VMPO_GetResourceFiles(string filename, string cabellabel)
		{
			ZalronexResourceData rd = mDeviceHost.GetResourceFiles(filename, cabellabel);
			if (rd == null)
			{
				return null;
			}
			// Both resource enums list the same kinds in the same order.
			VMPO_ZalronexResourceData ret = new VMPO_ZalronexResourceData();
			ret.ResourceType = (VMPO_ZalronexResourceTypeE)(int)rd.ResourceType;
			ret.DataBytes = rd.DataBytes;
			return ret;
		}

		public override string VMPO_getcablename(string str)
		{
			return mDeviceHost.getcablename(str);
		}

		public override void VMPO_executeWriteCommand(string command)
		{
			mDeviceHost.executeWriteCommand(command);
		}

		public override void Dispose()
		{
			mDeviceHost.Dispose();
		}
	}
}
