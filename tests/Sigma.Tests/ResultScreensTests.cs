using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalrovoPcKit;
using NUnit.Framework;
using Resco.Controls.SmartGrid;
using Resco.UICharts;
using Sigma.Model.Data;
using Sigma.View.Autotest;
using Sigma.View.Common;
using Sigma.View.Data;

namespace Sigma.Tests
{
    /// <summary>
    /// What the result screens share in the tests: the values they show, a save, and the newest
    /// saved result opened again from Data > Results.
    /// </summary>
    public abstract class ResultScreensFixture : AutoTestFormFixture
    {
        protected ResultScreensFixture(string deviceFiles) : base(deviceFiles) { }

        protected static string Values(ResultScreen screen)
        {
            return ((Label)Field(screen, "mLabelValues")).Text;
        }

        /// <summary>
        /// A result left unsaved is discarded first, as the front keys would ask.
        /// </summary>
        protected T RunAutotest<T>() where T : ResultScreen
        {
            Controller.AutoTestOps.DiscardTestResult();
            Press(Keys.F1);
            Press(Keys.F2);
            T screen = WaitFor<T>(5000);
            Pump(300);
            return screen;
        }

        protected string ValuesOf<T>(UIStates state) where T : ResultScreen
        {
            return Values(Show<T>(state));
        }

        protected void Save(ResultScreen screen)
        {
            ((Button)Field(screen, "mButtonSave")).PerformClick();
            Pump(200);
            Assert.IsTrue(Controller.AutoTestOps.AutoTestOpsStatus.ResultSaved);
        }

        /// <summary>
        /// Data > Results, the newest result, its details.
        /// </summary>
        protected CommonView OpenNewestSavedResult()
        {
            Controller.AutoTestOps.DiscardTestResult();
            Press(Keys.F3);
            FlowLayoutPanel body = (FlowLayoutPanel)Field(VisibleScreen(), "uiPanelBody");
            body.Controls.OfType<Button>().Single(b => b.Text == "Results").PerformClick();
            TestDataMenuPagination data = (TestDataMenuPagination)VisibleScreen();
            ((SmartGrid)Field(data, "smartGridTestData")).SelectedRow = 0;
            data.GetType().GetMethod("uiButtonMiddle_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, new object[] { null, null });
            Pump(300);
            return VisibleScreen();
        }

        protected void SetLengthUnit(LengthUnit unit)
        {
            SystemSettingsData settings = Controller.ModelMediatorFacade.ManagedSystemSetting.FetchData();
            settings.LengthMetricUnit = unit;
            Controller.ModelMediatorFacade.ManagedSystemSetting.PushDataToMemoryAndFile(settings);
        }
    }

    [TestFixture]
    public class ResultScreensCopperTests : ResultScreensFixture
    {
        public ResultScreensCopperTests() : base("copper-local") { }

        [TearDown]
        public void FixtureBack()
        {
            SimulatedUnit.Instance.Fixture = new CableFixture();
            SetLengthUnit(LengthUnit.Meter);
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(new ConsolidatedSettings());
        }

        // After F2 the status, wiremap and length screens show the cable's own values, in
        // the length unit of the system settings; the saved result opened from Data shows them
        // again, and Data > Results lists it under its limit's category.
        [Test]
        public void S15_CopperStatusWiremapLengthShownAndReopened()
        {
            SimulatedUnit.Instance.Fixture = CableFixture.Parse("LengthMeters=40\nWiremap=1 2 3 4 5 0 7 8");
            AutotestDetail detail = RunAutotest<AutotestDetail>();
            string status = Values(detail);
            StringAssert.Contains("Wiremap                     Fail", status);
            StringAssert.Contains("Length           41.2 m     Pass", status);
            StringAssert.Contains("Overall: Fail", status);
            // The insertion loss where its margin is worst (not the margin), and the test by its name.
            StringAssert.Contains("Insertion loss   0.91 dB", status);
            StringAssert.Contains("Test: Copper autotest", ((Label)Field(detail, "mLabelResult")).Text);

            string wiremap = ValuesOf<AutotestWiremap>(UIStates.WirMapDetailsMenu);
            StringAssert.Contains("  1 --------  1", wiremap);
            StringAssert.Contains("  6 ---x          Open", wiremap);

            string length = ValuesOf<AutotestLengthDelay>(UIStates.AutoTestLenAndNvpMenu);
            // 40.4 m at NVP 69 % is 195 ns; pair 36 is open.
            StringAssert.Contains("12     40.4 m   195 ns  0 ns Pass", length);
            StringAssert.Contains("36       Open", length);
            SetLengthUnit(LengthUnit.Feet);
            string lengthFeet = ValuesOf<AutotestLengthDelay>(UIStates.AutoTestLenAndNvpMenu);
            StringAssert.Contains("12   132.5 ft", lengthFeet);
            string statusFeet = ValuesOf<AutotestDetail>(UIStates.AutoTestStatus);

            Save(Show<AutotestDetail>(UIStates.AutoTestStatus));
            Assert.IsInstanceOf<AutotestDetail>(OpenNewestSavedResult());
            Assert.AreEqual(statusFeet, Values((AutotestDetail)VisibleScreen()));
            Assert.AreEqual(wiremap, ValuesOf<AutotestWiremap>(UIStates.WirMapDetailsMenu));
            Assert.AreEqual(lengthFeet, ValuesOf<AutotestLengthDelay>(UIStates.AutoTestLenAndNvpMenu));
            SmartGrid grid = (SmartGrid)Field(Show<TestDataMenuPagination>(UIStates.DataMenuResults), "smartGridTestData");
            Assert.AreEqual("Cat6", grid.Rows[0].StringData[2], "the Cat column of a TIA Cat 6 Channel result");
        }

