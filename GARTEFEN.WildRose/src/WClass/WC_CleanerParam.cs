using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// What WC_Cleaner cleans: files matching Filter under Folder older than PeriodDays, laid out
    /// as Mode says.
    /// </summary>
    public class WC_CleanerParam : IW_ThreadParam
    {
        public enum SubFolderMode
        {
            /// <summary> files directly in Folder only </summary>
            NoSub,
            /// <summary> Folder\yyyyMMdd </summary>
            YYYYMMDD,
            /// <summary> Folder\yyyyMM\dd </summary>
            YYYYMM_DD,
            /// <summary> Folder\yyyy\MM\dd </summary>
            YYYY_MM_DD,
            /// <summary> the date folders the backups are written to (yyyy\MM\dd) </summary>
            DateHierarchy = YYYY_MM_DD,
        }

        public string Folder { get; set; } = string.Empty;
        public string Filter { get; set; } = "*.*";
        public int PeriodDays { get; set; }
        public bool DeleteFolder { get; set; }
        public SubFolderMode Mode { get; set; } = SubFolderMode.NoSub;

        public IW_ThreadParam Clone() => (WC_CleanerParam)MemberwiseClone();
    }
}
