namespace Sigma.Model.Data
{
    /// <summary>
    /// The unit's languages; the stored system setting holds one of these.
    /// </summary>
    public enum LanguageID
    {
        English = 0,
        FR,
        DE,
        ES,
        IT,
        PT,
        NL,
        PL,
        RU,
        TR,
        SV,
        KO,
        ZH_TW,
        ZH_CN,
        JA,
    }
}
