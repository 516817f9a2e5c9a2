using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sigma.Model.Data;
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

        protected List<string> ReadEntries()
        {
            if (!File.Exists(mFile)) { return new List<string>(); }
            return File.ReadAllLines(mFile).Select(l => l.Trim()).Where(l => l.Length != 0).ToList();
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
            string entry = (data ?? string.Empty).Trim();
            List<string> entries = ReadEntries();
            if (entry.Length == 0 || entries.Contains(entry)) { return false; }
            entries.Add(entry);
            WriteEntries(entries);
            FillListViewWithDataHandler();
            return true;
        }

        public override int ReturnSelectedItemCount()
        {
            return getCheckedItemsFromOptionSection().Count;
        }

        public override bool DeleteOnFileListThenUpdateViewHandler(bool deleteAll)
        {
            List<string> remove = deleteAll ? ReadEntries() : getCheckedItemsFromOptionSection();
            if (remove.Count == 0) { return false; }
            WriteEntries(ReadEntries().Where(e => !remove.Contains(e)));
            FillListViewWithDataHandler();
            return true;
        }

        public override bool SelectItemFromListViewHandlerPassATrimmedString(string datatrimmed)
        {
            if (mListControlTypeBehavior == ListControlTypeBehavior.InsideManage) { return false; }
            Directory.CreateDirectory(LIST_FOLDER);
            File.WriteAllText(mFile + ".current", datatrimmed);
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
                "Operator", string.Empty, false, Sigma.View.Base.KeyboardMode.Full);
            if (input.IsDataAccepted) { SetFileListThenUpdateViewHandler(input.DataStringTrimmed); }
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
            ClearOptionSectionAndPushStringArray(names.Select(n => FileHelper.Decodestring(n)).ToArray(), false);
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

    public class CustomLimitListHandler : TextFileListHandler
    {
        public CustomLimitListHandler() : base(ListControlTypeEnum.CustomLimit, "CustomLimits") { }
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
