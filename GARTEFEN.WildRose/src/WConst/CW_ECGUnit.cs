/*
 * Defines the unit strings attached to ECG values; micro is written with an ASCII u, as in um and
 * uV, rather than the micro sign.
 */
namespace GARTEFEN.WildRose.WConst
{
    public static class CW_ECGUnit
    {
        public const string None = "";
        public const string BeatsPerMinute = "bpm";
        public const string Millisecond = "ms";
        public const string Angle = "angle";
        public const string Millimeter = "mm";
        public const string Micrometer = "um";
        public const string Hertz = "Hz";
        public const string Millivolt = "mV";
        public const string Microvolt = "uV";
        public const string Second = "s";
    };
}