        // The resistance screen shows the table of the type MainForm gives it: loop
        // resistance against its limit, the unbalance in each pair, or between the pairs.
        [Test]
        public void S15_ResistanceTablesPerType()
        {
            RunAutotest<AutotestDetail>();
            AutotestResDCRU screen = Show<AutotestResDCRU>(UIStates.AutoTestLoopResMenu);
            Assert.AreEqual("Loop Resistance", ((Label)Field(screen, "uiLabelTitle")).Text);
            // Pair 12 is 50.5 m of 0.094 ohm/m conductor, out and back.
            StringAssert.Contains("12         9.49  Pass", Values(screen));
            StringAssert.Contains("Limit: 25.00 Ohm", Values(screen));

            Show<AutotestResDCRU>(UIStates.AutoTestDCRU_InPairMenu);
            Assert.AreEqual("DCRU In Pair", ((Label)Field(screen, "uiLabelTitle")).Text);
            StringAssert.Contains("45         0.00", Values(screen));

            Show<AutotestResDCRU>(UIStates.AutoTestDCRU_P2PMenu);
            Assert.AreEqual("DCRU Pair to Pair", ((Label)Field(screen, "uiLabelTitle")).Text);
            // Pairs 12 and 78 differ by 1 m: 0.094 ohm out and back, their conductors in parallel.
            StringAssert.Contains("12-78      0.05", Values(screen));
            Assert.AreEqual(7, Values(screen).Split('\n').Length);
        }

        private static double[] Curve(AutotestCharting screen, int series)
        {
            UIChart chart = (UIChart)Field(screen, "uiChart");
            return ((NumericSeries)chart.Series[series]).Values;
        }

        // The chart draws the cable's frequency sweep through UiGraphUtility: the options
        // choose the measurement and the limit line; another cable gives other curves; a saved
        // result draws the same curves again.
        [Test]
        public void S15_ChartsDrawTheMeasuredSweep()
        {
            RunAutotest<AutotestDetail>();
            AutotestCharting charts = Show<AutotestCharting>(UIStates.AutoTestCharts);
            UIChart chart = (UIChart)Field(charts, "uiChart");
            // Under the 3 dB rule the limit line is drawn in two parts.
            CollectionAssert.AreEqual(new[] { "X_AXIS", "2ND_MARGIN", "1ST_MARGIN", "NAME", "NAME", "NAME", "NAME" }, chart.Series.Cast<Series>().Select(x => x.Name));
            double[] il50 = Curve(charts, 3);
            Assert.AreEqual(100, il50.Length);
            Assert.Less(il50[0], il50[99], "loss grows with frequency");
            StringAssert.StartsWith("Insertion loss (dB) over MHz", Values(charts));

            AutotestChartingOptionsMenu options = Show<AutotestChartingOptionsMenu>(UIStates.FilterMenu);
            ((RadioButton[])Field(options, "uiRadioMarginType"))[1].Checked = true;
            ((CheckBox)Field(options, "uiCheckBoxLimit")).Checked = false;
            Show<AutotestCharting>(UIStates.AutoTestCharts);
            CollectionAssert.AreEqual(new[] { "X_AXIS", "NAME", "NAME", "NAME", "NAME", "NAME", "NAME" }, chart.Series.Cast<Series>().Select(x => x.Name), "six pair combinations, no limit line");
            StringAssert.StartsWith("NEXT (dB)", Values(charts));
            ((RadioButton[])Field(options, "uiRadioMarginType"))[0].Checked = true;
            ((CheckBox)Field(options, "uiCheckBoxLimit")).Checked = true;

            Save(Show<AutotestDetail>(UIStates.AutoTestStatus));
            SimulatedUnit.Instance.Fixture = CableFixture.Parse("LengthMeters=90\nConnectors=4");
            RunAutotest<AutotestDetail>();
            double[] il90 = Curve(Show<AutotestCharting>(UIStates.AutoTestCharts), 3);
            Assert.Greater(il90[99], il50[99] * 1.5, "the longer cable loses more");

            OpenNewestSavedResult();
            CollectionAssert.AreEqual(il50, Curve(Show<AutotestCharting>(UIStates.AutoTestCharts), 3));
        }

