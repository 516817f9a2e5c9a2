/*
 * Meets the image loader contract without reading any files: every lookup, whatever its index,
 * returns the one 1 by 1 bitmap made in the constructor, and Init does nothing.
 */
using System.Drawing;

namespace Sigma.View.Skins
{
    public class DummyImages : ABaseImageLoader
    {
        /// <summary>
        /// Created once per instance and handed out by every getter, so all callers share one Image
        /// object; disposing it in one place affects every other holder.
        /// </summary>
        private Image img;

        public DummyImages()
        {
            // 1 x 1 picture
            img = new Bitmap(1, 1);
        }

        /// <summary>
        /// There is nothing to load, so the flag is ignored and the getters work without this being
        /// called first.
        /// </summary>
        public override void Init(bool b)
        {
            
        }

        public override Image GetImageFromAutotestImgList(AutotestImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromCopperImgList(CopperImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromFiberImgList(FiberImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromNotificationImgList(NotificationImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromStatusBar(StatusBarImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromMiscImgList(MiscImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromToolsImgList(ToolsImgIDX idx)
        {
            return img;
        }

        public override Image GetImageFromSwitchImgList(SwitchImgIDX idx)
        {
            return img;
        }

        public override Image GetImageAutotestFiberImgList(AutotestFiberImgProbeIDX idx)
        {
            return img;
        }

        public override Image GetImageSetRefFiberImgList(AutotestFiberImgProbeIDX idx)
        {
            return img;
        }
    }
}
