/*
 * Drives an instrument through an ABaseDeviceConnection with text queries. Every query writes a
 * command and then reads the next reply, and replies are matched to commands only by their order.
 * So no other write may come between a query and its read. Helper queries such as
 * getCurrentStorageGroup do their own write and read, and they run before the caller's command is
 * sent. Results are parsed into strings, dictionaries or decoded bytes. Dispose passes on to the
 * connection, and the finalizer calls it too.
 */
using System;
using System.Collections.Generic;

namespace ZALRONEX.Device
{
	public class DeviceHost : ABaseDeviceHost
	{
		private ABaseDeviceConnection mABaseDeviceConnection;
		string mActiveProject;

        #region Constructor(s)
        public DeviceHost(ABaseDeviceConnection connection)
		{
			mABaseDeviceConnection = connection;
		}

		~DeviceHost()
		{
			// The finalizer disposes the connection when the host is collected without being
			// disposed.
			Dispose();
		}

		#endregion

		public override bool IsConnected
		{
			get { return mABaseDeviceConnection.IsConnected; }
		}


        #region Comms
        private void write(string command)
        {
            mABaseDeviceConnection.write(command);
        }

        private string read()
        {
            return mABaseDeviceConnection.read();
        }

        #endregion

        #region Querys
        public override bool IDNQuery()
        {
            write("*IDN?");
            // Strips double quotes from the identity reply before searching it.
            string ret = read().Replace("\"", string.Empty);

            int oltsIndex = ret.IndexOf("OLTS");
            // The reply counts as a match only if "OLTS" appears after at least one character; a
            // reply that starts with "OLTS" returns false.
            if (oltsIndex <= 0) 
            {
                return false;
            }

            return true;
        }

        public override List<string> GetProjectList()
        {
            write(":SYSTEM:PROJ:LIST?");
            // A reply such as "\"A\",\"B\"\r\n" becomes ["A","B"]; an empty reply gives one empty
            // string.
            string p = read().Trim().Replace("\"", string.Empty);

            List<string> projects = new List<string>(p.Split(','));
            return projects;
        }

        public override bool SetActiveProject(string activeProject)
        {
            // Remembers the requested name before sending it.
            mActiveProject = activeProject;
            write(":SYSTEM:PROJ:NAME \"" + activeProject + "\"");
            // Queries the error state straight after the name change; success means the reply
            // starts with '0'. An empty reply throws on the index.
            write(":SYST:ERR?");
            string p = read();
            return (p[0] == '0');
        }

        public override IList<IDictionary<string, string>> getAllTier1TestResults()
        {
            return getAllTestResults(":TIER1:STOR:NAMES?", ":TIER1:STOR:RD? ");
        }



        public override IList<IDictionary<string, string>> getAllIPTestResults()
        {
            return getAllTestResults(":MSCOPE:STOR:NAMES?", ":MSCOPE:STOR:RD? ");
        }
        string testerActiveProject=string.Empty; //variable to get current project on tester.
        public override void getTesterActiveProject()
        {
            write(":SYSTEM:PROJ:NAME?");
            // Saves the tester's current project so setbackTesterActiveProject can restore it
            // later.
            testerActiveProject = read().Trim().Replace("\"", string.Empty);
        }


        public override void setbackTesterActiveProject()
        {
            // Does nothing if getTesterActiveProject was never called or returned an empty name.
            if (!string.IsNullOrEmpty(testerActiveProject))
            {
                write(":SYSTEM:PROJ:NAME \"" + testerActiveProject + "\"");
            }
        }
       

        /// <summary>
        /// Performs its own write/read round trip, so the caller must not have an unread reply
        /// pending.
        /// </summary>
        private string getCurrentStorageGroup()
        {
            write(":SYSTEM:PROJ:NAME?");
            String result = read().Trim().Replace("\"", string.Empty);
            return result;
        }

        private IList<IDictionary<string, string>> getAllTestResults(string names_command, string read_command)
        {
            // The storage group is read once here and stored in every result under
            // CURR_STORAGE_GRP.
            string curr_strg_grp = getCurrentStorageGroup();
            write(names_command);
            string namesStr = read();

            IList<IDictionary<string, string>> test_results = new List<IDictionary<string, string>>();

            IdGetter ig = new IdGetter();
            ig.parseIDs(namesStr);
            List<KeyValuePair<String, String>> kvps = ig.GetAllKeyValueCombination();
            foreach (var kvp in kvps)
            {
                // The format order is {2},{0},{1}, so the group comes first. For example key "A",
                // value "1", group "P" gives :TIER1:STOR:RD? "P","A","1". The group query runs
                // again before this command is written.
                string temp_read_cmd = read_command + string.Format("\"{2}\",\"{0}\",\"{1}\"", kvp.Key,kvp.Value,getCurrentStorageGroup());
                write(temp_read_cmd);
                string personaStr = read();
                IDictionary<string, string> persona = Utils.parseKeyValuePairs(personaStr);
                // Dictionary.Add throws if the parsed reply already holds any of these three keys.
                persona.Add("DICTIONARY_KEY",kvp.Key);
                persona.Add("DICTIONARY_VALUE",kvp.Value);
                persona.Add("CURR_STORAGE_GRP", curr_strg_grp);
                test_results.Add(persona);              
            }



            return test_results;
        }

        #endregion

        #region Resource files related code

