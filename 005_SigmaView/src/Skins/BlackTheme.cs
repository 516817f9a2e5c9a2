/*
 * Supplies a dark color scheme to the skin template: fixed colors for backgrounds, text,
 * highlights, borders and chart series, plus gradient fills that are built on the first request
 * and then kept in fields inherited from the base template. Every getter here overrides a base
 * member, so callers reach these values through the template type rather than through this class.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sigma.View.Skins
{
    public class BlackTheme : AbstractSkinTemplate
    {
        private const string IMG_RESOURCES_STRING = "Sigma.Images.Themes.Black.";


        public BlackTheme()
            : base(true)
        {

        }


        protected override Resco.Drawing.GradientColor getMessageBoxBackgroundGradientColor()
        {
            // The gradient is created only while the inherited field is still null, so every later
            // call returns the same cached object.
            if (pMsgBoxBackgroundgradientColor == null)
            {
                pMsgBoxBackgroundgradientColor = new Resco.Drawing.GradientColor(Color.DarkSlateGray, Color.Black, Color.Black, Color.DarkSlateGray, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pMsgBoxBackgroundgradientColor;
        }

        protected override Resco.Drawing.GradientColor getBackgroundGradientColor()
        {
            if (pBackgroundgradientColor == null)
            {
                pBackgroundgradientColor = new Resco.Drawing.GradientColor(Color.Black, Color.Black);
            }

            return pBackgroundgradientColor;
        }

        public override Color getBackgroundColor()
        {
            return Color.Black;
        }

        protected override Color getContrastingBackGroundColor()
        {
            return Color.White;
        }

        protected override Resco.Drawing.GradientColor getButtonGradientColor()
        {
            if (pButtongradientColor == null)
            {
                pButtongradientColor = new Resco.Drawing.GradientColor(Color.Black, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pButtongradientColor;
        }

        protected override Resco.Drawing.GradientColor getFooterButtonGradientColor()
        {
            if (pFooterButtongradientColor == null)
            {
                pFooterButtongradientColor = new Resco.Drawing.GradientColor(Color.DarkSlateGray, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pFooterButtongradientColor;
        }

        public override Color getTextColor()
        {
            return Color.White;
        }

        public override Color getTextContrastingTextColor()
        {
            return Color.Black;
        }

        public override Color getHighlightTextColor()
        {
            return Color.Cyan;
        }

        public override Color getBorderColor()
        {
            return Color.Cyan;
        }

        public override Color getTransparentImgColor()
        {
            return Color.Black;
        }

        public override Color getListViewBackgroundColor()
        {
            // FromArgb with three arguments gives full alpha; 64 on each channel is a dark gray,
            // lighter than the black main background.
            return Color.FromArgb(64, 64, 64);
        }

        public override Color[] getPlotChartColor()
        {
            // A new ten-element array is built on every call, so a caller that reorders or
            // overwrites entries does not change what the next caller receives.
            Color[] plotcolors = { Color.Blue, Color.LightBlue, Color.Cyan, Color.LightCyan, Color.AliceBlue, Color.Pink, Color.PowderBlue, Color.PaleVioletRed, Color.RosyBrown, Color.Fuchsia };

            return plotcolors;
        }

        public override Color[] getLocatorChartColor()
        {
            // Six colors, again in a fresh array on each call.
            Color[] locatorcolors = { Color.Blue, Color.Green, Color.White, Color.Yellow, Color.Aquamarine, Color.Brown };

            return locatorcolors;
        }
    }
}
