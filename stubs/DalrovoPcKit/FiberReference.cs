// Stand-in for the tester's device kit (DalrovoPcKit): the fiber set reference. The light source
// of each unit is measured through its reference cord at the other unit's power meter, at both
// wavelengths of the probe, in each direction.
using System;

namespace DalrovoPcKit
{
    public class FiberReferenceMeasurement
    {
        public int[] WavelengthNm;
        /// <summary>
        /// Power received per wavelength, in hundredths of a dBm.
        /// </summary>
        public int[] LocalToRemoteCentiDbm;
        public int[] RemoteToLocalCentiDbm;
    }

    public static class FiberReference
    {
        // Laser sources for single mode, LED sources for multimode.
        internal const float SINGLE_MODE_SOURCE_DBM = -7f;
        internal const float MULTIMODE_SOURCE_DBM = -20f;
        // One mated connector of the reference cord.
        internal const float REFERENCE_CORD_LOSS_DB = 0.3f;

        public static FiberReferenceMeasurement MeasureReference(this SimulatedUnit unit)
        {
            bool l_singleMode = string.Equals(unit.ProbeName, "FemtoSM", StringComparison.OrdinalIgnoreCase);
            FiberReferenceMeasurement l_m = new FiberReferenceMeasurement();
            l_m.WavelengthNm = unit.Fixture.MeasureFiber(l_singleMode).WavelengthNm;
            int l_level = (int)Math.Round(((l_singleMode ? SINGLE_MODE_SOURCE_DBM : MULTIMODE_SOURCE_DBM) - REFERENCE_CORD_LOSS_DB) * 100f);
            l_m.LocalToRemoteCentiDbm = new int[l_m.WavelengthNm.Length];
            l_m.RemoteToLocalCentiDbm = new int[l_m.WavelengthNm.Length];
            for (int i = 0; i < l_m.WavelengthNm.Length; i++)
            {
                l_m.LocalToRemoteCentiDbm[i] = l_level;
                // With no far end, nothing comes back towards this unit.
                l_m.RemoteToLocalCentiDbm[i] = unit.FarEndConnected ? l_level : 0;
            }
            return l_m;
        }
    }
}
