/*
 * Builds a form for one new fiber cable: name and manufacturer text boxes, two drop-down lists
 * filled with the names of the FiberCableType and FiberCableGradeType values, and a numeric
 * refractive index box. SetupBeforeShow resets every field from FiberCableDbData.Default() before
 * the screen is shown. The Save handler parses the fields back into a FiberCableDbData, checks
 * them, and hands the cable to the custom fiber cable manager. On success the state machine
 * returns to the previous screen; on a failed check or a refused add, a message box shows and the
 * screen stays open.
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
using Sigma.View.Base;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Custom Fiber Cable screen: a new fiber cable
    /// (name, manufacturer, fiber type, grade, refractive index) saved to the custom fiber cables,
    /// from which it is picked.
    /// </summary>
    public class CustomFiberCableUi : PlainScreen, IViewCommonSetupBeforeShow
    {
        private TextBox uiTextBoxName;
        private TextBox uiTextBoxManufacturer;
        private ComboBox uiComboBoxType;
        private ComboBox uiComboBoxGrade;
        private TextBox uiTextBoxIndex;
        private Button uiButtonSave;

        public CustomFiberCableUi()
            : base(LanguageKey.CUSTOM_FIBER_CABLE)
        {
            uiTextBoxName = AddTextBox(LanguageKey.CABLE_NAME);
            uiTextBoxManufacturer = AddTextBox(LanguageKey.MANUFACTURER);
            // The list items are the enum names as strings, so SetupBeforeShow can select an item
            // with ToString() and the Save handler can Enum.Parse the selection back.
            uiComboBoxType = addComboBox(LanguageKey.FIBER_TYPE, Enum.GetNames(typeof(FiberCableType)));
            uiComboBoxGrade = addComboBox(LanguageKey.GRADE, Enum.GetNames(typeof(FiberCableGradeType)));
            uiTextBoxIndex = AddTextBox(LanguageKey.REFRACTIVE_INDEX, KeyboardMode.Numeric);
            uiButtonSave = AddButton(LanguageKey.SAVE);
            uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
        }

        /// <summary>
        /// DropDownList style allows only a pick from the given items, never typed text, so the
        /// Save handler can parse the selection as an enum name.
        /// </summary>
        private ComboBox addComboBox(LanguageKey caption, string[] items)
        {
            AddLine(caption);
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Size = new System.Drawing.Size(250, 24);
            c.Items.AddRange(items);
            uiPanelBody.Controls.Add(c);
            return c;
        }

        public void SetupBeforeShow()
        {
            FiberCableDbData d = FiberCableDbData.Default();
            uiTextBoxName.Text = string.Empty;
            uiTextBoxManufacturer.Text = string.Empty;
            uiComboBoxType.SelectedItem = d.CableType.ToString();
            uiComboBoxGrade.SelectedItem = d.PerformanceGrade.ToString();
            // The index is written with four decimals in the invariant culture, which matches the
            // invariant parse on save; for example, 1.4682 shows as "1.4682".
            uiTextBoxIndex.Text = d.RefractiveIndex.ToString("0.0000", CultureInfo.InvariantCulture);
        }

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            FiberCableDbData cable = new FiberCableDbData();
            cable.Name = StringHelper.SafeTrimmer(uiTextBoxName.Text);
            cable.Manufacturer = StringHelper.SafeTrimmer(uiTextBoxManufacturer.Text);
            // The cast and Enum.Parse rely on an item being selected, which SetupBeforeShow sets
            // from the defaults.
            cable.CableType = (FiberCableType)Enum.Parse(typeof(FiberCableType), (string)uiComboBoxType.SelectedItem);
            cable.PerformanceGrade = (FiberCableGradeType)Enum.Parse(typeof(FiberCableGradeType), (string)uiComboBoxGrade.SelectedItem);
            // Rejects an empty trimmed name, text that is not an invariant-culture float, and an
            // index outside 1 to 2 inclusive. For example, "1.468" passes, "1,468" fails to parse,
            // and "2.5" is out of range. TryParse writes straight into the cable's field.
            if (cable.Name.Length == 0 || !float.TryParse(uiTextBoxIndex.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out cable.RefractiveIndex)
                || cable.RefractiveIndex < 1f || cable.RefractiveIndex > 2f)
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.TYPE_CABLE_NAME_AND_INDEX));
                return;
            }
            // A false result from AddElementAndPushToFile is reported as the name being taken; the
            // screen goes back only on true.
            if (!((CustomFiberCableManager)mAbstractActionController.ModelMediatorFacade.CustomFiberCableManager).AddElementAndPushToFile(cable))
            {
                mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(GetString(LanguageKey.CABLE_NAME_TAKEN));
                return;
            }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
