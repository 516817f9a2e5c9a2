using System;
using System.Collections.Generic;

namespace ZALRONEX.MPO
{
	/// <summary>
	/// Command layer of the MPO instrument, the counterpart of ABaseDeviceHost.
	/// </summary>
	public abstract class VMPO_ABaseDeviceHost : IDisposable
	{
		public abstract bool VMPO_IsConnected { get; }
		public abstract bool VMPO_IDNQuery();
		public abstract void Dispose();
		public abstract IList<IDictionary<string, string>> VMPO_getAllMPOTestResults();
		public abstract IList<IDictionary<string, string>> VMPO_getAllIPTestResults();
		public abstract VMPO_ZalronexResourceData VMPO_GetResourceFiles(string filename, string cabellabel);
		public abstract List<string> VMPO_GetProjectList();
		public abstract bool VMPO_SetActiveProject(string activeProject);
		public abstract string VMPO_getcablename(string str);
		public abstract void VMPO_executeWriteCommand(string command);
		/// <summary>
		/// VMPO_getTesterActiveProject remembers the instrument's current project so
		/// VMPO_setbackTesterActiveProject can restore it.
		/// </summary>
		public abstract void VMPO_getTesterActiveProject();
		public abstract void VMPO_setbackTesterActiveProject();
	}
}
