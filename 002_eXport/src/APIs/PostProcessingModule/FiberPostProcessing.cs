/*
 * Reads a fiber test-result CSV into a FiberTier1TestResult structure and provides small helpers
 * that reduce several per-fiber results or margins to one value. convertFiberCSVtoStructure reads
 * the file by fixed row positions and stores dB readings as Int16 hundredths via checkIsNull. The
 * result combiners treat any positive sum of result codes as a failure. getWorstMargin works on
 * the same hundredth-of-dB Int16 scale that the parser produces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using eXport.Structure;

namespace eXport.APIs.PostProcessingModule
{
    class FiberPostProcessing
    {
        /*      These are the fiber specific post processing methodologies. When you call this class,
         *      you should be calling one of these methods below. Feel free to use the common post-
         *      processing method if only one of these is used.   
         */


        public const string SINGLE_DIRECTION = "Single Direction";
        /// <summary>
        /// Label strings for the test method. SINGLE_DIRECTION is written into testMethod by the
        /// CSV parser, in place of the token the tester exports.
        /// </summary>
        public const string BI_DIRECTION = "Bi-Direction";
        public const string LOOPBACK = "Loopback";
        public const string DUALENDED = "Dual Ended";

        /// <summary>
        /// Sums the integer values of all four results and returns PASS only when that sum is not
        /// above zero. For non-negative codes, one non-zero code anywhere is enough to give FAIL.
        /// </summary>
        public static CommonStructure.ResultType getTotalFiberResult(CommonStructure.ResultType result_f1_w1, CommonStructure.ResultType result_f1_w2, CommonStructure.ResultType result_f2_w1, CommonStructure.ResultType result_f2_w2)
        {
            if ((int)result_f1_w1 + (int)result_f1_w2 + (int)result_f2_w1 + (int)result_f2_w2 > 0)
            {
                return CommonStructure.ResultType.FAIL;
            }
            return CommonStructure.ResultType.PASS;
        }

        /// <summary>
        /// Same rule as getTotalFiberResult, applied to only two results: the network-limit check
        /// and the fiber-length check.
        /// </summary>
        public static CommonStructure.ResultType getTotalFiberResult_Loss(CommonStructure.ResultType result_networklimits, CommonStructure.ResultType result_fiberLength)
        {
            if ((int)result_networklimits + (int)result_fiberLength > 0)
            {
                return CommonStructure.ResultType.FAIL;
            }
            return CommonStructure.ResultType.PASS;
        }

        /// <summary>
        /// Get the worst margin among the given parameters.
        /// </summary>
        /// <returns></returns>
        public static Int16 getWorstMargin(Int16 WL1_F1_RL, Int16 WL1_F2_RL, Int16 WL2_F1_RL, Int16 WL2_F2_RL, Int16 WL1_F1_LR, Int16 WL1_F2_LR, Int16 WL2_F1_LR, Int16 WL2_F2_LR)
        {
            // The eight margins are copied into a list and sorted ascending, so element 0 is the
            // smallest, most negative value. For example, margins of 350, -120, 80 and 0 (plus
            // four more) give -120. The values are compared as given, in hundredths of dB when
            // they come from the parser.
            List<Int16> _collection = new List<Int16>();
            _collection.Add(WL1_F1_RL);
            _collection.Add(WL1_F2_RL);
            _collection.Add(WL2_F1_RL);
            _collection.Add(WL2_F2_RL);
            _collection.Add(WL1_F1_LR);
            _collection.Add(WL1_F2_LR);
            _collection.Add(WL2_F1_LR);
            _collection.Add(WL2_F2_LR);
            _collection.Sort();
            return _collection[0];
        }

        /// <summary>
        /// this method takes a fiber testresult csv in the filepath that is 
        /// given to it and returns a c# FiberTier1TestResult structure
        /// </summary>
        /// 

        // This function is used while importing and post processing for Fiber
        public static FiberStructure.FiberTier1TestResult convertFiberCSVtoStructure(string csv_filename)
        {
            //initialize the structure that we're going to return
            FiberStructure.FiberTier1TestResult _structure = FiberStructure.initStructure();

            //read the file w/ a filestream and store it into a string, where it gets replaced and split to its respective variables that
            //will eventually be translated to the FiberTier1TestResult structure that this method returns

            System.IO.StreamReader sr = new StreamReader(File.OpenRead(csv_filename));

            // ReadToEnd consumes the whole stream, so this loop body runs at most once. An empty
            // file skips the body and returns the structure exactly as initStructure built it.
            while (!sr.EndOfStream)
            {
                // The file is split on '\n' only, so each line may keep a trailing '\r'. That is
                // why most fields are trimmed. Rows are addressed by fixed index, so a file with
                // fewer than 47 lines, or a row with too few commas, throws an index exception.
                string strAll = sr.ReadToEnd();

                if (!string.IsNullOrEmpty(strAll))
                {
                    // Rows 0 to 38 are label,value pairs read from column 1. Rows 39 to 43 are
                    // skipped. Rows 44, 45 and 46 hold the per-fiber results, data and margins, in
                    // eight columns each.
                    string[] lines = strAll.Split('\n');
                    string[] DataCommon;
                    string[] DataFile;

                    //Autotest business info 1
                    DataCommon = lines[0].Split(',');
                    // This value is overwritten before it is read; row 4 is split again further
                    // down.
                    DataFile = lines[0].Split(',');
                    _structure.autotest_info_common.cablelabel = DataCommon[1].ToString().Trim();
                    //Autotest business info 2
                    DataCommon = lines[1].Split(',');
                    // Row 1 carries the overall result text, which the common result-type lookup
                    // converts into a ResultType.
                    _structure.overallResult = eXport.Structure.CommonStructure.getResultTypeFromString(DataCommon[1].ToString().Trim());

                    //Autotest business info 3
                    DataCommon = lines[2].Split(',');
                    // Collapsing triple spaces to one lets the tester's padded date text match the
                    // formats below. The formats use a colon before the milliseconds, and the day
                    // may have one or two digits. Any other layout makes ParseExact throw a
                    // FormatException.
                    string sdate = DataCommon[1].Trim().ToString().Replace("   ", " ");
                    string[] formats ={ "d/MM/yyyy HH:mm:ss:fff", "dd/MM/yyyy HH:mm:ss:fff" };
                    DateTime date2 = DateTime.ParseExact(sdate, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);

                    // The parsed date is stored back as text using the current culture's default
                    // DateTime format, not the CSV's format.
                    _structure.autotest_info_common.testtimestamp = date2.ToString();

                    //Autotest business info 4
                    DataCommon = lines[3].Split(',');
                    _structure.autotest_info_common.limitname = DataCommon[1].ToString().Trim();

                    //Autotest business info 5
                    DataCommon = lines[4].Split(',');
                    // The row 4 value is split on '-': the part before the dash becomes rxConfig
                    // and the part after it becomes testMethod. For example, "X -
                    // SingleDirectional" gives rxConfig "X" and testMethod "Single Direction". A
                    // value with no dash throws an index exception on DataFile[1].
                    DataFile = DataCommon[1].Split('-');
                    _structure.autotest_info_fiber.testMethod = DataFile[1].ToString().Trim().Replace("SingleDirectional", FiberPostProcessing.SINGLE_DIRECTION);
                    _structure.autotest_info_fiber.rxConfig = DataFile[0].ToString().Trim();
                    // The local tester name is a fixed constant, not taken from the file.
                    _structure.autotest_info_common.localtester = "WireXpert";

                    //Autotest business info 6
                    DataCommon = lines[5].Split(',');
                    // Connector and splice counts must be plain integers that fit in Int16; a
                    // blank value throws here, because these fields do not go through checkIsNull.
                    _structure.autotest_info_fiber.connectors = Convert.ToInt16(DataCommon[1].Trim());

                    //Autotest business info 7
                    DataCommon = lines[6].Split(',');
                    _structure.autotest_info_fiber.splice = Convert.ToInt16(DataCommon[1].Trim());

                    //Autotest business info 8
                    DataCommon = lines[7].Split(',');
                    // Loss values drop the "dB" suffix and are stored as hundredths of a dB. For
                    // example, "0.75 dB" becomes 0.75 and then 75. Convert.ToInt16 rounds the
                    // double, so small float errors such as 0.3 giving 30.0000012 still land on
                    // 30. Values beyond about ±327.67 dB overflow Int16 and throw.
                    _structure.autotest_info_fiber.connectorLoss = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1].Replace("dB", "").Trim())) * 100);

                    //Autotest business info 9
                    DataCommon = lines[8].Split(',');
                    _structure.autotest_info_fiber.spliceLoss = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1].Replace("dB", "").Trim())) * 100);

                    //Autotest business info 10
                    DataCommon = lines[9].Split(',');
                    _structure.autotest_info_common.cableManufacturer = DataCommon[1].ToString().Trim();

                    //Autotest business info 11
                    DataCommon = lines[10].Split(',');
                    _structure.autotest_info_common.cablename = DataCommon[1].ToString().Trim();

                    //Autotest business info 12
                    DataCommon = lines[11].Split(',');
                    _structure.autotest_info_common.cableType = DataCommon[1].ToString().Trim();

                    //Autotest business info 13
                    DataCommon = lines[12].Split(',');
                    _structure.autotest_info_common.connectorName = DataCommon[1].ToString().Trim();

                    //Autotest business info 14
                    DataCommon = lines[13].Split(',');
                    _structure.autotest_info_common.connectorManufacturer = DataCommon[1].ToString().Trim();

                    //Autotest business info 15
                    DataCommon = lines[14].Split(',');
                    _structure.autotest_info_common.connectorType = DataCommon[1].ToString().Trim();

                    //Autotest business info 16
                    DataCommon = lines[15].Split(',');
                    // The length limit strips "m" and must then be a whole number. A decimal such
                    // as "100.5" throws, because Convert.ToInt32 on a string does not accept a
                    // fractional part.
                    _structure.updatedFiberLimit.lengthLimit = Convert.ToInt32(DataCommon[1].Replace("m", "").Trim());

                    //Autotest business info 17
                    DataCommon = lines[16].Split(',');
                    // Wavelengths strip "nm" and are parsed as Int16 integers.
                    _structure.autotest_info_fiber.wavelength1 = Convert.ToInt16(DataCommon[1].Replace("nm", "").Trim());

                    //Autotest business info 18
                    DataCommon = lines[17].Split(',');
                    _structure.autotest_info_fiber.wavelength2 = Convert.ToInt16(DataCommon[1].Replace("nm", "").Trim());

                    //Autotest business info 19
                    DataCommon = lines[18].Split(',');
                    _structure.fiberLength = Convert.ToInt32(DataCommon[1].Replace("m", "").Trim());

                    //Autotest business info 20
                    DataCommon = lines[19].Split(',');
                    // The refractive index is kept as a float, not scaled; a blank cell gives 0.
                    _structure.fRefractiveIndex = checkIsNull(DataCommon[1].Trim());

                    //Autotest business info 21
                    DataCommon = lines[20].Split(',');
                    // Only the "(ns)" suffix is removed, without a Trim. The Int16 parse tolerates
                    // surrounding whitespace but not a decimal point.
                    _structure.propDelay = Convert.ToInt16(DataCommon[1].Replace("(ns)", ""));

                    //Autotest business info 22
                    DataCommon = lines[21].Split(',');
                    _structure.autotest_info_fiber.calibMethod = DataCommon[1].Trim();

                    //Autotest business info 23
                    DataCommon = lines[22].Split(',');
                    // Worst margins per wavelength use the same hundredths-of-dB scaling as the
                    // loss fields.
                    _structure.wavelength1_WorstMargin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1].Replace("dB", ""))) * 100);

                    //Autotest business info 24
                    DataCommon = lines[23].Split(',');
                    _structure.wavelength2_WorstMargin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1].Replace("dB", ""))) * 100);

                    //Autotest business info 25
                    DataCommon = lines[24].Split(',');
                    _structure.autotest_info_common.sitename = DataCommon[1].ToString().Trim();

                    //Autotest business info 26
                    DataCommon = lines[25].Split(',');
                    _structure.autotest_info_common.operator_name = DataCommon[1].ToString().Trim();

                    //Autotest business info 27
                    DataCommon = lines[26].Split(',');
                    _structure.autotest_info_common.localsn = DataCommon[1].ToString().Trim();

                    //Autotest business info 28
                    DataCommon = lines[27].Split(',');
                    _structure.autotest_info_common.localprobename = DataCommon[1].ToString().Trim();

                    //Autotest business info 29
                    DataCommon = lines[28].Split(',');
                    _structure.autotest_info_common.localprobesn = DataCommon[1].ToString().Trim();

                    //Autotest business info 30
                    DataCommon = lines[29].Split(',');
                    _structure.autotest_info_common.localsoftver = DataCommon[1].ToString().Trim();

                    //Autotest business info 31
                    DataCommon = lines[30].Split(',');
                    _structure.autotest_info_common.remotesn = DataCommon[1].ToString().Trim();

                    //Autotest business info 32
                    DataCommon = lines[31].Split(',');
                    _structure.autotest_info_common.remoteprobename = DataCommon[1].ToString().Trim();

                    //Autotest business info 33
                    DataCommon = lines[32].Split(',');
                    _structure.autotest_info_common.remoteprobesn = DataCommon[1].ToString().Trim();

                    //Autotest business info 34
                    DataCommon = lines[33].Split(',');
                    _structure.autotest_info_common.floor = DataCommon[1].ToString().Trim();

                    //Autotest business info 35
                    DataCommon = lines[34].Split(',');
                    _structure.autotest_info_common.room = DataCommon[1].ToString().Trim();

                    //Autotest business info 36
                    DataCommon = lines[35].Split(',');
                    _structure.autotest_info_common.rack = DataCommon[1].ToString().Trim();

                    //Autotest business info 37
                    DataCommon = lines[36].Split(',');
                    _structure.autotest_info_common.panel = DataCommon[1].ToString().Trim();

                    //Autotest business info 38
                    DataCommon = lines[37].Split(',');
                    _structure.autotest_info_common.pathway = DataCommon[1].ToString().Trim();

                    //Autotest business info 39
                    DataCommon = lines[38].Split(',');
                    _structure.autotest_info_common.position = DataCommon[1].ToString().Trim();

                    //Fiber 1, Wavelength 1 - 45
                    DataCommon = lines[44].Split(',');
                    // The result columns run in this order: fiber1 W1 local→remote, fiber1 W1
                    // remote→local, fiber2 W1 L→R, fiber2 W1 R→L, then the same four for W2. A
                    // cell of "" or a single space is skipped, so that leg keeps the default from
                    // initStructure. This lets a test with only some legs leave the others
                    // untouched.
                    if (DataCommon[1].ToString() != " " && DataCommon[1].ToString() != "")
                    {
                        _structure.fiber1.Wavelength1_LocalToRemote.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[1].ToString().Trim());
                    }
                    if (DataCommon[2].ToString() != " " && DataCommon[2].ToString() != "")
                    {
                        _structure.fiber1.Wavelength1_RemoteToLocal.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[2].ToString().Trim());
                    }
                    if (DataCommon[3].ToString() != " " && DataCommon[3].ToString() != "")
                    {
                        _structure.fiber2.Wavelength1_LocalToRemote.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[3].ToString().Trim());
                    }
                    if (DataCommon[4].ToString() != " " && DataCommon[4].ToString() != "")
                    {
                        _structure.fiber2.Wavelength1_RemoteToLocal.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[4].ToString().Trim());
                    }
                    if (DataCommon[5].ToString() != " " && DataCommon[5].ToString() != "")
                    {
                        _structure.fiber1.Wavelength2_LocalToRemote.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[5].ToString().Trim());
                    }
                    if (DataCommon[6].ToString() != " " && DataCommon[6].ToString() != "")
                    {
                        _structure.fiber1.Wavelength2_RemoteToLocal.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[6].ToString().Trim());
                    }
                    if (DataCommon[7].ToString() != " " && DataCommon[7].ToString() != "")
                    {
                        _structure.fiber2.Wavelength2_LocalToRemote.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[7].ToString().Trim());
                    }
                    if (DataCommon[8].ToString() != " " && DataCommon[8].ToString() != "")
                    {
                        _structure.fiber2.Wavelength2_RemoteToLocal.resultPassFailType = CommonStructure.getResultTypeFromString(DataCommon[8].ToString().Trim());
                    }

                    //Fiber 1, Wavelength 1 - 46
                    DataCommon = lines[45].Split(',');
                    // Row 45 uses the same column order as row 44. Blank cells become 0 through
                    // checkIsNull, and the values are scaled to hundredths.
                    _structure.fiber1.Wavelength1_LocalToRemote.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1])) * 100);
                    _structure.fiber1.Wavelength1_RemoteToLocal.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[2])) * 100);
                    _structure.fiber2.Wavelength1_LocalToRemote.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[3])) * 100);
                    _structure.fiber2.Wavelength1_RemoteToLocal.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[4])) * 100);
                    _structure.fiber1.Wavelength2_LocalToRemote.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[5])) * 100);
                    _structure.fiber1.Wavelength2_RemoteToLocal.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[6])) * 100);
                    _structure.fiber2.Wavelength2_LocalToRemote.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[7])) * 100);
                    _structure.fiber2.Wavelength2_RemoteToLocal.resultData = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[8])) * 100);

                    //	Fiber 1, Wavelength 1 - 47
                    DataCommon = lines[46].Split(',');
                    // Row 46 holds the margins in the same column order and scale. These are the
                    // values getWorstMargin is meant to compare.
                    _structure.fiber1.Wavelength1_LocalToRemote.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[1])) * 100);
                    _structure.fiber1.Wavelength1_RemoteToLocal.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[2])) * 100);
                    _structure.fiber2.Wavelength1_LocalToRemote.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[3])) * 100);
                    _structure.fiber2.Wavelength1_RemoteToLocal.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[4])) * 100);
                    _structure.fiber1.Wavelength2_LocalToRemote.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[5])) * 100);
                    _structure.fiber1.Wavelength2_RemoteToLocal.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[6])) * 100);
                    _structure.fiber2.Wavelength2_LocalToRemote.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[7])) * 100);
                    _structure.fiber2.Wavelength2_RemoteToLocal.margin = Convert.ToInt16(Convert.ToDouble(checkIsNull(DataCommon[8])) * 100);
                }
            }
            //close the filestream 
            sr.Close();
            //return the populated structure
            return _structure;
        }

        /// <summary>
        /// Converts a cell to float, treating "" or a single space as 0. Any other text is parsed
        /// with invariant culture, so '.' is always the decimal separator. Surrounding whitespace,
        /// including a trailing '\r', is accepted, while non-numeric text throws a FormatException.
        /// </summary>
        private static float checkIsNull(string test_result_values)
        {
            float data;
            if (test_result_values.ToString() == " " || test_result_values.ToString() == "")
            {
                data = 0;
            }
            else
            {
                data = float.Parse(test_result_values, System.Globalization.CultureInfo.InvariantCulture);
            }


            return data;
        }


    }
}
