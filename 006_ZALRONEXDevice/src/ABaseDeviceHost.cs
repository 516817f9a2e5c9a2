/*
 * Abstract contract for an instrument session built on a connection. It covers an identity check,
 * listing and switching projects, fetching stored test results as lists of string dictionaries,
 * downloading resource files, and passing raw commands through. In DeviceHost,
 * getTesterActiveProject saves the tester's project name and setbackTesterActiveProject restores
 * it, so the two are called in that order.
 */
using System;
using System.Collections.Generic;

namespace ZALRONEX.Device
{
	public abstract class ABaseDeviceHost : IDisposable {
		public abstract bool IsConnected { get; } 
		public abstract bool IDNQuery();
		public abstract void Dispose();
        public abstract IList<IDictionary<string, string>> getAllTier1TestResults();
        public abstract IList<IDictionary<string, string>> getAllIPTestResults();
        public abstract ZalronexResourceData GetResourceFiles(string filename, string cabellabel);
        public abstract string WriteAndRead(string command);
		public abstract List<string> GetProjectList();
		public abstract bool SetActiveProject(string activeProject); 
        public abstract string getcablename(string str);
        public abstract void executeWriteCommand(string command);
        public abstract void getTesterActiveProject();
        public abstract void setbackTesterActiveProject();

	}
}
