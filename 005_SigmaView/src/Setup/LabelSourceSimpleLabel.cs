using System;
using System.Globalization;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Simple Label screen: a text and a first
    /// number; the next results are labelled with the text and a number counting on from it.
    /// </summary>
    public class LabelSourceSimpleLabel : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox uiTextBoxPrefix;
        private TextBox uiTextBoxFirst;
        private Button uiButtonSave;

        public LabelSourceSimpleLabel()
            : base(LanguageKey.SIMPLE_LABEL)
        {
            uiTextBoxPrefix = AddTextBox(LanguageKey.LABEL_TEXT);
            uiTextBoxFirst = AddTextBox(LanguageKey.FIRST_NUMBER);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            MemoryBasedLabelListDataSettings mem = mAbstractActionController.ModelMediatorFacade.LabelSettingData.FetchData().memBasedData;
            uiTextBoxPrefix.Text = mem.StartingString;
            uiTextBoxFirst.Text = mem.Current.ToString(CultureInfo.InvariantCulture);
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            UseMemoryLabel(StringHelper.SafeTrimmer(uiTextBoxPrefix.Text), uiTextBoxFirst.Text);
        }

        /// <summary>
        /// Labels the next results with the text and a number counting on from the first (up to
        /// 9999) and goes back; a first number that is not a number or out of that range is refused.
        /// </summary>
        public static void UseMemoryLabel(string prefix, string firstText)
        {
            int first;
            if (!int.TryParse(firstText, NumberStyles.Integer, CultureInfo.InvariantCulture, out first))
            {
                first = -1;
            }
            MemoryBasedLabelListDataSettings mem = MemoryBasedLabelListDataSettings.GetContainer();
            if (first < 0 || first > mem.Max || DbUtilities.TrimCableLabel(prefix + first) != prefix + first)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(string.Format(GetString(LanguageKey.TYPE_LABEL_ENDING_IN_NUMBER), DbUtilities.MAX_CABLE_LABEL_LENGTH, mem.Max));
                return;
            }
            mem.StartingString = prefix;
            mem.Min = first;
            mem.Current = first;
            LabelUiCommonData data = LabelUiCommonData.GetContainer();
            data.LabelType = LabelingTypeE.MemoryBasedLabeling;
            data.memBasedData = mem;
            mAbstractActionController.ModelMediatorFacade.LabelUiOps.SetLabelingParameter(data);
            mIStateMachineController.BackPrevUIState();
        }
    }
}
