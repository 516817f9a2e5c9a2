/*
 * Edits the chart options that the charts screen reads. Each control writes straight into
 * GraphViewMind as soon as it changes, and AutotestCharting reads the same values the next time it
 * draws, so there is no separate apply step. SetupBeforeShow has to run before the screen shows so
 * the controls match the current options.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.ViewMind;
using Sigma.View.Base;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Chart Options screen: which measurement the chart draws (insertion loss, NEXT, PSNEXT),
    /// whether it draws the limit line, and whether the frequency axis runs by frequency or by
    /// measurement point.
    /// </summary>
    public class AutotestChartingOptionsMenu : PlainScreen, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// This order sets the order of the radio buttons, and each button's Tag holds its type.
        /// </summary>
        private static readonly MarginType[] MARGIN_TYPES = { MarginType.InsertionLoss, MarginType.NEXT, MarginType.PSNEXT };

        private RadioButton[] uiRadioMarginType;
        private CheckBox uiCheckBoxLimit;
        private CheckBox uiCheckBoxByPoint;

        public AutotestChartingOptionsMenu()
            : base(LanguageKey.CHART_OPTIONS)
        {
            AddLine(LanguageKey.MEASUREMENT);
            uiRadioMarginType = new RadioButton[MARGIN_TYPES.Length];
            for (int i = 0; i < MARGIN_TYPES.Length; i++)
            {
                uiRadioMarginType[i] = new RadioButton();
                uiRadioMarginType[i].Size = new Size(250, 24);
                uiRadioMarginType[i].Tag = MARGIN_TYPES[i];
                uiRadioMarginType[i].CheckedChanged += new System.EventHandler(this.uiRadioMarginType_CheckedChanged);
                uiPanelBody.Controls.Add(uiRadioMarginType[i]);
            }
            uiCheckBoxLimit = new CheckBox();
            uiCheckBoxLimit.Size = new Size(250, 24);
            SetText(uiCheckBoxLimit, LanguageKey.LIMIT_LINE);
            uiCheckBoxLimit.CheckedChanged += new System.EventHandler(this.uiCheckBoxLimit_CheckedChanged);
            uiPanelBody.Controls.Add(uiCheckBoxLimit);
            uiCheckBoxByPoint = new CheckBox();
            uiCheckBoxByPoint.Size = new Size(250, 24);
            SetText(uiCheckBoxByPoint, LanguageKey.FREQUENCY_AXIS_BY_POINT);
            uiCheckBoxByPoint.CheckedChanged += new System.EventHandler(this.uiCheckBoxByPoint_CheckedChanged);
            uiPanelBody.Controls.Add(uiCheckBoxByPoint);
            AddStateButton(LanguageKey.SHOW_CHART, UIStates.AutoTestCharts);
        }

        /// <summary>
        /// Read through the controller on every access, so the controller must be set before
        /// SetupBeforeShow runs or any control changes.
        /// </summary>
        private GraphViewMind Mind
        {
            get { return mAbstractActionController.ModelMediatorFacade.GraphViewMind; }
        }

        public void SetupBeforeShow()
        {
            for (int i = 0; i < MARGIN_TYPES.Length; i++)
            {
                // Radio texts are set here rather than in the constructor, using the same names
                // the charts screen uses.
                uiRadioMarginType[i].Text = AutotestCharting.MarginTypeName(MARGIN_TYPES[i]);
                // If the stored type is none of the three, no radio button is checked.
                uiRadioMarginType[i].Checked = Mind.ChartMarginType == MARGIN_TYPES[i];
            }
            // Setting Checked raises the change handlers, which write back the same values that
            // were just read.
            uiCheckBoxLimit.Checked = Mind.ChartDrawLimit;
            uiCheckBoxByPoint.Checked = Mind.ChartByPointIndex;
        }

        private void uiRadioMarginType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton l_radio = (RadioButton)sender;
            // Both the radio being unchecked and the one being checked raise CheckedChanged; only
            // the checked one writes, so the old choice never overwrites the new one.
            if (l_radio.Checked) { Mind.ChartMarginType = (MarginType)l_radio.Tag; }
        }

        private void uiCheckBoxLimit_CheckedChanged(object sender, EventArgs e)
        {
            Mind.ChartDrawLimit = uiCheckBoxLimit.Checked;
        }

        private void uiCheckBoxByPoint_CheckedChanged(object sender, EventArgs e)
        {
            Mind.ChartByPointIndex = uiCheckBoxByPoint.Checked;
        }
    }
}
