using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Sigma.Model.Utilities;

namespace Sigma.Model.Data
{
    /// <summary>
    /// One settings record of the unit, kept in memory and in its file on the flash. FetchData
    /// hands out a copy, so a screen's changes count only once it pushes them back with
    /// PushDataToMemoryAndFile. A missing or unreadable file gives the defaults.
    /// </summary>
    public class ManagedSetting<T> where T : class, new()
    {
        private readonly object mLock = new object();
        private readonly String mFilePath;
        private T mData;

        public ManagedSetting(String filePath)
        {
            mFilePath = filePath;
        }

        public String FilePath { get { return mFilePath; } }

        public T FetchData()
        {
            lock (mLock)
            {
                if (mData == null) { mData = ReadFile() ?? new T(); }
                return Clone(mData);
            }
        }

        public void PushDataToMemoryAndFile(T data)
        {
            lock (mLock)
            {
                mData = Clone(data);
                FileHelper.CreateFolderOfFile(mFilePath);
                using (FileStream l_fs = File.Create(mFilePath))
                {
                    new BinaryFormatter().Serialize(l_fs, mData);
                }
            }
        }

        /// <summary>
        /// Forgets the copy in memory, so the next fetch reads the file again (after a factory
        /// restore has replaced the files).
        /// </summary>
        public void Invalidate()
        {
            lock (mLock) { mData = null; }
        }

        private T ReadFile()
        {
            if (!File.Exists(mFilePath)) { return null; }
            try
            {
                using (FileStream l_fs = File.OpenRead(mFilePath))
                {
                    return new BinaryFormatter().Deserialize(l_fs) as T;
                }
            }
            catch (Exception ex)
            {
                TraceLoggerFactory.GetITraceLogger().WriteString("Settings file " + mFilePath + " unreadable: " + ex.Message);
                return null;
            }
        }

        private static T Clone(T data)
        {
            using (MemoryStream l_ms = new MemoryStream())
            {
                BinaryFormatter l_bf = new BinaryFormatter();
                l_bf.Serialize(l_ms, data);
                l_ms.Position = 0;
                return (T)l_bf.Deserialize(l_ms);
            }
        }
    }

    public enum DateTimeFormatE { MM_dd_yyyy, dd_MM_yyyy, yyyy_MM_dd }

    /// <summary>
    /// System settings (sysSettingGlobal.bin). Sleep interval 100 and auto power-off 0 mean never.
    /// </summary>
    [Serializable]
    public class SystemSettingsData
    {
        public LanguageID currentLanguage = LanguageID.English;
        public LengthUnit LengthMetricUnit = LengthUnit.Meter;
        public PlotDirection plotDirection = PlotDirection.Up;
        public DateTimeFormatE DateTimeFormat = DateTimeFormatE.MM_dd_yyyy;
        public int SleepInterval = 10;
        public int AutoPowerOffInterval = 30;
        public int Brightness = 5;
        public bool AudioEnabled = true;
        /// <summary>
        /// Cleared once the EULA has been accepted.
        /// </summary>
        public bool ShowEula = true;
    }

    [Serializable]
    public class FiberLimitSaved
    {
        public List<bool> lstIsLimitActive = new List<bool> { true };
        public List<string> lstLimitName = new List<string> { "TIA-568 Multimode" };
    }

    [Serializable]
    public class TestSettingsCuData
    {
        public bool SingleEndedTestEnabled;
        public string LimitName = "TIA Cat 6 Channel";
        public string CableName = "Cat 6 UTP";
        public string ConnectorName = "RJ45";
        public double Nvp = 0.69;
        /// <summary>
        /// The far-end pin each near-end pin 1-8 is wired to in a good cable: straight through,
        /// unless a crossover is set.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public int[] ExpectedWiremap = { 1, 2, 3, 4, 5, 6, 7, 8 };
        /// <summary>
        /// The values of the limit LimitName names; a custom limit keeps those of the limit in use.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public CopperLimitData LimitData = new CopperLimitData();

        /// <summary>
        /// Settings stored without a wiremap expect a straight-through cable; without limit
        /// values they grade by the Cat 6 channel.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefaults(System.Runtime.Serialization.StreamingContext c)
        {
            ExpectedWiremap = new int[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            LimitData = new CopperLimitData();
        }
    }

    [Serializable]
    public class TestSettingsFxData
    {
        public FiberTestParameters fiberTestParameters = FiberTestParameters.Standard;
        public FiberLimitSaved fiberLimitSaved = new FiberLimitSaved();
        public FiberCableDbData fiber_cable = FiberCableDbData.Default();
        public FiberLimitData fiber_limit_data = new FiberLimitData();
        public short connectors = 2;
        public short splices;
        /// <summary>
        /// The inspection probe's grading profile (the limit name of its results) and tip.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public string inspectionProfile;
        [System.Runtime.Serialization.OptionalField]
        public string inspectionTip;
    }

    /// <summary>
    /// The test settings of both test kinds (testSettingCu.bin).
    /// </summary>
    [Serializable]
    public class ConsolidatedSettings
    {
        public TestSettingsCuData TestSettingsCu = new TestSettingsCuData();
        public TestSettingsFxData TestSettingsFx = new TestSettingsFxData();
    }

    /// <summary>
    /// How cable labels are made: none, counted in memory, or from a label-list file.
    /// </summary>
    [Serializable]
    public class LabelSettingsData
    {
        public LabelingTypeE labelingType = LabelingTypeE.MemoryBasedLabeling;
        public MemoryBasedLabelListDataSettings memBasedData = MemoryBasedLabelListDataSettings.GetContainer();
        public string fileBasedListName = string.Empty;

        public bool IsFileBasedLabeling()
        {
            return labelingType == LabelingTypeE.FileBasedLabeling;
        }
    }

    /// <summary>
    /// Memory-based labels: StartingString followed by a number counting from Min to Max.
    /// </summary>
    [Serializable]
    public class MemoryBasedLabelListDataSettings
    {
        public string StartingString = "A";
        public int Min = 1;
        public int Max = 9999;
        public int Current = 1;

        public static MemoryBasedLabelListDataSettings GetContainer()
        {
            return new MemoryBasedLabelListDataSettings();
        }
    }

    [Serializable]
    public class LabelUiCommonData
    {
        public LabelingTypeE LabelType;
        public MemoryBasedLabelListDataSettings memBasedData;

        public static LabelUiCommonData GetContainer()
        {
            return new LabelUiCommonData();
        }
    }

    /// <summary>
    /// Wi-Fi and cloud credentials (networkCredential.bin). RemAssocNetw: join the remembered
    /// network again at start.
    /// </summary>
    [Serializable]
    public class NetworkCredentialData
    {
        public string Ssid = string.Empty;
        public string Passkey = string.Empty;
        public bool RemAssocNetw;
        public bool loggedin;
        public string CloudUser = string.Empty;
    }
}
