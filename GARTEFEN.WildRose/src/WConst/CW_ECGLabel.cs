/*
 * Defines the label keys for ECG measurements and interpretation fields, such as heart rate,
 * interval and axis values, and diagnosis, severity and status. Every value equals its constant
 * name, so a key found in data maps straight back to its constant.
 */
namespace GARTEFEN.WildRose.WConst
{
    public static class CW_ECGLabel
    {
        public const string HeartRate = "HeartRate";
        public const string RRInterval = "RRInterval";
        public const string PRInterval = "PRInterval";
        public const string QRSDuration = "QRSDuration";
        public const string QTInterval = "QTInterval";
        public const string QTcB = "QTcB";
        public const string QTcF = "QTcF";
        public const string PAxis = "PAxis";
        public const string QRSAxis = "QRSAxis";
        public const string TAxis = "TAxis";
        public const string RV5 = "RV5";
        public const string SV1 = "SV1";
        public const string RS = "RS";
        public const string Diagnosis = "Diagnosis";
        public const string Severity = "Severity";
        public const string Status = "Status";
    }
}
