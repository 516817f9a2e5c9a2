/*
 * Builds a tab-separated summary report: each layout method appends one header row through
 * sb.AppendLine, and saveCSV writes whatever sb then holds to a file. The MPO and MPO LP header
 * methods pick metre or foot length columns from Settings.Default.LengthUnit and also store the
 * chosen header table in the output field before appending it. appendCopperResult picks the copper
 * row layout from the export format and Settings.Default.csvLayout. In the shown code, a header
 * method has to be called before saveCSV, or its header row is not in the written file.
 */
using static eXport.GUIs.Main.ExportOptionSumCsv;
using eXport.GUIs.Main;
using eXport.Properties;
using eXport.Structure;
using static eXport.Structure.CopperStructure;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;



namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport
    {
        /// <summary>
        /// Appends a 23-column header row: 7 general columns, then four groups of Loss, Limit, Ref
        /// and Ref - Loss. Unlike the MPO methods below, it ignores LengthUnit (the length column
        /// is always "Length Meters") and leaves the output field unchanged.
        /// </summary>
        public void createCSVDocumentLayoutB_Fiber()
        {
            // Fields are joined with a tab, not a comma, so the file is tab-delimited even though
            // the names say CSV.
            String seperator = "\t";
            // A jagged array with one inner array, so it holds exactly one header row. Extra rows
            // added here would each become another line.
            var copper_CSV_summary = new String[][]{
                new String[]{
                    "Cable ID",
                    "Main S/N",
                    "Remote S/N",
                    "Test Standard",
                    "Overall Result",
                    "Length Meters",
                    "Operator",
                    "F1W1 L -> R Loss",
                    "F1W1 L -> R Limit",
                    "F1W1 L -> R Ref",
                    "F1W1 L->R Ref - Loss",
                    "F2W1 R -> L Loss",
                    "F2W1 R -> L Limit",
                    "F2W1 R -> L Ref",
                    "F2W1 R->L Ref - Loss",
                    "F1W2 L -> R Loss",
                    "F1W2 L -> R Limit",
                    "F1W2 L -> R Ref",
                    "F1W2 L->R Ref - Loss",
                    "F2W2 R -> L Loss",
                    "F2W2 R -> L Limit",
                    "F2W2 R -> L Ref",
                    "F2W2 R->L Ref - Loss",
                }
            };
            // GetLength(0) on a jagged array is the number of rows, here 1, so the loop below runs
            // once.
            int i = copper_CSV_summary.GetLength(0);
            for (int x = 0; x < i; x++)
            {
                // string.Join puts a tab between fields and none at the ends; AppendLine then adds
                // the environment's newline, so each row ends its own line.
                sb.AppendLine(string.Join(seperator, copper_CSV_summary[x]));
            }
        }

        /// <summary>
        /// Appends a 25-column header for single-wavelength MPO results. Columns 18 and 19 carry
        /// the unit that matches the configured length unit.
        /// </summary>
        public void createCSVDocumentLayoutB_MPO()
        {
            String seperator = "\t";
            // A LengthUnit value of 0 chooses the metre header, and any other value chooses the
            // foot header. With 0, column 18 reads "Length(m)"; with 1 it reads "Length(ft)". The
            // two tables are otherwise identical.
            var fiber_CSV_summary=
            (Convert.ToInt32(Settings.Default.LengthUnit) == 0 ?    // Meter
            (new String[][]{
                new String[]{
                    "Cable ID",
                    "Date/Time",
                    "OverAll Result",
                    "Limit Name",
                    "Operator",
                    "Site",
                    "Device Type",
                    "Local Device S/No",
                    "Remote Device S/No",
                    "Device Firmware Version",
                    "Reporting Software Version",
                    "Local Calibration Date",
                    "Remote Calibration Date",
                    "Referenced Polarity",
                    "Measured Polarity",
                    "Polarity Result",
                    "Set Reference Date",
                    "Length(m)",
                    "Length Limit(m)",
                    "Reference Scheme",
                    "WaveLength (nm)",
                    "Worst Local (Rx) Channel",
                    "Reference Value(dB)",                    
                    "Worst Loss(dB)",
                    "Worst Margin(dB)"
                }
            }) : 
            (new String[][]{
                new String[]{
                    "Cable ID",
                    "Date/Time",
                    "OverAll Result",
                    "Limit Name",
                    "Operator",
                    "Site",
                    "Device Type",
                    "Local Device S/No",
                    "Remote Device S/No",
                    "Device Firmware Version",
                    "Reporting Software Version",
                    "Local Calibration Date",
                    "Remote Calibration Date",
                    "Referenced Polarity",
                    "Measured Polarity",
                    "Polarity Result",
                    "Set Reference Date",
                    "Length(ft)",
                    "Length Limit(ft)",
                    "Reference Scheme",
                    "WaveLength (nm)",
                    "Worst Local (Rx) Channel",
                    "Reference Value(dB)",                    
                    "Worst Loss(dB)",
                    "Worst Margin(dB)"
                }
            }));
            // Keeps the chosen header table in the shared output field as well as writing it. The
            // row is appended from output, so output and the written header always match.
            output = fiber_CSV_summary;
            // Again 1 row, so a single line is appended.
            int i = output.GetLength(0);
            for (int x = 0; x < i; x++)
            {
                sb.AppendLine(string.Join(seperator, output[x]));
            }
        }

        /// <summary>
        /// Appends a 30-column header: the same 20 leading columns as the MPO header, followed by
        /// two five-column groups, one for each wavelength.
        /// </summary>
        public void createCSVDocumentLayoutB_MPOLP()
        {
            String seperator = "\t";
            // Same unit rule as the MPO header: 0 gives "Length(m)" and "Length Limit(m)", and
            // anything else gives the "(ft)" pair.
            var fiber_CSV_summary =
            (Convert.ToInt32(Settings.Default.LengthUnit) == 0 ?    // Meter
            (new String[][]{
                new String[]{
                    "Cable ID",
                    "Date/Time",
                    "OverAll Result",
                    "Limit Name",
                    "Operator",
                    "Site",
                    "Device Type",
                    "Local Device S/No",
                    "Remote Device S/No",
                    "Device Firmware Version",
                    "Reporting Software Version",
                    "Local Calibration Date",
                    "Remote Calibration Date",
                    "Referenced Polarity",
                    "Measured Polarity",
                    "Polarity Result",
                    "Set Reference Date",
                    "Length(m)",
                    "Length Limit(m)",
                    "Reference Scheme",
                    "WaveLength 1 (nm)",
                    "WaveLength 1 Worst Local (Rx) Channel",
                    "WaveLength 1 Reference Value(dB)",
                    "WaveLength 1 Worst Loss(dB)",
                    "WaveLength 1 Worst Margin(dB)",
                    "WaveLength 2 (nm)",
                    "WaveLength 2 Worst Local (Rx) Channel",
                    "WaveLength 2 Reference Value(dB)",
                    "WaveLength 2 Worst Loss(dB)",
                    "WaveLength 2 Worst Margin(dB)"
                }
            }) :
            (new String[][]{
                new String[]{
                    "Cable ID",
                    "Date/Time",
                    "OverAll Result",
                    "Limit Name",
                    "Operator",
                    "Site",
                    "Device Type",
                    "Local Device S/No",
                    "Remote Device S/No",
                    "Device Firmware Version",
                    "Reporting Software Version",
                    "Local Calibration Date",
                    "Remote Calibration Date",
                    "Referenced Polarity",
                    "Measured Polarity",
                    "Polarity Result",
                    "Set Reference Date",
                    "Length(ft)",
                    "Length Limit(ft)",
                    "Reference Scheme",
                    "WaveLength 1 (nm)",
                    "WaveLength 1 Worst Local (Rx) Channel",
                    "WaveLength 1 Reference Value(dB)",
                    "WaveLength 1 Worst Loss(dB)",
                    "WaveLength 1 Worst Margin(dB)",
                    "WaveLength 2 (nm)",
                    "WaveLength 2 Worst Local (Rx) Channel",
                    "WaveLength 2 Reference Value(dB)",
                    "WaveLength 2 Worst Loss(dB)",
                    "WaveLength 2 Worst Margin(dB)"
                }
            }));
            // Replaces whatever header table output held before with this one.
            output = fiber_CSV_summary;
            int i = output.GetLength(0);
            for (int x = 0; x < i; x++)
            {
                sb.AppendLine(string.Join(seperator, output[x]));
            }
        }


        /// <summary>
        /// Builds the same 30 columns as createCSVDocumentLayoutB_MPOLP, but "WaveLength 2  (nm)"
        /// and "WaveLength 2  Worst Margin(dB)" contain two spaces here. The header text therefore
        /// differs from that method's header.
        /// </summary>
        public void MPO_LP_Layout()
        {
            String seperator = "\t";
            // LengthUnit 0 gives metre headers and any other value gives foot headers. Apart from
            // the length columns, the two branches have identical text.
            var LP_CSV_summary =
            (Convert.ToInt32(Settings.Default.LengthUnit) == 0 ?    // Meter
            (new String[][]{
                new String[]{"Cable ID",
                            "Date/Time",
                            "OverAll Result",
                            "Limit Name",
                            "Operator",
                            "Site",
                            "Device Type",
                            "Local Device S/No",
                            "Remote Device S/No",
                            "Device Firmware Version",
                            "Reporting Software Version",
                            "Local Calibration Date",
                            "Remote Calibration Date",
                            "Referenced Polarity",
                            "Measured Polarity",
                            "Polarity Result",
                            "Set Reference Date",
                            "Length(m)",
                            "Length Limit(m)",
                            "Reference Scheme",
                            "WaveLength 1 (nm)",
                            "WaveLength 1 Worst Local (Rx) Channel",
                            "WaveLength 1 Reference Value(dB)",
                            "WaveLength 1 Worst Loss(dB)",
                            "WaveLength 1 Worst Margin(dB)",
                            "WaveLength 2  (nm)",
                            "WaveLength 2 Worst Local (Rx) Channel",
                            "WaveLength 2 Reference Value(dB)",
                            "WaveLength 2 Worst Loss(dB)",
                            "WaveLength 2  Worst Margin(dB)"
                }
            }) :
            (new String[][]{
                new String[]{
                    "Cable ID",
                    "Date/Time",
                    "OverAll Result",
                    "Limit Name",
                    "Operator",
                    "Site",
                    "Device Type",
                    "Local Device S/No",
                    "Remote Device S/No",
                    "Device Firmware Version",
                    "Reporting Software Version",
                    "Local Calibration Date",
                    "Remote Calibration Date",
                    "Referenced Polarity",
                    "Measured Polarity",
                    "Polarity Result",
                    "Set Reference Date",
                    "Length(ft)",
                    "Length Limit(ft)",
                    "Reference Scheme",
                    "WaveLength 1 (nm)",
                    "WaveLength 1 Worst Local (Rx) Channel",
                    "WaveLength 1 Reference Value(dB)",
                    "WaveLength 1 Worst Loss(dB)",
                    "WaveLength 1 Worst Margin(dB)",
                    "WaveLength 2  (nm)",
                    "WaveLength 2 Worst Local (Rx) Channel",
                    "WaveLength 2 Reference Value(dB)",
                    "WaveLength 2 Worst Loss(dB)",
                    "WaveLength 2  Worst Margin(dB)"
                }
            }));
            // Sets output to this header table, so a later read of output sees this layout's
            // columns.
            output = LP_CSV_summary;
            int i = output.GetLength(0);
            for (int x = 0; x < i; x++)
            {
                sb.AppendLine(string.Join(seperator, output[x]));
            }
        }

        

        /// <summary>
        /// Writes everything sb holds so far in one pass. Rows appended after this call only reach
        /// a file if saveCSV is called again.
        /// </summary>
        public void saveCSV(string Filepath)
        {
            // append: false truncates an existing file instead of adding to it. Encoding.Unicode
            // writes UTF-16 little-endian, and StreamWriter puts its byte order mark at the start.
            // No exception is caught here, so an unwritable path or an I/O failure reaches the
            // caller.
            using (StreamWriter outfile = new StreamWriter(Filepath, false, Encoding.Unicode))
            {
                // Rows appended with AppendLine already end in a newline, so WriteLine leaves one
                // extra line terminator at the end of the file. Disposing the writer at the end of
                // the using block flushes and closes the file before the method returns.
                outfile.WriteLine(sb);
            }
        }

        public void appendCopperResult(eXport.Structure.CopperStructure.CopperTestResult copper_test_result)
        {
            // The two copper export options use layout B, except under layout A (csvLayout 0),
            // whose header is the detailed one that the layout A row follows column for column.
            // Every other option, including fiber options reaching this method, falls through to
            // layout A.
            if ((format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)
                && Settings.Default.csvLayout != 0)
            {
                appendCopperResultLayoutB(copper_test_result);
            }
            else
            {
                appendCopperResultLayoutA(copper_test_result);
            }
        }
    }
}
