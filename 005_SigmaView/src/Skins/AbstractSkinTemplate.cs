using System;
using System.Drawing;
using Resco.UIElements;

namespace Sigma.View.Skins
{
    /// <summary>
    /// Base of the skins: the colours each skin gives, the fonts (FontManagerv1) and the images
    /// (DummyImages), and the apply methods that put them on the controls of the screens.
    /// </summary>
    public abstract class AbstractSkinTemplate
    {
        /// <summary>
        /// Buttons of the footer bar that carry an image.
        /// </summary>
        public enum FooterButtonImgIDX
        {
            Add,
            Back,
            Cancel,
            Delete,
            Detail,
            Detail_Manage,
            Okay,
            Rename,
            SelectOrDeselectAll,
        }

        protected Resco.Drawing.GradientColor pMsgBoxBackgroundgradientColor;
        protected Resco.Drawing.GradientColor pBackgroundgradientColor;
        protected Resco.Drawing.GradientColor pButtongradientColor;
        protected Resco.Drawing.GradientColor pFooterButtongradientColor;

        private readonly IFontManager mFontManager = new FontManagerv1();
        private readonly ABaseImageLoader mImageLoader = new DummyImages();

        /// <summary>
        /// isDark: the skin draws light text on a dark background; it picks the image set.
        /// </summary>
        protected AbstractSkinTemplate(bool isDark)
        {
            mImageLoader.Init(isDark);
        }

        /// <summary>
        /// Splash picture of the unit type the device config names, under the common image folder.
        /// The unit ships no pictures (see DummyImages): a missing one is written there as a plain
        /// black screen.
        /// </summary>
        public static string Common_WireXpertSplashScreen(short screenType)
        {
            // The picture is opened by the native drawing library, which does not map the unit's
            // backslash paths, so the path is given with this system's separator.
            string path = (ABaseImageLoader.COMMON_IMAGE_PATH + "SplashScreen" + screenType + ".bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            if (!System.IO.File.Exists(path))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (Bitmap b = new Bitmap(272, 480))
                {
                    using (Graphics g = Graphics.FromImage(b)) { g.Clear(Color.Black); }
                    b.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                }
            }
            return path;
        }

        protected abstract Resco.Drawing.GradientColor getMessageBoxBackgroundGradientColor();
        protected abstract Resco.Drawing.GradientColor getBackgroundGradientColor();
        public abstract Color getBackgroundColor();
        protected abstract Color getContrastingBackGroundColor();
        protected abstract Resco.Drawing.GradientColor getButtonGradientColor();
        protected abstract Resco.Drawing.GradientColor getFooterButtonGradientColor();
        public abstract Color getTextColor();
        public abstract Color getTextContrastingTextColor();
        public abstract Color getHighlightTextColor();
        public abstract Color getBorderColor();
        public abstract Color getTransparentImgColor();
        public abstract Color getListViewBackgroundColor();
        public abstract Color[] getPlotChartColor();
        public abstract Color[] getLocatorChartColor();

        /// <summary>
        /// Face of every font the skin hands out; set from the current language.
        /// </summary>
        public string FontCommon
        {
            get { return mFontManager.FontCommon; }
            set { mFontManager.FontCommon = value; }
        }

        public Font GetFont(FontTypeSizeE f)
        {
            return mFontManager.GetFont(f);
        }

        #region Images
        public Image GetImageFromAutotestImgList(AutotestImgIDX idx) { return mImageLoader.GetImageFromAutotestImgList(idx); }
        public Image GetImageFromCopperImgList(CopperImgIDX idx) { return mImageLoader.GetImageFromCopperImgList(idx); }
        public Image GetImageFromFiberImgList(FiberImgIDX idx) { return mImageLoader.GetImageFromFiberImgList(idx); }
        public Image GetImageFromNotificationImgList(NotificationImgIDX idx) { return mImageLoader.GetImageFromNotificationImgList(idx); }
        public Image GetImageFromStatusBar(StatusBarImgIDX idx) { return mImageLoader.GetImageFromStatusBar(idx); }
        public Image GetImageFromFooterButtonImgList(FooterButtonImgIDX idx) { return mImageLoader.GetImageFromFooterButtonImgList(idx); }
        public Image GetImageFromMiscImgList(MiscImgIDX idx) { return mImageLoader.GetImageFromMiscImgList(idx); }
        public Image GetImageFromToolsImgList(ToolsImgIDX idx) { return mImageLoader.GetImageFromToolsImgList(idx); }
        public Image GetImageFromSwitchImgList(SwitchImgIDX idx) { return mImageLoader.GetImageFromSwitchImgList(idx); }
        public Image GetImageAutotestFiberImgList(AutotestFiberImgProbeIDX idx) { return mImageLoader.GetImageAutotestFiberImgList(idx); }
        public Image GetImageSetRefFiberImgList(AutotestFiberImgProbeIDX idx) { return mImageLoader.GetImageSetRefFiberImgList(idx); }
        #endregion Images