        /// <summary>
        /// Splits on the last three dots and discards anything after the final one. Fewer than
        /// three dots returns null.
        /// </summary>
        public ZalronexFilenameResourceSplit ResourceFileNameSplitter(string filename)
        {
            ZalronexFilenameResourceSplit ret = new ZalronexFilenameResourceSplit();
            filename=filename.Trim(); //remove whitespaces before and after the filename
            //do the split
            List<int> dotindices = new List<int>();
            for (int i = 0; i < filename.Length; i++)
            {
                if (filename[i] == '.')
                {
                    dotindices.Add(i);
                }
            }

            if (dotindices.Count < 3) 
            {
                //this is an invalid result
                return null;
            }

            int dotindex1 = dotindices[dotindices.Count - 3];
            int dotindex2 = dotindices[dotindices.Count - 2];
            int dotindex3 = dotindices[dotindices.Count - 1];

            // Example: "Cable.A.0005.thm.zip" has dots at 5, 7, 12 and 16. The last three give
            // label "Cable.A", num "0005" and filetype "thm".
            ret.label = filename.Substring(0, dotindex1);
            ret.num = filename.Substring(dotindex1 + 1, dotindex2 - dotindex1 - 1);
            ret.filetype = filename.Substring(dotindex2 + 1, dotindex3 - dotindex2 - 1);
            
            return ret;
        }

        public override ZalronexResourceData GetResourceFiles(string filename, string cabellabel)
        {
            filename = filename.Trim();
            //get the ResourceFile data
            ZalronexFilenameResourceSplit filenamecomponents = ResourceFileNameSplitter(filename);

            if (filenamecomponents == null)
            {
                return null;
            }

            string num = filenamecomponents.num;
            string filetype = filenamecomponents.filetype;

            //filter out the command to use for each filetype
            string command = null;
            ZalronexResourceData ret = new ZalronexResourceData();
            
            // Order matters because the checks use Contains: "thm" must be tested before "hm", and
            // "tlm" before "lm", or those types would match the shorter branch.
            if (filetype.Contains("thm"))
            {
                command = ":MSCOPE:STOR:RD:IMG:HIGH:OVRL?";
                ret.ResourceType = ZalronexResourceTypeE.IPRFEATUREHIGHPNG;
            }
            else if (filetype.Contains("tlm"))
            {
                command = ":MSCOPE:STOR:RD:IMG:LOW:OVRL?";
                ret.ResourceType = ZalronexResourceTypeE.IPRFEATUREHIGHLOW;
            }
            else if (filetype.Contains("hm"))
            {
                command = ":MSCOPE:STOR:RD:IMG:HIGH?";
                ret.ResourceType = ZalronexResourceTypeE.IPRIMAGEHIGH;
            }
            else if (filetype.Contains("lm"))
            {
                command = ":MSCOPE:STOR:RD:IMG:LOW?";
                ret.ResourceType = ZalronexResourceTypeE.IPRIMAGELOW;
            }
            else if (filetype.Contains("pfr"))
            {
                command = ":MSCOPE:STOR:RD:EVAL:XML?";
                ret.ResourceType = ZalronexResourceTypeE.IPRREPORTPDF;
            }
            else
            {
                //invalid filetype or we dont care about it
                return null;
            }

            // Arguments go out as storage group, cable label, then number. The group query does
            // its own round trip first.
            command = command + " " + string.Format("\"{2}\",\"{0}\",\"{1}\"", cabellabel.Trim(), num.Trim(),getCurrentStorageGroup());

            write(command);
            string whole = read();      

            //Now read the next bytes, and skip the ','
            string[] responseToken = whole.Split(',');
            // The hex payload is taken from the second comma-separated token. A reply without a
            // comma throws, and further commas cut the payload short.
            string afterCommaStr = responseToken[1].Trim();
                        
            Byte[] restOfBytes = StringToByteArray(afterCommaStr);

            ret.DataBytes = restOfBytes;
            return ret;
        }

        /// <summary>
        /// Decodes two hex digits per byte, in either case; "0AFF" gives {0x0A, 0xFF}. An
        /// odd-length string throws on the last Substring.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            int stringLength = hex.Length;
            string byteValue;
            byte[] ret = new byte[stringLength / 2];

            for (int i = 0; i < stringLength; i += 2)
            {
                byteValue = hex.Substring(i, 2);

                ret[i / 2] = Convert.ToByte(byteValue, 16);
            }

            return ret;
        }

        #endregion

        public override string WriteAndRead(string command)
        {
            write(command);
            String retval = read();
            return retval;
        }

        public override string getcablename(string str)
        {
            int i=0;
           
            // Strips surrounding quotes, splits on dots and drops the last two parts.
            // "\"Cable.A.0005.thm\"" gives "Cable.A". A name without a dot throws because the
            // array length goes negative.
            string[] words = str.Trim('"').Split('.');
            string cableName = string.Empty;
           
            i = words.Length; 
            string[] arr = new string[i - 2];
            Array.Copy(words, arr, i - 2);
            cableName = String.Join(".", arr);

            return cableName;
        }

        /// <summary>
        /// Sends without reading, so any reply the device sends is left for the next read.
        /// </summary>
        public override void executeWriteCommand(string command)
        {
            write(command);
        }

        #region IDisposable Members
        public override void Dispose()
        {
            // The host's Dispose is reached from the finalizer too, so CommTcp's null check lets a
            // second call pass harmlessly.
            if (mABaseDeviceConnection != null)
            {
                mABaseDeviceConnection.Dispose();
            }
        }
        #endregion
    }
}
