using System;
using System.Collections.Generic;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.Model.Localization;

namespace Sigma.View.Common
{
    /// <summary>
    /// What CheckBoxList copies or sends the checked items to.
    /// </summary>
    public enum CheckBoxListOpE
    {
        SiteResultsToUsbCopy,
        SiteResultsCopyToNetwork,
        SiteResultsCopyToHttpNetwork,
        LbtCopy,
        CustomLimitCopy,
        CopyLicense,
        CopyLbtNetwork,
        CopyLbtHttpNetwork,
    }

    /// <summary>
    /// What EditableControlTypeA edits.
    /// </summary>
    public enum EditableControlTypeEnum
    {
        SiteCreate,
        SiteEdit,
    }

    /// <summary>
    /// The list ListControlTypeB (and ListControlTypeC) shows: its rows, which of them are on
    /// (checked, or the one in use), and what a tap on a row sets in the test settings.
    /// </summary>
    public abstract class ListControlTypeBStrategy
    {
        public abstract LanguageKey Title { get; }
        public abstract string[] Items(ModelMediatorFacade m);
        public abstract bool IsOn(ModelMediatorFacade m, string item);
        public abstract void Tap(ModelMediatorFacade m, string item);
    }

    /// <summary>
    /// A list of fiber limits of which a tap makes one the limit of the next autotest.
    /// </summary>
    public abstract class FiberLimitPickList : ListControlTypeBStrategy
    {
        protected abstract FiberLimitData[] Limits(ModelMediatorFacade m);

        public override string[] Items(ModelMediatorFacade m)
        {
            return FiberLimitTable.Names(Limits(m));
        }

