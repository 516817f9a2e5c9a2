namespace Sigma.View.Skins
{
    // Indexes of the images each list of a skin holds; ABaseImageLoader returns one image per index.

    public enum AutotestImgIDX
    {
        Autotest_Device_Local,
        Autotest_Device_Remote,
    }

    public enum CopperImgIDX
    {
    }

    public enum FiberImgIDX
    {
    }

    public enum NotificationImgIDX
    {
        Warning,
    }

    public enum StatusBarImgIDX
    {
        Battery_Normal,
        BatteryChargeOnly,
        Bluetoothenabled,
        Talkset_Idle,
        Talkset_InUse,
        Talkset_NotInUse,
        UsbFlashDrive,
        WifiConnected,
    }

    public enum MiscImgIDX
    {
    }

    public enum ToolsImgIDX
    {
        Bluetooth,
        Cal,
        Cloud,
        FiberMap,
        FiberScope,
        LearnNVP,
        LenDly,
        LightSource,
        MPOFiber,
        PowerMeter,
        SetReference,
        SettingsInfo,
        ToneGen,
        Upgrade,
        VFLOff,
        VFLOn,
        Wifi,
        Wiremap,
    }

    public enum SwitchImgIDX
    {
        DeviceLocal,
        DeviceRemote,
        DownPlot,
        UpPlot,
        Feet,
        Meter,
    }

    /// <summary>
    /// Fiber configuration pictures: 1 to 3 jumpers, left or right unit, single mode, multimode or
    /// multimode encircled flux, one-way or bidirectional.
    /// </summary>
    public enum AutotestFiberImgProbeIDX
    {
        Fiber_1L_MM, Fiber_1L_MMEF, Fiber_1L_MMEF_Bi, Fiber_1L_MM_Bi, Fiber_1L_SM, Fiber_1L_SM_Bi,
        Fiber_1R_MM, Fiber_1R_MMEF, Fiber_1R_MMEF_Bi, Fiber_1R_MM_Bi, Fiber_1R_SM, Fiber_1R_SM_Bi,
        Fiber_2L_MM, Fiber_2L_MMEF, Fiber_2L_MMEF_Bi, Fiber_2L_MM_Bi, Fiber_2L_SM, Fiber_2L_SM_Bi,
        Fiber_2R_MM, Fiber_2R_MMEF, Fiber_2R_MMEF_Bi, Fiber_2R_MM_Bi, Fiber_2R_SM, Fiber_2R_SM_Bi,
        Fiber_3L_MM, Fiber_3L_MMEF, Fiber_3L_MMEF_Bi, Fiber_3L_MM_Bi, Fiber_3L_SM, Fiber_3L_SM_Bi,
        Fiber_3R_MM, Fiber_3R_MMEF, Fiber_3R_MMEF_Bi, Fiber_3R_MM_Bi, Fiber_3R_SM, Fiber_3R_SM_Bi,
    }
}
