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
    /// The list ListControlTypeB shows.
    /// </summary>
    public abstract class ListControlTypeBStrategy
    {
        public abstract string Title { get; }
    }

    public class FiberLimitList : ListControlTypeBStrategy { public override string Title { get { return "Fiber Limits"; } } }
    public class FiberStandardLimitParent : ListControlTypeBStrategy { public override string Title { get { return "Fiber Standard Limits"; } } }
    public class ModalBandwidthList : ListControlTypeBStrategy { public override string Title { get { return "Modal Bandwidth"; } } }
    public class InspectionProbeProfileList : ListControlTypeBStrategy { public override string Title { get { return "Inspection Probe Profile"; } } }
    public class InspectionProbeTipList : ListControlTypeBStrategy { public override string Title { get { return "Inspection Probe Tip"; } } }
    public class MPONetworkLimitList : ListControlTypeBStrategy { public override string Title { get { return "MPO Network Limits"; } } }

    /// <summary>
    /// The network limit lists ListControlTypeC shows.
    /// </summary>
    public class FiberEthernetStandard
    {
    }

    public class FiberChannelStandard
    {
    }

    public class FiberCustomLimit
    {
    }
}
