using System;
using Sigma.Model.Rules;

namespace Sigma.Model.Data
{
    /// <summary>
    /// One test result as the unit holds it: the copper part (cuTestResultFullManaged) is filled
    /// for copper results, the fiber part for fiber, MPO and power-meter results.
    /// </summary>
    [Serializable]
    public class SigmaTestResult
    {
        public int Id = -1;
        public TestType testType;
        public string cableId = string.Empty;
        public string operatorName = string.Empty;
        public string siteName = string.Empty;
        public string limitName = string.Empty;
        public DateTime testDate = DateTime.Now;
        public bool overallPass;
        public CuTestResultFullManaged cuTestResultFullManaged;
        public FiberTestResultManaged fiberTestResultManaged;
    }

    [Serializable]
    public class CuTestResultFullManaged
    {
        [NonSerialized]
        public RulesCopperShowDetailsonGuiData postCopperRules = new RulesCopperShowDetailsonGuiData();
        public bool wiremapPass;
        public double lengthMeters;
        public double[] pairLengthMeters = new double[4];
        public double[] loopResistanceOhm = new double[4];
        public double nvp;
    }

    [Serializable]
    public class FiberTestResultManaged
    {
        public int[] wavelengthNm = new int[0];
        public double[] lossDb = new double[0];
        public double[] limitDb = new double[0];
        public double lengthMeters;
    }
}
