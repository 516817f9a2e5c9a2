using Sigma.Model.Data;
using Sigma.Model.Unmanaged;

namespace Sigma.Controller
{
    /// <summary>
    /// The fiber reference a set reference takes: the power received through the reference cords
    /// per wavelength and direction, kept in the result's calibration data.
    /// </summary>
    public static class FiberReferenceOps
    {
        /// <summary>
        /// A result without a fiber part is left as it is; the unit measures the reference.
        /// </summary>
        public static void TakeReference(ABaseDalrovoDllOpsCommon unit, SigmaTestResult result)
        {
            if (result.fxTestResultFullManaged == null) { return; }
            unit.TakeReference(result.fxTestResultFullManaged);
        }
    }
}