        public override bool IsOn(ModelMediatorFacade m, string item)
        {
            return m.ManagedTestSetting.FetchData().TestSettingsFx.fiber_limit_data.LimitName == item;
        }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            FiberLimitTable.Use(m, FiberLimitTable.Find(Limits(m), item));
        }
    }

    /// <summary>
    /// The fiber limits the unit knows, each with the fiber it is written for and its loss budget:
    /// the standard limits work theirs out from the link, the application limits have a fixed
    /// one. The saved limits (fiberLimitSaved) are those the user keeps; the fiber autotest needs
    /// one of them active.
    /// </summary>
    public static class FiberLimitTable
    {
        public static readonly FiberLimitData[] Standard = FiberLimitData.Standard;

        public static readonly FiberLimitData[] Ethernet =
        {
            Limit("1000BASE-SX", FiberCableType.MM50, 3.56),
            Limit("1000BASE-LX", FiberCableType.SM, 4.57),
            Limit("10GBASE-SR", FiberCableType.MM50, 2.6),
            Limit("10GBASE-LR", FiberCableType.SM, 6.2),
        };

        public static readonly FiberLimitData[] FibreChannel =
        {
            Limit("8GFC Multimode", FiberCableType.MM50, 2.19),
            Limit("16GFC Multimode", FiberCableType.MM50, 1.95),
            Limit("8GFC Singlemode", FiberCableType.SM, 6.4),
            Limit("16GFC Singlemode", FiberCableType.SM, 6.4),
        };

        public static readonly FiberLimitData[] Mpo =
        {
            Limit("40GBASE-SR4", FiberCableType.MM50, 1.9),
            Limit("100GBASE-SR4", FiberCableType.MM50, 1.9),
            Limit("100GBASE-SR10", FiberCableType.MM50, 1.9),
        };

        private static FiberLimitData Limit(string name, FiberCableType type, double maxLossDb)
        {
            FiberLimitData l = new FiberLimitData();
            l.LimitName = name;
            l.CableType = type;
            l.maxLossDb = maxLossDb;
            l.lossPerKmDb = null;
            return l;
        }

        /// <summary>
        /// A custom limit (from the custom limits list) keeps the fiber and loss budget of the
        /// limit in use.
        /// </summary>
        public static FiberLimitData[] Custom(ModelMediatorFacade m)
        {
            FiberLimitData current = m.ManagedTestSetting.FetchData().TestSettingsFx.fiber_limit_data;
            List<FiberLimitData> limits = new List<FiberLimitData>();
            foreach (string name in new CustomLimitListHandler().ReadEntries()) { limits.Add(current.Renamed(name)); }
            return limits.ToArray();
        }

        public static FiberLimitData[] All(ModelMediatorFacade m)
        {
            List<FiberLimitData> limits = new List<FiberLimitData>();
            foreach (FiberLimitData[] table in new[] { Standard, Ethernet, FibreChannel, Mpo, Custom(m) }) { limits.AddRange(table); }
            return limits.ToArray();
        }

        public static string[] Names(FiberLimitData[] limits)
        {
            string[] names = new string[limits.Length];
            for (int i = 0; i < limits.Length; i++) { names[i] = limits[i].LimitName; }
            return names;
        }

        public static FiberLimitData Find(FiberLimitData[] limits, string name)
        {
            foreach (FiberLimitData l in limits)
            {
                if (l.LimitName == name) { return l; }
            }
            return null;
        }

        /// <summary>
        /// Makes the limit the one of the next autotest (keeping the link validation choice), and
        /// one of the saved limits, active; the fiber test then tests against the saved limits.
        /// </summary>
        public static void Use(ModelMediatorFacade m, FiberLimitData limit)
        {
            ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
            limit.linkValidationActive = s.TestSettingsFx.fiber_limit_data.linkValidationActive;
            s.TestSettingsFx.fiber_limit_data = limit;
            s.TestSettingsFx.fiberTestParameters = FiberTestParameters.Standard;
            FiberLimitSaved saved = s.TestSettingsFx.fiberLimitSaved;
            int idx = saved.lstLimitName.IndexOf(limit.LimitName);
            if (idx < 0)
            {
                saved.lstLimitName.Add(limit.LimitName);
                saved.lstIsLimitActive.Add(true);
            }
            else
            {
                saved.lstIsLimitActive[idx] = true;
            }
            m.ManagedTestSetting.PushDataToMemoryAndFile(s);
        }
    }

    /// <summary>
    /// The saved fiber limits; a tap makes one active or inactive.
    /// </summary>
    public class FiberLimitList : ListControlTypeBStrategy
    {
        public override LanguageKey Title { get { return LanguageKey.FIBER_LIMITS; } }

        public override string[] Items(ModelMediatorFacade m)
        {
            return m.ManagedTestSetting.FetchData().TestSettingsFx.fiberLimitSaved.lstLimitName.ToArray();
        }

        public override bool IsOn(ModelMediatorFacade m, string item)
        {
            FiberLimitSaved saved = m.ManagedTestSetting.FetchData().TestSettingsFx.fiberLimitSaved;
            int idx = saved.lstLimitName.IndexOf(item);
            return idx >= 0 && saved.lstIsLimitActive[idx];
        }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
            FiberLimitSaved saved = s.TestSettingsFx.fiberLimitSaved;
            int idx = saved.lstLimitName.IndexOf(item);
            saved.lstIsLimitActive[idx] = !saved.lstIsLimitActive[idx];
            m.ManagedTestSetting.PushDataToMemoryAndFile(s);
        }
    }

    /// <summary>
    /// The standard fiber limits; a tap puts one among the saved limits, or takes it out.
    /// </summary>
    public class FiberStandardLimitParent : ListControlTypeBStrategy
    {
        public override LanguageKey Title { get { return LanguageKey.FIBER_STANDARD_LIMITS; } }

        public override string[] Items(ModelMediatorFacade m)
        {
            return FiberLimitTable.Names(FiberLimitTable.Standard);
        }

        public override bool IsOn(ModelMediatorFacade m, string item)
        {
            return m.ManagedTestSetting.FetchData().TestSettingsFx.fiberLimitSaved.lstLimitName.Contains(item);
        }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
            FiberLimitSaved saved = s.TestSettingsFx.fiberLimitSaved;
            int idx = saved.lstLimitName.IndexOf(item);
            if (idx < 0)
            {
                saved.lstLimitName.Add(item);
                saved.lstIsLimitActive.Add(true);
            }
            else
            {
                saved.lstLimitName.RemoveAt(idx);
                saved.lstIsLimitActive.RemoveAt(idx);
            }
            m.ManagedTestSetting.PushDataToMemoryAndFile(s);
        }
    }

    /// <summary>
    /// The modal bandwidth (grade) of the multimode fiber in use.
    /// </summary>
    public class ModalBandwidthList : ListControlTypeBStrategy
    {
        public override LanguageKey Title { get { return LanguageKey.MODAL_BANDWIDTH; } }

        public override string[] Items(ModelMediatorFacade m)
        {
            return new[] { "OM1", "OM2", "OM3", "OM4", "OM5" };
        }

        public override bool IsOn(ModelMediatorFacade m, string item)
        {
            return m.ManagedTestSetting.FetchData().TestSettingsFx.fiber_cable.PerformanceGrade.ToString() == item;
        }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            FiberCableDbData cable = m.ManagedTestSetting.FetchData().TestSettingsFx.fiber_cable;
            cable.PerformanceGrade = (FiberCableGradeType)Enum.Parse(typeof(FiberCableGradeType), item);
            m.TestSettingOps.PushManagedTestSettings(cable, TestSettingParameterUpdate.FiberCable);
        }
    }

    /// <summary>
    /// The inspection probe's grading profiles; the one picked is the limit name of the next
    /// inspection result.
    /// </summary>
    public class InspectionProbeProfileList : ListControlTypeBStrategy
    {
        public override LanguageKey Title { get { return LanguageKey.INSPECTION_PROBE_PROFILE; } }
        public override string[] Items(ModelMediatorFacade m) { return m.InspectionProbeOps.Profiles; }
        public override bool IsOn(ModelMediatorFacade m, string item) { return (m.ManagedTestSetting.FetchData().TestSettingsFx.inspectionProfile ?? m.InspectionProbeOps.Profiles[0]) == item; }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
            s.TestSettingsFx.inspectionProfile = item;
            m.ManagedTestSetting.PushDataToMemoryAndFile(s);
        }
    }

    /// <summary>
    /// The tips the inspection probe takes; the one picked is kept in the settings.
    /// </summary>
    public class InspectionProbeTipList : ListControlTypeBStrategy
    {
        public override LanguageKey Title { get { return LanguageKey.INSPECTION_PROBE_TIP; } }
        public override string[] Items(ModelMediatorFacade m) { return m.InspectionProbeOps.Tips; }
        public override bool IsOn(ModelMediatorFacade m, string item) { return m.ManagedTestSetting.FetchData().TestSettingsFx.inspectionTip == item; }

        public override void Tap(ModelMediatorFacade m, string item)
        {
            ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
            s.TestSettingsFx.inspectionTip = item;
            m.ManagedTestSetting.PushDataToMemoryAndFile(s);
        }
    }

    public class MPONetworkLimitList : FiberLimitPickList
    {
        public override LanguageKey Title { get { return LanguageKey.MPO_NETWORK_LIMITS; } }
        protected override FiberLimitData[] Limits(ModelMediatorFacade m) { return FiberLimitTable.Mpo; }
    }

    /// <summary>
    /// The network limit lists ListControlTypeC shows.
    /// </summary>
    public class FiberEthernetStandard : FiberLimitPickList
    {
        public override LanguageKey Title { get { return LanguageKey.ETHERNET; } }
        protected override FiberLimitData[] Limits(ModelMediatorFacade m) { return FiberLimitTable.Ethernet; }
    }

    public class FiberChannelStandard : FiberLimitPickList
    {
        public override LanguageKey Title { get { return LanguageKey.FIBRE_CHANNEL; } }
        protected override FiberLimitData[] Limits(ModelMediatorFacade m) { return FiberLimitTable.FibreChannel; }
    }

    public class FiberCustomLimit : FiberLimitPickList
    {
        public override LanguageKey Title { get { return LanguageKey.VALUE_CUSTOM_LIMIT; } }
        protected override FiberLimitData[] Limits(ModelMediatorFacade m) { return FiberLimitTable.Custom(m); }
    }
}
