using DalrovoPcKit;
using Sigma.Model.Data;

namespace Sigma.Controller
{
    /// <summary>
    /// The fiber reference a set reference takes: the power received through the reference cords
    /// per wavelength and direction, kept in the result's calibration data.
    /// </summary>
    public static class FiberReferenceOps
    {
        /// <summary>
        /// A result without a fiber part is left as it is.
        /// </summary>
        public static void TakeReference(SigmaTestResult result)
        {
            if (result.fxTestResultFullManaged == null) { return; }
            FiberReferenceMeasurement l_m = SimulatedUnit.Instance.MeasureReference();
            CalibrationDataManaged l_cal = result.fxTestResultFullManaged.fiber_test_result_configuration.caliData;
            l_cal.dbm_Wavelength1_LocalToRemote = l_m.LocalToRemoteCentiDbm[0];
            l_cal.dbm_Wavelength1_RemoteToLocal = l_m.RemoteToLocalCentiDbm[0];
            l_cal.dbm_Wavelength2_LocalToRemote = l_m.LocalToRemoteCentiDbm[1];
            l_cal.dbm_Wavelength2_RemoteToLocal = l_m.RemoteToLocalCentiDbm[1];
        }
    }
}
