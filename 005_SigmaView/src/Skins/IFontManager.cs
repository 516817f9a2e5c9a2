using System.Drawing;

namespace Sigma.View.Skins
{
    /// <summary>
    /// Font sizes and styles the skins hand out.
    /// </summary>
    public enum FontTypeSizeE
    {
        Pt9,
        Pt9Bold,
        Pt10,
        Pt10Bold,
        Pt11,
        Pt11Bold,
        Pt13,
        Pt13Bold,
        Pt20,
        Pt20Bold,
    }

    public interface IClassFontInstantiator
    {
        Font GetFont();
    }

    public interface IFontManager
    {
        Font GetFont(FontTypeSizeE f);
        string FontCommon { get; set; }
    }
}
