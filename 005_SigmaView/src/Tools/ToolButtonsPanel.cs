/*
 * Lays out the tools menu. The constructor hands the controller and skin to the button classes,
 * gets the factory for the unit type at boot and lets it create its buttons. It then places the
 * buttons in a two-column grid that gains one fixed-height row per pair. The panel's height
 * follows the row count, and its colors come from the skin.
 */
using System.Collections.Generic;
using System.Drawing;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.DataStorage.GUIDParameters;
using Sigma.View.Skins;

namespace Sigma.View.Tools
{
    /// <summary>
    /// The tools menu buttons the unit type's factory makes, two to a row.
    /// </summary>
    public class ToolButtonsPanel : UIElementPanelControl
    {
        private const int ROW_HEIGHT = 60;

        public ABaseToolsButtonFactory Factory { get; private set; }

        public ToolButtonsPanel(AbstractGenericActionController a, AbstractSkinTemplate theme)
        {
            // This must run before CreateToolButtons, because each button's constructor calls
            // protConfigToolButton, which reads the static controller and skin set here.
            ABaseToolsButtonFactory.SetControllerAndThemeManager(a, theme);
            Factory = ABaseToolsButtonFactory.GetFactory(a.ModelMediatorFacade.UnitInfo.UnitTypeOnBootUp);
            Factory.CreateToolButtons();

            UIGridPanel grid = new UIGridPanel();
            grid.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            // Both columns are 100 percent, so they split the width equally.
            grid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            grid.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            int i = 0;
            foreach (KeyValuePair<ToolButtonE, ABaseToolButton> kv in Factory.ToolButtons)
            {
                ABaseToolButton b = kv.Value;
                // A row is added only on even indexes. Button i goes to column i % 2, row i / 2.
                // For example, five buttons give three rows, and index 4 sits alone in the left
                // cell of row 2.
                if (i % 2 == 0) { grid.Rows.Add(new GridLinePosition(ROW_HEIGHT, GridLineValueType.Pixel, true)); }
                b.Button.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
                b.Button.BorderThickness = 1;
                b.Button.BorderColor = Color.DarkSlateGray;
                grid.Children.Add(b.Button, i % 2, i / 2);
                i++;
            }
            Children.Add(grid);
            // The height is 60 pixels per row, so three rows give 250 by 180. With no buttons the
            // panel is 0 high.
            Size = new Size(250, ROW_HEIGHT * grid.Rows.Count);
            BackColor = theme.getBackgroundColor();
            ForeColor = theme.getTextColor();
        }
    }
}
