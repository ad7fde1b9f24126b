namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// cm is 0 and so is the default unit.
    /// </summary>
    public enum EW_HeightUnit
    {
        cm = 0x0000, // - 센치미터 (기본값)
        inch = 0x0001, // - 인치
        feet = 0x0002, // - 피트
    }
}
