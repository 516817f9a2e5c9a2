/*
 * Offers a Calibrate button and a line with the stored calibration date. The click runs the copper
 * calibration and then calls SetupBeforeShow again. This refreshes the date line from
 * CalibrationOps at once, rather than only when the screen is next shown.
 */
using System;
using System.Windows.Forms;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Factory calibration tool: calibrates the copper unit, whose calibration date becomes
    /// the day it ran.
    /// </summary>
    public class ToolsFactoryCalibration : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label uiLabelDate;

        public ToolsFactoryCalibration()
            : base(LanguageKey.FACTORY_CALIB)
        {
            Button l_calibrate = AddButton(LanguageKey.CALIBRATE);
            l_calibrate.Click += new System.EventHandler(this.calibrateButton_Click);
            uiLabelDate = AddLine(string.Empty);
        }

        public void SetupBeforeShow()
        {
            string l_date = mAbstractActionController.ModelMediatorFacade.CalibrationOps.CalibrationDate;
            // The date string is shown as returned, after the localized label and ": ". An empty
            // date leaves only the label and the colon.
            uiLabelDate.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.CALIBRATION_DATE) + ": " + l_date;
        }

        private void calibrateButton_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.CopperToolsOps.CalibrateCopper();
            SetupBeforeShow();
        }
    }
}
