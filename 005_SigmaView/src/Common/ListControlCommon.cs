/*
 * Static helpers shared by list controls build subtitle-only option labels, dispose and empty
 * option sections, and toggle an option's enabled state. One stored default arrow bitmap is reused
 * each time an option page is enabled.
 */
using System.Collections.Generic;
using Resco.UIElements;
using Sigma.View.Skins;

namespace Sigma.View.Common
{
    public class ListControlCommon
    {
        /// <summary>
        /// Shared by all callers; stays null until SetDefaultArrowBitmap runs.
        /// </summary>
        static System.Drawing.Bitmap DefaultArrowBitmap;
        public static void SetDefaultArrowBitmap(System.Drawing.Bitmap b)
        {
            DefaultArrowBitmap = b;
        }

        /// <summary>
        /// For use in all List Controls. Returns an OptionLabel with the subtitle only.
        /// </summary>
        public static OptionLabel GetOptionLabelDefaultTextOnly(string subtitle)
        {
            return new OptionBasePage((OptionLabelType)5, "", subtitle);
        }

        public static void OptionSectionCleanup(OptionSection optSection)
        {
            int iCount = optSection.Items.Count;
            if (iCount != 0)
            {
                // Each item is disposed before Clear, so the section holds no disposed items
                // afterwards.
                for (int i = 0; i < iCount; i++)
                {
                        optSection.Items[i].Dispose();
                }
                optSection.Items.Clear();
            }
        }

        public static void OptionBasePageEnableOrDisable(object basepage, AbstractSkinTemplate theme, bool enabled)
        {
            // The two casts are independent: an object of both types gets both updates, and one of
            // neither type is ignored.
            OptionItem optionItem = (basepage as OptionItem);
            if (optionItem != null)
            {
                optionItem.Enabled = enabled;
            }

            OptionBasePage optionBasePage = (basepage as OptionBasePage);
            if (optionBasePage != null)
            {
                optionBasePage.ArrowBitmap = enabled ? DefaultArrowBitmap : theme.GetBitmapForTransparentArrowBmp();
            }
        }
    }
}
