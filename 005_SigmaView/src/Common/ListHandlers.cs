using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sigma.Model.Data;
using Sigma.Model.Localization;
using Sigma.Model.Utilities;

namespace Sigma.View.Common
{
    /// <summary>
    /// A list kept as a text file of the unit, one entry a line: picking an entry makes it the
    /// current one (the first line of the file's ".current" companion) and goes back; the manage
    /// behaviour deletes the checked entries.
    /// </summary>
    public abstract class TextFileListHandler : ListControlTypeAStrategy
    {
        public const string LIST_FOLDER = SettingsFiles.SIGMA_FOLDER + @"Lists\";

        private readonly string mFile;

        protected TextFileListHandler(ListControlTypeEnum type, string name)
            : base(type)
        {
            mFile = LIST_FOLDER + name + ".txt";
        }

        public List<string> ReadEntries()
        {
            if (!File.Exists(mFile)) { return new List<string>(); }
            List<string> l_entries = new List<string>();
            foreach (string l_line in File.ReadAllLines(mFile))
            {
                if (l_line.Trim().Length != 0) { l_entries.Add(l_line.Trim()); }
            }
            return l_entries;
        }

        protected void WriteEntries(IEnumerable<string> entries)
        {
            Directory.CreateDirectory(LIST_FOLDER);
            File.WriteAllLines(mFile, entries.ToArray());
        }

        public string CurrentEntry
        {
            get { return File.Exists(mFile + ".current") ? File.ReadAllText(mFile + ".current").Trim() : string.Empty; }
        }

        public override void FillListViewWithDataHandler()
        {
            ClearOptionSectionAndPushStringArray(ReadEntries().ToArray(), false);
        }

        /// <summary>
        /// Adds an entry (no two alike) and shows the list again.
        /// </summary>
        public override bool SetFileListThenUpdateViewHandler(string data)
        {
            if (!AddEntry(data)) { return false; }
            FillListViewWithDataHandler();
            return true;
        }

        /// <summary>
        /// Adds an entry to the file; false when it is empty or there already.
        /// </summary>
        public bool AddEntry(string data)
        {
            string entry = (data ?? string.Empty).Trim();
            List<string> entries = ReadEntries();
            if (entry.Length == 0 || entries.Contains(entry)) { return false; }
            entries.Add(entry);
            WriteEntries(entries);
            return true;
        }

        /// <summary>
        /// Puts the new text in place of the entry, also as the current one; false when the new
        /// text is empty or another entry has it.
        /// </summary>
        public bool RenameEntry(string entry, string data)
        {
            string newEntry = (data ?? string.Empty).Trim();
            List<string> entries = ReadEntries();
            int idx = entries.IndexOf(entry);
            if (idx < 0 || newEntry.Length == 0 || (newEntry != entry && entries.Contains(newEntry))) { return false; }
            entries[idx] = newEntry;
            WriteEntries(entries);
            if (CurrentEntry == entry) { MakeCurrent(newEntry); }
            return true;
        }

        public void MakeCurrent(string entry)
        {
            Directory.CreateDirectory(LIST_FOLDER);
            File.WriteAllText(mFile + ".current", entry);
        }

