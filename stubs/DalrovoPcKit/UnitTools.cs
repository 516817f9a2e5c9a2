// Stand-in for the tester's device kit (DalrovoPcKit): the unit's tools. The TDR that Learn NVP
// runs, the light sources (fiber: per wavelength; MPO: per channel), the power meter, the end-face
// inspection probe, the MPO fiber map, Bluetooth, the ad hoc Wi-Fi network the unit hosts and the copper
// factory calibration. The readings are computed from the cable
// fixture: the far end's light arrives through its reference cord and the fixture's loss.
using System;

namespace DalrovoPcKit
{
    /// <summary>
    /// The power received, in dBm: per wavelength on a fiber probe; on an MPO probe per channel,
    /// at the one wavelength WavelengthNm holds.
    /// </summary>
    public class PowerMeterReading
    {
        public int[] WavelengthNm;
        public float[] Dbm;
    }

    /// <summary>
    /// The end faces the inspection probe saw (one, or the twelve of an MPO connector): the
    /// defects and scratches on each, and whether it passes (no defect).
    /// </summary>
    public class EndFaceInspection
    {
        public int[] Defects;
        public int[] Scratches;
        public bool[] Pass;
    }

    public partial class SimulatedUnit
    {
        public const float SPEED_OF_LIGHT_M_PER_NS = 0.299792458f;
        public const int MPO_CHANNELS = 12;
        public const int MPO_WAVELENGTH_NM = 850;
        /// <summary>
        /// What the power meter reads with no light coming in.
        /// </summary>
        public const float NO_LIGHT_DBM = -60f;
        /// <summary>
        /// The grading profiles the end-face inspection probe grades by, and the tips it takes.
        /// </summary>
        public static readonly string[] INSPECTION_PROFILES = { "IEC 61300-3-35 SM UPC", "IEC 61300-3-35 SM APC", "IEC 61300-3-35 MM", "IEC 61300-3-35 MPO" };
        public static readonly string[] INSPECTION_TIPS = { "U25M (2.5 mm UPC)", "U12M (1.25 mm UPC)", "A25M (2.5 mm APC)", "MPO" };

        public float TdrDelayNs { get; private set; }
        /// <summary>
        /// The wavelength the fiber light source sends, 0 while it is off.
        /// </summary>
        public int LightSourceNm { get; private set; }
        public bool MpoSourceOn { get; private set; }
        public int MpoSourceChannel { get; private set; }
        public bool PowerMeterOn { get; private set; }
        /// <summary>
        /// The name of the ad hoc network the unit hosts, null while it hosts none.
        /// </summary>
        public string AdhocSsid { get; private set; }

