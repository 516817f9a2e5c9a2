/*
 * Builds one tab-separated summary row per MPO loss/power test result and appends it to the
 * StringBuilder sb. appendMPOLPResultLayoutA writes a sparse header with single-space placeholder
 * cells and 365 padding cells. appendMPOLPResultLayoutB and appendMPO_LP_ResultforLayout write the
 * same fuller header, and appendMPOLPResult_old just calls the latter. All three then write the
 * same tail: methods, a polarity verdict stored in this.result, reference date and scaled length,
 * then, for each of two wavelengths, the worst-loss fiber with its power and loss plus a
 * worst-margin value. Per-fiber values are staged in twelve-slot field arrays that persist across
 * calls, and GetOverallResultType_OR merges two result types, keeping the better one.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace eXport.APIs.ReportModule
{
    partial class CSVSummaryReport 
    {
        /// <summary>
        /// Accumulates the report text; each append method adds exactly one line to it and none of
        /// them clears it, so rows pile up in call order.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        string Impedence = string.Empty;
        string P_IL = string.Empty;
        string P_RL = string.Empty;
        string P_NEXT = string.Empty;
        string P_ACRN = string.Empty;
        string P_ACRF = string.Empty;
        string P_PSNEXT = string.Empty;
        string P_PSACRN = string.Empty;
        string P_PSACRF = string.Empty;
        string Margin_IL = string.Empty;
        string Margin_RL = string.Empty;
        string Margin_NEXT = string.Empty;
        string Margin_ACRN = string.Empty;
        string Margin_ACRF = string.Empty;
        string Margin_PSNEXT = string.Empty;
        string Margin_PSACRN = string.Empty;
        string Margin_PSACRF = string.Empty;
        string Limit_IL = string.Empty;
        string Limit_RL = string.Empty;
        string Limit_NEXT = string.Empty;
        string Limit_ACRN = string.Empty;
        string Limit_ACRF = string.Empty;
        string Limit_PSNEXT = string.Empty;
        string Limit_PSACRN = string.Empty;
        string Limit_PSACRF = string.Empty;
        string Freq_IL = string.Empty;
        string Freq_RL = string.Empty;
        string Freq_NEXT = string.Empty;
        string Freq_ACRN = string.Empty;
        string Freq_ACRF = string.Empty;
        string Freq_PSNEXT = string.Empty;
        string Freq_PSACRN = string.Empty;
        string Freq_PSACRF = string.Empty;
        string Limitname = string.Empty;
        string Remotesn = string.Empty;
        string RemotePno = string.Empty;
        string RemoteCalDate = string.Empty;
        string prog_delay = string.Empty;
        string prog_delay_limit = string.Empty;
        string DelaySkw_value = string.Empty;
        string DelaySkw_limit = string.Empty;
        string length_m = string.Empty;
        private float[] _marginMPO = new float[12];
        private float[] _powerMPO = new float[12];
        private float[] _lossMPO = new float[12];
        /// <summary>
        /// Scaled W1 per-fiber values, indexed by fiber position 0 to 11 and shared by all three
        /// row builders; the loops write only slots whose ConnectionMap entry is not 15, so the
        /// other slots keep whatever an earlier call left there.
        /// </summary>
        private float[] _margin = new float[12];
        private float[] _power = new float[12];
        private float[] _loss = new float[12];
        /// <summary>
        /// Same twelve-slot buffers for the W2 wavelength; a loss array longer than twelve entries
        /// would index past their end and throw IndexOutOfRangeException.
        /// </summary>
        private float[] _marginw2 = new float[12];
        private float[] _powerw2 = new float[12];
        private float[] _lossw2 = new float[12];
        /// <summary>
        /// Writes the sparse variant of the row: among the leading cells only cable label, local
        /// tester, local serial, local software version, eXport version and overall result carry
        /// data, and the timestamp is split into separate date and time cells.
        /// </summary>
        public void appendMPOLPResultLayoutA(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {
            // Tab is the separator; each cell, the last one included, is followed by one, so the
            // row ends with a trailing tab.
            string delimiter = "\t";
            // The timestamp is only split on spaces into pieces that are copied as text; no date
            // parsing is done.
            string[] result = mpolp_test_result.MpoTestInfo.commonMPOInfo.testtimestamp.Split(' ');
            string str = mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localtester + delimiter;
            // Single-space cells keep later columns in position for fields this layout leaves
            // empty.
            str += " " + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsn + delimiter;
            str += " " + delimiter;
            str += " " + delimiter;
            str += " " + delimiter;
            str += " " + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsoftver + delimiter;
            str += " " + delimiter;
            str += Properties.Settings.Default.eXportVer + delimiter;
            str += " " + delimiter;
            str += mpolp_test_result.overallResult + delimiter;
            // Needs at least three pieces: the first becomes the date cell, and the second and
            // third are rejoined with a space as the time cell, so "a b c" gives "a" and "b c";
            // any fourth piece is dropped. With fewer than three pieces both cells are blank, so a
            // two-piece timestamp is not written at all.
            if (result.Length > 2)
            {
                str += result[0].ToString() + delimiter; ;
                str += result[1].ToString() + " " + result[2].ToString() + delimiter;
            }
            else
            {
                //date
                str += " " + delimiter;
                //time
                str += " " + delimiter;
            }
            // 365 blank cells pad the row so the reference method starts at a fixed later column;
            // changing this count shifts every following column of layout A.
            for (int i = 0; i < 365; i++)
            {
                str += " " + delimiter;
            }
            // Reference and connection methods start the tail that all three builders write in the
            // same order.
            str += mpolp_test_result.ReferenceMethod + delimiter;
            str += mpolp_test_result.ConnectionMethod + delimiter;
            // The polarity verdict is computed from the connection map, reference map and channels
            // under test, and stored in the result field as the upper-cased localized fail or pass
            // string, replacing whatever the previous row left there.
            if (APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(mpolp_test_result.ConnectionMap, mpolp_test_result.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
            {
                this.result = Localization.GlobalStrings.TestResult_Fail.ToUpper();
            }
            else
            {
                this.result = Localization.GlobalStrings.TestResult_Pass.ToUpper();
            }
            // This verdict cell is separate from the overall result written earlier in the row.
            str += this.result + delimiter;
            str += mpolp_test_result.setRefDate + delimiter;
            // Stored length and length limit are multiplied by 0.1; with LengthUnit 0 that is the
            // final value, and otherwise it is further multiplied by 3.28, so 1234 gives 123.4 or
            // about 404.75. Every LengthUnit other than 0 takes the second branch.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                str += (mpolp_test_result.length * 0.1) + delimiter;
                str += (mpolp_test_result.lengthlimit * 0.1) + delimiter;
            }
            else
            {
                str += ((mpolp_test_result.length * 0.1) * 3.28) + delimiter;
                str += ((mpolp_test_result.lengthlimit * 0.1) * 3.28) + delimiter;
            }
            str += mpolp_test_result.ReferenceScheme + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            str += mpolp_test_result.wavelength_W1.Wavelength + delimiter;
            // Converts each connected fiber's stored hundredths to display values: power/100,
            // loss/100, and margin = LossLimit/100 minus loss/100, so a limit of 500 and a loss of
            // 235 give loss 2.35 and margin 2.65. A ConnectionMap entry of 15 skips that fiber,
            // and ConnectionMap must be at least as long as the loss array.
            for (int i = 0; i < mpolp_test_result.wavelength_W1.loss.Length; i++)
            {
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W1.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W1.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W1.LossLimit / 100f) - (mpolp_test_result.wavelength_W1.loss[i] / 100f));
                    _margin[i] = Margin;
                    _power[i] = Power;
                    _loss[i] = Loss;
                }
            }
            // The post-processing helper picks the worst-loss index, which decides whose power and
            // loss are written. The cell shows it as a 1-based fiber number, so index 3 prints as
            // 4, and the index is used directly into the twelve-slot buffers.
            fiberval = APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W1.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += (fiberval + 1) + delimiter;
            str += _power[fiberval] + delimiter;
            str += _loss[fiberval] + delimiter;
            // fiberval is reused for the worst-margin index, which is taken from the result's own
            // margin array rather than the computed _margin. Only the margin value at that index
            // is written, not its fiber number, and it can belong to a different fiber than the
            // worst-loss cells.
            fiberval = APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W1.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _margin[fiberval] + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            for (int i = 0; i < mpolp_test_result.wavelength_W2.loss.Length; i++)
            {
                // W2 uses the same scaling and skip rule with its own LossLimit, filling the w2
                // buffers.
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W2.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W2.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W2.LossLimit / 100f) - (mpolp_test_result.wavelength_W2.loss[i] / 100f));
                    _marginw2[i] = Margin;
                    _powerw2[i] = Power;
                    _lossw2[i] = Loss;
                }
            }
            // The W2 wavelength cell is written after this lookup, but it still comes before the
            // fiber number, so the W2 group has the same cell order as W1: wavelength, fiber,
            // power, loss, margin.
            fibervalw2 = APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W2.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += mpolp_test_result.wavelength_W2.Wavelength + delimiter;
            str += (fibervalw2 + 1) + delimiter;
            str += _powerw2[fibervalw2] + delimiter;
            str += _lossw2[fibervalw2] + delimiter;
            // As for W1, the margin index comes from the W2 margin array, and only the value is
            // written.
            fibervalw2 = APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W2.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _marginw2[fibervalw2] + delimiter;
            // One AppendLine per call, so each result becomes exactly one line of sb.
            sb.AppendLine(str);
        }
        /// <summary>
        /// Writes the full-header variant: the timestamp as one unsplit cell, limit name, operator,
        /// site, local tester, local and remote serials, software and eXport versions, and both
        /// calibration due dates, then the same measurement tail as layout A without the padding
        /// cells.
        /// </summary>
        public void appendMPOLPResultLayoutB(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {
            string delimiter = "\t";//UI fix 98257
            string str = mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel + delimiter;
            // The timestamp stays whole here, so any spaces inside it remain within one cell.
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.testtimestamp.ToString() + delimiter;
            str += mpolp_test_result.overallResult + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.limitname + delimiter;
            str = str + mpolp_test_result.MpoTestInfo.commonMPOInfo.operator_name + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.sitename + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localtester + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsn + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.remotesn + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsoftver + delimiter;
            str += Properties.Settings.Default.eXportVer + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localCalibDueDate.ToString() + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate.ToString() + delimiter;
            str += mpolp_test_result.ReferenceMethod + delimiter;
            str += mpolp_test_result.ConnectionMethod + delimiter;
            // Same polarity verdict as layout A; it also overwrites the shared result field.
            if (APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(mpolp_test_result.ConnectionMap, mpolp_test_result.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
            {
                this.result = Localization.GlobalStrings.TestResult_Fail.ToUpper();
            }
            else
            {
                this.result = Localization.GlobalStrings.TestResult_Pass.ToUpper();
            }
            str += this.result + delimiter;
            str += mpolp_test_result.setRefDate + delimiter;
            // Same 0.1 scaling, with the extra 3.28 factor for any non-zero LengthUnit.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                str += (mpolp_test_result.length * 0.1) + delimiter;
                str += (mpolp_test_result.lengthlimit * 0.1) + delimiter;
            }
            else
            {
                str += ((mpolp_test_result.length * 0.1) * 3.28) + delimiter;
                str += ((mpolp_test_result.lengthlimit * 0.1) * 3.28) + delimiter;
            }
            str += mpolp_test_result.ReferenceScheme + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            str += mpolp_test_result.wavelength_W1.Wavelength + delimiter;
            // Same W1 scaling and skip-on-15 rule as layout A, writing into the same shared
            // buffers.
            for (int i = 0; i < mpolp_test_result.wavelength_W1.loss.Length; i++)
            {
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W1.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W1.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W1.LossLimit / 100f) - (mpolp_test_result.wavelength_W1.loss[i] / 100f));

                    _margin[i] = Margin;
                    _power[i] = Power;
                    _loss[i] = Loss;
                }
            }
            // The worst-loss fiber is written as a 1-based number, followed by its staged power
            // and loss.
            fiberval = eXport.APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W1.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += (fiberval + 1) + delimiter;
            str += _power[fiberval] + delimiter;
            str += _loss[fiberval] + delimiter;
            // The worst-margin index comes from the result's margin array; only the value at that
            // index is written.
            fiberval = eXport.APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W1.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _margin[fiberval] + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            for (int i = 0; i < mpolp_test_result.wavelength_W2.loss.Length; i++)
            {
                // Same W2 scaling and skip rule, with W2's own LossLimit.
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W2.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W2.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W2.LossLimit / 100f) - (mpolp_test_result.wavelength_W2.loss[i] / 100f));

                    _marginw2[i] = Margin;
                    _powerw2[i] = Power;
                    _lossw2[i] = Loss;
                }
            }
            // The W2 wavelength again comes before the W2 fiber number, so W2's cell order matches
            // W1's.
            fibervalw2 = eXport.APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W2.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += mpolp_test_result.wavelength_W2.Wavelength + delimiter;
            str += (fibervalw2 + 1) + delimiter;
            str += _powerw2[fibervalw2] + delimiter;
            str += _lossw2[fibervalw2] + delimiter;
            fibervalw2 = APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W2.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _marginw2[fibervalw2] + delimiter;
            // Adds exactly one line per call.
            sb.AppendLine(str);
        }

        /// <summary>
        /// Writes the same cells in the same order as appendMPOLPResultLayoutB, so keeping the two
        /// outputs identical requires the same edit in both methods.
        /// </summary>
        public void appendMPO_LP_ResultforLayout(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {

            string delimiter = "\t";
            string str = mpolp_test_result.MpoTestInfo.commonMPOInfo.cablelabel + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.testtimestamp.ToString() + delimiter;
            str += mpolp_test_result.overallResult + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.limitname + delimiter;
            str = str + mpolp_test_result.MpoTestInfo.commonMPOInfo.operator_name + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.sitename + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localtester + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsn + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.remotesn + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localsoftver + delimiter;
            str += Properties.Settings.Default.eXportVer + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.localCalibDueDate.ToString() + delimiter;
            str += mpolp_test_result.MpoTestInfo.commonMPOInfo.remoteCalibDueDate.ToString() + delimiter;
            str += mpolp_test_result.ReferenceMethod + delimiter;
            str += mpolp_test_result.ConnectionMethod + delimiter;
            // The verdict again comes from the polarity check and replaces the shared result
            // field.
            if (APIs.PostProcessingModule.MPOPostProcessing.isMPOFailbyPolarity(mpolp_test_result.ConnectionMap, mpolp_test_result.ReferenceMap, mpolp_test_result.MpoTestInfo.ChannelsUnderTest))
            {
                this.result = Localization.GlobalStrings.TestResult_Fail.ToUpper();
            }
            else
            {
                this.result = Localization.GlobalStrings.TestResult_Pass.ToUpper();
            }
            str += this.result + delimiter;
            str += mpolp_test_result.setRefDate + delimiter;
            // Same length scaling: multiplied by 0.1, then by 3.28 for any non-zero LengthUnit.
            if (Properties.Settings.Default.LengthUnit == 0)
            {
                str += (mpolp_test_result.length * 0.1) + delimiter;
                str += (mpolp_test_result.lengthlimit * 0.1) + delimiter;
            }
            else
            {
                str += ((mpolp_test_result.length * 0.1) * 3.28) + delimiter;
                str += ((mpolp_test_result.lengthlimit * 0.1) * 3.28) + delimiter;
            }
            str += mpolp_test_result.ReferenceScheme + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            str += mpolp_test_result.wavelength_W1.Wavelength + delimiter;
            // Same hundredths conversion, with fibers whose ConnectionMap entry is 15 left
            // untouched in the buffers.
            for (int i = 0; i < mpolp_test_result.wavelength_W1.loss.Length; i++)
            {
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W1.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W1.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W1.LossLimit / 100f) - (mpolp_test_result.wavelength_W1.loss[i] / 100f));
                    _margin[i] = Margin;
                    _power[i] = Power;
                    _loss[i] = Loss;
                }
            }
            // Worst-loss index, written 1-based and then used to pick the staged power and loss.
            fiberval = APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W1.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += (fiberval + 1) + delimiter;
            str += _power[fiberval] + delimiter;
            str += _loss[fiberval] + delimiter;
            fiberval = APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W1.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _margin[fiberval] + delimiter;
            //UI 98257 fix - IL only test output w2 test parameter as well
            for (int i = 0; i < mpolp_test_result.wavelength_W2.loss.Length; i++)
            {
                if (mpolp_test_result.ConnectionMap[i] != 15)
                {
                    float Power = (mpolp_test_result.wavelength_W2.power[i] / 100f);
                    float Loss = (mpolp_test_result.wavelength_W2.loss[i] / 100f);
                    float Margin = ((mpolp_test_result.wavelength_W2.LossLimit / 100f) - (mpolp_test_result.wavelength_W2.loss[i] / 100f));
                    _marginw2[i] = Margin;
                    _powerw2[i] = Power;
                    _lossw2[i] = Loss;
                }
            }
            // Same W2 lookup and cell order as in the other two builders.
            fibervalw2 = APIs.PostProcessingModule.MPOPostProcessing.getWorstLossIndex(mpolp_test_result.wavelength_W2.loss, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += mpolp_test_result.wavelength_W2.Wavelength + delimiter;
            str += (fibervalw2 + 1) + delimiter;
            str += _powerw2[fibervalw2] + delimiter;
            str += _lossw2[fibervalw2] + delimiter;
            fibervalw2 = APIs.PostProcessingModule.MPOPostProcessing.getWorstMarginIndex(mpolp_test_result.wavelength_W2.margin, mpolp_test_result.MpoTestInfo.ChannelsUnderTest, mpolp_test_result.ConnectionMap);
            str += _marginw2[fibervalw2] + delimiter;
            sb.AppendLine(str);
        }
        /// <summary>
        /// Delegates to appendMPO_LP_ResultforLayout, so its rows follow the full-header layout.
        /// </summary>
        public void appendMPOLPResult_old(eXport.Structure.MPOLPStructure.MpolpTestResult mpolp_test_result)
        {

            appendMPO_LP_ResultforLayout(mpolp_test_result);

        }
        /// <summary>
        /// Combines two result types by keeping the better one in the order PASS, MPAS, MFAI, FAIL,
        /// with INFO giving way to the other value. For these five values the table gives the same
        /// answer in either argument order, so (FAIL, MPAS) and (MPAS, FAIL) both give MPAS.
        /// </summary>
        private Structure.CommonStructure.ResultType GetOverallResultType_OR(Structure.CommonStructure.ResultType R1, Structure.CommonStructure.ResultType R2)
        {
            switch (R1)
            {
                // A PASS on the left wins outright without looking at R2.
                case Structure.CommonStructure.ResultType.PASS:
                    return Structure.CommonStructure.ResultType.PASS;
                case Structure.CommonStructure.ResultType.FAIL:
                    switch (R2)
                    {
                        case Structure.CommonStructure.ResultType.PASS:
                            return Structure.CommonStructure.ResultType.PASS;
                        case Structure.CommonStructure.ResultType.FAIL:
                            return Structure.CommonStructure.ResultType.FAIL;
                        case Structure.CommonStructure.ResultType.MPAS:
                            return Structure.CommonStructure.ResultType.MPAS;
                        case Structure.CommonStructure.ResultType.MFAI:
                            return Structure.CommonStructure.ResultType.MFAI;
                        // INFO adds nothing, so FAIL stays FAIL; any unlisted R2 value also gives
                        // FAIL.
                        case Structure.CommonStructure.ResultType.INFO:
                            return Structure.CommonStructure.ResultType.FAIL;
                        default:
                            return Structure.CommonStructure.ResultType.FAIL;
                    }
                // INFO on the left defers entirely to R2, even an unlisted value, so (INFO, INFO)
                // gives INFO.
                case Structure.CommonStructure.ResultType.INFO:
                    return R2;
                case Structure.CommonStructure.ResultType.MPAS:
                    // A marginal pass on the left is beaten only by a full PASS.
                    switch (R2)
                    {
                        case Structure.CommonStructure.ResultType.PASS:
                            return Structure.CommonStructure.ResultType.PASS;
                        case Structure.CommonStructure.ResultType.FAIL:
                            return Structure.CommonStructure.ResultType.MPAS;
                        case Structure.CommonStructure.ResultType.MPAS:
                            return Structure.CommonStructure.ResultType.MPAS;
                        case Structure.CommonStructure.ResultType.MFAI:
                            return Structure.CommonStructure.ResultType.MPAS;
                        case Structure.CommonStructure.ResultType.INFO:
                            return Structure.CommonStructure.ResultType.MPAS;
                        default:
                            return Structure.CommonStructure.ResultType.MPAS;
                    }
                case Structure.CommonStructure.ResultType.MFAI:
                    // MFAI gives way to PASS and MPAS but outranks FAIL, INFO and unlisted values.
                    switch (R2)
                    {
                        case Structure.CommonStructure.ResultType.PASS:
                            return Structure.CommonStructure.ResultType.PASS;
                        case Structure.CommonStructure.ResultType.FAIL:
                            return Structure.CommonStructure.ResultType.MFAI;
                        case Structure.CommonStructure.ResultType.MPAS:
                            return Structure.CommonStructure.ResultType.MPAS;
                        case Structure.CommonStructure.ResultType.MFAI:
                            return Structure.CommonStructure.ResultType.MFAI;
                        case Structure.CommonStructure.ResultType.INFO:
                            return Structure.CommonStructure.ResultType.MFAI;
                        default:
                            return Structure.CommonStructure.ResultType.MFAI;
                    }
            }
            // Reached only when R1 is none of the five listed values; the result is then INFO
            // whatever R2 is.
            return Structure.CommonStructure.ResultType.INFO;
        }
    }
}
