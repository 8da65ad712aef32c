namespace Omron.Drives.Views.CopySets
{
    /// <summary>
    /// Language numbers held in the context's "Language" property, in the order the copy sets
    /// control reads them (0 English to 7 Turkish).
    /// </summary>
    public enum LanguageConst
    {
        Eng = 0,
        Fra,
        Spn,
        Ger,
        Ita,
        Jpn,
        Rus,
        Tur
    }
}
