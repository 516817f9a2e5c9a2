using System.Drawing;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.View.Skins;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Helpers the autotest screens share.
    /// </summary>
    public static class AutoTestUiStaticUtility
    {
        /// <summary>
        /// A local fiber unit tests alone when no far end is connected, otherwise with the far end
        /// averaging as every local unit does.
        /// </summary>
        public static AutoTestInitiator TransformAutotestInitiatorIfFiberLocalOnly(AbstractGenericActionController a)
        {
            DualDeviceInfoManaged info = a.ModelMediatorFacade.DalrovoFacade.Common.GetManagedDualDeviceInfo();
            if (!a.ModelMediatorFacade.DalrovoFacade.Common.IsFarEndConnected(info))
            {
                return AutoTestInitiator.Local_FiberLocalOnly;
            }
            return AutoTestInitiator.Local_AutoAvgTest;
        }

        /// <summary>
        /// Small pass/fail picture of a result; the skin's warning picture marks anything but a pass.
        /// </summary>
        public static Image GetSmallImageBasedFromResultsType(ResultType resType, AbstractSkinTemplate theme)
        {
            if (resType == ResultType.PASS || resType == ResultType.PASS_STAR)
            {
                return theme.GetImageFromAutotestImgList(AutotestImgIDX.Autotest_Device_Local);
            }
            return theme.GetImageFromNotificationImgList(NotificationImgIDX.Warning);
        }
    }
}
