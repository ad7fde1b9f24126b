using System;
using System.Diagnostics;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// Tells when a fixed interval has passed since the last reset.
    /// </summary>
    public class WC_Interval
    {
        private readonly Stopwatch _Watch = Stopwatch.StartNew();
        private TimeSpan _Interval;

        public WC_Interval(int seconds, int minutes, int hours)
        {
            SetInterval(seconds, minutes, hours);
        }

        public void SetInterval(int seconds, int minutes, int hours)
        {
            _Interval = new TimeSpan(hours, minutes, seconds);
            Reset();
        }

        public void Reset() => _Watch.Restart();

        /// <summary>
        /// True once the interval has passed; the interval then starts again.
        /// </summary>
        public bool CheckNow()
        {
            if (_Watch.Elapsed < _Interval) return false;
            Reset();
            return true;
        }

        public override string ToString() => ((int)_Interval.TotalSeconds).ToIntervalString();
    }
}
