/*
 * Converts ECG recording settings into drawing scales and labels. Speed and gain enums index fixed
 * millimetre tables, and the ratio functions turn those into pixels per sample horizontally and
 * pixels per amplitude unit vertically. WDR_ObjECGPage and WDR_GainBar use these to place traces
 * and calibration marks.
 */
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Drawing.ECG.Utility
{
    public static class WDU_ECGDraw
    {
        #region ========== 캔버스 픽셀 환산 ========== 

        /// <summary>
        /// Tables are indexed by the enum's integer value, so their order must match the enum; a
        /// value past the end throws IndexOutOfRangeException.
        /// </summary>
        private static readonly float[] c_SPEED = { 12.5F, 25.0F, 50.0F };
        public static float SpeedMM(EW_ECGSpeed speed) => c_SPEED[(int)speed];

        private static readonly float[] c_GAIN = { 2.5F, 5.0F, 10.0F, 20.0F };
        public static float GainMM(EW_ECGGain gain) => c_GAIN[(int)gain];

        // sampling 포인트를 mm 단위로 환산
        public static float CalcRatioX(float mm, int sampling, EW_ECGSpeed speed)
        {
            // A non-positive rate returns 0, which stacks every sample at one x.
            if (sampling <= 0) return 0;
            return (mm * c_SPEED[(int)speed]) / sampling;
        }

        // 1mV 전기신호를 mm 단위로 환산
        public static float CalcRatioY(float mm, float amplitude, EW_ECGGain gain)
        {
            // amplitude는 μV 단위 -> mV 단위로 환산
            if (amplitude <= 0) return 0;
            // value is the number of sample units that make 1 mV; with 5 µV per unit it is 200, so
            // at 10 mm/mV each unit is 0.05 mm.
            float value = 1000 / amplitude;
            return (mm * c_GAIN[(int)gain]) / value;
        }

        public static bool IsChest(this EW_ECGLead lead)
        {
            // Treats every lead whose enum value is V1 or later as a chest lead, so the enum must
            // list all limb leads first.
            return (int)lead >= (int)EW_ECGLead.V1;
        }

        #endregion

        #region ========== UI 라벨 ========== 

        public static string SpeedLabel(EW_ECGSpeed speed, bool withUnit)
        {
            var txt = speed switch
            {
                EW_ECGSpeed.Speed12d5 => "12.5",
                EW_ECGSpeed.Speed25 => "25",
                EW_ECGSpeed.Speed50 => "50",
                _ => "?"
            };

            // The unit is appended with no space, giving for example "25mm/sec".
            if (withUnit) txt += "mm/sec";

            return txt;
        }

        public static string GainLabel(EW_ECGGain gain, bool withUnit)
        {
            var txt = gain switch
            {
                EW_ECGGain.Gain2d5 => "2.5",
                EW_ECGGain.Gain5 => "5",
                EW_ECGGain.Gain10 => "10",
                EW_ECGGain.Gain20 => "20",
                _ => "?"
            };

            if (withUnit) txt += "mm/mV";
            return txt;
        }

        #endregion
    }
}
