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
    /// The fiber limit in use: the cable type it is written for and its loss budget.
    /// </summary>
    [Serializable]
    public class FiberLimitData
    {
        public string LimitName = "TIA-568 Multimode";
        public FiberCableType CableType = FiberCableType.MM50;
        public int linkValidationActive;
        public double maxLossDb = 2.6;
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
