using System.Linq;
using System.Windows.Forms;
using DalrovoPcKit;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    [TestFixture]
    public class ToolsCopperTests : AutoTestFormFixture
    {
        public ToolsCopperTests() : base("copper-local") { }

        private ABaseToolButton ToolButton(ToolButtonE key)
        {
            Press(Keys.F4);
            ToolsMenu menu = (ToolsMenu)VisibleScreen();
            ToolButtonsPanel panel = menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolButtonsPanel>()).Single();
            return panel.Factory.ToolButtons[key];
        }

        // S18: the copper unit's tools menu holds the copper buttons; each opens its tool.
        [Test]
        public void S18_CopperToolButtonsOpenTheirTools()
        {
            Tap(ToolButton(ToolButtonE.ToneGenerator).Button);
            Assert.IsInstanceOf<ToolsToneGenerator>(VisibleScreen());
            Tap(ToolButton(ToolButtonE.Copper_Wiremap).Button);
            Assert.IsInstanceOf<Sigma.View.Common.WiremapProgessUI>(VisibleScreen());
            Assert.AreEqual(TestType.COPMM, Controller.ModelMediatorFacade.TestMind.getCurrentTestType());
            Tap(ToolButton(ToolButtonE.Copper_LearnNVP).Button);
            StringAssert.StartsWith(DalrovoCommandsUtilities.PSIB_CMD_MEASURE_PERFORM_TDR + ",", SimulatedUnit.Instance.CommandLog.Last(), "the TDR runs from the tools menu");
        }

        // S16: the tone generator switches the unit's tone on, and off again from Back.
        [Test]
        public void S16_ToneOnAndOff()
        {
            ToolsToneGenerator tone = Show<ToolsToneGenerator>(UIStates.ToolsToneGenerator);
            Tap(tone, "uiButtonConfirm");
            Assert.IsTrue(SimulatedUnit.Instance.ToneOn);
            Assert.IsTrue(((UIButton)Field(tone, "uiButtonBack")).Enabled);
            Tap(tone, "uiButtonBack");
            Assert.IsFalse(SimulatedUnit.Instance.ToneOn);
            Assert.IsTrue(((UIButton)Field(tone, "uiButtonConfirm")).Enabled);
        }

        // S17: the scan lists the unit's networks; a secured one joins with its key and is
        // remembered; forget leaves it.
        [Test]
        public void S17_WifiScanConnectRememberForget()
        {
            ToolsWirelessNetwork wifi = Show<ToolsWirelessNetwork>(UIStates.ToolsWirelessNetwork);
            Pump(500);
            UIListView list = (UIListView)Field(wifi, "uiListViewNetworks");
            CollectionAssert.AreEquivalent(new[] { "OfficeNet", "GuestNet" }, list.StringData);
            list.SelectedIndex = System.Array.IndexOf(list.StringData, "OfficeNet");
            ((UITextBox)Field(wifi, "uiTextBoxWifiKey")).Text = "secret123";
            ((UICheckBox)Field(wifi, "uiCheckBoxRmbrnetwork")).Checked = false;
            Tap(wifi, "uiButtonConfirm");
            Assert.AreEqual("OfficeNet", SimulatedUnit.Instance.ConnectedSsid);
            Assert.IsTrue(Controller.ModelMediatorFacade.NetworkViewMind.NetworkCredentialStorage.FetchData().RemAssocNetw);

            list.SelectedIndex = System.Array.IndexOf(list.StringData, "GuestNet");
            Assert.IsTrue(((UIButton)Field(wifi, "uiBtnForgetNtw")).Visible);
            Tap(wifi, "uiBtnForgetNtw");
            Assert.IsNull(SimulatedUnit.Instance.ConnectedSsid);
        }
    }

    [TestFixture]
    public class ToolsFiberTests : AutoTestFormFixture
    {
        public ToolsFiberTests() : base("fiber-local") { }

        // S18: the fiber unit's tools menu holds the fiber buttons; the power meter opens on its
        // fiber probe.
        [Test]
        public void S18_FiberToolButtonsOpenTheirTools()
        {
            Press(Keys.F4);
            ToolsMenu menu = (ToolsMenu)VisibleScreen();
            ToolButtonsPanel panel = menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolButtonsPanel>()).Single();
            Assert.IsInstanceOf<FiberToolsMenuButtonFactory>(panel.Factory);
            Assert.IsFalse(panel.Factory.ToolButtons.ContainsKey(ToolButtonE.Copper_Wiremap));
            Tap(panel.Factory.ToolButtons[ToolButtonE.Fiber_Power_Meter].Button);
            Assert.IsInstanceOf<ToolsFiberPowerMeter>(VisibleScreen());
        }
    }
}
