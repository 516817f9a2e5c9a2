/*
 * Shows one CM600 test result in a window: a pass/fail banner, a two-column summary grid and a
 * wire-map picture, plus a menu that exports the same result to PDF. The constructor that takes a
 * result runs designer setup, sets the icon, turns on double-buffered painting, then hands the
 * result to inputTestResult. inputTestResult stores the result in the form's field and fills every
 * control from it. The PDF menu handler later reads that stored field, so inputTestResult must run
 * before any export. The parameterless constructor only sets up controls and the icon, leaving the
 * grid empty until inputTestResult is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using eXport.APIs.DatabaseModule;
using eXport.APIs.ReportModule.PDF;

using static eXport.Structure.CM600Structure;

using System.IO.Ports;
using eXport.APIs.PostProcessingModule;
using static eXport.Structure.CommonStructure;
using ICSharpCode.SharpZipLib.Zip;

namespace eXport.GUIs.DataPresentation
{
    public partial class CM600DetailPresentation : Form
    {

        /// <summary>
        /// Result last passed to inputTestResult; the PDF export reads it again, so it must be set
        /// before that menu item is used.
        /// </summary>
        private eXport.Structure.CM600Structure.CM600TestResult cm600_test_result;
        /// <summary>
        /// Builds the form without data and does not call initControlEvents; call inputTestResult
        /// afterwards, or the grid stays empty and the PDF export has no stored result to render.
        /// </summary>
        public CM600DetailPresentation()
        {
            InitializeComponent();
            initSettings();
        }

        public CM600DetailPresentation(eXport.Structure.CM600Structure.CM600TestResult cm600_test_result)
        {
            InitializeComponent();
            initControlEvents();
            initSettings();
            // Double-buffered user painting reduces flicker when the grid and the stretched
            // wire-map image repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            inputTestResult(cm600_test_result);
        }

        private void initSettings()
        {
            this.Icon = global::eXport.Properties.Resources.JReporter_logo;
        }

        private void initControlEvents()
        {

        }

        /// <summary>
        /// Fills the form from a result and remembers it for export. Rows are rebuilt in a fixed
        /// order: cable label, cable type, four pair lengths, VoP, then PoE. Calling it again with
        /// another result replaces the rows, because the grid is cleared first.
        /// </summary>
        public void inputTestResult(eXport.Structure.CM600Structure.CM600TestResult cm600_test_result)
        {
            // Must run before the pass/fail block below, because it resets the banner to the pass
            // text; reversing the order would show the pass text for every result.
            initLocalizationText();
            this.cm600_test_result = cm600_test_result;
            // The window title also becomes the default PDF file name in
            // pDFToolStripMenuItem_Click.
            this.Text = cm600_test_result.CM600_file_type.File_Name;
            
            // Summary
            if (cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.PASS || cm600_test_result.overall_result == eXport.Structure.CommonStructure.ResultType.MPAS)
            {
                // Both PASS and MPAS get the green pass banner; any other result type is shown as
                // fail in red.
                labelSummaryPassFail.Text = global::eXport.Localization.GlobalStrings.TestResult_Pass;
                labelSummaryPassFail.ForeColor = Color.Green;

            }
            else
            {
                labelSummaryPassFail.Text = global::eXport.Localization.GlobalStrings.TestResult_Fail;
                labelSummaryPassFail.ForeColor = Color.Red;
            }
            // Clearing first keeps repeated calls from appending to earlier rows.
            dataGridViewCM600Summary.Rows.Clear();

            dataGridViewCM600Summary.Rows.Add(new object[] {
				global::eXport.Localization.GlobalStrings.Context_Cable_Label,
				cm600_test_result.CM600_file_type.File_Name
            });
            string cable_type;
            // Mode is a flag set, and each test below checks a single bit with a mask, so other
            // bits set at the same time do not change its outcome.
            eXport.Structure.CM600Structure.Mode mode = (eXport.Structure.CM600Structure.Mode)cm600_test_result.CM600_file_type.mode;
            // The WIRE_ORDER bit set selects T568B and a clear bit selects T568A; the same string
            // is also passed to the wire-map drawing below.
            if ((mode & eXport.Structure.CM600Structure.Mode.WIRE_ORDER) == eXport.Structure.CM600Structure.Mode.WIRE_ORDER)
            {
                cable_type = "T568B";
            }
            else
            {
                cable_type = "T568A";
            }

            dataGridViewCM600Summary.Rows.Add(new object[] {
                global::eXport.Localization.GlobalStrings.TestResult_Cable_Type,
                cable_type
            });
            // LengthUnit 0 labels the rows in metres and any other value labels them in feet.
            // Within each branch, bit 0x8000 of mode decides whether stored lengths are shown as
            // they are or scaled by 3.28. Example: stored 32.8 with the bit clear and LengthUnit 0
            // gives 32.8 / 3.28 = 10.0 m. Stored 10 with the bit set and feet gives 10 * 3.28 =
            // 32.8 ft.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                // Bit set: stored lengths are shown unscaled, rounded to one decimal with
                // midpoints away from zero, so 12.25 becomes 12.3.
                if ((cm600_test_result.CM600_file_type.mode & 0x8000) == 0x8000)
                {
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 12 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair1_length,1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 36 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair2_length, 1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 45 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair3_length, 1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 78 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair4_length, 1, MidpointRounding.AwayFromZero))
                    });
                }
                else
                {
                    // Bit clear: each length is divided by 3.28 before rounding to give the metre
                    // value.
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 12 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair1_length / 3.28, 1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 36 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair2_length / 3.28, 1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 45 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair3_length / 3.28, 1, MidpointRounding.AwayFromZero))
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 78 (m)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Convert.ToString(Math.Round(cm600_test_result.CM600_file_type.pair4_length / 3.28, 1, MidpointRounding.AwayFromZero))
                    });
                }
            }
            else
            {
                // Bit set: each length is multiplied by 3.28 before rounding; these rows add the
                // rounded number itself rather than a string, leaving its formatting to the grid.
                if ((cm600_test_result.CM600_file_type.mode & 0x8000) == 0x8000)
                {
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 12 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair1_length * 3.28, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 36 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair2_length * 3.28, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 45 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair3_length * 3.28, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 78 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair4_length * 3.28, 1, MidpointRounding.AwayFromZero)
                    });
                }
                else
                {
                    // Bit clear: stored lengths are shown unscaled under the feet labels.
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 12 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair1_length, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 36 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair2_length, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 45 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair3_length, 1, MidpointRounding.AwayFromZero)
                    });
                    dataGridViewCM600Summary.Rows.Add(new object[] {
                        string.Format("{0} 78 (ft)", global::eXport.Localization.GlobalStrings.TestResult_Pair),
                        Math.Round(cm600_test_result.CM600_file_type.pair4_length, 1, MidpointRounding.AwayFromZero)
                    });
                }
            }
            // NVP is scaled to a percentage and concatenated without a format string, so 0.5 gives
            // 50 %.
            dataGridViewCM600Summary.Rows.Add(new object[] {
                "VoP",
                (cm600_test_result.CM600_file_type.NVP * 100) + " %"
            });
            // The POE_MODE bit set shows Enable and a clear bit shows Disable; these two strings
            // are not taken from the localization resources.
            if ((mode & eXport.Structure.CM600Structure.Mode.POE_MODE) == eXport.Structure.CM600Structure.Mode.POE_MODE)
            {
                dataGridViewCM600Summary.Rows.Add(new object[] {
                    "PoE",
                    "Enable"
                });
            }
            else
            {
                dataGridViewCM600Summary.Rows.Add(new object[] {
                    "PoE",
                    "Disable"
                });
            }

            // Decodes the stored wiremap fields x_val, Split_wire and pair_short, together with
            // the mode bits, into a result. That result is then drawn as an image using the four
            // pair labels, the cable type chosen above and the device name, and the picture box
            // stretches the image to fit.
            pictureBoxWireMap.Image = CopperPostProcessing.getWireMapFromResult(CM600PostProcessing.getWiremap(cm600_test_result.CM600_file_type.x_val, cm600_test_result.CM600_file_type.Split_wire, cm600_test_result.CM600_file_type.pair_short, (eXport.Structure.CM600Structure.Mode)cm600_test_result.CM600_file_type.mode), "P12 P36 P45 P78", cable_type, "CM600", 2);
            pictureBoxWireMap.Image = CopperPostProcessing.getWireMapFromResult(CM600PostProcessing.getWiremap(cm600_test_result.CM600_file_type.x_val, cm600_test_result.CM600_file_type.Split_wire, cm600_test_result.CM600_file_type.pair_short, (eXport.Structure.CM600Structure.Mode)cm600_test_result.CM600_file_type.mode), "P12 P36 P45 P78", cable_type, "CM600", 2);


        }

        #region Private Methods
        /// <summary>
        /// Initializes the localization text for form.
        /// </summary>
        private void initLocalizationText()
        {
            fileToolStripMenuItem.Text = eXport.Localization.GlobalStrings.Menustrip_File;
            exitToolStripMenuItem.Text = eXport.Localization.GlobalStrings.Menustrip_Exit;
            reportToolStripMenuItem.Text = eXport.Localization.GlobalStrings.Menustrip_Export;
            tabSummary.Text = eXport.Localization.GlobalStrings.TestResult_Summary;
            Column1.HeaderText = eXport.Localization.GlobalStrings.TestResult_Measurement;
            Column2.HeaderText = eXport.Localization.GlobalStrings.TestResult_Value;
            // Sets the banner to the pass text as a default; inputTestResult then overwrites it
            // with the actual result.
            labelSummaryPassFail.Text = eXport.Localization.GlobalStrings.TestResult_Pass;
        }

        #endregion

        #region Menu Controls
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only closes this window; nothing is saved.
            Close();
        }

        /// <summary>
        /// Asks for a target path, defaulting to the window title plus .pdf. It builds the report
        /// from the stored result, saves it and opens it with the shell's default handler.
        /// Cancelling the dialog does nothing.
        /// </summary>
        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "pdf";
            sfd.Title = string.Format("{0} PDF", eXport.Localization.GlobalStrings.Dialog_Save_As);
            sfd.Filter = "Adobe Reader Document(*.pdf)|*.pdf";
            sfd.FileName = string.Format("{0}.pdf", this.Text);
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                PDFReport pdf_report = new PDFReport();
                // The document must be created before the report content is written into it.
                pdf_report.createPDFDocument();
                pdf_report.createPDFReport<CM600TestResult>(this.cm600_test_result);

                // Only saving and opening are guarded; any exception from either step shows the
                // not-accessible message, and the export is abandoned.
                try
                {
                    pdf_report.savePDFDocument(sfd.FileName);
                    Process.Start(sfd.FileName);
                }
                catch
                {
                    CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_File_Not_Accessible,
                        eXport.Localization.GlobalStrings.MessageBox_Error,
                        CustomMessageBox.CustomButtons.OK,
                        CustomMessageBox.CustomIcon.Error
                        );
                }
            }
        }
        #endregion
    }
}
