using System;
using System.Collections.Generic;
using System.Drawing;

namespace Sigma.Model.Data
{
    [Serializable]
    public class FiberCableDbData
    {
        public string Name;
        public string Manufacturer;
        public FiberCableType CableType;
        public FiberCableGradeType PerformanceGrade;
        public float RefractiveIndex;

        public static FiberCableDbData Default()
        {
            return new FiberCableDbData { Name = "OM1_50", Manufacturer = "Generic MMF", CableType = FiberCableType.MM50, PerformanceGrade = FiberCableGradeType.OM1, RefractiveIndex = 1.4930f };
        }

        public static FiberCableDbData DefaultSingleMode()
        {
            return new FiberCableDbData { Name = "OS1", Manufacturer = "Generic SMF", CableType = FiberCableType.SM, PerformanceGrade = FiberCableGradeType.G652D, RefractiveIndex = 1.4930f };
        }
    }

    /// <summary>
    /// The fiber limit in use: the cable type it is written for and its loss budget. A standard
    /// limit works its budget out per wavelength from the fiber's loss per km at each of the
    /// unit's two wavelengths and the loss of each connector pair and splice; an application
    /// limit (no lossPerKmDb) has the fixed budget maxLossDb.
    /// </summary>
    [Serializable]
    public class FiberLimitData
    {
        public string LimitName = "TIA-568 Multimode";
        public FiberCableType CableType = FiberCableType.MM50;
        public int linkValidationActive;
        public double maxLossDb = 2.6;
        [System.Runtime.Serialization.OptionalField]
        public double[] lossPerKmDb = { 3.5, 1.5 };
        [System.Runtime.Serialization.OptionalField]
        public double connectorLossDb = 0.75;
        [System.Runtime.Serialization.OptionalField]
        public double spliceLossDb = 0.3;

        /// <summary>
        /// The TIA-568 and ISO 11801 limits: multimode 3.5 dB/km at 850 nm and 1.5 dB/km at
        /// 1300 nm, single-mode 1.0 dB/km at 1310 and 1550 nm; 0.75 dB a connector pair, 0.3 dB a
        /// splice.
        /// </summary>
        public static readonly FiberLimitData[] Standard =
        {
            new FiberLimitData(),
            new FiberLimitData { LimitName = "TIA-568 Singlemode", CableType = FiberCableType.SM, lossPerKmDb = new[] { 1.0, 1.0 } },
            new FiberLimitData { LimitName = "ISO 11801 Multimode" },
            new FiberLimitData { LimitName = "ISO 11801 Singlemode", CableType = FiberCableType.SM, lossPerKmDb = new[] { 1.0, 1.0 } },
        };

        /// <summary>
        /// The loss budget at the unit's first (0) or second (1) wavelength over a link of the
        /// given length, connector pairs and splices.
        /// </summary>
        public double LossBudgetDb(int wavelength, float lengthMeters, int connectors, int splices)
        {
            if (lossPerKmDb == null) { return maxLossDb; }
            return lossPerKmDb[wavelength] * lengthMeters / 1000.0 + connectors * connectorLossDb + splices * spliceLossDb;
        }

        /// <summary>
        /// The same limit under another name.
        /// </summary>
        public FiberLimitData Renamed(string name)
        {
            FiberLimitData l = (FiberLimitData)MemberwiseClone();
            l.LimitName = name;
            return l;
        }
    }

    /// <summary>
    /// The copper limit in use: its length and loop resistance limits, and the category and link
    /// (channel, or permanent link) that give its insertion loss, NEXT and PSNEXT lines.
    /// </summary>
    [Serializable]
    public class CopperLimitData
    {
        public TestLimitGrade Category = TestLimitGrade.GradeCategory6;
        public bool PermanentLink;
        public float LengthLimitMeters = 100f;
        public float LoopResistanceLimitOhm = 25f;

        /// <summary>
        /// The TIA and ISO limits by name: a channel is 100 m and 25 ohm, a permanent link 90 m
        /// and 21 ohm; ISO classes D, E and EA have the lines of Cat 5e, 6 and 6A.
        /// </summary>
        public static CopperLimitData Find(string name)
        {
            string[] l_names = { "TIA Cat 5e ", "TIA Cat 6 ", "TIA Cat 6A ", "ISO Class D ", "ISO Class E ", "ISO Class EA " };
            TestLimitGrade[] l_grades = { TestLimitGrade.GradeCategory5e, TestLimitGrade.GradeCategory6, TestLimitGrade.GradeCategory6A, TestLimitGrade.GradeCategory5e, TestLimitGrade.GradeCategory6, TestLimitGrade.GradeCategory6A };
            for (int i = 0; i < l_names.Length; i++)
            {
                if (!name.StartsWith(l_names[i])) { continue; }
                string l_link = name.Substring(l_names[i].Length);
                if (l_link != "Channel" && l_link != "Permanent Link") { return null; }
                CopperLimitData l = new CopperLimitData { Category = l_grades[i], PermanentLink = l_link != "Channel" };
                if (l.PermanentLink) { l.LengthLimitMeters = 90f; l.LoopResistanceLimitOhm = 21f; }
                return l;
            }
            return null;
        }

