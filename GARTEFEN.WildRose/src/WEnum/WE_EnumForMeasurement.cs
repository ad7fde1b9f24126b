/*
 * Gives UCUM unit codes and the kinds of measurement entries: group, numeric or text.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_UCUMUnit
    {
        bpm = 0x0000,
        ms = 0x0001,
        deg = 0x0002,
        uV = 0x0003,
        None = 0x0004,
    }

    public enum EW_MeasurementType
    {
        None,
        Group,
        Numeric,
        Text,
    }
}
