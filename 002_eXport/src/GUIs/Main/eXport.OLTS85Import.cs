/*
 * Imports test results from an OLTS85 tester over a serial link into the project database that is
 * currently selected in the tree, and starts a summary PDF export. The import handler reads the
 * project database from the selected tree node, connects to the device, lets the user pick device
 * projects, and then handles each project in turn. For each project it switches the tester to that
 * project, maps every inspection-probe record and every Tier 1 fiber record into the database
 * structures, and stores them. It then restores the tester's original active project, releases the
 * device and reloads the view. The conversion helpers share private scratch fields that keep their
 * values between calls, and they expect device values in "number,extra" form.
 */
#region USING_DIRECTIVES

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing.Imaging;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using eXport.APIs.DatabaseModule;
using eXport.APIs.Misc;




using ZALRONEX.Device;

using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.Serialization.Json;
using System.Data;




using eXport.Localization;

using eXport.Structure;

using ZedGraph;

using System.Globalization;

#endregion //USING_DIRECTIVES

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
                #region FORM DESIGN Decleration
        /// <summary>
        /// Grid of test results; the PDF export reads its selected and total row counts.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewTestResults;
        /// <summary>
        /// Project tree; its selected node supplies the default PDF file name, and the current
        /// project node's Tag holds the project database.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewProject;
        /// <summary>
        /// Worker that builds the summary PDF; it receives the ExportOption with the chosen file
        /// path in its Tag.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerSummaryPDF;
        #endregion

        #region Import Newly Added

        /// <summary>
        /// Menu handler for the OLTS85 import. It runs step by step: find the target database,
        /// connect and identify the tester, let the user pick projects, convert and store each
        /// project's results, then restore the tester and refresh the view. Each early return
        /// disposes the device if one was created.
        /// </summary>
        private void oLTS85ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This local hides the prx_db field of the same name, so only the database taken from
            // the tree node is used here.
            Database_1_0 prx_db = null;

            // The tree node is read through Invoke so that the control is touched on the UI thread
            // even when the handler runs elsewhere; the delegate only sets the local.
            this.Invoke(new MethodInvoker(delegate
              {
                  TreeNode currPrjNode = getCurrentProjectNode();
                  if (currPrjNode != null)
                  {
                      prx_db = (Database_1_0)currPrjNode.Tag;
                  }
              }));

            // If no project node is selected, or its Tag is empty, nothing is imported and no
            // device connection is opened.
            if (prx_db == null)
            {
                return;
            }

            ZALRONEX.Device.ABaseDeviceHost deviceInstance = null;
            ZALRONEX.Device.ABaseDeviceConnection deviceConn = null;
            try
            {
                // Opening the serial connection can fail with UnauthorizedAccessException when the
                // port is already in use, and that case ends the import with a message.
                deviceConn = new ZALRONEX.Device.SerialConnection();
            }
            catch (UnauthorizedAccessException)
            {
                CustomMessageBox.Show("Cannot open serial port");
                return;
            }

            deviceInstance = new ZALRONEX.Device.DeviceHost(deviceConn);
            // The device must report that it is connected and must answer the identity query; if
            // either fails the instance is disposed before returning.
            if (!(deviceInstance.IsConnected && deviceInstance.IDNQuery()))
            {
                CustomMessageBox.Show(GlobalStrings.MessageBox_Instrument_Not_Connected,
                GlobalStrings.MessageBox_Warning, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                deviceInstance.Dispose();
                return;
            }

            // Every project name on the tester is offered in the selection dialog.
            List<string> projectList = deviceInstance.GetProjectList();
            // The flag starts as cancelled and is cleared only when the dialog returns OK with at
            // least one site selected. The selection then replaces the full project list.
            bool importCancelled = true;

            using (OLTSProjectImport temp = new OLTSProjectImport(projectList.ToArray()))
            {
                if (temp.ShowDialog() == DialogResult.OK)
                {
                    importCancelled = false;
                    if (temp.SelectedSite.Count == 0)
                    {
                        importCancelled = true;
                    }
                    else
                    {
                        projectList = temp.SelectedSite;
                    }
                }
            }

            if (importCancelled)
            {
                deviceInstance.Dispose();
                return;
            }

            // From this point the status stays Importing or Processing until it is set back to
            // Ready after the loop.
            updateAppStatus(AppStatus.Importing);
            if (projectList.Count > 0)
            {
                // The tester's active project is recorded before the loop switches it, so that
                // setbackTesterActiveProject can restore it afterwards.
                deviceInstance.getTesterActiveProject();
                foreach (string projectName in projectList)
                {
                    // Projects that the tester refuses to activate are skipped without a message.
                    if (deviceInstance.SetActiveProject(projectName))
                    {
                        // The try covers one project. When an exception occurs, an error box is
                        // shown and the loop moves on to the next project. IP results already
                        // inserted for that project stay stored, and none of its fiber results are
                        // written, because fiber rows are inserted only at the end.
                        try
                        {
                            // Both lists are fetched while this project is active on the tester,
                            // before any record is converted.
                            IList<IDictionary<string, string>> autoTestResultList = deviceInstance.getAllTier1TestResults();
                            IList<IDictionary<string, string>> ipTestResultList = deviceInstance.getAllIPTestResults();
                            #region CImport
                            updateAppStatus(AppStatus.Processing);
                            #region IP Result
                            if (ipTestResultList.Count > 0)
                            {
                                foreach (IDictionary<string, string> ipTestResult in ipTestResultList)
                                {
                                    // Each IP record starts from a freshly initialised structure,
                                    // so its zone array and image slots exist before they are
                                    // filled below.
                                    InspectionProbeStructure.InspectionProbeTestResult newIPTR1 = InspectionProbeStructure.initStructure();

                                    // The flag is set only when a PDF report resource is found,
                                    // and it decides sizeReport further down.
                                    bool isReportAvail = false;
                                    // To handle the resources Specification
                                    string[] resources = ipTestResult["RESOURCES"].Split(new char[] { ',' });
                                    // DICTIONARY_KEY is used both as the label for the resource
                                    // lookups and as the stored cable label.
                                    string resourceLabel = ipTestResult["DICTIONARY_KEY"];

                                    // Each resource name is fetched separately. A null result or
                                    // an unrecognised resource type is ignored, and when a later
                                    // resource has the same type it overwrites the earlier one.
                                    foreach (string resource in resources)
                                    {
                                        // Quotes around the resource names in the RESOURCES list
                                        // are removed before the lookup.
                                        string resourceItem = resource.Replace("\"", "");
                                        ZalronexResourceData rd = deviceInstance.GetResourceFiles(resourceItem, resourceLabel);

                                        if (rd != null)
                                        {
                                            // Each resource type is matched to its slot: high and
                                            // low images, the two feature maps, and the PDF
                                            // report.
                                            if (rd.ResourceType == ZalronexResourceTypeE.IPRIMAGEHIGH)
                                            {
                                                newIPTR1.imageH.data = rd.DataBytes;
                                            }
                                            else if (rd.ResourceType == ZalronexResourceTypeE.IPRIMAGELOW)
                                            {
                                                newIPTR1.imageL.data = rd.DataBytes;
                                            }
                                            else if (rd.ResourceType == ZalronexResourceTypeE.IPRFEATUREHIGHPNG)
                                            {
                                                newIPTR1.featuremaphigh.data = rd.DataBytes;
                                            }
                                            else if (rd.ResourceType == ZalronexResourceTypeE.IPRFEATUREHIGHLOW)
                                            {
                                                newIPTR1.featuremaplow.data = rd.DataBytes;
                                            }
                                            else if (rd.ResourceType == ZalronexResourceTypeE.IPRREPORTPDF)
                                            {
                                                newIPTR1.report.data = rd.DataBytes;
                                                isReportAvail = true;
                                            }
                                        }
                                    }
                                    // slash variables
                                    newIPTR1.autotest_info_common.cablelabel = resourceLabel;
                                    // Quotes are stripped from the serial number; the other fields
                                    // are stored exactly as received.
                                    newIPTR1.autotest_info_common.localsn = ipTestResult["SERIALNUMBER"].Replace("\"", "");
                                    newIPTR1.autotest_info_common.localCalibDueDate = ipTestResult["CALIBRATED"];
                                    // The probe tip name goes through StringHelper.UnicodeCompress
                                    // before it is stored.
                                    newIPTR1.autotest_info_common.localprobename = StringHelper.UnicodeCompress(ipTestResult["/INSP_TIP_NAME"]);
                                    newIPTR1.autotest_info_common.limitname = ipTestResult["/INSP_PRF_NAME"];

                                    // Any profile name longer than 40 characters is cut to its
                                    // first 39 characters.
                                    if (newIPTR1.autotest_info_common.limitname.Length > 40)
                                    {
                                        newIPTR1.autotest_info_common.limitname = newIPTR1.autotest_info_common.limitname.Remove(39);
                                    }
                                    // The timestamp is parsed and printed again with the current
                                    // culture, so the stored text follows the machine's regional
                                    // format.
                                    newIPTR1.autotest_info_common.testtimestamp = DateTime.Parse(ipTestResult["TIMESTAMP"]).ToString();

                                    // Tester name and type are fixed to OLTS85 for every imported
                                    // record.
                                    newIPTR1.autotest_info_common.localtester = "OLTS85";

                                    newIPTR1.autotest_info_common.testerType = "OLTS85";

                                    // The device's current storage group becomes the site name.
                                    newIPTR1.autotest_info_common.sitename = ipTestResult["CURR_STORAGE_GRP"];

                                    // The device supplies no location fields, so the fixed
                                    // "Unspecified-..." placeholders are written for building,
                                    // floor, rack, panel and room.
                                    newIPTR1.autotest_info_common.building = "Unspecified-Building";
                                    newIPTR1.autotest_info_common.floor = "Unspecified-Floor";
                                    newIPTR1.autotest_info_common.rack = "Unspecified-Rack";
                                    newIPTR1.autotest_info_common.panel = "Unspecified-Panel";
                                    newIPTR1.autotest_info_common.room = "Unspecified-Room";
                                    // Without a PDF resource the report size is 0; otherwise it
                                    // equals the byte length of the report data.
                                    if (isReportAvail == false)
                                        newIPTR1.sizeReport = 0;
                                    else
                                        newIPTR1.sizeReport = newIPTR1.report.data.Length;

                                    // Both images are recorded as 320 by 240 whatever data was
                                    // received.
                                    newIPTR1.widthH = 320;
                                    newIPTR1.heightH = 240;
                                    newIPTR1.heightL = 240;
                                    newIPTR1.widthL = 320;

                                    //  IP Zone Results
                                    int noofzones = 0;
                                    bool overallFlag = true;
                                    // If the zone count cannot be parsed it stays 0. Every zone
                                    // then gets "-", and the overall result stays PASS.
                                    int.TryParse(ipTestResult["/INSP_ZONE_NUMB"], out noofzones);
                                    newIPTR1.numZone = noofzones;
                                    // Zones A to F go to slots 0 to 5, and a zone's key is read
                                    // only when its index is below the zone count. Only the exact
                                    // text "TRUE" counts as PASS, and any FAIL clears overallFlag.
                                    // Example: count 2 with A "TRUE" and B "FALSE" gives PASS,
                                    // FAIL, then four "-", so the overall result is FAIL.
                                    if (noofzones > 0)
                                    {
                                        string zoneResult_a = ipTestResult["/INSP_PASS_ZONE_A"];
                                        if (zoneResult_a == "TRUE")
                                        {
                                            newIPTR1.zone[0].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[0].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        // Zones beyond the reported count get "-" as their ASCII
                                        // result and do not affect the overall verdict.
                                        newIPTR1.zone[0].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // Second zone, read only when at least two zones are reported.
                                    if (noofzones > 1)
                                    {
                                        string zoneResult_b = ipTestResult["/INSP_PASS_ZONE_B"];
                                        if (zoneResult_b == "TRUE")
                                        {
                                            newIPTR1.zone[1].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[1].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        newIPTR1.zone[1].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // Third zone, read only when at least three zones are
                                    // reported.
                                    if (noofzones > 2)
                                    {
                                        string zoneResult_c = ipTestResult["/INSP_PASS_ZONE_C"];
                                        if (zoneResult_c == "TRUE")
                                        {
                                            newIPTR1.zone[2].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[2].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        newIPTR1.zone[2].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // Fourth zone, read only when at least four zones are
                                    // reported.
                                    if (noofzones > 3)
                                    {
                                        string zoneResult_d = ipTestResult["/INSP_PASS_ZONE_D"];
                                        if (zoneResult_d == "TRUE")
                                        {
                                            newIPTR1.zone[3].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[3].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        newIPTR1.zone[3].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // Fifth zone, read only when at least five zones are reported.
                                    if (noofzones > 4)
                                    {
                                        string zoneResult_e = ipTestResult["/INSP_PASS_ZONE_E"];
                                        if (zoneResult_e == "TRUE")
                                        {
                                            newIPTR1.zone[4].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[4].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        newIPTR1.zone[4].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // Sixth and last zone slot, read only when at least six zones
                                    // are reported. A count above six leaves the extra zones
                                    // unread.
                                    if (noofzones > 5)
                                    {
                                        string zoneResult_f = ipTestResult["/INSP_PASS_ZONE_F"];
                                        if (zoneResult_f == "TRUE")
                                        {
                                            newIPTR1.zone[5].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                                        }
                                        else
                                        {
                                            newIPTR1.zone[5].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                                            overallFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        newIPTR1.zone[5].result = System.Text.Encoding.ASCII.GetBytes("-");
                                    }
                                    // The overall result is PASS only when no reported zone
                                    // failed.
                                    if (overallFlag == true)
                                    {
                                        newIPTR1.overallResult = CommonStructure.ResultType.PASS;
                                    }
                                    else
                                    {
                                        newIPTR1.overallResult = CommonStructure.ResultType.FAIL;
                                    }

                                    // Each IP record is written as soon as it is built, so IP rows
                                    // do not depend on the fiber part later succeeding.
                                    prx_db.insert_OLTS85_IPResult(newIPTR1);
                                }
                            }
                            #endregion

                            #region AutoTestResult Class
                            if (autoTestResultList.Count > 0)
                            {
                                // Collects fiber records for this project so that device records
                                // sharing the same timestamp text are merged into one row before
                                // insertion.
                                List<FiberStructure.FiberTier1TestResult> fiberTestArray = new List<FiberStructure.FiberTier1TestResult>();
                                foreach (IDictionary<string, string> autoTestResult in autoTestResultList)
                                {
                                    // Records without a test step list are skipped entirely.
                                    if (autoTestResult.ContainsKey("/TEST_STP_LIST_DATA") == true)
                                    {
                                        // The step list and cable list arrive as map text and are
                                        // parsed into key/value dictionaries. The keys read below
                                        // ("Standard", "MeasType", "LengthLimit",
                                        // "RefractionIndex" and others) must be present or the
                                        // indexer throws.
                                        IDictionary<string, string> testStepListData = ZALRONEX.Device.Utils.parseMapList(autoTestResult["/TEST_STP_LIST_DATA"]);
                                        IDictionary<string, string> cableList = ZALRONEX.Device.Utils.parseMapList(autoTestResult["/CBL_LIST"]);
                                        FiberStructure.FiberTier1TestResult newTier1TR = new FiberStructure.FiberTier1TestResult();
                                        // The parsed and reformatted timestamp is the merge key.
                                        // Two measurements of the same test at different
                                        // wavelengths share it and end up in one record, one
                                        // filling the wavelength 1 fields and the other the
                                        // wavelength 2 fields.
                                        string testTime = DateTime.Parse(autoTestResult["TIMESTAMP"]).ToString();
                                        bool same = false;
                                        int same_saveIndex = 0;
                                        // The scan does not stop at the first match, so when
                                        // several entries match, the last one is used.
                                        for (int sameCount = 0; sameCount < fiberTestArray.Count; sameCount++)
                                        {
                                            if (fiberTestArray[sameCount].autotest_info_common.testtimestamp == testTime)
                                            {
                                                same = true;
                                                same_saveIndex = sameCount;
                                                // The existing entry is the starting point, so the
                                                // fields filled earlier for the other wavelength are
                                                // kept. The ones written again below are
                                                // overwritten.
                                                newTier1TR = fiberTestArray[sameCount];
                                            }
                                        }
                                        // Only a record with a new timestamp starts from a freshly
                                        // initialised structure.
                                        if (!same)
                                            newTier1TR = FiberStructure.initStructure();

                                        // An empty remote identity leaves the software version and
                                        // both remote serial fields untouched. Otherwise the
                                        // comma-separated identity gives element 3 to localsoftver
                                        // and element 2 to both remote serial fields.
                                        RemoteInfo = autoTestResult["/REM_IDN_INFO"];
                                        if (RemoteInfo != string.Empty)
                                            newTier1TR.autotest_info_common.localsoftver = autoTestResult["/REM_IDN_INFO"].Split(new char[] { ',' })[3];

                                        // The cable name comes from the record's LABEL, or from
                                        // the device when LABEL is absent; see getcablename.
                                        newTier1TR.autotest_info_common.cablelabel = getcablename(autoTestResult, deviceInstance);

                                        newTier1TR.autotest_info_common.testtimestamp = testTime;
                                        // Limit name and limit standard both take the step list's
                                        // "Standard" value.
                                        newTier1TR.autotest_info_common.limitname = testStepListData["Standard"];

                                        newTier1TR.autotest_info_common.limitstandard = testStepListData["Standard"];
                                        newTier1TR.autotest_info_common.cableManufacturer = testStepListData["CableManufacturer"];
                                        newTier1TR.autotest_info_common.cablename = testStepListData["CableName"];
                                        newTier1TR.autotest_info_common.connectorName = testStepListData["ConnectorName"];
                                        newTier1TR.autotest_info_common.localCalibDueDate = autoTestResult["CALIBRATED"];
                                        // MeasType is stored as both local and remote probe name.
                                        // The SM and MM checks further down use it to pick
                                        // reference keys and limit fields.
                                        newTier1TR.autotest_info_common.localprobename = testStepListData["MeasType"];
                                        // The same quote-stripped serial number is stored as both
                                        // the local probe serial and the local serial.
                                        newTier1TR.autotest_info_common.localprobesn = autoTestResult["SERIALNUMBER"].Replace("\"", "");

                                        newTier1TR.autotest_info_common.localsn = autoTestResult["SERIALNUMBER"].Replace("\"", "");

                                        newTier1TR.autotest_info_common.remoteCalibDueDate = autoTestResult["/REM_CAL_DATE"];
                                        newTier1TR.autotest_info_common.remoteprobename = testStepListData["MeasType"];

                                        if (RemoteInfo != string.Empty)
                                            newTier1TR.autotest_info_common.remoteprobesn = autoTestResult["/REM_IDN_INFO"].Split(new char[] { ',' })[2];
                                        if (RemoteInfo != string.Empty)
                                            newTier1TR.autotest_info_common.remotesn = autoTestResult["/REM_IDN_INFO"].Split(new char[] { ',' })[2];
                                        newTier1TR.autotest_info_common.recertified = "";

                                        newTier1TR.autotest_info_common.localtester = "OLTS85";
                                        newTier1TR.autotest_info_common.testerType = "OLTS85";

                                        newTier1TR.autotest_info_common.sitename = autoTestResult["CURR_STORAGE_GRP"];
                                        newTier1TR.autotest_info_common.building = "Unspecified-Building";
                                        newTier1TR.autotest_info_common.floor = "Unspecified-Floor";
                                        newTier1TR.autotest_info_common.rack = "Unspecified-Rack";
                                        newTier1TR.autotest_info_common.panel = "Unspecified-Panel";
                                        newTier1TR.autotest_info_common.room = "Unspecified-Room";

                                        newTier1TR.autotest_info_fiber.calibMethod = testStepListData["RefMethod"];

                                        newTier1TR.autotest_info_fiber.rxConfig = testStepListData["MeasType"];
                                        // Any direction text containing "Bi" is stored as
                                        // "Bi-Directional"; everything else counts as single
                                        // direction.
                                        newTier1TR.autotest_info_fiber.testMethod = testStepListData["Direction"].Contains("Bi") ? "Bi-Directional" : "Single Direction";
                                        // short.Parse throws on non-numeric counts, and that
                                        // aborts the whole project through the outer catch.
                                        newTier1TR.autotest_info_fiber.connectors = short.Parse(testStepListData["ConnectorNumb"]);
                                        newTier1TR.autotest_info_fiber.splice = short.Parse(testStepListData["SpliceNumb"]);
                                        // The operator name is optional in the record; an empty
                                        // string is stored when it is missing.
                                        if (autoTestResult.ContainsKey("/OPRT_NAME") == true)
                                        {
                                            newTier1TR.autotest_info_common.operator_name = autoTestResult["/OPRT_NAME"];
                                        } else {
                                            newTier1TR.autotest_info_common.operator_name = string.Empty;
                                        }
                                        // These four optional fields are cleared first, so a
                                        // merged record only carries the values found in the
                                        // current device record and none left over from the
                                        // earlier one.
                                        newTier1TR.autotest_info_fiber.Connector_Grade = null;
                                        newTier1TR.autotest_info_fiber.Length_Result = null;
                                        newTier1TR.autotest_info_fiber.Fiber_Loss_W1 = null;
                                        newTier1TR.autotest_info_fiber.Fiber_Loss_W2 = null;
                                        // The connector grade is stored trimmed, and only when the
                                        // key exists and is not empty.
                                        if (testStepListData.ContainsKey("ReferenceConnectorGrade") && !string.IsNullOrEmpty(testStepListData["ReferenceConnectorGrade"]))
                                        {
                                            newTier1TR.autotest_info_fiber.Connector_Grade = testStepListData["ReferenceConnectorGrade"].Trim();
                                        }
                                        // The fiber length verdict is the second comma-separated
                                        // element of /FIB_LNGT_THRS_EVAL.
                                        string[] fibLengthThread = autoTestResult["/FIB_LNGT_THRS_EVAL"].Split(new char[] { ',' });
                                        if (fibLengthThread.Length > 0)
                                        {
                                            newTier1TR.autotest_info_fiber.Length_Result = fibLengthThread[1];
                                        }

                                        // Cable loss values are parsed with the invariant culture,
                                        // so a dot is the decimal separator whatever the machine's
                                        // regional settings.
                                        if (testStepListData.ContainsKey("CableLossWlen1") && !string.IsNullOrEmpty(testStepListData["CableLossWlen1"]))
                                        {
                                            newTier1TR.autotest_info_fiber.Fiber_Loss_W1 = float.Parse(testStepListData["CableLossWlen1"], CultureInfo.InvariantCulture);
                                        }

                                        if (testStepListData.ContainsKey("CableLossWlen2") && !string.IsNullOrEmpty(testStepListData["CableLossWlen2"]))
                                        {
                                            newTier1TR.autotest_info_fiber.Fiber_Loss_W2 = float.Parse(testStepListData["CableLossWlen2"], CultureInfo.InvariantCulture);
                                        }

                                        // A tested wavelength of 850 or 1310 fills the wavelength
                                        // 1 fields; any other value fills wavelength 2. For
                                        // example, 1550 takes the else branch.
                                        short testedWaveLength = short.Parse(autoTestResult["/SENS_WLEN"]);
                                        bool isWavelength1 = true;
                                        if (testedWaveLength == 850 || testedWaveLength == 1310)
                                        {
                                            isWavelength1 = true;
                                            newTier1TR.autotest_info_fiber.wavelength1 = testedWaveLength;
                                        }
                                        else
                                        {
                                            isWavelength1 = false;
                                            newTier1TR.autotest_info_fiber.wavelength2 = testedWaveLength;
                                        }

                                        //prop delay
                                        PropgationDly = autoTestResult["/FIB_PRPG_DLY"];

                                        // Propagation delay is stored in tenths; see
                                        // AllregionConvertionInt.
                                        newTier1TR.propDelay = AllregionConvertionInt(PropgationDly);

                                        //Fiber Length  
                                        ZalronexDeviceSetting = autoTestResult["/LNGT_UNIT"];

                                        string strFiberLength = autoTestResult["/FIB_LNGT"];
                                        // Fiber length is also stored in tenths of the device
                                        // unit, before the feet conversion below.
                                        newTier1TR.fiberLength = AllregionConvertionInt(strFiberLength);

                                        //For Convertion of Length From Ft to Meter  
                                        if (ZalronexDeviceSetting == "ft")
                                        {
                                            // Feet are converted to metres while staying in
                                            // tenths. For example, 1000.0 ft is stored as 10000,
                                            // then becomes 3048, which is 304.8 m.
                                            newTier1TR.fiberLength = Convert.ToInt32(newTier1TR.fiberLength * .3048);
                                        }

                                        // limits
                                        newTier1TR.updatedFiberLimit.lengthLimit = (int)(float.Parse(testStepListData["LengthLimit"], CultureInfo.InvariantCulture));

                                        // The overall verdict is PASS only when the second element
                                        // of /THRS_EVAL is exactly "PASS". The length and
                                        // network-limit verdicts are always set to PASS.
                                        newTier1TR.overallResult = autoTestResult["/THRS_EVAL"].Split(new char[] { ',' })[1] == "PASS" ? CommonStructure.ResultType.PASS : CommonStructure.ResultType.FAIL;
                                        newTier1TR.resultPassFail_fiberLength = CommonStructure.ResultType.PASS;
                                        newTier1TR.resultPassFail_networklimits = CommonStructure.ResultType.PASS;
                                        // The FIB1 verdict applies to both directions of fiber1,
                                        // and the FIB2 verdict to both directions of fiber2, at
                                        // whichever wavelength was tested.
                                        CommonStructure.ResultType f1_wl1_limit = autoTestResult["/POW_THRS_EVAL_FIB1_WLEN"].Split(new char[] { ',' })[1] == "PASS" ? CommonStructure.ResultType.PASS : CommonStructure.ResultType.FAIL;
                                        CommonStructure.ResultType f1_wl2_limit = autoTestResult["/POW_THRS_EVAL_FIB2_WLEN"].Split(new char[] { ',' })[1] == "PASS" ? CommonStructure.ResultType.PASS : CommonStructure.ResultType.FAIL;

                                        // The reference date is looked up for SM or MM probes. If
                                        // the probe name contains both, the MM lookup runs last
                                        // and its value wins; if it contains neither, the date is
                                        // not set.
                                        if (newTier1TR.autotest_info_common.localprobename.Contains("SM"))
                                        {
                                            newTier1TR.autotest_info_fiber.setRefDate = getreferencedatetime(autoTestResult, "Ref-SM-Time", "Ref-SM-Date");
                                        }
                                        if (newTier1TR.autotest_info_common.localprobename.Contains("MM"))
                                        {
                                            newTier1TR.autotest_info_fiber.setRefDate = getreferencedatetime(autoTestResult, "Ref-MM-Time", "Ref-MM-Date");
                                        }

                                        // The two branches are identical except that they fill the
                                        // Wavelength1 or the Wavelength2 members. Power results
                                        // and margins are read from the same device keys in both
                                        // and stored in hundredths of a dB.
                                        if (isWavelength1)
                                        {
                                            newTier1TR.fiber1.Wavelength1_LocalToRemote.resultPassFailType = f1_wl1_limit;
                                            newTier1TR.fiber1.Wavelength1_RemoteToLocal.resultPassFailType = f1_wl1_limit;
                                            newTier1TR.fiber2.Wavelength1_LocalToRemote.resultPassFailType = f1_wl2_limit;
                                            newTier1TR.fiber2.Wavelength1_RemoteToLocal.resultPassFailType = f1_wl2_limit;

                                            //result data
                                            f1_WL1_LR_res = autoTestResult["/POW_DB_LR_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength1_LocalToRemote.resultData = AllregionConvertionShort(f1_WL1_LR_res);
                                            f1_Wl1_RL_res = autoTestResult["/POW_DB_RL_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength1_RemoteToLocal.resultData = AllregionConvertionShort(f1_Wl1_RL_res);
                                            f2_Wl1_LR_res = autoTestResult["/POW_DB_LR_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength1_LocalToRemote.resultData = AllregionConvertionShort(f2_Wl1_LR_res);
                                            f2_Wl1_RL_res = autoTestResult["/POW_DB_RL_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength1_RemoteToLocal.resultData = AllregionConvertionShort(f2_Wl1_RL_res);

                                            //margin Data
                                            f1_WL1_LR = autoTestResult["/POW_THRS_EVAL_MRGN_LR_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength1_LocalToRemote.margin = AllregionConvertionShort(f1_WL1_LR);
                                            f1_WL1_RL = autoTestResult["/POW_THRS_EVAL_MRGN_RL_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength1_RemoteToLocal.margin = AllregionConvertionShort(f1_WL1_RL);
                                            f2_WL1_LR_result = autoTestResult["/POW_THRS_EVAL_MRGN_LR_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength1_LocalToRemote.margin = AllregionConvertionShort(f2_WL1_LR_result);
                                            f2_WL1_RL_result = autoTestResult["/POW_THRS_EVAL_MRGN_RL_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength1_RemoteToLocal.margin = AllregionConvertionShort(f2_WL1_RL_result);

                                            // SM probes take their calibration references from the
                                            // SM entries in /SENS_REF_LIST and store
                                            // /THRS_PASS_WLEN as the SM loss-per-km limit for this
                                            // wavelength.
                                            if (newTier1TR.autotest_info_common.localprobename.Contains("SM"))
                                            {
                                                newTier1TR.caliData.dbm_Wavelength1_LocalToRemote = getreference(autoTestResult, "Ref-LR-SM-Wlen1");
                                                newTier1TR.caliData.dbm_Wavelength1_RemoteToLocal = getreference(autoTestResult, "Ref-RL-SM-Wlen1");
                                                Lambda1SM = autoTestResult["/THRS_PASS_WLEN"];
                                                newTier1TR.updatedFiberLimit.lossPerKmLimitLambda1SM = AllregionConvertionShort(Lambda1SM);
                                            }
                                            // MM probes use the MM reference entries and the MM
                                            // limit field. The THRS_PASS_WLEN text is converted
                                            // the same way as the results.
                                            if (newTier1TR.autotest_info_common.localprobename.Contains("MM"))
                                            {
                                                newTier1TR.caliData.dbm_Wavelength1_LocalToRemote = getreference(autoTestResult, "Ref-LR-MM-Wlen1");
                                                newTier1TR.caliData.dbm_Wavelength1_RemoteToLocal = getreference(autoTestResult, "Ref-RL-MM-Wlen1");
                                                Lambda1MM = autoTestResult["/THRS_PASS_WLEN"];
                                                newTier1TR.updatedFiberLimit.lossPerKmLimitLambda1MM = AllregionConvertionShort(Lambda1MM);
                                            }
                                            // The worst margin is the smallest of the four
                                            // direction and fiber margins. Example: 120, -35, 40
                                            // and 10 give -35.
                                            newTier1TR.wavelength1_WorstMargin = getWorstMargin(newTier1TR.fiber1.Wavelength1_LocalToRemote.margin,
                                                newTier1TR.fiber1.Wavelength1_RemoteToLocal.margin,
                                                newTier1TR.fiber2.Wavelength1_LocalToRemote.margin,
                                                newTier1TR.fiber2.Wavelength1_RemoteToLocal.margin);
                                        }
                                        else
                                        {
                                            // Mirror of the wavelength 1 branch for the second
                                            // wavelength slot.
                                            newTier1TR.fiber1.Wavelength2_LocalToRemote.resultPassFailType = f1_wl1_limit;
                                            newTier1TR.fiber1.Wavelength2_RemoteToLocal.resultPassFailType = f1_wl1_limit;
                                            newTier1TR.fiber2.Wavelength2_LocalToRemote.resultPassFailType = f1_wl2_limit;
                                            newTier1TR.fiber2.Wavelength2_RemoteToLocal.resultPassFailType = f1_wl2_limit;

                                            //result data
                                            f1_Wl2_LR_resultData = autoTestResult["/POW_DB_LR_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength2_LocalToRemote.resultData = AllregionConvertionShort(f1_Wl2_LR_resultData);
                                            f1_Wl2_RL_resultData = autoTestResult["/POW_DB_RL_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength2_RemoteToLocal.resultData = AllregionConvertionShort(f1_Wl2_RL_resultData);
                                            f2_Wl2_LR_resultData = autoTestResult["/POW_DB_LR_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength2_LocalToRemote.resultData = AllregionConvertionShort(f2_Wl2_LR_resultData);
                                            f2_Wl2_RL_resultData = autoTestResult["/POW_DB_RL_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength2_RemoteToLocal.resultData = AllregionConvertionShort(f2_Wl2_RL_resultData);

                                            //margin Data
                                            WaveLengthLR = autoTestResult["/POW_THRS_EVAL_MRGN_LR_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength2_LocalToRemote.margin = AllregionConvertionShort(WaveLengthLR);
                                            WaveLengthRL = autoTestResult["/POW_THRS_EVAL_MRGN_RL_FIB1_WLEN"];
                                            newTier1TR.fiber1.Wavelength2_RemoteToLocal.margin = AllregionConvertionShort(WaveLengthRL);
                                            F2WaveLengthLR = autoTestResult["/POW_THRS_EVAL_MRGN_LR_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength2_LocalToRemote.margin = AllregionConvertionShort(F2WaveLengthLR);
                                            F2WaveLengthRL = autoTestResult["/POW_THRS_EVAL_MRGN_RL_FIB2_WLEN"];
                                            newTier1TR.fiber2.Wavelength2_RemoteToLocal.margin = AllregionConvertionShort(F2WaveLengthRL);

                                            // SM reference keys for wavelength 2 end in "Wlen2".
                                            if (newTier1TR.autotest_info_common.localprobename.Contains("SM"))
                                            {
                                                newTier1TR.caliData.dbm_Wavelength2_LocalToRemote = getreference(autoTestResult, "Ref-LR-SM-Wlen2");
                                                newTier1TR.caliData.dbm_Wavelength2_RemoteToLocal = getreference(autoTestResult, "Ref-RL-SM-Wlen2");
                                                Lambda2SM = autoTestResult["/THRS_PASS_WLEN"];
                                                newTier1TR.updatedFiberLimit.lossPerKmLimitLambda2SM = AllregionConvertionShort(Lambda2SM);
                                            }
                                            if (newTier1TR.autotest_info_common.localprobename.Contains("MM"))
                                            {
                                                newTier1TR.caliData.dbm_Wavelength2_LocalToRemote = getreference(autoTestResult, "Ref-LR-MM-Wlen2");
                                                newTier1TR.caliData.dbm_Wavelength2_RemoteToLocal = getreference(autoTestResult, "Ref-RL-MM-Wlen2");
                                                Lambda2MM = autoTestResult["/THRS_PASS_WLEN"];
                                                newTier1TR.updatedFiberLimit.lossPerKmLimitLambda2MM = AllregionConvertionShort(Lambda2MM);
                                            }

                                            // Worst margin for wavelength 2, taken from the four
                                            // margins just stored.
                                            newTier1TR.wavelength2_WorstMargin = getWorstMargin(newTier1TR.fiber1.Wavelength2_LocalToRemote.margin,
                                                newTier1TR.fiber1.Wavelength2_RemoteToLocal.margin,
                                                newTier1TR.fiber2.Wavelength2_LocalToRemote.margin,
                                                newTier1TR.fiber2.Wavelength2_RemoteToLocal.margin);
                                        }
                                        // The refractive index is read from the cable list, not
                                        // from the step list, and is stored as a float.
                                        Refraction = cableList["RefractionIndex"];
                                        newTier1TR.fRefractiveIndex = Refraction_(Refraction);

                                        // A merged record replaces its earlier entry; a new
                                        // timestamp adds an entry at the end.
                                        if (same)
                                            fiberTestArray[same_saveIndex] = newTier1TR;//replace with same timestamp
                                        else
                                            fiberTestArray.Add(newTier1TR);
                                    }
                                }
                                // Fiber records are written only after every record of the project
                                // has been merged, so there is one insert per distinct timestamp.
                                foreach (var trailresult in fiberTestArray)
                                {
                                    prx_db.insertFiberResult(trailresult);
                                }
                            }
                            #endregion
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // The full exception text is shown so that the failing record can be
                            // identified; processing continues with the next project.
                            CustomMessageBox.Show(GlobalStrings.MessageBox_ErrorImport
                                        + "\n\n\n" + ex.ToString(), GlobalStrings.MessageBox_Warning,
                                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                        }
                    }

                }

                    // Runs only when at least one project was handled, and returns the tester to
                    // the project recorded before the loop.
                    deviceInstance.setbackTesterActiveProject();
                
            }

            // Status is reset and the device released even when some projects failed, and then the
            // current project is reloaded so that new rows appear in the view.
            updateAppStatus(AppStatus.Ready);

            deviceInstance.Dispose();
            loadCurrentProject();

        }

        #region All UnitConvertions
        /// <summary>
        /// Turns device text such as "12.34,unit" into an integer in tenths. Only the part before
        /// the first comma is parsed, so the text must contain a comma. Example: "12.34,..."
        /// becomes 123.4, which rounds to 123.
        /// </summary>
        public int AllregionConvertionInt(string propDly)
        {

            // number and PropDelay are instance fields shared between calls, not locals.
            number = 0;

            // IndexOf returns -1 when there is no comma, and Substring then throws
            // ArgumentOutOfRangeException.
            propDly = propDly.Substring(0, propDly.IndexOf(','));

            // NumberStyles.Any with the invariant culture accepts a sign, a dot decimal and
            // surrounding spaces.
            resultAfterParse = double.TryParse(propDly, NumberStyles.Any, CultureInfo.InvariantCulture, out number);

            if (resultAfterParse)
            {
                // Math.Round with no mode argument rounds midpoints to the even neighbour.
                PropDelay = (int)Math.Round(number * 10, 0);
                return PropDelay;

            }

            return PropDelay;

        }

        //Short
        public short AllregionConvertionShort(string shortWaveLength)
        {

            // AllregionConvertionShort turns "value,extra" text into hundredths as a short. The
            // value is rounded to two decimals first. Example: "1.25,..." gives 125.
            shortNo = 0;

            // Like the integer version, the text needs a comma, and only the part before it is
            // parsed.
            shortWaveLength = shortWaveLength.Substring(0, shortWaveLength.IndexOf(','));

            shortResult = double.TryParse(shortWaveLength, NumberStyles.Any, CultureInfo.InvariantCulture, out shortNo);

            if (shortResult)
            {
                //Depth Wise  
                WaveLgthShort = (short)((float)shortNo * 100);
                try
                {
                    // The value is rounded to two decimals and then scaled by 100, so
                    // three-decimal readings are rounded instead of cut off. The cast is unchecked
                    // by default, so out-of-range values wrap rather than throw.
                    return (short)((float)Math.Round(shortNo, 2) * 100);
                }
                catch (Exception)
                {
                    return WaveLgthShort;
                }
            }
            else
                return WaveLgthShort;
        }
        //This is Only For Wave Length 
        //Because We Getting Values with More than 2 Decimal  Places Because we Will not Round Off the Value
        public short AllregionConvertionShort_withoutRoundOff(string shortWaveLength)
        {

            // Same parsing as AllregionConvertionShort, but the scaled value is truncated toward
            // zero. Example: "1.239,..." gives 123 rather than 124.
            shortNo = 0;

            shortWaveLength = shortWaveLength.Substring(0, shortWaveLength.IndexOf(','));

            shortResult = double.TryParse(shortWaveLength, NumberStyles.Any, CultureInfo.InvariantCulture, out shortNo);

            if (shortResult)
            {
                //Depth Wise  
                WaveLgthShort = (short)((float)shortNo * 100);
                return WaveLgthShort;

            }
            else
                return WaveLgthShort;

        }
        /// <summary>
        /// Parses a reference reading with no comma part into hundredths, with a floor of -8000.
        /// Example: "-95.5" gives -9550, which is raised to -8000, while "-3.5" gives -350.
        /// </summary>
        public short Ref_LRSM_RLSM(string SensRef)
        {
            // The parse result and value are kept in shared instance fields; Ref keeps its value
            // from earlier calls.
            SenseResult = double.TryParse(SensRef, NumberStyles.Any, CultureInfo.InvariantCulture, out SensRefNo);
            if (SenseResult)
            {
                Ref = (short)(SensRefNo * 100);
                if (Ref < -8000)
                {
                    Ref = -8000;
                }
                return Ref;
            }
            return Ref;
        }
        /// <summary>
        /// Parses the refractive index text with the invariant culture and returns it as a float
        /// held in the refr field.
        /// </summary>
        public float Refraction_(string refraction)
        {
            refraResult = double.TryParse(refraction, NumberStyles.Any, CultureInfo.InvariantCulture, out RefraNo);
            if (refraResult)
            {
                refr = (float)RefraNo;
                return refr;
            }
            return refr;
        }

        #endregion

        #region Get Worst Margin
        /// <summary>
        /// Returns the smallest margin by sorting a copy of the arguments in ascending order and
        /// taking the first element. At least one value must be passed.
        /// </summary>
        private short getWorstMargin(params short[] worst_margins)
        {
            List<short> worstMargins = new List<short>(worst_margins);
            worstMargins.Sort();
            return worstMargins[0];
        }

        #endregion

        #region getreference
        /// <summary>
        /// /SENS_REF_LIST is a flat comma-separated list of label,value pairs. The value is the
        /// element right after the requested label, and it is converted by Ref_LRSM_RLSM. Example:
        /// "...,Ref-LR-SM-Wlen1,-3.5,..." with that label gives -350.
        /// </summary>
        private short getreference(IDictionary<string, string> resultinput, string searchstring)
        {
          
            string[] referenceresult = resultinput["/SENS_REF_LIST"].Split(new char[] { ',' });

            // Array.IndexOf returns -1 when the label is absent, which makes index+1 point at the
            // first element of the list.
            int index = Array.IndexOf(referenceresult, searchstring);

            sens_ref=Ref_LRSM_RLSM(referenceresult[index+1]);

            return sens_ref;
        }

        #endregion

        #region getcablename 

        /// <summary>
        /// The cable name is the record's LABEL with quotes trimmed. When the key is missing,
        /// KeyNotFoundException sends the RESOURCES text to the device's own getcablename.
        /// </summary>
        private string getcablename(IDictionary<string, string> resultinput,ABaseDeviceHost abase)
        {
            string cablene = "";
            try
            {
                cablene = resultinput["LABEL"].Trim(new char[] { '"' });
            }
            catch (KeyNotFoundException)
            {
                cablene=abase.getcablename(resultinput["RESOURCES"]);
            }
            return cablene;
        }
        

        #endregion

        #region GetReferenceDateTime

        /// <summary>
        /// Reads the reference date and time from /SENS_REF_LIST in the same label,value layout as
        /// getreference. It combines them as "yyyy-MM-dd HH:mm:ss" and returns them as
        /// day/month/year with a 12-hour clock and an AM/PM designator.
        /// </summary>
        private string getreferencedatetime(IDictionary<string, string> resultinput, string searchtimestring, string searchdatestring)
        {
           
            string[] referenceresult = resultinput["/SENS_REF_LIST"].Split(new char[] { ',' });
            int indexdate = Array.IndexOf(referenceresult, searchdatestring);
            string Date = referenceresult[indexdate + 1];
            int indextime = Array.IndexOf(referenceresult, searchtimestring);
            string Time = referenceresult[indextime + 1];
            // ParseExact throws when the pair does not match the 24-hour pattern, and that aborts
            // the project through the import's catch.
            DateTime dt = DateTime.ParseExact(Date + " " + Time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            //Convert Date Time DD/MM/YYYY HH:MM::SS
            return dt.ToString("dd/MM/yyyy hh:mm:ss tt");
 
           
        }

        #endregion

        #endregion

        #region New PDF Button

        /// <summary>
        /// Starts the summary PDF export when the localisation fonts are available. It asks for the
        /// export option first and checks that the grid has rows, and only then shows the save
        /// dialog. The chosen path goes to the background worker in the option's Tag.
        /// </summary>
        private void summaryPDFToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (LocalizationFonts.Check_Font_Availablity())
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // The ExportOption receives the number of selected grid rows before it is shown.
                ExportOption  exop = new ExportOption(false);
                exop.cnt = dataGridViewTestResults.SelectedRows.Count;
                sfd.DefaultExt = "pdf";
                sfd.Title = string.Format("{0} PDF", GlobalStrings.Dialog_Save_As);
                sfd.Filter = "Adobe Reader Document(*.pdf)|*.pdf";

                if (treeViewProject.SelectedNode != null)
                {
                    // The selected tree node's text becomes the default file name.
                    sfd.FileName = string.Format("{0}.pdf", treeViewProject.SelectedNode.Text);
                }

                if (exop.ShowDialog() != DialogResult.OK)
                {
                    return; //user cancelled
                }
                else
                {
                    // An empty grid stops the export with an error, but only after the option
                    // dialog was confirmed.
                    if (dataGridViewTestResults.Rows.Count == 0)
                    {
                        CustomMessageBox.Show(GlobalStrings.MessageBox_Data_View_Empty,
                            GlobalStrings.MessageBox_Error,
                            CustomMessageBox.CustomButtons.OK,
                            CustomMessageBox.CustomIcon.Error);
                        return;
                    }
                    // Every part of this condition requires the ALL option, so the export proceeds
                    // exactly when ALL was chosen, whatever the selected row count.
                    if (exop.cnt == 1 && exop.ExportOptionResult == ExportOption.ExportOptions.ALL || ((exop.ExportOptionResult == ExportOption.ExportOptions.ALL)) || (exop.cnt > 1 && exop.ExportOptionResult == ExportOption.ExportOptions.ALL))
                    {
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // Status switches to Processing before the worker starts, and the file
                            // path travels to the worker in exop.Tag.
                            updateAppStatus(AppStatus.Processing);
                            exop.Tag = sfd.FileName;
                            backgroundWorkerSummaryPDF.RunWorkerAsync(exop);
                        }
                    }
                }
            }


        }



        #endregion



        /// <summary>
        /// Raw device text for each reading, held in instance fields while the import loop converts
        /// it; values stay from the last record processed.
        /// </summary>
        private string PropgationDly;//prop delay
        private string WaveLengthLR;//margin data 
        private string WaveLengthRL;//margin data
        private string F2WaveLengthLR;//margin data
        private string F2WaveLengthRL;// margin data
        private string Lambda1MM;//limit 
        private string Lambda2MM;//limit 
        private string Lambda1SM;//limit 
        private string Lambda2SM;//limit
        private string Refraction;//refraction

        /// <summary>
        /// Raw margin and result texts for wavelength 1, plus the remote identity string checked
        /// for emptiness during import.
        /// </summary>
        private string f1_WL1_LR;
        private string f1_WL1_RL;
        private string RemoteInfo;
        private string f1_WL1_LR_res;
        private string f1_Wl1_RL_res;
        private string f2_Wl1_LR_res;
        private string f2_Wl1_RL_res;

        private string f2_WL1_LR_result;
        private string f2_WL1_RL_result;


        /// <summary>
        /// Raw result texts for wavelength 2, read from the same device keys as the wavelength 1
        /// results.
        /// </summary>
        private string f1_Wl2_LR_resultData;
        private string f1_Wl2_RL_resultData;
        private string f2_Wl2_LR_resultData;
        private string f2_Wl2_RL_resultData;

        #region New Chnage
        /// <summary>
        /// Scratch state for the conversion helpers. Each call overwrites these fields, and a
        /// failed parse returns whatever value the field already holds.
        /// </summary>
        private double number;
        private int PropDelay;
        private bool resultAfterParse;
        private double shortNo;
        private string shortWaveLength;
        private short WaveLgthShort;
        private bool shortResult;

        private double SensRefNo;
        private bool SenseResult;
        private short Ref;
        private double RefraNo;
        private bool refraResult;
        private float refr;
        private short sens_ref;

        /// <summary>
        /// Field that has the same name as the local database variable in the import handler.
        /// </summary>
        private Database_1_0 prx_db;


        #endregion


    }
}
