namespace Omron.Controls
{
    /// <summary>
    /// The languages of the property editor, numbered as the host's language index (0 to 7).
    /// </summary>
    public enum Language
    {
        English = 0,
        French = 1,
        Spanish = 2,
        German = 3,
        Italian = 4,
        Japanese = 5,
        Russian = 6,
        Turkish = 7
    }
}
