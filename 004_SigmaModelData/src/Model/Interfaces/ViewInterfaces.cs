using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Model.Data;
using Sigma.Model.Localization;

namespace Sigma.Model.Interfaces
{
    /// <summary>
    /// The main window as the controller sees it.
    /// </summary>
    public interface IViewMasterView
    {
        void ThemeChangeDynamicAllControls();
        void Exit();
        void ForceRefresh();
    }

    /// <summary>
    /// Starts an autotest as if F2 was pressed; isKeyPressManually is false when the unit's own
    /// test button or the far end started it.
    /// </summary>
    public interface IControllerTouchLensOperation
    {
        void InitiateAutoTestFromEvent(bool isKeyPressManually);
    }

    public interface IChangeLanguage
    {
        void ChangeLanguage(LanguageID lang, bool changeAllDynamicControls, bool callLowerLevelLanguageChange);
    }

    /// <summary>
    /// Turns the front keys (and hardware-started autotests) off and on.
    /// </summary>
    public interface ITouchlensRestriction
    {
        void SetTouchlensEnableFlag(bool b);
    }

    /// <summary>
    /// Turns the device events off and on.
    /// </summary>
    public interface IEventRestriction
    {
        void SetEventEnableFlag(bool b);
    }

    // The screen life cycle MainForm.OnUIStateChanged runs, in this order.
    public interface IViewCommonProcessBeforeHide
    {
        void ProcessBeforeHide();
    }

    public interface IViewCommonSetupBeforeShow
    {
        void SetupBeforeShow();
    }

    public interface IViewCommonProcessViewAfterHide
    {
        void ProcessViewAfterHide();
    }

    public interface IViewCommonProcessAfterShow
    {
        void ProcessAfterShow();
    }

    /// <summary>
    /// A screen that must finish something before an autotest key takes the unit away from it.
    /// </summary>
    public interface IViewCommonProcessBeforeHideTouchLensInput
    {
        void ProcessBeforeHideTouchLenInput();
    }

    public interface IChangeThemeDynamic
    {
        void ChangeFontAndDisplayText(ABaseLanguageManager langMgr);
    }

    public interface IViewAutoRefreshValueDisplay
    {
        void AutoRefreshDisplay();
    }

    public interface IViewToneOps
    {
        void UpdateToolsToneGenGui(bool tonestatus);
    }

    /// <summary>
    /// The Learn NVP screen, given the delay the unit's TDR measured.
    /// </summary>
    public interface IViewLearnNvp
    {
        void UpdateTdrDelay(float delayNs);
    }

    /// <summary>
    /// The power meter screen showing, given the unit's reading.
    /// </summary>
    public interface IViewPowerMeter
    {
        void UpdatePowerMeter(DalrovoPcKit.PowerMeterReading reading);
    }

    /// <summary>
    /// The inspection probe screen, given the end faces the probe saw.
    /// </summary>
    public interface IViewInspectionProbe
    {
        void UpdateInspection(DalrovoPcKit.EndFaceInspection inspection);
    }

    /// <summary>
    /// The reference screens, given the reference the unit took; they save it.
    /// </summary>
    public interface IViewSetReferenceUpdate
    {
        void UpdateReference(SigmaTestResult reference);
    }

    /// <summary>
    /// The header status bar.
    /// </summary>
    public interface IViewTopBar
    {
        void RefreshDateTime();
        void SetEnabledProperty(bool b);
        void SetSiteRecordCount(int count);
        void ToggleUsb(bool toggle);
        void SetIconTalksetDisabled();
        void SetIconTalksetStopped();
        void SetIconTalksetOnCall();
        void SetBatteryLevel(PowerStatusManaged p);
        void SetWifiVisibility(bool b);
        void SetBluetoothVisibility(bool b);
        void showLoadingCursor(bool show);
    }

    /// <summary>
    /// The saved-results list.
    /// </summary>
    public interface IDataViewList
    {
        void ClearForGc();
        void ForceReloadOfList();
        void RefreshCurrentRowChangeStatus();
    }

    public interface ISigmaMessageBox
    {
        void ShowModalMode(String title, String description, int delay);
        void ShowModalMode(String description);
        void ShowModalMode(String title, String description);
        void CloseAsync();
        void CloseAsync(int timeinMsec);
        void ShowMessageBoxOk(String description);
        void ShowMessageBoxOk(String title, String description, int delay);
        int? ShowListBox(String title, String defaultText, String[] strList);
        DialogResult ShowMessageBox(String title, String description, MessageBoxIcon icon, MessageBoxButtons button);
    }
}

namespace Sigma.Model
{
    /// <summary>
    /// The "please wait" panel of the saved-results list.
    /// </summary>
    public interface ITestDataMenuMessageBox
    {
        void ShowAndSetText(string text);
        void Hide();
    }
}