        private bool IsSingleMode
        {
            get { return string.Equals(ProbeName, "FemtoSM", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsMpoProbe
        {
            get { return string.Equals(ProbeName, "MPO", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// The TDR times the reflection at the cable's end: the delay of the fixture's length at its
        /// NVP. The unit reports it as a TdrMeasured event.
        /// </summary>
        public float MeasureTdr()
        {
            lock (mLock) { TdrDelayNs = Fixture.LengthMeters / (Fixture.Nvp * SPEED_OF_LIGHT_M_PER_NS); }
            RaiseEvent(UnitEvent.TdrMeasured);
            return TdrDelayNs;
        }

        /// <summary>
        /// The factory calibration of a copper unit: its calibration date becomes today's (the
        /// unit's clock).
        /// </summary>
        public void CalibrateCopper()
        {
            System.IO.File.WriteAllText(DEVICE_INFO_FOLDER + "Calibration.dat", Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The wavelengths of the probe's light source and power meter.
        /// </summary>
        public int[] ProbeWavelengths()
        {
            return IsMpoProbe ? new[] { MPO_WAVELENGTH_NM } : Fixture.MeasureFiber(IsSingleMode).WavelengthNm;
        }

        /// <summary>
        /// Sends light at one of the probe's wavelengths, or none (0); false for a wavelength the
        /// probe does not have.
        /// </summary>
        public bool SetLightSource(int wavelengthNm)
        {
            if (wavelengthNm != 0 && Array.IndexOf(ProbeWavelengths(), wavelengthNm) < 0) { return false; }
            lock (mLock) { LightSourceNm = wavelengthNm; }
            return true;
        }

        public void SetMpoSource(bool on)
        {
            lock (mLock)
            {
                MpoSourceOn = on;
                if (MpoSourceChannel == 0) { MpoSourceChannel = 1; }
            }
        }

        /// <summary>
        /// The MPO source sends on one channel (1 to 12) at a time.
        /// </summary>
        public bool SelectMpoChannel(int channel)
        {
            if (channel < 1 || channel > MPO_CHANNELS) { return false; }
            lock (mLock) { MpoSourceChannel = channel; }
            return true;
        }

        /// <summary>
        /// While the power meter is on, the unit reports a PowerMeterReading event each second.
        /// </summary>
        public void SetPowerMeter(bool on)
        {
            lock (mLock) { PowerMeterOn = on; }
        }

        /// <summary>
        /// The far end's source through its reference cord and the fixture, per wavelength (fiber)
        /// or per channel (MPO); no light without a far end.
        /// </summary>
        public PowerMeterReading ReadPowerMeter()
        {
            FiberMeasurement l_m = Fixture.MeasureFiber(IsSingleMode);
            float l_source = IsSingleMode ? FiberReference.SINGLE_MODE_SOURCE_DBM : FiberReference.MULTIMODE_SOURCE_DBM;
            PowerMeterReading l_r = new PowerMeterReading();
            l_r.WavelengthNm = ProbeWavelengths();
            l_r.Dbm = new float[IsMpoProbe ? MPO_CHANNELS : l_r.WavelengthNm.Length];
            for (int i = 0; i < l_r.Dbm.Length; i++)
            {
                float l_loss = IsMpoProbe ? l_m.LossDb[0] : l_m.LossDb[i];
                l_r.Dbm[i] = FarEndConnected ? l_source - FiberReference.REFERENCE_CORD_LOSS_DB - l_loss : NO_LIGHT_DBM;
            }
            return l_r;
        }

        /// <summary>
        /// The end faces of the connector in front of the probe: one, or the twelve of an MPO.
        /// </summary>
        public EndFaceInspection InspectEndFaces(bool mpo)
        {
            int l_n = mpo ? MPO_CHANNELS : 1;
            EndFaceInspection l_i = new EndFaceInspection();
            l_i.Defects = new int[l_n];
            l_i.Scratches = new int[l_n];
            l_i.Pass = new bool[l_n];
            for (int i = 0; i < l_n; i++)
            {
                l_i.Defects[i] = Fixture.EndFaceDefects;
                l_i.Scratches[i] = Fixture.EndFaceScratches;
                l_i.Pass[i] = Fixture.EndFaceDefects == 0;
            }
            return l_i;
        }

        /// <summary>
        /// The far-end channel each channel arrives at, by the fixture's polarity: A straight, B
        /// reversed, C pairs flipped.
        /// </summary>
        public int[] MapMpoFibers()
        {
            int[] l_map = new int[MPO_CHANNELS];
            for (int i = 1; i <= MPO_CHANNELS; i++)
            {
                switch ((Fixture.MpoPolarity ?? "A").ToUpperInvariant())
                {
                    case "B": l_map[i - 1] = MPO_CHANNELS + 1 - i; break;
                    case "C": l_map[i - 1] = i % 2 == 1 ? i + 1 : i - 1; break;
                    default: l_map[i - 1] = i; break;
                }
            }
            return l_map;
        }

        /// <summary>
        /// Hosts an ad hoc network for a PC to join (null stops it); the unit leaves the network it
        /// had joined.
        /// </summary>
        public void HostAdhocNetwork(string ssid)
        {
            lock (mLock)
            {
                AdhocSsid = string.IsNullOrEmpty(ssid) ? null : ssid;
                if (AdhocSsid != null) { ConnectedSsid = null; }
            }
        }
    }
}
