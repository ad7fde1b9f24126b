/*
 * Gender values for a person; Unknown is zero and so the default.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_Gender
    {
        Unknown, // - 기본값
        Male,
        Female,
        Other,
    }
}
