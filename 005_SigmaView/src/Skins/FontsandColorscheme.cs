/*
 * Hands out fonts by size and weight, all drawn from one family name held in a static property
 * that every instance shares. FontManagerv1 maps each requested size to one of ten
 * ClassFontInstantiator objects, each of which builds its Font on first use and rebuilds it
 * whenever the shared family name has changed. The four supported families other than Arial get a
 * larger point size and lose bold. Changing FontCommon through either class affects every
 * instantiator on its next GetFont call.
 */
using System;
using System.Drawing;
using Resco.Drawing;

namespace Sigma.View.Skins
{
    internal class ClassFontInstantiator : IClassFontInstantiator
    {
        /// <summary>
        /// Shared by all instances and by FontManagerv1.FontCommon; a value outside the five names
        /// in fontSizeTransform makes the next font build throw.
        /// </summary>
        public static string FontCommon { get; set; }

        static ClassFontInstantiator()
        {
            FontCommon = "Arial";
        }

        private float mFSize = 0;
        private FontStyle mFontStyle;
        private Font mFont;

        public ClassFontInstantiator( float sz, FontStyle fs)
        {
            setFontStyle(sz, fs);
        }
        /// <summary>
        /// Adds a fixed point offset per family: Gulim turns 10 into 12, MingLiU, SimSun and MS
        /// Gothic turn 10 into 13, and Arial keeps 10. Any other name throws, so the supported
        /// family list and this switch must grow together.
        /// </summary>
        private float fontSizeTransform(float emSize)
        {
            switch (FontCommon)
            {
                case "Arial":
                    break;
                case "Gulim":
                    emSize += 2;
                    break;
                case "MingLiU":
                    emSize += 3;
                    break;
                case "SimSun":
                    emSize += 3;
                    break;
                case "MS Gothic":
                    emSize += 3;
                    break;
                default:
                    throw new Exception("Font not Supported");
                    
            }

            return emSize;
        }

        /// <summary>
        /// Builds a new Font when none is cached yet or when the cached one has a different family
        /// name than the one requested, applying the size offset only then. Otherwise the cached
        /// Font is returned unchanged, with no size or style check, since those are fixed per
        /// instance.
        /// </summary>
        private Font processFont(Font f, float emSize, FontStyle fs, string strFontToUse)
        {
            if (f == null)
            {
                emSize = fontSizeTransform(emSize);
                return new Font(strFontToUse, emSize, fs);
            }
            else if (f.Name != strFontToUse)
            {
                emSize = fontSizeTransform(emSize);
                return new Font(strFontToUse, emSize, fs);
            }

            return f;
        }

        private void setFontStyle(float size, FontStyle fs)
        {
            mFSize = size;
            mFontStyle = fs;
        }

        public Font GetFont()
        {
            // Writes the result back to mFont so the next call can reuse it until FontCommon
            // changes.
            mFont = processFont(mFont, mFSize, mFontStyle, ClassFontInstantiator.FontCommon);
            return mFont;
        }
    }
    public class FontManagerv1 : IFontManager
    {
        private IClassFontInstantiator cFontPt9 = new ClassFontInstantiator(9f, FontStyle.Regular);
        private IClassFontInstantiator cFontPt9Bold = new ClassFontInstantiator(9f, FontStyle.Bold);
        private IClassFontInstantiator cFontPt10 = new ClassFontInstantiator(10f, FontStyle.Regular);
        private IClassFontInstantiator cFontPt10Bold = new ClassFontInstantiator(10f, FontStyle.Bold);
        private IClassFontInstantiator cFontPt11 = new ClassFontInstantiator(11f, FontStyle.Regular);
        private IClassFontInstantiator cFontPt11Bold = new ClassFontInstantiator(11f, FontStyle.Bold);
        private IClassFontInstantiator cFontPt13 = new ClassFontInstantiator(13f, FontStyle.Regular);
        private IClassFontInstantiator cFontPt13Bold = new ClassFontInstantiator(13f, FontStyle.Bold);
        private IClassFontInstantiator cFontPt20 = new ClassFontInstantiator(20f, FontStyle.Regular);
        private IClassFontInstantiator cFontPt20Bold = new ClassFontInstantiator(20f, FontStyle.Bold);

        public Font GetFont(FontTypeSizeE f)
        {
            // For any family but Arial, a bold request is served by the regular instantiator of
            // the same size; for example Pt13Bold with MS Gothic returns the 13 pt regular font,
            // built at 16 pt.
            bool b_convertToNormal = false;
            FontTypeSizeE fts = f;
            if (ClassFontInstantiator.FontCommon != "Arial")
            {
                b_convertToNormal = true;
            }
            if (b_convertToNormal)
            {
                switch (f)
                {
                    case FontTypeSizeE.Pt9Bold:
                        fts = FontTypeSizeE.Pt9;
                        break;  
                    case FontTypeSizeE.Pt10Bold:
                        fts = FontTypeSizeE.Pt10;
                        break;
                    case FontTypeSizeE.Pt11Bold:
                        fts = FontTypeSizeE.Pt11;
                        break;
                    case FontTypeSizeE.Pt13Bold:
                        fts = FontTypeSizeE.Pt13;
                        break;  
                    case FontTypeSizeE.Pt20Bold:
                        fts = FontTypeSizeE.Pt20;
                        break;
                }
            }

            IClassFontInstantiator fi = null;
            switch (fts)
            {
                case FontTypeSizeE.Pt9:
                    fi = cFontPt9;
                    break;
                case FontTypeSizeE.Pt9Bold:
                    fi = cFontPt9Bold;
                    break;
                case FontTypeSizeE.Pt10:
                    fi = cFontPt10;
                    break;
                case FontTypeSizeE.Pt10Bold:
                    fi = cFontPt10Bold;
                    break;
                case FontTypeSizeE.Pt11:
                    fi = cFontPt11;
                    break;
                case FontTypeSizeE.Pt11Bold:
                    fi = cFontPt11Bold;
                    break;
                case FontTypeSizeE.Pt13:
                    fi = cFontPt13;
                    break;
                case FontTypeSizeE.Pt13Bold:
                    fi = cFontPt13Bold;
                    break;
                case FontTypeSizeE.Pt20:
                    fi = cFontPt20;
                    break;
                case FontTypeSizeE.Pt20Bold:
                    fi = cFontPt20Bold;
                    break;
                // Reached for any FontTypeSizeE value not listed above.
                default:
                    throw new Exception("Font not Supported");
            }

            return fi.GetFont();
        }

        /// <summary>
        /// Reads and writes the static ClassFontInstantiator.FontCommon, so setting it on one
        /// manager changes fonts for every manager.
        /// </summary>
        public string FontCommon
        {
            get
            {
                return ClassFontInstantiator.FontCommon;
            }
            set
            {
                ClassFontInstantiator.FontCommon = value;
            }
        }

    }
}
