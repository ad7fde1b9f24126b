namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// Transparent is value 0, so a zero-initialised brush type means no fill.
    /// </summary>
    public enum EW_BrushType
    {
        Transparent, // - 브러시 없음(투명)
        Solid, // - 단일 색 채우기(기본값)
        Hatch, // - 무늬 채우기
        Gradient, // - 그라디언트 채우기 
    }
}
