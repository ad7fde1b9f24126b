/*
 * Selects the code system, MDC or SCPECG; MDC is zero and so the default.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_CodeSystem
    {
        MDC = 0x0000,
        SCPECG = 0x0001,
    }
}
