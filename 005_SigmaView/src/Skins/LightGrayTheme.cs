/*
 * Supplies the light gray skin's colors to AbstractSkinTemplate through overrides. Fixed colors
 * are returned directly. The four gradient colors are built on first request, kept in fields the
 * base class declares, and the same object is returned on every later call. The chart color arrays
 * are built anew on each call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sigma.View.Skins
{
    /// <summary>
    /// Light skin: light gray background, black text, navy highlights and borders. The base is
    /// constructed with false.
    /// </summary>
    public class LightGrayTheme : AbstractSkinTemplate
    {
        private const string IMG_RESOURCES_STRING = "Sigma.Images.Themes.LightGray.";


        public LightGrayTheme()
            : base(false)
        {

        }


        protected override Resco.Drawing.GradientColor getMessageBoxBackgroundGradientColor()
        {
            // The gradient is created only while the field is still null; every later call returns
            // that same object.
            if (pMsgBoxBackgroundgradientColor == null)
            {
                // Four colors with a vertical fill. The plain background gradient below uses two
                // colors and no fill direction instead.
                pMsgBoxBackgroundgradientColor = new Resco.Drawing.GradientColor(Color.Gainsboro, Color.Silver, Color.Silver, Color.Gainsboro, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pMsgBoxBackgroundgradientColor;
        }

        protected override Resco.Drawing.GradientColor getBackgroundGradientColor()
        {
            if (pBackgroundgradientColor == null)
            {
                // Both ends are Silver, so this gradient fills as the same flat color that
                // getBackgroundColor returns.
                pBackgroundgradientColor = new Resco.Drawing.GradientColor(Color.Silver, Color.Silver);
            }

            return pBackgroundgradientColor;
        }

        public override Color getBackgroundColor()
        {
            return Color.Silver;
        }

        /// <summary>
        /// White is used against the Silver background wherever the skin asks for a contrasting
        /// background.
        /// </summary>
        protected override Color getContrastingBackGroundColor()
        {
            return Color.White;
        }

        protected override Resco.Drawing.GradientColor getButtonGradientColor()
        {
            if (pButtongradientColor == null)
            {
                // A single color with a vertical fill. Footer buttons use DarkGray the same way,
                // so they show darker than ordinary Gainsboro buttons.
                pButtongradientColor = new Resco.Drawing.GradientColor(Color.Gainsboro, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pButtongradientColor;
        }

        protected override Resco.Drawing.GradientColor getFooterButtonGradientColor()
        {
            if (pFooterButtongradientColor == null)
            {
                pFooterButtongradientColor = new Resco.Drawing.GradientColor(Color.DarkGray, Resco.Drawing.FillDirection.FD_Vertical);
            }

            return pFooterButtongradientColor;
        }

        public override Color getTextColor()
        {
            return Color.Black;
        }

        public override Color getTextContrastingTextColor()
        {
            // Text on the contrasting white background stays Black, the same as normal text.
            return Color.Black;
        }

        public override Color getHighlightTextColor()
        {
            return Color.Navy;
        }

        public override Color getBorderColor()
        {
            return Color.Navy;
        }

        /// <summary>
        /// Silver is treated as the transparent key, so image pixels of exactly this color are not
        /// drawn against the silver background.
        /// </summary>
        public override Color getTransparentImgColor()
        {
            return Color.Silver;
        }

        public override Color getListViewBackgroundColor()
        {
            return Color.Gainsboro;
        }

        public override Color[] getPlotChartColor()
        {
            // Ten colors in a new array on each call, so a caller that changes an entry does not
            // change what the next call returns.
            Color[] plotcolors = { Color.Blue, Color.DarkBlue, Color.DarkCyan, Color.Teal, Color.SteelBlue, Color.Crimson, Color.DarkGreen, Color.PaleVioletRed, Color.Brown, Color.Purple };

            return plotcolors;
        }

        public override Color[] getLocatorChartColor()
        {
            // Six colors, also built anew on each call.
            Color[] locatorcolors = { Color.Blue, Color.Green, Color.Black, Color.DarkOrange, Color.Teal, Color.Brown };

            return locatorcolors;
        }
    }
}
