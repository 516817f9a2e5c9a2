/*
 * Lets the user switch a tone generator on and off with the footer buttons and keeps the buttons
 * and label in step with its state. Confirm asks the model facade to start the tone and Back asks
 * it to stop. On TONEGEN_SUCCESS the view swaps which button is active, on TONEGEN_IN_PROGRESS it
 * leaves the screen unchanged, and any other status is shown in an OK message box. SetupBeforeShow
 * registers the view so the controller can push state through UpdateToolsToneGenGui, and hiding
 * the view stops the tone unless an autotest is running.
 */
#region usings

using Resco.UIElements;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
using Sigma.View.Common;
using Sigma.View.Skins;
using System.Drawing;

#endregion

namespace Sigma.View.Tools {

    public partial class ToolsToneGenerator : CommonView, IViewCommonSetupBeforeShow, IChangeThemeDynamic, IViewCommonProcessViewAfterHide, IViewToneOps {


        public ToolsToneGenerator() {
            // The controls must exist before the theme and event setup below touch them, so this
            // call has to come first.
            this.InitializeComponent();
            this.initThemesLocal();
            this.initEvents();
        }


        #region themes initialization
        public void initThemesLocal() {
            ThemeManager.applyUIElementControlTheme(this.uiElementPanelControl);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonBack);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonInfo);
            ThemeManager.applyUIButtonThemeFooterButton(this.uiButtonConfirm);
            ThemeManager.applyUIPanelTheme(this.uiPanel);
            
            // Only Back and Confirm get footer images here; Info keeps no image.
            this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Cancel);
            this.uiButtonConfirm.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
        }

        public void initEvents() {
            this.uiButtonBack.Click += new UIMouseEventHandler(this.uiButtonBack_Click);
            this.uiButtonConfirm.Click += new UIMouseEventHandler(this.uiButtonConfirm_Click);
        }

        /// <summary>
        /// With enable true (tone running), Confirm is disabled and loses its image while Back
        /// becomes the active Cancel button; with false, the roles flip, so only one button can be
        /// pressed at a time.
        /// </summary>
        private void ChangeuiButtonConfirmState(bool enable) {
            if (false == enable) {
                this.uiButtonConfirm.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay);
                this.uiLabelToneGenTxt.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.TONEGEN_TXT_INIT);
                this.uiButtonConfirm.Enabled = true;
                this.uiButtonBack.Image = null;
                this.uiButtonBack.Enabled = false; 
            } else {
                this.uiLabelToneGenTxt.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.TONEGEN_TXT_ON);
                this.uiButtonConfirm.Enabled = false;
                this.uiButtonConfirm.Image = null;
                this.uiButtonBack.Enabled = true;
                this.uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Cancel);
            }
        }
      
        #endregion themes initialization
        //-------------------------------------------------------------------

        #region Button Event Handler

        private void uiButtonBack_Click(object sender, UIMouseEventArgs e) {
            // A request to stop the tone; the returned status decides whether the buttons change.
            Status_Tonegen tonegenError = mAbstractActionController.ModelMediatorFacade.PsiberFacade.Common.SetToneGen(false);
            // The UI switches back to the idle layout only after a confirmed stop, so a failed
            // stop leaves Back enabled for another try.
            if (Status_Tonegen.TONEGEN_SUCCESS == tonegenError) {
                this.ChangeuiButtonConfirmState(false);
            } else if (Status_Tonegen.TONEGEN_IN_PROGRESS == tonegenError) {
                // nothing to do
            } else {            
                mAbstractActionController.ModelMediatorFacade.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.ToneGeneratorOps.GetToneErrorString(tonegenError));
            }

        }

        private void uiButtonConfirm_Click(object sender, UIMouseEventArgs e) {
            // Stays empty unless the start request returns an error status.
            string infotext = string.Empty;
            Status_Tonegen tonegenError = mAbstractActionController.ModelMediatorFacade.PsiberFacade.Common.SetToneGen(true);
            if (Status_Tonegen.TONEGEN_SUCCESS == tonegenError) {
                // Success puts the view in the running layout, which enables Back so the user can
                // stop the tone.
                this.ChangeuiButtonConfirmState(true);
            } else if (Status_Tonegen.TONEGEN_IN_PROGRESS == tonegenError) {
                // nothing to do
            } else { 
                infotext = mAbstractActionController.ModelMediatorFacade.ToneGeneratorOps.GetToneErrorString(tonegenError);                
                mAbstractActionController.ModelMediatorFacade.SigmaMessageBox.ShowMessageBoxOk(infotext);
            }
        }


        #endregion

        #region Override and Implemented methods and Overrided Properties

        // IViewCommonSetupBeforeShow
        public void SetupBeforeShow() {
            // Registering this view lets the controller update the buttons when the tone state
            // changes elsewhere.
            mAbstractActionController.StrategyChanger.SetIViewToneOps(this);
            // This sets the idle layout and the INIT text, which the next line then replaces with
            // the INFO text, so swapping the two lines would leave the INIT text showing.
            this.ChangeuiButtonConfirmState(false);
            this.uiLabelToneGenTxt.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.TONEGEN_TXT_INFO);
        }

        // IViewToneOps
        public void UpdateToolsToneGenGui(bool tonestatus) {
            this.ChangeuiButtonConfirmState(tonestatus);
        }

        /// <summary>
        /// After hide, the tonegen must deactivate, there is no UI to see this deactivation.
        /// </summary>
        public void ProcessViewAfterHide() {
           
            // During an autotest the view returns without stopping the tone.
            if (mAbstractActionController.ControllerOps.ControllerBusyAtAutotest()) {                
                return;
            }
            Status_Tonegen tonegenError = mAbstractActionController.ModelMediatorFacade.PsiberFacade.Common.SetToneGen(false);
            // A stop that is still in progress counts as acceptable here, so no message is shown
            // for it.
            if ( (Status_Tonegen.TONEGEN_SUCCESS == tonegenError) || (Status_Tonegen.TONEGEN_IN_PROGRESS == tonegenError) ) {
                return;
            } else {
                mAbstractActionController.ModelMediatorFacade.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.ToneGeneratorOps.GetToneErrorString(tonegenError));
            }
        }

        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr) {
            // Only the label font is reapplied (regular theme, 20 pt bold); the displayed text is
            // left as it is.
            ThemeManager.applyUILabelRegularTheme(this.uiLabelToneGenTxt, FontTypeSizeE.Pt20Bold);
        }


        #endregion Override Methods

    }
}
