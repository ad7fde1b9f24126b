/*
 * Weight unit selector; kg is zero, so it is the default.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_WeightUnit
    {
        kg = 0x0000, // - 킬로그램
        lb = 0x0001, // - 파운드
    }
}
