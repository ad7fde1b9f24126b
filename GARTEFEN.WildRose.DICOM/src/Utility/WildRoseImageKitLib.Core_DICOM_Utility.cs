/*
 * Builds DICOM UIDs from a root plus a generated suffix, then derives study, series and instance
 * UIDs by appending three counters. NewUID makes the base UID according to Style and resets all
 * counters to 1. Each GetXxxUID call can set its own counter, which resets the levels below it.
 * The static defaults are copied into each instance when it is constructed. The millisecond
 * timestamp state is static and locked, so it is shared by every instance in the process.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace GARTEFEN.WildRose.DICOM.Utility
{
    #pragma warning restore IDE0130 // Namespace does not match folder structure

    // ------------------------------------------------------------------------------------------------
    //  - UID
    // ------------------------------------------------------------------------------------------------

    public class WDU_UID
    {
        /// <summary>
        /// Selects how NewUID builds the suffix after the root.
        /// </summary>
        public enum EWD_UIDStyle
        {
            Datetime,
            Random,
            DatetimeAndRandom
        }

        // --------

        /// <summary>
        /// Default root for UID.
        /// </summary>
        public static string DefaultRoot { get; set; } = "1.2.410.200085";

        /// <summary>
        /// Default style for UID.
        /// </summary>
        public static EWD_UIDStyle DefaultStyle { get; set; } = EWD_UIDStyle.Datetime;

        // --------

        /// <summary>
        /// Study unique identifier.
        /// </summary>
        public string StudyUID { get { return $"{UID}.{_StudyNo}"; } }

        /// <summary>
        /// Series unique identifier.
        /// </summary>
        public string SeriesUID { get { return $"{UID}.{_StudyNo}.{_SeriesNo}"; } }

        /// <summary>
        /// Instance unique identifier.
        /// </summary>
        public string InstanceUID { get { return $"{UID}.{_StudyNo}.{_SeriesNo}.{_InstanceNo}"; } }

        /// <summary>
        /// Registered root uid (for production and not example uid 1.2.393 or 1.2.826.0.1.3680043).
        /// </summary>
        public string RootUID { get; set; } = DefaultRoot; // for test

        /// <summary>
        /// Copied from DefaultStyle when the instance is constructed. A change takes effect at the
        /// next NewUID call.
        /// </summary>
        public EWD_UIDStyle Style { get; set; } = DefaultStyle;

        /// <summary>
        /// These counters form the trailing arcs of the derived UIDs and all start at 1.
        /// </summary>
        private int _StudyNo { get; set; } = 1;

        private int _SeriesNo { get; set; } = 1;

        private int _InstanceNo { get; set; } = 1;

        // --------

        /// <summary>
        /// Created unique identifier.
        /// </summary>
        public string UID { get; private set; } = string.Empty;

        // --------

        public WDU_UID(string? rootUid = null)
        {
            // A null or empty argument keeps the root copied from DefaultRoot.
            if (!string.IsNullOrEmpty(rootUid))
            {
                RootUID = rootUid;
            }

            // The constructor always generates a UID, so UID is filled at once for any defined
            // style.
            NewUID();
        }

        public static WDU_UID CreateUID()
        {
            var wdUID = new WDU_UID();
            // This replaces the UID the constructor already made, so the Datetime style consumes
            // two timestamps per call.
            wdUID.NewUID();
            return wdUID;
        }

        public string NewUID()
        {
            // Resetting here means the UIDs derived from a new base start again at .1.1.1.
            _StudyNo = 1;
            _SeriesNo = 1;
            _InstanceNo = 1;

            // For example, the Datetime style gives root "1.2.410.200085" then
            // ".20240102030405678". The random part is a number from 1000 up to long.MaxValue - 1,
            // at most 19 digits. An undefined style leaves UID empty.
            UID = Style switch
            {
                EWD_UIDStyle.Datetime => $"{RootUID}.{NextTimestamp()}",
                EWD_UIDStyle.Random => $"{RootUID}.{Random.Shared.NextInt64(1000, long.MaxValue)}",
                EWD_UIDStyle.DatetimeAndRandom => $"{RootUID}.{DateTime.UtcNow:yyyyMMddHHmmssfff}.{Random.Shared.NextInt64(1000, long.MaxValue)}",
                _ => string.Empty
            };

            return UID;
        }

        /// <summary>
        /// Guards _LastTime so that concurrent callers in any instance get distinct timestamps.
        /// </summary>
        private static readonly object _TimeLock = new();

        private static DateTime _LastTime = DateTime.MinValue;

        private static string NextTimestamp()
        {
            lock (_TimeLock)
            {
                var now = DateTime.UtcNow;
                // Drops sub-millisecond ticks, so 12:00:00.1234567 becomes 12:00:00.123, which
                // matches the 'fff' precision of the output.
                now = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
                // If the clock has not advanced or has gone back, one millisecond is added to the
                // last value, so two calls within ...678 give ...678 then ...679.
                if (now <= _LastTime)
                {
                    now = _LastTime.AddMilliseconds(1);
                }
                _LastTime = now;
                // Always 17 digits. The DatetimeAndRandom style formats UtcNow directly and does
                // not go through this lock.
                return now.ToString("yyyyMMddHHmmssfff");
            }
        }

        /// <summary>
        /// With no argument the current study UID is returned unchanged. With a number, the series
        /// and instance counters go back to 1.
        /// </summary>
        public string GetStudyUID(int? studyNo = null)
        {
            if (studyNo != null)
            {
                // Zero or negative values throw before any counter changes.
                if ((int)studyNo < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(studyNo));
                }

                _StudyNo = (int)studyNo;
                _SeriesNo = 1;
                _InstanceNo = 1;
            }
            return StudyUID;
        }

        /// <summary>
        /// Keeps the study counter and resets only the instance counter. For example,
        /// GetStudyUID(2), then GetSeriesUID(3), then GetInstanceUID(4) gives UID.2.3.4.
        /// </summary>
        public string GetSeriesUID(int? seriesNo = null)
        {
            if (seriesNo != null)
            {
                if ((int)seriesNo < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(seriesNo));
                }

                _SeriesNo = (int)seriesNo;
                _InstanceNo = 1;
            }
            return SeriesUID;
        }

        /// <summary>
        /// Changes only the instance counter, so repeated calls with new numbers stay within the
        /// same study and series.
        /// </summary>
        public string GetInstanceUID(int? instanceNo = null)
        {
            if (instanceNo != null)
            {
                if ((int)instanceNo < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(instanceNo));
                }

                _InstanceNo = (int)instanceNo;
            }
            return InstanceUID;
        }
    }
}
