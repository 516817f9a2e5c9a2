/*
 * Declares a one-method contract taking a FooterPageAndTextOrImageSectionInfo.
 */
namespace eXport.APIs.ReportModule
{
    public interface IPdfReportCommonMethod
    {
        void CreateFooterPageAndTextOrImageSection(FooterPageAndTextOrImageSectionInfo info);
        
    }
}
