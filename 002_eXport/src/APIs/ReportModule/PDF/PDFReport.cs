/*
 * Concrete PDF report that takes its behaviour from AbstractPDFReport and creates its PDF document
 * during construction.
 */
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Internal;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

namespace eXport.APIs.ReportModule.PDF
{
    class PDFReport : AbstractPDFReport
    {
        public PDFReport()
            : base()
        {
            createPDFDocument();
        }
    }
}
