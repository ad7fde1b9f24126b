namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// Year is 0, so an unset age unit reads as years.
    /// </summary>
    public enum EW_AgeUnit
    {
        Year = 0x0000, // - 년 (기본값)
        Month = 0x0001, // - 개월
        Week = 0x0002, // - 주
        Day = 0x0003, // - 일
    }
}
