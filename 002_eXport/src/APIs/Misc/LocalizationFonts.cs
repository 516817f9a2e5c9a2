/*
 * Checks whether the font suited to the language stored in the application settings is installed,
 * and shows an error box when it is missing. The public check reads the stored language number as
 * a Language value. For Chinese, Japanese and Korean it picks an English family name and a
 * localized one; every other language uses one shared font. It passes those names to a private
 * lookup over the installed font families and returns that lookup's result after any message is
 * shown.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;


namespace eXport.APIs.Misc
{
    public class LocalizationFonts
    {
        /// <summary>
        /// The stored setting is cast straight to this enum, so the order of the members fixes the
        /// number saved for each language; reordering or inserting members changes which language
        /// an existing saved number means.
        /// </summary>
        public enum Language
        {
            English,
            SimplifiedChinese,
            TraditionalChinese,
            Japanese,
            Korean,
            Francaise,
            Espanol,
            Deutsch,
            Polska,
            Cestina,
            Portugues,
            Turkish,
            Italiano,
            Svenska,
            Finnish,
        }

        /// <summary>
        /// Each CJK font comes as a pair, an English family name and a localized one, because
        /// either form of the name may match an installed family.
        /// </summary>
        public static string Font_TraditionalChinese = "Microsoft YaHei UI";
        public static string Font_TraditionalChinese_txtTraChinese = "微軟雅黑";
        public static string Font_SimplifiedChinese = "Microsoft YaHei UI";
        public static string Font_SimplifiedChinese_txtSimChinese = "微软雅黑";
        public static string Font_Japanese = "MS UI Gothic";
        public static string Font_Japanese_txtJapanese = "MS UI ゴシック標準";
        public static string Font_Korean = "Arial Unicode MS";
        public static string Font_Korean_txtKorean = "맑은 고딕";
        public static string Font_Others = "Calibri";

        /// <summary>
        /// Lowercases both sides so matching ignores case, and stops at the first family equal to
        /// either name; with no match, or an empty collection, it returns false.
        /// </summary>
        static private bool Check_FontInstallation(string fontName_English, string fontName_Local)
        {
            bool result = false;
            using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
            {
                // Get the array of FontFamily objects.
                FontFamily[] fontFamilies = installedFontCollection.Families;

                foreach (FontFamily font in fontFamilies)
                {
                    //if font is available, return true.
                    if (font.Name.ToLower() == fontName_English.ToLower() || font.Name.ToLower() == fontName_Local.ToLower())
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public static bool Check_Font_Availablity()
        {
            bool FontInstalled = false;
            // Only the four CJK values get their own font; every other value, including one
            // outside the enum's range, falls through to default.
            switch ((eXport.APIs.Misc.LocalizationFonts.Language)eXport.Properties.Settings.Default.CurrentLanguage)
            {
                case Language.TraditionalChinese:
                    FontInstalled = Check_FontInstallation(Font_TraditionalChinese, Font_TraditionalChinese_txtTraChinese);
                    if (!FontInstalled)
                    {
                        // Both Chinese variants show the same message and differ only in the font
                        // names they check.
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Font_Chinese,eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK);
                    }
                    break;
                case Language.SimplifiedChinese:
                    FontInstalled = Check_FontInstallation(Font_SimplifiedChinese, Font_SimplifiedChinese_txtSimChinese);
                    if (!FontInstalled)
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Font_Chinese,eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK);
                    }
                    break;
                case Language.Japanese:
                    FontInstalled = Check_FontInstallation(Font_Japanese, Font_Japanese_txtJapanese);
                    if (!FontInstalled)
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Font_Japanese,eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK);
                    }
                    break;
                case Language.Korean:
                    FontInstalled = Check_FontInstallation(Font_Korean, Font_Korean_txtKorean);
                    if (!FontInstalled)
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Font_Korean,eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK);
                    }
                    break;

                default:
                    // The shared font has a single name, so it is passed as both the English and
                    // the localized name.
                    FontInstalled = Check_FontInstallation(Font_Others, Font_Others);
                    if (!FontInstalled)
                    {
                        CustomMessageBox.Show(eXport.Localization.GlobalStrings.MessageBox_Font_Others,eXport.Localization.GlobalStrings.MessageBox_Error, CustomMessageBox.CustomButtons.OK);
                    }
                    break;
            }

            // On false the error box has already been shown, so the caller only needs to act on
            // the result.
            return FontInstalled;
        }


    }
}
