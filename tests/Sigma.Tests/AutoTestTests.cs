/*
 * Two fixtures drive MainForm on the simulated unit: one loaded with the fiber-local device files,
 * the other with copper-local. They check what the autotest, reference and locator screens show
 * and what they save. Tests reach a screen either by pressing keys through the form's key handler
 * and tapping elements, or by Show with a UI state. They then read named controls of the screen
 * through Field and assert on their text, images or chart series. A save is checked by counting
 * every stored result row before and after it.
 */
using System.Collections.Generic;
using System.Linq;
using DalrovoPcKit;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.Model.UIStateMachine;
using Sigma.View.Autotest;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    [TestFixture]
    public class AutoTestFiberTests : AutoTestFormFixture
    {
        public AutoTestFiberTests() : base("fiber-local") { }

        private int SavedCount()
        {
            // Counts all stored test results, unfiltered and unsorted, so one save shows as a rise
            // of exactly one.
            return Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length;
        }

        // Set Reference on the fiber tools menu measures the reference cords; the reference
        // page shows it per wavelength and direction and saves it.
        [Test]
        public void S14_FiberReferenceShownAndSaved()
        {
            // The top section is looked for inside the page's Resco panel hosts; Single fails the
            // test unless there is exactly one.
            ToolsSetReferencePage setRef = Show<ToolsSetReferencePage>(UIStates.ToolsSetRefFxMenu);
            UIFiberReferenceTopSection top = setRef.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Resco.UIElements.Controls.UIElementPanelControl>()).SelectMany(h => h.Children.OfType<UIFiberReferenceTopSection>()).Single();
            Assert.IsNotNull(((UIImage)Field(top, "uiImageFiberConfiguration")).Image, "the reference configuration is shown");

            Press(Keys.F4);
            // The cast expects F4 to have brought up the tools menu; any other screen throws here.
            ToolsMenu menu = (ToolsMenu)VisibleScreen();
            ToolButtonsPanel panel = menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolButtonsPanel>()).Single();
            Tap(panel.Factory.ToolButtons[ToolButtonE.Fiber_Set_Reference].Button);
            // WaitFor polls for up to 5 s for the fiber reference screen at the screen's top
            // position, and fails naming whatever screen is showing instead.
            AutotestFiberReference page = WaitFor<AutotestFiberReference>(5000);

            // The labels live in the completed bottom section of the page's strategy object. Both
            // directions are expected to carry the same -20.30 dBm.
            object bottom = Field(Field(page, "strategy"), "bottom_completed_section");
            Assert.AreEqual("850 nm", ((UILabel)Field(bottom, "uiLabelWavelengthLow")).Text);
            Assert.AreEqual("-20.30 dBm", ((UILabel)Field(bottom, "uiLabelLRLow")).Text);
            Assert.AreEqual("-20.30 dBm", ((UILabel)Field(bottom, "uiLabelRLHigh")).Text);
            Assert.IsTrue(((UILabel)Field(bottom, "uiLabelRLHigh")).Visible, "the far end's direction is shown");

            // The count is taken before the tap and compared after it. The Save button must then
            // be disabled, so a second tap cannot store the reference twice.
            int before = SavedCount();
            UIButton save = (UIButton)Field(page, "uiButtonSave");
            Assert.IsTrue(save.Enabled);
            Tap(save);
            Assert.AreEqual(before + 1, SavedCount());
            Assert.IsFalse(save.Enabled, "a saved reference is not saved twice");
        }

        // The network-limit row of a fiber result shows the margin left under the limit's
        // loss budget at each wavelength.
        [Test]
        public void S15_FiberNetworkLimitMargins()
        {
            Press(Keys.F2);
            // Waiting for the loss result makes sure an autotest result exists before the
            // network-limit screen is shown over it.
            WaitFor<AutotestFiberLossResult>(5000);
            AutotestFiberNetworkLimit screen = Show<AutotestFiberNetworkLimit>(UIStates.AutoTestFiberNetworkLimit);
            Sigma.View.AutoTest.UINetworkLimitTemplate row = screen.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Resco.UIElements.Controls.UIElementPanelControl>()).SelectMany(h => h.Children.OfType<Sigma.View.AutoTest.UINetworkLimitTemplate>()).Single();
            // 50 m at 3.0 and 1.0 dB/km with two connectors of 0.3 dB, under the TIA-568 budget of
            // 3.5 and 1.5 dB/km and 0.75 dB a connector.
            Assert.AreEqual("850 nm\n0.93", ((UILabel)Field(row, "uiLabelMarginLambda1")).Text);
            // 850 nm: loss 0.15 + 0.60 = 0.75 dB against a budget of 0.175 + 1.50 = 1.675 dB, a
            // margin of 0.925, shown as 0.93. 1300 nm: 0.05 + 0.60 = 0.65 dB against 0.075 + 1.50
            // = 1.575 dB, again 0.925.
            Assert.AreEqual("1300 nm\n0.93", ((UILabel)Field(row, "uiLabelMarginLambda2")).Text);
        }
    }

    [TestFixture]
    public class AutoTestCopperTests : AutoTestFormFixture
    {
        public AutoTestCopperTests() : base("copper-local") { }

        // F2 runs the autotest on the unit's cable behind the progress screen; the result
        // screen shows the measured result and saves it; the unit's own test button runs the next.
        [Test]
        public void S15_AutotestFromF2AndDeviceEventShownAndSaved()
        {
            // Every UI state the controller reports is recorded, so the order of the progress and
            // status screens can be checked.
            List<UIStates> shown = new List<UIStates>();
            ((StateMachineController)Controller.ModelMediatorFacade.StateMachineController).UIStateChanged += s => shown.Add(s);
            Press(Keys.F1);
            Press(Keys.F2);
            AutotestDetail detail = WaitFor<AutotestDetail>(5000);
            // The first TestProgress must be recorded before the last AutoTestStatus, which shows
            // the progress screen came ahead of the result.
            Assert.Less(shown.IndexOf(UIStates.TestProgress), shown.LastIndexOf(UIStates.AutoTestStatus));

            SigmaTestResult result = Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult();
            Assert.AreEqual(ResultType.PASS, result.autotestInfoCommonManaged.overallResult);
            // Pair 0's length must be 50.5 m, within 0.01 m.
            Assert.AreEqual(50.5f, result.cuTestResultFullManaged.pairLengthMeters[0], 0.01f);
            // ToUpperInvariant makes the match independent of the label's letter case.
            StringAssert.Contains("RESULT: PASS", ((Label)Field(detail, "mLabelResult")).Text.ToUpperInvariant());
            Sigma.View.AutoTest.AutoTestHeaderPanelCommon header = detail.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Resco.UIElements.Controls.UIElementPanelControl>()).SelectMany(h => h.Children.OfType<Sigma.View.AutoTest.AutoTestHeaderPanelCommon>()).Single();
            // The header must show the name of the limit the result was judged against.
            Assert.AreEqual(result.autotestInfoCommonManaged.limitDbData.LimitName, header.UiLabelLimit.Text);
            Assert.IsNotNull(header.UiImagePassFail.Image);

            // PerformClick runs the WinForms button's click, and Pump(200) gives the save time to
            // finish before the count is read again.
            int before = Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length;
            ((Button)Field(detail, "mButtonSave")).PerformClick();
            Pump(200);
            Assert.AreEqual(before + 1, Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length);
            Assert.IsTrue(Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved);

            // The list is cleared so that only states caused by the unit's own button count. The
            // new result has not been saved, so ResultSaved must be false.
            shown.Clear();
            SimulatedUnit.Instance.PressAutotestButton();
            WaitFor<AutotestDetail>(5000);
            Pump(500);
            CollectionAssert.Contains(shown, UIStates.TestProgress, "the device event ran a test");
            Assert.IsFalse(Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved);
        }

        // The locator chart shows each pair's reflection where the pair ends, on the
        // distance range of the length limit: two cable lengths give two charts.
        [Test]
        public void S15_LocatorShowsEachPairsEnd()
        {
            // ends holds the sample index of pair 4's peak per run; spans holds the largest X
            // value of series 0 per run.
            int[] ends = new int[2];
            double[] spans = new double[2];
            string[] fixtures = { "LengthMeters=40", "LengthMeters=90" };
            SystemSettingsData system = Controller.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            for (int i = 0; i < 2; i++)
            {
                // The second chart is drawn with the length unit on Feet.
                system.LengthMetricUnit = i == 0 ? LengthUnit.Meter : LengthUnit.Feet;
                // The unit setting is pushed to memory and file before the result is set, so the
                // chart is drawn in that unit.
                Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(system);
                SimulatedUnit.Instance.Fixture = CableFixture.Parse(fixtures[i]);
                // The autotest runs straight through the DLL ops with default settings and is
                // handed to the GUI as a client result, bypassing the progress screen.
                SigmaTestResult result = new Sigma.Model.Unmanaged.DalrovoDllOpsCommon().RunAutotest(new ConsolidatedSettings(), "L1");
                Controller.StrategyAutotestDataToGuiManager.SetTestResult(TestResultContainerOriginE.Client, result, true);
                // The autotest menu is shown first, then the locator state.
                Show<AutotestMenu>(UIStates.AutoTestMenu);
                LocatorCharting screen = Show<LocatorCharting>(UIStates.LocatorTone);
                Resco.UICharts.UIChart chart = screen.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Resco.UIElements.Controls.UIElementPanelControl>()).SelectMany(h => h.Children.OfType<Resco.UICharts.UIChart>()).Single();
                double[] pair4 = ((Resco.UICharts.NumericSeries)chart.Series[4]).Values;
                // Peak index: 40 m × 1.030 = 41.2, rounded to 41; 90 m × 1.030 = 92.7, rounded to
                // 93. Both stay in metres even though the second run is set to feet.
                ends[i] = System.Array.IndexOf(pair4, pair4.Max());
                spans[i] = ((Resco.UICharts.NumericSeries)chart.Series[0]).Values.Max();
            }
            // Metres and a default fixture are put back before the asserts, so a failed assert
            // still leaves the shared unit and settings file as later tests expect.
            system.LengthMetricUnit = LengthUnit.Meter;
            Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(system);
            SimulatedUnit.Instance.Fixture = new CableFixture();
            // Pair 4 (twist 1.030) ends at 41.2 m and 92.7 m of the 100 m limit.
            Assert.AreEqual(new[] { 41, 93 }, ends);
            // The X axis ends at the limit: 100 m, then 328.1 ft.
            Assert.AreEqual(new[] { 100, 328.1 }, spans.Select(x => System.Math.Round(x, 1)).ToArray());
        }
    }
}