        #region Apply
        private void applyElement(UIElement e, Color fore, FontTypeSizeE f)
        {
            e.ForeColor = fore;
            e.Font = GetFont(f);
        }

        public void applyUIElementControlTheme(Resco.UIElements.Controls.UIElementPanelControl c)
        {
            c.BackColor = getBackgroundColor();
            c.ForeColor = getTextColor();
        }

        /// <summary>
        /// Message boxes are filled with the skin's message box gradient and framed.
        /// </summary>
        public void applyUIElementControlTheme4MsgBox(Resco.UIElements.Controls.UIElementPanelControl c)
        {
            applyUIElementControlTheme(c);
            c.BackgroundGradient = getMessageBoxBackgroundGradientColor();
            c.BorderColor = getBorderColor();
            c.BorderThickness = 1;
        }

        public void applyUIPanelTheme(UIPanel p)
        {
            applyUIPanelTheme(p, true, false);
        }

        /// <summary>
        /// withBackground fills the panel with the skin's background; withBorder draws its border.
        /// </summary>
        public void applyUIPanelTheme(UIPanel p, bool withBackground, bool withBorder)
        {
            p.BackgroundGradient = withBackground ? getBackgroundGradientColor() : null;
            p.ForeColor = getTextColor();
            if (withBorder)
            {
                p.BorderColor = getBorderColor();
                p.BorderThickness = 1;
            }
        }

        public void applyUILabelHeaderTheme(UILabel l)
        {
            applyUILabelHeaderTheme(l, true, FontTypeSizeE.Pt11Bold);
        }

        /// <summary>
        /// Header labels are drawn in the highlight colour, or in the text colour when highlight is
        /// false.
        /// </summary>
        public void applyUILabelHeaderTheme(UILabel l, bool highlight, FontTypeSizeE f)
        {
            applyElement(l, highlight ? getHighlightTextColor() : getTextColor(), f);
        }

        public void applyUILabelRegularTheme(UILabel l)
        {
            applyUILabelRegularTheme(l, FontTypeSizeE.Pt10);
        }

        public void applyUILabelRegularTheme(UILabel l, FontTypeSizeE f)
        {
            applyElement(l, getTextColor(), f);
        }

        /// <summary>
        /// bold false keeps the regular 10 pt font; true gives its bold face.
        /// </summary>
        public void applyUILabelRegularTheme(UILabel l, bool bold)
        {
            applyElement(l, getTextColor(), bold ? FontTypeSizeE.Pt10Bold : FontTypeSizeE.Pt10);
        }

        public void applyUILabelColorOnly(UILabel l)
        {
            l.ForeColor = getTextColor();
        }

        public void applyLabelRegularTheme(System.Windows.Forms.Label l)
        {
            l.ForeColor = getTextColor();
            l.BackColor = getBackgroundColor();
            l.Font = GetFont(FontTypeSizeE.Pt10);
        }

        /// <summary>
        /// highlight false draws the header in the text colour.
        /// </summary>
        public void applyWinFormLabelHeaderTheme(System.Windows.Forms.Label l, bool highlight)
        {
            l.ForeColor = highlight ? getHighlightTextColor() : getTextColor();
            l.BackColor = getBackgroundColor();
            l.Font = GetFont(FontTypeSizeE.Pt11Bold);
        }

        public void applyUIButtonTheme(UIButton b)
        {
            applyUIButtonTheme(b, FontTypeSizeE.Pt10Bold);
        }

        public void applyUIButtonTheme(UIButton b, FontTypeSizeE f)
        {
            applyElement(b, getTextColor(), f);
            b.BackgroundGradient = getButtonGradientColor();
            b.BorderColor = getBorderColor();
            b.BorderThickness = 1;
        }

        public void applyUIButtonThemeFooterButton(UIButton b)
        {
            applyElement(b, getTextColor(), FontTypeSizeE.Pt9Bold);
            b.BackgroundGradient = getFooterButtonGradientColor();
            b.BorderColor = getBorderColor();
            b.BorderThickness = 1;
        }

        public void applyUIHeaderButtonThemeWithImageOnly(UIButton b)
        {
            b.BackgroundGradient = null;
            b.BackColor = Color.Transparent;
            b.BorderThickness = 0;
        }

        public void applyImageButtonTheme(Resco.Controls.OutlookControls.ImageButton b)
        {
            b.BackColor = getBackgroundColor();
            b.ForeColor = getTextColor();
            b.Font = GetFont(FontTypeSizeE.Pt10Bold);
        }

        public void applyUIImageTheme(UIImage i)
        {
            i.ImageTransparentColor = getTransparentImgColor();
        }

