using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eXport.Localization;
using eXport.APIs.PostProcessingModule;
using eXport.APIs.ReportModule.PDF;
using static eXport.Structure.InspectionProbeStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// Detail window of an inspection-probe result (also OLTS-85 and MPO-LP inspections): the
    /// fiber end face image and the verdict of each zone.
    /// </summary>
    public class IPDetailPresentation : ResultDetailPresentation
    {
        private InspectionProbeTestResult ip_test_result;
        private PictureBox pictureBoxImage;

        public IPDetailPresentation()
        {
            pictureBoxImage = new PictureBox();
            pictureBoxImage.Dock = DockStyle.Left;
            pictureBoxImage.Width = 320;
            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxImage.BackColor = Color.Black;
            Controls.Add(pictureBoxImage);
            pictureBoxImage.BringToFront();
            dataGridViewResult.BringToFront();
        }

        public IPDetailPresentation(InspectionProbeTestResult ip_test_result)
            : this()
        {
            inputTestResult(ip_test_result);
        }

        public void inputTestResult(InspectionProbeTestResult ip_test_result)
        {
            this.ip_test_result = ip_test_result;
            showHeader(string.Format("{0} - {1}", GlobalStrings.TestResult_Inspection_Probe, ip_test_result.autotest_info_common.cablelabel),
                ip_test_result.overallResult,
                GlobalStrings.TestResult_Zone, GlobalStrings.TestResult_Result);
            // A result without a picture (no data or no size) shows an empty image box. An OLTS-85
            // or MPO-LP picture is an image file, any other raw gray pixels, as in the PDF.
            pictureBoxImage.Image = ip_test_result.imageH.data == null || ip_test_result.widthH <= 0 || ip_test_result.heightH <= 0 ? null
                : IPPostProcessing.getIPGrayscaleImage(ip_test_result.imageH.data, ip_test_result.widthH, ip_test_result.heightH,
                    ip_test_result.autotest_info_common.testerType == "OLTS85" || ip_test_result.autotest_info_common.testerType.IndexOf("MPOLP") >= 0);
            if (ip_test_result.zone != null)
                for (int i = 0; i < ip_test_result.numZone && i < ip_test_result.zone.Length; i++)
                    dataGridViewResult.Rows.Add(text(ip_test_result.zone[i].name), text(ip_test_result.zone[i].result));
        }

        private static string text(byte[] bytes)
        {
            return bytes == null ? "" : Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }

        internal override void createPDFReport(PDFReport pdf_report)
        {
            pdf_report.createPDFReport<InspectionProbeTestResult>(ip_test_result);
        }
    }
}
