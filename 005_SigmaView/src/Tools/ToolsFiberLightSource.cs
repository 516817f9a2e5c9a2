/*
 * Lets the user set the probe's light source to one of the power meter's wavelengths, or turn it
 * off, and shows the current setting. One button per wavelength is made when the screen is built,
 * plus Off. All buttons share one handler that passes the button's Tag to SetLightSource and then
 * reads LightSourceNm back for the label.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Light Source screen: the probe's source
    /// sends at one of its wavelengths, or is off.
    /// </summary>
    public class ToolsFiberLightSource : PlainScreen, IViewCommonSetupBeforeShow
    {
        private Label mLabelSource;

        public ToolsFiberLightSource()
            : base(LanguageKey.LIGHT_SOURCE_TITLE)
        {
            mLabelSource = AddLine("");
            // The wavelength list is read once, in the constructor, and the buttons are not
            // rebuilt later. An empty list leaves only the Off button.
            foreach (int l_nm in mAbstractActionController.ModelMediatorFacade.PowerMeterOps.Wavelengths)
            {
                Button l_button = AddButton(l_nm + " nm");
                l_button.Tag = l_nm;
                l_button.Click += new System.EventHandler(this.wavelengthButton_Click);
            }
            Button l_off = AddButton(LanguageKey.OFF);
            // Tag 0 means off, the same value showSource checks to pick the off text.
            l_off.Tag = 0;
            l_off.Click += new System.EventHandler(this.wavelengthButton_Click);
        }

        public void SetupBeforeShow()
        {
            showSource();
        }

        private void wavelengthButton_Click(object sender, EventArgs e)
        {
            mAbstractActionController.ModelMediatorFacade.PowerMeterOps.SetLightSource((int)((Button)sender).Tag);
            showSource();
        }

        private void showSource()
        {
            int l_nm = mAbstractActionController.ModelMediatorFacade.PowerMeterOps.LightSourceNm;
            // A reading of 0 shows SOURCE_OFF. Any other value, such as 1310, is placed into the
            // SOURCE_ON_AT text at its first placeholder.
            mLabelSource.Text = l_nm == 0 ? GetString(LanguageKey.SOURCE_OFF) : string.Format(GetString(LanguageKey.SOURCE_ON_AT), l_nm);
        }
    }
}