        public override int ReturnSelectedItemCount()
        {
            return getCheckedItemsFromOptionSection().Count;
        }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            List<string> remove = deleteAll ? ReadEntries() : getCheckedItemsFromOptionSection();
            if (remove.Count == 0) { return false; }
            List<string> l_kept = ReadEntries();
            foreach (string l_entry in remove) { l_kept.Remove(l_entry); }
            WriteEntries(l_kept);
            FillListViewWithDataHandler();
            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage) { return false; }
            MakeCurrent(datatrimmed);
            mAbstractGenericController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            return true;
        }
    }

    /// <summary>
    /// Operators; a new one is typed on the keyboard.
    /// </summary>
    public class OperatorListHandler : TextFileListHandler, IAddable
    {
        public OperatorListHandler() : base(ListControlTypeEnum.Operator, "Operators") { }

        public void Add()
        {
            Sigma.View.Base.KeyboardInputOutputData input = mAbstractGenericController.ViewKeyboardInputBox.ShowMultilineKeyboard(
                mAbstractGenericController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.OPERATOR_NAME), string.Empty, false, Sigma.View.Base.KeyboardMode.Full);
            if (input.IsDataAccepted && !SetFileListThenUpdateViewHandler(input.DataStringTrimmed))
            {
                mAbstractGenericController.SigmaMessageBox.ShowMessageBoxOk(mAbstractGenericController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.OPERATOR_NAME_REFUSED));
            }
        }
    }

    public class SiteListHandler : TextFileListHandler
    {
        public SiteListHandler() : base(ListControlTypeEnum.Site, "Sites") { }
    }

    /// <summary>
    /// The label lists are the model's .lbt files (FileBasedLabelManager); picking one makes it the
    /// list the labeling uses, as a loaded workflow task does.
    /// </summary>
    public class LbtListHandler : ListControlTypeAStrategy
    {
        public LbtListHandler() : base(ListControlTypeEnum.Lbt) { }

        public override void FillListViewWithDataHandler()
        {
            List<string> names = FileHelper.GetFileList(SettingsFiles.LABEL_LIST_FOLDER, "*.lbt", false, true) ?? new List<string>();
            List<string> l_decoded = new List<string>();
            foreach (string l_name in names) { l_decoded.Add(FileHelper.Decodestring(l_name)); }
            ClearOptionSectionAndPushStringArray(l_decoded.ToArray(), false);
        }

        public override bool SetFileListThenUpdateViewHandler(string data)
        {
            return false; // label lists come from the USB stick or a task, not typed in
        }

        public override int ReturnSelectedItemCount()
        {
            return getCheckedItemsFromOptionSection().Count;
        }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            List<string> remove = getCheckedItemsFromOptionSection();
            if (remove.Count == 0) { return false; }
            foreach (string name in remove)
            {
                mAbstractGenericController.ModelMediatorFacade.LabelManagerController.FileBasedLabelManager.DeleteWorkflowLbtFile(FileHelper.Encodestring(name));
            }
            FillListViewWithDataHandler();
            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage) { return false; }
            LabelSettingsData labels = mAbstractGenericController.ModelMediatorFacade.LabelSettingData.FetchData();
            labels.labelingType = LabelingTypeE.FileBasedLabeling;
            labels.fileBasedListName = FileHelper.Encodestring(datatrimmed);
            mAbstractGenericController.ModelMediatorFacade.LabelSettingData.PushDataToMemoryAndFile(labels);
            mAbstractGenericController.ModelMediatorFacade.StateMachineController.BackPrevUIState();
            return true;
        }
    }

    /// <summary>
    /// Custom limits; a deleted one's .lmt file goes with it.
    /// </summary>
    public class CustomLimitListHandler : TextFileListHandler
    {
        public CustomLimitListHandler() : base(ListControlTypeEnum.CustomLimit, "CustomLimits") { }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            foreach (string name in deleteAll ? ReadEntries() : getCheckedItemsFromOptionSection())
            {
                FileHelper.DeleteUnconditional(CheckBoxList.CUSTOM_LIMIT_FOLDER + name + ".lmt");
            }
            return base.DeleteOnFileListThenUpdateViewHandler(deleteAll);
        }
    }

    /// <summary>
    /// Custom copper cables; the picked one becomes the cable of the test settings.
    /// </summary>
    public class CustomCableListHandler : TextFileListHandler
    {
        public CustomCableListHandler() : base(ListControlTypeEnum.CustomCopperCable, "CustomCopperCables") { }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            if (mListControlTypeBehavior != ListControlTypeBehavior.InsideManage)
            {
                mAbstractGenericController.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings(datatrimmed, TestSettingParameterUpdate.CopperCable);
            }
            return base.SelectItemFromListViewHandlerPassATrimmedString(datatrimmed);
        }
    }

    /// <summary>
    /// Custom copper connectors; the picked one becomes the connector of the test settings.
    /// </summary>
    public class CustomConnectorListHandler : TextFileListHandler
    {
        public CustomConnectorListHandler() : base(ListControlTypeEnum.CustomCopperConnector, "CustomCopperConnectors") { }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            if (mListControlTypeBehavior != ListControlTypeBehavior.InsideManage)
            {
                mAbstractGenericController.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings(datatrimmed, TestSettingParameterUpdate.CopperConnector);
            }
            return base.SelectItemFromListViewHandlerPassATrimmedString(datatrimmed);
        }
    }
}
