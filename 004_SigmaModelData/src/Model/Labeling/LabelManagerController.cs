using System;
using System.IO;
using System.Linq;
using Sigma.Model.Data;
using Sigma.Model.Utilities;

namespace Sigma.Model.Labeling
{
    /// <summary>
    /// Cable labels: from the label list in use (file-based) or counted in memory.
    /// </summary>
    public class LabelManagerController
    {
        private readonly ManagedSetting<LabelSettingsData> mLabelSetting;

        public FileBasedLabelList FileBasedLabelList { get; private set; }
        public FileBasedLabelManager FileBasedLabelManager { get; private set; }

        public LabelManagerController(ManagedSetting<LabelSettingsData> labelSetting)
        {
            mLabelSetting = labelSetting;
            FileBasedLabelManager = new FileBasedLabelManager();
            FileBasedLabelList = new FileBasedLabelList(labelSetting);
        }

        public FileBasedLabelListDoneData GetFilebasedListDoneData()
        {
            return FileBasedLabelList.DoneData;
        }

        /// <summary>
        /// The label the next result gets: the list's current label, or the memory-based prefix
        /// and counter.
        /// </summary>
        public string GetCurrentTrimmedLabel()
        {
            LabelSettingsData l_data = mLabelSetting.FetchData();
            switch (l_data.labelingType)
            {
                case LabelingTypeE.FileBasedLabeling:
                    return StringHelper.SafeTrimmer(FileBasedLabelList.GetCurrentLabel());
                case LabelingTypeE.MemoryBasedLabeling:
                    return DbUtilities.TrimCableLabel(l_data.memBasedData.StartingString + l_data.memBasedData.Current);
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// The label list in use (a .lbt file: a header line, then one label a line) and the state of
    /// each label in it.
    /// </summary>
    public class FileBasedLabelList
    {
        private readonly ManagedSetting<LabelSettingsData> mLabelSetting;
        private string mLoadedName;
        private FileBasedLabelListDoneData mDone = new FileBasedLabelListDoneData();

        public FileBasedLabelList(ManagedSetting<LabelSettingsData> labelSetting)
        {
            mLabelSetting = labelSetting;
        }

        /// <summary>
        /// The list's name in its encoded (file-name) form.
        /// </summary>
        public string GetName()
        {
            return mLabelSetting.FetchData().fileBasedListName;
        }

        public FileBasedLabelListDoneData DoneData
        {
            get
            {
                string l_name = GetName();
                if (l_name != mLoadedName)
                {
                    mLoadedName = l_name;
                    mDone = new FileBasedLabelListDoneData();
                    string l_path = FileBasedLabelManager.GetLbtPath(l_name);
                    if (!string.IsNullOrEmpty(l_name) && File.Exists(l_path))
                    {
                        // The first line is the list's header as eXport writes it (the label
                        // format line, or "Point2Point"), not a label.
                        foreach (string l_line in File.ReadAllLines(l_path).Skip(1))
                        {
                            if (l_line.Trim().Length == 0) { continue; }
                            mDone.LabelNameList.Add(l_line.Trim());
                            mDone.AttribFlag.Add(LbtAttribFlagE.UNTESTED);
                            mDone.TestLimitGrades.Add(TestLimitGrade.OFF_GRADE);
                            mDone.TestTypes.Add(TestType.LBT);
                        }
                    }
                }
                return mDone;
            }
        }

        public string GetCurrentLabel()
        {
            FileBasedLabelListDoneData l_d = DoneData;
            return l_d.CurrentIndex < l_d.LabelNameList.Count ? l_d.LabelNameList[l_d.CurrentIndex] : string.Empty;
        }

        /// <summary>
        /// Makes the label the current one; false when it is not in the list.
        /// </summary>
        public bool SetCurrentLabel(string label)
        {
            FileBasedLabelListDoneData l_d = DoneData;
            int l_idx = l_d.LabelNameList.IndexOf(StringHelper.SafeTrimmer(label));
            if (l_idx < 0) { return false; }
            l_d.CurrentIndex = l_idx;
            return true;
        }

        public void UpdateStatus(string label, LbtAttribFlagE flag, TestLimitGrade grade, TestType type)
        {
            FileBasedLabelListDoneData l_d = DoneData;
            int l_idx = l_d.LabelNameList.IndexOf(StringHelper.SafeTrimmer(label));
            if (l_idx < 0) { return; }
            l_d.AttribFlag[l_idx] = flag;
            l_d.TestLimitGrades[l_idx] = grade;
            l_d.TestTypes[l_idx] = type;
        }
    }

    public class FileBasedLabelManager
    {
        public static string GetLbtPath(string encodedName)
        {
            return SettingsFiles.LABEL_LIST_FOLDER + encodedName + ".lbt";
        }

        public bool DeleteWorkflowLbtFile(string encodedName)
        {
            return FileHelper.DeleteUnconditional(GetLbtPath(encodedName));
        }
    }

    /// <summary>
    /// The labelling choices of the label screens.
    /// </summary>
    public class LabelUiOps
    {
        private readonly ManagedSetting<LabelSettingsData> mLabelSetting;

        public LabelUiOps(ManagedSetting<LabelSettingsData> labelSetting)
        {
            mLabelSetting = labelSetting;
        }

        public void SetLabelingParameter(LabelUiCommonData data)
        {
            LabelSettingsData l_data = mLabelSetting.FetchData();
            l_data.labelingType = data.LabelType;
            if (data.memBasedData != null) { l_data.memBasedData = data.memBasedData; }
            if (data.LabelType != LabelingTypeE.FileBasedLabeling) { l_data.fileBasedListName = string.Empty; }
            mLabelSetting.PushDataToMemoryAndFile(l_data);
        }

        /// <summary>
        /// Tests without a cable label (power meter) leave label-list mode.
        /// </summary>
        public void SetToNoneLabelIfLbt()
        {
            LabelSettingsData l_data = mLabelSetting.FetchData();
            if (l_data.IsFileBasedLabeling())
            {
                l_data.labelingType = LabelingTypeE.NoneLabeling;
                l_data.fileBasedListName = string.Empty;
                mLabelSetting.PushDataToMemoryAndFile(l_data);
            }
        }
    }
}
