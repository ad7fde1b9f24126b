/*
 * Lists measurement designs; GARTEFEN_Default is the only member and so also the default.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_MeasurementDesign
    {
        GARTEFEN_Default,
    }
}
