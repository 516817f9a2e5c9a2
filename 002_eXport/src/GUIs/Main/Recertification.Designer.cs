namespace eXport.GUIs.Main
{
    using System.IO;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using global::eXport.APIs.DatabaseModule;
    using global::eXport.APIs;
    using global::eXport.Properties;
    using global::eXport.Structure;
    using global::eXport;

    public class Recertification : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grouperReCertification = new CodeVendor.Controls.Grouper();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonRecertify = new System.Windows.Forms.Button();
            this.comboBoxCopperLimits = new System.Windows.Forms.ComboBox();
            this.labelLimitProcedure = new System.Windows.Forms.Label();
            this.grouperReCertification.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperReCertification
            // 
            this.grouperReCertification.AllowDrop = true;
            this.grouperReCertification.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperReCertification.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperReCertification.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouperReCertification.BorderColor = System.Drawing.Color.Black;
            this.grouperReCertification.BorderThickness = 1F;
            this.grouperReCertification.Controls.Add(this.buttonCancel);
            this.grouperReCertification.Controls.Add(this.buttonRecertify);
            this.grouperReCertification.Controls.Add(this.comboBoxCopperLimits);
            this.grouperReCertification.Controls.Add(this.labelLimitProcedure);
            this.grouperReCertification.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperReCertification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperReCertification.GroupImage = null;
            this.grouperReCertification.GroupTitle = global::eXport.Localization.GlobalStrings.ReCertify;
            this.grouperReCertification.Location = new System.Drawing.Point(0, 0);
            this.grouperReCertification.Name = "grouperReCertification";
            this.grouperReCertification.Padding = new System.Windows.Forms.Padding(20);
            this.grouperReCertification.PaintGroupBox = false;
            this.grouperReCertification.RoundCorners = 10;
            this.grouperReCertification.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperReCertification.ShadowControl = false;
            this.grouperReCertification.ShadowThickness = 3;
            this.grouperReCertification.Size = new System.Drawing.Size(457, 311);
            this.grouperReCertification.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(306, 276);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(128, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = global::eXport.Localization.GlobalStrings.buttonCancel_Text;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRecertify
            // 
            this.buttonRecertify.Location = new System.Drawing.Point(172, 276);
            this.buttonRecertify.Name = "buttonRecertify";
            this.buttonRecertify.Size = new System.Drawing.Size(128, 23);
            this.buttonRecertify.TabIndex = 6;
            this.buttonRecertify.Text = global::eXport.Localization.GlobalStrings.buttonRecertify_Text;
            this.buttonRecertify.UseVisualStyleBackColor = true;
            this.buttonRecertify.Click += new System.EventHandler(this.buttonRecertify_Click);
            // 
            // comboBoxCopperLimits
            // 
            this.comboBoxCopperLimits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopperLimits.FormattingEnabled = true;
            this.comboBoxCopperLimits.Location = new System.Drawing.Point(26, 56);
            this.comboBoxCopperLimits.Name = "comboBoxCopperLimits";
            this.comboBoxCopperLimits.Size = new System.Drawing.Size(366, 21);
            this.comboBoxCopperLimits.TabIndex = 1;
            // 
            // labelLimitProcedure
            // 
            this.labelLimitProcedure.AutoSize = true;
            this.labelLimitProcedure.Location = new System.Drawing.Point(23, 40);
            this.labelLimitProcedure.Name = "labelLimitProcedure";
            this.labelLimitProcedure.Size = new System.Drawing.Size(309, 13);
            this.labelLimitProcedure.TabIndex = 0;
            this.labelLimitProcedure.Text = global::eXport.Localization.GlobalStrings.RecertifyLabel_Text;
            // 
            // Recertification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(457, 311);
            this.ControlBox = false;
            this.Controls.Add(this.grouperReCertification);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "Recertification";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recertification";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.grouperReCertification.ResumeLayout(false);
            this.grouperReCertification.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CodeVendor.Controls.Grouper grouperReCertification;
        private System.Windows.Forms.Button buttonRecertify;
        private System.Windows.Forms.ComboBox comboBoxCopperLimits;
        private System.Windows.Forms.Label labelLimitProcedure;
        private System.Windows.Forms.Button buttonCancel;
        private CopperStructure.CopperTestResult copper_test_result;
        private CopperLimit.TestLimit recertify_limit;
        private LimitDatabase lmx_db;
        public CopperStructure.CopperTestResult CopperTestResult
        {
            get { return copper_test_result; }
            set { copper_test_result = value; }
        }
        private bool Dragging = false;
        private Point offset;

        private string SelectedPath = string.Empty;

        private void initBorderlessDragEvent()
        {
            grouperReCertification.MouseDown += new MouseEventHandler(grouperReCertification_MouseDown);
            grouperReCertification.MouseUp += new MouseEventHandler(grouperReCertification_MouseUp);
            grouperReCertification.MouseMove += new MouseEventHandler(grouperReCertification_MouseMove);
        }

        void grouperReCertification_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                Point currentMousePosition = PointToScreen(e.Location);
                Location = new Point(currentMousePosition.X - offset.X, currentMousePosition.Y - offset.Y);
            }
        }

        void grouperReCertification_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        void grouperReCertification_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            this.offset = e.Location;
        }

        #region Auto-Recertification
        public static int TotRecertifyRecord=0;
        public Recertification()
        {
            InitializeComponent();
            initBorderlessDragEvent();
            loadCopperLimitDB();

            
        }
        private void loadCopperLimitDB()
        {
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER)) &&
               !Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER2)))
            {
                CustomMessageBox.Show(global::eXport.Localization.GlobalStrings.MessageBox_Firmware_Not_Found,
                    global::eXport.Localization.GlobalStrings.MessageBox_Error,
                    CustomMessageBox.CustomButtons.OK,
                    CustomMessageBox.CustomIcon.Error);
                return;
            }
            if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER)))
                SelectedPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER), "Upgrade\\Limits\\Copper\\2.5G");
            else if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER2)))
                SelectedPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER2), "Upgrade\\Limits\\Copper\\2.5G");
            else
                SelectedPath = Path.Combine(Path.Combine(Path.GetTempPath(), string.Empty), "Upgrade\\Limits\\Copper\\2.5G");


            string[] files = Directory.GetFiles(SelectedPath, "*.dat", SearchOption.AllDirectories);
            string[] panels = new string[files.Length];

            int i = 0;
            foreach (string temp in files)
            {
                panels[i] = Path.GetFileNameWithoutExtension(temp);
                i++;
            }
            comboBoxCopperLimits.DataSource = panels;
            
            
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        public CopperStructure.CopperTestResult ResizeCopperResult(CopperStructure.CopperTestResult copper_test_result)
        {
            CopperStructure.CopperTestResult result = copper_test_result;

            if (result.updated_limit.Limits_Acrf.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_Acrf.f_pair_data_points, 2300);
            if (result.updated_limit.Limits_AcrN.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_AcrN.f_pair_data_points, 2300);
            
            if (result.updated_limit.Limits_InsertionLoss.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_InsertionLoss.f_pair_data_points, 2300);
            
            if (result.updated_limit.Limits_Next.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_Next.f_pair_data_points, 2300);
            
            if (result.updated_limit.Limits_PsAcrf.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_PsAcrf.f_pair_data_points, 2300);
            
            if (result.updated_limit.Limits_PsAcrN.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_PsAcrN.f_pair_data_points, 2300);
            
            if (result.updated_limit.Limits_PsNext.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_PsNext.f_pair_data_points, 2300);
           
            if (result.updated_limit.Limits_ReturnLoss.f_pair_data_points.Length != 2300)
                Array.Resize<float>(ref result.updated_limit.Limits_ReturnLoss.f_pair_data_points, 2300);

            return result;
        }

        public void recertifyCopperTestResult(CopperStructure.CopperTestResult copper_test_result, int selectedRows)
        {
            CopperTestResult = ResizeCopperResult(copper_test_result);
            

            int size = Marshal.SizeOf(typeof(CopperStructure.CopperTestResult));
            
            int memory_size = Marshal.SizeOf(copper_test_result);

            IntPtr pointer = Marshal.AllocHGlobal(size);

            Marshal.StructureToPtr(CopperTestResult, pointer, true);

            if (!validateInterface() ||
                !validateGrade() || CopperTestResult.copper_summary.wiremap_result != CommonStructure.ResultType.PASS)
            {
                CustomMessageBox.Show(string.Format("{0}\n{1}\n{2}", CopperTestResult.autotest_info_common.cablelabel,CopperTestResult.autotest_info_common.limitname ,
                    global::eXport.Localization.GlobalStrings.MessageBox_Recertification_Invalid_Interface_Grade),
                    global::eXport.Localization.GlobalStrings.MessageBox_Error,
                    CustomMessageBox.CustomButtons.OK,
                    CustomMessageBox.CustomIcon.Stop);
                Marshal.FreeHGlobal(pointer);
                return;
            }

            string SelectedPath = string.Empty;
            if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER)))
                SelectedPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER), "Upgrade\\Limits\\Copper\\2.5G");
            else if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER2)))
                SelectedPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.RXPERT_FOLDER2), "Upgrade\\Limits\\Copper\\2.5G");

            string[] files = Directory.GetFiles(SelectedPath, "*.dat", SearchOption.AllDirectories);

            int i = files.Length;
            SelectedPath = "";
            foreach (string temp in files)
            {
                if (recertify_limit.chLimitName == Path.GetFileNameWithoutExtension(temp))
                {
                    SelectedPath = temp;
                    break;
                }
            }
            
            int result = 0;
            if (SelectedPath != "")
                result = APIs.InterfaceModule.DLLInterface.RecertifyTestResultNew(pointer, SelectedPath);
            else
            {
                Marshal.FreeHGlobal(pointer);
                return;
            }
            if (result != 0)
            {
                TotRecertifyRecord++;
                if (TotRecertifyRecord ==selectedRows)
                {
                        TotRecertifyRecord = 0;
                        CustomMessageBox.Show(string.Format("{0}\n{1}\n{2}", CopperTestResult.autotest_info_common.cablelabel, CopperTestResult.autotest_info_common.limitname,
                            global::eXport.Localization.GlobalStrings.MessageBox_Recertification_Invalid_Interface_Grade),
                            global::eXport.Localization.GlobalStrings.MessageBox_Error,
                            CustomMessageBox.CustomButtons.OK,
                            CustomMessageBox.CustomIcon.Stop);   
                }
                Marshal.FreeHGlobal(pointer);
                return;
            }

            byte[] buffer = new byte[size];

            Marshal.Copy(pointer, buffer, 0, size);

            this.copper_test_result = CopperStructure.setBytesStructure(buffer);

            //Update latest limit name after recertification
            this.copper_test_result.autotest_info_common.limitname = recertify_limit.chLimitName;

            if (this.copper_test_result.autotest_info_common.recertified.ToString() == "N" ||  
                this.copper_test_result.autotest_info_common.recertified.ToString() == "Y" || 
                this.copper_test_result.autotest_info_common.recertified.ToString() == "")
                    
            {
                this.copper_test_result.autotest_info_common.recertified = "Y";
            }
            else if (this.copper_test_result.autotest_info_common.recertified.ToString() == "UGN" ||
                this.copper_test_result.autotest_info_common.recertified.ToString() == "UGY" ||
                this.copper_test_result.autotest_info_common.recertified.ToString() == "UG")
            {
                this.copper_test_result.autotest_info_common.recertified = "UGY";
            }
            
            Marshal.FreeHGlobal(pointer);
        }

        // Dummy implementation
        private Boolean validateInterface()
        {
            return true;
        }

        // Dummy implementation
        private Boolean validateGrade()
        {
            return true;
        }

        #endregion
        private void buttonRecertify_Click(object sender, EventArgs e)
        {
            recertify_limit.chLimitName = (string)comboBoxCopperLimits.SelectedItem;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
