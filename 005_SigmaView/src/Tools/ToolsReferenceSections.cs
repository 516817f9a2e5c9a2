using System.Windows.Forms;
using Resco.UIElements.Controls;
using Sigma.Controller;
using Sigma.Model.Data;
using Sigma.View.Autotest;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// The fiber reference configuration (jumpers, direction, probe) the set-reference page shows
    /// on a fiber unit: that of the reference held, else the unit's probe with the default method.
    /// </summary>
    public static class ToolsReferenceSections
    {
        public static UIFiberReferenceTopSection AttachFiberTop(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            UIFiberReferenceTopSection l_top = new UIFiberReferenceTopSection();
            UIElementPanelControl l_host = Sigma.View.AutoTest.AutoTestResultSections.host(body, theme, 170, 0);
            l_host.Children.Add(l_top);
            screen.VisibleChanged += (s, e) =>
            {
                l_host.Visible = c.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup;
                if (!screen.Visible || !l_host.Visible) { return; }
                SigmaTestResult r = c.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
                FiberTestResultConfigurationManaged l_config = (r != null && r.fxTestResultFullManaged != null) ? r.fxTestResultFullManaged.fiber_test_result_configuration : new FiberTestResultConfigurationManaged();
                UiImagePanelFiberData l_data = UiImagePanelFiberData.GetContainer();
                l_data.calibmethod = (CalibMethod)System.Enum.Parse(typeof(CalibMethod), l_config.calibMethod, true);
                l_data.testmethod = l_config.testMethod;
                l_data.rxMethod = l_config.rxConfig;
                l_data.probeType = c.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.getProbeID();
                l_data.themeManager = theme;
                l_top.SetProperty(l_data);
            };
            return l_top;
        }
    }
}
