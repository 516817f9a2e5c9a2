using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;

using CodeVendor.Controls;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.CopperLimit;
using eXport.APIs.DatabaseModule;
using eXport.Localization;
using eXport.Properties;

using Uk.Org.Adcock.Parallel;
using eXport.APIs.InterfaceModule;

namespace eXport.GUIs.Main
{
    public class CopperNoiseInjection : Form
    {
        private System.ComponentModel.IContainer components;
        private Grouper grouperCopperNoiseInjection;
        private Button buttonRecertify;
        private Label labelNVP;
        private TextBox textBoxNVP;
        private CheckBox checkBoxNVP;
        private Label labelNVPProcedure;
        private ComboBox comboBoxCopperLimits;
        private Label labelLimitProcedure;
        private CopperTestResult copper_test_result;
        private Structure.CopperLimit.TestLimit recertify_limit;
        private Button buttonCancel;
        private LimitDatabase lmx_db;

        private bool Dragging;
        private System.Drawing.Point offset;
        private CheckBox checkBoxLowFreqNoise;
        private CheckBox checkBoxImpulseNoise;
        private CheckBox checkBoxRandomNoise;
        private TrackBar trackBarNoiseMagnitude;
        private CheckBox checkBoxHighFreqNoise;
        private Label labelNoiseMagnitude;
        private TextBox textBoxNoiseMagnitude;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.grouperCopperNoiseInjection = new CodeVendor.Controls.Grouper();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonRecertify = new System.Windows.Forms.Button();
            this.labelNVP = new System.Windows.Forms.Label();
            this.textBoxNVP = new System.Windows.Forms.TextBox();
            this.checkBoxNVP = new System.Windows.Forms.CheckBox();
            this.labelNVPProcedure = new System.Windows.Forms.Label();
            this.comboBoxCopperLimits = new System.Windows.Forms.ComboBox();
            this.labelLimitProcedure = new System.Windows.Forms.Label();
            this.checkBoxRandomNoise = new System.Windows.Forms.CheckBox();
            this.checkBoxImpulseNoise = new System.Windows.Forms.CheckBox();
            this.checkBoxLowFreqNoise = new System.Windows.Forms.CheckBox();
            this.checkBoxHighFreqNoise = new System.Windows.Forms.CheckBox();
            this.trackBarNoiseMagnitude = new System.Windows.Forms.TrackBar();
            this.textBoxNoiseMagnitude = new System.Windows.Forms.TextBox();
            this.labelNoiseMagnitude = new System.Windows.Forms.Label();
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNoiseMagnitude)).BeginInit();
            this.SuspendLayout();
            // 
            // grouperCopperNoiseInjection
            // 
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).AllowDrop = true;
            this.grouperCopperNoiseInjection.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grouperCopperNoiseInjection.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperCopperNoiseInjection.BackgroundGradientMode = ((CodeVendor.Controls.Grouper.GroupBoxGradientMode)(2));
            this.grouperCopperNoiseInjection.BorderColor = System.Drawing.Color.Black;
            this.grouperCopperNoiseInjection.BorderThickness = 1F;
            this.grouperCopperNoiseInjection.Controls.Add(this.labelNoiseMagnitude);
            this.grouperCopperNoiseInjection.Controls.Add(this.textBoxNoiseMagnitude);
            this.grouperCopperNoiseInjection.Controls.Add(this.trackBarNoiseMagnitude);
            this.grouperCopperNoiseInjection.Controls.Add(this.checkBoxHighFreqNoise);
            this.grouperCopperNoiseInjection.Controls.Add(this.checkBoxLowFreqNoise);
            this.grouperCopperNoiseInjection.Controls.Add(this.checkBoxImpulseNoise);
            this.grouperCopperNoiseInjection.Controls.Add(this.checkBoxRandomNoise);
            this.grouperCopperNoiseInjection.Controls.Add(this.buttonCancel);
            this.grouperCopperNoiseInjection.Controls.Add(this.buttonRecertify);
            this.grouperCopperNoiseInjection.Controls.Add(this.labelNVP);
            this.grouperCopperNoiseInjection.Controls.Add(this.textBoxNVP);
            this.grouperCopperNoiseInjection.Controls.Add(this.checkBoxNVP);
            this.grouperCopperNoiseInjection.Controls.Add(this.labelNVPProcedure);
            this.grouperCopperNoiseInjection.Controls.Add(this.comboBoxCopperLimits);
            this.grouperCopperNoiseInjection.Controls.Add(this.labelLimitProcedure);
            this.grouperCopperNoiseInjection.CustomGroupBoxColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouperCopperNoiseInjection.GroupImage = null;
            this.grouperCopperNoiseInjection.GroupTitle = "Copper Noise Injection";
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).Name = "grouperCopperNoiseInjection";
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).Padding = new System.Windows.Forms.Padding(20);
            this.grouperCopperNoiseInjection.PaintGroupBox = false;
            this.grouperCopperNoiseInjection.RoundCorners = 10;
            this.grouperCopperNoiseInjection.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperCopperNoiseInjection.ShadowControl = false;
            this.grouperCopperNoiseInjection.ShadowThickness = 3;
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).Size = new System.Drawing.Size(457, 311);
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(306, 276);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(128, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRecertify
            // 
            this.buttonRecertify.Location = new System.Drawing.Point(172, 276);
            this.buttonRecertify.Name = "buttonRecertify";
            this.buttonRecertify.Size = new System.Drawing.Size(128, 23);
            this.buttonRecertify.TabIndex = 6;
            this.buttonRecertify.Text = "Recertify";
            this.buttonRecertify.UseVisualStyleBackColor = true;
            this.buttonRecertify.Click += new System.EventHandler(this.buttonRecertify_Click);
            // 
            // labelNVP
            // 
            this.labelNVP.AutoSize = true;
            this.labelNVP.Location = new System.Drawing.Point(251, 240);
            this.labelNVP.Name = "labelNVP";
            this.labelNVP.Size = new System.Drawing.Size(32, 13);
            this.labelNVP.TabIndex = 5;
            this.labelNVP.Text = "NVP:";
            // 
            // textBoxNVP
            // 
            this.textBoxNVP.Location = new System.Drawing.Point(292, 236);
            this.textBoxNVP.Name = "textBoxNVP";
            this.textBoxNVP.Size = new System.Drawing.Size(100, 20);
            this.textBoxNVP.TabIndex = 4;
            // 
            // checkBoxNVP
            // 
            this.checkBoxNVP.AutoSize = true;
            this.checkBoxNVP.Location = new System.Drawing.Point(26, 239);
            this.checkBoxNVP.Name = "checkBoxNVP";
            this.checkBoxNVP.Size = new System.Drawing.Size(88, 17);
            this.checkBoxNVP.TabIndex = 3;
            this.checkBoxNVP.Text = "Change NVP";
            this.checkBoxNVP.UseVisualStyleBackColor = true;
            // 
            // labelNVPProcedure
            // 
            this.labelNVPProcedure.AutoSize = true;
            this.labelNVPProcedure.Location = new System.Drawing.Point(23, 212);
            this.labelNVPProcedure.Name = "labelNVPProcedure";
            this.labelNVPProcedure.Size = new System.Drawing.Size(386, 13);
            this.labelNVPProcedure.TabIndex = 2;
            this.labelNVPProcedure.Text = "If you wish to edit NVP Value, click inside CheckBox below and Input new Value";
            // 
            // comboBoxCopperLimits
            // 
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
            this.labelLimitProcedure.Text = "Select the desired test limit to re-evaluate the cable tests against";
            // 
            // checkBoxRandomNoise
            // 
            this.checkBoxRandomNoise.AutoSize = true;
            this.checkBoxRandomNoise.Location = new System.Drawing.Point(26, 92);
            this.checkBoxRandomNoise.Name = "checkBoxRandomNoise";
            this.checkBoxRandomNoise.Size = new System.Drawing.Size(96, 17);
            this.checkBoxRandomNoise.TabIndex = 8;
            this.checkBoxRandomNoise.Text = "Random Noise";
            this.checkBoxRandomNoise.UseVisualStyleBackColor = true;
            // 
            // checkBoxImpulseNoise
            // 
            this.checkBoxImpulseNoise.AutoSize = true;
            this.checkBoxImpulseNoise.Location = new System.Drawing.Point(26, 115);
            this.checkBoxImpulseNoise.Name = "checkBoxImpulseNoise";
            this.checkBoxImpulseNoise.Size = new System.Drawing.Size(92, 17);
            this.checkBoxImpulseNoise.TabIndex = 9;
            this.checkBoxImpulseNoise.Text = "Impulse Noise";
            this.checkBoxImpulseNoise.UseVisualStyleBackColor = true;
            // 
            // checkBoxLowFreqNoise
            // 
            this.checkBoxLowFreqNoise.AutoSize = true;
            this.checkBoxLowFreqNoise.Location = new System.Drawing.Point(26, 138);
            this.checkBoxLowFreqNoise.Name = "checkBoxLowFreqNoise";
            this.checkBoxLowFreqNoise.Size = new System.Drawing.Size(103, 17);
            this.checkBoxLowFreqNoise.TabIndex = 10;
            this.checkBoxLowFreqNoise.Text = "Low Freq. Noise";
            this.checkBoxLowFreqNoise.UseVisualStyleBackColor = true;
            // 
            // checkBoxHighFreqNoise
            // 
            this.checkBoxHighFreqNoise.AutoSize = true;
            this.checkBoxHighFreqNoise.Location = new System.Drawing.Point(26, 161);
            this.checkBoxHighFreqNoise.Name = "checkBoxHighFreqNoise";
            this.checkBoxHighFreqNoise.Size = new System.Drawing.Size(105, 17);
            this.checkBoxHighFreqNoise.TabIndex = 11;
            this.checkBoxHighFreqNoise.Text = "High Freq. Noise";
            this.checkBoxHighFreqNoise.UseVisualStyleBackColor = true;
            // 
            // trackBarNoiseMagnitude
            // 
            this.trackBarNoiseMagnitude.LargeChange = 10;
            this.trackBarNoiseMagnitude.Location = new System.Drawing.Point(179, 92);
            this.trackBarNoiseMagnitude.Maximum = 100;
            this.trackBarNoiseMagnitude.Name = "trackBarNoiseMagnitude";
            this.trackBarNoiseMagnitude.Size = new System.Drawing.Size(213, 45);
            this.trackBarNoiseMagnitude.SmallChange = 5;
            this.trackBarNoiseMagnitude.TabIndex = 12;
            this.trackBarNoiseMagnitude.TickFrequency = 5;
            this.trackBarNoiseMagnitude.Value = 50;
            this.trackBarNoiseMagnitude.Scroll += new System.EventHandler(this.trackBarNoiseMagnitude_Scroll);
            // 
            // textBoxNoiseMagnitude
            // 
            this.textBoxNoiseMagnitude.Location = new System.Drawing.Point(272, 143);
            this.textBoxNoiseMagnitude.Name = "textBoxNoiseMagnitude";
            this.textBoxNoiseMagnitude.Size = new System.Drawing.Size(120, 20);
            this.textBoxNoiseMagnitude.TabIndex = 13;
            this.textBoxNoiseMagnitude.Text = "50";
            // 
            // labelNoiseMagnitude
            // 
            this.labelNoiseMagnitude.AutoSize = true;
            this.labelNoiseMagnitude.Location = new System.Drawing.Point(176, 146);
            this.labelNoiseMagnitude.Name = "labelNoiseMagnitude";
            this.labelNoiseMagnitude.Size = new System.Drawing.Size(90, 13);
            this.labelNoiseMagnitude.TabIndex = 14;
            this.labelNoiseMagnitude.Text = "Noise Magnitude:";
            // 
            // CopperNoiseInjection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(457, 311);
            this.ControlBox = false;
            this.Controls.Add(this.grouperCopperNoiseInjection);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "CopperNoiseInjection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recertification";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.grouperCopperNoiseInjection)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNoiseMagnitude)).EndInit();
            this.ResumeLayout(false);

		}

        void initBorderlessDragEvent()
        {
            this.grouperCopperNoiseInjection.MouseDown += new MouseEventHandler(grouperReCertification_MouseDown);
            this.grouperCopperNoiseInjection.MouseUp += new MouseEventHandler(grouperReCertification_MouseUp);
            this.grouperCopperNoiseInjection.MouseMove += new MouseEventHandler(grouperReCertification_MouseMove);
        }

        void grouperReCertification_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                System.Drawing.Point tmpPoint = PointToScreen(e.Location);
                Location = new System.Drawing.Point(tmpPoint.X - this.offset.X,
                                                    tmpPoint.Y - this.offset.Y);
            }
        }

        void grouperReCertification_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        void grouperReCertification_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            offset = e.Location;
        }

        public CopperNoiseInjection()
        {
            InitializeComponent();
            initBorderlessDragEvent();
            loadCopperLimitDB();
        }

        void loadCopperLimitDB()
        {
            if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                         Resources.EXPORT_LIMIT_DATABASE_FILEPATH)))
            {
                lmx_db = new LimitDatabase(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                                        Resources.EXPORT_LIMIT_DATABASE_FILEPATH));
                comboBoxCopperLimits.DataSource = lmx_db.getCopperLimits().DefaultView;
                comboBoxCopperLimits.DisplayMember = "Copper_Limit_Name nvarchar(50)".Split(' ')[0];
            }
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public void recertifyCopperTestResult(CopperTestResult copper_test_result)
        {
            this.CopperTestResult = copper_test_result;

            {
                if (this.checkBoxNVP.Checked)
                {
                    double convertNVP;
                    if (Double.TryParse(this.textBoxNVP.Text, out convertNVP))
                    {
                        if (convertNVP > 0.0 && convertNVP <= 100.0)
                        {
                            copper_test_result.i_learn_nvp = (int)(convertNVP * 10);
                        }
                        else
                        {
                            CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_Format, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                            return;
                        }
                    }
                    else
                    {
                        CustomMessageBox.Show(GlobalStrings.MessageBox_Invalid_Format, GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Stop);
                        return;
                    }
                }

                if (this.checkBoxRandomNoise.Checked)
                {
                    this.injectRandomNoise(copper_test_result);
                }
                if (this.checkBoxImpulseNoise.Checked)
                {
                    this.injectImpulseNoise(copper_test_result);
                }
                if (this.checkBoxLowFreqNoise.Checked)
                {
                    this.injectLowFreqNoise(copper_test_result);
                }
                if (this.checkBoxHighFreqNoise.Checked)
                {
                    this.injectHighFreqNoise(copper_test_result);
                }

                // Marshal unmanaged data for dll invoking
                int size_copper_test_result = Marshal.SizeOf(typeof(CopperTestResult));
                int size_recertify_limit = Marshal.SizeOf(typeof(Structure.CopperLimit.TestLimit));

                IntPtr copper_test_result_buffer = Marshal.AllocHGlobal(size_copper_test_result);
                IntPtr recertify_limit_buffer = Marshal.AllocHGlobal(size_recertify_limit);

                Marshal.StructureToPtr(this.CopperTestResult, copper_test_result_buffer, true);
                Marshal.StructureToPtr(this.recertify_limit, recertify_limit_buffer, true);

                // Recertify test result through the DLL interface
                DLLInterface.RecertifyTestResult(copper_test_result_buffer, recertify_limit_buffer);

                // Marshaling test result back to struct type
                Byte[] result_bytes = new Byte[size_copper_test_result];
                Marshal.Copy(copper_test_result_buffer, result_bytes, 0, size_copper_test_result);
                this.copper_test_result = Structure.CopperStructure.setBytesStructure(result_bytes);

                // Freeing allocated buffer
                Marshal.FreeHGlobal(copper_test_result_buffer);
                Marshal.FreeHGlobal(recertify_limit_buffer);
            }
        }

        void buttonRecertify_Click(object sender, EventArgs e)
        {
            DataRowView row = (DataRowView)comboBoxCopperLimits.SelectedItem;
            if (row == null || this.lmx_db == null)
            {
                return;
            }
            this.recertify_limit = this.lmx_db.getCopperLimit((String)row.Row["Copper_Limit_Name nvarchar(50)".Split(' ')[0]]);
            this.recertify_limit.chLimitName = (String)row.Row["Copper_Limit_Name nvarchar(50)".Split(' ')[0]];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public CopperTestResult CopperTestResult { get => copper_test_result; set => copper_test_result = value; }

        private class LockedRandom : System.Random
        {
            private readonly object sync = new object();
            public override int Next(int maxValue) { lock (sync) { return base.Next(maxValue); } }
            public override int Next(int minValue, int maxValue) { lock (sync) { return base.Next(minValue, maxValue); } }
        }

        private void trackBarNoiseMagnitude_Scroll(object sender, EventArgs e)
        {
            this.textBoxNoiseMagnitude.Text = this.trackBarNoiseMagnitude.Value.ToString();
        }

        private void injectRandomNoise(CopperTestResult copper_test_result)
        {
            System.Random noise = new LockedRandom();
            
            Parallel.For(0, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                (num_freq) =>
                {
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                });
        }

        private void injectImpulseNoise(CopperTestResult copper_test_result)
        {
            
            System.Random noise = new LockedRandom();

            Parallel.For(0, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                (num_freq) =>
                {
                    if (noise.Next(this.trackBarNoiseMagnitude.Value) > this.trackBarNoiseMagnitude.Value * 0.1)
                    {
                        return;
                    }

                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += noise.Next(-this.trackBarNoiseMagnitude.Value * 100, this.trackBarNoiseMagnitude.Value * 100) * 0.01f;
                });
        }

        private void injectHighFreqNoise(CopperTestResult copper_test_result)
        {

            System.Random noise = new LockedRandom();
            float total_points = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts;


            Parallel.For(0, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                (num_freq) =>
                {
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (num_freq / total_points))) * 0.01f;
                });
        }

        private void injectLowFreqNoise(CopperTestResult copper_test_result)
        {
            System.Random noise = new LockedRandom();
            float total_points = copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts;

            Parallel.For(0, copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts,
                (num_freq) =>
                {
                    if (num_freq == 0)
                    {
                        return;
                    }

                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;

                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                    copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[num_freq] += (float)noise.Next(-(int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points)), (int)(this.trackBarNoiseMagnitude.Value * 100 * (1f - num_freq / total_points))) * 0.01f;
                });

        }

    }
}
