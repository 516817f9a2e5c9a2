using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eXport.GUIs.Miscellaneous;
using eXport.Localization;
using eXport.Properties;

namespace eXport.GUIs.Main
{
    partial class eXport
    {
        public void readFilesForPM(string Company, string EMAIL)
        {
            if (successTrans == 1)
            {

                tvHeron.Nodes.Clear();
            }
            if (successTransTech_Tech == 1)
            {

                tvHeron.Nodes.Clear();
            }
            if (swithToPm == 1)
            {

                tvHeron.Nodes.Clear();
            }
            if (pmdel == 1)
            {

                tvHeron.Nodes.Clear();
            }
            if (RefreshStatus == 1)
            {
                tvHeron.Nodes.Clear();
            }

            if (HeronGlobal.GlobalVar == 2)
            {

                tvHeron.Nodes.Clear();
            }
            if (frmLogin._ipaddress != null && frmLogin._port != null)
            {



                string uri = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "//GetUsers_ofPM.aspx";

                System.Net.WebClient client = new System.Net.WebClient();




                System.Collections.Specialized.NameValueCollection postData = new System.Collections.Specialized.NameValueCollection() { { "pm", frmLogin._username },
                                                                                                                             {"company",frmLogin._company}
                                                                                                                                
};

                try
                {
                    string responseInBytes = System.Text.Encoding.UTF8.GetString(client.UploadValues(uri, postData));
                    string[] b = SplitStringByLineFeed(responseInBytes);
                    if (b[0].Contains(GlobalStrings.textZero))
                    {
                        tvHeron.Nodes.Clear();
                        tNode = tvHeron.Nodes.Add(EMAIL + "(PM)");

                        tNode = tvHeron.Nodes[0].Nodes.Add(GlobalStrings.Folder_FromDevice);

                        PMFromDevice(99, Company, EMAIL);



                        tNode = tvHeron.Nodes[0].Nodes.Add(GlobalStrings.Folder_ToDevice);


                        PMFToDevice(99, Company, EMAIL);

                        tvHeron.Visible = true;

                        swithToPm = 1;

                    }

                    else if (b[0].Contains(GlobalStrings.ErrorMSG))
                    {

                        System.Windows.Forms.MessageBox.Show(GlobalStrings.ErrorMSG);

                    }
                    else
                    {







                        tNode = tvHeron.Nodes.Add(EMAIL + "(PM)");




                        tNode = tvHeron.Nodes[0].Nodes.Add(GlobalStrings.Folder_FromDevice);

                        PMFromDevice(99, Company, EMAIL);

                        tNode = tvHeron.Nodes[0].Nodes.Add(GlobalStrings.Folder_ToDevice);


                        PMFToDevice(99, Company, EMAIL);



                        if (b[0] != string.Empty)
                        {
                            string getTech = b[0].ToString();

                            string[] Arrtech = getTech.Split(',');

                            total_ = Arrtech.Length - 1;
                            for (int i = 0; i <= total_ - 1; i++)
                            {

                                int j = i + 1;

                                tNode = tvHeron.Nodes.Add(Arrtech[i] + "(TECH)");
                                tNode = tvHeron.Nodes[j].Nodes.Add(GlobalStrings.Folder_FromDevice);
                                if (foldernotfound == 1)
                                {

                                    break;
                                }
                                frmLogin.clearArray();
                                readTechFiles(Arrtech[i].ToString());
                                TechOfPmwsd(j, Arrtech[i].ToString());


                                tNode = tvHeron.Nodes[j].Nodes.Add(GlobalStrings.Folder_ToDevice);

                                TechOfPmlbt(j, Arrtech[i].ToString());
                            }
                            tvHeron.Visible = true;
                            splitContainerDataView.Visible = false;
                            dataGridViewTestResults.Visible = false;
                            toolStripStatusLabelStatus.Visible = false;
                            toolStripStatusLabelTotalRecords.Visible = false;
                            toolStripStatusLabelSelectedRow.Visible = false;
                        }
                        else
                        {

                            System.Windows.Forms.MessageBox.Show(GlobalStrings.ErrorInvalidPm);

                        }
                    }
                    if (FileTrans == 1)
                    {
                        foreach (TreeNode tNode1 in tvHeron.Nodes)
                        {

                            string per1 = tNode1.Text;
                            bool nextval = expandCheckedTech(per1);
                            if (nextval == true)
                            {
                                tNode1.ExpandAll();


                            }
                        }


                    }


                }
                catch (Exception ex)
                {

                    string exp = ex.ToString();
                    if (exp.Length > 0)
                    {
                        writtenPath = LogForDB4new(ex.ToString());
                        System.Windows.Forms.MessageBox.Show(GlobalStrings.DBLogfile);
                        tvHeron.Visible = true;

                    }

                    else
                    {
                        System.Windows.Forms.MessageBox.Show(GlobalStrings.ErrorInvalidPortNo);



                    }

                }
            }
        }
        public bool expandCheckedTech(string techname)
        {

            for (int i = 0; i <= Technicians.Count - 1; i++)
            {
                string TechExpand = Technicians[i].ToString();
                TechExpand = TechExpand + "(TECH)";
                if (TechExpand == techname)
                {
                    TransTech = true;
                }
            }
            return TransTech;
        }

