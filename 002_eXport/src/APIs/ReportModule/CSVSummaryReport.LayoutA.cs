/*
 * Writes the tab-separated header line of a summary report into the shared `sb` builder; no
 * measurement rows are added here. The `csvLayout` setting and the copper-or-fiber `format` choose
 * one of four header arrays. Each array is stored in the shared `output` field as a jagged array
 * holding a single row, then joined with tabs and appended to `sb`. Only layout 2 with a copper
 * format gets its own compact 100-column header. The other three branches share one long column
 * list. Any later rows line up with this header only if they follow the same column order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZALRONEX.MPO;
using ICSharpCode.SharpZipLib.Zip;
using eXport.Properties;
using System.Linq.Expressions;
using eXport.GUIs.Main;

namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport
    {
        /// <summary>
        /// Builds the header, chosen by two checks: first the layout setting, then the export
        /// format. It touches only the `output` field and the `sb` builder, and never clears `sb`,
        /// so text already there stays ahead of the header. It returns nothing and adds no data
        /// rows. A second call appends a second header line under the first. The `delimiter` is a
        /// tab even though the report is named CSV. No header name contains a tab, so each name
        /// maps to exactly one column. Adding a name that holds a tab would split it into two
        /// columns and shift every column after it.
        /// </summary>
        public void createCSVDocumentLayoutA()
        {
            //init data
            string delimiter = "\t";

            // `Settings.Default` is the .NET application settings object, and it is read on every
            // call, so a changed layout takes effect on the next export. The code tests only for
            // the value 2. Every other value, including 0, 1 or any unexpected number, goes to the
            // else branch. A new layout number therefore falls back to the long headers unless
            // another comparison is added here. Inside each branch, only ALLCOPPER and
            // SELECTEDCOPPER count as copper. Any other enum value, including ones added later, is
            // treated as fiber.
            if (Settings.Default.csvLayout == 2)
            {
                //format summary
                if (format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)//for copper
                {

                    // Replaces whatever `output` held before with a new one-row jagged array. The
                    // compact copper header has exactly 100 names. Sixteen identification fields
                    // come first. Then come three propagation-delay columns for each of pairs 12,
                    // 36, 45 and 78 (12 columns), and two delay-skew columns. Next are eight
                    // worst-pair blocks of four columns each (IL, RL, NEXT, ACR-N, ACR-F, PS-NEXT,
                    // PS-ACRN, PS-ACRF), making 32. Last are 8 DC loop columns, 12 in-pair DCRU
                    // columns and 18 pair-to-pair DCRU columns. That gives 16+12+2+32+8+12+18 =
                    // 100.
                    output = new[] {
                                new[]{   //header
                                    "No", "Site Name", "Local Serial Number", "Remote Serial Number", "Local Adapter Serial Number", "Remote Adapter Serial Number",
                                    "Local Calibration Date", "Remote Calibration Date", "Cable ID", "Cable Type",
                                    "NVP", "Test Standard", "Test Summary", "Length(m)", "Tester Type","Operator",
                                    "Propogation Delay Pair 12 Result", "Propogation Delay Pair 12 Value(ns)", "Propogation Delay Pair 12 Limit(ns)",
                                    "Propogation Delay Pair 36 Result", "Propogation Delay Pair 36 Value(ns)", "Propogation Delay Pair 36 Limit(ns)",
                                    "Propogation Delay Pair 45 Result", "Propogation Delay Pair 45 Value(ns)", "Propogation Delay Pair 45 Limit(ns)",
                                    "Propogation Delay Pair 78 Result", "Propogation Delay Pair 78 Value(ns)", "Propogation Delay Pair 78 Limit(ns)",
                                    "Delay Skew (Value)", "Delay Skew (Limit)",
                                    "Insertion Loss Worst Value Pair", "Insertion Loss Margin(dB)", "Insertion Loss Limit(dB)", "Insertion Loss Frequency (MHz)",
                                    "Return Loss Worst Value Pair", "Return Loss Margin(dB)", "Return Loss Limit(dB)", "Return Loss Frequency (MHz)",
                                    "NEXT Worst Value Pair", "NEXT Margin(dB)", "NEXT Limit(dB)", "NEXT Frequency(MHz)",
                                    "ACR-N Worst Value Pair", "ACR-N Margin(dB)", "ACR-N Limit(dB)", "ACR-N Frequency(MHz)",
                                    "ACR-F Worst Value Pair", "ACR-F Margin(dB)", "ACR-F Limit(dB)", "ACR-F Frequency(MHz)",
                                    "PS-NEXT Worst Value Pair", "PS-NEXT Margin(dB)", "PS-NEXT Limit(dB)", "PS-NEXT Frequency(MHz)",
                                    "PS-ACRN Worst Value Pair", "PS-ACRN Margin(dB)", "PS-ACRN Limit(dB)", "PS-ACRN Frequency(MHz)",
                                    "PS-ACRF Worst Value Pair", "PS-ACRF Margin(dB)", "PS-ACRF Limit(dB)", "PS-ACRF Frequency(MHz)",
                                    "DC Loop Resistance Pair 12 Result", "DC Loop Resistance Pair 12  Value (Ohms)",
                                    "DC Loop Resistance Pair 36 Result", "DC Loop Resistance Pair 36 Value (Ohms)",
                                    "DC Loop Resistance Pair 45 Result", "DC Loop Resistance Pair 45  Value (Ohms)",
                                    "DC Loop Resistance Pair 78 Result", "DC Loop Resistance Pair 78  Value (Ohms)",
                                    "DCRU In Pair - Pair 12 -Result", "DCRU In Pair - Pair 12 -Value (Ohms)", "DCRU In Pair - Pair 12 -Value ( % )",
                                    "DCRU In Pair - Pair 36 -Result", "DCRU In Pair - Pair 36 -Value (Ohms)", "DCRU In Pair - Pair 36 -Value ( % )",
                                    "DCRU In Pair - Pair 45 -Result", "DCRU In Pair - Pair 45 -Value (Ohms)", "DCRU In Pair - Pair 45 -Value ( % )",
                                    "DCRU In Pair - Pair 78 -Result", "DCRU In Pair - Pair 78 -Value (Ohms)", "DCRU In Pair - Pair 78 -Value ( % )",
                                    "DCRU P2P  Pair 1236-Result", "DCRU P2P  Pair 1236-Value (Ohms)", "DCRU P2P  Pair 1236-Value ( % )",
                                    "DCRU P2P  Pair 1245-Result", "DCRU P2P  Pair 1245-Value (Ohms)", "DCRU P2P  Pair 1245-Value ( % )",
                                    "DCRU P2P  Pair 1278-Result", "DCRU P2P  Pair 1278-Value (Ohms)", "DCRU P2P  Pair 1278- Value ( % )",
                                    "DCRU P2P  Pair 3645-Result", "DCRU P2P  Pair 3645-Value (Ohms)", "DCRU P2P  Pair 3645-Value ( % )",
                                    "DCRU P2P  Pair 3678-Result", "DCRU P2P  Pair 3678-Value (Ohms)", "DCRU P2P  Pair 3678-Value ( % )",
                                    "DCRU P2P  Pair 4578-Result", "DCRU P2P  Pair 4578-Value (Ohms)", "DCRU P2P  Pair 4578-Value ( % )",
                                } };

                    //append data
                    for (int i = 0; i < output.GetLength(0); i++)
                    {
                        // `GetLength(0)` on this jagged array counts its outer rows, which is 1,
                        // so the loop runs once and writes one line. `String.Join` puts a tab
                        // between names but not after the last one. `AppendLine` then adds the
                        // platform newline, so data appended next starts on a fresh line. If more
                        // rows were placed in `output`, each would become its own line in array
                        // order, with no check that rows have the same length.
                        sb.AppendLine(String.Join(delimiter, output[i]));
                    }
                }
                else // for fiber
                {
                    // Fiber in layout 2 uses the long combined header rather than a fiber-only
                    // list. The combined list opens with identification and location fields; the
                    // trailing //12, //24, //36 and //46 notes give running counts for the first
                    // four source lines. Next come overall margin and result pairs, then per-pair
                    // and pair-combination copper measurements for local and remote ends. It ends
                    // with fiber loss, power, polarity, reference and per-wavelength worst-case
                    // columns. The comma after the last name is allowed in a C# array initializer
                    // and adds no empty element.
                    output = new[] {
                                new[]{   //header
                                    "Cable ID", "Tester Type", "Main S/N", "Remote S/N", "Main Adapter", "Remote Adapter", "Main Adapter S/N", "Remote Adapter S/N","SW Version","Test Standard","Limit Version","Cable Type", //12
                                    "Overall Result", "Date", "Time", "Media Type","Calibration Date","Length Meters","Length Feet","Length Result","Prop. Delay","Prop. Delay Result","Project","Site",//24
                                    "Building","Floor","Closet","Rack","Patch","Record Type","Outlet Location","Outlet Type","Outlet ID","Faceplate","Links","Pathway",//36
                                    "User","Service Record","Operator","NVP","Wire Map1","Wire Map2","Delay Skew","Delay Skew Result","Resistance","Resistance Result",//46
                                    "Resistance Unbalanced","Resistance Unbalanced Result","Impedance","Impedance Result","Insertion Loss Margin","Insertion Loss Result",
                                    "NEXT Margin","NEXT Result","PSNEXT Margin","PSNEXT Result","ACR-N Margin","ACR-N Result","PSACR-N Margin","PSACR-N Result","RL Margin",
                                    "RL Result","ACR-F Margin","ACR-F Result","PSACR-F Margin","PSACR-F Result","TCL Margin","TCL Result","CDNEXT Margin","CDNEXT Result","CMRL Margin",
                                    "CMRL Result","ELTCTL Margin","ELTCTL Result","Prop. Delay 12","Prop. Delay 36","Prop. Delay 45","Prop. Delay 78","Resistance 12",
                                    "Resistance 36","Resistance 45","Resistance 78","Insertion Loss 12 Margin","Insertion Loss 12 Value","Insertion Loss 12 Frequency","Insertion Loss 36 Margin",
                                    "Insertion Loss 36 Value","Insertion Loss 36 Frequency","Insertion Loss 45 Margin","Insertion Loss 45 Value","Insertion Loss 45 Frequency",
                                    "Insertion Loss 78 Margin","Insertion Loss 78 Value","Insertion Loss 78 Frequency","NEXT Local 12-36 Margin","NEXT Local 12-36 Value",
                                    "NEXT Local 12-36 Frequency","NEXT Local 12-45 Margin","NEXT Local 12-45 Value","NEXT Local 12-45 Frequency","NEXT Local 12-78 Margin",
                                    "NEXT Local 12-78 Value","NEXT Local 12-78 Frequency","NEXT Local 36-45 Margin","NEXT Local 36-45 Value","NEXT Local 36-45 Frequency",
                                    "NEXT Local 36-78 Margin","NEXT Local 36-78 Value","NEXT Local 36-78 Frequency","NEXT Local 45-78 Margin","NEXT Local 45-78 Value",
                                    "NEXT Local 45-78 Frequency","NEXT Remote 12-36 Margin","NEXT Remote 12-36 Value","NEXT Remote 12-36 Frequency",
                                    "NEXT Remote 12-45 Margin","NEXT Remote 12-45 Value","NEXT Remote 12-45 Frequency","NEXT Remote 12-78 Margin",
                                    "NEXT Remote 12-78 Value","NEXT Remote 12-78 Frequency","NEXT Remote 36-45 Margin","NEXT Remote 36-45 Value","NEXT Remote 36-45 Frequency",
                                    "NEXT Remote 36-78 Margin","NEXT Remote 36-78 Value","NEXT Remote 36-78 Frequency","NEXT Remote 45-78 Margin","NEXT Remote 45-78 Value",
                                    "NEXT Remote 45-78 Frequency","PSNEXT Local 12 Margin","PSNEXT Local 12 Value","PSNEXT Local 12 Frequency",
                                    "PSNEXT Local 36 Margin","PSNEXT Local 36 Value","PSNEXT Local 36 Frequency","PSNEXT Local 45 Margin","PSNEXT Local 45 Value",
                                    "PSNEXT Local 45 Frequency","PSNEXT Local 78 Margin","PSNEXT Local 78 Value","PSNEXT Local 78 Frequency","PSNEXT Remote 12 Margin",
                                    "PSNEXT Remote 12 Value","PSNEXT Remote 12 Frequency","PSNEXT Remote 36 Margin","PSNEXT Remote 36 Value","PSNEXT Remote 36 Frequency",
                                    "PSNEXT Remote 45 Margin","PSNEXT Remote 45 Value","PSNEXT Remote 45 Frequency","PSNEXT Remote 78 Margin","PSNEXT Remote 78 Value",
                                    "PSNEXT Remote 78 Frequency","ACR-N Local 12-36 Margin","ACR-N Local 12-36 Value","ACR-N Local 12-36 Frequency",
                                    "ACR-N Local 12-45 Margin","ACR-N Local 12-45 Value","ACR-N Local 12-45 Frequency","ACR-N Local 12-78 Margin",
                                    "ACR-N Local 12-78 Value","ACR-N Local 12-78 Frequency","ACR-N Local 36-45 Margin","ACR-N Local 36-45 Value","ACR-N Local 36-45 Frequency",
                                    "ACR-N Local 36-78 Margin","ACR-N Local 36-78 Value","ACR-N Local 36-78 Frequency","ACR-N Local 45-78 Margin","ACR-N Local 45-78 Value",
                                    "ACR-N Local 45-78 Frequency","ACR-N Remote 12-36 Margin","ACR-N Remote 12-36 Value","ACR-N Remote 12-36 Frequency",
                                    "ACR-N Remote 12-45 Margin","ACR-N Remote 12-45 Value","ACR-N Remote 12-45 Frequency","ACR-N Remote 12-78 Margin",
                                    "ACR-N Remote 12-78 Value","ACR-N Remote 12-78 Frequency","ACR-N Remote 36-45 Margin","ACR-N Remote 36-45 Value","ACR-N Remote 36-45 Frequency",
                                    "ACR-N Remote 36-78 Margin","ACR-N Remote 36-78 Value","ACR-N Remote 36-78 Frequency","ACR-N Remote 45-78 Margin","ACR-N Remote 45-78 Value",
                                    "ACR-N Remote 45-78 Frequency","PSACR-N Local 12 Margin","PSACR-N Local 12 Value","PSACR-N Local 12 Frequency",
                                    "PSACR-N Local 36 Margin","PSACR-N Local 36 Value","PSACR-N Local 36 Frequency","PSACR-N Local 45 Margin","PSACR-N Local 45 Value",
                                    "PSACR-N Local 45 Frequency","PSACR-N Local 78 Margin","PSACR-N Local 78 Value","PSACR-N Local 78 Frequency","PSACR-N Remote 12 Margin",
                                    "PSACR-N Remote 12 Value","PSACR-N Remote 12 Frequency","PSACR-N Remote 36 Margin","PSACR-N Remote 36 Value","PSACR-N Remote 36 Frequency",
                                    "PSACR-N Remote 45 Margin","PSACR-N Remote 45 Value","PSACR-N Remote 45 Frequency","PSACR-N Remote 78 Margin","PSACR-N Remote 78 Value",
                                    "PSACR-N Remote 78 Frequency","RL Local 12 Margin","RL Local 12 Value","RL Local 12 Frequency","RL Local 36 Margin","RL Local 36 Value",
                                    "RL Local 36 Frequency","RL Local 45 Margin","RL Local 45 Value","RL Local 45 Frequency","RL Local 78 Margin","RL Local 78 Value",
                                    "RL Local 78 Frequency","RL Remote 12 Margin","RL Remote 12 Value","RL Remote 12 Frequency","RL Remote 36 Margin","RL Remote 36 Value",
                                    "RL Remote 36 Frequency","RL Remote 45 Margin","RL Remote 45 Value","RL Remote 45 Frequency","RL Remote 78 Margin","RL Remote 78 Value",
                                    "RL Remote 78 Frequency","ACR-F Local 12-36 Margin","ACR-F Local 12-36 Value","ACR-F Local 12-36 Frequency",
                                    "ACR-F Local 12-45 Margin","ACR-F Local 12-45 Value","ACR-F Local 12-45 Frequency","ACR-F Local 12-78 Margin",
                                    "ACR-F Local 12-78 Value","ACR-F Local 12-78 Frequency","ACR-F Local 36-12 Margin","ACR-F Local 36-12 Value","ACR-F Local 36-12 Frequency",
                                    "ACR-F Local 36-45 Margin","ACR-F Local 36-45 Value","ACR-F Local 36-45 Frequency","ACR-F Local 36-78 Margin","ACR-F Local 36-78 Value",
                                    "ACR-F Local 36-78 Frequency","ACR-F Local 45-12 Margin","ACR-F Local 45-12 Value","ACR-F Local 45-12 Frequency",
                                    "ACR-F Local 45-36 Margin","ACR-F Local 45-36 Value","ACR-F Local 45-36 Frequency","ACR-F Local 45-78 Margin","ACR-F Local 45-78 Value",
                                    "ACR-F Local 45-78 Frequency","ACR-F Local 78-12 Margin","ACR-F Local 78-12 Value","ACR-F Local 78-12 Frequency",
                                    "ACR-F Local 78-36 Margin","ACR-F Local 78-36 Value","ACR-F Local 78-36 Frequency","ACR-F Local 78-45 Margin","ACR-F Local 78-45 Value",
                                    "ACR-F Local 78-45 Frequency","ACR-F Remote 12-36 Margin","ACR-F Remote 12-36 Value","ACR-F Remote 12-36 Frequency",
                                    "ACR-F Remote 12-45 Margin","ACR-F Remote 12-45 Value","ACR-F Remote 12-45 Frequency","ACR-F Remote 12-78 Margin",
                                    "ACR-F Remote 12-78 Value","ACR-F Remote 12-78 Frequency","ACR-F Remote 36-12 Margin","ACR-F Remote 36-12 Value","ACR-F Remote 36-12 Frequency",
                                    "ACR-F Remote 36-45 Margin","ACR-F Remote 36-45 Value","ACR-F Remote 36-45 Frequency","ACR-F Remote 36-78 Margin","ACR-F Remote 36-78 Value",
                                    "ACR-F Remote 36-78 Frequency","ACR-F Remote 45-12 Margin","ACR-F Remote 45-12 Value","ACR-F Remote 45-12 Frequency",
                                    "ACR-F Remote 45-36 Margin","ACR-F Remote 45-36 Value","ACR-F Remote 45-36 Frequency","ACR-F Remote 45-78 Margin","ACR-F Remote 45-78 Value",
                                    "ACR-F Remote 45-78 Frequency","ACR-F Remote 78-12 Margin","ACR-F Remote 78-12 Value","ACR-F Remote 78-12 Frequency",
                                    "ACR-F Remote 78-36 Margin","ACR-F Remote 78-36 Value","ACR-F Remote 78-36 Frequency","ACR-F Remote 78-45 Margin",
                                    "ACR-F Remote 78-45 Value","ACR-F Remote 78-45 Frequency","PSACR-F Local 12 Margin","PSACR-F Local 12 Value",
                                    "PSACR-F Local 12 Frequency","PSACR-F Local 36 Margin","PSACR-F Local 36 Value","PSACR-F Local 36 Frequency",
                                    "PSACR-F Local 45 Margin","PSACR-F Local 45 Value","PSACR-F Local 45 Frequency","PSACR-F Local 78 Margin","PSACR-F Local 78 Value",
                                    "PSACR-F Local 78 Frequency","PSACR-F Remote 12 Margin","PSACR-F Remote 12 Value","PSACR-F Remote 12 Frequency",
                                    "PSACR-F Remote 36 Margin","PSACR-F Remote 36 Value","PSACR-F Remote 36 Frequency","PSACR-F Remote 45 Margin",
                                    "PSACR-F Remote 45 Value","PSACR-F Remote 45 Frequency","PSACR-F Remote 78 Margin","PSACR-F Remote 78 Value",
                                    "PSACR-F Remote 78 Frequency","No. of Connections","No. of Splices","Fiber Loss Margin","Fiber Loss Result",
                                    "Loss WL1 Wavelength","Loss WL2 Wavelength",
                                    "F1W1 L -> R Margin","F1W1 L -> R Loss","F1W1 L -> R Limit","F1Wl L -> R Ref","F1W1 R-> L Margin","F1W1 R -> L Loss",
                                    "F1W1 R -> L Limit","F1Wl R -> L Ref","F2W1 L -> R Margin","F2W1 L -> R Loss","F2W1 L -> R Limit","F2Wl L -> R Ref",
                                    "F2W1 R -> L Margin","F2W1 R -> L Loss","F2W1 R -> L Limit","F2Wl R -> L Ref","F1W2 L -> R Margin","F1W2 L -> R Loss",
                                    "F1W2 L -> R Limit","F1W2 L -> R Ref","F1W2 R -> L Margin","F1W2 R -> L Loss","F1W2 R -> L Limit","F1W2 R -> L Ref",
                                    "F2W2 L -> R Margin","F2W2 L -> R Loss","F2W2 L -> R Limit","F2W2 L -> R Ref","F2W2 R -> L Margin","F2W2 R -> L Loss",
                                    "F2W2 R -> L Limit","F2W2 R -> L Ref","Power Wavelength End1 WL1","Power End1 WL1","Power Wavelength End1 WL2",
                                    "Power End1 WL2","Power Wavelength End2 WL1","Power End2 WL1","Power Wavelength End2 WL2","Power End2 WL2",
                                    "Referenced Polarity","Measured Polarity","Polarity Result" ,"Set Reference Date","Length(m)","Length Limit(m)","Reference Scheme",
                                    "WaveLength 1 (nm)","WaveLength 1 Worst Local (Rx) Channel","WaveLength 1 Reference Value(dB)","WaveLength 1 Worst Loss(dB)",
                                    "WaveLength 1 Worst Margin(dB)","WaveLength 2  (nm)","WaveLength 2 Worst Local (Rx) Channel","WaveLength 2 Reference Value(dB)",
                                    "WaveLength 2 Worst Loss(dB)","WaveLength 2  Worst Margin(dB)",

                                } };

                    //append data
                    for (int i = 0; i < output.GetLength(0); i++)
                    {
                        // Emits the layout-2 fiber header as a single tab-joined line ending in a
                        // newline; the loop runs once because `output` has one row. The strings
                        // are written exactly as they appear. Spacing inside names (such as
                        // "WaveLength 2  (nm)" with two spaces) and mixed spellings ("F1Wl" beside
                        // "F1W1") go straight into the file. Renaming them changes the header text
                        // that anything reading the file by column name would see. Column
                        // positions do not change, because only the order of names sets them.
                        sb.AppendLine(String.Join(delimiter, output[i]));
                    }
                }

            }
            else
            {

                //format summary
                if (format == ExportOptionSumCsv.ExportOptions.ALLCOPPER || format == ExportOptionSumCsv.ExportOptions.SELECTEDCOPPER)//for copper
                {

                    // Outside layout 2, copper exports get the same long combined header as the
                    // fiber exports, not the compact 100-column one. So in this layout, copper and
                    // fiber files share column names and positions. Fiber-only columns such as
                    // splices, wavelengths and polarity are still present in the copper header. A
                    // copper-only change made here alone would make the two formats differ again.
                    // It is easy to change just one of the three copies of this list by mistake,
                    // so the same edit must go into each branch where the lists should match.
                    output = new[] {
                                new[]{   //header
                                    "Cable ID", "Tester Type", "Main S/N", "Remote S/N", "Main Adapter", "Remote Adapter", "Main Adapter S/N", "Remote Adapter S/N","SW Version","Test Standard","Limit Version","Cable Type", //12
                                    "Overall Result", "Date", "Time", "Media Type","Calibration Date","Length Meters","Length Feet","Length Result","Prop. Delay","Prop. Delay Result","Project","Site",//24
                                    "Building","Floor","Closet","Rack","Patch","Record Type","Outlet Location","Outlet Type","Outlet ID","Faceplate","Links","Pathway",//36
                                    "User","Service Record","Operator","NVP","Wire Map1","Wire Map2","Delay Skew","Delay Skew Result","Resistance","Resistance Result",//46
                                    "Resistance Unbalanced","Resistance Unbalanced Result","Impedance","Impedance Result","Insertion Loss Margin","Insertion Loss Result",
                                    "NEXT Margin","NEXT Result","PSNEXT Margin","PSNEXT Result","ACR-N Margin","ACR-N Result","PSACR-N Margin","PSACR-N Result","RL Margin",
                                    "RL Result","ACR-F Margin","ACR-F Result","PSACR-F Margin","PSACR-F Result","TCL Margin","TCL Result","CDNEXT Margin","CDNEXT Result","CMRL Margin",
                                    "CMRL Result","ELTCTL Margin","ELTCTL Result","Prop. Delay 12","Prop. Delay 36","Prop. Delay 45","Prop. Delay 78","Resistance 12",
                                    "Resistance 36","Resistance 45","Resistance 78","Insertion Loss 12 Margin","Insertion Loss 12 Value","Insertion Loss 12 Frequency","Insertion Loss 36 Margin",
                                    "Insertion Loss 36 Value","Insertion Loss 36 Frequency","Insertion Loss 45 Margin","Insertion Loss 45 Value","Insertion Loss 45 Frequency",
                                    "Insertion Loss 78 Margin","Insertion Loss 78 Value","Insertion Loss 78 Frequency","NEXT Local 12-36 Margin","NEXT Local 12-36 Value",
                                    "NEXT Local 12-36 Frequency","NEXT Local 12-45 Margin","NEXT Local 12-45 Value","NEXT Local 12-45 Frequency","NEXT Local 12-78 Margin",
                                    "NEXT Local 12-78 Value","NEXT Local 12-78 Frequency","NEXT Local 36-45 Margin","NEXT Local 36-45 Value","NEXT Local 36-45 Frequency",
                                    "NEXT Local 36-78 Margin","NEXT Local 36-78 Value","NEXT Local 36-78 Frequency","NEXT Local 45-78 Margin","NEXT Local 45-78 Value",
                                    "NEXT Local 45-78 Frequency","NEXT Remote 12-36 Margin","NEXT Remote 12-36 Value","NEXT Remote 12-36 Frequency",
                                    "NEXT Remote 12-45 Margin","NEXT Remote 12-45 Value","NEXT Remote 12-45 Frequency","NEXT Remote 12-78 Margin",
                                    "NEXT Remote 12-78 Value","NEXT Remote 12-78 Frequency","NEXT Remote 36-45 Margin","NEXT Remote 36-45 Value","NEXT Remote 36-45 Frequency",
                                    "NEXT Remote 36-78 Margin","NEXT Remote 36-78 Value","NEXT Remote 36-78 Frequency","NEXT Remote 45-78 Margin","NEXT Remote 45-78 Value",
                                    "NEXT Remote 45-78 Frequency","PSNEXT Local 12 Margin","PSNEXT Local 12 Value","PSNEXT Local 12 Frequency",
                                    "PSNEXT Local 36 Margin","PSNEXT Local 36 Value","PSNEXT Local 36 Frequency","PSNEXT Local 45 Margin","PSNEXT Local 45 Value",
                                    "PSNEXT Local 45 Frequency","PSNEXT Local 78 Margin","PSNEXT Local 78 Value","PSNEXT Local 78 Frequency","PSNEXT Remote 12 Margin",
                                    "PSNEXT Remote 12 Value","PSNEXT Remote 12 Frequency","PSNEXT Remote 36 Margin","PSNEXT Remote 36 Value","PSNEXT Remote 36 Frequency",
                                    "PSNEXT Remote 45 Margin","PSNEXT Remote 45 Value","PSNEXT Remote 45 Frequency","PSNEXT Remote 78 Margin","PSNEXT Remote 78 Value",
                                    "PSNEXT Remote 78 Frequency","ACR-N Local 12-36 Margin","ACR-N Local 12-36 Value","ACR-N Local 12-36 Frequency",
                                    "ACR-N Local 12-45 Margin","ACR-N Local 12-45 Value","ACR-N Local 12-45 Frequency","ACR-N Local 12-78 Margin",
                                    "ACR-N Local 12-78 Value","ACR-N Local 12-78 Frequency","ACR-N Local 36-45 Margin","ACR-N Local 36-45 Value","ACR-N Local 36-45 Frequency",
                                    "ACR-N Local 36-78 Margin","ACR-N Local 36-78 Value","ACR-N Local 36-78 Frequency","ACR-N Local 45-78 Margin","ACR-N Local 45-78 Value",
                                    "ACR-N Local 45-78 Frequency","ACR-N Remote 12-36 Margin","ACR-N Remote 12-36 Value","ACR-N Remote 12-36 Frequency",
                                    "ACR-N Remote 12-45 Margin","ACR-N Remote 12-45 Value","ACR-N Remote 12-45 Frequency","ACR-N Remote 12-78 Margin",
                                    "ACR-N Remote 12-78 Value","ACR-N Remote 12-78 Frequency","ACR-N Remote 36-45 Margin","ACR-N Remote 36-45 Value","ACR-N Remote 36-45 Frequency",
                                    "ACR-N Remote 36-78 Margin","ACR-N Remote 36-78 Value","ACR-N Remote 36-78 Frequency","ACR-N Remote 45-78 Margin","ACR-N Remote 45-78 Value",
                                    "ACR-N Remote 45-78 Frequency","PSACR-N Local 12 Margin","PSACR-N Local 12 Value","PSACR-N Local 12 Frequency",
                                    "PSACR-N Local 36 Margin","PSACR-N Local 36 Value","PSACR-N Local 36 Frequency","PSACR-N Local 45 Margin","PSACR-N Local 45 Value",
                                    "PSACR-N Local 45 Frequency","PSACR-N Local 78 Margin","PSACR-N Local 78 Value","PSACR-N Local 78 Frequency","PSACR-N Remote 12 Margin",
                                    "PSACR-N Remote 12 Value","PSACR-N Remote 12 Frequency","PSACR-N Remote 36 Margin","PSACR-N Remote 36 Value","PSACR-N Remote 36 Frequency",
                                    "PSACR-N Remote 45 Margin","PSACR-N Remote 45 Value","PSACR-N Remote 45 Frequency","PSACR-N Remote 78 Margin","PSACR-N Remote 78 Value",
                                    "PSACR-N Remote 78 Frequency","RL Local 12 Margin","RL Local 12 Value","RL Local 12 Frequency","RL Local 36 Margin","RL Local 36 Value",
                                    "RL Local 36 Frequency","RL Local 45 Margin","RL Local 45 Value","RL Local 45 Frequency","RL Local 78 Margin","RL Local 78 Value",
                                    "RL Local 78 Frequency","RL Remote 12 Margin","RL Remote 12 Value","RL Remote 12 Frequency","RL Remote 36 Margin","RL Remote 36 Value",
                                    "RL Remote 36 Frequency","RL Remote 45 Margin","RL Remote 45 Value","RL Remote 45 Frequency","RL Remote 78 Margin","RL Remote 78 Value",
                                    "RL Remote 78 Frequency","ACR-F Local 12-36 Margin","ACR-F Local 12-36 Value","ACR-F Local 12-36 Frequency",
                                    "ACR-F Local 12-45 Margin","ACR-F Local 12-45 Value","ACR-F Local 12-45 Frequency","ACR-F Local 12-78 Margin",
                                    "ACR-F Local 12-78 Value","ACR-F Local 12-78 Frequency","ACR-F Local 36-12 Margin","ACR-F Local 36-12 Value","ACR-F Local 36-12 Frequency",
                                    "ACR-F Local 36-45 Margin","ACR-F Local 36-45 Value","ACR-F Local 36-45 Frequency","ACR-F Local 36-78 Margin","ACR-F Local 36-78 Value",
                                    "ACR-F Local 36-78 Frequency","ACR-F Local 45-12 Margin","ACR-F Local 45-12 Value","ACR-F Local 45-12 Frequency",
                                    "ACR-F Local 45-36 Margin","ACR-F Local 45-36 Value","ACR-F Local 45-36 Frequency","ACR-F Local 45-78 Margin","ACR-F Local 45-78 Value",
                                    "ACR-F Local 45-78 Frequency","ACR-F Local 78-12 Margin","ACR-F Local 78-12 Value","ACR-F Local 78-12 Frequency",
                                    "ACR-F Local 78-36 Margin","ACR-F Local 78-36 Value","ACR-F Local 78-36 Frequency","ACR-F Local 78-45 Margin","ACR-F Local 78-45 Value",
                                    "ACR-F Local 78-45 Frequency","ACR-F Remote 12-36 Margin","ACR-F Remote 12-36 Value","ACR-F Remote 12-36 Frequency",
                                    "ACR-F Remote 12-45 Margin","ACR-F Remote 12-45 Value","ACR-F Remote 12-45 Frequency","ACR-F Remote 12-78 Margin",
                                    "ACR-F Remote 12-78 Value","ACR-F Remote 12-78 Frequency","ACR-F Remote 36-12 Margin","ACR-F Remote 36-12 Value","ACR-F Remote 36-12 Frequency",
                                    "ACR-F Remote 36-45 Margin","ACR-F Remote 36-45 Value","ACR-F Remote 36-45 Frequency","ACR-F Remote 36-78 Margin","ACR-F Remote 36-78 Value",
                                    "ACR-F Remote 36-78 Frequency","ACR-F Remote 45-12 Margin","ACR-F Remote 45-12 Value","ACR-F Remote 45-12 Frequency",
                                    "ACR-F Remote 45-36 Margin","ACR-F Remote 45-36 Value","ACR-F Remote 45-36 Frequency","ACR-F Remote 45-78 Margin","ACR-F Remote 45-78 Value",
                                    "ACR-F Remote 45-78 Frequency","ACR-F Remote 78-12 Margin","ACR-F Remote 78-12 Value","ACR-F Remote 78-12 Frequency",
                                    "ACR-F Remote 78-36 Margin","ACR-F Remote 78-36 Value","ACR-F Remote 78-36 Frequency","ACR-F Remote 78-45 Margin",
                                    "ACR-F Remote 78-45 Value","ACR-F Remote 78-45 Frequency","PSACR-F Local 12 Margin","PSACR-F Local 12 Value",
                                    "PSACR-F Local 12 Frequency","PSACR-F Local 36 Margin","PSACR-F Local 36 Value","PSACR-F Local 36 Frequency",
                                    "PSACR-F Local 45 Margin","PSACR-F Local 45 Value","PSACR-F Local 45 Frequency","PSACR-F Local 78 Margin","PSACR-F Local 78 Value",
                                    "PSACR-F Local 78 Frequency","PSACR-F Remote 12 Margin","PSACR-F Remote 12 Value","PSACR-F Remote 12 Frequency",
                                    "PSACR-F Remote 36 Margin","PSACR-F Remote 36 Value","PSACR-F Remote 36 Frequency","PSACR-F Remote 45 Margin",
                                    "PSACR-F Remote 45 Value","PSACR-F Remote 45 Frequency","PSACR-F Remote 78 Margin","PSACR-F Remote 78 Value",
                                    "PSACR-F Remote 78 Frequency","No. of Connections","No. of Splices","Fiber Loss Margin","Fiber Loss Result",
                                    "Loss WL1 Wavelength","Loss WL2 Wavelength",
                                    "F1W1 L -> R Margin","F1W1 L -> R Loss","F1W1 L -> R Limit","F1Wl L -> R Ref","F1W1 R-> L Margin","F1W1 R -> L Loss",
                                    "F1W1 R -> L Limit","F1Wl R -> L Ref","F2W1 L -> R Margin","F2W1 L -> R Loss","F2W1 L -> R Limit","F2Wl L -> R Ref",
                                    "F2W1 R -> L Margin","F2W1 R -> L Loss","F2W1 R -> L Limit","F2Wl R -> L Ref","F1W2 L -> R Margin","F1W2 L -> R Loss",
                                    "F1W2 L -> R Limit","F1W2 L -> R Ref","F1W2 R -> L Margin","F1W2 R -> L Loss","F1W2 R -> L Limit","F1W2 R -> L Ref",
                                    "F2W2 L -> R Margin","F2W2 L -> R Loss","F2W2 L -> R Limit","F2W2 L -> R Ref","F2W2 R -> L Margin","F2W2 R -> L Loss",
                                    "F2W2 R -> L Limit","F2W2 R -> L Ref","Power Wavelength End1 WL1","Power End1 WL1","Power Wavelength End1 WL2",
                                    "Power End1 WL2","Power Wavelength End2 WL1","Power End2 WL1","Power Wavelength End2 WL2","Power End2 WL2",
                                    "Referenced Polarity","Measured Polarity","Polarity Result" ,"Set Reference Date","Length(m)","Length Limit(m)","Reference Scheme",
                                    "WaveLength 1 (nm)","WaveLength 1 Worst Local (Rx) Channel","WaveLength 1 Reference Value(dB)","WaveLength 1 Worst Loss(dB)",
                                    "WaveLength 1 Worst Margin(dB)","WaveLength 2  (nm)","WaveLength 2 Worst Local (Rx) Channel","WaveLength 2 Reference Value(dB)",
                                    "WaveLength 2 Worst Loss(dB)","WaveLength 2  Worst Margin(dB)",

                                } };

                    //append data
                    for (int i = 0; i < output.GetLength(0); i++)
                    {
                        // Same one-pass join as the other branches, writing the long header for
                        // copper in the non-2 layout. Because `output` is overwritten in each
                        // branch before this loop, only the header chosen on this call is written.
                        // A header left over from an earlier call is never emitted. `sb` is added
                        // to but never reset here, so clearing it between reports is outside this
                        // method. Without that, repeated calls stack headers one after another.
                        sb.AppendLine(String.Join(delimiter, output[i]));
                    }
                }
                else // for fiber
                {
                    // Fiber in the non-2 layout uses the same long combined list as the other two
                    // long-header branches. Column position depends only on where a name sits in
                    // the array. For example, "Cable ID" is column 1 and "Cable Type" is column
                    // 12, as the //12 note shows. Inserting a name anywhere shifts every later
                    // column by one. That would break alignment with rows built in the old order,
                    // so a new column is safest added at the end.
                    output = new[] {
                                new[]{   //header
                                    "Cable ID", "Tester Type", "Main S/N", "Remote S/N", "Main Adapter", "Remote Adapter", "Main Adapter S/N", "Remote Adapter S/N","SW Version","Test Standard","Limit Version","Cable Type", //12
                                    "Overall Result", "Date", "Time", "Media Type","Calibration Date","Length Meters","Length Feet","Length Result","Prop. Delay","Prop. Delay Result","Project","Site",//24
                                    "Building","Floor","Closet","Rack","Patch","Record Type","Outlet Location","Outlet Type","Outlet ID","Faceplate","Links","Pathway",//36
                                    "User","Service Record","Operator","NVP","Wire Map1","Wire Map2","Delay Skew","Delay Skew Result","Resistance","Resistance Result",//46
                                    "Resistance Unbalanced","Resistance Unbalanced Result","Impedance","Impedance Result","Insertion Loss Margin","Insertion Loss Result",
                                    "NEXT Margin","NEXT Result","PSNEXT Margin","PSNEXT Result","ACR-N Margin","ACR-N Result","PSACR-N Margin","PSACR-N Result","RL Margin",
                                    "RL Result","ACR-F Margin","ACR-F Result","PSACR-F Margin","PSACR-F Result","TCL Margin","TCL Result","CDNEXT Margin","CDNEXT Result","CMRL Margin",
                                    "CMRL Result","ELTCTL Margin","ELTCTL Result","Prop. Delay 12","Prop. Delay 36","Prop. Delay 45","Prop. Delay 78","Resistance 12",
                                    "Resistance 36","Resistance 45","Resistance 78","Insertion Loss 12 Margin","Insertion Loss 12 Value","Insertion Loss 12 Frequency","Insertion Loss 36 Margin",
                                    "Insertion Loss 36 Value","Insertion Loss 36 Frequency","Insertion Loss 45 Margin","Insertion Loss 45 Value","Insertion Loss 45 Frequency",
                                    "Insertion Loss 78 Margin","Insertion Loss 78 Value","Insertion Loss 78 Frequency","NEXT Local 12-36 Margin","NEXT Local 12-36 Value",
                                    "NEXT Local 12-36 Frequency","NEXT Local 12-45 Margin","NEXT Local 12-45 Value","NEXT Local 12-45 Frequency","NEXT Local 12-78 Margin",
                                    "NEXT Local 12-78 Value","NEXT Local 12-78 Frequency","NEXT Local 36-45 Margin","NEXT Local 36-45 Value","NEXT Local 36-45 Frequency",
                                    "NEXT Local 36-78 Margin","NEXT Local 36-78 Value","NEXT Local 36-78 Frequency","NEXT Local 45-78 Margin","NEXT Local 45-78 Value",
                                    "NEXT Local 45-78 Frequency","NEXT Remote 12-36 Margin","NEXT Remote 12-36 Value","NEXT Remote 12-36 Frequency",
                                    "NEXT Remote 12-45 Margin","NEXT Remote 12-45 Value","NEXT Remote 12-45 Frequency","NEXT Remote 12-78 Margin",
                                    "NEXT Remote 12-78 Value","NEXT Remote 12-78 Frequency","NEXT Remote 36-45 Margin","NEXT Remote 36-45 Value","NEXT Remote 36-45 Frequency",
                                    "NEXT Remote 36-78 Margin","NEXT Remote 36-78 Value","NEXT Remote 36-78 Frequency","NEXT Remote 45-78 Margin","NEXT Remote 45-78 Value",
                                    "NEXT Remote 45-78 Frequency","PSNEXT Local 12 Margin","PSNEXT Local 12 Value","PSNEXT Local 12 Frequency",
                                    "PSNEXT Local 36 Margin","PSNEXT Local 36 Value","PSNEXT Local 36 Frequency","PSNEXT Local 45 Margin","PSNEXT Local 45 Value",
                                    "PSNEXT Local 45 Frequency","PSNEXT Local 78 Margin","PSNEXT Local 78 Value","PSNEXT Local 78 Frequency","PSNEXT Remote 12 Margin",
                                    "PSNEXT Remote 12 Value","PSNEXT Remote 12 Frequency","PSNEXT Remote 36 Margin","PSNEXT Remote 36 Value","PSNEXT Remote 36 Frequency",
                                    "PSNEXT Remote 45 Margin","PSNEXT Remote 45 Value","PSNEXT Remote 45 Frequency","PSNEXT Remote 78 Margin","PSNEXT Remote 78 Value",
                                    "PSNEXT Remote 78 Frequency","ACR-N Local 12-36 Margin","ACR-N Local 12-36 Value","ACR-N Local 12-36 Frequency",
                                    "ACR-N Local 12-45 Margin","ACR-N Local 12-45 Value","ACR-N Local 12-45 Frequency","ACR-N Local 12-78 Margin",
                                    "ACR-N Local 12-78 Value","ACR-N Local 12-78 Frequency","ACR-N Local 36-45 Margin","ACR-N Local 36-45 Value","ACR-N Local 36-45 Frequency",
                                    "ACR-N Local 36-78 Margin","ACR-N Local 36-78 Value","ACR-N Local 36-78 Frequency","ACR-N Local 45-78 Margin","ACR-N Local 45-78 Value",
                                    "ACR-N Local 45-78 Frequency","ACR-N Remote 12-36 Margin","ACR-N Remote 12-36 Value","ACR-N Remote 12-36 Frequency",
                                    "ACR-N Remote 12-45 Margin","ACR-N Remote 12-45 Value","ACR-N Remote 12-45 Frequency","ACR-N Remote 12-78 Margin",
                                    "ACR-N Remote 12-78 Value","ACR-N Remote 12-78 Frequency","ACR-N Remote 36-45 Margin","ACR-N Remote 36-45 Value","ACR-N Remote 36-45 Frequency",
                                    "ACR-N Remote 36-78 Margin","ACR-N Remote 36-78 Value","ACR-N Remote 36-78 Frequency","ACR-N Remote 45-78 Margin","ACR-N Remote 45-78 Value",
                                    "ACR-N Remote 45-78 Frequency","PSACR-N Local 12 Margin","PSACR-N Local 12 Value","PSACR-N Local 12 Frequency",
                                    "PSACR-N Local 36 Margin","PSACR-N Local 36 Value","PSACR-N Local 36 Frequency","PSACR-N Local 45 Margin","PSACR-N Local 45 Value",
                                    "PSACR-N Local 45 Frequency","PSACR-N Local 78 Margin","PSACR-N Local 78 Value","PSACR-N Local 78 Frequency","PSACR-N Remote 12 Margin",
                                    "PSACR-N Remote 12 Value","PSACR-N Remote 12 Frequency","PSACR-N Remote 36 Margin","PSACR-N Remote 36 Value","PSACR-N Remote 36 Frequency",
                                    "PSACR-N Remote 45 Margin","PSACR-N Remote 45 Value","PSACR-N Remote 45 Frequency","PSACR-N Remote 78 Margin","PSACR-N Remote 78 Value",
                                    "PSACR-N Remote 78 Frequency","RL Local 12 Margin","RL Local 12 Value","RL Local 12 Frequency","RL Local 36 Margin","RL Local 36 Value",
                                    "RL Local 36 Frequency","RL Local 45 Margin","RL Local 45 Value","RL Local 45 Frequency","RL Local 78 Margin","RL Local 78 Value",
                                    "RL Local 78 Frequency","RL Remote 12 Margin","RL Remote 12 Value","RL Remote 12 Frequency","RL Remote 36 Margin","RL Remote 36 Value",
                                    "RL Remote 36 Frequency","RL Remote 45 Margin","RL Remote 45 Value","RL Remote 45 Frequency","RL Remote 78 Margin","RL Remote 78 Value",
                                    "RL Remote 78 Frequency","ACR-F Local 12-36 Margin","ACR-F Local 12-36 Value","ACR-F Local 12-36 Frequency",
                                    "ACR-F Local 12-45 Margin","ACR-F Local 12-45 Value","ACR-F Local 12-45 Frequency","ACR-F Local 12-78 Margin",
                                    "ACR-F Local 12-78 Value","ACR-F Local 12-78 Frequency","ACR-F Local 36-12 Margin","ACR-F Local 36-12 Value","ACR-F Local 36-12 Frequency",
                                    "ACR-F Local 36-45 Margin","ACR-F Local 36-45 Value","ACR-F Local 36-45 Frequency","ACR-F Local 36-78 Margin","ACR-F Local 36-78 Value",
                                    "ACR-F Local 36-78 Frequency","ACR-F Local 45-12 Margin","ACR-F Local 45-12 Value","ACR-F Local 45-12 Frequency",
                                    "ACR-F Local 45-36 Margin","ACR-F Local 45-36 Value","ACR-F Local 45-36 Frequency","ACR-F Local 45-78 Margin","ACR-F Local 45-78 Value",
                                    "ACR-F Local 45-78 Frequency","ACR-F Local 78-12 Margin","ACR-F Local 78-12 Value","ACR-F Local 78-12 Frequency",
                                    "ACR-F Local 78-36 Margin","ACR-F Local 78-36 Value","ACR-F Local 78-36 Frequency","ACR-F Local 78-45 Margin","ACR-F Local 78-45 Value",
                                    "ACR-F Local 78-45 Frequency","ACR-F Remote 12-36 Margin","ACR-F Remote 12-36 Value","ACR-F Remote 12-36 Frequency",
                                    "ACR-F Remote 12-45 Margin","ACR-F Remote 12-45 Value","ACR-F Remote 12-45 Frequency","ACR-F Remote 12-78 Margin",
                                    "ACR-F Remote 12-78 Value","ACR-F Remote 12-78 Frequency","ACR-F Remote 36-12 Margin","ACR-F Remote 36-12 Value","ACR-F Remote 36-12 Frequency",
                                    "ACR-F Remote 36-45 Margin","ACR-F Remote 36-45 Value","ACR-F Remote 36-45 Frequency","ACR-F Remote 36-78 Margin","ACR-F Remote 36-78 Value",
                                    "ACR-F Remote 36-78 Frequency","ACR-F Remote 45-12 Margin","ACR-F Remote 45-12 Value","ACR-F Remote 45-12 Frequency",
                                    "ACR-F Remote 45-36 Margin","ACR-F Remote 45-36 Value","ACR-F Remote 45-36 Frequency","ACR-F Remote 45-78 Margin","ACR-F Remote 45-78 Value",
                                    "ACR-F Remote 45-78 Frequency","ACR-F Remote 78-12 Margin","ACR-F Remote 78-12 Value","ACR-F Remote 78-12 Frequency",
                                    "ACR-F Remote 78-36 Margin","ACR-F Remote 78-36 Value","ACR-F Remote 78-36 Frequency","ACR-F Remote 78-45 Margin",
                                    "ACR-F Remote 78-45 Value","ACR-F Remote 78-45 Frequency","PSACR-F Local 12 Margin","PSACR-F Local 12 Value",
                                    "PSACR-F Local 12 Frequency","PSACR-F Local 36 Margin","PSACR-F Local 36 Value","PSACR-F Local 36 Frequency",
                                    "PSACR-F Local 45 Margin","PSACR-F Local 45 Value","PSACR-F Local 45 Frequency","PSACR-F Local 78 Margin","PSACR-F Local 78 Value",
                                    "PSACR-F Local 78 Frequency","PSACR-F Remote 12 Margin","PSACR-F Remote 12 Value","PSACR-F Remote 12 Frequency",
                                    "PSACR-F Remote 36 Margin","PSACR-F Remote 36 Value","PSACR-F Remote 36 Frequency","PSACR-F Remote 45 Margin",
                                    "PSACR-F Remote 45 Value","PSACR-F Remote 45 Frequency","PSACR-F Remote 78 Margin","PSACR-F Remote 78 Value",
                                    "PSACR-F Remote 78 Frequency","No. of Connections","No. of Splices","Fiber Loss Margin","Fiber Loss Result",
                                    "Loss WL1 Wavelength","Loss WL2 Wavelength",
                                    "F1W1 L -> R Margin","F1W1 L -> R Loss","F1W1 L -> R Limit","F1Wl L -> R Ref","F1W1 R-> L Margin","F1W1 R -> L Loss",
                                    "F1W1 R -> L Limit","F1Wl R -> L Ref","F2W1 L -> R Margin","F2W1 L -> R Loss","F2W1 L -> R Limit","F2Wl L -> R Ref",
                                    "F2W1 R -> L Margin","F2W1 R -> L Loss","F2W1 R -> L Limit","F2Wl R -> L Ref","F1W2 L -> R Margin","F1W2 L -> R Loss",
                                    "F1W2 L -> R Limit","F1W2 L -> R Ref","F1W2 R -> L Margin","F1W2 R -> L Loss","F1W2 R -> L Limit","F1W2 R -> L Ref",
                                    "F2W2 L -> R Margin","F2W2 L -> R Loss","F2W2 L -> R Limit","F2W2 L -> R Ref","F2W2 R -> L Margin","F2W2 R -> L Loss",
                                    "F2W2 R -> L Limit","F2W2 R -> L Ref","Power Wavelength End1 WL1","Power End1 WL1","Power Wavelength End1 WL2",
                                    "Power End1 WL2","Power Wavelength End2 WL1","Power End2 WL1","Power Wavelength End2 WL2","Power End2 WL2",
                                    "Referenced Polarity","Measured Polarity","Polarity Result" ,"Set Reference Date","Length(m)","Length Limit(m)","Reference Scheme",
                                    "WaveLength 1 (nm)","WaveLength 1 Worst Local (Rx) Channel","WaveLength 1 Reference Value(dB)","WaveLength 1 Worst Loss(dB)",
                                    "WaveLength 1 Worst Margin(dB)","WaveLength 2  (nm)","WaveLength 2 Worst Local (Rx) Channel","WaveLength 2 Reference Value(dB)",
                                    "WaveLength 2 Worst Loss(dB)","WaveLength 2  Worst Margin(dB)",

                                } };

                    //append data
                    for (int i = 0; i < output.GetLength(0); i++)
                    {
                        // Writes the final header line for the non-2 fiber case, after which the
                        // method returns with `sb` ending in a newline. Every path through the
                        // layout and format checks reaches exactly one of the four join loops. So
                        // each call adds exactly one header line, never zero and never more than
                        // one. The method does not check whether `format` was ever set. An unset
                        // enum defaults to its zero value, and unless that value is one of the two
                        // copper options, it is handled as fiber.
                        sb.AppendLine(String.Join(delimiter, output[i]));
                    }
                }
            }
        }
    }
}
