using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.View.Base;
using Sigma.View.Skins;

namespace Sigma.Tests
{
    /// <summary>
    /// S19: the list dialog built by the project's own SigmaChoiceBox on the Resco stand-in; a tap
    /// on an item runs the screen's handler, which keeps the index and closes the dialog with OK.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class SigmaChoiceBoxTests
    {
        static void Mouse(Control c, string name, int x, int y)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Test]
        public void TapOnFirstItem_RunsHandler_IndexKeptAndDialogClosesWithOk()
        {
            using (var box = new SigmaChoiceBox(null, new BlackTheme()))
            {
                IChoiceBox choice = box;
                choice.SetItems(new[] { "Operator A", "Operator B" });
                box.Show();
                Application.DoEvents();
                Assert.AreEqual(-1, choice.GetIndex());

                var host = (UIElementPanelControl)box.Controls[0];
                host.PerformElementLayout();
                var list = (UIListView)host.Children[0];
                Mouse(host, "OnMouseDown", list.Bounds.X + 20, list.Bounds.Y + 5);
                Mouse(host, "OnMouseUp", list.Bounds.X + 20, list.Bounds.Y + 5);

                Assert.AreEqual(0, choice.GetIndex());
                Assert.AreEqual("Operator A", list.SelectedItem);
                Assert.AreEqual(DialogResult.OK, box.DialogResult);
            }
        }
    }
}
