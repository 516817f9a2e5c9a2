/*
 * Returns the post-copper rules stored in a test result's managed copper result.
 */
using Sigma.Model.Rules;
namespace Sigma.Model.Data
{
    public class SigmaTestResultUtility
    {
        public static RulesCopperShowDetailsonGuiData getRulesFromSigmaTestResult(SigmaTestResult sigmaTestRes)
        {
            // Both the argument and its copper result must be non-null, otherwise this throws.
            return sigmaTestRes.cuTestResultFullManaged.postCopperRules;
        }
    }
}
