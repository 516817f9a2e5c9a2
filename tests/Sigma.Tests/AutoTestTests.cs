using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Sigma.Model.Data;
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
            return Controller.ModelMediatorFacade.Db.GetRows(DataViewFilteringE.ShowAllTestResults, DataViewSortingE.Nothing).Length;
        }

        // S14: Set Reference on the fiber tools menu measures the reference cords; the reference
        // page shows it per wavelength and direction and saves it.
        [Test]
        public void S14_FiberReferenceShownAndSaved()
        {
            Press(Keys.F4);
            ToolsMenu menu = (ToolsMenu)VisibleScreen();
            ToolButtonsPanel panel = menu.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolButtonsPanel>()).Single();
            Tap(panel.Factory.ToolButtons[ToolButtonE.Fiber_Set_Reference].Button);
            AutotestFiberReference page = WaitFor<AutotestFiberReference>(5000);

            object bottom = Field(Field(page, "strategy"), "bottom_completed_section");
            Assert.AreEqual("850 nm", ((UILabel)Field(bottom, "uiLabelWavelengthLow")).Text);
            Assert.AreEqual("-20.30 dBm", ((UILabel)Field(bottom, "uiLabelLRLow")).Text);
            Assert.AreEqual("-20.30 dBm", ((UILabel)Field(bottom, "uiLabelRLHigh")).Text);

            int before = SavedCount();
            UIButton save = (UIButton)Field(page, "uiButtonSave");
            Assert.IsTrue(save.Enabled);
            Tap(save);
            Assert.AreEqual(before + 1, SavedCount());
            Assert.IsFalse(save.Enabled, "a saved reference is not saved twice");
        }
    }
}
