/*
 * Checks the tone generator screen against the simulated unit. Confirm should turn the unit's tone
 * on and enable Back. Back should turn the tone off again and enable Confirm.
 */
using DalrovoPcKit;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
using Sigma.View.Tools;

namespace Sigma.Tests
{
    [TestFixture]
    public class ToolsCopperTests : AutoTestFormFixture
    {
        public ToolsCopperTests() : base("copper-local") { }

        // The tone generator switches the unit's tone on, and off again from Back.
        [Test]
        public void S16_ToneOnAndOff()
        {
            ToolsToneGenerator tone = Show<ToolsToneGenerator>(UIStates.ToolsToneGenerator);
            // The buttons are found by their control names as strings, so renaming a control on
            // the form breaks this test at run time, not at compile time.
            Tap(tone, "uiButtonConfirm");
            Assert.IsTrue(SimulatedUnit.Instance.ToneOn);
            Assert.IsTrue(((UIButton)Field(tone, "uiButtonBack")).Enabled);
            Tap(tone, "uiButtonBack");
            Assert.IsFalse(SimulatedUnit.Instance.ToneOn);
            Assert.IsTrue(((UIButton)Field(tone, "uiButtonConfirm")).Enabled);
        }
    }
}
