using System;
using eXport.APIs.ReportModule.PDF;
using eXport.Structure;
using System.Collections.Generic;
using System.Text;
using eXport.APIs.InterfaceModule;
using System.IO;
using System.Globalization;
using System.Xml.XPath;
using ResultType = eXport.Structure.CommonStructure.ResultType;


namespace eXport.APIs.PostProcessingModule
{
    /// <summary>
    /// Holds only static methods and constants, so results depend entirely on the arguments and on
    /// fields that convertCopperCSVtoStructure or other callers have already filled in the
    /// structures passed in.
    /// </summary>
    internal class CopperPostProcessing    
    {

        public  const double M2FT_CONSTANT = 3.28;
        public  const double LIGHT_VELOCITY = 300000000.0;
        /// <summary>
        /// Pair tags that are matched as substrings of pair-list strings.
        /// convertCopperCSVtoStructure writes them space-separated, for example "P12 P36 P45 P78",
        /// and getPSValidity and getPairWiseWorstValue test for them with a case-sensitive
        /// Contains.
        /// </summary>
        public const string P12 = "P12";
        public const string P36 = "P36";
        public const string P45 = "P45";
        public const string P78 = "P78";
        /// <summary>
        /// Calculate Power Sum Value
        /// </summary>
        /// <param name="disturber_1"></param>
        /// <param name="valid_1"></param>
        /// <param name="disturber_2"></param>
        /// <param name="valid_2"></param>
        /// <param name="disturber_3"></param>
        /// <param name="valid_3"></param>
        /// <returns></returns>
		public static float powerSumCalc(float disturber_1, bool valid_1, float disturber_2, bool valid_2, float disturber_3, bool valid_3)
        {
			// Disturbers are summed as linear power, not in dB. Each valid value x adds
			// 10^(-x/10), so two valid disturbers of 40 dB each give 0.0001 + 0.0001 = 0.0002. A
			// false flag leaves that disturber out entirely.
			float psCalc = 0;

			if (valid_1 == true)
				psCalc += (float)Math.Pow(10, disturber_1 / -10.0);
			if (valid_2 == true)
				psCalc += (float)Math.Pow(10, disturber_2 / -10.0);
			if (valid_3 == true)
				psCalc += (float)Math.Pow(10, disturber_3 / -10.0);

			// Converts the linear sum back to dB. A sum of 0.0002 gives -10 * log10(0.0002) ≈
			// 36.99 dB, about 3 dB below either disturber alone. With no valid disturber the sum
			// stays 0, Math.Log10 returns negative infinity, and the result is positive infinity.
			psCalc = (float)(-10.0 *Math.Log10(psCalc)); 
			return psCalc;
		}


		/// <summary>
		/// Get First IL 3dB Frequency
		/// </summary>
		/// <param name="IL_pair_12"></param>
		/// <param name="IL_pair_36"></param>
		/// <param name="IL_pair_45"></param>
		/// <param name="IL_pair_78"></param>
		/// <param name="total_freq_points"></param>
		/// <returns></returns>
		public static int getIL3dB(float[] IL_pair_12, float[] IL_pair_36, float[] IL_pair_45, float[] IL_pair_78,int total_freq_points)
		{
			// Scans the points in order and stops at the first one where any of the four pairs has
			// insertion loss above 3.0, so the lowest such index is returned. Each array must hold
			// at least total_freq_points entries. For example, if pair 36 reads 2.9 at index 10
			// and 3.1 at index 11, and no other pair crossed earlier, the result is 11.
			for (int i = 0; i < total_freq_points; i++)
			{
				if(IL_pair_12[i] > 3.0 ||IL_pair_36[i] > 3.0 ||IL_pair_45[i] > 3.0 ||IL_pair_78[i] > 3.0)
				{
					return i;
				}
			}
            // When no pair exceeds 3.0 the last index is returned, which a caller cannot tell
            // apart from a crossing at the final point. With total_freq_points of 0 the loop never
            // runs and the result is -1.
            return total_freq_points - 1;
		}

        /// <summary>
        /// Get First IL 4dB Frequency
        /// </summary>
        /// <param name="IL_pair_12"></param>
        /// <param name="IL_pair_36"></param>
        /// <param name="IL_pair_45"></param>
        /// <param name="IL_pair_78"></param>
        /// <param name="total_freq_points"></param>
        /// <returns></returns>
        public static int getIL4dB(float[] IL_pair_12, float[] IL_pair_36, float[] IL_pair_45, float[] IL_pair_78, int total_freq_points)
        {
            // Same scan as getIL3dB with a 4.0 threshold. A value of exactly 4.0 does not count,
            // because the comparison is strict.
            for (int i = 0; i < total_freq_points; i++)
            {
                if (IL_pair_12[i] > 4.0 || IL_pair_36[i] > 4.0 || IL_pair_45[i] > 4.0 || IL_pair_78[i] > 4.0)
                {
                    return i;
                }
            }
            // Falls back to the last index, or -1 when there are no points, exactly as in
            // getIL3dB.
            return total_freq_points - 1;
        }

        /// <summary>
        /// Get Worst Propagation Delay
        /// </summary>
        /// <param name="pair_12"></param>
        /// <param name="pair_36"></param>
        /// <param name="pair_45"></param>
        /// <param name="pair_78"></param>
        public static uint getWorstPropDelay(uint pair_12, uint pair_36, uint pair_45, uint pair_78)
        {
            // Sorting ascending and taking the last element gives the largest of the four delays.
            // For 512, 530, 498 and 521 the result is 530. Only the value is returned, so it does
            // not matter which pair held it or whether two pairs share it.
            List<uint> data_list = new List<uint>();
            data_list.Add(pair_12);
            data_list.Add(pair_36);
            data_list.Add(pair_45);
            data_list.Add(pair_78);
            data_list.Sort();
            return data_list[data_list.Count -1];
        }

        /// <summary>
        /// Get Propagation Delay Result Type
        /// </summary>
        /// <param name="PD_pair_12"></param>
        /// <param name="PD_pair_36"></param>
        /// <param name="PD_pair_45"></param>
        /// <param name="PD_pair_78"></param>
        /// <param name="PD_delay_skew"></param>
        /// <returns>Result Type of Propagation Delay</returns>
        public static ResultType getPropDelayResult(ResultType PD_pair_12, ResultType PD_pair_36, ResultType PD_pair_45, ResultType PD_pair_78, ResultType PD_delay_skew)
        {
            // Only the exact FAIL value counts. Any one of the five inputs equal to FAIL gives
            // FAIL, and every other combination gives PASS, including marginal results.
            if (PD_pair_12 == ResultType.FAIL || PD_pair_36 == ResultType.FAIL || PD_pair_45 == ResultType.FAIL || PD_pair_78 == ResultType.FAIL || PD_delay_skew == ResultType.FAIL)
            {
                return ResultType.FAIL;
            }
            return ResultType.PASS;
        }

        /// <summary>
        /// Get Differential ACR-F 
        /// </summary>
        /// <param name="disturber"></param>
        /// <param name="tx_IL"></param>
        /// <param name="rx_IL"></param>
        /// <returns></returns>
        public static float getACRFDiffIL(float disturber, float tx_IL, float rx_IL)
        {
            // Adds the transmit-side insertion loss to the disturber value and subtracts the
            // receive-side one. For disturber 45, tx_IL 2 and rx_IL 3 the result is 44. No
            // clamping or unit conversion is applied.
            return ((float)(disturber + tx_IL - rx_IL));
        }

        /// <summary>
        /// Get ACR-N from Differential NEXT
        /// </summary>
        /// <param name="disturber"></param>
        /// <param name="IL"></param>
        /// <returns></returns>
        public static float getACRNFromNEXT(float disturber, float IL)
        {
            // Subtracts the insertion loss from the disturber value, so 40 and 5 give 35.
            return ((float)(disturber - IL));
        }

