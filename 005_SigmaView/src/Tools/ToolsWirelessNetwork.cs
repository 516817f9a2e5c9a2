/*
 * Lists wireless networks, lets the user pick one and connect with a passkey or disconnect from an
 * open one, and keeps a credential record in storage. The constructor and SetupBeforeShow each
 * load the record from NetworkCredentialStorage. SetupBeforeShow also empties the list and resets
 * the controls, and ProcessAfterShow then fills the list from NetworkSetup behind a modal message.
 * Picking a list item asks NetworkSetup whether the network is open and switches between the
 * passkey controls and the disconnect button. Confirm connects and stores the record on success,
 * disconnect stores it and calls removeNetworks, and all handlers share the networkCredentialData
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Model.Localization;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Network;

using Sigma.View.Base;
using Sigma.View.Common;
using Sigma.View.Tools;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Implements the before-show setup, dynamic theme change and after-show processing hooks
    /// defined further down.
    /// </summary>
    public class ToolsWirelessNetwork : CommonView, IViewCommonSetupBeforeShow, IChangeThemeDynamic, IViewCommonProcessAfterShow
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private UIElementPanelControl uiElementPanelControl;
        private UIGridPanel uiGridPanel;
        private UIGridPanel uiGridPanelButtonFooter;
        private UIButton uiButtonBack;
        private UIButton uiButton2;
        private UIButton uiButtonConfirm;
        private UIPanel uiPanel;
        private UIListView uiListViewNetworks;
        private UIScrollBar uiScrollBar1;
        private UITextBox uiTextBoxWifiKey;
        private UILabel uiLabelPassword;
        private UIButton uiBtnForgetNtw;
        private UICheckBox uiCheckBoxRmbrnetwork;

        /// <summary>
        /// Credential record loaded from storage. Its RemAssocNetw flag sets the checkbox state and
        /// is written back by the confirm and disconnect handlers.
        /// </summary>
        NetworkCredentialData networkCredentialData = null;

        #endregion

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; when components is null the check
            // skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiGridPanelButtonFooter = new Resco.UIElements.UIGridPanel();
            this.uiButtonBack = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.uiButtonConfirm = new Resco.UIElements.UIButton();
            this.uiPanel = new Resco.UIElements.UIPanel();
            this.uiListViewNetworks = new Resco.UIElements.UIListView();
            this.uiScrollBar1 = new Resco.UIElements.UIScrollBar();
            this.uiTextBoxWifiKey = new Resco.UIElements.UITextBox();
            this.uiLabelPassword = new Resco.UIElements.UILabel();
            this.uiBtnForgetNtw = new Resco.UIElements.UIButton();
            this.uiCheckBoxRmbrnetwork = new Resco.UIElements.UICheckBox();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.DimGray;
            this.uiElementPanelControl.Children.Add(this.uiGridPanel);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(272, 450);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.Children.Add(this.uiGridPanelButtonFooter, 0, 1);
            this.uiGridPanel.Children.Add(this.uiPanel, 0, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 450);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(60D, Resco.UIElements.GridLineValueType.Absolute, true));
            // 
            // uiGridPanelButtonFooter
            // 
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonBack, 0, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButton2, 1, 0);
            this.uiGridPanelButtonFooter.Children.Add(this.uiButtonConfirm, 2, 0);
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanelButtonFooter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 60);
            this.uiGridPanelButtonFooter.Name = "uiGridPanelButtonFooter";
            this.uiGridPanelButtonFooter.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiButtonBack
            // 
            this.uiButtonBack.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonBack.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonBack.IsFocusable = false;
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonBack.TabIndex = 3;
            // 
            // uiButton2
            // 
            this.uiButton2.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButton2.IsFocusable = false;
            this.uiButton2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButton2.TabIndex = 1;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BorderColor = System.Drawing.Color.DarkSlateGray;
            this.uiButtonConfirm.ImageTransparentColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.IsFocusable = false;
            this.uiButtonConfirm.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 90, 60);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonConfirm.TabIndex = 2;
            // 
            // uiPanel
            // 
            this.uiPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiPanel.BorderColor = System.Drawing.Color.Silver;
            this.uiPanel.BorderThickness = 2;
            this.uiPanel.Children.Add(this.uiListViewNetworks);
            this.uiPanel.Children.Add(this.uiTextBoxWifiKey);
            this.uiPanel.Children.Add(this.uiLabelPassword);
            this.uiPanel.Children.Add(this.uiBtnForgetNtw);
            this.uiPanel.Children.Add(this.uiCheckBoxRmbrnetwork);
            this.uiPanel.EnableScroll = false;
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 272, 390);
            this.uiPanel.Name = "uiPanel";
            this.uiPanel.Padding = new Resco.UIElements.Thickness(2);
            this.uiPanel.RoundedCornerRadius = 10;
            this.uiPanel.TabIndex = 1;
            // 
            // uiListViewNetworks
            // 
            this.uiListViewNetworks.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 10, 0, 0, 243, 277);
            this.uiListViewNetworks.Name = "uiListViewNetworks";
            this.uiListViewNetworks.StringData = new string[] {
        "a",
        "b"};
            this.uiListViewNetworks.VerticalScroller = this.uiScrollBar1;
            // 
            // uiScrollBar1
            // 
            this.uiScrollBar1.Name = "uiScrollBar1";
            this.uiScrollBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // uiTextBoxWifiKey
            // 
            this.uiTextBoxWifiKey.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 316, 0, 0, 243, 26);
            this.uiTextBoxWifiKey.Name = "uiTextBoxWifiKey";
            this.uiTextBoxWifiKey.TabIndex = 1;
            this.uiTextBoxWifiKey.Text = "U";
            // 
            // uiLabelPassword
            // 
            this.uiLabelPassword.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 292, 0, 0, 108, 19);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.TabIndex = 2;
            this.uiLabelPassword.Text = "Enter Password:";
            // 
            // uiBtnForgetNtw
            // 
            this.uiBtnForgetNtw.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 297, 0, 0, 245, 38);
            this.uiBtnForgetNtw.Name = "uiBtnForgetNtw";
            this.uiBtnForgetNtw.RoundedCornerRadius = 10;
            this.uiBtnForgetNtw.TabIndex = 2;
            this.uiBtnForgetNtw.Text = "Disconnect";
            // 
            // uiCheckBoxRmbrnetwork
            // 
            this.uiCheckBoxRmbrnetwork.IsFocusable = false;
            this.uiCheckBoxRmbrnetwork.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 26, 345, 0, 0, 182, 35);
            this.uiCheckBoxRmbrnetwork.Name = "uiCheckBoxRmbrnetwork";
            this.uiCheckBoxRmbrnetwork.TabIndex = 2;
            this.uiCheckBoxRmbrnetwork.Text = "Connect Automatically";
            // 
            // ToolsWirelessNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl);
            this.Name = "ToolsWirelessNetwork";
            this.Size = new System.Drawing.Size(272, 450);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        public ToolsWirelessNetwork()
        {
            // Must run first, because the theme and event setup below use the controls it creates.
            InitializeComponent();
            initThemesLocal();
            initEvents();
            // Loaded here so setUserPasskeyVisibility has a record to read; SetupBeforeShow loads
            // it again before each show.
            networkCredentialData = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();

        }

        public void initThemesLocal()
        {
            ThemeManager.applyUIElementControlTheme(uiElementPanelControl);
            ThemeManager.applyUIListViewTheme2(uiListViewNetworks);
            ThemeManager.applyUIScrollBarTheme2(uiScrollBar1);
            ThemeManager.applyUITextBoxTheme(uiTextBoxWifiKey);
           
            ThemeManager.applyUIButtonThemeFooterButton(uiButtonBack);
            ThemeManager.applyUIButtonThemeFooterButton(uiButton2);
            ThemeManager.applyUIButtonThemeFooterButton(uiButtonConfirm);
            ThemeManager.applyUIPanelTheme(uiPanel);
            ThemeManager.applyUILabelRegularTheme(uiLabelPassword);
            // The masked box holds the passkey that uiButtonConfirm_Click passes to
            // ConnectToNetwork and stores on success.
            uiTextBoxWifiKey.PasswordChar = '*';
            // Only the back button gets a fixed image; the confirm image is set and cleared
            // together with its enabled state in setUserPasskeyVisibility.
            uiButtonBack.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Back);

        }

        public void initEvents()
        {
            this.uiButtonBack.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonBack_Click);
            this.uiTextBoxWifiKey.Click += new Resco.UIElements.UIMouseEventHandler(uiTextBoxWifiKey_Click);
            this.uiButtonConfirm.Click += new Resco.UIElements.UIMouseEventHandler(uiButtonConfirm_Click);
            this.uiBtnForgetNtw.Click += new Resco.UIElements.UIMouseEventHandler(uiBtnForgetNtw_Click);

            // This handler is the only place confirm gets enabled, so without a selection it stays
            // disabled from SetupBeforeShow.
            this.uiListViewNetworks.SelectedItemChanged += new EventHandler(uiListViewNetworks_SelectedItemChanged);
        }


        void uiListViewNetworks_SelectedItemChanged(object sender, EventArgs e)
        {
            // With no selection nothing changes, and the controls keep their last state.
            if (uiListViewNetworks.SelectedItem != null)
            {
                string selectedNtw = uiListViewNetworks.SelectedItem.ToString();
                bool isOpenNetw = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.IsSsidOpenNetwork(selectedNtw);
                // Open and secured networks get opposite layouts. The disconnect button sits where
                // the label and box are (y 297 against 292 and 316), so exactly one of the two
                // groups shows.
                setUserPasskeyVisibility(!isOpenNetw);
                uiBtnForgetNtw.Visible = isOpenNetw;
            }
        }


        /// <summary>
        /// For a secured network, Checked is the inverse of RemAssocNetw and confirm is enabled
        /// with the Okay image; otherwise Checked equals RemAssocNetw and confirm is disabled with
        /// no image. Example: RemAssocNetw true gives unchecked when shown and checked when hidden.
        /// The record must already be loaded.
        /// </summary>
        void setUserPasskeyVisibility(bool isVisible)
        {
            this.uiLabelPassword.Visible = isVisible;
            this.uiTextBoxWifiKey.Visible = isVisible;
            if (isVisible) { this.uiCheckBoxRmbrnetwork.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_660); uiCheckBoxRmbrnetwork.Checked = !networkCredentialData.RemAssocNetw; uiButtonConfirm.Enabled = true; uiButtonConfirm.Image = ThemeManager.GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX.Okay); }
            else { uiCheckBoxRmbrnetwork.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_659); uiCheckBoxRmbrnetwork.Checked = networkCredentialData.RemAssocNetw; uiButtonConfirm.Image = null; uiButtonConfirm.Enabled = false; }

        }

        void setforgetbuttonVisibilty(bool isVisible)
        {
            this.uiBtnForgetNtw.Visible = isVisible;

        }

        void uiTextBoxWifiKey_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Opens the on-screen keyboard blank in password mode. A cancelled entry leaves the
            // earlier passkey in the box; an accepted one is stored trimmed.
            KeyboardInputOutputData kidata = mAbstractActionController.ViewKeyboardInputBox.ShowMultilineKeyboard("", "", false, KeyboardMode.Password);
            if (kidata.IsDataAccepted)
            {
                uiTextBoxWifiKey.Text = kidata.DataStringTrimmed;

            }
        }

        void uiButtonBack_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Going back is handled by the state machine.
            mIStateMachineController.BackPrevUIState();
        }



        void uiBtnForgetNtw_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Here the flag takes the checkbox value as it is. The record is saved before
            // removeNetworks runs.
            networkCredentialData.RemAssocNetw = uiCheckBoxRmbrnetwork.Checked;
            mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.PushDataToMemoryAndFile(networkCredentialData);
            mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.removeNetworks();

        }
        void uiButtonConfirm_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            if (this.uiListViewNetworks.SelectedItem != null)
            {
                string selectedNetwServiceName = uiListViewNetworks.SelectedItem.ToString();
                // Written to the in-memory record before connecting, as the inverse of the
                // checkbox, matching how a secured network displays it.
                networkCredentialData.RemAssocNetw = !uiCheckBoxRmbrnetwork.Checked;
                // Progress is set to in-progress before the connect call. The boolean result
                // chooses between the failure message and storing the SSID and passkey.
                mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.SetConnectToNetworkProgress(wificonnstatus.CONN_IN_PROGRESS);
                bool isConnected = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.ConnectToNetwork(selectedNetwServiceName, uiTextBoxWifiKey.Text);
                if (!isConnected)
                {
                    mAbstractActionController.SigmaMessageBox.ShowMessageBoxOk(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_665));

                }
                else
                {
                    // The credential setting is written only after a successful connect. A failed
                    // attempt leaves the stored choice as it was. The network joined is stored
                    // with it.
                    networkCredentialData.Ssid = selectedNetwServiceName;
                    networkCredentialData.Passkey = uiTextBoxWifiKey.Text;
                    mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.PushDataToMemoryAndFile(networkCredentialData);
                }
            }



        }

        public void SetupBeforeShow()
        {

            // Reloaded at each show, so the view reflects storage at that moment rather than at
            // construction.
            networkCredentialData = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();
            // Cleared here and filled only in ProcessAfterShow, so the previous list never appears
            // and nothing is selected.
            uiListViewNetworks.StringData = null;
            uiTextBoxWifiKey.Text = "";
            // This call leaves Checked equal to RemAssocNetw. The lines after it set the inverse
            // and caption 660 again, so the checkbox starts in its secured-network state while the
            // passkey controls stay hidden.
            setUserPasskeyVisibility(false);
            uiBtnForgetNtw.Visible = false;
            uiCheckBoxRmbrnetwork.Checked = !networkCredentialData.RemAssocNetw;
            uiCheckBoxRmbrnetwork.Text = mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_660);
            uiButtonConfirm.Enabled = false;
            uiButtonConfirm.Image = null;

        }

        public void ChangeFontAndDisplayText(ABaseLanguageManager langMgr)
        {
            // Reapplies the checkbox theme and a 10 pt button theme to the disconnect button.
            ThemeManager.applyUICheckBoxTheme(uiCheckBoxRmbrnetwork);
            ThemeManager.applyUIButtonTheme(uiBtnForgetNtw, FontTypeSizeE.Pt10);
        }


        void IViewCommonProcessAfterShow.ProcessAfterShow()
        {
            // The modal message stays up while GetNetworkList runs and is closed asynchronously
            // after the list is set. An empty list leaves nothing to select, so confirm stays
            // disabled.
            mAbstractActionController.SigmaMessageBox.ShowModalMode(mAbstractActionController.ModelMediatorFacade.LanguageMgrController.GetString(LanguageKey.LANGUAGEMGT_VIEW_STRING_851));
            List<string> WifiNtws = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.GetNetworkList();
                            
            this.uiListViewNetworks.StringData = WifiNtws.ToArray();
            mAbstractActionController.SigmaMessageBox.CloseAsync();

        }
        #endregion


    }
}
