using System;
using System.IO;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Windows.Utility
{
    /// <summary>
    /// Product folders. Every folder lives under one product root, the folder of the running
    /// program, so that all programs and services of one installation share Config, Gateway,
    /// Receiving, Output, Outbound, LocalDB, Log, Backup, Temp and Script.
    /// </summary>
    public static class WIN_Folder
    {
        private const string C_LogFolder    = @"Log";
        private const string C_BackupFolder = @"Backup";
        private const string C_OutputFolder = @"Output";
        private const string C_TempFolder   = @"Temp";

        /// <summary>
        /// The product root (the program's own folder).
        /// </summary>
        private static string GetProductRoot()
        {
            return WC_Func.GetExecutePath();
        }

        /// <summary>
        /// A folder under the product root; it is created only when create is true.
        /// </summary>
        public static string GetProductFoler(string subFolder, bool create = false)
        {
            return WC_Func.MakeFolder(GetProductRoot(), subFolder, create);
        }

        /// <summary>
        /// A file path under the product root, e.g. Script\GE_MAC5.xslt.
        /// </summary>
        public static string MakeProductPath(string relativePath)
        {
            return WC_Func.MakePath(GetProductRoot(), relativePath);
        }

        public static string GetDefaultLogFolder(bool create = false)
        {
            return GetProductFoler(C_LogFolder, create);
        }

        public static string GetDefaultBackupFolder(bool create = false)
        {
            return GetProductFoler(C_BackupFolder, create);
        }

        public static string GetDefaultOutputFolder(bool create = false)
        {
            return GetProductFoler(C_OutputFolder, create);
        }

        public static string GetDefaultTempFolder(bool create = false)
        {
            return GetProductFoler(C_TempFolder, create);
        }

        /// <summary>
        /// Creates the folder if needed and writes and deletes a probe file in it.
        /// </summary>
        public static WC_Result CheckWritePermission(string folder)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(folder))
                {
                    return WC_Result.Fail("Folder is empty.");
                }

                Directory.CreateDirectory(folder);
                string probe = WC_Func.MakePath(folder, $"~{Guid.NewGuid():N}.tmp");
                File.WriteAllText(probe, String.Empty);
                File.Delete(probe);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
    }
}
