/*
 * Picks a CSV summary layout from the export option and calls the matching builder. Copper, MPO
 * and MPO LP options each go to one fixed layout B builder, whether ALL or SELECTED. Fiber also
 * depends on the stored csvLayout setting.
 */
using System;
using ZALRONEX.MPO;
using ZALRONEX.Device;
using eXport.Properties;
using eXport.GUIs.Main;


namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport
    {
        /// <summary>
        /// Holds the option from the latest createCSVDocument call, set before any builder is
        /// called.
        /// </summary>
        private ExportOptionSumCsv.ExportOptions format;
        public void createCSVDocument(ExportOptionSumCsv.ExportOptions pFormat)
        {
            // The static total on the main eXport class is zeroed on every call, so a value from
            // an earlier export does not carry over.
            GUIs.Main.eXport.totalCnt = 0;
            
            format = pFormat;
            
            if (format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)
            {
                createCSVDocumentLayoutB_Copper();
            }
           else  if (format == ExportOptionSumCsv.ExportOptions.ALLFIBER || format == ExportOptionSumCsv.ExportOptions.SELECTEDFIBER)
            {
               // A setting of 1 gives layout B; 0 and any other value fall back to layout A.
               if (Settings.Default.csvLayout == 0)
                   createCSVDocumentLayoutA();
               else if (Settings.Default.csvLayout == 1)
                   createCSVDocumentLayoutB_Fiber();
               else
                   createCSVDocumentLayoutA();
            }
            else if (format == ExportOptionSumCsv.ExportOptions.ALLMPO || format == ExportOptionSumCsv.ExportOptions.SELECTEDMPO)
            {
                createCSVDocumentLayoutB_MPO();
            }
            else if (format == ExportOptionSumCsv.ExportOptions.ALLMPOLP || format == ExportOptionSumCsv.ExportOptions.SELECTEDMPOLP)
            {
                createCSVDocumentLayoutB_MPOLP();
            }
            else
            {
                // Any option not matched above uses layout A.
                createCSVDocumentLayoutA();
            }
        }
        String[][] output;
        double dlength_m;
        float worstMarginMPO;
        int i_MPO;
        int fibervalMPO;
        String result;
        float worstMargin;
        int i;
        int fiberval;
        float worstMarginw2;
        int iw2;
        int fibervalw2;
    }
}