        // The copper limit picked grades by its own length limit and limit lines: a 95 m
        // link passes the Cat 6A channel and fails its permanent link, whose 90 m the saved result
        // keeps.
        [Test]
        public void S22_PickedCopperLimitGradesTheResult()
        {
            SimulatedUnit.Instance.Fixture = CableFixture.Parse("LengthMeters=95");
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings("TIA Cat 6A Channel", TestSettingParameterUpdate.Limit);
            StringAssert.Contains("Overall: Pass", Values(RunAutotest<AutotestDetail>()));
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings("TIA Cat 6A Permanent Link", TestSettingParameterUpdate.Limit);
            AutotestDetail detail = RunAutotest<AutotestDetail>();
            StringAssert.Contains("Length           97.9 m     Fail", Values(detail));
            StringAssert.Contains("Overall: Fail", Values(detail));
            Save(detail);
            OpenNewestSavedResult();
            Assert.AreEqual(90f, Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult().cuTestResultFullManaged.lengthLimitMeters);
        }

        // A Cat 5e limit draws the Cat 5e channel lines: NEXT 23.2 dB at 250 MHz (Cat 6:
        // 33.1 dB).
        [Test]
        public void S22_Cat5eLimitDrawsCat5eLines()
        {
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings("TIA Cat 5e Channel", TestSettingParameterUpdate.Limit);
            RunAutotest<AutotestDetail>();
            Assert.AreEqual(23.2f, Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult().cuTestResultFullManaged.nextLimitDb[99], 0.05f);
        }

        // A custom copper limit keeps the values of the limit in use.
        [Test]
        public void S22_CustomCopperLimitKeepsTheLimitInUse()
        {
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings("TIA Cat 6A Permanent Link", TestSettingParameterUpdate.Limit);
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings("Site limit", TestSettingParameterUpdate.Limit);
            RunAutotest<AutotestDetail>();
            Assert.AreEqual(90f, Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult().cuTestResultFullManaged.lengthLimitMeters);
        }
    }

    [TestFixture]
    public class ResultScreensFiberTests : ResultScreensFixture
    {
        public ResultScreensFiberTests() : base("fiber-local") { }

        [TearDown]
        public void FixtureBack()
        {
            SimulatedUnit.Instance.Fixture = new CableFixture();
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(new ConsolidatedSettings());
        }

