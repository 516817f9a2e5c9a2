/*
 * Adds a fiber reference top section to a screen and keeps it in step with the screen's
 * visibility. AttachFiberTop builds the section inside a host panel, subscribes a private
 * ToolsReferenceSections instance to the screen's VisibleChanged, and returns the section. On each
 * visibility change the host is shown only on a fiber unit. When the screen becomes visible, the
 * section is refilled from the held result, or from a newly built configuration when there is
 * none.
 */
using System;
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
    public class ToolsReferenceSections
    {
        private readonly Control mScreen;
        private readonly UIElementPanelControl mHost;
        private readonly UIFiberReferenceTopSection mTop;
        private readonly AbstractGenericActionController mController;
        private readonly AbstractSkinTemplate mTheme;

        /// <summary>
        /// Private, so instances come only from AttachFiberTop; the handler it subscribes is what
        /// keeps each instance reachable.
        /// </summary>
        private ToolsReferenceSections(Control screen, UIElementPanelControl host, UIFiberReferenceTopSection top, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            mScreen = screen;
            mHost = host;
            mTop = top;
            mController = c;
            mTheme = theme;
        }

        public static UIFiberReferenceTopSection AttachFiberTop(Control screen, Control body, AbstractGenericActionController c, AbstractSkinTemplate theme)
        {
            UIFiberReferenceTopSection l_top = new UIFiberReferenceTopSection();
            UIElementPanelControl l_host = Sigma.View.AutoTest.AutoTestResultSections.host(body, theme, 170, 0);
            l_host.Children.Add(l_top);
            ToolsReferenceSections l_sections = new ToolsReferenceSections(screen, l_host, l_top, c, theme);
            screen.VisibleChanged += new System.EventHandler(l_sections.screen_VisibleChanged);
            return l_top;
        }

        private void screen_VisibleChanged(object sender, EventArgs e)
        {
            // Set on every change, whether the screen is hiding or showing, so the host never
            // shows on a non-fiber unit.
            mHost.Visible = mController.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp == UnitInfoOnBootUp.FiberBootup;
            if (!mScreen.Visible || !mHost.Visible) { return; }
            SigmaTestResult r = mController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            // When no fiber result is held, a newly constructed configuration is used instead.
            FiberTestResultConfigurationManaged l_config = (r != null && r.fxTestResultFullManaged != null) ? r.fxTestResultFullManaged.fiber_test_result_configuration : new FiberTestResultConfigurationManaged();
            UiImagePanelFiberData l_data = UiImagePanelFiberData.GetContainer();
            // calibMethod must name a CalibMethod member, ignoring case; any other text makes
            // Enum.Parse throw.
            l_data.calibmethod = (CalibMethod)System.Enum.Parse(typeof(CalibMethod), l_config.calibMethod, true);
            l_data.testmethod = l_config.testMethod;
            l_data.rxMethod = l_config.rxConfig;
            // The probe type always comes from the unit, even when the configuration comes from a
            // held result.
            l_data.probeType = mController.ModelMediatorFacade.DalrovoFacade.ProbeWrapper.getProbeID();
            l_data.themeManager = mTheme;
            mTop.SetProperty(l_data);
        }
    }
}
