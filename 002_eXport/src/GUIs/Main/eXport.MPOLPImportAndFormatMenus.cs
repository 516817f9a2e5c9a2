/*
 * Handles several main-window menu commands: importing MPOLP test results from a serially
 * connected tester into the current project database, choosing CSV layout and date and time
 * display formats, NVP recertification of copper results, flashing a status message, localizing
 * project-tree tooltips and saving the window layout on close. The import first resolves the
 * project database on the UI thread and opens a device host. The user then picks tester projects.
 * For each picked project the tester is switched to it, its inspection-probe and MPO result
 * dictionaries are read, mapped into structures and inserted. Afterwards the tester's project is
 * set back and the host is disposed. The format menu items write Settings.Default values and then
 * reapply the grid formatting, and eXport_Closing persists the settings. The TextChanged handler
 * and the flash timer share dtNow, tmSpan and blnFlash.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using eXport.APIs.DatabaseModule;
using eXport.APIs.Misc;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using ZALRONEX.MPO;
using InspectionProbeStructure = eXport.Structure.InspectionProbeStructure;
using MpolpStructure = eXport.Structure.MPOLPStructure;


namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Imports inspection-probe and MPO loss results from the tester into the database held in
        /// the current project node's Tag, then reloads the project. Every early return (no
        /// project, port unavailable, no tester, dialog cancelled or nothing selected) happens
        /// before the status is set to Processing, so none of them needs to reset the status.
        /// </summary>
        private void mPOLPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database_1_0 prx_db = null;
            // Invoke runs the lambda synchronously on the UI thread, so prx_db is already set when
            // the null check below runs; the Tag is cast directly, so a node whose Tag is not a
            // Database_1_0 throws InvalidCastException here.
            Invoke(new MethodInvoker(() =>
            {
                TreeNode ss = getCurrentProjectNode();
                if (ss != null)
                {
                    prx_db = (Database_1_0)ss.Tag;
                }
            }));
            // Returning here happens before any connection is created, so there is nothing to
            // release.
            if (prx_db == null)
            {
                return;
            }

            /************* QUICK IMPORT *******************/
            VMPO_ABaseDeviceHost m_DeviceHost = null;
            VMPO_ABaseDeviceConnection rs232 = null;
            // Only UnauthorizedAccessException is turned into a message; any other exception from
            // the constructor propagates out of the click handler.
            try
            {
                rs232 = new VMPO_SerialConnection();
            }
            catch (UnauthorizedAccessException)
            {
                CustomMessageBox.Show("Cannot open serial port");
                return;
            }

            // From here on every exit path must dispose m_DeviceHost: the early returns below do
            // it themselves, and the outer finally does it after the import.
            m_DeviceHost = new VMPO_DeviceHost(rs232);

            List<string> m_project;
            // The host must report a connection and answer the identification query before the
            // project list is read; a false result and any exception both show the not-connected
            // warning and dispose the host.
            try
            {
                if (m_DeviceHost.VMPO_IsConnected && m_DeviceHost.VMPO_IDNQuery())
                {
                    // m_project starts as the full list of tester projects and is offered to the
                    // selection dialog below.
                    m_project = m_DeviceHost.VMPO_GetProjectList();
                }
                else
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                    m_DeviceHost.Dispose();
                    return;
                }
            }
            catch
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected, GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                m_DeviceHost.Dispose();
                return;
            }

            // empty stays true when the dialog is cancelled or confirmed with no site selected;
            // only a confirmed, non-empty selection replaces the full list in m_project with the
            // chosen projects.
            bool empty = true;
            using (OLTSProjectImport oltspj = new OLTSProjectImport(m_project.ToArray()))
            {
                if (oltspj.ShowDialog() == DialogResult.OK)
                {
                    empty = false;
                    if (oltspj.SelectedSite.Count == 0)
                        empty = true;
                    else
                        m_project = oltspj.SelectedSite;
                }
            }
            if (empty)
            {
                m_DeviceHost.Dispose();
                return;
            }

            // The status becomes Processing only once there is work to do; the outer finally sets
            // it back to Ready and disposes the host whatever happens inside.
            updateAppStatus(AppStatus.Processing);
            try
            {
            if (m_project.Count > 0)
            {
                // Called once before any VMPO_SetActiveProject call;
                // VMPO_setbackTesterActiveProject in the inner finally runs after the loop, so the
                // two calls bracket all project switches even when an import throws.
                m_DeviceHost.VMPO_getTesterActiveProject();
                try
                {
                foreach (string _project in m_project)
                {
                    // A project the tester refuses to activate is skipped without a message, and
                    // the loop moves on to the next one.
                    if (m_DeviceHost.VMPO_SetActiveProject(_project))
                    {
                        // This catch covers both fetches and the whole inspection-probe loop. An
                        // exception in one probe record therefore ends that project's import,
                        // including all of its MPO records, after a single error message.
                        try
                        {
                            // dli holds the MPO loss records and off the inspection-probe records,
                            // each as text key/value pairs; keys read with the indexer below throw
                            // KeyNotFoundException if the tester omits them.
                            IList<IDictionary<string, string>> dli = m_DeviceHost.VMPO_getAllMPOTestResults();
                            IList<IDictionary<string, string>> off = m_DeviceHost.VMPO_getAllIPTestResults();

                            if (off.Count > 0)
                            {
                                foreach (IDictionary<string, string> dict in off)
                                {
                                    // Each probe record starts from a fresh initStructure; the
                                    // zone assignments further down use indexes 0 to 5 of its zone
                                    // array.
                                    InspectionProbeStructure.InspectionProbeTestResult dbr = InspectionProbeStructure.initStructure();
                                    bool report = false;
                                    // RESOURCES is split on commas, and each part has its double
                                    // quotes removed before it is fetched together with the
                                    // record's DICTIONARY_KEY, so a text of two quoted names
                                    // yields two unquoted lookups.
                                    string[] resources = dict["RESOURCES"].Split(',');
                                    string key = dict["DICTIONARY_KEY"];
                                    foreach (string res in resources)
                                    {
                                        string res1 = res.Replace("\"", "");
                                        VMPO_ZalronexResourceData vrd = m_DeviceHost.VMPO_GetResourceFiles(res1, key);
                                        // Null results and resource types other than these five
                                        // are ignored; when two resources share a type, the later
                                        // one overwrites the earlier one's data.
                                        if (vrd != null)
                                        {
                                            if (vrd.ResourceType == VMPO_ZalronexResourceTypeE
                                                    .VMPO_RESOURCE_TYPE_IP_IMAGE_HIGH_RESOLUTION)
                                            {
                                                dbr.imageH.data = vrd.DataBytes;
                                            }
                                            else if (vrd.ResourceType == VMPO_ZalronexResourceTypeE
                                                    .VMPO_RESOURCE_TYPE_IP_IMAGE_LOW_RESOLUTION)
                                            {
                                                dbr.imageL.data = vrd.DataBytes;
                                            }
                                            else if (vrd.ResourceType == VMPO_ZalronexResourceTypeE
                                                    .VMPO_RESOURCE_TYPE_IP_FEATURE_MAP_HIGH_RESOLUTION)
                                            {
                                                dbr.featuremaphigh.data = vrd.DataBytes;
                                            }
                                            else if (vrd.ResourceType == VMPO_ZalronexResourceTypeE
                                                    .VMPO_RESOURCE_TYPE_IP_FEATURE_MAP_LOW_RESOLUTION)
                                            {
                                                dbr.featuremaplow.data = vrd.DataBytes;
                                            }
                                            else if (vrd.ResourceType == VMPO_ZalronexResourceTypeE.VMPO_RESOURCE_TYPE_IP_TEST_REPORT)
                                            {
                                                dbr.report.data = vrd.DataBytes;
                                                // report only notes that a report resource arrived,
                                                // and it decides how sizeReport is set below.
                                                report = true;
                                            }

                                        }
                                    }
                                    // The record's DICTIONARY_KEY doubles as the cable label.
                                    dbr.autotest_info_common.cablelabel = key;
                                    dbr.autotest_info_common.localsn = dict["SERIALNUMBER"].Replace("\"", "");
                                    dbr.autotest_info_common.localCalibDueDate = dict["CALIBRATED"];
                                    dbr.autotest_info_common.localprobename = StringHelper.UnicodeCompress(dict["/INSP_TIP_NAME"]);
                                    dbr.autotest_info_common.limitname = dict["/INSP_PRF_NAME"];
                                    // Limit names longer than 40 characters are cut with
                                    // Remove(39), which keeps the first 39: a 45-character name is
                                    // stored as 39 characters, while one of exactly 40 is kept
                                    // whole.
                                    if (dbr.autotest_info_common.limitname.Length > 40)
                                    {
                                        dbr.autotest_info_common.limitname = dbr.autotest_info_common.limitname.Remove(39);
                                    }
                                    // TIMESTAMP is parsed and written back with ToString, both in
                                    // the current culture, so the stored text follows this
                                    // machine's format; unparseable text throws into the
                                    // per-project catch.
                                    dbr.autotest_info_common.testtimestamp = DateTime.Parse(dict["TIMESTAMP"]).ToString();
                                    // The local tester name is the first comma-separated field of
                                    // /LOC_IDN_INFO.
                                    dbr.autotest_info_common.localtester = dict["/LOC_IDN_INFO"].Split(',')[0];
                                    dbr.autotest_info_common.testerType = "MPOLP";

                                    dbr.autotest_info_common.sitename = dict["CURR_STORAGE_GRP"];
                                    // Only the site is read from the record (CURR_STORAGE_GRP);
                                    // the location levels below it get fixed Unspecified- names.
                                    dbr.autotest_info_common.building = "Unspecified-Building";
                                    dbr.autotest_info_common.floor = "Unspecified-Floor";
                                    dbr.autotest_info_common.rack = "Unspecified-Rack";
                                    dbr.autotest_info_common.panel = "Unspecified-Panel";
                                    dbr.autotest_info_common.room = "Unspecified-Room";

                                    // sizeReport is the report's byte count when a report resource
                                    // was found and 0 otherwise, so report.data is only read when
                                    // it was assigned above.
                                    if (!report)
                                    {
                                        dbr.sizeReport = 0;
                                    }
                                    else
                                    {
                                        dbr.sizeReport = dbr.report.data.Length;
                                    }

                                    // Both image resolutions are recorded with fixed 320 by 240
                                    // dimensions rather than values read from the tester.
                                    dbr.widthH = 320;
                                    dbr.heightH = 240;
                                    dbr.heightL = 240;
                                    dbr.widthL = 320;

                                    // If /INSP_ZONE_NUMB is not an integer, TryParse leaves
                                    // numzone at 0, so every zone shows "-" and the record counts
                                    // as PASS; the key itself must exist or the indexer throws.
                                    int numzone = 0;
                                    bool pass = true;
                                    int.TryParse(dict["/INSP_ZONE_NUMB"], out numzone);
                                    dbr.numZone = numzone;
                                    // Zones A to F map to indexes 0 to 5. Zone i is evaluated only
                                    // when numzone is greater than i; any text other than exactly
                                    // TRUE means FAIL and clears pass. Example: numzone 2 with A
                                    // TRUE and B FALSE gives PASS, FAIL, then "-" for the other
                                    // four, and an overall FAIL. Values above 6 evaluate no extra
                                    // zones.
                                    if (numzone > 0)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_A"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[0].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[0].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[0].result = Encoding.ASCII.GetBytes("-");
                                    }
                                    if (numzone > 1)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_B"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[1].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[1].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[1].result = Encoding.ASCII.GetBytes("-");
                                    }

                                    if (numzone > 2)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_C"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[2].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[2].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[2].result = Encoding.ASCII.GetBytes("-");
                                    }

                                    if (numzone > 3)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_D"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[3].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[3].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[3].result = Encoding.ASCII.GetBytes("-");
                                    }

                                    if (numzone > 4)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_E"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[4].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[4].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[4].result = Encoding.ASCII.GetBytes("-");
                                    }

                                    if (numzone > 5)
                                    {
                                        string result = dict["/INSP_PASS_ZONE_F"];
                                        if (result == "TRUE")
                                        {
                                            dbr.zone[5].result = Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            dbr.zone[5].result = Encoding.ASCII.GetBytes("FAIL");
                                            pass = false;
                                        }
                                    }
                                    else
                                    {
                                        dbr.zone[5].result = Encoding.ASCII.GetBytes("-");
                                    }
                                    // The overall result is PASS only if no evaluated zone failed;
                                    // zones that were not evaluated and show "-" never affect it.
                                    if (pass)
                                    {
                                        dbr.overallResult = CommonStructure.ResultType.PASS;
                                    }
                                    else
                                    {
                                        dbr.overallResult = CommonStructure.ResultType.FAIL;
                                    }
                                    // Each probe record is inserted as soon as it is built, so
                                    // records inserted earlier stay in the database if a later
                                    // record throws.
                                    prx_db.insert_MPOLP_IPResult(dbr);
                                }
                            }

                            // MPO records are handled only after all probe records of the same
                            // project.
                            if (dli.Count > 0)
                            {
                                foreach (IDictionary<string, string> dict in dli)
                                {
                                    // Records without /TEST_CFG_LIST_JSON are skipped without any
                                    // message.
                                    if (dict.ContainsKey("/TEST_CFG_LIST_JSON"))
                                    {
                                        // An exception anywhere in one MPO record shows an error
                                        // with the full exception text and moves on to the next
                                        // record; the failing record is not inserted, but the
                                        // others still are.
                                        try
                                        {
                                            // limits holds the test configuration and refpow the
                                            // reference powers, both parsed into key/value maps;
                                            // the keys read from them below with the indexer must
                                            // be present.
                                            IDictionary<string, string> limits = Utils.parseMapList(dict["/TEST_CFG_LIST_JSON"]);
                                            IDictionary<string, string> refpow = Utils.parseMapList(dict["/SENS_POW_REF_LIST_JSON"]);

                                            MpolpStructure.MpolpTestResult dbr = new MpolpStructure.MpolpTestResult();
                                            string label = "";

                                            DateTime _dt = DateTime.Parse(dict["TIMESTAMP"]);
                                            string timestamp = _dt.ToString();
                                            // LABEL is used with its surrounding double quotes
                                            // trimmed; when that key is missing, the cable name is
                                            // requested from the tester using the record's
                                            // RESOURCES text.
                                            try
                                            {
                                                label = dict["LABEL"].Trim(new char[] { '"' });
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                label = m_DeviceHost.VMPO_getcablename(dict["RESOURCES"]);
                                            }
                                            dbr.MpoTestInfo.commonMPOInfo.cablelabel = label;

                                            // The overall result comes from the second comma field
                                            // of /TEST_RSLT, and only the exact text PASS gives
                                            // PASS: "x,PASS" gives PASS, while "x,pass" or
                                            // "x,FAIL" gives FAIL.
                                            dbr.overallResult = dict["/TEST_RSLT"].Split(',')[1] == "PASS" ? CommonStructure.ResultType.PASS : CommonStructure.ResultType.FAIL;
                                            dbr.MpoTestInfo.commonMPOInfo.sitename = dict["CURR_STORAGE_GRP"];
                                            dbr.MpoTestInfo.commonMPOInfo.testtimestamp = timestamp;

                                            // The operator name is optional and becomes an empty
                                            // string when absent.
                                            if (dict.ContainsKey("/OPRT_NAME"))
                                            {
                                                dbr.MpoTestInfo.commonMPOInfo.operator_name = dict["/OPRT_NAME"];
                                            }
                                            else
                                            {
                                                dbr.MpoTestInfo.commonMPOInfo.operator_name = string.Empty;
                                            }

                                            // The limit name and the limit standard are both set
                                            // from the same limitName entry.
                                            dbr.MpoTestInfo.commonMPOInfo.limitname = limits["limitName"];
                                            dbr.MpoTestInfo.commonMPOInfo.limitstandard = limits["limitName"];

                                            #region Quick Import


                                            // For the propagation delay and the length, only the
                                            // first comma-separated field of the entry is parsed.
                                            dbr.PropDelay = Utils.Parseint(dict["/FIB_PRPG_DLY"].Split(',')[0]);

                                            dbr.length = Utils.Parseint(dict["/FIB_LNGT"].Split(',')[0]);

                                            dbr.lengthlimit = Utils.Parseint(limits["lengthLimit"]);

                                            dbr.fRefractiveIndex = Utils.Parsefloat(limits["refractiveIndex"]);

                                            dbr.MpoTestInfo.commonMPOInfo.localtester = dict["/LOC_IDN_INFO"].Split(',')[0];

                                            dbr.MpoTestInfo.commonMPOInfo.localsn = dict["SERIALNUMBER"];

                                            dbr.MpoTestInfo.commonMPOInfo.localCalibDueDate = dict["CALIBRATED"];

                                            // /REM_IDN_INFO is split on commas: field 0 gives the
                                            // remote tester name and field 2 its serial number, so
                                            // the entry needs at least three fields.
                                            dbr.MpoTestInfo.commonMPOInfo.remotetester = dict["/REM_IDN_INFO"].Split(',')[0];
                                            dbr.MpoTestInfo.commonMPOInfo.remotesn = dict["/REM_IDN_INFO"].Split(',')[2];
                                            // find remote cal date
                                            try
                                            {
                                                // /REM_CAL_DATE is used when present; otherwise the
                                                // catch, which traps any exception, falls back to
                                                // the last comma field of /REM_IDN_INFO.
                                                dbr.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = dict["/REM_CAL_DATE"];
                                            }
                                            catch { dbr.MpoTestInfo.commonMPOInfo.remoteCalibDueDate = dict["/REM_IDN_INFO"].Split(',')[dict["/REM_IDN_INFO"].Split(',').Length - 1]; }

                                            // The local software version is field 3, the fourth,
                                            // of /LOC_IDN_INFO, so that entry needs at least four
                                            // fields.
                                            dbr.MpoTestInfo.commonMPOInfo.localsoftver = dict["/LOC_IDN_INFO"].Split(',')[3];

                                            dbr.MpoTestInfo.commonMPOInfo.building = "Unspecified-Building";
                                            dbr.MpoTestInfo.commonMPOInfo.floor = "Unspecified-Floor";
                                            dbr.MpoTestInfo.commonMPOInfo.room = "Unspecified-Room";
                                            dbr.MpoTestInfo.commonMPOInfo.rack = "Unspecified-Rack";
                                            dbr.MpoTestInfo.commonMPOInfo.panel = "Unspecified-Panel";

                                            dbr.MpoTestInfo.commonMPOInfo.cablename = limits["cableName"];
                                            dbr.MpoTestInfo.commonMPOInfo.cableManufacturer = limits["cableManufacturer"];
                                            dbr.MpoTestInfo.commonMPOInfo.cableType = limits["cableFiberType"];

                                            // The reference date comes from the SMF or MMF entries
                                            // of /SENS_REF_LIST_JSON, chosen by cable fiber type.
                                            // A type containing both SM and MM gets the MMF date
                                            // because that check runs second; a type containing
                                            // neither leaves setRefDate untouched.
                                            if (dbr.MpoTestInfo.commonMPOInfo.cableType.Contains("SM"))
                                            {
                                                dbr.setRefDate = Utils.ParseDateTime(Utils.parseMapListSubelement(dict["/SENS_REF_LIST_JSON"], "SMF-Date"), Utils.parseMapListSubelement(dict["/SENS_REF_LIST_JSON"], "SMF-Time"));
                                            }

                                            if (dbr.MpoTestInfo.commonMPOInfo.cableType.Contains("MM"))
                                            {
                                                dbr.setRefDate = Utils.ParseDateTime(Utils.parseMapListSubelement(dict["/SENS_REF_LIST_JSON"], "MMF-Date"), Utils.parseMapListSubelement(dict["/SENS_REF_LIST_JSON"], "MMF-Time"));
                                            }

                                            // The limit's connectorType fills both the connector
                                            // name and the connector type.
                                            dbr.MpoTestInfo.commonMPOInfo.connectorName = limits["connectorType"];
                                            dbr.MpoTestInfo.commonMPOInfo.connectorType = limits["connectorType"];
                                            dbr.wavelength_W1.LossLimit = Utils.ParseShort(limits["lossLimitWlen1"], 100);
                                            dbr.wavelength_W2.LossLimit = Utils.ParseShort(limits["lossLimitWlen2"], 100);

                                            // The channels under test come from the limit's
                                            // lossEvalSelection text.
                                            dbr.MpoTestInfo.ChannelsUnderTest = Utils.GetChannelsUnderTest(limits["lossEvalSelection"]);

                                            //w1
                                            dbr.wavelength_W1.Wavelength = Utils.ParseShort(dict["/SENS_WLEN1"], 1);
                                            // For each wavelength, loss, margin and evaluation
                                            // come from the record, while the reference power
                                            // comes from refpow under Ref-Wlen1 or Ref-Wlen2;
                                            // CreateconnectMapResult turns the evaluation values
                                            // into the result array.
                                            dbr.wavelength_W1.loss = Utils.GetChannelInfo(dict["/LOSS_WLEN1"]);
                                            dbr.wavelength_W1.power = Utils.GetGetRefPowInfo(refpow["Ref-Wlen1"]);
                                            dbr.wavelength_W1.margin = Utils.GetChannelInfo(dict["/LOSS_MRGN_UPP_WLEN1"]);
                                            dbr.wavelength_W1.result = CreateconnectMapResult(Utils.GetChannelInfo(dict["/LOSS_EVAL_WLEN1"]));

                                            //w2
                                            dbr.wavelength_W2.Wavelength = Utils.ParseShort(dict["/SENS_WLEN2"], 1);
                                            dbr.wavelength_W2.loss = Utils.GetChannelInfo(dict["/LOSS_WLEN2"]);
                                            dbr.wavelength_W2.power = Utils.GetGetRefPowInfo(refpow["Ref-Wlen2"]);
                                            dbr.wavelength_W2.margin = Utils.GetChannelInfo(dict["/LOSS_MRGN_UPP_WLEN2"]);
                                            dbr.wavelength_W2.result = CreateconnectMapResult(Utils.GetChannelInfo(dict["/LOSS_EVAL_WLEN2"]));

                                            // ReferenceScheme takes the limit's referenceMethod,
                                            // ConnectionMethod the trimmed second field of
                                            // /FIB_POL, and ReferenceMethod the limit's
                                            // expectedPolarity; ConnectionMap and ReferenceMap are
                                            // built from those two method strings, so the strings
                                            // must be set first.
                                            dbr.ReferenceScheme = limits["referenceMethod"].Trim();
                                            dbr.ConnectionMethod = dict["/FIB_POL"].Split(',')[1].Trim();
                                            dbr.ReferenceMethod = limits["expectedPolarity"].Trim();
                                            dbr.ConnectionMap = Utils.CreateConnectionMap(dbr.ConnectionMethod);
                                            // connectMapResult is always twelve INFO entries,
                                            // whatever the record contains.
                                            dbr.connectMapResult = new CommonStructure.ResultType[] { CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO, 
                                                                                CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO,
                                                                                CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO,
                                                                                CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO,
                                                                                CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO,
                                                                                CommonStructure.ResultType.INFO,CommonStructure.ResultType.INFO};
                                            dbr.ReferenceMap = Utils.CreateConnectionMap(dbr.ReferenceMethod);

                                            // These optional fields start as null, so a limit
                                            // entry that is missing or empty below leaves its
                                            // field null in the inserted record.
                                            dbr.MPO_No_of_Connections = null;
                                            dbr.MPO_Loss_per_Connections = null;
                                            dbr.MPO_No_of_Splices = null;
                                            dbr.MPO_Loss_per_Splices = null;
                                            dbr.Connector_Grade = null;
                                            dbr.Length_Result = null;
                                            dbr.Fiber_Loss_W1 = null;
                                            dbr.Fiber_Loss_W2 = null;
                                            dbr.Expected_Polarity = null;

                                            if (limits.ContainsKey("connectorNumb") && !string.IsNullOrEmpty(limits["connectorNumb"]))
                                            {
                                                // Convert.ToInt16 uses the current culture, and
                                                // Convert.ToSingle the invariant one the tester
                                                // writes; both throw on bad text. That fails the
                                                // whole record through the per-record catch.
                                                dbr.MPO_No_of_Connections = Convert.ToInt16(limits["connectorNumb"]);
                                            }

                                            if (limits.ContainsKey("connectorLoss") && !string.IsNullOrEmpty(limits["connectorLoss"]))
                                            {
                                                dbr.MPO_Loss_per_Connections = Convert.ToSingle(limits["connectorLoss"], CultureInfo.InvariantCulture);
                                            }

                                            if (limits.ContainsKey("spliceNumb") && !string.IsNullOrEmpty(limits["spliceNumb"]))
                                            {
                                                dbr.MPO_No_of_Splices = Convert.ToInt16(limits["spliceNumb"]);
                                            }

                                            if (limits.ContainsKey("spliceLoss") && !string.IsNullOrEmpty(limits["spliceLoss"]))
                                            {
                                                dbr.MPO_Loss_per_Splices = Convert.ToSingle(limits["spliceLoss"], CultureInfo.InvariantCulture);
                                            }

                                            // The connector grade is kept as trimmed text, not as
                                            // a number.
                                            if (limits.ContainsKey("referenceConnectorGrade") && !string.IsNullOrEmpty(limits["referenceConnectorGrade"]))
                                            {
                                                dbr.Connector_Grade = limits["referenceConnectorGrade"].Trim();
                                            }

                                            // The length evaluation result is the second comma
                                            // field of /FIB_LNGT_EVAL.
                                            string[] length_eval = dict["/FIB_LNGT_EVAL"].Split(',');
                                            if (length_eval.Length > 0)
                                            {
                                                dbr.Length_Result = length_eval[1];
                                            }


                                            if (limits.ContainsKey("cableLossWlen1") && !string.IsNullOrEmpty(limits["cableLossWlen1"]))
                                            {
                                                dbr.Fiber_Loss_W1 = Convert.ToSingle(limits["cableLossWlen1"], CultureInfo.InvariantCulture);
                                            }

                                            if (limits.ContainsKey("cableLossWlen2") && !string.IsNullOrEmpty(limits["cableLossWlen2"]))
                                            {
                                                dbr.Fiber_Loss_W2 = Convert.ToSingle(limits["cableLossWlen2"], CultureInfo.InvariantCulture);
                                            }

                                            if (limits.ContainsKey("expectedPolarity") && !string.IsNullOrEmpty(limits["expectedPolarity"]))
                                            {
                                                dbr.Expected_Polarity = limits["expectedPolarity"].Trim();
                                            }
                                            #endregion

                                            // A record is inserted only if every step above
                                            // succeeded.
                                            prx_db.insert_MPOLP_Result(dbr);
                                        }
                                        catch (Exception ex)
                                        {
                                            CustomMessageBox.Show(GlobalStrings.MessageBox_ErrorImport + "\n\n\n" + ex.ToString(), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ri)
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_ErrorImport + "\n\n\n" + ri.ToString(), GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                        }
                    }
                }
                }
                finally
                {
                    // Runs once after the project loop ends or throws, pairing with the
                    // VMPO_getTesterActiveProject call made before the loop.
                    m_DeviceHost.VMPO_setbackTesterActiveProject();
                }
            }
            }
            finally
            {
                updateAppStatus(AppStatus.Ready);
                m_DeviceHost.Dispose();
            }
            // Because this line follows the finally blocks, the view is reloaded only when the
            // import code returns normally, after the host has been disposed and the status is
            // Ready.
            loadCurrentProject();
        }
        /// <summary>
        /// Layout choices act as radio items: layout A checks itself, unchecks layout B and
        /// WITHDCRUToolStripMenuItem, and stores 0 in csvLayout; the setting reaches disk only when
        /// Settings.Default.Save runs, as in eXport_Closing.
        /// </summary>
        private void layoutAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layoutAToolStripMenuItem.Checked = true;
            layoutBToolStripMenuItem.Checked = false;
            WITHDCRUToolStripMenuItem.Checked = false;
            Properties.Settings.Default.csvLayout = 0;
        }
        /// <summary>
        /// Same as layout A, but stores 1 in csvLayout.
        /// </summary>
        private void layoutBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layoutBToolStripMenuItem.Checked = true;
            layoutAToolStripMenuItem.Checked = false;
            WITHDCRUToolStripMenuItem.Checked = false;
            Properties.Settings.Default.csvLayout = 1;
        }

        /// <summary>
        /// The window state is always saved, but location and size only in Normal state, so a
        /// maximized or minimized window does not overwrite the last normal bounds. Save then also
        /// persists any other Settings.Default changes made during the session, such as csvLayout
        /// and the date and time formats.
        /// </summary>
        private void eXport_Closing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.F1State = WindowState;

            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.F1Location = Location;
                Settings.Default.F1Size = Size;
            }
            Settings.Default.splitContProjectTreeSplitDistance = splitContainerProjectTree.SplitterDistance;
            Settings.Default.splitContDataViewSplitDistance = splitContainerDataView.SplitterDistance;

            Settings.Default.Save();
        }

        /// <summary>
        /// The NVP dialog is shown first and its result is checked afterwards; only copper results
        /// among the selected rows are recertified, and only when the dialog returned OK.
        /// </summary>
        private void toolStripForNVPValue_Click(object sender, EventArgs e)
        {
            RecertificationNVP dlg = new RecertificationNVP();
            dlg.ShowDialog();

            // Needs at least one selected row, since SelectedRows[0] is read before anything else;
            // that index is kept in RowIndex and passed to remainOnRenameCableLable after the
            // reload.
            RowIndex = Convert.ToInt32(dataGridViewTestResults.SelectedRows[0].Index);
            string Autotest_ID;
            Database_1_0 prx_db;
            foreach (DataGridViewRow dgv_selected_row in dataGridViewTestResults.SelectedRows)
            {
                //Test_Type 
                object[] row = dgv_summary_table.Rows[dgv_selected_row.Index].ItemArray;
                DataColumnCollection Cols = dgv_summary_table.Columns;
                // The column is found from the first word of the definition text, so "Test_Type
                // nvarchar(20)" looks up Test_Type; the grid row's Index is used directly as a row
                // index of dgv_summary_table, so both must hold rows in the same order.
                if (CommonStructure.getTestTypeFromString((string)row[Cols.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])])
                                 == CommonStructure.TestType.COPPER)
                {
                    object[] row_1 = dgv_summary_table.Rows[dgv_selected_row.Index].ItemArray;
                    DataColumnCollection Cols_1 = dgv_summary_table.Columns;
                    Autotest_ID = (string)row_1[Cols_1.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
                    // The database is taken from the grid's Tag, not from the project tree.
                    prx_db = (Database_1_0)dataGridViewTestResults.Tag;

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        prx_db.recertifyNVPCopperTestResult(Autotest_ID);
                    }
                }
            }
            // After recertifying, the tree and summary are rebuilt, the selection on the first row
            // is cleared, and RowIndex is handed to remainOnRenameCableLable.
            if (dlg.DialogResult == DialogResult.OK)
            {

                refreshTreeView();
                loadSummaryView();

                dataGridViewTestResults.Rows[0].Selected = false;
                remainOnRenameCableLable(RowIndex);
            }
        }

        /// <summary>
        /// The IL and NEXT items are mutually exclusive: checking one always unchecks the other.
        /// </summary>
        private void ILToolStripMenu_Click(object sender, EventArgs e)
        {
            NEXTToolStripMenu.Checked = false;
            ILToolStripMenu.Checked = true;
        }

        private void NEXTToolStripMenu_Click(object sender, EventArgs e)
        {
            ILToolStripMenu.Checked = false;
            NEXTToolStripMenu.Checked = true;
        }

        /// <summary>
        /// Tests whether a file can be opened by opening it with FileMode.Open, whose default
        /// access is read and write, and closing it at once. A missing file counts as not locked,
        /// and an IOException shows its message and returns true. Other exceptions, such as
        /// UnauthorizedAccessException, are not caught here.
        /// </summary>
        protected bool IsFileLocked(string filePath)
        {
            FileStream stream = null;

            try
            {
                if (File.Exists(filePath) == true)
                {
                    using (stream = new FileStream(filePath, FileMode.Open))
                    {
                    }
                }
            }
            catch (IOException ioException)
            {
                CustomMessageBox.Show(ioException.Message, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        /// <summary>
        /// When the flash message gets non-whitespace text, the start time goes into dtNow, the
        /// text turns black and the 100 ms timer starts. When the timer later clears the text, this
        /// handler runs again but does not restart the timer, because empty text is ignored.
        /// Exceptions are only written to the console.
        /// </summary>
        private void toolStripLabelStatus_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (toolStripStatusLabelFlashMsg.Text.Trim().Length > 0)
                {
                    dtNow = DateTime.Now;
                    toolStripStatusLabelFlashMsg.ForeColor = Color.Black;
                    tmrMsgFlash.Enabled = true;
                    tmrMsgFlash.Interval = 100;
                    tmrMsgFlash.Start();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Timeline measured from dtNow: for the first 4 seconds each 100 ms tick swaps the
        /// background between red and the control colour, so red appears about five times a second.
        /// After 4 seconds the text turns tomato on the normal background. After 8 seconds the
        /// timer stops and the text is cleared.
        /// </summary>
        private void tmrMsgFlash_Tick(object sender, EventArgs e)
        {
            try
            {
                tmSpan = DateTime.Now.Subtract(dtNow);
                if (tmSpan.TotalSeconds <= 4)
                {
                    if (blnFlash)
                    {
                        toolStripStatusLabelFlashMsg.BackColor = Color.Red;
                        blnFlash = false;
                    }
                    else
                    {
                        blnFlash = true;
                        toolStripStatusLabelFlashMsg.BackColor = SystemColors.Control;
                    }
                }
                else if (tmSpan.TotalSeconds > 4)
                {
                    toolStripStatusLabelFlashMsg.ForeColor = Color.Tomato;
                    toolStripStatusLabelFlashMsg.BackColor = SystemColors.Control;
                }

                if (tmSpan.TotalSeconds > 8)
                {
                    tmrMsgFlash.Stop();
                    tmrMsgFlash.Enabled = false;
                    toolStripStatusLabelFlashMsg.Text = string.Empty;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Walks the tree recursively and sets each node's tooltip from its depth: level 1 site, 2
        /// building, 3 floor, 4 room, 5 rack, 6 panel. Nodes at level 0 or deeper than 6 keep their
        /// tooltip, but their children are still visited.
        /// </summary>
        public void Update_TvToolTipText_Localization(TreeNodeCollection nodes)
        {
            for (int n = 0; n < nodes.Count; n++)
            {
                TreeNode tn = nodes[n];

                if (tn.Level == 1) tn.ToolTipText = GlobalStrings.Context_Site;
                else if (tn.Level == 2) tn.ToolTipText = GlobalStrings.Context_Building;
                else if (tn.Level == 3) tn.ToolTipText = GlobalStrings.Context_Floor;
                else if (tn.Level == 4) tn.ToolTipText = GlobalStrings.Context_Room;
                else if (tn.Level == 5) tn.ToolTipText = GlobalStrings.Context_Rack;
                else if (tn.Level == 6) tn.ToolTipText = GlobalStrings.Context_Panel;

                if (tn.Nodes.Count > 0)
                {
                    Update_TvToolTipText_Localization(tn.Nodes);
                }
            }
        }

        /// <summary>
        /// An empty or unknown argument matches no case and leaves that setting unchanged, so one
        /// call can change only the date or only the time format; for example ("YMD", "") sets
        /// dateFormat to yyyy/MM/dd and keeps timeFomat. The grid formatting is then reapplied, the
        /// columns are resized and the summary is reloaded.
        /// </summary>
        private void format_TimeStamp(string dateFormat, string timeFormat)
        {
            switch (dateFormat)
            {
                case "DMY":
                    Settings.Default.dateFormat = "dd/MM/yyyy";
                    break;
                case "YMD":
                    Settings.Default.dateFormat = "yyyy/MM/dd";
                    break;
                case "MDY":
                    Settings.Default.dateFormat = "MM/dd/yyyy";
                    break;
            }
            switch (timeFormat)
            {
                case "12HRS":
                    Settings.Default.timeFomat = "hh:mm:ss tt";
                    break;
                case "24HRS":
                    Settings.Default.timeFomat = "HH:mm:ss";
                    break;
            }
            datagridviewCellFormatting();
            dataGridViewTestResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridViewTestResults.Refresh();
            loadSummaryView();
        }

        /// <summary>
        /// The three date-format items act as radio items; each passes an empty time format, so
        /// only the date setting changes.
        /// </summary>
        private void dtFormat01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dtFormat01ToolStripMenuItem.Checked = true;
            dtFormat02ToolStripMenuItem.Checked = false;
            dtFormat03ToolStripMenuItem.Checked = false;
            format_TimeStamp("DMY", string.Empty);
        }

        private void dtFormat02ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dtFormat01ToolStripMenuItem.Checked = false;
            dtFormat02ToolStripMenuItem.Checked = true;
            dtFormat03ToolStripMenuItem.Checked = false;
            format_TimeStamp("YMD", string.Empty);
        }

        private void dtFormat03ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dtFormat01ToolStripMenuItem.Checked = false;
            dtFormat02ToolStripMenuItem.Checked = false;
            dtFormat03ToolStripMenuItem.Checked = true;
            format_TimeStamp("MDY", string.Empty);
        }

        /// <summary>
        /// Unchecks the 24-hour item and passes an empty date format, so only the time setting
        /// changes, to the 12-hour pattern whose "tt" adds the AM/PM designator.
        /// </summary>
        private void hrs12ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hrs12ToolStripMenuItem.Checked = true;
            hrs24ToolStripMenuItem.Checked = false;
            format_TimeStamp(string.Empty, "12HRS");
        }
    }
}