        // The loss result shows each fiber's loss, limit and margin per direction and
        // wavelength; the power meter result the reference, the power received and the loss;
        // the saved result opened from Data shows the same. A standard limit's budget grows with
        // the link: 2000 m, four connectors and two splices under TIA-568 give 7.0 + 3.0 + 0.6 dB
        // at 850 nm and 3.0 + 3.0 + 0.6 dB at 1300 nm.
        [Test]
        public void S15_FiberLossAndPowerMeterShownAndReopened()
        {
            AutotestFiberLossResult loss = RunAutotest<AutotestFiberLossResult>();
            string lossValues = Values(loss);
            // 50 m at 3.0 and 1.0 dB/km with two connectors of 0.3 dB, under the TIA-568 budget of
            // 3.5 and 1.5 dB/km and 0.75 dB a connector.
            StringAssert.Contains("1     L>R  850   0.75  1.68   0.93 Pass", lossValues);
            StringAssert.Contains("2     R>L 1300   0.65  1.58   0.93 Pass", lossValues);
            StringAssert.Contains("Length: 50.0 m", lossValues);
            string meter = ValuesOf<AutotestFiberPowerMeterLossResult>(UIStates.AutoTestFiberPowerMeterLossResult);
            StringAssert.Contains("L>R  850 -20.30  -21.05   0.75", meter);
            FlowLayoutPanel menu = (FlowLayoutPanel)Field(Show<AutotestMenu>(UIStates.AutoTestMenu), "uiPanelBody");
            Assert.IsFalse(menu.Controls.OfType<Button>().Any(b => b.Text == "MPO Loss"), "MPO screens only on an MPO unit");

            Save(Show<AutotestFiberLossResult>(UIStates.AutoTestFiberPassFail));
            Assert.IsInstanceOf<AutotestFiberLossResult>(OpenNewestSavedResult());
            Assert.AreEqual(lossValues, Values((AutotestFiberLossResult)VisibleScreen()));
            Assert.AreEqual(meter, ValuesOf<AutotestFiberPowerMeterLossResult>(UIStates.AutoTestFiberPowerMeterLossResult));

            SimulatedUnit.Instance.Fixture = CableFixture.Parse("LengthMeters=2000\nConnectors=4\nSplices=2");
            ConsolidatedSettings settings = Controller.ModelMediatorFacade.ManagedTestSetting.FetchData();
            settings.TestSettingsFx.connectors = 4;
            settings.TestSettingsFx.splices = 2;
            Controller.ModelMediatorFacade.ManagedTestSetting.PushDataToMemoryAndFile(settings);
            string values = Values(RunAutotest<AutotestFiberLossResult>());
            StringAssert.Contains("1     L>R  850   7.40 10.60   3.20 Pass", values);
            StringAssert.Contains("1     L>R 1300   3.40  6.60   3.20 Pass", values);
        }

        // The fiber cable picked (a custom one with its refractive index) is the result's:
        // the loss result and the saved result show it, the length follows its index.
        [Test]
        public void S15_PickedFiberCableShownAndSaved()
        {
            FiberCableDbData cable = new FiberCableDbData { Name = "Site OM4", CableType = FiberCableType.MM50, PerformanceGrade = FiberCableGradeType.OM4, RefractiveIndex = 1.4800f };
            Controller.ModelMediatorFacade.TestSettingOps.PushManagedTestSettings(cable, TestSettingParameterUpdate.FiberCable);
            AutotestFiberLossResult loss = RunAutotest<AutotestFiberLossResult>();
            StringAssert.EndsWith("Length: 50.4 m\nCable: Site OM4 (n 1.4800)", Values(loss));
            Save(loss);
            OpenNewestSavedResult();
            Assert.AreEqual("Site OM4", Controller.StrategyAutotestDataToGuiManager.IStrategyAutotestDataToGui.GetSigmaTestResult().fxTestResultFullManaged.fiber_test_result_configuration.fiberCable.Name);
        }
    }

    [TestFixture]
    public class ResultScreensMpoTests : ResultScreensFixture
    {
        public ResultScreensMpoTests() : base("mpo-local") { }

        [TearDown]
        public void FixtureBack()
        {
            SimulatedUnit.Instance.Fixture = new CableFixture();
        }

        // After F2 an MPO unit shows each channel's far-end fiber and loss, the loss and
        // margin per wavelength, and the polarity map. (The results list takes no MPO unit: its
        // SetupBeforeShow supports copper and fiber only.)
        [Test]
        public void S15_MpoChannelsLossAndMapShown()
        {
            SimulatedUnit.Instance.Fixture = CableFixture.Parse("MpoPolarity=B");
            AutotestMPO mpo = RunAutotest<AutotestMPO>();
            string values = Values(mpo);
            StringAssert.Contains("MPO 12 fibers, polarity Type B", values);
            StringAssert.Contains("1    12     0.75     0.65", values);
            string loss = ValuesOf<AutotestMPOLoss>(UIStates.AutoTestMpoLossType);
            StringAssert.Contains("850 nm, limit 1.68 dB", loss);
            StringAssert.Contains("1300 nm, limit 1.58 dB", loss);
            StringAssert.Contains("12      0.75   0.93 Pass", loss);
            string map = ValuesOf<AutotestMPOMap>(UIStates.AutoTestMpoMap);
            StringAssert.Contains("Polarity: Type B", map);
            StringAssert.Contains(" 12 --------  1", map);
            StringAssert.Contains("L>R  850 -20.30", ValuesOf<AutotestFiberPowerMeterLossResult>(UIStates.AutoTestFiberPowerMeterLossResult));
        }
    }
}
