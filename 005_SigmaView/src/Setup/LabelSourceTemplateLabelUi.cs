/*
 * Collects building, floor and room texts plus a first number. On save it joins the non-empty
 * parts into a hyphen-ended prefix and passes that, with the number text, to
 * LabelSourceSimpleLabel.UseMemoryLabel, which checks, stores and leaves the screen. Each time the
 * screen is shown the parts are cleared and the number is reset to 1, so nothing from an earlier
 * visit carries over.
 */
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
    /// Template Label screen: the building, floor
    /// and room of the cables and a first number; the next results are labelled
    /// building-floor-room-number, the number counting on.
    /// </summary>
    public class LabelSourceTemplateLabelUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// Three boxes in building, floor, room order; the constructor fills them in that order and
        /// the save joins them in the same order.
        /// </summary>
        private TextBox[] uiTextBoxParts = new TextBox[3];
        private TextBox uiTextBoxFirst;
        private Button uiButtonSave;

        public LabelSourceTemplateLabelUi()
            : base(LanguageKey.TEMPLATE_LABEL)
        {
            LanguageKey[] names = { LanguageKey.BUILDING, LanguageKey.FLOOR, LanguageKey.ROOM };
            for (int i = 0; i < names.Length; i++)
            {
                uiTextBoxParts[i] = AddTextBox(names[i]);
            }
            uiTextBoxFirst = AddTextBox(LanguageKey.FIRST_NUMBER);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        public void SetupBeforeShow()
        {
            foreach (TextBox t in uiTextBoxParts) { t.Text = string.Empty; }
            uiTextBoxFirst.Text = "1";
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            string prefix = string.Empty;
            foreach (TextBox t in uiTextBoxParts)
            {
                string part = StringHelper.SafeTrimmer(t.Text);
                // Empty parts are skipped along with their hyphen, so building "B1", an empty
                // floor and room "R5" give "B1-R5-". With every part empty the prefix is empty and
                // the label is the number alone.
                if (part.Length != 0) { prefix += part + "-"; }
            }
            LabelSourceSimpleLabel.UseMemoryLabel(prefix, uiTextBoxFirst.Text);
        }
    }
}
