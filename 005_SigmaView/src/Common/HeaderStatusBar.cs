/*
 * Drives the header strip that shows the clock, battery, Wi-Fi or Bluetooth, USB, talkset, loading
 * and saved-record indicators. Most public setters wrap their UI change in a delegate and hand it
 * to ViewMethodAutoInvokeIfNeeded rather than touching elements directly. The loading icon instead
 * uses Control.Invoke. A 14-second timer and AutoRefreshDisplay keep the clock and record count
 * fresh. Taps on the clock and battery switch the state machine only when UiStateRestrictions
 * allows it, and talkset toggles run outside the click handler under a lock.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Sigma.Model.Data;
using Sigma.Model.SigmaDateTime;
using Sigma.View.Skins;

using Sigma.Model.Interfaces;
using Sigma.Controller;
using Sigma.Model.Utilities;
using Resco.UIElements;
using Sigma.Model.Network;
using Sigma.Model.ViewMind;

namespace Sigma.View.Common
{
    public partial class HeaderStatusBar : CommonView, IViewTopBar, IViewAutoRefreshValueDisplay
    {
        /// <summary>
        /// Serialises talkset toggles: every delegate started by toggleTalkSet takes this lock, so
        /// a second tap waits until the first ToggleTalkSet call returns.
        /// </summary>
        private readonly Object lockoj = new object();

        public HeaderStatusBar()
        {
            // Must run first because every later step dereferences the elements it creates.
            InitializeComponent();

            initControls();

            initThemeslocal();

            initEvents();

            // Fills the clock at once instead of leaving the designer placeholder text until the
            // first timer tick 14 seconds later.
            RefreshDateTime();

            SetIconTalksetDisabled();

            showLoadingCursor(false);

            ToggleUsb(false);

            // A unit booted as UnitRemoteBackup gets no talkset button at all.
            if(mAbstractActionController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.UnitRemoteBackup)
            {
                uiBtnTalkset.Visible = false;
            }
        }

        public void initThemeslocal()
        {
            ThemeManager.applyUIElementControlTheme(uiElementPanelControl);
            ThemeManager.applyUILabelRegularTheme(uiLabelDateTime);
            ThemeManager.applyUIImageTheme(uiImageBattery);
            ThemeManager.applyUIImageTheme(uiImageLoading);
            ThemeManager.applyUIImageTheme(uiImgUsb);
            ThemeManager.applyUIHeaderButtonThemeWithImageOnly(uiBtnTalkset);
            ThemeManager.applyUILabelColorOnly(uiLabelBatteryPercentage);
            ThemeManager.applyUIImageTheme(uiImageBattChargeOnly);
            // The charge-only icon starts hidden; SetBatteryLevel shows it while AC is connected.
            uiImageBattChargeOnly.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.BatteryChargeOnly);
            uiImageBattChargeOnly.Visible = false;

            uiImageBattery.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.Battery_Normal);

            // Only local units show the Wi-Fi icon, and then only if the network setup reports an
            // existing connection; all other units keep it hidden.
            if (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
                ThemeManager.applyUIImageTheme(uiImageWifi);
                uiImageWifi.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.WifiConnected);
                uiImageWifi.Visible = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkSetup.IsAlreadyConnectedToNetwork(); 
            }
            else
            {
                uiImageWifi.Visible = false;
            }

            ThemeManager.applyUILabelRegularTheme(uilblTotalRecordCount);
            // The record count stays hidden as a placeholder until SetSiteRecordCount first runs.
            uilblTotalRecordCount.Text = "---";
            uilblTotalRecordCount.Visible = false;

            // Enables hit testing on the three elements whose Click handlers initEvents wires up,
            // so taps reach them.
            uiImageBattery.IsHitTestVisible = true;
            uiLabelDateTime.IsHitTestVisible = true;
            uiImgUsb.IsHitTestVisible = true;
        }

        public void initControls()
        {                                                  
            // 14000 ms, so the displayed minute can lag the real clock by up to 14 seconds between
            // refreshes.
            timerDateTimeUpdate.Interval = 14000;
            timerDateTimeUpdate.Enabled = true;

            SetIconTalksetDisabled();
        }

        public void initEvents()
        {
            
            timerDateTimeUpdate.Tick += new EventHandler(timerDateTimeUpdate_Tick);

            uiBtnTalkset.Click += new UIMouseEventHandler(uiBtnTalkset_Click);

            uiImageBattery.Click += new UIMouseEventHandler(uiImageBattery_Click);

            uiLabelDateTime.Click += new UIMouseEventHandler(uiLabelDateTime_Click);

            uiImgUsb.Click += new UIMouseEventHandler(uiImgUsb_Click);
        }

        void uiImgUsb_Click(object sender, UIMouseEventArgs e)
        {
            // The USB tap skips isAllowedToClickHere and leaves the decision to
            // ShowUsbUiIfAllowed.
            UiStateRestrictions.ShowUsbUiIfAllowed(mAbstractActionController.ModelMediatorFacade.StateMachineController);
        }

        void uiLabelDateTime_Click(object sender, UIMouseEventArgs e)
        {
            // Opening settings from the clock also requires a local unit, whereas the battery tap
            // needs only isAllowedToClickHere.
            if (isAllowedToClickHere() && mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.MPS_SETTINGS);
            }
        }

        void uiImageBattery_Click(object sender, UIMouseEventArgs e)
        {
            if (isAllowedToClickHere())
            {
                mAbstractActionController.ModelMediatorFacade.StateMachineController.SetCurrentState(UIStates.POWERSTATUS);
            }
        }

        private bool isAllowedToClickHere()
        {
            return UiStateRestrictions.HeaderBarUiAllowedToShow(mAbstractActionController.ModelMediatorFacade.StateMachineController);
        }

        void uiBtnTalkset_Click(object sender, UIMouseEventArgs e)
        {
            toggleTalkSet();
        }

        private void toggleTalkSet()
        {
            // The toggle is handed to ThreadPoolHelper.StaticStart instead of running inside the
            // click handler.
            DelegateVoidReturnVoidParam del = delegate
            {

                lock (lockoj)
                {
                    mAbstractActionController.ModelMediatorFacade.DalrovoFacade.Common.ToggleTalkSet();
                }
                
            };

            ThreadPoolHelper.StaticStart(del);
        }

        void uiImageTalkset_Click(object sender, UIMouseEventArgs e)
        {
        }

        public void RefreshDateTime()
        {
            // Time and format are read on the calling thread, so the label shows the time at the
            // moment of the call even if the UI update runs later.
            ISigmaDateTime sdt = mAbstractActionController.ModelMediatorFacade.SigmaDateTime;
            SystemSettingsData sysSetting = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            DateTime dt = sdt.GetLocalTime();

            DelegateVoidReturnVoidParam del = delegate
            {
                uiLabelDateTime.Text = dt.ToString(sdt.GetDateTimeStringFormat(sysSetting.DateTimeFormat, false));
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        public void SetEnabledProperty(bool b)
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                Enabled = b;
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        private void timerDateTimeUpdate_Tick(object sender, EventArgs e)
        {
            RefreshDateTime();
        }

        public void SetSiteRecordCount(int count)
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                // Any count, including 0, reveals the label that initThemeslocal hid.
                uilblTotalRecordCount.Text = count.ToString();
                uilblTotalRecordCount.Visible = true;
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        public void ToggleUsb(bool toggle)
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                if (toggle)
                {
                    uiImgUsb.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.UsbFlashDrive);
                    uiImgUsb.Visible = true;
                }
                else
                {
                    // Clearing the image as well as hiding it drops the USB image until the next
                    // ToggleUsb(true) fetches it again.
                    uiImgUsb.Image = null;
                    uiImgUsb.Visible = false;
                }
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        private void changeImageOnTalkset(StatusBarImgIDX img)
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                uiBtnTalkset.Image = ThemeManager.GetImageFromStatusBar(img);
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        /// <summary>
        /// The three public talkset setters map states to icons: disabled to Talkset_Idle, stopped
        /// to Talkset_NotInUse, on call to Talkset_InUse.
        /// </summary>
        public void SetIconTalksetDisabled()
        {
            changeImageOnTalkset(StatusBarImgIDX.Talkset_Idle);
        }

        public void SetIconTalksetStopped()
        {
            changeImageOnTalkset(StatusBarImgIDX.Talkset_NotInUse);
        }

        public void SetIconTalksetOnCall()
        {
            changeImageOnTalkset(StatusBarImgIDX.Talkset_InUse);
        }

        public void SetBatteryLevel(PowerStatusManaged p)
        {
            DelegateVoidReturnVoidParam del = delegate
            {

                // On AC power the percentage is blanked and the charge-only icon shown instead;
                // the early return leaves the battery level unread.
                if (p.IsAC_Connected)
                {
                    uiLabelBatteryPercentage.Text = string.Empty;
                    uiImageBattChargeOnly.Visible = true;
                    return;
                }

                uiImageBattChargeOnly.Visible = false;

                string percentageSignPostFix = "%";
                // The capacity is cast to int before formatting, so a level of 57 shows as "57%",
                // while exactly 100 drops the sign and shows "100".
                int bat_level = (int)p.BatteryCapacity;

                if (bat_level == 100)
                {
                    percentageSignPostFix = string.Empty;
                }

                uiLabelBatteryPercentage.Text = string.Format("{0:d}" + percentageSignPostFix, bat_level);    

            };

           mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);            
       
        }
        //Wifi icon
        public void SetWifiVisibility(bool b) 
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                uiImageWifi.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.WifiConnected);
                // Non-local units keep the icon hidden whatever b is.
                uiImageWifi.Visible = (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal())? b : false;

                NetworkCredentialData ncd = mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData();

                // Turning Wi-Fi off also clears the stored logged-in flag and writes the
                // credential record back to memory and file; turning it on leaves the record
                // unchanged.
                if (!b)
                {
                    ncd.loggedin = false;
                    mAbstractActionController.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.PushDataToMemoryAndFile(ncd);
                }
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(del);
        }

        public void SetBluetoothVisibility(bool b) 
        {
            DelegateVoidReturnVoidParam del = delegate
            {
                // Bluetooth shares the uiImageWifi element, so whichever of SetWifiVisibility or
                // SetBluetoothVisibility runs last decides the icon shown.
                uiImageWifi.Image = ThemeManager.GetImageFromStatusBar(StatusBarImgIDX.Bluetoothenabled);
                uiImageWifi.Visible = (mAbstractActionController.ModelMediatorFacade.UnitInfo.IsLocal()) ? b : false;
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(del);
        }

        public void showLoadingCursor(bool show)
        {
            // Unlike the other setters, this one marshals itself with Control.Invoke, which blocks
            // the caller until the UI thread has run showLoadingCursorAction.
            if (uiImageLoading.InvokeRequired)
            {
                this.Invoke(new Action<bool>(showLoadingCursorAction), new object[] { show });
                return;
            }

            showLoadingCursorAction(show);
        }

        public void showLoadingCursorAction(bool show)
        {
            if (show)
            {
                uiImageLoading.Visible = true;
            }
            else
            {
                uiImageLoading.Visible = false;
            }
        }

        #region IViewAutoRefreshValueDisplay Members

        /// <summary>
        /// The clock and the count of saved results.
        /// </summary>
        public void AutoRefreshDisplay()
        {
            RefreshDateTime();

            // The saved results are counted on the UI thread, where the data views read them.
            DelegateVoidReturnVoidParam del = delegate
            {
                // The Count is read when the delegate runs, not when AutoRefreshDisplay is called.
                SetSiteRecordCount(mAbstractActionController.ModelMediatorFacade.DataViewDataManager.Count);
            };

            mAbstractActionController.ViewUtilityController.ViewMethodAutoInvokeIfNeeded(this, del);
        }

        #endregion
    }
}