        /// <summary>
        /// This function is to get the wiremap image in bitmap
        /// </summary>
        /// <param name="wiremap"></param>
        /// <param name="cablePairing"></param>
        /// <param name="pairingType"></param>
        /// <param name="probeType"></param>
        /// <param name="bshield"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap getWireMapFromResult(CopperStructure.WireMapResult wiremap, string cablePairing, string pairingType, string probeType, int bshield)
        {
            // To reduce Bitmap size, set it to 24 bits per pixel if possible.
            Byte[] bmp_data = new Byte[41328];
            // The buffer size is the stride times the height given to the Bitmap below: 492 bytes
            // per row × 84 rows = 41328. The stride of 492 is 164 pixels × 3 bytes at 24 bits per
            // pixel. The unmanaged block uses the same size, so the copy below fills it exactly.
            IntPtr bmp_ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(41328);
            // The native routine draws into bmp_data from the eighteen pin strings of both ends
            // (eight pins plus the shield on each side), the shield option, and the pairing,
            // cable-pairing and probe names. The managed array has to be allocated to full size
            // before the call.
            DLLInterface.getWireMapBmp(bmp_data, wiremap.wmap_pin1, wiremap.wmap_pin2, wiremap.wmap_pin3, wiremap.wmap_pin4
                , wiremap.wmap_pin5, wiremap.wmap_pin6, wiremap.wmap_pin7, wiremap.wmap_pin8,wiremap.wmap_shield
                , wiremap.wmap_pin1R, wiremap.wmap_pin2R, wiremap.wmap_pin3R, wiremap.wmap_pin4R, wiremap.wmap_pin5R
                , wiremap.wmap_pin6R, wiremap.wmap_pin7R, wiremap.wmap_pin8R, wiremap.wmap_shieldR, bshield, pairingType, cablePairing,probeType);
            // The pixels are copied into unmanaged memory because a Bitmap built from a scan
            // pointer reads its pixels from that memory and does not take a copy. That block must
            // stay allocated for as long as the returned bitmap is in use.
            System.Runtime.InteropServices.Marshal.Copy(bmp_data, 0, bmp_ptr, bmp_data.Length);
            // Width 164, height 84, stride 492, 24-bit RGB. If any of these changes, the
            // 41328-byte buffer size above has to change to stride × height.
            return new System.Drawing.Bitmap(164, 84, 492, System.Drawing.Imaging.PixelFormat.Format24bppRgb, bmp_ptr);
        }

        /// <summary>
        /// This function is to get the wiremap image in string
        /// </summary>
        /// <param name="wiremap"></param>
        public static string getFlukeWireMapFromResult(CopperStructure.WireMapResult wiremap)
        {
            // Produces one character per pin, eight in all. For each pin, the character is the pin
            // number when the string contains R followed by that number, otherwise the string's
            // second character, otherwise a space. None of the eight pin strings may be null,
            // because Contains is called on each. The shield and the R-suffixed remote strings are
            // not read here.
            StringBuilder wireMapString = new StringBuilder();
            // A pin value of "R1 ", as convertCopperCSVtoStructure writes for a passing wiremap,
            // gives '1'. The value "R6 " on pin 1 gives '6' through the Substring branch. An empty
            // or one-character value gives ' '.
            if (wiremap.wmap_pin1.Contains("R1"))
                wireMapString.Append(1);
            else if (wiremap.wmap_pin1.Length > 1)
                wireMapString.Append(wiremap.wmap_pin1.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin2.Contains("R2"))
                wireMapString.Append(2);
            else if (wiremap.wmap_pin2.Length > 1)
                wireMapString.Append(wiremap.wmap_pin2.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin3.Contains("R3"))
                wireMapString.Append(3);
            else if (wiremap.wmap_pin3.Length > 1)
                wireMapString.Append(wiremap.wmap_pin3.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin4.Contains("R4"))
                wireMapString.Append(4);
            else if (wiremap.wmap_pin4.Length > 1)
                wireMapString.Append(wiremap.wmap_pin4.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin5.Contains("R5"))
                wireMapString.Append(5);
            else if (wiremap.wmap_pin5.Length > 1)
                wireMapString.Append(wiremap.wmap_pin5.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin6.Contains("R6"))
                wireMapString.Append(6);
            else if (wiremap.wmap_pin6.Length > 1)
                wireMapString.Append(wiremap.wmap_pin6.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin7.Contains("R7"))
                wireMapString.Append(7);
            else if (wiremap.wmap_pin7.Length > 1)
                wireMapString.Append(wiremap.wmap_pin7.Substring(1, 1));
            else
                wireMapString.Append(" ");
            if (wiremap.wmap_pin8.Contains("R8"))
                wireMapString.Append(8);
            else if (wiremap.wmap_pin8.Length > 1)
                wireMapString.Append(wiremap.wmap_pin8.Substring(1, 1));
            else
                wireMapString.Append(" ");
          
            // A fully straight-through map returns "12345678". Any pin with an empty value shows
            // up as a space in its own position, so the length is always eight.
            return wireMapString.ToString();
        }
        /// <summary>
        /// Derives three groups of flags from one pair-list string. Single-pair flags come from
        /// substring tests. Combination flags are the AND of two single-pair flags. Power-sum flags
        /// also require the list to hold three or more entries. getWorstMarginForPairWise and
        /// getWorstValueForPairWise read the single and combination flags to decide which plots to
        /// skip.
        /// </summary>
        public static PSFourPairsValidity getPSValidity(string noofpairs)
        {
            PSFourPairsValidity validity=new PSFourPairsValidity();
            // Contains is case-sensitive and matches anywhere in the text, so "P12" inside a
            // longer token still counts. noofpairs must not be null.
            if (noofpairs.Contains(P12))
            {
                validity.valid12 = true;
            }
            else
            {
                validity.valid12 = false;
            }
            if (noofpairs.Contains(P36))
            {
                validity.valid36 = true;
            }
            else
            {
                validity.valid36 = false;
            }
            if (noofpairs.Contains(P45))
            {
                validity.valid45= true;
            }
            else
            {
                validity.valid45 = false;
            }
            if (noofpairs.Contains(P78))
            {
                validity.valid78 = true;
            }
            else
            {
                validity.valid78 = false;
            }
            // A combination is valid only when both of its pairs are present. For "P12 P36",
            // valid1236 is the only one of the six combination flags that is true.
            if (validity.valid12 && validity.valid36)
            {
                validity.valid1236= true;
            }
            else
            {
                validity.valid1236 = false;
            }
            if (validity.valid12 && validity.valid45)
            {
                validity.valid1245 = true;
            }
            else
            {
                validity.valid1245 = false;
            }
            if (validity.valid12 && validity.valid78)
            {
                validity.valid1278 = true;
            }
            else
            {
                validity.valid1278 = false;
            }
            if (validity.valid36 && validity.valid45)
            {
                validity.valid3645 = true;
            }
            else
            {
                validity.valid3645 = false;
            }
            if (validity.valid36 && validity.valid78)
            {
                validity.valid3678 = true;
            }
            else
            {
                validity.valid3678 = false;
            }
            if (validity.valid45 && validity.valid78)
            {
                validity.valid4578 = true;
            }
            else
            {
                validity.valid4578 = false;
            }
            // The split counts separators, not words. "P12 P36 P45" splits into 3 parts and
            // enables the power-sum flags, while "P12 P36" splits into 2 and clears them all. Two
            // adjacent spaces count as two separators. The comma split is tested on its own, so
            // "P12, P36, P45" also qualifies.
            if (noofpairs.Split(' ').Length > 2 || noofpairs.Split(',').Length >2 )
            {
                // Inside this branch each power-sum flag simply repeats the matching single-pair
                // test.
                if (noofpairs.Contains(P12))
                {
                    validity.validPS12 = true;
                }
                else
                {
                    validity.validPS12 = false;
                }
                if (noofpairs.Contains(P36))
                {
                    validity.validPS36 = true;
                }
                else
                {
                    validity.validPS36 = false;
                }
                if (noofpairs.Contains(P45))
                {
                    validity.validPS45 = true;
                }
                else
                {
                    validity.validPS45 = false;
                }
                if (noofpairs.Contains(P78))
                {
                    validity.validPS78 = true;
                }
                else
                {
                    validity.validPS78 = false;
                }
            }
            else
            {
                // With fewer than three entries every power-sum flag is false, even for pairs that
                // are present.
                validity.validPS12 = false;
                validity.validPS36 = false;
                validity.validPS45 = false;
                validity.validPS78 = false;
            }
            return validity;
        }
        /// <summary>
        /// This function converts Marginal Pass and Marginal Fail to Pass and Fail
        /// </summary>
        /// <param name="copper_test_result"></param>
        public static void convertMarginalPassFailToRegular(ref CopperStructure.CopperTestResult copper_test_result)
        {
            // Rewrites the overall result and the eight per-test result types in place through
            // ref. wiremap_result and any other result fields keep their marginal values.
            convertMarginalPassFail(ref copper_test_result.copper_summary.overall_result);
            convertMarginalPassFail(ref copper_test_result.copper_summary.ACRF.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.IL.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.NEXT.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.RL.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.PSACRF.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.PSACRN.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.PSNEXT.testResultType);
            convertMarginalPassFail(ref copper_test_result.copper_summary.ACRN.testResultType);
        }