        /// <summary>
        /// The limit lines at the given frequencies (TIA-568 formulas): insertion loss of the
        /// cable (105 % of 100 m in a channel, 90 m in a permanent link) and its connections (4,
        /// or 3); NEXT and PSNEXT of the cable power-summed with two connectors (or one), asked
        /// for up to 65 dB.
        /// </summary>
        public void LimitLines(int[] freqKHz, out float[] il, out float[] next, out float[] psnext)
        {
            // Cable insertion loss terms per 100 m, a connection's loss per sqrt(MHz), cable and
            // connector NEXT and PSNEXT at 100 MHz.
            double[] c = Category == TestLimitGrade.GradeCategory5e ? new[] { 1.9108, 0.0222, 0.2, 0.04, 35.3, 43.0, 32.3, 40.0 }
                : new[] { 1.82, Category == TestLimitGrade.GradeCategory6A ? 0.0091 : 0.0169, 0.25, 0.02, 44.3, 54.0, 42.3, 50.0 };
            double l_cable = PermanentLink ? 0.9 : 1.05;
            int l_connections = PermanentLink ? 3 : 4;
            int l_connectors = PermanentLink ? 1 : 2;
            il = new float[freqKHz.Length];
            next = new float[freqKHz.Length];
            psnext = new float[freqKHz.Length];
            for (int i = 0; i < freqKHz.Length; i++)
            {
                double f = freqKHz[i] / 1000.0;
                double l_sqrt = Math.Sqrt(f);
                double l_log = Math.Log10(f / 100.0);
                il[i] = (float)(l_cable * (c[0] * l_sqrt + c[1] * f + c[2] / l_sqrt) + l_connections * c[3] * l_sqrt);
                next[i] = (float)Math.Min(65.0, -20.0 * Math.Log10(Math.Pow(10, -(c[4] - 15 * l_log) / 20) + l_connectors * Math.Pow(10, -(c[5] - 20 * l_log) / 20)));
                psnext[i] = (float)Math.Min(65.0, -20.0 * Math.Log10(Math.Pow(10, -(c[6] - 15 * l_log) / 20) + l_connectors * Math.Pow(10, -(c[7] - 20 * l_log) / 20)));
            }
        }
    }

    [Serializable]
    public class CustomFiberCableDbData
    {
        public List<FiberCableDbData> CustomCables = new List<FiberCableDbData>();
    }

    [Serializable]
    public class ProbeInfoManaged
    {
        public ZAHR_ProbeType probeType;
        public string probeId = string.Empty;
    }

    [Serializable]
    public class DeviceInfoManaged
    {
        public bool connected;
        public string serialNumber = string.Empty;
        public ProbeInfoManaged probeInfo = new ProbeInfoManaged();
    }

    /// <summary>
    /// This unit (near) and the unit at the other end of the cable (far).
    /// </summary>
    [Serializable]
    public class DualDeviceInfoManaged
    {
        public DeviceInfoManaged NearDeviceInfo = new DeviceInfoManaged();
        public DeviceInfoManaged FarDeviceInfo = new DeviceInfoManaged();
    }

    /// <summary>
    /// What a plugged-in USB stick holds for the USB menu.
    /// </summary>
    public class UsbStorageDataInfo
    {
        public bool firmwarefileFound;
        public string VersionTrimmedString = string.Empty;
        public bool LicenseFilesFound;
        public bool lbtFilesFound;
        public bool customLimitsFilesFound;
    }

    /// <summary>
    /// The label list in use, with the state of each label (parallel lists).
    /// </summary>
    public class FileBasedLabelListDoneData
    {
        public int CurrentIndex;
        public List<string> LabelNameList = new List<string>();
        public List<LbtAttribFlagE> AttribFlag = new List<LbtAttribFlagE>();
        public List<TestLimitGrade> TestLimitGrades = new List<TestLimitGrade>();
        public List<TestType> TestTypes = new List<TestType>();
    }

    /// <summary>
    /// The curves of a chart: arrayOfFloat[i] is drawn in color[i].
    /// </summary>
    public class GraphPlotInfo
    {
        public List<object> arrayOfFloat = new List<object>();
        public List<Color> color = new List<Color>();

        public int Count { get { return arrayOfFloat.Count; } }

        public static GraphPlotInfo GetEmptyContainer()
        {
            return new GraphPlotInfo();
        }
    }

    /// <summary>
    /// The 3 dB / 4 dB rule of a copper result: below the frequency points given the NEXT and
    /// return-loss margins do not count.
    /// </summary>
    [Serializable]
    public class Type3dBruleManaged
    {
        public bool b3dB_Rule_Applied;
        public int IL_3dB_freqPts;
        public int IL_4dB_freqPts;
    }

    /// <summary>
    /// One row of the results list as shown: pass/fail, category, cable id, time, test type.
    /// </summary>
    public class TestDataMenuRowData
    {
        public string PassFail = string.Empty;
        public string Category = string.Empty;
        public string CableId = string.Empty;
        public string Datetime = string.Empty;
        public string TestTypeEnumString = string.Empty;

        public void SetTestTypeString(TestType t)
        {
            TestTypeEnumString = t.ToString();
        }
    }

    /// <summary>
    /// The saved result a results-list row stands for.
    /// </summary>
    public class SingleDataPreviewOnList
    {
        public string cableId;
        public DateTime? dateTime;
        public ResultType passfailtype;
        public TestType testType;
        public TestLimitGrade testLimitGrade;
    }
}
