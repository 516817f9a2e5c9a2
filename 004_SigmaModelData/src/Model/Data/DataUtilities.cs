using System;
using Sigma.Model.Rules;

namespace Sigma.Model.Data
{
    public static class ArrayHelper
    {
        /// <summary>
        /// Largest of the first count values.
        /// </summary>
        public static double GetMax(double[] values, int count)
        {
            double l_max = double.MinValue;
            for (int i = 0; i < count && i < values.Length; i++)
            {
                if (values[i] > l_max) { l_max = values[i]; }
            }
            return l_max;
        }
    }

    public static class ConversionUtility
    {
        public const double FEET_PER_METER = 3.2808399;

        public static double ConvertMeterToFeet(double meters)
        {
            return meters * FEET_PER_METER;
        }
    }

    public static class CopperUtilities
    {
        /// <summary>
        /// Limit points the limit does not define are stored as NaN or as the +/-999 markers.
        /// </summary>
        public static bool IsLimitValueValid(float limit)
        {
            return !float.IsNaN(limit) && !float.IsInfinity(limit) && Math.Abs(limit) < 999f;
        }
    }

    public static class CopperDictionary
    {
        /// <summary>
        /// The category column text of the results and label lists: "Cat6A" for GradeCategory6A,
        /// empty off grade.
        /// </summary>
        public static string GetStringFromTestLimitGradeForDataAndLbtView(TestLimitGrade grade)
        {
            if (grade == TestLimitGrade.OFF_GRADE) { return string.Empty; }
            return grade.ToString().Replace("GradeCategory", "Cat");
        }
    }

    public static class DbUtilities
    {
        public const int MAX_CABLE_LABEL_LENGTH = 32;

        /// <summary>
        /// Cable labels are stored trimmed and at most MAX_CABLE_LABEL_LENGTH characters long.
        /// </summary>
        public static string TrimCableLabel(string label)
        {
            string l_label = (label ?? string.Empty).Trim();
            return l_label.Length > MAX_CABLE_LABEL_LENGTH ? l_label.Substring(0, MAX_CABLE_LABEL_LENGTH) : l_label;
        }
    }

    public static class FiberDictionary
    {
        public static bool IsSMProbe(ZAHR_ProbeType probe)
        {
            return probe == ZAHR_ProbeType.FemtoSM;
        }

        /// <summary>
        /// A fiber autotest needs the probe, the cable and the limit to be of one kind: a
        /// single-mode probe with single-mode cable and limit, a multimode probe with multimode
        /// ones.
        /// </summary>
        public static bool CheckAutotestFiberValidity(ZAHR_ProbeType probe, FiberCableGradeType cableGrade, FiberCableType limitCableType)
        {
            bool l_cableSM = cableGrade == FiberCableGradeType.G652D || cableGrade == FiberCableGradeType.G657;
            bool l_limitSM = limitCableType == FiberCableType.SM;
            if (IsSMProbe(probe)) { return l_cableSM && l_limitSM; }
            if (probe == ZAHR_ProbeType.FemtoMM || probe == ZAHR_ProbeType.FemtoMMEF) { return !l_cableSM && !l_limitSM; }
            return false;
        }
    }

    public static class GlobalDictionaries
    {
        /// <summary>
        /// The results of other tests (power meter, inspection probe) are listed with every
        /// test type.
        /// </summary>
        public static bool IsTestTypeOthers(TestType t)
        {
            return t == TestType.OTHERS || t == TestType.PM || t == TestType.IP;
        }

        private static readonly string[] mResultTexts = { "Fail", "Pass", "Fail*", "Pass*", "Info", "UnTested" };

        public static string DataMenuDisplayStringFromResultType(ResultType r)
        {
            return mResultTexts[(int)r];
        }

        /// <summary>
        /// The pass/fail column text back to its result; unknown text reads as a fail.
        /// </summary>
        public static ResultType DataMenuDisplayResultTypeFromString(string text)
        {
            for (int i = 0; i < mResultTexts.Length; i++)
            {
                if (string.Equals(mResultTexts[i], text, StringComparison.OrdinalIgnoreCase)) { return (ResultType)i; }
            }
            return ResultType.FAIL;
        }
    }

    /// <summary>
    /// The files of the workflow tasks (Oriole task configurations).
    /// </summary>
    public static class OrioleUtility
    {
        public const string TASK_FOLDER = @"\ResidentFlash2\Sigma\Tasks\";

        /// <summary>
        /// The task's JSON file; isEncoded tells whether name is already in its file-name form.
        /// </summary>
        public static object GetJsonFullPath(string name, bool isEncoded)
        {
            return TASK_FOLDER + (isEncoded ? name : Utilities.FileHelper.Encodestring(name)) + ".json";
        }
    }

    public static class SigmaTestResultUtilityCopper
    {
        /// <summary>
        /// Sets which details the copper result screens offer from what the result holds.
        /// </summary>
        public static void UpdateCopperRulesFromData(SigmaTestResult result)
        {
            CuTestResultFullManaged l_cu = result.cuTestResultFullManaged;
            RulesCopperShowDetailsonGuiData l_rules = new RulesCopperShowDetailsonGuiData();
            l_rules.ShowWiremap = true;
            l_rules.ShowLength = l_cu.pairLengthMeters != null && l_cu.pairLengthMeters.Length > 0;
            l_rules.ShowResistance = l_cu.loopResistanceOhm != null && l_cu.loopResistanceOhm.Length > 0;
            l_rules.ShowCharts = l_cu.type3dbRuleManaged != null && l_cu.type3dbRuleManaged.b3dB_Rule_Applied;
            l_cu.postCopperRules = l_rules;
        }
    }
}
