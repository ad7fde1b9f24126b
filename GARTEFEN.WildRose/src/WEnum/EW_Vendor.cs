/*
 * Identifies the device vendor; Unknown is zero, so an unset value reads as Unknown.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_Vendor
    {
        Unknown = 0x0000,
        GARTEFENSolution = 0x0001,
        COSMED = 0x0002, // - Quark CPET
        GE = 0x0003,
        Philips = 0x0004,
        Topcon = 0x0005,
    }
}
