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
        /// <summary>
        /// Resistance difference of the two conductors of each pair, and of the pairs 12-36,
        /// 12-45, 12-78, 36-45, 36-78, 45-78 (each pair's conductors in parallel).
        /// </summary>
        public float[] DcruInPairOhm;
        public float[] DcruPairToPairOhm;
        /// <summary>
        /// The frequency sweep: insertion loss and PSNEXT per pair, NEXT per pair combination (as
        /// DcruPairToPairOhm).
        /// </summary>
        public int[] FrequencyKHz;
        public float[][] InsertionLossDb;
        public float[][] NextDb;
        public float[][] PsNextDb;
    }

    public class FiberMeasurement
    {
        public int[] WavelengthNm;
        public float[] LossDb;
        public float LengthMeters;
        public float RefractiveIndex;
    }

    public class MpoMeasurement
    {
        public int[] WavelengthNm;
        /// <summary>
        /// Far-end fiber each of the 12 channels arrives at (0: no light); the loss of each
        /// channel per wavelength (NaN where no light arrives).
        /// </summary>
        public int[] FiberMap;
        public float[][] ChannelLossDb;
    }

    /// <summary>
    /// The fixture as "key=value" lines: LengthMeters, Nvp, Wiremap (eight far-end pins, 0 open),
    /// OhmPerMeter (one conductor), RefractiveIndex (of the fiber), Connectors, Splices, EndFaceDefects and EndFaceScratches (on each
    /// connector end face the inspection probe sees), MpoPolarity (A, B or C).
    /// </summary>
    public class CableFixture
    {
        public float LengthMeters = 50f;
        public float Nvp = 0.69f;
        public int[] Wiremap = { 1, 2, 3, 4, 5, 6, 7, 8 };
        public float OhmPerMeter = 0.094f;
        public float RefractiveIndex = 1.4930f;
        public int Connectors = 2;
        public int Splices;
        public int EndFaceDefects;
        public int EndFaceScratches;
        public string MpoPolarity = "A";

        // Twist rates differ per pair, so each pair is a little longer than the cable.
        private static readonly float[] PAIR_TWIST = { 1.010f, 1.025f, 1.015f, 1.030f };
        private const float CONNECTOR_LOSS_DB = 0.3f;
        private const float SPLICE_LOSS_DB = 0.1f;
        // The pins of the pairs 12, 36, 45 and 78.
        private static readonly int[][] PAIR_PINS = { new[] { 0, 1 }, new[] { 2, 5 }, new[] { 3, 4 }, new[] { 6, 7 } };
        private static readonly int[][] PAIR_COMBINATIONS = { new[] { 0, 1 }, new[] { 0, 2 }, new[] { 0, 3 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 2, 3 } };
        // Crosstalk of each combination above that of 36-45, the pairs split around each other in
        // the plug.
        private static readonly float[] COMBINATION_NEXT_OFFSET_DB = { 3f, 5f, 6f, 0f, 4f, 3f };
        private const int FREQUENCY_POINTS = 100;
        private const double MAX_FREQUENCY_MHZ = 250.0;
        private const double CONNECTOR_NEXT_AT_1MHZ_DB = 86.0;
        private const double CABLE_NEXT_AT_1MHZ_DB = 78.0;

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
                    case "RefractiveIndex": l_f.RefractiveIndex = float.Parse(l_val, CultureInfo.InvariantCulture); break;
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
                bool l_open = Wiremap[PAIR_PINS[p][0]] == 0 || Wiremap[PAIR_PINS[p][1]] == 0;
                float l_len = LengthMeters * PAIR_TWIST[p];
                l_m.PairLengthMeters[p] = l_open ? 0f : l_len;
                l_m.LoopResistanceOhm[p] = l_open ? float.PositiveInfinity : 2f * l_len * OhmPerMeter;
            }
            // Both conductors of a pair are as long as the pair; an open one has no resistance to
            // compare.
            l_m.DcruInPairOhm = new float[4];
            for (int p = 0; p < 4; p++) { l_m.DcruInPairOhm[p] = float.IsInfinity(l_m.LoopResistanceOhm[p]) ? float.PositiveInfinity : 0f; }
            l_m.DcruPairToPairOhm = new float[PAIR_COMBINATIONS.Length];
            for (int k = 0; k < PAIR_COMBINATIONS.Length; k++)
            {
                l_m.DcruPairToPairOhm[k] = Math.Abs(l_m.LoopResistanceOhm[PAIR_COMBINATIONS[k][0]] - l_m.LoopResistanceOhm[PAIR_COMBINATIONS[k][1]]) / 4f;
            }
            MeasureFrequencySweep(l_m);
            return l_m;
        }

        /// <summary>
        /// Insertion loss grows with each pair's length and the connectors; NEXT is the power sum
        /// of the near connector, the cable and the far connector, whose crosstalk comes back
        /// through twice the pair's loss.
        /// </summary>
        private void MeasureFrequencySweep(CopperMeasurement m)
        {
            m.FrequencyKHz = new int[FREQUENCY_POINTS];
            m.InsertionLossDb = new float[4][];
            m.PsNextDb = new float[4][];
            m.NextDb = new float[PAIR_COMBINATIONS.Length][];
            for (int p = 0; p < 4; p++) { m.InsertionLossDb[p] = new float[FREQUENCY_POINTS]; m.PsNextDb[p] = new float[FREQUENCY_POINTS]; }
            for (int k = 0; k < PAIR_COMBINATIONS.Length; k++) { m.NextDb[k] = new float[FREQUENCY_POINTS]; }
            for (int i = 0; i < FREQUENCY_POINTS; i++)
            {
                // Log spaced from 1 MHz.
                double f = Math.Pow(MAX_FREQUENCY_MHZ, (double)i / (FREQUENCY_POINTS - 1));
                double l_sqrt = Math.Sqrt(f);
                m.FrequencyKHz[i] = (int)Math.Round(f * 1000.0);
                for (int p = 0; p < 4; p++)
                {
                    m.InsertionLossDb[p][i] = (float)(LengthMeters * PAIR_TWIST[p] / 100.0 * (1.808 * l_sqrt + 0.017 * f + 0.2 / l_sqrt) + Connectors * 0.04 * l_sqrt);
                }
                double[] l_psSum = new double[4];
                for (int k = 0; k < PAIR_COMBINATIONS.Length; k++)
                {
                    int a = PAIR_COMBINATIONS[k][0];
                    int b = PAIR_COMBINATIONS[k][1];
                    double l_connector = CONNECTOR_NEXT_AT_1MHZ_DB + COMBINATION_NEXT_OFFSET_DB[k] - 20.0 * Math.Log10(f);
                    double l_cable = CABLE_NEXT_AT_1MHZ_DB + COMBINATION_NEXT_OFFSET_DB[k] - 15.0 * Math.Log10(f);
                    double l_far = l_connector + m.InsertionLossDb[a][i] + m.InsertionLossDb[b][i];
                    double l_sum = Math.Pow(10, -l_connector / 10) + Math.Pow(10, -l_cable / 10) + Math.Pow(10, -l_far / 10);
                    m.NextDb[k][i] = (float)(-10.0 * Math.Log10(l_sum));
                    l_psSum[a] += Math.Pow(10, -m.NextDb[k][i] / 10.0);
                    l_psSum[b] += Math.Pow(10, -m.NextDb[k][i] / 10.0);
                }
                for (int p = 0; p < 4; p++) { m.PsNextDb[p][i] = (float)(-10.0 * Math.Log10(l_psSum[p])); }
            }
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
            l_m.RefractiveIndex = RefractiveIndex;
            return l_m;
        }

        /// <summary>
        /// An MPO loss test over the given map of far-end fibers: each lit channel loses what a
        /// single fiber of the cable loses.
        /// </summary>
        public MpoMeasurement MeasureMpo(int[] fiberMap)
        {
            FiberMeasurement l_fiber = MeasureFiber(false);
            MpoMeasurement l_m = new MpoMeasurement();
            l_m.WavelengthNm = l_fiber.WavelengthNm;
            l_m.FiberMap = fiberMap;
            l_m.ChannelLossDb = new float[l_fiber.WavelengthNm.Length][];
            for (int w = 0; w < l_m.ChannelLossDb.Length; w++)
            {
                l_m.ChannelLossDb[w] = new float[fiberMap.Length];
                for (int c = 0; c < fiberMap.Length; c++) { l_m.ChannelLossDb[w][c] = fiberMap[c] == 0 ? float.NaN : l_fiber.LossDb[w]; }
            }
            return l_m;
        }
    }
}
