// Stand-in for PdfSharp.Pdf.Printing.PdfFilePrinter, the PDF printing helper of the older PDFsharp
// that PDFsharp 6 no longer has. Written from AutotestMonitor's call: Print hands the file to the
// reader program named by AdobeReaderPath (a Windows host program, not rebuilt), asking it to
// print on the named printer, and returns once that program has ended.
using System;
using System.Diagnostics;

namespace PdfSharp.Pdf.Printing
{
    public class PdfFilePrinter
    {
        public static string AdobeReaderPath { get; set; }

        private readonly string pdfFileName;
        private readonly string printerName;

        public PdfFilePrinter(string pdfFileName, string printerName)
        {
            this.pdfFileName = pdfFileName;
            this.printerName = printerName;
        }

        public void Print()
        {
            if (String.IsNullOrEmpty(AdobeReaderPath))
                throw new InvalidOperationException("No PDF reader program is set.");
            using (Process reader = Process.Start(AdobeReaderPath, String.Format("/t \"{0}\" \"{1}\"", pdfFileName, printerName)))
            {
                reader.WaitForExit();
            }
        }
    }
}
