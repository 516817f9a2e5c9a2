namespace Sigma.Model.DataStorage.GUIDParameters
{
    /// <summary>
    /// The buttons of the tools menu, one per tool (copper, fiber and MPO units).
    /// </summary>
    public enum ToolButtonE
    {
        Copper_Set_Reference,
        Copper_Length_Delay,
        Copper_Wiremap,
        Copper_LearnNVP,
        Copper_Reset_Probe,
        Copper_Factory_Calibration,
        Fiber_Set_Reference,
        Fiber_Power_Meter,
        Fiber_Light_Source,
        Fiber_Inspection_Probe,
        Fiber_VFL,
        Fiber_MPOMTP,
        MPO_Set_Reference,
        MPO_Power_Meter,
        MPO_Fiber_Map,
        MPO_Inspection_Probe,
        ToneGenerator,
        AboutUs,
        Upgrade,
        Wifi,
        Wifi_Adhoc,
        Bluetooth,
        Cloud,
    }
}