        public void applyUITextBoxTheme(UITextBox t)
        {
            applyElement(t, getTextContrastingTextColor(), FontTypeSizeE.Pt10);
            t.BackColor = getContrastingBackGroundColor();
            t.BorderColor = getBorderColor();
            t.BorderThickness = 1;
        }

        public void applyUICheckBoxTheme(UICheckBox c)
        {
            applyElement(c, getTextColor(), FontTypeSizeE.Pt10);
        }

        public void applyUIScrollBarTheme(UIScrollBar s)
        {
            s.BackColor = getListViewBackgroundColor();
            s.ForeColor = getBorderColor();
        }

        public void applyUIScrollIndicator(UIScrollIndicator s)
        {
            s.ForeColor = getBorderColor();
        }

        /// <summary>
        /// withBorder draws the list's border in the skin's border colour.
        /// </summary>
        public void applyUIListViewTheme(UIListView l, bool withBorder)
        {
            applyElement(l, getTextColor(), FontTypeSizeE.Pt10);
            l.BackColor = getListViewBackgroundColor();
            if (withBorder)
            {
                l.BorderColor = getBorderColor();
                l.BorderThickness = 1;
            }
        }

        /// <summary>
        /// The second list look: no border, the regular background.
        /// </summary>
        public void applyUIListViewTheme2(UIListView l)
        {
            applyElement(l, getTextColor(), FontTypeSizeE.Pt10);
            l.BackColor = getBackgroundColor();
        }

        public void applyUIScrollBarTheme2(UIScrollBar s)
        {
            s.BackColor = getBackgroundColor();
            s.ForeColor = getHighlightTextColor();
        }

        public void applyUIListViewThemeBig(UIListView l)
        {
            applyUIListViewTheme(l, true);
            l.Font = GetFont(FontTypeSizeE.Pt13);
        }

        public void applyUIOptionViewTheme(UIOptionView o)
        {
            applyUIOptionViewTheme(o, true, false);
        }

        public void applyUIOptionViewTheme(UIOptionView o, bool withBackground, bool withBorder)
        {
            applyElement(o, getTextColor(), FontTypeSizeE.Pt10);
            o.BackColor = withBackground ? getBackgroundColor() : Color.Transparent;
            if (withBorder)
            {
                o.BorderColor = getBorderColor();
                o.BorderThickness = 1;
            }
        }

        private Bitmap mArrowBitmap;
        private Bitmap mTransparentArrowBitmap;

        /// <summary>
        /// The row arrow drawn in the transparent colour: a disabled row shows no arrow.
        /// </summary>
        public Bitmap GetBitmapForTransparentArrowBmp()
        {
            if (mTransparentArrowBitmap == null)
            {
                mTransparentArrowBitmap = new Bitmap(8, 12);
                using (Graphics g = Graphics.FromImage(mTransparentArrowBitmap)) { g.Clear(getTransparentImgColor()); }
            }
            return mTransparentArrowBitmap;
        }

        /// <summary>
        /// A page row of an option view carries an arrow in the border colour; its text and
        /// background come from the option view.
        /// </summary>
        public void applyOptionBasePageTheme(OptionBasePage p)
        {
            if (mArrowBitmap == null)
            {
                mArrowBitmap = new Bitmap(8, 12);
                using (Graphics g = Graphics.FromImage(mArrowBitmap))
                using (Brush b = new SolidBrush(getBorderColor()))
                {
                    g.FillPolygon(b, new System.Drawing.Point[] { new System.Drawing.Point(0, 0), new System.Drawing.Point(7, 6), new System.Drawing.Point(0, 11) });
                }
            }
            p.ArrowBitmap = mArrowBitmap;
        }

        public void applyUITabPanelTheme(UITabPanel t)
        {
            applyElement(t, getTextColor(), FontTypeSizeE.Pt10Bold);
            t.BackColor = getBackgroundColor();
        }

        public void applyUITabPageTheme(UITabPage t)
        {
            applyElement(t, getTextColor(), FontTypeSizeE.Pt10Bold);
            t.BackColor = getBackgroundColor();
        }

        public void applySmartGridTheme(Resco.Controls.SmartGrid.SmartGrid g)
        {
            // The grid keeps its own text colour: its row styles are black whatever the skin, and
            // the skin's text colour (black on the light skin) left those rows unreadable.
            g.BackColor = getListViewBackgroundColor();
            g.Font = GetFont(FontTypeSizeE.Pt9);
        }

        public void applySmartGridStyleHeaderTheme(Resco.Controls.SmartGrid.Style s)
        {
            s.BackColor = getBackgroundColor();
            s.ForeColor = getHighlightTextColor();
            s.Font = GetFont(FontTypeSizeE.Pt9Bold);
        }
        #endregion Apply
    }
}
