/*
 * Menu handlers, tree-view logic and server calls behind the cloud side of the main form. The user
 * logs in through a modal dialog, and the top-level nodes of tvHeron list PM and "(TECH)" entries
 * along with device folders. Checkbox hiding through Win32 messages controls which nodes can be
 * ticked. The transfer handlers then collect the ticked nodes into shared list fields and post
 * them as a form to a server page; a first response line of "1" means success, after which the
 * tree is re-read and rebound. Download, delete and refresh share integer flag fields with the
 * Selected_filesFromServer, selectedFiles and read/bind methods, so each handler sets its flags
 * before calling them. Cloud import reads downloaded database files either synchronously, with a
 * duplicate check against the current project, or through backgroundWorker2.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ICSharpCode.SharpZipLib.Zip;

using eXport.Properties;
using eXport.Localization;

using eXport.APIs;
using eXport.APIs.DatabaseModule;

using eXport.Structure;
using static eXport.Structure.CommonStructure;

using eXport.GUIs.Miscellaneous;


namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            // delete is a flag that Selected_filesFromServer reads; the delete handler sets it to
            // 1 before calling the same method, so it is cleared here to make the call a download.
            delete = 0;
            // Only the PM and the Tech/Admin roles are handled; for any other role the click does
            // nothing.
            if (frmLogin._role == GlobalStrings.textPM)
            {
                // The counter is reset and the PM's file list is collected before download is
                // raised, so Selected_filesFromServer works on a fresh selection.
                download_cntPM = 0;
                Collect_filesForPM();
                download = 1;
                Selected_filesFromServer();
                // downloadfilePm and downloadfile are read only after Selected_filesFromServer
                // returns; if either is 1 the tree is rebound, otherwise the checkWSD message is
                // shown.
                if (downloadfilePm == 1 || downloadfile == 1)
                {
                    MessageBox.Show(GlobalStrings.FileDownload);
                    BindHeronGVforPM(frmLogin._company, frmLogin._email);
                }
                else
                    MessageBox.Show(GlobalStrings.checkWSD);
            }
            // Technicians and admins get no message from this handler, and their tree is not
            // rebound here.
            if (frmLogin._role == GlobalStrings.textTech || frmLogin._role == GlobalStrings.textAdmin)
            {
                download_cnt = 0;
                download = 1;
                Selected_filesFromServer();
            }
        }
        private void fileTransferPMToTechnicianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {


           
        }
        private void pMToTechnicianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {


        }
        /// <summary>
        /// Collects the ticked file nodes under every "(PM)" entry and the ticked technician
        /// entries, then posts them when both lists are non-empty. Only grandchildren of a PM node
        /// count as files (PM node, folder child, file node), so ticked nodes at other depths are
        /// ignored. Both lists are cleared first, so the result reflects only the current ticks.
        /// </summary>
        public void selectedTechniciansANDfiles()
        {
            Technicians.Clear();
            child.Clear();
            foreach (TreeNode node in tvHeron.Nodes)
            {
                String mnode = node.Text;
                if (mnode.Contains("(PM)"))
                {
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        foreach (TreeNode fileNode in childNode.Nodes)
                        {
                            if (fileNode.Checked == true)
                            {
                                child.Add(fileNode.Text);
                            }
                        }
                    }
                }
                // Any ticked top-level node is treated as a technician and must carry the "(TECH)"
                // marker; the text is cut before its last occurrence, so "Tech01(TECH)" becomes
                // "Tech01".
                if (node.Checked == true)
                {
                    String techNode = node.Text;
                    techNode = techNode.Substring(0, techNode.LastIndexOf("(TECH)"));
                    Technicians.Add(techNode);
                }
            }
            // The two checks are independent, so both messages can appear for one click; the
            // transfer runs only when both lists have entries.
            if (Technicians.Count == 0)
                MessageBox.Show(GlobalStrings.SelectForPM);
            if (child.Count == 0)
                MessageBox.Show(GlobalStrings.SelectTechnicians);
            if ((Technicians.Count > 0) && (child.Count > 0))
                fileCopyPM_to_Tech(child, Technicians);
        }
        /// <summary>
        /// Gathers ticked top-level technician nodes as recipients and ticked children of any
        /// top-level node as files, then posts them once Tech_Tech is 1. The sender is the first
        /// ticked technician unless tvHeron_NodeMouseClick has already set SourceEmail.
        /// </summary>
        public void selectedTechWithfiles()
        {
            TechToTech.Clear();
            TechFile.Clear();
            foreach (TreeNode node in tvHeron.Nodes)
            {

                if (node.Checked == true)
                {
                    String techNode = node.Text;
                    techNode = techNode.Substring(0, techNode.LastIndexOf("(TECH)"));
                    TechToTech.Add(techNode);
                    // fromTechName is reassigned for each ticked node, but TechToTech[0] stays the
                    // first one found, so the value is the same each time.
                    if (SourceEmail == string.Empty)
                    {
                        fromTechName = TechToTech[0].ToString();
                    }
                    else
                    { fromTechName = SourceEmail; }
                }
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Checked == true)
                    {
                        TechFile.Add(childNode.Text);
                    }
                }
            }
            if (TechToTech.Count == 0)
                MessageBox.Show(GlobalStrings.SelectTechnicians);
            if (TechFile.Count == 0)
                MessageBox.Show(GlobalStrings.SelectFiles);
            // Tech_Tech is set to 1 by transferFilesToolStripMenuItem1_Click just before this
            // method runs.
            if ((Tech_Tech == 1) && (TechToTech.Count > 0) && (TechFile.Count > 0))
                fileCopyTech_to_Tech(TechToTech, TechFile);
        }


        /// <summary>
        /// Posts the PM's address, company, file names and technician names to the FileCopyPMtoTech
        /// page. Both parameters are only null-checked; the posted values come from the child and
        /// Technicians fields filled by selectedTechniciansANDfiles. If the server address or port
        /// is null, the method returns without any message.
        /// </summary>
        public void fileCopyPM_to_Tech(List<String> techName, List<String> filename)
        {
            if ((frmLogin._ipaddress != null) && (frmLogin._port != null) && (techName != null) && (filename != null))
            {
                string uri = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//FileCopyPMtoTech.aspx";
                WebClient webClient = new WebClient();

                // Repeated Add calls with the same key append values under one entry, so every
                // file name sits under "filename" and every technician under "techname".
                var myParameters = new System.Collections.Specialized.NameValueCollection();


                myParameters.Add("pm_email", frmLogin._email.ToString());
                myParameters.Add("company", frmLogin._company.ToString());

                for (int m = 0; m <= child.Count - 1; m++)
                {
                    myParameters.Add("filename", child[m].ToString());
                }
                for (int k = 0; k <= Technicians.Count - 1; k++)
                {
                    myParameters.Add("techname", Technicians[k].ToString());
                }
                string responsebytes;
                // Only a WebException is caught and reported; after it the method returns and does
                // not refresh the tree.
                try
                {
                    responsebytes = Encoding.UTF8.GetString(webClient.UploadValues(uri, myParameters));
                }
                catch (WebException)
                {
                    MessageBox.Show(GlobalStrings.FileTransferFail);
                    return;
                }
                // The server answers in lines, and only the first line is checked; "1" means the
                // copy succeeded.
                string[] response = SplitStringByLineFeed(responsebytes);
                string responseVALUE = response[0].ToString();
                if (responseVALUE == "1")
                {
                    // successTrans is set before the refresh, so other code reading it sees the
                    // successful transfer.
                    successTrans = 1;

                    MessageBox.Show(GlobalStrings.FileTransfer);
                    readFilesForPM(frmLogin._company, frmLogin._email);
                    BindHeronGVforPM(frmLogin._company, frmLogin._email);
                }
                else
                    MessageBox.Show(GlobalStrings.FileTransferFail);
            }
        }
        /// <summary>
        /// Same post as fileCopyPM_to_Tech, but to the FileCopyTechToTech page with a FromTech
        /// field. The file and technician values come from the TechFile and TechToTech fields
        /// rather than from the parameters. A successful reply sets successTransTech_Tech and
        /// rebinds the tree through the PM read and bind calls.
        /// </summary>
        public void fileCopyTech_to_Tech(List<String> techName, List<String> filename)
        {
            if ((frmLogin._ipaddress != null) && (frmLogin._port != null) && (techName != null) && (filename != null))
            {

                string uri = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//FileCopyTechToTech.aspx";
                WebClient webClient = new WebClient();

                var myParameters = new System.Collections.Specialized.NameValueCollection();

                myParameters.Add("company", frmLogin._company.ToString());
                myParameters.Add("FromTech", fromTechName);

                for (int m = 0; m <= TechFile.Count - 1; m++)
                {
                    myParameters.Add("filename", TechFile[m].ToString());
                }
                for (int k = 0; k <= TechToTech.Count - 1; k++)
                {
                    myParameters.Add("techname", TechToTech[k].ToString());
                }
                string responsebytes;
                try
                {
                    responsebytes = Encoding.UTF8.GetString(webClient.UploadValues(uri, myParameters));
                }
                catch (WebException)
                {
                    MessageBox.Show(GlobalStrings.FileTransferFail);
                    return;
                }
                string[] response = SplitStringByLineFeed(responsebytes);
                string responseVALUE = response[0].ToString();
                if (responseVALUE == "1")
                {
                    successTransTech_Tech = 1;
                    MessageBox.Show(GlobalStrings.FileTransfer);
                    readFilesForPM(frmLogin._company, frmLogin._email);
                    BindHeronGVforPM(frmLogin._company, frmLogin._email);
                }
                else
                    MessageBox.Show(GlobalStrings.FileTransferFail);
            }
        }
        /// <summary>
        /// Resets the cloud-session flags and counters to 0, empties tvHeron, re-enables search and
        /// restores the window title from the current project node. Unlike AftereXportCloud it
        /// leaves the menu items and the status bar unchanged.
        /// </summary>
        private void logOutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            downloadfilePm = 0;

            downloadfile = 0;
            logoutStatus = 1;
            FileTrans = 0;
            frmLogin.pmstatus = 0;
            frmLogin.connect = 0;

            delTech = 0;
            RefreshStatus = 0;
            lbtcnt = 0;
            wsdcnt = 0;
            RefreshTech = 0;
            tvHeron.Nodes.Clear();
            hide_afterHeron();
            toolStripTextBoxSearch.Enabled = true;
            toolStripComboBoxSearch.Enabled = true;
            // getCurrentProjectNode is called without first checking that a project exists.
            this.Text = string.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);

            label1.Visible = false;
            frmLogin._username = null;

            RefreshStatus = 0;
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// The worker does no loading itself: it hands its argument back as the result, so
        /// RunWorkerAsync must be given a DataTable for the completion handler's cast to succeed.
        /// </summary>
        private void OpenWSD_DoWork(object sender, DoWorkEventArgs e)
        {
            GC.Collect();
            e.Result = e.Argument;
        }
        private void OpenWSD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Rows are merged into the Database_1_0 held in the current project node's Tag, and
            // the project is reloaded only when the table has rows; an empty table just resets the
            // progress bar and status.
            DataTable dt = (DataTable)e.Result;
            if (dt.Rows.Count > 0)
            {
                Database_1_0 db = (Database_1_0)getCurrentProjectNode().Tag;
                db.mergeTableResults(dt);
                loadCurrentProject();
            }

            updateProgressBar(0, 0);
            updateAppStatus(AppStatus.Ready);

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Prepares PM-to-technician selection: pmtotech = 1 stops tvHeron_NodeMouseClick from
        /// running, and checkboxes are hidden on node 0 and on every top-level node without
        /// "(TECH)". As a result only technician entries and nested nodes stay tickable.
        /// </summary>
        private void selectFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileTrans = 0;
            pmtotech = 1;
            int tot_node = tvHeron.Nodes.Count;
            for (int nodecnt = 0; nodecnt <= tot_node - 1; nodecnt++)
            {
                if (nodecnt != 0)
                {
                    Boolean findsTech = tvHeron.Nodes[nodecnt].Text.Contains("(TECH)");
                    if (findsTech != true)
                    {
                        HideCheckBox(tvHeron.Nodes[nodecnt]);
                    }
                }
                else
                {
                    HideCheckBox(tvHeron.Nodes[nodecnt]);
                }

            }
        }
        /// <summary>
        /// FileTrans = 1 marks a transfer in progress for other code reading it;
        /// selectedTechniciansANDfiles clears Technicians again itself.
        /// </summary>
        private void transferFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            total_ = 0;
            FileTrans = 1;
            Technicians.Clear();
            selectedTechniciansANDfiles();
        }

        /// <summary>
        /// Each click adds one more DrawNode subscription, and from then on the tree paints its
        /// node text through tvHeron_DrawNode.
        /// </summary>
        private void selectFilesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            tvHeron.DrawMode = TreeViewDrawMode.OwnerDrawText;
            tvHeron.DrawNode += new DrawTreeNodeEventHandler(tvHeron_DrawNode);
        }
        /// <summary>
        /// Top-level nodes use default drawing and trigger findsnode on every paint, which re-hides
        /// checkboxes whenever the tree redraws; deeper nodes are drawn as plain black text at
        /// their bounds.
        /// </summary>
        private void tvHeron_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {

            String nodeName = tvHeron.Nodes[0].Text;
            if (e.Node.Level == 0 && nodeName == tvHeron.Nodes[0].Text)
            {
                findsnode(e.Node);
                e.DrawDefault = true;
            }
            else
            {
                e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Black, e.Node.Bounds.X, e.Node.Bounds.Y);
            }
        }
        /// <summary>
        /// Sends TVM_SETITEM with only the state-image bits in the mask and a state of 0, which
        /// removes the item's state image, the checkbox. The node's handle must already exist, so
        /// the node has to be in a created tree view.
        /// </summary>
        public static void HideCheckBox(TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }
        /// <summary>
        /// Sets Tech_Tech to 1 so selectedTechWithfiles goes on to post; TechToTech is also cleared
        /// inside that method.
        /// </summary>
        private void transferFilesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TechToTech.Clear();
            Tech_Tech = 1;
            selectedTechWithfiles();
        }

        /// <summary>
        /// Adds a Folder_FromDevice node only when no top-level node with that text exists yet.
        /// The k and y counters are fields and are not reset here, so they
        /// carry over between calls.
        /// </summary>
        public void findsnode(TreeNode nodeMain)
        {
            // The code assumes Folder_FromDevice sits at index 1, Folder_ToDevice at index 2 and
            // the first entry at index 0, because it hides by fixed index rather than by the node
            // in hand.
            foreach (TreeNode node in tvHeron.Nodes)
            {
                // This check runs on each pass of the loop, but the folder is added at most once,
                // because the next check finds it.
                if (!tvHeron.Nodes.Cast<TreeNode>().Any(n => n.Text == GlobalStrings.Folder_FromDevice))
                    tNode = tvHeron.Nodes.Add(GlobalStrings.Folder_FromDevice);
                if (node.Text == GlobalStrings.Folder_FromDevice)
                {
                    HideCheckBox(tvHeron.Nodes[1]);
                }
                if (node.Text == GlobalStrings.Folder_ToDevice)
                {
                    HideCheckBox(tvHeron.Nodes[2]);
                }
                if (node.Text != GlobalStrings.Folder_FromDevice && node.Text != GlobalStrings.Folder_ToDevice)
                {
                    HideCheckBox(tvHeron.Nodes[0]);
                }
                foreach (TreeNode childNode in node.Nodes)
                {
                    // k and y index the children of the two device folders, one per child visited;
                    // with k and y kept between calls, a later call starts past the children
                    // hidden before.
                    if (nodeMain.Level == 0 && node.Text == GlobalStrings.Folder_FromDevice)
                    {
                        HideCheckBox(tvHeron.Nodes[1].Nodes[k]);
                        k++;

                    }
                    if (nodeMain.Level == 0 && node.Text == GlobalStrings.Folder_ToDevice)
                    {
                        HideCheckBox(tvHeron.Nodes[2].Nodes[y]);
                        y++;

                    }

                    // The walk ends once k and y reach TotFileFromDevice and TotFileToDevice,
                    // meaning every device file has had its checkbox hidden.
                    if ((k == TotFileFromDevice) && (y == TotFileToDevice))
                    { break; }
                }
                if ((k == TotFileFromDevice) && (y == TotFileToDevice))
                { break; }
            }
        }
        /// <summary>
        /// Hides the checkbox of node nodeindex + 1 and walks every later top-level node through
        /// browseTreeNodes, setting finalNode to 1 on reaching the last node. With 8 nodes and
        /// nodeindex 4, node 5 is hidden, nodes 5, 6 and 7 are browsed, and finalNode becomes 1 at
        /// 7. If nodeindex + 1 is past the end, nothing changes and the current finalNode is
        /// returned.
        /// </summary>
        public Int32 HideBoxForTech(int nodeindex, int nodecnt)
        {
            if (nodeindex + 1 < tvHeron.Nodes.Count)
            {
                HideCheckBox(tvHeron.Nodes[nodeindex + 1]);

                // cnt is offset from nodeindex; the walk stops when the last node is reached.
                for (int nodecount = 0; nodecount < tvHeron.Nodes.Count - 1; nodecount++)
                {
                    int cnt = nodecount + nodeindex + 1;

                    browseTreeNodes(tvHeron.Nodes[cnt], 0);
                    
                    if (cnt == tvHeron.Nodes.Count - 1)
                    {
                        finalNode = 1;
                        break;
                    }
                }
            }
            return finalNode;
        }
        /// <summary>
        /// For each child of a top-level node, hides the root's checkbox if it is one of the device
        /// folders, and the child's checkbox if the root is not a technician. Nodes are taken from
        /// subRoot itself, so child nodes are handled at their own level.
        /// </summary>
        private void browseTreeNodes(TreeNode subRoot, int level)
        {
            // A null node ends the recursion with nothing hidden.
            if (subRoot == null)
            {
                return;
            }
            int rootcount = subRoot.Index;

            for (int subRootNodeCount = 0; subRootNodeCount < subRoot.Nodes.Count; subRootNodeCount++)
            {
                // Each child subtree is handled before the parent's checks for that child, so the
                // walk works from the deepest nodes upward.
                browseTreeNodes(subRoot.Nodes[subRootNodeCount], level + 1);

                Boolean findsTech = subRoot.Text.Contains("(TECH)");
                String nodeName = subRoot.Text;

                if (nodeName == GlobalStrings.Folder_FromDevice || nodeName == GlobalStrings.Folder_ToDevice)
                {
                    HideCheckBox(subRoot);
                }
                if (findsTech != true)
                {
                    HideCheckBox(subRoot.Nodes[subRootNodeCount]);
                }
            }
        }
        /// <summary>
        /// Same walk as browseTreeNodes; tvHeron_NodeMouseClick uses it on unticked top-level
        /// nodes, hiding device-folder boxes and the children of non-technician nodes.
        /// </summary>
        private void browseTreeNodeTech(TreeNode subRoot, int level)
        {
            if (subRoot == null)
            {
                return;
            }
            int rootcount = subRoot.Index;

            for (int subRootNodeCount = 0; subRootNodeCount < subRoot.Nodes.Count; subRootNodeCount++)
            {
                browseTreeNodeTech(subRoot.Nodes[subRootNodeCount], level + 1);

                Boolean findsTech = subRoot.Text.Contains("(TECH)");
                String nodeName = subRoot.Text;

                if (nodeName == GlobalStrings.Folder_FromDevice || nodeName == GlobalStrings.Folder_ToDevice)
                {
                    HideCheckBox(subRoot);
                }
                if (findsTech != true)
                {
                    HideCheckBox(subRoot.Nodes[subRootNodeCount]);
                }
            }
        }
        /// <summary>
        /// Runs on every click unless a PM-to-technician selection (pmtotech) or UserLogin is
        /// active. It scans the top-level nodes: a ticked node at or after firstnode_val hides the
        /// boxes of the nodes after it through HideBoxForTech, while unticked entries past the
        /// first three have boxes hidden on non-technician nodes and their subtrees. The first
        /// ticked technician found becomes the sender in SourceEmail.
        /// </summary>
        private void tvHeron_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (pmtotech != 1 && UserLogin != 1)
            {
                sourceId = (e.Node.Text);
                int tot_node1 = tvHeron.Nodes.Count;
                for (int nodecount = 0; nodecount <= tot_node1 - 1; nodecount++)
                {
                    if (tvHeron.Nodes[nodecount].Checked == true)
                    {
                        if (firstnode_val <= nodecount)
                        {
                            // The offset of 3 is passed as the start index, so HideBoxForTech
                            // hides from nodecount + 4 onward.
                            finalNode = HideBoxForTech((nodecount + 3), tot_node1);
                        }
                        // finalNode stays 1 once HideBoxForTech has reached the last node, and
                        // every later click then stops at the first ticked node.
                        if (finalNode == 1)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (nodecount != 0 && nodecount != 1 && nodecount != 2)
                        {
                            Boolean findsTech = tvHeron.Nodes[nodecount].Text.Contains("(TECH)");
                            if (findsTech != true)
                            {
                                // A non-technician node in second-to-last position ends the scan
                                // instead of losing its checkbox.
                                if (nodecount == tvHeron.Nodes.Count - 2)
                                {
                                    break;
                                }
                                else
                                {
                                    HideCheckBox(tvHeron.Nodes[nodecount]);
                                }
                            }

                            // This inner loop moves nodecount forward over unticked nodes,
                            // browsing each; it shares nodecount with the outer loop, so nodes it
                            // visits are skipped by the outer scan.
                            for (int i = 0; i < tvHeron.Nodes.Count - 1; i++)
                            {
                                if (tvHeron.Nodes[nodecount].Checked == false)
                                {

                                    browseTreeNodeTech(tvHeron.Nodes[nodecount], 0);
                                    if (nodecount != tvHeron.Nodes.Count - 1)
                                    {
                                        nodecount = nodecount + 1;
                                    }
                                }
                                else
                                {
                                    // firstnodeText and firstnode are only appended to here, so
                                    // index 0 keeps the earliest ticked node and SourceEmail and
                                    // firstnode_val do not change on later clicks.
                                    firstnodeText.Add(tvHeron.Nodes[nodecount].Text);
                                    SourceEmail = firstnodeText[0].ToString();
                                    firstnode.Add(nodecount);
                                    firstnode_val = Convert.ToInt32(firstnode[0].ToString());
                                    // Stepping back one lets the outer loop's increment land on
                                    // this ticked node again, so it goes through the ticked
                                    // branch.
                                    nodecount = nodecount - 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Resets the delete flags and counters, then asks the server and local selection code to
        /// delete the ticked files. Selected_filesFromServer and selectedFiles set lbtDelete,
        /// wsdDelete, pmdel, the two checked counts and isDelLocally, which are read afterwards to
        /// pick a refresh. An empty tree does nothing at all.
        /// </summary>
        private void toolStripDeleteFiles_Click(object sender, EventArgs e)
        {

            pmdel = 0;
            delfromPM = 1;
           lbtDelete = false;
            wsdDelete = false;
            isDelLocally = false;
            lbtcheckcnt = 0;
            wsdcheckedcnt = 0;

            delete = 1;
            wsdcnt = 0;
            lbtcnt = 0;
            if (tvHeron.Nodes.Count != 0)
            {

                // Three or fewer top-level nodes count as having no files, going by the index
                // layout findsnode assumes, so ZeroDelete is shown.
                if (tvHeron.Nodes.Count > 3)
                {
                    Selected_filesFromServer();
                    selectedFiles();
                    // The refresh conditions are not exclusive; when both deletes succeed and both
                    // checked counts are 0, more than one of them runs and the tree is read and
                    // bound more than once.
                    if (lbtDelete && wsdDelete && pmdel==0)
                    {
                        readFiles(frmLogin._company, frmLogin._email);
                        BindHeronGV(frmLogin._company, frmLogin._email);
                    }
                    if (wsdDelete && (lbtcheckcnt == 0) && pmdel == 0)
                    {
                        readFiles(frmLogin._company, frmLogin._email);
                        BindHeronGV(frmLogin._company, frmLogin._email);
                    }
                    if (lbtDelete && (wsdcheckedcnt == 0) && pmdel == 0)
                    {
                        readFiles(frmLogin._company, frmLogin._email);
                        BindHeronGV(frmLogin._company, frmLogin._email);
                    }
                    // pmdel = 1 marks a PM delete, which refreshes through the PM read and bind
                    // calls instead.
                    if (frmLogin._role == GlobalStrings.textPM && pmdel == 1)
                    {
                        readFilesForPM(frmLogin._company, frmLogin._email);
                        BindHeronGVforPM(frmLogin._company, frmLogin._email);
                    }

                    // With nothing ticked on either side but a local delete done, only a rebind
                    // runs, with no server read; showConfMsg and nottoshow are reset first.
                    if (lbtcheckcnt == 0 && wsdcheckedcnt == 0 && isDelLocally)
                    {
                        showConfMsg = 0;
                        nottoshow = 0;

                        if (frmLogin._role == GlobalStrings.textPM)
                        {
                            BindHeronGVforPM(frmLogin._company, frmLogin._email);
                        }
                        else
                        {
                            BindHeronGV(frmLogin._company, frmLogin._email);

                        }
                    }
                    // Nothing ticked and nothing deleted locally: the user is told no file was
                    // checked.
                    if (lbtcheckcnt == 0 && wsdcheckedcnt == 0 && !isDelLocally)
                    {
                        MessageBox.Show(GlobalStrings.NofileChecked);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GlobalStrings.ZeroDelete);
                }
            }
        }
        private void toolStripCloudBtn_Click(object sender, EventArgs e)
        {
            //Refresh
            if ((HeronGlobal.GlobalVar == 0) && (frmLogin._role != GlobalStrings.textPM))

            {
                    // A non-PM user with HeronGlobal.GlobalVar at 0 refreshes the technician view;
                    // every other case, including a non-PM with a non-zero GlobalVar, takes the PM
                    // path below.
                    RefreshTech = 1;
                    frmLogin.clearArray();
                    readTechFiles(frmLogin._email);
                    readFiles(frmLogin._company, frmLogin._email);
                    BindHeronGV(frmLogin._company, frmLogin._email);
            }
            else
            {

                // RefreshStatus = 1 tells the PM read and bind calls that this is a refresh;
                // logout resets it to 0.
                RefreshStatus = 1;

                readpmFiles(frmLogin._email);
                readFilesForPM(frmLogin._company, frmLogin._email);

                BindHeronGVforPM(frmLogin._company, frmLogin._email);
            }
        }


        private void loginToolStripMenuItem_Click(object sender, System.EventArgs e)
        {


            // The dialog is modal, so the checks below run only after it closes; closeVAL and
            // connect are static fields the dialog leaves behind.
            if (frmLog.Visible)
            { frmLog.Close(); }
            else
            {
                frmLog.ShowDialog();
            }
            // Both values at 0 means no connection was made, so cloud import stays disabled.
            if (frmLogin.closeVAL == 0 && frmLogin.connect == 0)
            {
                toolStripMenuItem4Cloud.Enabled = false;

            }
            else
            {
                toolStripMenuItem4Cloud.Enabled = true;

                // closeVAL of 1 means the dialog was closed rather than a login made: the import
                // item enabled just above is switched off again and the UI stays logged out.
                if (frmLogin.closeVAL != 1)
                {

                    label1.Text = GlobalStrings.LoggedInAs + " " + frmLogin._username + "  (" + frmLogin._role + ")";
                    label1.Visible = true;
                    loginToolStripMenuItem.Enabled = false;
                    logOutToolStripMenuItem1.Enabled = true;
                    serverViewToolStripMenuItem.Enabled = true;



                    //StatusBar
                    toolStripCloudStatus.Spring = true;
                    toolStripCloudStatus.Text = GlobalStrings.textSoftwareName + ":" + GlobalStrings.Statusbar_Connected;
                    toolStripCloudStatus.Image = Resources.cloud_connect_to;
                    toolStripCloudStatus.TextAlign = System.Drawing.ContentAlignment.BottomRight;
                    toolStripCloudStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                    toolStripCloudStatus.Visible = true;
                }
                else
                {
                    toolStripMenuItem4Cloud.Enabled = false;
                }
            }

        }


        /// <summary>
        /// The modal logout dialog reports its result through static fields; the session is torn
        /// down only when it reports logoutval 1 and cloudclose 0.
        /// </summary>
        private void logOutToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (Logout.Visible)
            { Logout.Close(); }
            else
            {
                Logout.ShowDialog();
            }
            if (frmLogoutCloud.logoutval == 1 && frmLogoutCloud.cloudclose == 0)
            {
                AftereXportCloud();
            }



        }

        /// <summary>
        /// Clears all cloud-session state and returns the form to its logged-out look. It resets
        /// the same flags as logOutToolStripMenuItem_Click plus CheckedWSD, empties tvHeron and
        /// restores the project title and summary view. It then disables the cloud menus, enables
        /// login and shows the disconnected status icon.
        /// </summary>
        public void AftereXportCloud()
        {
            downloadfilePm = 0;
            frmImportWSD.CheckedWSD = 0;
            downloadfile = 0;
            logoutStatus = 1;
            FileTrans = 0;
            frmLogin.pmstatus = 0;
            frmLogin.connect = 0;

            delTech = 0;
            RefreshStatus = 0;
            lbtcnt = 0;
            wsdcnt = 0;
            RefreshTech = 0;
            tvHeron.Nodes.Clear();
            hide_afterHeron();
            toolStripTextBoxSearch.Enabled = true;
            toolStripComboBoxSearch.Enabled = true;
            //To clear app title if no project, otherwise, load exisiting prject title
            if (treeViewProject.Nodes.Count != 0)
            {
                // The title reuses the current project node's text, so this runs only when the
                // project tree has nodes.
                this.Text = string.Format("{0} - {1}", AboutBox.AssemblyProduct, getCurrentProjectNode().Text);

                //To clear summary view if no data
                if (dataGridViewTestResults.Rows.Count == 0)
                {
                    grouperFiberSummaryResults.Visible = false;
                    contextMenuStripDataGrid.Enabled = false; //clear context menu stip

                    clearSummaryView();
                }
                else
                {
                    //Refresh and load data from the existing project
                    loadCurrentProject();
                    loadSummaryView();
                }
            }
            else
            { grouperFiberSummaryResults.Visible = false; }


            label1.Visible = false;


            frmLogin._username = null;

            RefreshStatus = 0;
            toolStripMenuItem4Cloud.Enabled = false;
            cleareXporCloud();
            loginToolStripMenuItem.Enabled = true;
            logOutToolStripMenuItem1.Enabled = false;
            toolStripCloudStatus.Text = GlobalStrings.textSoftwareName + ":" + GlobalStrings.Statusbar_Disconnected;
            toolStripCloudStatus.Image = Resources.cloud_disconnect;
            toolStripCloudStatus.Visible = true;
        }




        /// <summary>
        /// A new frmPMTech is created on each click and shown modally.
        /// </summary>
        private void serverViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pmobj = new frmPMTech();
            pmobj.ShowDialog();
        }

        private void toolStripMenuItem4Cloud_Click(object sender, EventArgs e)
        {
            // Import needs an open project, because the results are merged into the database held
            // in the current project node.
            if (treeViewProject.Nodes.Count > 0)
            {
           frmwsd = new frmImportWSD();
            frmwsd.ShowDialog();

            // The import runs only when the dialog was not cancelled and CheckedWSD is 1.
            if ((frmImportWSD.cancelDownload == 0) && (frmImportWSD.CheckedWSD == 1))
            {
                #region local import

                // With CheckDuplicate on, the downloaded files are read here on the UI thread;
                // otherwise backgroundWorker2 is started below.
                if (Settings.Default.CheckDuplicate == true)
                {
                    updateAppStatus(AppStatus.Importing);

                    selectedFile.Clear();

                    tempPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    int cnt = tempPath.LastIndexOf('\\');
                    if (cnt != -1)
                        tempPath = tempPath.Substring(0, cnt);
                    drivenamewsd = tempPath + "\\eXportCloud";
                    _dir = drivenamewsd;
                    DirectoryInfo dirInfo = new DirectoryInfo(_dir);
                    FileInfo[] files = dirInfo.GetFiles(FileType_devwsd);

                    if (files.Length > 0)
                    {
                        for (int i = 0; i <= files.Length - 1; i++)
                        {
                            selectedFile.Add(files[i].Name);

                            // The size is stored in whole kilobytes using integer division, so a
                            // 1536-byte file counts as 1.
                            Int32 size = Convert.ToInt32(files[i].Length / 1024);
                            selectedSize.Add(size);
                        }
                    }

                    //Load all results from min file to temporary table before checking duplicate
                    DataTable dtImport = new DataTable();
                    for (int k = 0; k <= selectedFile.Count - 1; k++)
                    {
                        // errordb is a static flag; it is reset before each open so that only a
                        // failure of this file's constructor shows up in the check below.
                        Database_1_0.errordb = 0;  // error added for, that if file is corroupt for not .. thn flag 1
                        int cntSelFile = 0; //file counter

                        Database_1_0 dbTemp = new Database_1_0(_dir + "\\" + selectedFile[k]);

                        if (Database_1_0.errordb == 0)
                        {
                            // All readable files are merged into one table before any duplicate
                            // check, so duplicates are judged against the whole import at once.
                            dtImport.Merge(dbTemp.getAllResults());

                            Application.DoEvents();
                            updateProgressBar(cntSelFile++, selectedSize[k]);
                        

                    }
                        else
                        {
                            // An unreadable file is reported and skipped; the remaining files are
                            // still imported.
                            string filename = UnableWSDList(selectedFile[k].ToString());
                            MessageBox.Show(this, GlobalStrings.TextUnableToImport + " " + filename + GlobalStrings.TextReferDetails);
                        }
                    }

                    // If no file gave any rows, nothing is merged, and only the progress bar and
                    // status are reset.
                    if (dtImport.Rows.Count > 0)
                    {
                        Database_1_0 dbImport = (Database_1_0)getCurrentProjectNode().Tag;

                        //If column "Duplicate_Order" does not exist, then add the column
                        if (dtImport.Columns.Contains("Duplicate_Order") == false)
                            dtImport.Columns.Add("Duplicate_Order", typeof(string));

                        //Compare with existing value in exisiting database
                        dbImport.CheckDuplicateData(dtImport);

                        //Otherwise, add into existing database without comparison

                        if (dbImport.dtDuplicateData.Rows.Count > 0)
                        {
                            // The dialog gets the project's summary table, the full import and the
                            // duplicate rows found by CheckDuplicateData.
                            dgv_summary_table = dbImport.getSummaryResult(new Hierarchy());
                            updateAppStatus(AppStatus.Ready);

                            DuplicateData ddDialog = new DuplicateData(dgv_summary_table, dtImport, dbImport.dtDuplicateData,
                                this.Location, this.Size, this.Text);
                                ddDialog.ShowDialog();
                            
                            //Check for user result after clicking duplicate data dialog box
                            //If user click proceed, abort or add with duplicate
                            if (ddDialog.actionResult == "Proceed_Ignore" || ddDialog.actionResult == "Proceed_Overwrite" || ddDialog.actionResult == "Proceed_AllowDuplicate")
                            {
                                updateAppStatus(AppStatus.Importing);
                                if (ddDialog.actionResult == "Proceed_AllowDuplicate")
                                {
                                    // With AllowDuplicate, the dialog's table is passed through
                                    // UpdateDuplicateDataOrder before merging; the other two
                                    // proceed options merge the dialog's table as returned.
                                    dtImport = dbImport.UpdateDuplicateDataOrder(ddDialog.dtImport).Copy();

                                }
                                else
                                {

                                    dtImport = ddDialog.dtImport.Copy();
                                }

                                GC.Collect();
                                dbImport.mergeTableResults(dtImport);
                                loadCurrentProject();


                                #region To amend status bar

                                dataGridViewTestResults.Refresh();
                                #endregion
                            }
                        }
                        else
                        {
                            // When no duplicates were found, the import table is merged as loaded.
                            dbImport.mergeTableResults(dtImport);
                            loadCurrentProject();
                        }
                    }

                    updateProgressBar(0, 0);
                    updateAppStatus(AppStatus.Ready);

                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }
                else
                {


                        // The import dialog is passed as the worker argument; the completion
                        // handler below then checks the dialog's static results before opening the
                        // files.
                        backgroundWorker2.RunWorkerAsync(frmwsd);

                }

                #endregion
                   
                    
            }




        }
            else
            {
                // No project node exists, so an error box is shown and no import dialog opens.
                CustomMessageBox.Show(GlobalStrings.MessageBox_Create_Project, GlobalStrings.MessageBox_Error,
                                              CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
            }
        }

        //To refresh data after importing multiple database when import mini is Unchecked
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The static dialog results are checked again at completion, and WSDToOpen runs only
            // when a selection was made and not cancelled.
            if ((frmImportWSD.CheckedWSD == 1) && (frmImportWSD.cancelDownload == 0))
            {
                updateAppStatus(AppStatus.Importing);
                WSDToOpen();
            }
        }

       
    }


}
