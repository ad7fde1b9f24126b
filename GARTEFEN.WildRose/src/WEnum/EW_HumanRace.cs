namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// Values are positional: 0 is White and Unknown is 6, so reordering changes stored numbers.
    /// </summary>
    public enum EW_HumanRace
    {
        White,
        Black,
        Asian,
        Native, // - 북미 원주민
        Pacific, // - 태평양 제도
        Other,
        Unknown, // - 기본값
    }
}