        public string LogForDB4new(string error)
        {


            System.IO.DriveInfo[] driveLetter = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo d in driveLetter)
            {
                drivename = d.Name;


                time = DateTime.Now.ToString("dd-MM-yyyy");
                string stime = DateTime.Now.ToString();
                dir = drivename + "eXportCloud";

                if (!System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.CreateDirectory(dir);

                }
                dir2 = dir + @"\" + "DatabaseLog" + @"\";
                if (!System.IO.Directory.Exists(dir2))
                {
                    System.IO.Directory.CreateDirectory(dir2);

                }
                using (System.IO.StreamWriter w = System.IO.File.AppendText(dir2 + @"\" + time + ".txt"))
                {

                    w.WriteLine("There is an exception  " + error + "  " + stime);
                }
                break;
            }




            return " " + dir2 + @"\" + time + ".txt";

        }

        public void PMFromDevice(int indexval, string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {


                WSDCollection.Clear();
                string folder = "\\\\" + frmLogin._ipaddress + "\\eXportCloud" + "\\HeronWebUI\\AppData\\";


                dir = folder + "\\" + Company + "\\" + EMAIL;



                try
                {


                    if (frmLogin.resultWSD.Length > 0)
                    {
                        for (int p = 0; p <= frmLogin.resultWSD.Length - 1; p++)
                        {
                            if (frmLogin.resultWSD[p].ToString() != string.Empty)
                            {
                                string getWsd = frmLogin.resultWSD[p].ToString();
                                if (getWsd != "null")
                                {
                                    WSDCollection.Add(getWsd);
                                }
                            }
                        }
                    }

                    if (WSDCollection.Count != 0)
                    {
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileFromDevice = WSDCollection.Count;

                        }


                        if (WSDCollection.Count > 0)
                        {
                            foreach (string s_1 in WSDCollection)
                            {
                                if (indexval == 99)
                                {
                                    if (s_1 != "null")
                                    {
                                        tvHeron.Nodes[0].Nodes[0].Nodes.Add(s_1);
                                    }
                                }
                                else
                                {
                                    if (s_1 != "null")
                                    {
                                        tvHeron.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add(s_1);
                                    }
                                }
                            }
                        }
                        if (WSDCollection.Count == 0)
                        {
                            tvHeron.Nodes.Clear();
                        }

                        if (total_ == 0 && successTrans == 0)
                        {
                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                tNode1.ExpandAll();
                            }


                        }
                        if (successTrans == 1)
                        {
                       

                            for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                            {

                                foreach (TreeNode tNode1 in tvHeron.Nodes)
                                {

                                    string per1 = tNode1.Text;

                                    if (per1.Contains("(PM)"))
                                    {
                                        tNode1.ExpandAll();

                                    }

                                    if (y <= Technicians.Count - 1)
                                    {

                                        if (EMAIL == Technicians[y].ToString())
                                        {

                                            tNode1.ExpandAll();


                                        }
                                        else
                                        {
                                            tNode1.Collapse();
                                        }

                                    }
                                }
                            }
                        }


                    nofile = 1;

                    }



                }



                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());

                }
            }
            else
            {

                WSDforPM.Clear();
                if (pmWSD.Length > 0)
                {

                    for (int p = 0; p <= pmWSD.Length - 1; p++)
                    {
                        if (pmWSD[p].ToString() != string.Empty)
                        {
                            string getWsd = pmWSD[p].ToString();
                            if (getWsd != "null")
                            {
                                WSDforPM.Add(getWsd);
                            }
                        }
                    }
                }

                if (WSDforPM.Count != 0)
                {
                    if (dir.Contains(frmLogin._email))
                    {
                        TotFileFromDevice = WSDforPM.Count;

                    }


                    if (WSDforPM.Count > 0)
                    {
                        foreach (string s_1 in WSDforPM)
                        {
                            if (indexval == 99)
                            {
                                if (s_1 != "null")
                                {
                                    tvHeron.Nodes[0].Nodes[0].Nodes.Add(s_1);
                                }
                            }
                            else
                            {
                                if (s_1 != "null")
                                {
                                    tvHeron.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add(s_1);
                                }
                            }
                        }
                    }
                    if (WSDforPM.Count == 0)
                    {
                        tvHeron.Nodes.Clear();
                    }

                    if (total_ == 0 && successTrans == 0)
                    {
                        foreach (TreeNode tNode1 in tvHeron.Nodes)
                        {

                            tNode1.ExpandAll();
                        }


                    }
                    else
                    {
                        if (HeronGlobal.GlobalVar == 2)
                        {
                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                tNode1.ExpandAll();
                            }


                        }
                    }
                    if (successTrans == 1)
                    {
                        for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                        {

                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                string per1 = tNode1.Text;

                                if (per1.Contains("(PM)"))
                                {
                                    tNode1.ExpandAll();

                                }

                                if (y <= Technicians.Count - 1)
                                {

                                    if (EMAIL == Technicians[y].ToString())
                                    {

                                        tNode1.ExpandAll();


                                    }
                                    else
                                    {
                                        tNode1.Collapse();
                                    }

                                }
                            }
                        }
                    }


                    nofile = 1;


                }
            }


        }


        public void PMFToDevice(int indexval, string Company, string EMAIL)
        {
            if (HeronGlobal.GlobalVar != 2 && pmdel != 1 && RefreshStatus != 1)
            {
                LBTCollection.Clear();
                string folder = "\\\\" + frmLogin._ipaddress + "\\eXportCloud" + "\\HeronWebUI\\AppData\\";


                dir = folder + "\\" + Company + "\\" + EMAIL;


                try
                {
                    if (frmLogin.resultLBT.Length > 0)
                    {
                        for (int p = 0; p <= frmLogin.resultLBT.Length - 1; p++)
                        {
                            if (frmLogin.resultLBT[p].ToString() != string.Empty)
                            {
                                string getLbt = frmLogin.resultLBT[p].ToString();
                                if (getLbt != "null")
                                {
                                    LBTCollection.Add(getLbt);
                                }
                            }
                        }
                    }
                    if (LBTCollection.Count != 0)
                    {
                        if (dir.Contains(frmLogin._email))
                        {
                            TotFileToDevice = LBTCollection.Count;

                        }

                        if (LBTCollection.Count > 0)
                        {
                            foreach (string s_2 in LBTCollection)
                            {
                                if (indexval == 99)
                                {
                                    if (s_2 != "null")
                                    {
                                        tvHeron.Nodes[0].Nodes[1].Nodes.Add(s_2);
                                    }
                                }
                                else
                                {
                                    if (s_2 != "null")
                                    {
                                        tvHeron.Nodes[indexval].Nodes[1].Nodes.Add(s_2);
                                    }
                                }
                            }
                        }
                        if (total_ == 0 && successTrans == 0)
                        {
                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                tNode1.ExpandAll();
                            }


                        }
                        if (successTrans == 1)
                        {
                           
                            for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                            {

                                foreach (TreeNode tNode1 in tvHeron.Nodes)
                                {

                                    string per1 = tNode1.Text;

                                    if (per1.Contains("(PM)"))
                                    {
                                        tNode1.ExpandAll();

                                    }

                                    if (y <= Technicians.Count - 1)
                                    {

                                        if (EMAIL == Technicians[y].ToString())
                                        {

                                            tNode1.ExpandAll();


                                        }
                                        else
                                        {
                                            tNode1.Collapse();
                                        }

                                    }
                                }
                            }
                        }

                    nofile = 1;

                    }




                }



                catch (Exception ex)
                {
                    CustomMessageBox.Show(ex.ToString(), GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);

                }
            }
            else
            {

                LBTforPM.Clear();
                if (pmLBT.Length > 0)
                {

                    for (int p = 0; p <= pmLBT.Length - 1; p++)
                    {
                        if (pmLBT[p].ToString() != string.Empty)
                        {
                            string getLbt = pmLBT[p].ToString();
                            if (getLbt != "null")
                            {
                                LBTforPM.Add(getLbt);
                            }
                        }
                    }
                }

                if (LBTforPM.Count != 0)
                {
                    if (dir.Contains(frmLogin._email))
                    {
                        TotFileToDevice = LBTforPM.Count;

                    }

                    if (LBTforPM.Count > 0)
                    {
                        foreach (string s_2 in LBTforPM)
                        {
                            if (indexval == 99)
                            {
                                if (s_2 != "null")
                                {
                                    tvHeron.Nodes[0].Nodes[1].Nodes.Add(s_2);
                                }
                            }
                            else
                            {
                                if (s_2 != "null")
                                {
                                    tvHeron.Nodes[indexval].Nodes[1].Nodes.Add(s_2);
                                }
                            }
                        }
                    }
                    if (total_ == 0 && successTrans == 0)
                    {
                        foreach (TreeNode tNode1 in tvHeron.Nodes)
                        {

                            tNode1.ExpandAll();
                        }


                    }
                    else
                    {
                        if (HeronGlobal.GlobalVar == 2)
                        {
                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                tNode1.ExpandAll();
                            }


                        }
                    }
                    if (successTrans == 1)
                    {
                        for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                        {

                            foreach (TreeNode tNode1 in tvHeron.Nodes)
                            {

                                string per1 = tNode1.Text;

                                if (per1.Contains("(PM)"))
                                {
                                    tNode1.ExpandAll();

                                }

                                if (y <= Technicians.Count - 1)
                                {

                                    if (EMAIL == Technicians[y].ToString())
                                    {

                                        tNode1.ExpandAll();


                                    }
                                    else
                                    {
                                        tNode1.Collapse();
                                    }

                                }
                            }
                        }
                    }

                    nofile = 1;
                }

            }

        }


        public void readTechFiles(string email)
        {
            string uri = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchTechFiles.aspx";
            System.Net.WebClient client = new System.Net.WebClient();

            System.Collections.Specialized.NameValueCollection postData = new System.Collections.Specialized.NameValueCollection() { 
                                                                                                                             {"userid",email}
                                                                                                                                
};
            try
            {
                string responseInBytes = System.Text.Encoding.UTF8.GetString(client.UploadValues(uri, postData));
                string[] b = SplitStringByLineFeed(responseInBytes);
                if (b[0].Contains(GlobalStrings.ErrorMSG))
                {

                    System.Windows.Forms.MessageBox.Show(GlobalStrings.ErrorMSGforDB);

                }
                else
                {
                    if (b[0] != string.Empty)
                    {
                        string getTech = b[0].ToString();

                        ExtractWSDandLBTforTech(getTech);

                        string[] Arrtech = getTech.Split(',');




                    }
                }
            }

            catch (Exception ex)
            {

                string exp = ex.ToString();
                if (exp.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be on your network" + ex.ToString());
                    System.Windows.Forms.MessageBox.Show(GlobalStrings.DBLogfile);
                }


            }


        }
        public void readpmFiles(string email)
        {
            string uri = "http://" + frmLogin._ipaddress + ":" + frmLogin._port + "/FetchTechFiles.aspx";
            System.Net.WebClient client = new System.Net.WebClient();

            System.Collections.Specialized.NameValueCollection postData = new System.Collections.Specialized.NameValueCollection() { 
                                                                                                                             {"userid",email}
                                                                                                                                
};
            try
            {
                string responseInBytes = System.Text.Encoding.UTF8.GetString(client.UploadValues(uri, postData));
                string[] b = SplitStringByLineFeed(responseInBytes);
                if (b[0].Contains(GlobalStrings.ErrorMSG))
                {

                    System.Windows.Forms.MessageBox.Show(GlobalStrings.ErrorMSGforDB);

                }
                else
                {
                    if (b[0] != string.Empty)
                    {
                        string getTech = b[0].ToString();

                        ExtractWSDandLBTforPM(getTech);

                        string[] Arrtech = getTech.Split(',');




                    }
                }
            }

            catch (Exception ex)
            {

                string exp = ex.ToString();
                if (exp.Length > 0)
                {
                    writtenPath = LogForDB4new("You should be on your network" + ex.ToString());
                    System.Windows.Forms.MessageBox.Show(GlobalStrings.DBLogfile);
                }


            }


        }

        public void ExtractWSDandLBTforTech(string colonString)
        {
            TechWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            string value = Before(TechWSD[1].ToString(), "LBT");
            TechWSD = value.Split(commaSeparator, StringSplitOptions.None);

            TechLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            string value1 = TechLBT[1].ToString();
            TechLBT = value1.Split(commaSeparator, StringSplitOptions.None);

        }


        public void ExtractWSDandLBTforPM(string colonString)
        {
            pmWSD = colonString.Split(SeparatorWSD, StringSplitOptions.None);
            string value = Before(pmWSD[1].ToString(), "LBT");
            pmWSD = value.Split(commaSeparator2, StringSplitOptions.None);

            pmLBT = colonString.Split(SeparatorLBT, StringSplitOptions.None);
            string value1 = pmLBT[1].ToString();
            pmLBT = value1.Split(commaSeparator2, StringSplitOptions.None);

        }

        public string Before(string value, string a)
        {
            // Return substring of characters before the character a occurs.
            int posA = value.IndexOf(a);
            if (posA == -1)
            {
                return "";
            }
            return value.Substring(0, posA);
        }

        public void TechOfPmwsd(int indexval, string EMAIL)
        {
            WSDforTech.Clear();
            if (TechWSD.Length > 0)
            {
                for (int p = 0; p <= TechWSD.Length - 1; p++)
                {
                    if (TechWSD[p].ToString() != string.Empty)
                    {
                        string getWsd = TechWSD[p].ToString();
                        if (getWsd != "null")
                        {
                            WSDforTech.Add(getWsd);
                        }
                    }
                }
            }




            if (WSDforTech.Count != 0)
            {
                if (dir.Contains(frmLogin._email))
                {
                    TotFileFromDevice = WSDforTech.Count;

                }


                if (WSDforTech.Count > 0)
                {
                    foreach (string s_1 in WSDforTech)
                    {
                        if (indexval == 99)
                        {
                            if (s_1 != "null")
                            {
                                tvHeron.Nodes[0].Nodes[0].Nodes.Add(s_1);
                            }
                        }
                        else
                        {
                            if (s_1 != "null")
                            {
                                tvHeron.Nodes[indexval].Nodes[indexval - indexval].Nodes.Add(s_1);
                            }
                        }
                    }
                }
                if (WSDforTech.Count == 0)
                {
                    tvHeron.Nodes.Clear();
                }

                if (total_ == 0 && successTrans == 0)
                {
                    foreach (TreeNode tNode1 in tvHeron.Nodes)
                    {

                        tNode1.ExpandAll();
                    }


                }

                if (successTrans == 1)
                {
                    for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                    {

                        foreach (TreeNode tNode1 in tvHeron.Nodes)
                        {

                            string per1 = tNode1.Text;

                            if (per1.Contains("(PM)"))
                            {
                                tNode1.ExpandAll();

                            }

                            if (y <= Technicians.Count - 1)
                            {

                                if (EMAIL == Technicians[y].ToString())
                                {

                                    tNode1.ExpandAll();


                                }
                                else
                                {
                                    tNode1.Collapse();
                                }

                            }
                        }
                    }
                }

                nofile = 1;

            }
        }




        public void TechOfPmlbt(int indexval, string EMAIL)
        {
            LBTforTech.Clear();
            if (TechLBT.Length > 0)
            {
                for (int p = 0; p <= TechLBT.Length - 1; p++)
                {
                    if (TechLBT[p].ToString() != string.Empty)
                    {
                        string getLbt = TechLBT[p].ToString();
                        if (getLbt != "null")
                        {
                            LBTforTech.Add(getLbt);
                        }
                    }
                }
            }

            if (LBTforTech.Count != 0)
            {
                if (dir.Contains(frmLogin._email))
                {
                    TotFileToDevice = LBTforTech.Count;

                }

                if (LBTforTech.Count > 0)
                {
                    foreach (string s_2 in LBTforTech)
                    {
                        if (indexval == 99)
                        {
                            if (s_2 != "null")
                            {
                                tvHeron.Nodes[0].Nodes[1].Nodes.Add(s_2);
                            }
                        }
                        else
                        {
                            if (s_2 != "null")
                            {
                                tvHeron.Nodes[indexval].Nodes[1].Nodes.Add(s_2);
                            }
                        }
                    }
                }
                if (total_ == 0 && successTrans == 0)
                {
                    foreach (TreeNode tNode1 in tvHeron.Nodes)
                    {

                        tNode1.ExpandAll();
                    }


                }
                if (successTrans == 1)
                {
                    for (int y = 0; y <= tvHeron.Nodes.Count - 1; y++)
                    {

                        foreach (TreeNode tNode1 in tvHeron.Nodes)
                        {

                            string per1 = tNode1.Text;

                            if (per1.Contains("(PM)"))
                            {
                                tNode1.ExpandAll();

                            }

                            if (y <= Technicians.Count - 1)
                            {

                                if (EMAIL == Technicians[y].ToString())
                                {

                                    tNode1.ExpandAll();


                                }
                                else
                                {
                                    tNode1.Collapse();
                                }

                            }
                        }
                    }
                }
                nofile = 1;




            }
        }



        private string[] SplitStringByLineFeed(string inpString)
        {
            /// The result of an input string is a string split by a line break [\r\n]
            string[] rt = System.Text.RegularExpressions.Regex.Split(inpString, "[\r\n]+");
            return rt;
        }
        private void eXport_Load(object sender, EventArgs e)
        {
            summaryPDFToolStrip.Visible = false;

            tvHeron.Visible = false;
            gvHeron.Visible = false;

            label1.Visible = false;
            toolStripMenuItem4Cloud.Enabled = false;
            logOutToolStripMenuItem1.Enabled = false;
            serverViewToolStripMenuItem.Enabled = false;
            toolStripCloudStatus.Visible = false;




            #region mEvaluateLatestForm()configuration;...
            { // For some mEvaluate SC support.
                String strPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strPath, Resources.RXPERT_FOLDER)) ||
                    System.IO.Directory.Exists(System.IO.Path.Combine(strPath, Resources.RXPERT_FOLDER2)))
                    this.updateDeviceSoftwareToolStripMenuItem.Enabled = true;
                else
                    this.updateDeviceSoftwareToolStripMenuItem.Enabled = false;
            }

            #endregion
            this.WindowState = Settings.Default.F1State;
            try
            {
                this.splitContainerProjectTree.SplitterDistance = Settings.Default.splitContProjectTreeSplitDistance;
                this.splitContainerDataView.SplitterDistance = Settings.Default.splitContDataViewSplitDistance;


                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                if (RestoreBounds.Size.Width <= 1008 && RestoreBounds.Size.Height <= 714) // less than 14" notebooks
                {
                    Settings.Default.F1Location = Location;
                    Settings.Default.F1Size = Size;
                }
                else
                {
                    Location = Settings.Default.F1Location;
                    Size = Settings.Default.F1Size;
                }
            }
            catch (Exception) { }
        }
        public void BindHeronGV(string _com, string _emil)
        {

            mergefile.Clear();
            gvHeron.AllowDrop = true;
            tvHeron.AllowDrop = true;
            dragedItemText = "";
            gvHeron.AllowUserToAddRows = false;
            gvHeron.BackgroundColor = Color.White;
            gvHeron.RowHeadersVisible = false;

            System.IO.DriveInfo[] driveLetter = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo d in driveLetter)
            {
                drivename3 = d.Name;

                dir3 = drivename3 + "eXportCloud" + "\\" + _com + "\\" + _emil;
                if (System.IO.Directory.Exists(dir3))
                {

                    dinfo = new System.IO.DirectoryInfo(dir3);
                    FileType_All = FileType_All.ToString();
                    string[] FileType_Wsd = FileType_All.Split(',');
                    Files = dinfo.GetFiles(FileType_Wsd[0]);
                    Fileslbt = dinfo.GetFiles(FileType_Wsd[1]);
                    wsdlength = Files.Length;
                    lbtlength = Fileslbt.Length;
                    if (wsdlength > lbtlength)
                    {
                        size = wsdlength;
                    }
                    else
                    {
                        size = lbtlength;
                    }

                    for (int i = 0; i <= size - 1; i++)
                    {

                        if (wsdlength != 0)
                        {
                            if (i < wsdlength)
                            {
                                mergefile.Add(Files[i]);
                            }
                        }
                        if (lbtlength != 0)
                        {
                            if (i < lbtlength)
                            {
                                mergefile.Add(Fileslbt[i]);
                            }
                        }
                    }

                    mergedAry = mergefile.ToArray();
                    if (mergedAry.Length > 0)
                    {

                        if (download == 0 || download_cnt != 0)
                        {
                            if (logoutStatus == 0)
                            {

                                //** First column will be checkbox
                                DataGridViewCheckBoxColumn checkboxColumn_ = new DataGridViewCheckBoxColumn();
                                gvHeron.Columns.Add(checkboxColumn_);
                                checkboxColumn_.HeaderText = GlobalStrings.TextSelectFile;
                                checkboxColumn_.Name = GlobalStrings.Textchk;
                            }
                        }



                        //** Add columns to the datatable
                        if (tbl != null)
                        {
                            if (tbl.Columns.Count == 4)
                            {
                                tbl.Columns.Remove(GlobalStrings.TextFileName);
                                tbl.Columns.Remove(GlobalStrings.TextFilePath);
                                tbl.Columns.Remove(GlobalStrings.TextFileExtension);
                                tbl.Columns.Remove(GlobalStrings.TextFileSize);
                                tbl.Clear();
                                if (PMDownload == 0 && logoutStatus == 0)
                                {
                                    gvHeron.Columns.Remove(GlobalStrings.Textchk);
                                }

                                gvHeron.Refresh();
                            }
                        }

                        tbl.Columns.Add(GlobalStrings.TextFileName, typeof(string));
                        tbl.Columns.Add(GlobalStrings.TextFilePath);
                        tbl.Columns.Add(GlobalStrings.TextFileExtension);
                        tbl.Columns.Add(GlobalStrings.TextFileSize);
                        foreach (System.IO.FileInfo f in mergedAry)
                        {
                            DataRow row = tbl.NewRow();
                            row[GlobalStrings.TextFileName] = f.Name;
                            row[GlobalStrings.TextFilePath] = System.IO.Path.GetFullPath(f.Directory.ToString());
                            row[GlobalStrings.TextFileExtension] = f.Extension;
                            row[GlobalStrings.TextFileSize] = f.Length / 1024;
                            tbl.Rows.Add(row);
                        }

                        //** Set the datasource
                        gvHeron.DataSource = tbl;

                        gvHeron.ClearSelection();

                        //** Make the datagridview visible


                        splitContainerDataView.Visible = true;
                        dataGridViewTestResults.Visible = false;



                        this.splitContainerDataView.BorderStyle = BorderStyle.None;

                        splitContainerDataView.Panel2.Hide(); // Hiding Report view panel..by default...
                        gvHeron.Columns[1].Width = 90;
                        gvHeron.Columns[2].Width = 500;
                        gvHeron.Columns[3].Width = 80;

                        gvHeron.Dock = DockStyle.Fill;
                        gvHeron.Show();
                        splitContainerDataView.Panel2Collapsed = true;  // Hiding Report view panel..by default...
                        gvHeron.Visible = true;
                        return;


                    }

                }
                else
                {
                    splitContainerDataView.Visible = false;
                    dataGridViewTestResults.Visible = false;
                    toolStripStatusLabelStatus.Visible = false;
                    toolStripStatusLabelTotalRecords.Visible = false;
                    toolStripStatusLabelSelectedRow.Visible = false;
                }
            }



        }
    }
}