        /// <summary>
        /// This function converts Marginal Pass and Marginal Fail to Pass and Fail
        /// </summary>
        /// <param name="result"></param>
        private static void convertMarginalPassFail(ref ResultType result)
        {
            // Only MPAS and MFAI change. Every other value, including PASS and FAIL, falls through
            // the switch untouched, so a second call has no further effect.
            switch (result)
            {
                case ResultType.MPAS:
                    result = ResultType.PASS;
                    break;
                case ResultType.MFAI:
                    result = ResultType.FAIL;
                    break;
            }
        }

        /// <summary>
        /// This function re-certifies the Copper Test Result when new limit is loaded.
        /// Currently no implementation.
        /// </summary>
        /// <param name="copper_test_result"></param>
        public static CopperStructure.CopperTestResult recertifyCopperTestResult(CopperStructure.CopperTestResult copper_test_result, CopperStructure.TestLimit test_limit)
        {
            return copper_test_result;
        }

        /// <summary>
        /// Convert CSV generated by CopperUSB to Structure
        /// </summary>
        /// <param name="csv_filename"></param>
        /// <returns></returns>
        public static CopperStructure.CopperTestResult convertCopperCSVtoStructure(String csv_filename)
        {
            // Starts from the default structure returned by initStructure. Every array written by
            // index below must already exist in that structure and be long enough for the number
            // of sweep rows in the file.
            CopperStructure.CopperTestResult copper_test_result = CopperStructure.initStructure();
             ASCIIEncoding asc = new ASCIIEncoding();
            StreamReader str = new StreamReader(File.OpenRead(csv_filename));

            // ReadToEnd consumes the whole stream on the first pass, so the loop body runs at most
            // once. An empty file skips the body and returns the default structure.
            while (!str.EndOfStream)
            {
                string txt = str.ReadToEnd();
                if (string.IsNullOrEmpty(txt))
                {
                    continue;
                }
                // Rows are split on the newline character alone. With CRLF line ends, each row's
                // last field keeps a trailing carriage return, which Trim removes, including the
                // Trim inside checkIsNull.
                string[] row = txt.Split('\n');
                // Each header value is taken from column 1 of a fixed row number. Inserting or
                // removing a header row in the export shifts every field after it. The cable label
                // from row 0 is kept untrimmed.
                string[] rowDetails = row[0].Split(',');
                copper_test_result.autotest_info_common.cablelabel = rowDetails[1].ToString();
                rowDetails = row[1].Split(',');
                // Result text is trimmed and then mapped to a ResultType by
                // CommonStructure.getResultTypeFromString.
                copper_test_result.copper_summary.overall_result = CommonStructure.getResultTypeFromString(rowDetails[1].ToString().Trim());
                rowDetails = row[3].Split(',');
                // Runs of three spaces are collapsed to one so the text matches the single-space
                // formats below. The day may have one or two digits, the month has two, and
                // milliseconds follow a colon. ParseExact throws FormatException for any other
                // layout, which ends the import.
                String timestamptxt = rowDetails[1].Trim().ToString().Replace("   ", " ");
                string[] formats = { "d/MM/yyyy HH:mm:ss:fff", "dd/MM/yyyy HH:mm:ss:fff" };
                DateTime timestamp = DateTime.ParseExact(timestamptxt, formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                // The parsed time is stored with DateTime.ToString(), so the stored text follows
                // the current culture, not the layout of the file.
                copper_test_result.autotest_info_common.testtimestamp = timestamp.ToString();
                rowDetails = row[4].Split(',');
                copper_test_result.autotest_info_common.operator_name = rowDetails[1].ToString().Trim();
                rowDetails = row[5].Split(',');
                // The same row 5 value fills both limitstandard and limitname. Further down,
                // limitname decides between the channel and link limit interfaces.
                copper_test_result.autotest_info_common.limitstandard = rowDetails[1].ToString().Trim();
                copper_test_result.autotest_info_common.limitname = rowDetails[1].ToString().Trim();
                rowDetails = row[6].Split(',');
                // cableType must equal "STP" exactly for the shield pin to be set when the wiremap
                // passes further down.
                copper_test_result.autotest_info_common.cableType = rowDetails[1].ToString().Trim();
                rowDetails = row[7].Split(',');
                copper_test_result.autotest_info_common.cableManufacturer = rowDetails[1].ToString().Trim();
                rowDetails = row[8].Split(',');
                copper_test_result.autotest_info_common.cablename = rowDetails[1].ToString().Trim();
                rowDetails = row[9].Split(',');
                copper_test_result.autotest_info_common.connectorType = rowDetails[1].ToString().Trim();
                rowDetails = row[10].Split(',');
                copper_test_result.autotest_info_common.connectorManufacturer = rowDetails[1].ToString().Trim();
                rowDetails = row[11].Split(',');
                copper_test_result.autotest_info_common.connectorName = rowDetails[1].ToString().Trim();
                rowDetails = row[12].Split(',');
                copper_test_result.autotest_info_common.localsoftver = rowDetails[1].ToString().Trim();
                rowDetails = row[13].Split(',');
                // Row 13 supplies both testerType and localtester.
                copper_test_result.autotest_info_common.testerType = rowDetails[1].ToString().Trim();
                copper_test_result.autotest_info_common.localtester = rowDetails[1].ToString().Trim();
                rowDetails = row[14].Split(',');
                copper_test_result.autotest_info_common.localsn = rowDetails[1].ToString().Trim();
                rowDetails = row[15].Split(',');
                copper_test_result.autotest_info_common.remotesn = rowDetails[1].ToString().Trim();
                rowDetails = row[16].Split(',');
                copper_test_result.autotest_info_common.localprobename = rowDetails[1].ToString().Trim();
                rowDetails = row[17].Split(',');
                copper_test_result.autotest_info_common.remoteprobename = rowDetails[1].ToString().Trim();
                rowDetails = row[18].Split(',');
                copper_test_result.autotest_info_common.labelSource = rowDetails[1].ToString().Trim();
                rowDetails = row[19].Split(',');
                copper_test_result.autotest_info_common.sitename = rowDetails[1].ToString().Trim();
                rowDetails = row[20].Split(',');
                // Each location field falls back to a fixed Unspecified label when the file value
                // is empty, a space, or text that trims to "0". Any other value is kept untrimmed.
                copper_test_result.autotest_info_common.building = replaceunspecified(rowDetails[1].ToString(), "Unspecified-Building");
                rowDetails = row[21].Split(',');
                copper_test_result.autotest_info_common.floor = replaceunspecified(rowDetails[1].ToString(), "Unspecified-Floor");
                rowDetails = row[22].Split(',');
                copper_test_result.autotest_info_common.room = replaceunspecified(rowDetails[1].ToString(), "Unspecified-Room");
                rowDetails = row[23].Split(',');
                copper_test_result.autotest_info_common.panel = replaceunspecified(rowDetails[1].ToString(), "Unspecified-Panel");
                // The rack has no row of its own. Passing an empty string makes it always
                // "Unspecified-Rack".
                copper_test_result.autotest_info_common.rack = replaceunspecified("", "Unspecified-Rack");
                rowDetails = row[24].Split(',');
                // Row 38 assigns wiremap_result again further down, so the value left in the
                // structure comes from row 38, not from this row.
                copper_test_result.copper_summary.wiremap_result = CommonStructure.getResultTypeFromString(rowDetails[1].ToString());
                rowDetails = row[25].Split(',');
                // An empty length field gives 0 through checkIsNull, so a missing length cannot be
                // told apart from a zero length.
                copper_test_result.copper_summary.length.f_overall_length = checkIsNull(rowDetails[1].ToString());
                checkIsNull(rowDetails[1].ToString());
                rowDetails = row[26].Split(',');
                // The length unit is stored as read, without trimming.
                copper_test_result.autotest_info_common.lengthUnit = rowDetails[1].ToString();
                rowDetails = row[27].Split(',');
                // Convert.ToInt16 throws FormatException for an empty or non-integer field and
                // OverflowException outside -32768 to 32767. In an unchecked context, a negative
                // number turns into a very large uint through the cast.
                copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.u_pair_12 = (uint)Convert.ToInt16(rowDetails[1].ToString());
                // A nonzero row 27 value adds the bDelayskew bit to copper_parameters. In this
                // method, parameter bits are only ever added with |, never cleared.
                if (checkIsNull(rowDetails[1].ToString()) != 0)
                {
                    copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bDelayskew;
                }
                rowDetails = row[28].Split(',');
                copper_test_result.copper_measurement_data.mis_meas_data.round_trip_delay.ui_delay_skew = (uint)Convert.ToInt16(rowDetails[1].ToString());
                rowDetails = row[29].Split(',');
                // Each worst-margin row is written both to the summary and to its worstPlot copy.
                // Rows 29 to 36 hold, in order, IL, NEXT, RL, ACRN, ACRF, PSNEXT, PSACRN and
                // PSACRF.
                copper_test_result.copper_summary.IL.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.IL.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[30].Split(',');
                copper_test_result.copper_summary.NEXT.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.NEXT.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[31].Split(',');
                copper_test_result.copper_summary.RL.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.RL.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[32].Split(',');
                copper_test_result.copper_summary.ACRN.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.ACRN.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[33].Split(',');
                copper_test_result.copper_summary.ACRF.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.ACRF.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[34].Split(',');
                copper_test_result.copper_summary.PSNEXT.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.PSNEXT.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[35].Split(',');
                copper_test_result.copper_summary.PSACRN.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.PSACRN.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[36].Split(',');
                copper_test_result.copper_summary.PSACRF.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                copper_test_result.copper_summary.PSACRF.worstPlot.f_worst_margin = checkIsNull(rowDetails[1].ToString());
                rowDetails = row[37].Split(',');
                // The NVP value follows the same Convert.ToInt16 rules as the delay rows, so an
                // empty field throws FormatException.
                copper_test_result.autotest_info_copper.cableNVP = Convert.ToInt16(rowDetails[1].ToString());
                rowDetails = row[38].Split(',');
                // Only a PASS result fills in a straight-through map. Any other result leaves the
                // wiremap pins and code as initStructure set them, and bWiremap is not added.
                copper_test_result.copper_summary.wiremap_result = CommonStructure.getResultTypeFromString(rowDetails[1].ToString().Trim());
                if (copper_test_result.copper_summary.wiremap_result == ResultType.PASS)
                {
                     copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bWiremap;
                    copper_test_result.copper_summary.wiremap.wiremap_code = CopperStructure.WiremapCode.OK1;
                    // Each "Rn " value keeps its trailing space. The wiremap string builder in
                    // this class checks only Contains, so this map renders as "12345678".
                    copper_test_result.copper_summary.wiremap.wmap_pin1 = "R1 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin2 = "R2 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin3 = "R3 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin4 = "R4 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin5 = "R5 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin6 = "R6 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin7 = "R7 ";
                    copper_test_result.copper_summary.wiremap.wmap_pin8 = "R8 ";
                    // ToUpper makes the connector test case-insensitive, while cableType must
                    // match "STP" exactly. In every other case the shield string is set to empty.
                    if (copper_test_result.autotest_info_common.cableType == "STP" && copper_test_result.autotest_info_common.connectorType.ToUpper()=="SHIELDED")
                    {
                        copper_test_result.copper_summary.wiremap.wmap_shield = "R9 ";
                    }
                    else
                    {
                        copper_test_result.copper_summary.wiremap.wmap_shield = "";
                    }
                }
                Int32 rw = 44;
                Int32 i_test_limit = 0;
                Int32 coltest_all_limit_freq = 0;
                int i_limit_ColNo = 0;
                string no_of_pair = "";
                // The pairing name is fixed for every imported file and is not read from it.
                copper_test_result.autotest_info_copper.cablepairing = "T568B";
                // Which pairs exist is decided from the first sweep row only. A pair is listed
                // when its insertion-loss column (columns 2 to 5) is not the empty string, so a
                // field holding only a space still counts. Filled columns 2 and 3 give "P12 P36".
                // If column 2 is empty, the list starts with a space, for example " P36 P45".
                rowDetails = row[44].Split(',');
                if (rowDetails[2].ToString() != "")
                {
                    no_of_pair = CopperPostProcessing.P12;
                }
                if (rowDetails[3].ToString() != "")
                {
                    no_of_pair = no_of_pair + " P36";
                }
                if (rowDetails[4].ToString() != "")
                {
                    no_of_pair = no_of_pair + " P45";
                }
                if (rowDetails[5].ToString() != "")
                {
                    no_of_pair = no_of_pair + " P78";
                }
                // Sweep rows run from row 44 to the second-to-last element of the split, so rows
                // 39 to 43 are never read. With a trailing newline, the skipped last element is
                // the empty text after it. Each row becomes one point at index i_test_limit.
                for (rw = 44; rw < row.Length - 1; rw++)
                {
                    rowDetails = row[rw].Split(',');
                    // i_limit_ColNo is reset on each row and kept equal to the column about to be
                    // read. Each guard rowDetails.Length > i_limit_ColNo therefore checks that
                    // that column exists. A short row leaves its remaining slots at the values
                    // they already held.
                    i_limit_ColNo = 0;
					// The frequency column is scaled by 1000 and stored as an integer, for example
					// "250.5" gives 250500. Readers multiply by 0.001 to get it back.
					// The frequency is read with the invariant culture, like every other value.
					coltest_all_limit_freq = Convert.ToInt32(Convert.ToDecimal(rowDetails[0].ToString(), CultureInfo.InvariantCulture) * 1000);
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // The frequency is stored whenever column 0 exists, independent of the
                        // later columns.
                        copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[i_test_limit] = coltest_all_limit_freq;
                    }
                    // Column layout of a sweep row: 0 frequency; 1 IL limit and 2-5 local IL for
                    // four pairs; 6 RL limit, 7-10 local RL and 11-14 remote RL; 15 NEXT limit,
                    // 16-21 local and 22-27 remote NEXT for six combinations; 28 PSNEXT limit and
                    // 29-36; 37 ACRF limit, 38-49 local and 50-61 remote for twelve combinations;
                    // 62 PSACRF limit and 63-70; 71 ACRN limit and 72-83; 84 PSACRN limit and
                    // 85-92; 93-96 DC resistance for each pair.
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // A nonzero IL limit in any sweep row adds bIL. This read comes before the
                    // length guard, so column 1 has to exist in every row.
                    if (checkIsNull(rowDetails[1].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bIL;
                    }
                    // Assigned on every row, always with the same list built from row 44.
                    copper_test_result.autotest_info_copper.cableNoOfPairs = no_of_pair;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // Limit curves go into updated_limit and measurements into local_meas_data
                        // or remote_meas_data, all at the same index, so limits and data line up
                        // point for point.
                        copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[1].ToString());
                    }
                        i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[2].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[3].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[4].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[5].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.updated_limit.Limits_ReturnLoss.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[6].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // A nonzero RL limit in column 6 adds bRL. Like the other parameter checks, it
                    // reads its column without a length guard.
                    if (checkIsNull(rowDetails[6].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bRL;
                    }
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[7].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[8].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[9].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.RL.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[10].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[11].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[12].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[13].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)

                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.RL.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[14].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // The NEXT limit sits in column 15, and a nonzero value adds bNEXT just
                        // below.
                        copper_test_result.updated_limit.Limits_Next.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[15].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (checkIsNull(rowDetails[15].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bNEXT;
                    }
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // NEXT data fills pair_combo slots 0 to 5 in file order, local from
                        // columns 16-21, then remote from columns 22-27.
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[16].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[17].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[18].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[19].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[20].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.NEXT.pair_combo[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[21].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[22].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[23].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[24].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[25].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[26].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.NEXT.pair_combo[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[27].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // The PSNEXT limit in column 28 both fills the limit curve and, when
                        // nonzero, adds bPSNEXT.
                        copper_test_result.updated_limit.Limits_PsNext.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[28].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (checkIsNull(rowDetails[28].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bPSNEXT;
                    }

                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // Power-sum curves are stored per pair in pair_wise slots 0 to 3, not per
                        // combination.
                        copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[29].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[30].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[31].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[32].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[33].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[34].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[35].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSNEXT.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[36].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.updated_limit.Limits_Acrf.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[37].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (checkIsNull(rowDetails[37].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bACRF;
                    }

                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // ACRF uses twelve pair_combo_acrf slots per end: columns 38-49 for local
                        // and 50-61 for remote.
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[38].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[39].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[40].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[41].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[42].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[43].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[44].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[45].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[46].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[47].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[48].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[49].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[50].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[51].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[52].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[53].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[54].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[55].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[6].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[56].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[7].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[57].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[8].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[58].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[9].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[59].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[10].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[60].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRF.pair_combo_acrf[11].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[61].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.updated_limit.Limits_PsAcrf.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[62].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // A nonzero PSACRF limit in column 62 adds bPSACRF.
                    if (checkIsNull(rowDetails[62].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bPSACRF;
                    }
                        
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[63].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[64].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[65].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRF.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[66].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[67].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[68].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[69].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRF.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[70].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.updated_limit.Limits_AcrN.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[71].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // A nonzero ACRN limit in column 71 adds bACRN.
                    if (checkIsNull(rowDetails[71].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bACRN;
                    }
                        
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[72].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[73].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[74].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[75].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[76].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.ACRN.pair_combo[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[77].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[78].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[79].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[80].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[81].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[4].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[82].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.ACRN.pair_combo[5].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[83].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.updated_limit.Limits_PsAcrN.f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[84].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // A nonzero PSACRN limit in column 84 adds bPSACRN.
                    if (checkIsNull(rowDetails[84].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bPSACRN;
                    }

                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[85].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[86].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[87].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.local_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[88].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[0].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[89].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[1].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[90].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[2].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[91].ToString());
                    }

                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.remote_meas_data.PSACRN.pair_wise[3].f_pair_data_points[i_test_limit] = checkIsNull(rowDetails[92].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    // Unlike the other flags, bLoopResistance is keyed on the first resistance
                    // value itself (column 93), which has no limit column. Because that column is
                    // read without a guard, every sweep row needs at least 94 fields.
                    if (checkIsNull(rowDetails[93].ToString()) != 0)
                    {
                        copper_test_result.copper_summary.copper_parameters = copper_test_result.copper_summary.copper_parameters | CopperStructure.CopperTestParameter.bLoopResistance;
                    }

                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        // DC resistance is one value per pair, not a curve. Each row overwrites
                        // it, so the last sweep row's values remain.
                        copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12 = checkIsNull(rowDetails[93].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36 = checkIsNull(rowDetails[94].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45 = checkIsNull(rowDetails[95].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;
                    if (rowDetails.Length > i_limit_ColNo)
                    {
                        copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78 = checkIsNull(rowDetails[96].ToString());
                    }
                    i_limit_ColNo = i_limit_ColNo + 1;

                    // Recomputed on every row as the sum of the four pair resistances, so the
                    // stored total matches the last row. For example, 2.1 + 2.0 + 2.2 + 2.1 gives
                    // 8.4.
                    copper_test_result.copper_summary.f_overall_resistance = copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_12 + copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_36 + copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_45 + copper_test_result.copper_measurement_data.mis_meas_data.DC_resistance.f_pair_78;
                    // The shared point index advances only after every column of the row has been
                    // stored at the current index.
                    i_test_limit = i_test_limit + 1;
                }
                // The last row's scaled frequency becomes the maximum limit frequency, truncated
                // toward zero: 250500 × 0.001 = 250.5 is stored as 250. With no sweep rows it is
                // 0. getPairWiseWorstValue stops at points above this value, so in that example
                // the 250.5 point itself is excluded.
                copper_test_result.updated_limit.i_max_limit_freq = (int)(coltest_all_limit_freq * 0.001);
                // The test is case-sensitive: only a limit name containing "Channel" selects the
                // channel interface, and every other name selects the link interface.
                if (copper_test_result.autotest_info_common.limitname.Contains("Channel"))
                {
                    copper_test_result.updated_limit.LimitInterface = CopperStructure.TestLimitInterface.Limit_Channel;
                }
                else
                {
                    copper_test_result.updated_limit.LimitInterface = CopperStructure.TestLimitInterface.Limit_Link;
                }
                // These three limits receive fixed values whatever the file contains.
                copper_test_result.limit_ldi.Limit_delay_skew = 50;
                copper_test_result.limit_ldi.Limit_loop_resistance = 21;
                copper_test_result.limit_ldi.Limit_delay = 555;
                // The point count equals the number of rows stored. For example, 500
                // sweep rows give 500.
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display = i_test_limit;
                copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts = i_test_limit;
            }
            str.Close();
            return copper_test_result;
        }

        /// <summary>
        /// Convert a CSV value to float, an empty value gives 0
        /// </summary>
        /// <param name="test_result_values"></param>
        /// <returns></returns>
        private static float checkIsNull(String test_result_values)
        {
            float checkNull;
            // Trimming first makes whitespace-only input, including a lone carriage return, count
            // as empty and give 0. Any other text goes to float.Parse with the invariant culture,
            // so "-12.5" gives -12.5 on any machine, while "n/a" throws FormatException.
            test_result_values = test_result_values.Trim();

            if ((test_result_values.ToString() == " ") || (test_result_values.ToString() == ""))
            {
                checkNull = 0;
            }
            else
            {
                checkNull = (float)(float.Parse(test_result_values, CultureInfo.InvariantCulture));
            }

            return checkNull;

        }

        /// <summary>
        /// Returns replacevalue for an empty string, a single space, or any text that trims to "0",
        /// such as " 0 ". Otherwise the input comes back untrimmed, so "Lab " stays "Lab ". A null
        /// input throws NullReferenceException.
        /// </summary>
        private static string replaceunspecified(string test_result_values, string replacevalue)
        {
            string checkNull;
            if ((test_result_values.ToString() == " ") || (test_result_values.ToString() == "") || test_result_values.ToString().Trim() == "0")
            {
                checkNull = replacevalue;
            }
            else
            {
                checkNull = test_result_values;
            }

            return checkNull;

        }


		/// <summary>
		/// Check Version
		/// </summary>
		/// <param name="current_version"></param>
		/// <param name="device_version"></param>
		/// <returns></returns>
		public static bool checkVersion(String current_version, String device_version)
		{
			try
			{
				// Dots are removed and the shorter string is padded with trailing zeros until both
				// have the same length, then the two are compared as integers. "1.2" against
				// "1.10" becomes 12 against 110, padded to 120 against 110, so the result is true.
				current_version = current_version.Replace(".", "");
				device_version = device_version.Replace(".", "");

				while (current_version.Length != device_version.Length)
				{
					if (current_version.Length > device_version.Length)
					{
						device_version = device_version.Insert(device_version.Length, "0");
					}
					else if (current_version.Length < device_version.Length)
					{
						current_version = current_version.Insert(current_version.Length, "0");
					}
				}

				// Returns false when current is less than or equal to device, and true only when
				// current is strictly greater. "2.0" against "2.0" gives false.
				if (int.Parse(current_version) <= int.Parse(device_version))
				{
					return false;
				}

				return true;

			}
			catch (Exception)
			{
			}
			// Reached after any exception above, such as a null argument, non-digit text, or a
			// number too large for int. A failed comparison therefore reports true, the same
			// answer as a newer current version.
			return true;
		}

        public static double calculateRLZin(double data, double phase)
        {
            // data is read as a dB value and phase in radians (Math.Cos). r = cos(phase) ×
            // 10^(-data/20), and the result is 100 × (1 + r) / (1 − r). For data 20 and phase 0, r
            // = 0.1 and the result is 100 × 1.1 / 0.9 ≈ 122.2. For data 0 and phase 0, the
            // denominator is 0 and the result is positive infinity.
            return (100 * ((1 + Math.Cos(phase) * Math.Pow(10, -(data / 20))) / (1 - Math.Cos(phase) * Math.Pow(10, -(data / 20)))));
        }

        public static int getWorstMarginFreqIndex(CopperStructure.TestResultWorstMargin worst_result, int no_pairwise)
        {
            // Scans plots 0 to no_pairwise − 1 at both ends and returns the frequency index stored
            // with the smallest margin. The loop runs through a parallel For, but every comparison
            // holds the lock, so the shared worst_margin and i_worst_margin change one plot at a
            // time.
            int i_worst_margin = 0;
            float worst_margin = float.MaxValue;
            object sync_root = new object();
            Uk.Org.Adcock.Parallel.Parallel.For(0, no_pairwise, delegate(int no_pair)
            {
                lock (sync_root)
                {
                    // Strict < keeps the first minimum seen. Parallel iterations can run in any
                    // order, so the winner among equal margins in different plots is not fixed.
                    // Within one plot, Local is compared before Remote, so a tie goes to Local.
                    if (worst_result.Local.f_worst_margin_per_plot[no_pair] < worst_margin)
                    {
                        worst_margin = worst_result.Local.f_worst_margin_per_plot[no_pair];
                        i_worst_margin = worst_result.Local.i_worst_margin_freq_per_plot[no_pair];
                    }
                    if (worst_result.Remote.f_worst_margin_per_plot[no_pair] < worst_margin)
                    {
                        worst_margin = worst_result.Remote.f_worst_margin_per_plot[no_pair];
                        i_worst_margin = worst_result.Remote.i_worst_margin_freq_per_plot[no_pair];
                    }
                }
            });
            // When no_pairwise is 0 nothing is compared. The assertion then reports through the
            // trace listeners, and the method still returns index 0.
            System.Diagnostics.Trace.Assert(worst_margin != float.MaxValue, "No worst margin data available");
            return i_worst_margin;
        }

        public static int getWorstMarginFreqIndex(CopperStructure.WorstMarginPerPlot worst_result, int no_pairwise)
        {
            int i_worst_margin = 0;
            float worst_margin = float.MaxValue;
            object sync_root = new object();
            Uk.Org.Adcock.Parallel.Parallel.For(0, no_pairwise, delegate(int no_pair)
            {
                lock (sync_root)
                {
                    // Only the first no_pairwise entries are read. Arrays built by
                    // calculateWorstMarginForPairWise hold twelve slots, and any unused ones are
                    // zero, so no_pairwise must not exceed the number of plots actually filled, or
                    // a zero margin would win.
                    if (worst_result.f_worst_margin_per_plot[no_pair] < worst_margin)
                    {
                        worst_margin = worst_result.f_worst_margin_per_plot[no_pair];
                        i_worst_margin = worst_result.i_worst_margin_freq_per_plot[no_pair];
                    }
                }
            });
            // As in the overload above, an empty range triggers the assertion and returns 0.
            System.Diagnostics.Trace.Assert(worst_margin != float.MaxValue, "No worst margin data available");
            return i_worst_margin;
        }

        public static void getPairWiseWorstValue(CopperStructure.CopperTestResult copper_test_result, out string worst_pair, out double worst_value, out float worst_limit, out double worst_margin,out double worst_freq)
        {
            // The outputs start as sentinels: an empty pair name, double.MinValue for the value,
            // and NaN for limit, margin and frequency. They keep these values when no point
            // qualifies.
            worst_pair = string.Empty;
            worst_value = double.MinValue;
            worst_limit = float.NaN;
            worst_margin = double.NaN;
            worst_freq = double.NaN;
            // Walks the displayed points in order and stops at the first one whose frequency,
            // scaled back by 0.001, is above i_max_limit_freq. With a limit of 250, a point stored
            // as 250500 (250.5) ends the scan.
            for (int sweepFreqIndex = 0; sweepFreqIndex < copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_total_freq_pts_display; sweepFreqIndex++)
            {
                if (copper_test_result.updated_limit.i_max_limit_freq < (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[sweepFreqIndex] * 0.001)) { break; }
                // Only pairs whose tag appears in cableNoOfPairs compete. A larger local
                // insertion-loss value replaces the current worst, compared against the rounded
                // value stored earlier. At each point the pairs are checked in the order 12, 36,
                // 45, 78, so an equal value never displaces an earlier one.
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains(CopperPostProcessing.P12) && worst_value < copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[sweepFreqIndex])
                {
                    // Rounded to two decimals with midpoints away from zero, so 18.456 becomes
                    // 18.46.
                    worst_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[0].f_pair_data_points[sweepFreqIndex], 2, MidpointRounding.AwayFromZero));
                    // The enum member name without its "PAIR_" prefix, so PAIR_12 becomes "12".
                    worst_pair = CopperStructure.PairwiseRF.PAIR_12.ToString().Replace("PAIR_","");
                    worst_limit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[sweepFreqIndex];
                    // The margin is the limit minus the rounded value: a limit of 21.0 and a value
                    // of 18.46 give 2.54.
                    worst_margin = worst_limit - worst_value;
                    worst_freq = (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[sweepFreqIndex] * 0.001);
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains(CopperPostProcessing.P36) && worst_value < copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[sweepFreqIndex])
                {
                    worst_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[1].f_pair_data_points[sweepFreqIndex], 2, MidpointRounding.AwayFromZero));
                    worst_pair = CopperStructure.PairwiseRF.PAIR_36.ToString().Replace("PAIR_", "");
                    worst_limit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[sweepFreqIndex];
                    worst_margin = worst_limit - worst_value;
                    worst_freq = (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[sweepFreqIndex] * 0.001);
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains(CopperPostProcessing.P45) && worst_value < copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[sweepFreqIndex])
                {
                    worst_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[2].f_pair_data_points[sweepFreqIndex], 2, MidpointRounding.AwayFromZero));
                    worst_pair = CopperStructure.PairwiseRF.PAIR_45.ToString().Replace("PAIR_", "");
                    worst_limit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[sweepFreqIndex];
                    worst_margin = worst_limit - worst_value;
                    worst_freq = (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[sweepFreqIndex] * 0.001);
                }
                if (copper_test_result.autotest_info_copper.cableNoOfPairs.Contains(CopperPostProcessing.P78) && worst_value < copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[sweepFreqIndex])
                {
                    worst_value = Convert.ToDouble(Math.Round(copper_test_result.copper_measurement_data.local_meas_data.IL.pair_wise[3].f_pair_data_points[sweepFreqIndex], 2, MidpointRounding.AwayFromZero));
                    worst_pair = CopperStructure.PairwiseRF.PAIR_78.ToString().Replace("PAIR_", "");
                    worst_limit = copper_test_result.updated_limit.Limits_InsertionLoss.f_pair_data_points[sweepFreqIndex];
                    worst_margin = worst_limit - worst_value;
                    worst_freq = (copper_test_result.copper_measurement_data.mis_meas_data.RF_sweep_freq.i_sweep_freq[sweepFreqIndex] * 0.001);
                }
            }
        }

        public static int getMaxLimitSweepFreqIndex(int max_limit, int[] i_sweep_freq, int total_freq_points)
        {
            // Returns the first index whose scaled frequency is above max_limit, which works as an
            // exclusive end bound. Frequencies [1000, 250000, 250500] with max_limit 250 give 2,
            // since 1.0 and 250.0 are not above 250 but 250.5 is. If no point is above the limit,
            // total_freq_points is returned.
            for (int index = 0; index < total_freq_points; index++)
            {
                if (max_limit < (i_sweep_freq[index] * 0.001))
                {
                    return index;
                }
            }
            return total_freq_points;
        }
        public static WorstCaseValues getWorstMarginForPairWise(CopperStructure.WorstMarginPerPlot worst_margin, float[] limit, int[] i_sweep_freq, int no_pairwise,bool inverted,PSFourPairsValidity validity,float worstMargin)
        {
            // Chooses one plot from the per-plot worst margins. Plots that the validity flags
            // exclude are skipped. Among the remaining plots whose margin is at least worstMargin
            // or within 0.1 of it, the one with the smallest margin wins.
            WorstCaseValues worstcase = new WorstCaseValues();
            float margin = float.MaxValue;
            if (inverted)
            {
                for (int pair = 0; pair < no_pairwise; pair++)
                {
                    // The plot count decides which flags apply. Four plots map to pairs 12, 36, 45
                    // and 78. Six plots map to the combinations 1236, 1245, 1278, 3645, 3678 and
                    // 4578. Any other count uses pair % 6, where remainder 0 is 1278, 1 is 1236, 2
                    // is 1245, 3 is 3645, 4 is 3678 and 5 is 4578.
                    if (no_pairwise == 4)
                    {
                        if (!validity.valid12 && pair == 0 || !validity.valid36 && pair == 1 || !validity.valid45 && pair == 2 || (!validity.valid78 && pair == 3)) { continue; }
                    }
                    else if (no_pairwise == 6)
                    {
                        if (!validity.valid1236 && pair == 0 || !validity.valid1245 && pair == 1 ||!validity.valid1278 && pair == 2 || !validity.valid3645 && pair == 3 || !validity.valid3678 && pair == 4 ||(!validity.valid4578 && pair == 5)) { continue; }
                    }
                    else
                    {
                        // For twelve plots the same mapping covers both halves: plots 0 and 6
                        // check valid1278, plots 1 and 7 check valid1236, and so on.
                        if (!validity.valid1236 && pair % 6 == 1 || !validity.valid1245 && pair % 6 == 2 ||!validity.valid1278 && pair % 6 == 0 || !validity.valid3645 && pair % 6 == 3 || !validity.valid3678 && pair % 6 == 4 || !validity.valid4578 && pair % 6 == 5 ) { continue; }
                    }
                    // With worstMargin 2.0 and plot margins 2.05, 1.5 and 3.0, the 1.5 plot is
                    // dropped, being below and 0.5 away, and 2.05 beats 3.0. A margin of 1.95
                    // would also qualify because it lies within 0.1.
                    if (worst_margin.f_worst_margin_per_plot[pair] >= worstMargin || Math.Abs(worst_margin.f_worst_margin_per_plot[pair] - worstMargin) < 0.1)
                    {
                        if (worst_margin.f_worst_margin_per_plot[pair] < margin)
                        {
                            worstcase.worst_pair = pair;
                            worstcase.limit = limit[worst_margin.i_worst_margin_freq_per_plot[pair]];
                            worstcase.margin = worst_margin.f_worst_margin_per_plot[pair];
                            // In inverted mode a margin is data minus limit (as
                            // getWorstMarginIndex computes it), so the measured value is rebuilt
                            // as limit + margin. A limit of 30 and a margin of 5 give 35.
                            worstcase.value = (worstcase.limit + worstcase.margin);
                            // The plot's stored frequency index selects both its limit and its
                            // frequency. The frequency is scaled back by 0.001.
                            worstcase.freq = i_sweep_freq[worst_margin.i_worst_margin_freq_per_plot[pair]] * 0.001f;
                            margin = worst_margin.f_worst_margin_per_plot[pair];
                        }
                    }
                }
            }
            else
            {
                for (int pair = 0; pair < no_pairwise; pair++)
                {
                    if (no_pairwise == 4)
                    {
                        if (!validity.valid12 && pair == 0 || !validity.valid36 && pair == 1 || !validity.valid45 && pair == 2 || (!validity.valid78 && pair == 3)) { continue; }
                    }
                    else if (no_pairwise == 6)
                    {
                        if (!validity.valid1236 && pair == 0 || !validity.valid1245 && pair == 1 ||!validity.valid1278 && pair == 2 || !validity.valid3645 && pair == 3 || !validity.valid3678 && pair == 4 || (!validity.valid4578 && pair == 5)) { continue; }
                    }
                    else
                    {
                        if (!validity.valid1236 && pair % 6 == 1 || !validity.valid1245 && pair % 6 == 2 ||!validity.valid1278 && pair % 6 == 0 ||  !validity.valid3645 && pair % 6 == 3 || !validity.valid3678 && pair % 6 == 4 || !validity.valid4578 && pair % 6 == 5) { continue; }
                    }
                    if (worst_margin.f_worst_margin_per_plot[pair] >= worstMargin || Math.Abs(worst_margin.f_worst_margin_per_plot[pair] - worstMargin) < 0.1)
                    {
                        if (worst_margin.f_worst_margin_per_plot[pair] < margin)
                        {
                            worstcase.worst_pair = pair;
                            worstcase.limit = limit[worst_margin.i_worst_margin_freq_per_plot[pair]];
                            worstcase.margin = worst_margin.f_worst_margin_per_plot[pair];
                            // In normal mode a margin is limit minus data, so the value is rebuilt
                            // as limit − margin. A limit of 30 and a margin of 3 give 27.
                            worstcase.value = (worstcase.limit - worstcase.margin);
                            worstcase.freq = i_sweep_freq[worst_margin.i_worst_margin_freq_per_plot[pair]] * 0.001f;
                            margin = worst_margin.f_worst_margin_per_plot[pair];
                        }
                    }
                }
            }
            // If every plot is skipped or filtered out, the returned object keeps the values it
            // was created with.
            return worstcase;
        }
        public static WorstCaseValues getWorstValue_FormatPairWise(WorstCaseValues localdata, WorstCaseValues Remotedata,CopperStructure.CopperTestParameter CuParams,out string WorstPair )
        {
            WorstCaseValues worstCase=new WorstCaseValues();
            // bRemote is tested as a bit. When it is absent, the lower value of the two ends is
            // taken, and Local wins a tie. When it is present, the local result is used without
            // reading Remotedata.
            if ((CuParams & CopperStructure.CopperTestParameter.bRemote) <= 0)
            {
                if (localdata.value <= Remotedata.value)
                {
                    worstCase = localdata;
                    // worst_pair is cast to PairwiseRF and the first five characters of the member
                    // name are removed, so a member named PAIR_36 gives "L-36". A number with no
                    // named member has a short name, and Remove then throws
                    // ArgumentOutOfRangeException.
                    WorstPair = string.Format("L-{0}", ((CopperStructure.PairwiseRF)worstCase.worst_pair).ToString().Remove(0, 5));
                }
                else
                {
                    worstCase = Remotedata;
                    // The remote label follows the same rule with the "R-" prefix.
                    WorstPair = string.Format("R-{0}", ((CopperStructure.PairwiseRF)worstCase.worst_pair).ToString().Remove(0, 5));
                }
            }
            else
            {
                worstCase = localdata;
                WorstPair = string.Format("L-{0}", ((CopperStructure.PairwiseRF)worstCase.worst_pair).ToString().Remove(0, 5));
            }
            return worstCase;
        }
        public static WorstCaseValues getWorstValue_FormatPairCombo(WorstCaseValues localdata, WorstCaseValues Remotedata, CopperStructure.CopperTestParameter CuParams, out string WorstPair)
        {
            WorstCaseValues worstCase=new WorstCaseValues();
            if ((CuParams & CopperStructure.CopperTestParameter.bRemote) <= 0)
            {
                if (localdata.value <= Remotedata.value)
                {
                	worstCase = localdata;
                	// Same choice as the pair-wise version, but casting to PairComboRF. After the
                	// five-character prefix is removed, a space is inserted at index 2, right
                	// after "L-", so the label reads "L- " followed by the rest of the member
                	// name.
                	WorstPair = string.Format("L-{0}", ((CopperStructure.PairComboRF)worstCase.worst_pair).ToString().Remove(0, 5)).Insert(2," ");
                }
                else
                {
                    worstCase = Remotedata;
                  	WorstPair = string.Format("R-{0}", ((CopperStructure.PairComboRF)worstCase.worst_pair).ToString().Remove(0, 5)).Insert(2, " ");
                }
            }
            else
            {
                worstCase = localdata;
                WorstPair = string.Format("L-{0}", ((CopperStructure.PairComboRF)worstCase.worst_pair).ToString().Remove(0, 5)).Insert(2, " ");
            }
            return worstCase;
        }
        public static WorstCaseValues getWorstValue_FormatPairComboACRF(WorstCaseValues localdata, WorstCaseValues Remotedata,CopperStructure.CopperTestParameter CuParams,out string WorstPair)
        {
            WorstCaseValues worstCase = new WorstCaseValues();
            if ((CuParams & CopperStructure.CopperTestParameter.bRemote) <= 0)
            {
                if (localdata.value <= Remotedata.value)
                {
                    worstCase = localdata;
                    // Names of the ACRF combination enum are cut by ten characters instead of
                    // five, then a space is inserted after the end prefix as in the other
                    // combination labels.
                    WorstPair = string.Format("L-{0}", ((CopperStructure.PairComboACRF)worstCase.worst_pair).ToString().Remove(0, 10)).Insert(2, " ");
                }
                else
                {
                    worstCase = Remotedata;
                     WorstPair = string.Format("R-{0}", ((CopperStructure.PairComboACRF)worstCase.worst_pair).ToString().Remove(0, 10)).Insert(2, " ");
                }
            }
            else
            {
                worstCase = localdata;
                WorstPair = string.Format("L-{0}", ((CopperStructure.PairComboACRF)worstCase.worst_pair).ToString().Remove(0, 10)).Insert(2, " ");
            }
            return worstCase;
        }
        public static WorstCaseValues getWorstValueForPairWise(CopperStructure.WorstMarginPerPlot worst_margin, float[] limit, int[] i_sweep_freq, int no_pairwise, bool inverted, PSFourPairsValidity validity)
        {
            // Picks the plot whose rebuilt measured value is most extreme, rather than the one
            // with the smallest margin, after the same validity filtering as
            // getWorstMarginForPairWise. No worstMargin window is applied here.
            WorstCaseValues worstcase=new WorstCaseValues();
            float value = float.MaxValue;
            if (inverted)
            {
                for (int pair = 0; pair < no_pairwise; pair++)
                {
                    if (no_pairwise == 4)
                    {
                        if (!validity.valid12 && pair == 0 || !validity.valid36 && pair == 1 || !validity.valid45 && pair == 2 || (!validity.valid78 && pair == 3)) { continue; }
                    }
                    else if (no_pairwise == 6)
                    {
                        if (!validity.valid1236 && pair == 0 || !validity.valid1245 && pair == 1 || !validity.valid1278 && pair == 2 || !validity.valid3645 && pair == 3 || !validity.valid3678 && pair == 4 || (!validity.valid4578 && pair == 5)) { continue; }
                    }
                    else
                    {
                        if (!validity.valid1236 && pair % 6 == 1 || !validity.valid1245 && pair % 6 == 2 || !validity.valid1278 && pair % 6 == 0 ||!validity.valid3645 && pair % 6 == 3 || !validity.valid3678 && pair % 6 == 4 || !validity.valid4578 && pair % 6 == 5) { continue; }
                    }
                    // Inverted mode computes margin + limit at each plot's worst index and keeps
                    // the smallest. With limit 30 and margins 5 and 2, the values are 35 and 32,
                    // so the second plot is chosen.
                    if ((worst_margin.f_worst_margin_per_plot[pair] + limit[worst_margin.i_worst_margin_freq_per_plot[pair]]) < value)
                    {
                        worstcase.worst_pair = pair;
                        worstcase.margin = worst_margin.f_worst_margin_per_plot[pair];
                        worstcase.limit = limit[worst_margin.i_worst_margin_freq_per_plot[pair]];
                        worstcase.value = (worstcase.margin + worstcase.limit);
                        worstcase.freq = i_sweep_freq[worst_margin.i_worst_margin_freq_per_plot[pair]] * 0.001f;
                        value = worstcase.value;
                    }
                }
            }
            else
            {
                // Normal mode starts from float.MinValue and keeps the largest limit − margin.
                // With limit 30 and margins 3 and 1, the values are 27 and 29, so the second plot
                // wins.
                value = float.MinValue;
                for (int pair = 0; pair < no_pairwise; pair++)
                {
                    if (no_pairwise == 4)
                    {
                        if (!validity.valid12 && pair == 0 || !validity.valid36 && pair == 1 || !validity.valid45 && pair == 2 || (!validity.valid78 && pair == 3)) { continue; }
                    }
                    else if (no_pairwise == 6)
                    {
                        if (!validity.valid1236 && pair == 0 || !validity.valid1245 && pair == 1 || !validity.valid1278 && pair == 2 || !validity.valid3645 && pair == 3 || !validity.valid3678 && pair == 4 || (!validity.valid4578 && pair == 5)) { continue; }
                    }
                    else
                    {
                        if (!validity.valid1236 && pair % 6 == 1 || !validity.valid1245 && pair % 6 == 2 || !validity.valid1278 && pair % 6 == 0 || !validity.valid3645 && pair % 6 == 3 || !validity.valid3678 && pair % 6 == 4 || !validity.valid4578 && pair % 6 == 5) { continue; }
                    }
                    if ((limit[worst_margin.i_worst_margin_freq_per_plot[pair]] - worst_margin.f_worst_margin_per_plot[pair]) > value)
                    {
                        worstcase.worst_pair = pair;
                        worstcase.margin = worst_margin.f_worst_margin_per_plot[pair];
                        worstcase.limit = limit[worst_margin.i_worst_margin_freq_per_plot[pair]];
                        worstcase.value = (worstcase.limit - worstcase.margin);
                        worstcase.freq = i_sweep_freq[worst_margin.i_worst_margin_freq_per_plot[pair]] * 0.001f;
                        value = worstcase.value;
                    }
                }
            }
            // If every plot was skipped, the object keeps its initial values, as in
            // getWorstMarginForPairWise.
            return worstcase;
        }

        public static CopperStructure.WorstMarginPerPlot calculateWorstMarginForPairWise(float[] limit,int offset, int total_freq_points, bool inverted, params float[][] pairs_data)
        {
            // The arrays are fixed at twelve entries, so at most twelve plots can be passed, and
            // entries past pairs_data.Length stay 0. Each plot's worst index and margin come from
            // getWorstMarginIndex over points offset to total_freq_points − 1, all against the
            // same limit curve.
            CopperStructure.WorstMarginPerPlot result = new CopperStructure.WorstMarginPerPlot();
            result.f_worst_margin_per_plot = new float[12];
            result.i_worst_margin_freq_per_plot = new int[12];
            for (int pair = 0; pair < pairs_data.Length; pair++)
            {
                // The out argument writes the margin straight into this plot's slot in the result
                // array.
                result.i_worst_margin_freq_per_plot[pair] = getWorstMarginIndex(pairs_data[pair],limit, offset,total_freq_points,inverted, out result.f_worst_margin_per_plot[pair]);
                
            }
            return result;
        }

        public static CopperStructure.WorstMarginPerPlot calculateWorstValueForPairWise(float[] limit,int offset, int total_freq_points, bool inverted, params float[][] pairs_data)
        {
            // Same twelve-slot layout as calculateWorstMarginForPairWise, but each plot's index is
            // where its data is most extreme (getWorstValueIndex), and the margin stored is the
            // one at that point.
            CopperStructure.WorstMarginPerPlot result = new CopperStructure.WorstMarginPerPlot();
            result.f_worst_margin_per_plot = new float[12];
            result.i_worst_margin_freq_per_plot = new int[12];
            for (int pair = 0; pair < pairs_data.Length; pair++)
            {
                result.i_worst_margin_freq_per_plot[pair] = getWorstValueIndex(pairs_data[pair],limit, offset, total_freq_points, inverted, out result.f_worst_margin_per_plot[pair]);

            }
            return result;
        }
		
        private static int getWorstMarginIndex(float[] data,float[] limit, int offset, int total_freq_points, bool inverted,out float margin)
        {
            int worst_margin_index = 0;
            // The sign of the margin depends on the mode. Normal mode uses limit − data (limit 30,
            // data 27 gives 3). Inverted mode uses data − limit (limit 30, data 35 gives 5). In
            // both modes a smaller margin is worse.
            if (inverted)
            {
                margin = float.MaxValue;
                for (int current_freq = offset; current_freq < total_freq_points; current_freq++)
                {
                    // Strict < keeps the earliest frequency among equal margins.
                    if((-(limit[current_freq] - data[current_freq])) < margin)
                    {
                        worst_margin_index = current_freq;
                        margin = (-(limit[current_freq] - data[current_freq]));
                    }
                }
            }
            else
            {
                margin = float.MaxValue;
                for (int current_freq = offset; current_freq < total_freq_points; current_freq++)
                {
                    if ((limit[current_freq] - data[current_freq]) < margin)
                    {
                        worst_margin_index = current_freq;
                        margin = (limit[current_freq] - data[current_freq]);
                    }
                }
            }
            // If offset is not below total_freq_points no point is scanned, so index 0 is returned
            // and the margin stays float.MaxValue.
            return worst_margin_index;
        }

        private static int getWorstValueIndex(float[] data, float[] limit, int offset, int total_freq_points, bool inverted, out float margin)
        {
            int worst_value_index = 0;
            // The margin starts at float.MaxValue and is written only when a point is taken, so an
            // empty range returns index 0 with that value.
            margin = float.MaxValue;
            if (inverted)
            {
                // Inverted mode looks for the lowest data value and normal mode for the highest.
                // The margin at that point uses the same sign rule as getWorstMarginIndex. In
                // normal mode, data 28, 31 and 29 against limit 30 selects 31 with margin −1.
                float value = float.MaxValue;
                for (int current_freq = offset; current_freq < total_freq_points; current_freq++)
                {
                    if (data[current_freq] < value)
                    {
                        worst_value_index = current_freq;
                        value = data[current_freq];
                        margin = (-(limit[current_freq] - data[current_freq]));
                    }
                }
            }
            else
            {
                float value = float.MinValue;
                for (int current_freq = offset; current_freq < total_freq_points; current_freq++)
                {
                    // Strict comparison keeps the first of several equal extremes.
                    if (data[current_freq] > value)
                    { 
                        worst_value_index = current_freq;
                        value = data[current_freq];
                        margin = (limit[current_freq] - data[current_freq]);
                    }
                }
            }
            return worst_value_index;
        }
        #region PSFourPairsValidity

        /// <summary>
        /// Holds the flags that getPSValidity sets. Sequential layout with the Unicode character
        /// set fixes the field order when the struct is marshalled.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct PSFourPairsValidity
        {
            /// <summary>
            /// Power-sum flags: each is true only when its pair tag is present and the list holds
            /// three or more entries.
            /// </summary>
            public bool validPS12;
            public bool validPS36;
            public bool validPS45;
            public bool validPS78;
            /// <summary>
            /// Single-pair flags, used when four plots are filtered.
            /// </summary>
            public bool valid12;
            public bool valid36;
            public bool valid45;
            public bool valid78;
            /// <summary>
            /// Combination flags, each the AND of two single-pair flags, used when filtering six
            /// plots and twelve plots.
            /// </summary>
            public bool valid1236;
            public bool valid1245;
            public bool valid1278;
            public bool valid3645;
            public bool valid3678;
            public bool valid4578;
        }

        #endregion
    }
}
