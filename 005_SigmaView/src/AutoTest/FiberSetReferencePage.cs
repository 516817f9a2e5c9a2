/*
 * Fills the fiber set-reference view from the latest autotest result. updatePages pulls the result
 * and system settings through the shared controller. It copies the limit name, fiber
 * configuration, length, probe type and the four reference power readings into one
 * UiImagePanelFiberData, then passes that object to both sections. setupPages only publishes the
 * two section instances created by the field initializers.
 */
using System;
using Sigma.Model.Data;
using Sigma.Model.Utilities;

namespace Sigma.View.Autotest
{
    public class FiberSetReferencePage : ABaseSetReferencePage
    {
        public override void setupPages()
        {
            TopView = top_section;
            BottomViewCompleted = bottom_completed_section;
        }

        public override void updateImages()
        {
        }

        public override void updatePages()
        {
            SigmaTestResult testresult = mAbstractActionController.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();

            UiImagePanelFiberData data = UiImagePanelFiberData.GetContainer();

            SystemSettingsData sysSettingData = mAbstractActionController.ModelMediatorFacade.ManagedSystemSetting.FetchData();

            FiberTestResultConfigurationManaged fiberConfigManaged = testresult.fxTestResultFullManaged.fiber_test_result_configuration;

            string limitName = testresult.autotestInfoCommonManaged.limitDbData.LimitName;
            short splices = fiberConfigManaged.splice;
            short connections = fiberConfigManaged.connectors;
            float length = testresult.fxTestResultFullManaged.fiber_test_result_summary.FiberLengthInFloat;
            // Any nonzero linkValidationActive counts as active, so 0 gives false and 1 or 2 give
            // true.
            bool linkValidation = (fiberConfigManaged.updatedFiberLimit.linkValidationActive == 0) ? false : true;
            // The stored method name is trimmed and matched case-insensitively, so stray spaces or
            // a different letter case still parse. A name that matches no CalibMethod member makes
            // Enum.Parse throw ArgumentException, which aborts the update before either section is
            // touched.
            CalibMethod calibMethod = (CalibMethod)Enum.Parse(typeof(CalibMethod), StringHelper.SafeTrimmer(fiberConfigManaged.calibMethod), true);
            TestMethod testMethod = fiberConfigManaged.testMethod;
            RxMethod rxMethod = fiberConfigManaged.rxConfig;

            ZAHR_ProbeType pr = testresult.autotestInfoCommonManaged.dualDeviceInfoManaged.NearDeviceInfo.probeInfo.probeType;

            data.calibmethod = calibMethod;
            data.isLinkVal = linkValidation;
            data.langMgr = mAbstractActionController.ModelMediatorFacade.LanguageMgrController;
            data.length = length;
            data.lengthUnit = sysSettingData.LengthMetricUnit;
            data.numConnection = connections;
            data.numSplices = splices;
            data.strLimitSettingValue = limitName;
            data.testmethod = testMethod;
            data.probeType = pr;
            data.rxMethod = rxMethod;

            // Both wavelengths are copied in both directions, local to remote and remote to local,
            // straight from the configuration's caliData.
            data.setRefData.dbm_Wavelength1_LocalToRemote = testresult.fxTestResultFullManaged.fiber_test_result_configuration.caliData.dbm_Wavelength1_LocalToRemote;
            data.setRefData.dbm_Wavelength1_RemoteToLocal = testresult.fxTestResultFullManaged.fiber_test_result_configuration.caliData.dbm_Wavelength1_RemoteToLocal;
            data.setRefData.dbm_Wavelength2_LocalToRemote = testresult.fxTestResultFullManaged.fiber_test_result_configuration.caliData.dbm_Wavelength2_LocalToRemote;
            data.setRefData.dbm_Wavelength2_RemoteToLocal = testresult.fxTestResultFullManaged.fiber_test_result_configuration.caliData.dbm_Wavelength2_RemoteToLocal;
            data.probeType = testresult.autotestInfoCommonManaged.dualDeviceInfoManaged.NearDeviceInfo.probeInfo.probeType;
            data.themeManager = theme_manager;

            // Both sections receive the same data object, so they render from identical values.
            bottom_completed_section.SetProperty(data);
            top_section.SetProperty(data);
        }

        public override void DisposeV1()
        {
            bottom_completed_section.Dispose();
        }

        /// <summary>
        /// Created by field initializers, which C# runs before the base constructor, so they
        /// already exist when that constructor calls setupPages.
        /// </summary>
        private UiImagePanelFiber top_section = new UiImagePanelFiber();
        private UIAutotestFiberReferenceBottomSection bottom_completed_section = new UIAutotestFiberReferenceBottomSection();
    }
}
