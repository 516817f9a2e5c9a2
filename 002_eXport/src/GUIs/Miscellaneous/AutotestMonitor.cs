/*
 * A Windows Forms window that, while monitoring is started, polls a connected remote device every
 * three seconds for test files in a device data directory. It copies the matching database file
 * into a temp folder, removes the files from the device, and shows the outcome of the first result
 * row. The Start and Stop radio buttons attach and detach the tick handler, while the timer itself
 * runs all the time. Each tick stores a detailed copper result, which Print renders to a temporary
 * PDF and prints through an Adobe Reader executable found in the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Runtime;
using System.Media;
using ZALRONEX.Device;
using System.ComponentModel;
using System.Devices;

namespace eXport.GUIs.Miscellaneous
{
    public class AutotestMonitor : Form
    {
        /// <summary>
        /// Folder under the system temp path named after the form's Name. The constructor empties
        /// it, and each tick copies the device database into it.
        /// </summary>
        private string temp_path;

        /// <summary>
        /// Supplied by the caller. A tick merges results into it only when "Save to current
        /// project" is checked.
        /// </summary>
        private APIs.DatabaseModule.Database_1_0 prx_db;
        /// <summary>
        /// Opened on the copied file in each tick and closed in that tick's finally block.
        /// </summary>
        private APIs.DatabaseModule.Database_1_0 wsd_db;

        private RemoteDevice wxpert;

        /// <summary>
        /// Last result read by a tick and used by Print as the report source. It stays null until a
        /// tick reaches its database read.
        /// </summary>
        private Structure.CopperStructure.CopperTestResult copper_test_result;

        /// <summary>
        /// Native RAPI calls. getCAMFiles and the tick's copy/delete block each call init before
        /// their device access and uninit after it.
        /// </summary>
        [DllImport("rapi.dll")]
        internal static extern int CeRapiUninit();
        [DllImport("rapi.dll")]
        internal static extern int CeRapiInit();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.pictureBoxPassFail = new System.Windows.Forms.PictureBox();
            this.labelCableLabel = new System.Windows.Forms.Label();
            this.timerATMonitor = new System.Windows.Forms.Timer( this.components );
            this.buttonPrint = new System.Windows.Forms.Button();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.groupBoxAutotestResult = new System.Windows.Forms.GroupBox();
            this.labelPassFail = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxMonitor = new System.Windows.Forms.GroupBox();
            this.radioButtonStop = new System.Windows.Forms.RadioButton();
            this.radioButtonStart = new System.Windows.Forms.RadioButton();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveToPRX = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoPrint = new System.Windows.Forms.CheckBox();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.labelPrinter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassFail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.groupBoxAutotestResult.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBoxMonitor.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxPassFail
            // 
            this.pictureBoxPassFail.Location = new System.Drawing.Point(6, 19);
            this.pictureBoxPassFail.Name = "pictureBoxPassFail";
            this.pictureBoxPassFail.Size = new System.Drawing.Size(128, 128);
            this.pictureBoxPassFail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPassFail.TabIndex = 0;
            this.pictureBoxPassFail.TabStop = false;
            // 
            // labelCableLabel
            // 
            this.labelCableLabel.AutoSize = true;
            this.labelCableLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ));
            this.labelCableLabel.Location = new System.Drawing.Point(140, 110);
            this.labelCableLabel.Name = "labelCableLabel";
            this.labelCableLabel.Size = new System.Drawing.Size(0, 37);
            this.labelCableLabel.TabIndex = 1;
            // 
            // timerATMonitor
            // 
            this.timerATMonitor.Enabled = true;
            this.timerATMonitor.Interval = 3000;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(430, 210);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(116, 59);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Image = global::eXport.Properties.Resources.loading_circle;
            this.pictureBoxLoading.Location = new System.Drawing.Point(496, 12);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLoading.TabIndex = 12;
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.Visible = false;
            // 
            // groupBoxAutotestResult
            // 
            this.groupBoxAutotestResult.Controls.Add(this.pictureBoxLoading);
            this.groupBoxAutotestResult.Controls.Add(this.labelPassFail);
            this.groupBoxAutotestResult.Controls.Add(this.pictureBoxPassFail);
            this.groupBoxAutotestResult.Controls.Add(this.labelCableLabel);
            this.groupBoxAutotestResult.Location = new System.Drawing.Point(12, 34);
            this.groupBoxAutotestResult.Name = "groupBoxAutotestResult";
            this.groupBoxAutotestResult.Size = new System.Drawing.Size(534, 159);
            this.groupBoxAutotestResult.TabIndex = 13;
            this.groupBoxAutotestResult.TabStop = false;
            this.groupBoxAutotestResult.Text = "Autotest Result";
            // 
            // labelPassFail
            // 
            this.labelPassFail.AutoSize = true;
            this.labelPassFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ));
            this.labelPassFail.Location = new System.Drawing.Point(140, 19);
            this.labelPassFail.Name = "labelPassFail";
            this.labelPassFail.Size = new System.Drawing.Size(0, 46);
            this.labelPassFail.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.statusStrip1.Location = new System.Drawing.Point(0, 285);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(560, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 15;
            this.statusStrip1.Text = "statusStrip";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem} );
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(560, 24);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem} );
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // groupBoxMonitor
            // 
            this.groupBoxMonitor.Controls.Add(this.radioButtonStop);
            this.groupBoxMonitor.Controls.Add(this.radioButtonStart);
            this.groupBoxMonitor.Location = new System.Drawing.Point(12, 199);
            this.groupBoxMonitor.Name = "groupBoxMonitor";
            this.groupBoxMonitor.Size = new System.Drawing.Size(65, 70);
            this.groupBoxMonitor.TabIndex = 17;
            this.groupBoxMonitor.TabStop = false;
            this.groupBoxMonitor.Text = "Monitor";
            // 
            // radioButtonStop
            // 
            this.radioButtonStop.AutoSize = true;
            this.radioButtonStop.Checked = true;
            this.radioButtonStop.Location = new System.Drawing.Point(6, 42);
            this.radioButtonStop.Name = "radioButtonStop";
            this.radioButtonStop.Size = new System.Drawing.Size(47, 17);
            this.radioButtonStop.TabIndex = 1;
            this.radioButtonStop.TabStop = true;
            this.radioButtonStop.Text = "Stop";
            this.radioButtonStop.UseVisualStyleBackColor = true;
            this.radioButtonStop.CheckedChanged += new System.EventHandler(this.radioButtonStop_CheckedChanged);
            // 
            // radioButtonStart
            // 
            this.radioButtonStart.AutoSize = true;
            this.radioButtonStart.Location = new System.Drawing.Point(6, 19);
            this.radioButtonStart.Name = "radioButtonStart";
            this.radioButtonStart.Size = new System.Drawing.Size(47, 17);
            this.radioButtonStart.TabIndex = 0;
            this.radioButtonStart.Text = "Start";
            this.radioButtonStart.UseVisualStyleBackColor = true;
            this.radioButtonStart.CheckedChanged += new System.EventHandler(this.radioButtonStart_CheckedChanged);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.checkBoxSaveToPRX);
            this.groupBoxSettings.Controls.Add(this.checkBoxAutoPrint);
            this.groupBoxSettings.Location = new System.Drawing.Point(83, 199);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(157, 70);
            this.groupBoxSettings.TabIndex = 18;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // checkBoxSaveToPRX
            // 
            this.checkBoxSaveToPRX.AutoSize = true;
            this.checkBoxSaveToPRX.Checked = true;
            this.checkBoxSaveToPRX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveToPRX.Location = new System.Drawing.Point(6, 43);
            this.checkBoxSaveToPRX.Name = "checkBoxSaveToPRX";
            this.checkBoxSaveToPRX.Size = new System.Drawing.Size(134, 17);
            this.checkBoxSaveToPRX.TabIndex = 1;
            this.checkBoxSaveToPRX.Text = "Save to current project";
            this.checkBoxSaveToPRX.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoPrint
            // 
            this.checkBoxAutoPrint.AutoSize = true;
            this.checkBoxAutoPrint.Location = new System.Drawing.Point(6, 19);
            this.checkBoxAutoPrint.Name = "checkBoxAutoPrint";
            this.checkBoxAutoPrint.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAutoPrint.TabIndex = 0;
            this.checkBoxAutoPrint.Text = "Auto Printing";
            this.checkBoxAutoPrint.UseVisualStyleBackColor = true;
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.FormattingEnabled = true;
            this.comboBoxPrinter.Location = new System.Drawing.Point(246, 230);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(178, 21);
            this.comboBoxPrinter.TabIndex = 19;
            // 
            // labelPrinter
            // 
            this.labelPrinter.AutoSize = true;
            this.labelPrinter.Location = new System.Drawing.Point(246, 210);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(72, 13);
            this.labelPrinter.TabIndex = 20;
            this.labelPrinter.Text = "Select printer:";
            // 
            // AutotestMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(560, 307);
            this.Controls.Add(this.labelPrinter);
            this.Controls.Add(this.comboBoxPrinter);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxMonitor);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBoxAutotestResult);
            this.Controls.Add(this.buttonPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutotestMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Autotest Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassFail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.groupBoxAutotestResult.ResumeLayout(false);
            this.groupBoxAutotestResult.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxMonitor.ResumeLayout(false);
            this.groupBoxMonitor.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox pictureBoxPassFail;
        private Label labelCableLabel;
        /// <summary>
        /// The designer enables it with a 3000 ms interval. Ticks do nothing until Start attaches
        /// timerATMonitor_Tick.
        /// </summary>
        private Timer timerATMonitor;
        private Button buttonPrint;
        private PictureBox pictureBoxLoading;
        private GroupBox groupBoxAutotestResult;
        private Label labelPassFail;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private GroupBox groupBoxMonitor;
        private RadioButton radioButtonStop;
        private RadioButton radioButtonStart;
        private GroupBox groupBoxSettings;
        private CheckBox checkBoxSaveToPRX;
        private CheckBox checkBoxAutoPrint;
        private ComboBox comboBoxPrinter;
        private Label labelPrinter;



        public AutotestMonitor( RemoteDevice wxpert, APIs.DatabaseModule.Database_1_0 prx_db )
        {
            this.InitializeComponent();

            this.prx_db = prx_db;
            this.wxpert = wxpert;

            // Name is only set inside InitializeComponent, so this must run after it. Deleting and
            // recreating the folder leaves it empty for this instance.
            this.temp_path = Path.Combine( Path.GetTempPath(), this.Name );
            if ( Directory.Exists( this.temp_path ) )
            {
                Directory.Delete( this.temp_path, true );
            }
            Directory.CreateDirectory( this.temp_path );

            // Printers are stored by name, and comboBoxPrinter.Text is later passed as the printer
            // name.
            foreach ( String printer_name in PrinterSettings.InstalledPrinters )
            {
                this.comboBoxPrinter.Items.Add( printer_name );
            }

            // Tag carries the reader path to buttonPrint_Click. The button is disabled when no
            // reader is found, so the cast there only runs after Tag was set.
            String appr_path = getAdobeExecutetable();
            if ( appr_path != String.Empty )
            {
                this.buttonPrint.Enabled = true;
                this.buttonPrint.Tag = appr_path;
            }
            else
            {
                this.buttonPrint.Enabled = false;
            }
        }

        private void exitToolStripMenuItem_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Action to be performed when the Start Radio buttons check status changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonStart_CheckedChanged( object sender, EventArgs e )
        {
            // Switching between the radio buttons raises CheckedChanged on both, so only the newly
            // checked one acts. Start attaches the tick handler once per selection.
            if ( this.radioButtonStart.Checked )
            {
                this.timerATMonitor.Tick += new EventHandler( timerATMonitor_Tick );
                this.pictureBoxLoading.Visible = true;
            }
        }

        /// <summary>
        /// Action to be performed when the Stop Radio buttons check status changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonStop_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioButtonStop.Checked )
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the one Start added. Removing a handler that was never added does nothing.
                this.timerATMonitor.Tick -= new EventHandler( timerATMonitor_Tick );
                this.pictureBoxLoading.Visible = false;
            }
        }

        /// <summary>
        /// Action to be performed when the Print button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrint_Click( object sender, EventArgs e )
        {
            // The image is set only after copper_test_result has been assigned, so it acts as the
            // guard for a result being available.
            if ( this.pictureBoxPassFail.Image != null )
            {
                // GetTempFileName creates an empty file and returns its path, and the PDF is saved
                // over it.
                String tmp_pdf = System.IO.Path.GetTempFileName();
                APIs.ReportModule.PDFDetailReport pdf_writer = new APIs.ReportModule.PDFDetailReport();
                pdf_writer.createPDFDocument();
                pdf_writer.createCopperTestReport( this.copper_test_result );
                pdf_writer.savePDF( tmp_pdf, false );

                // AdobeReaderPath is static, so it is assigned before every print.
                PdfSharp.Pdf.Printing.PdfFilePrinter.AdobeReaderPath = ( String ) this.buttonPrint.Tag;
                PdfSharp.Pdf.Printing.PdfFilePrinter printer = new PdfSharp.Pdf.Printing.PdfFilePrinter( tmp_pdf, this.comboBoxPrinter.Text );

                // Print failures are only written to the console.
                try
                {
                    printer.Print();
                }
                catch ( Exception e1 )
                {
                    Console.WriteLine( "Error: " + e1.Message );
                }
            }
        }

        /// <summary>
        /// Get the PDF reader
        /// </summary>
        /// <returns>The absolute path of the Adobe Acrobat Reader executable.</returns>
        private String getAdobeExecutetable()
        {
            // Searches the Adobe folder recursively and returns the first AcroRd32.exe match. It
            // returns String.Empty when the folder or the file is absent, which is the value the
            // constructor tests.
            String[] dirs = null;
            if ( Directory.Exists( Path.Combine( ProgramFilesx86(), "Adobe" ) ) )
            {
                dirs = Directory.GetFiles( Path.Combine( ProgramFilesx86(), "Adobe" ), "*AcroRd32.exe", SearchOption.AllDirectories );
            }

            return ( dirs != null && dirs.Length > 0 ) ? dirs[ 0 ] : String.Empty;
        }

        /// <summary>
        /// Get the absolute path of Program Files folder in the 64-bit or 32-bit OS
        /// </summary>
        /// <returns></returns>
        private String ProgramFilesx86()
        {
            // A 64-bit process (IntPtr.Size 8), or a 32-bit process on 64-bit Windows
            // (PROCESSOR_ARCHITEW6432 set), uses ProgramFiles(x86). Otherwise ProgramFiles is
            // used.
            if ( 8 == IntPtr.Size 
                || ( !String.IsNullOrEmpty( Environment.GetEnvironmentVariable( "PROCESSOR_ARCHITEW6432" ) ) ) )
            {
                return Environment.GetEnvironmentVariable( "ProgramFiles(x86)" );
            }

            return Environment.GetEnvironmentVariable( "ProgramFiles" );
        }


        private void timerATMonitor_Tick( object sender, EventArgs e )
        {
            String[] cam_files = null;
            // The tick returns early when the device is not connected or holds no test files.
            if ( Structure.DeviceInfoStatus.devicestatus == Structure.DeviceInfoStatus.Status.CONNECTED )
            {
                cam_files = this.getCAMFiles( Properties.Resources.DEV_DATA_DIRECTORY );
                if ( cam_files.Length == 0 ) return;
            }
            else return;

            // Only the first test file is handled per tick, and any others wait for later ticks.
            // Its database sits beside it, with the same name and the database extension.
            String temp_wsd_path = Path.ChangeExtension( cam_files[ 0 ], Properties.Resources.WIREXPERT_SITE_DATABASE_EXT );
            try
            {
                // Copies the database, then deletes the test file, the database and the same-named
                // .log file on the device. Any exception here ends the tick without a message.
                CeRapiInit();
                // The last argument lets an earlier copy with the same name be overwritten.
                RemoteFile.CopyFileFromDevice( this.wxpert, temp_wsd_path, Path.Combine( this.temp_path, Path.GetFileName( temp_wsd_path ) ), true );
                RemoteFile.Delete( this.wxpert, cam_files[ 0 ] );
                RemoteFile.Delete( this.wxpert, temp_wsd_path );
                RemoteFile.Delete( this.wxpert, Path.ChangeExtension( cam_files[ 0 ], ".log" ) );
                CeRapiUninit();

            }
            catch
            {
                return;
            }

            this.wsd_db = new APIs.DatabaseModule.Database_1_0( Path.Combine( this.temp_path, Path.GetFileName( temp_wsd_path ) ) );
            try
            {
                DataTable auto_test_results = this.wsd_db.getAllResults();

                // Uses the Autotest_ID of the first row of all results. An empty table throws, and
                // the catch below ends the tick.
                this.copper_test_result = this.wsd_db.getDetailCopperResult( ( String ) auto_test_results.Rows[ 0 ][ "Autotest_ID" ] );

                // The whole result table is merged, not only the first row.
                if ( this.checkBoxSaveToPRX.Checked )
                {
                    // Send the autotest results to the current site
                    this.prx_db.mergeTableResults( auto_test_results );
                }
            }
            catch
            {
                // Returning here still runs the finally block, so the database is closed on both
                // paths.
                return;
            }
            finally
            {
                // Close WSD database
                this.wsd_db.closeDatabase();
            }

            // MPAS and MFAI get star images but the same text and colour as PASS and FAIL. Any
            // other value leaves the previous image and text unchanged.
            switch ( this.copper_test_result.copper_summary.overall_result )
            {
                case Structure.CommonStructure.ResultType.PASS:
                { 
                    this.pictureBoxPassFail.Image = Properties.Resources.pass_report; 
                    this.labelPassFail.Text = Localization.GlobalStrings.TestResult_Pass;
                    this.labelPassFail.ForeColor = Color.Green;
                    break;
                }
                case Structure.CommonStructure.ResultType.FAIL:
                { 
                    this.pictureBoxPassFail.Image = Properties.Resources.fail_report; 
                    this.labelPassFail.Text = Localization.GlobalStrings.TestResult_Fail;
                    this.labelPassFail.ForeColor = Color.Red;
                    break;
                }
                case Structure.CommonStructure.ResultType.MPAS:
                { 
                    this.pictureBoxPassFail.Image = Properties.Resources.star_pass_report; 
                    this.labelPassFail.Text = Localization.GlobalStrings.TestResult_Pass;
                    this.labelPassFail.ForeColor = Color.Green;
                    break;
                }
                case Structure.CommonStructure.ResultType.MFAI:
                { 
                    this.pictureBoxPassFail.Image = Properties.Resources.star_fail_report; 
                    this.labelPassFail.Text = Localization.GlobalStrings.TestResult_Fail;
                    this.labelPassFail.ForeColor = Color.Red;
                    break;
                }
            }

            // The cable label shown comes from the same result record.
            this.labelCableLabel.Text = this.copper_test_result.autotest_info_common.cablelabel;

            // With auto printing on, every new result goes through the same path as a manual Print
            // click.
            if ( this.checkBoxAutoPrint.Checked )
            {
                this.buttonPrint.PerformClick();
            }
        }

        /// <summary>
        /// Lists the entries in the device directory and keeps those whose extension equals the
        /// resource value. Path.GetExtension includes the leading dot, and the comparison is
        /// case-sensitive. Each kept entry is joined with path, so the tick receives full device
        /// paths.
        /// </summary>
        private String[] getCAMFiles( String path )
        {
            CeRapiInit();
            List<String> files = new List<String>();
            String[] cam_files = RemoteDirectory.GetFiles( this.wxpert, path );
            for ( int index_file = 0; index_file < cam_files.Length; index_file++ )
            {
                if ( Path.GetExtension( cam_files[ index_file ] ) == Properties.Resources.WIREXPERT_IND_TEST_EXT )
                {
                    files.Add( Path.Combine( path, cam_files[ index_file ] ) );
                }
            }
            CeRapiUninit();

            return files.ToArray();
        }
    }
}
