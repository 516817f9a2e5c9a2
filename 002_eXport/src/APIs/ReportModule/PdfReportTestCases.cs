/*
 * Builds an OFDR PDF report end to end from a saved result. It deserializes an OFDRTestResults
 * object with BinaryFormatter from a fixed file and closes the stream. It then creates the
 * document, renders the report with a null second argument and saves it to a fixed PDF path,
 * making these three calls in that order.
 */
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using eXport.APIs.PostProcessingModule;
using eXport.APIs.ReportModule.PDF;
using eXport.Structure;

namespace eXport.APIs.ReportModule
{
    public class PdfReportTestCases
    {
        public void OfdrCreatePdfReport()
        {
            BinaryFormatter bin_formatter = new BinaryFormatter();
            Stream binary_fstream = File.OpenRead(
                @"c:\temp\ofdr.bin");
            eXport.Structure.OFDRStructure.OFDRTestResults OfdrTestResults =
                (eXport.Structure.OFDRStructure.OFDRTestResults)bin_formatter.Deserialize(
                    binary_fstream);
            binary_fstream.Dispose();

            AbstractPdfDetailedReport PDFOfdrDocument =
                new OfdrPdfReportDetail();

            PDFOfdrDocument.CreatePdfDocument();
            PDFOfdrDocument.CreateTestReport(OfdrTestResults, null);
            PDFOfdrDocument.SavePdf(@"c:\temp\ofdr.pdf", true);
        }
    }
}
