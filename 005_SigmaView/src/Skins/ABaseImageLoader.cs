/*
 * Declares the contract for a skin's image source. There is one lookup per image group, and each
 * maps that group's index enum to an Image. Init takes a local/remote flag. Concrete loaders
 * supply the images, while the shared common-theme folder path is fixed here.
 */
using Resco.UIElements;
using System.Drawing;
using Sigma.Controller;
using Sigma.Model;
using Sigma.Model.Data;

namespace Sigma.View.Skins
{
    /// <summary>
    /// Contains all lib paths and abstract methods for the derivatives to implement
    /// </summary>
    public abstract class ABaseImageLoader
    {
        /// <summary>
        /// Absolute, backslash-separated folder for images shared across themes; the trailing
        /// separator lets a file name be appended directly.
        /// </summary>
        public const string COMMON_IMAGE_PATH = "\\ResidentFlash2\\Sigma\\Images\\Themes\\Common\\";

        public abstract void Init(bool isLocal);

        public abstract Image GetImageFromAutotestImgList(AutotestImgIDX idx);

        public abstract Image GetImageFromCopperImgList(CopperImgIDX idx);

        public abstract Image GetImageFromFiberImgList(FiberImgIDX idx);

        public abstract Image GetImageFromNotificationImgList(NotificationImgIDX idx);

        public abstract Image GetImageFromStatusBar(StatusBarImgIDX idx);

        public abstract Image GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX idx);

        public abstract Image GetImageFromMiscImgList(MiscImgIDX idx);

        public abstract Image GetImageFromToolsImgList(ToolsImgIDX idx);

        public abstract Image GetImageFromSwitchImgList(SwitchImgIDX idx);

        public abstract Image GetImageAutotestFiberImgList(AutotestFiberImgProbeIDX idx);

        public abstract Image GetImageSetRefFiberImgList(AutotestFiberImgProbeIDX idx);
    }

}
