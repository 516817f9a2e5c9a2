using System;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using MainWindow = eXport.GUIs.Main.eXport;

namespace eXport.Tests
{
    /// <summary>
    /// What the window tests do as a user would: run a handler of a form, read its controls, open
    /// a project in the main window and double-click a result.
    /// </summary>
    internal static class MainWindowHelpers
    {
        internal static object call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        internal static T field<T>(object target, string name)
        {
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            FieldInfo f = target.GetType().GetField(name, all);
            return (T)(f != null ? f.GetValue(target) : target.GetType().GetProperty(name, all).GetValue(target, null));
        }

        internal static string text(Form window, string control)
        {
            return window.Controls.Find(control, true)[0].Text;
        }

        /// <summary>Opens the project file in a new main window, as the tree's project node does.</summary>
        internal static MainWindow openInMainWindow(string project)
        {
            MainWindow main = new MainWindow();
            main.Show();
            call(main, "createProjectNode", main.Controls.Find("treeViewProject", true)[0], project);
            call(main, "loadCurrentProject");
            call(main, "loadSummaryView");
            return main;
        }

        /// <summary>
        /// Double-clicks the one result in the main window's grid; returns the detail window that
        /// the main window keeps in form_field.
        /// </summary>
        internal static Form doubleClickTheOneResult(MainWindow main, string form_field)
        {
            DataGridView grid = field<DataGridView>(main, "dataGridViewTestResults");
            Assert.AreEqual(1, grid.Rows.Count);
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, 0, false);
            call(main, "dataGridViewTestResults_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));
            call(main, "dataGridViewTestResults_DoubleClick", grid, EventArgs.Empty);
            Form window = field<Form>(main, form_field);
            Assert.IsTrue(window.Visible);
            return window;
        }
    }
}
