/*
 * Builds the names and paths the services share: product folders for receiving, gateway, outbound
 * and local data, per-service log and backup subfolders, and the executable, config file and
 * display strings for a service instance. Most folder helpers pass create through, so the caller
 * decides whether the folder is made. A service name is the fixed prefix plus a random part;
 * GetServiceSubFolderName turns it into a subfolder name, and the file patterns match the .exe and
 * .xml names built from it.
 */
using System;
using System.IO;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Utility;

namespace RENROTEC.Share
{
    public static class DM_Convension
    {
        private const string C_ServicePrefix = "RENROTEC.Service";

        #region 폴더 경로 생성
        public static string GetDicomBackupFolder(string backupFolder, bool create = false)
        {
            return WC_Func.MakeFolder(backupFolder, @"DCM_Bakup", create);
        }

        public static string GetLogFolder(bool create = false)
        {
            return WIN_Folder.GetDefaultLogFolder(create);
        }

        public static string GetReceivingFolder(bool create = false)
        {
            return WIN_Folder.GetProductFoler(@"Receiving", create);
        }

        public static string GetGatewayFolder(bool create = false)
        {
            return WIN_Folder.GetProductFoler(@"Gateway", create);
        }

        public static string GetOutboundFolder(bool create = false)
        {
            return WIN_Folder.GetProductFoler(@"Outbound", create);
        }

        public static string GetLocalDBFolder(bool create = false)
        {
            return WIN_Folder.GetProductFoler(@"LocalDB", create);
        }

        /// <summary>
        /// Nests the date as year, month and day subfolders, because each escaped backslash in the
        /// format becomes a literal separator; with create set, the base folder is made first and
        /// then the full dated path.
        /// </summary>
        public static string GetTodayLocalDataFolder(bool create = false)
        {
            string outFolder = GetLocalDBFolder(create);
            String toDay = DateTime.Now.ToString(@"yyyy\\MM\\dd");
            string ret = WC_Func.MakePath(outFolder, toDay);

            if (create)
            {
                WC_Func.EnsureFolderPath(ret);
            }

            return ret;
        }

        /// <summary>
        /// Combines the same parts as the per-service DM_Cleaner constructor, without creating the
        /// folder.
        /// </summary>
        public static string GetServiceLogFolder(string servicName, string gatewayName)
        {
            return WC_Func.MakeFolder(GetLogFolder(false), GetServiceSubFolderName(servicName, gatewayName), false);
        }

        public static string GetServiceBackupFolder(string backupFolder, string servicName, string gatewayName)
        {
            return WC_Func.MakeFolder(backupFolder, GetServiceSubFolderName(servicName, gatewayName), false);
        }

        #region 서비스 설치시 사용되는 Pattern
        /// <summary>
        /// Matches the executable names that GetServiceFilePath builds from names made by
        /// GetNewServiceName; the config pattern below does the same for GetServiceConfigFilePath.
        /// </summary>
        public static string GetServiceFilePattern()
        {
            return @"RENROTEC.Service.*.exe";
        }

        public static string GetConfigFilePattern()
        {
            return @"RENROTEC.Service.*.xml";
        }
        #endregion

        /// <summary>
        /// Maps a pipe number to a logger name, for example 3 to "GARTEFEN.PIPE.3".
        /// </summary>
        public static string GetPipeLoggerName(int pipeNum)
        {
            return ($@"GARTEFEN.PIPE.{pipeNum}");
        }

        /// <summary>
        /// Tries ten random names and takes the first whose config file is not yet in the Gateway
        /// folder; if all ten are taken, a further random name is returned unchecked.
        /// </summary>
        public static string GetNewServiceName()
        {
            int trial = 0;
            while (trial++ < 10)
            {
                String serviceName = C_ServicePrefix + "." + WC_Func.GetRandomName(null);
                if (!File.Exists(GetServiceConfigFilePath(serviceName)))
                {
                    return serviceName;
                }
            }
            
            return C_ServicePrefix + "." + WC_Func.GetRandomName(null);
        }

        /// <summary>
        /// Swaps the prefix for the file-name-safe gateway name. For example,
        /// "RENROTEC.Service.ab12" with gateway "CT1" gives "CT1.ab12".
        /// </summary>
        public static string GetServiceSubFolderName(string serviceName, string gatewayName)
        {
            string subFolderName = WC_Func.AdjustToFileName(gatewayName);
            // Replace swaps every occurrence of the prefix, and a name without the prefix comes
            // back unchanged.
            return serviceName.Replace(C_ServicePrefix, subFolderName);
        }

        public static string GetServiceFilePath(string serviceName)
        {
            return WC_Func.MakePath(null, $@"{serviceName}.exe");
        }

        public static string GetServiceConfigFilePath(string serviceName)
        {
            return WC_Func.MakePath(GetGatewayFolder(false), $@"{serviceName}.xml");
        }

        public static string GetServiceDisplayName(string gatewayName)
        {
            return @"RENROTEC [" + gatewayName + "] Service";
        }

        public static string GetServiceDescription(string gatewayName)
        {
            return @"RENROTEC service instance for model '" + gatewayName + "'.";
        }
        #endregion
    }
}
