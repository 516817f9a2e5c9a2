namespace Sigma.Model.Data
{
    public interface ISettingsOverride
    {
        void ChangeConsolidatedSettings(ManagedSetting<ConsolidatedSettings> testSetting, DualDeviceInfoManaged deviceInfo);
    }

    /// <summary>
    /// A fiber unit tests with a cable and limit of the probe's kind: a single-mode probe gets the
    /// single-mode cable and limit when the stored ones are multimode, and the other way round.
    /// </summary>
    public class FiberSettingsOverride : ISettingsOverride
    {
        public void ChangeConsolidatedSettings(ManagedSetting<ConsolidatedSettings> testSetting, DualDeviceInfoManaged deviceInfo)
        {
            ConsolidatedSettings l_s = testSetting.FetchData();
            bool l_probeSM = FiberDictionary.IsSMProbe(deviceInfo.NearDeviceInfo.probeInfo.probeType);
            bool l_cableSM = l_s.TestSettingsFx.fiber_cable.CableType == FiberCableType.SM;
            if (l_probeSM == l_cableSM) { return; }
            l_s.TestSettingsFx.fiber_cable = l_probeSM ? FiberCableDbData.DefaultSingleMode() : FiberCableDbData.Default();
            l_s.TestSettingsFx.fiber_limit_data.CableType = l_s.TestSettingsFx.fiber_cable.CableType;
            l_s.TestSettingsFx.fiber_limit_data.LimitName = l_probeSM ? "TIA-568 Singlemode" : "TIA-568 Multimode";
            l_s.TestSettingsFx.fiber_limit_data.lossPerKmDb = FiberLimitData.Standard[l_probeSM ? 1 : 0].lossPerKmDb;
            testSetting.PushDataToMemoryAndFile(l_s);
        }
    }
}
