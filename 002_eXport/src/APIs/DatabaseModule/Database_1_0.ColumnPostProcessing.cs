/*
 * Turns a raw results table read from the database into a table ready for display. It appends
 * localized columns that carry units, fills them row by row from the raw columns with scaling and
 * label mapping, drops rows that have no test type, and ranks cable labels for natural ordering.
 * postProcessColumns drives this work and ends by calling naturalSortCabelLabel. reorderingColumns
 * then moves the added columns to fixed positions. It relies on the same
 * Settings.Default.LengthUnit value, because only one of the metre or foot length columns is ever
 * created. Row processing passes values between its steps through class fields such as test_type,
 * char_LSN and bnetworklimit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using eXport.Localization;
using eXport.Properties;
using eXport.Structure;
using eXport.APIs.Misc;

namespace eXport.APIs.DatabaseModule
{
    public partial class Database_1_0
    {
        /// <summary>
        /// Each raw column is found by the first space-separated word of its constant, for example
        /// TEST_TYPE.Split(' ')[0]. The added display columns are named by GlobalStrings values, so
        /// raw and display columns sit side by side in one table. The table passed in is changed in
        /// place and may lose rows. The returned table is the same instance, now holding the
        /// natural-sort rank column.
        /// </summary>
        private DataTable postProcessColumns(DataTable dt)
        {
            //don't change the below order 
            //the language file don't have these keys
            dt.Columns.Add(GlobalStrings.Database_Test_Type);
            // These text columns are added without a type, so they hold strings. The length and
            // margin columns below are typed float, so the scaled values written into them are
            // stored as float.
            dt.Columns.Add(GlobalStrings.Database_Device_Type);
            dt.Columns.Add(GlobalStrings.Database_Cable_Label);
            dt.Columns.Add(GlobalStrings.Database_Overall_Result);
            dt.Columns.Add(GlobalStrings.Database_Limit);


            // Only one length column is created. Its name ends in " (m)" when LengthUnit is 0 and
            // " (ft)" for any other value, so every later write and reorderingColumns must choose
            // the same suffix.
            if (Settings.Default.LengthUnit == 0)
            {
                dt.Columns.Add(GlobalStrings.Database_Overall_Length + " (m)", typeof(float));
            }
            else 
            {
                dt.Columns.Add(GlobalStrings.Database_Overall_Length + " (ft)", typeof(float));
            }

            dt.Columns.Add(GlobalStrings.Database_NEXT_Margin + " (dB)", typeof(float));
            dt.Columns.Add(GlobalStrings.Database_RL_Margin + " (dB)", typeof(float));
            dt.Columns.Add(GlobalStrings.Database_W1_Worst_Margin + " (dB)", typeof(float));
            dt.Columns.Add(GlobalStrings.Database_W2_Worst_Margin + " (dB)", typeof(float));
            //language key ends here

            dt.Columns.Add(GlobalStrings.Database_Time_Stamp, typeof(DateTime));
            // The duplicate-order column is added only when getDuplicateResult_Count reports more
            // than zero. The same local guards the copy at the end of the loop, so the column is
            // never written when it is absent.
            int duplicatecount = getDuplicateResult_Count();
            if (duplicatecount > 0)
            {
                dt.Columns.Add(GlobalStrings.Duplicate_Order, typeof(int));
            }
            // dt.Rows.Count is read again on each pass because rows can be removed inside the
            // loop.
            for (int i = 0; i < dt.Rows.Count; i++)
            {


                //removes the verbose database version info rows
                if (dt.Rows[i][TEST_TYPE.Split(' ')[0]] != DBNull.Value)
                {

                    // test_type keeps the enum name, such as "COPPER" or "FIBER_SM", for the
                    // string comparisons later in the same pass. The switch below writes the
                    // localized display name.
                    test_type = CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]).ToString();
                    switch (CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]))
                    {
                        case CommonStructure.TestType.COPPER:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_Copper;
                            break;
                        case CommonStructure.TestType.FIBER_SM:
                        case CommonStructure.TestType.FIBER_MM:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_Fiber;
                            break;
                        case CommonStructure.TestType.MPO:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_MPO;
                            break;
                        case CommonStructure.TestType.POWER_METER:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_Power_Meter;
                            break;
                        case CommonStructure.TestType.INSPECTION_PROBE:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_Inspection_Probe;
                            break;
                        case CommonStructure.TestType.OTDR:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_OTDR;
                            break;
                        case CommonStructure.TestType.CM600:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_CM600;
                            break;
                        case CommonStructure.TestType.AXT:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_AXT;
                            break;
                        case CommonStructure.TestType.OFDR:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_OFDR;
                            break;
                        case CommonStructure.TestType.FLUKE:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_Fluke;
                            break;
                        case CommonStructure.TestType.OLTS85_IP:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_OLTS85_IP;
                            break;
                        case CommonStructure.TestType.MPOLP_IP:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_MPOLP_IP;
                            break;
                        case CommonStructure.TestType.MPOLP:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = GlobalStrings.TestResult_MPOLP;
                            break;


                        // Test types with no mapping leave the display test-type cell empty.
                        default:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = null;
                            break;
                    }
                }
                else
                {
                    // A row whose raw test type is null is dropped. Stepping i back by one makes
                    // the next pass look at the row that slid into this index, so no row is
                    // skipped.
                    dt.Rows.RemoveAt(i);
                    i--;
                    continue;
                }

                //set the local_test_head_sn to Tester_LSN
                if (dt.Rows[i][LOCAL_TESTER_SN.Split(' ')[0]] != DBNull.Value)
                {
                    // The local tester serial picks the display device name from its first two
                    // letters, lower-cased by FindTesterSN. "pw" or "sw" gives WX4500, "tw" gives
                    // WX500, "cw" gives WX350, and any other prefix copies the raw device type.
                    // Each of these writes happens only when the raw device type is not null.
                    Tester_LSN = (String)dt.Rows[i][LOCAL_TESTER_SN.Split(' ')[0]];
                    
                    if (Tester_LSN.Trim().Length > 0) 
                    {
                        char_LSN = FindTesterSN(Tester_LSN);
                        
                    }

                    if (char_LSN == "pw" || char_LSN == "sw")
                    {
                        if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                        {
                            dt.Rows[i][GlobalStrings.Database_Device_Type] = "WX4500";
                        }
                    }
                    else if (char_LSN == "tw")
                    {
                        if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                            {
                                dt.Rows[i][GlobalStrings.Database_Device_Type] = "WX500";
                            }
                    }
                        else if (char_LSN == "cw")
                            {
                                if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                                {
                                    dt.Rows[i][GlobalStrings.Database_Device_Type] = "WX350";
                                }
                            }
                        else
                            {
                                if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                                {
                                    dt.Rows[i][GlobalStrings.Database_Device_Type] = (String)dt.Rows[i][DEVICE_TYPE.Split(' ')[0]];
                                }
                            }
                }
                // A raw device type of exactly "LinkWare" replaces whatever name the serial-number
                // mapping chose.
                if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                {
                    if ((String)dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] == "LinkWare")
                    {
                        dt.Rows[i][GlobalStrings.Database_Device_Type] = (String)dt.Rows[i][DEVICE_TYPE.Split(' ')[0]];
                    }
                }

                if (dt.Rows[i][REMOTE_TESTER_SN.Split(' ')[0]] != DBNull.Value)
                {
                    Tester_RSN = (String)dt.Rows[i][REMOTE_TESTER_SN.Split(' ')[0]];
                    if (Tester_RSN.Trim().Length > 0)
                    {
                        FindTesterSN(Tester_RSN);
                    }
                }

                //set the cable label
                if (dt.Rows[i][DEVICE_TYPE.Split(' ')[0]] != DBNull.Value)
                {
                    // The cable label is copied only when both the raw device type and the raw
                    // label are present. Otherwise the cell stays empty, and naturalSortCabelLabel
                    // ranks it as an empty string.
                    if (dt.Rows[i][CABLE_LABEL.Split(' ')[0]] != DBNull.Value)
                    {
                        dt.Rows[i][GlobalStrings.Database_Cable_Label] = (String)dt.Rows[i][CABLE_LABEL.Split(' ')[0]];
                    }
                }

                // type starts as FAIL, so a row with no raw overall result is still treated as not
                // INFO in the margin checks below, while its display result stays empty.
                CommonStructure.ResultType type = CommonStructure.ResultType.FAIL;
                if (dt.Rows[i][OVERALL_RESULT.Split(' ')[0]] != DBNull.Value)
                {
                    // The parsed result becomes a resource character for pass or fail, one of the
                    // starred pass or fail variants, or the localized info text.
                    type = CommonStructure.getResultTypeFromString((String)dt.Rows[i][OVERALL_RESULT.Split(' ')[0]]);
                    switch (type)
                    {
                        case CommonStructure.ResultType.PASS:
                            dt.Rows[i][GlobalStrings.Database_Overall_Result] = Resources.CHAR_PASS;
                            break;
                        case CommonStructure.ResultType.FAIL:
                            dt.Rows[i][GlobalStrings.Database_Overall_Result] = Resources.CHAR_FAIL;
                            break;
                        case CommonStructure.ResultType.MPAS:
                            dt.Rows[i][GlobalStrings.Database_Overall_Result] = Resources.CHAR_STAR_PASS;
                            break;
                        case CommonStructure.ResultType.MFAI:
                            dt.Rows[i][GlobalStrings.Database_Overall_Result] = Resources.CHAR_STAR_FAIL;
                            break;
                        case CommonStructure.ResultType.INFO:
                            dt.Rows[i][GlobalStrings.Database_Overall_Result] = GlobalStrings.TestResult_Info;
                            break;
                        default:
                            dt.Rows[i][GlobalStrings.Database_Test_Type] = null;
                            break;
                    }
                }

                // bnullable decides whether the length is shown. For copper it is false when bit
                // 0x200000 of the copper test parameters is set. A cast failure, such as a null or
                // non-Int32 value, lands in the catch and counts as true, as does every non-copper
                // row.
                bool bnullable;
                try
                {
                    if (test_type == "COPPER")
                    {
                        bnullable = ((Int32)dt.Rows[i][COPPER_TEST_PARAMS.Split(' ')[0]] & 0x200000) <= 0;
                    }
                    else
                    { bnullable = true; }
                }
                catch 
                {
                    bnullable = true;
                }
                // Non-fiber rows accept raw lengths from 0 up to but not including 9999, while
                // fiber rows only need a value that is not negative. In both branches the raw
                // value is scaled by 0.1, so raw 1234 becomes 123.4 m.
                if (bnullable == true && CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]) != CommonStructure.TestType.FIBER_MM
                    && CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]) != CommonStructure.TestType.FIBER_SM)
                {
                    if (dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]] != DBNull.Value)
                    {
                        if (Settings.Default.LengthUnit == 0)
                        {
                            //its coming negative so added
                            if (Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) < 9999 && Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) >= 0)
                            {
                                dt.Rows[i][GlobalStrings.Database_Overall_Length + " (m)"] = Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) * 0.1;
                            }
                        }
                        else
                        {
                            if (Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) < 9999 && Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) >= 0)
                            {
                                // Feet are the scaled value times 3.28, rounded to one decimal
                                // with midpoints away from zero. For example, raw 1234 gives 123.4
                                // × 3.28 = 404.752, which is stored as 404.8.
                                dt.Rows[i][GlobalStrings.Database_Overall_Length + " (ft)"] = Math.Round(Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) * 0.1 * 3.28, 1, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                if (bnullable == true && (CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]) == CommonStructure.TestType.FIBER_MM
                    || CommonStructure.getTestTypeFromString((String)dt.Rows[i][TEST_TYPE.Split(' ')[0]]) == CommonStructure.TestType.FIBER_SM))
                {
                    if (dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]] != DBNull.Value)
                    {
                        if (Settings.Default.LengthUnit == 0)
                        {
                            if (Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) >= 0)
                            { dt.Rows[i][GlobalStrings.Database_Overall_Length + " (m)"] = Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) * 0.1; }
                        }
                        else
                        {
                            if (Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) >= 0)
                            { dt.Rows[i][GlobalStrings.Database_Overall_Length + " (ft)"] = Math.Round(Convert.ToSingle(dt.Rows[i][OVERALL_LENGTH.Split(' ')[0]]) * 0.1 * 3.28, 1, MidpointRounding.AwayFromZero); }
                        }
                    }
                }
                // The branch is chosen by the localized display name written earlier, so a row is
                // handled as copper only if its test type mapped to TestResult_Copper.
                String remotetest = dt.Rows[i][GlobalStrings.Database_Test_Type].ToString();
                if (remotetest == GlobalStrings.TestResult_Copper)
                {
                    try
                    {
                        // bnullable is reused here with a new role: it gates the NEXT and RL
                        // margins for copper rows. A failed cast again counts as true.
                        copperparam = (Int32)dt.Rows[i][COPPER_TEST_PARAMS.Split(' ')[0]];
                        bnullable = copperparam != 2 || copperparam == 28;
                    }
                    catch { bnullable = true; }

                    if (dt.Rows[i][LIMIT.Split(' ')[0]] != DBNull.Value)
                    {
                        dt.Rows[i][GlobalStrings.Database_Limit] = (String)dt.Rows[i][LIMIT.Split(' ')[0]];
                    }
                    if (bnullable)
                    {
                        // A margin is skipped for INFO results and for raw values of 1200 or more.
                        // Otherwise the raw value is scaled by 0.1, so raw 35 becomes 3.5 dB.
                        if (dt.Rows[i][NEXT_MARGIN.Split(' ')[0]] != DBNull.Value && type != CommonStructure.ResultType.INFO)
                        {
                            next_margin = Convert.ToSingle(dt.Rows[i][NEXT_MARGIN.Split(' ')[0]]);
                            if (next_margin < 1200)
                            {
                                dt.Rows[i][GlobalStrings.Database_NEXT_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][NEXT_MARGIN.Split(' ')[0]]) * 0.1;
                            }
                        }
                        if (dt.Rows[i][RL_MARGIN.Split(' ')[0]] != DBNull.Value && type != CommonStructure.ResultType.INFO)
                        {
                            float rl_margin = (float)Convert.ToSingle(dt.Rows[i][RL_MARGIN.Split(' ')[0]]);
                            if (rl_margin < 1200)
                            {
                                dt.Rows[i][GlobalStrings.Database_RL_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][RL_MARGIN.Split(' ')[0]]) * 0.1;
                            }
                        }
                    }
                }
                else
                {
                    // Rows that are not copper copy only the limit name and get no NEXT or RL
                    // margins.
                    if (dt.Rows[i][LIMIT.Split(' ')[0]] != DBNull.Value)
                    {
                        dt.Rows[i][GlobalStrings.Database_Limit] = (String)dt.Rows[i][LIMIT.Split(' ')[0]];
                    }
                }
                // Fiber rows take bnetworklimit from the fiber test parameters when those are
                // present. Every other test type sets it to 0x0002, so their worst margins are
                // shown whenever the raw values exist.
                if (test_type == "FIBER_SM" || test_type == "FIBER_MM")
                {
                    if (dt.Rows[i][FIBER_TEST_PARAMS.Split(' ')[0]] != DBNull.Value)
                    {
                        bnetworklimit = Convert.ToInt32(dt.Rows[i][FIBER_TEST_PARAMS.Split(' ')[0]]);
                    }
                }
                else
                {
                    bnetworklimit = 0x0002; //checking the bi-directional
                }

                // W1 and W2 worst margins are written only when bnetworklimit is 0, 1 or 2, each
                // scaled by 0.01, so raw 250 becomes 2.5 dB. Any other parameter value leaves both
                // cells empty.
                if (dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0001)
                {
                    dt.Rows[i][GlobalStrings.Database_W1_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }
                if (dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0002)
                {
                    dt.Rows[i][GlobalStrings.Database_W1_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }
                if (dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0000)
                {
                    dt.Rows[i][GlobalStrings.Database_W1_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W1_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }
                if (dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0001)
                {
                    dt.Rows[i][GlobalStrings.Database_W2_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }
                if (dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0002)
                {
                    dt.Rows[i][GlobalStrings.Database_W2_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }
                if (dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]] != DBNull.Value && bnetworklimit == 0x0000)
                {
                    dt.Rows[i][GlobalStrings.Database_W2_Worst_Margin + " (dB)"] = Convert.ToSingle(dt.Rows[i][W2_WORST_MARGIN.Split(' ')[0]]) * 0.01;
                }

                // The time stamp is copied through a DateTime cast, so the raw column must hold
                // DateTime values.
                if (dt.Rows[i][TIME_STAMP.Split(' ')[0]] != DBNull.Value)
                {
                    dt.Rows[i][GlobalStrings.Database_Time_Stamp] = (DateTime)dt.Rows[i][TIME_STAMP.Split(' ')[0]];
                }
                if (duplicatecount > 0)
                {
                    if (dt.Rows[i][DUPLICATE_ORDER.Split(' ')[0]] != DBNull.Value)
                    {
                        dt.Rows[i][GlobalStrings.Duplicate_Order] = dt.Rows[i][DUPLICATE_ORDER.Split(' ')[0]];
                    }
                }
            }
            //sorting and adding natural sort column //
            return (naturalSortCabelLabel(dt));
        }

        /// <summary>
        /// Returns the first two characters of the serial, lower-cased. The "sw", "tw" and "cw"
        /// branches return the same string the final return would, so every input yields its
        /// lower-cased two-letter prefix. The serial needs at least two characters, since reading
        /// index 1 of a shorter string throws IndexOutOfRangeException.
        /// </summary>
        public string FindTesterSN(string testerSNO)
        {
            string[] Tester_LSN = new string[2];
            Tester_LSN[0] = testerSNO[0].ToString();
            String localfirst_sn = Tester_LSN[0].ToString();
            Tester_LSN[1] = testerSNO[1].ToString();
            String localsecond_sn = Tester_LSN[1].ToString();
            // local_tester_combined
            String local_tester_combined = localfirst_sn + localsecond_sn;
            // to Lower case
            local_tester_combined = local_tester_combined.ToLower();
            if (local_tester_combined == "sw")
            {
                local_tester_combined = "sw";
                return local_tester_combined;
            }
            else if (local_tester_combined == "tw")
            {
                local_tester_combined = "tw";
                return local_tester_combined;
            }
            else
            {
                if (local_tester_combined == "cw")
                {
                    local_tester_combined = "cw";
                    return local_tester_combined;
                }
            }
            return local_tester_combined;
          
        }
        /// <summary>
        /// Gives each row an integer rank in NATURAL_CABLE_LABEL: the position of its label in the
        /// list of all labels sorted with NaturalComparer. IndexOf returns the first match, so
        /// equal labels share a rank and the next label skips ahead. For example, if the comparer
        /// puts X before Y, rows labelled X, Y, X sort to X, X, Y and get ranks 0, 2, 0.
        /// </summary>
        private DataTable naturalSortCabelLabel(DataTable dt)
        {
            // Both passes walk the default view, so only rows visible through it are listed and
            // ranked.
            DataView dv = dt.DefaultView;

            List<string> list = new List<string>();
            foreach (DataRowView dr in dv)
            {
                if (dr != null)
                {
                    // ROWLIST is a class field used as a temporary. A DBNull label turns into an
                    // empty string through ToString.
                    ROWLIST = dr[GlobalStrings.Database_Cable_Label].ToString();
                    list.Add(ROWLIST);
                }

            }

            list.Sort(new NaturalComparer());

            // This check lets the method run on a table that already has the rank column without a
            // duplicate-column error.
            if (!dv.Table.Columns.Contains(NATURAL_CABLE_LABEL))
            {
                dv.Table.Columns.Add(NATURAL_CABLE_LABEL, typeof(int));
            }

            foreach (DataRowView dr in dv)
            {
                ROWLIST = dr[GlobalStrings.Database_Cable_Label].ToString();
                // IndexOf scans the whole sorted list for each row, so the work grows with the
                // square of the row count.
                dr[NATURAL_CABLE_LABEL] = list.IndexOf(ROWLIST);
            }

            return dv.Table;
        }
        /// <summary>
        /// Moves the raw autotest id column to position 0 and the eleven added display columns to
        /// positions 1 through 11, leaving every other column after them. Each named column must
        /// exist, so this must run after postProcessColumns with LengthUnit unchanged. A missing
        /// name makes the indexer return null, and the SetOrdinal call then throws. The
        /// duplicate-order and rank columns are not positioned here.
        /// </summary>
        private DataTable reorderingColumns(DataTable dt)
        {
            dt.Columns[AUTOTEST_ID.Split(' ')[0]].SetOrdinal(0);
            dt.Columns[GlobalStrings.Database_Test_Type].SetOrdinal(1);
            dt.Columns[GlobalStrings.Database_Device_Type].SetOrdinal(2);
            dt.Columns[GlobalStrings.Database_Cable_Label].SetOrdinal(3);
            dt.Columns[GlobalStrings.Database_Overall_Result].SetOrdinal(4);
            dt.Columns[GlobalStrings.Database_Limit].SetOrdinal(5);

            if (Settings.Default.LengthUnit == 0)
            {
                dt.Columns[GlobalStrings.Database_Overall_Length + " (m)"].SetOrdinal(6);
            }
            else
            {
                dt.Columns[GlobalStrings.Database_Overall_Length + " (ft)"].SetOrdinal(6);
            }

            dt.Columns[GlobalStrings.Database_NEXT_Margin + " (dB)"].SetOrdinal(7);
            dt.Columns[GlobalStrings.Database_RL_Margin + " (dB)"].SetOrdinal(8);
            dt.Columns[GlobalStrings.Database_W1_Worst_Margin + " (dB)"].SetOrdinal(9);
            dt.Columns[GlobalStrings.Database_W2_Worst_Margin + " (dB)"].SetOrdinal(10);
            dt.Columns[GlobalStrings.Database_Time_Stamp].SetOrdinal(11);

            return dt;
        }
    }
}
