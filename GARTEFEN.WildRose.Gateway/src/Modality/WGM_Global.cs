using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Gateway.Modality
{
    /// <summary>
    /// Process-wide setting shared by all gateways.
    /// </summary>
    public static class WGM_Global
    {
        /// <summary>
        /// Gets or sets the root folder path where backup data is stored.
        /// </summary>
        public static string BackupRootFolder { get; set; } = WIN_Folder.GetDefaultBackupFolder(false);
    }
}
