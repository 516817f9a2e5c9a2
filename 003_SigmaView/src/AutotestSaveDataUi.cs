/*
 * Holds references to a button, two labels, a panel, an option label and an image, plus an origin
 * value, as public fields that other code assigns and reads.
 */
using Resco.Controls.OutlookControls;
using System.Drawing;
using Sigma.Model.Data;

using Point = Resco.Graphics.Point;
using Rectangle = Resco.Graphics.Rectangle;
using Size = Resco.Graphics.Size;
using UIAnchorStyles = Resco.UIElements.UIAnchorStyles;
using UIImage = Resco.UIElements.UIImage;
using UILabel = Resco.UIElements.UILabel;
using UIButton = Resco.UIElements.UIButton;
using UIPanel = Resco.UIElements.UIPanel;
using OptionLabel = Resco.UIElements.OptionLabel;

namespace Sigma.View
{
    public class AutotestSaveDataUi
    {
        public SaveFromE Origin;

        public UIButton UiButtonSave;
        public UILabel UiCurrentLabel;
        public UILabel UiLabelLimit;
        public UIPanel UiPanelHeader;
        public OptionLabel UiOptionNextLabel;
        public UIImage UiImagePassFail;

        /// <summary>
        /// Returns a new instance whose element fields are all null and whose Origin is the default
        /// SaveFromE value, so callers must assign them before use.
        /// </summary>
        public static AutotestSaveDataUi GetContainer()
        {
            return new AutotestSaveDataUi();
        } 
    }
}
