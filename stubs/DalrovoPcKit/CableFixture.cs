// Stand-in for the tester's device kit (DalrovoPcKit): the cable the simulated unit is connected
// to, and the measurements computed from it.
using System;
using System.Globalization;

namespace DalrovoPcKit
{
    public class CopperMeasurement
    {
        public int[] Wiremap;
        public float[] PairLengthMeters;
        public float[] LoopResistanceOhm;
        public float Nvp;
    }

    public class FiberMeasurement
    {
        public int[] WavelengthNm;
        public float[] LossDb;
        public float LengthMeters;
    }

    /// <summary>
    /// The fixture as "key=value" lines: LengthMeters, Nvp, Wiremap (eight far-end pins, 0 open),
    /// OhmPerMeter (one conductor), Connectors, Splices, EndFaceDefects and EndFaceScratches (on each
    /// connector end face the inspection probe sees), MpoPolarity (A, B or C).
    /// </summary>
    public class CableFixture
    {
        public float LengthMeters = 50f;
        public float Nvp = 0.69f;
        public int[] Wiremap = { 1, 2, 3, 4, 5, 6, 7, 8 };
        public float OhmPerMeter = 0.094f;
        public int Connectors = 2;
        public int Splices;
        public int EndFaceDefects;
        public int EndFaceScratches;
        public string MpoPolarity = "A";

        // Twist rates differ per pair, so each pair is a little longer than the cable.
        private static readonly float[] PAIR_TWIST = { 1.010f, 1.025f, 1.015f, 1.030f };
        private const float CONNECTOR_LOSS_DB = 0.3f;
        private const float SPLICE_LOSS_DB = 0.1f;

        public static CableFixture Parse(string text)
        {
            CableFixture l_f = new CableFixture();
            foreach (string l_line in text.Split('\n'))
            {
                string[] l_kv = l_line.Split('=');
                if (l_kv.Length != 2) { continue; }
                string l_key = l_kv[0].Trim();
                string l_val = l_kv[1].Trim();
                switch (l_key)
                {
                    case "LengthMeters": l_f.LengthMeters = float.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "Nvp": l_f.Nvp = float.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "OhmPerMeter": l_f.OhmPerMeter = float.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "Connectors": l_f.Connectors = int.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "Splices": l_f.Splices = int.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "EndFaceDefects": l_f.EndFaceDefects = int.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "EndFaceScratches": l_f.EndFaceScratches = int.Parse(l_val, CultureInfo.InvariantCulture); break;
                    case "MpoPolarity": l_f.MpoPolarity = l_val; break;
                    case "Wiremap":
                        string[] l_pins = l_val.Split(' ');
                        for (int i = 0; i < 8 && i < l_pins.Length; i++) { l_f.Wiremap[i] = int.Parse(l_pins[i], CultureInfo.InvariantCulture); }
                        break;
                }
            }
            return l_f;
        }

        public CopperMeasurement MeasureCopper()
        {
            CopperMeasurement l_m = new CopperMeasurement();
            l_m.Wiremap = (int[])Wiremap.Clone();
            l_m.Nvp = Nvp;
            l_m.PairLengthMeters = new float[4];
            l_m.LoopResistanceOhm = new float[4];
            for (int p = 0; p < 4; p++)
            {
                // An open conductor gives the TDR reflection where it is open: here, no length.
                bool l_open = Wiremap[2 * p] == 0 || Wiremap[2 * p + 1] == 0;
                float l_len = LengthMeters * PAIR_TWIST[p];
                l_m.PairLengthMeters[p] = l_open ? 0f : l_len;
                l_m.LoopResistanceOhm[p] = l_open ? float.PositiveInfinity : 2f * l_len * OhmPerMeter;
            }
            return l_m;
        }

        public FiberMeasurement MeasureFiber(bool singleMode)
        {
            FiberMeasurement l_m = new FiberMeasurement();
            l_m.WavelengthNm = singleMode ? new[] { 1310, 1550 } : new[] { 850, 1300 };
            float[] l_dbPerKm = singleMode ? new[] { 0.35f, 0.25f } : new[] { 3.0f, 1.0f };
            l_m.LossDb = new float[2];
            for (int i = 0; i < 2; i++)
            {
                l_m.LossDb[i] = LengthMeters / 1000f * l_dbPerKm[i] + Connectors * CONNECTOR_LOSS_DB + Splices * SPLICE_LOSS_DB;
            }
            l_m.LengthMeters = LengthMeters;
            return l_m;
        }
    }
}
