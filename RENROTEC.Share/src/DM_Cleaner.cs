/*
 * Runs a background worker that deletes aged files once per calendar day: *.log files directly in
 * the log folder, and every file under the backup folder, walked as a date hierarchy. The
 * constructors take the folders and retention days from DM_Config, and the per-service constructor
 * narrows both folders to that service's subfolder. DoWork loops until a break is requested,
 * cleaning when the day string changes and idling between checks.
 */
using System;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging;

namespace RENROTEC.Share
{
    public class DM_Cleaner : WC_Thread
    {
        /// <summary>
        /// One hour in milliseconds (1000 × 3600 = 3,600,000), so a new day is noticed at most
        /// about an hour after midnight.
        /// </summary>
        private const int C_IdleTime = 1000 * 3600;

        private readonly string _ServiceName;
        private string _LogFolder = String.Empty;
        private string _BackupFolder = String.Empty;
        private int _LogPeriodDays = 7;
        private int _BackupPeriodDays = 7;

        public DM_Cleaner(ILogger logger) : base(logger)
        {
            DM_Config conf = DM_Config.Load();       // 항상 전역 Config 기준
            _LogPeriodDays    = conf.LogPeriodDays;
            _BackupPeriodDays = conf.BackupPeriodDays;
            _LogFolder        = DM_Convension.GetLogFolder(false);
            _BackupFolder     = conf.BackupFolder;
        }

        /// <summary>
        /// Backup retention comes from backupDays rather than the config, while log retention still
        /// comes from DM_Config; both folders get the subfolder from GetServiceSubFolderName.
        /// </summary>
        public DM_Cleaner(string serviceName, string gatewayName, int backupDays, ILogger logger) : base(logger)
        {
            DM_Config conf = DM_Config.Load();

            _ServiceName      = serviceName;
            _LogPeriodDays    = conf.LogPeriodDays;
            _BackupPeriodDays = backupDays;

            string subFolder = DM_Convension.GetServiceSubFolderName(serviceName, gatewayName);
            _LogFolder     = WC_Func.MakePath(DM_Convension.GetLogFolder(false), subFolder);
            _BackupFolder  = WC_Func.MakePath(conf.BackupFolder,                 subFolder);
        }


        protected override int DoWork()
        {
            // Sorts before any real date string, so the first pass always cleans.
            string last = "0000-00-00";
            while (!IsRequestBreak)
            {
                string now = DateTime.Now.ToString("yyyy-MM-dd");
                // yyyy-MM-dd strings sort in date order, so this holds once per new day; if the
                // clock moves back, cleaning waits until the date passes last again.
                if (String.Compare(now, last) > 0)
                {
                    // 로그 폴더 정리
                    WC_CleanerParam logParam = new()
                    {
                        Folder = _LogFolder,
                        Filter = "*.log",
                        Mode = WC_CleanerParam.SubFolderMode.NoSub,
                        DeleteFolder = false,
                        PeriodDays = _LogPeriodDays
                    };
                    new WC_Cleaner(Logger).Clean(logParam, CancelToken);

                    // 백업 폴더 정리 (Dicom 등 모든 파일)
                    WC_CleanerParam bkpParam = new()
                    {
                        Folder = _BackupFolder,
                        Filter = "*.*",
                        Mode = WC_CleanerParam.SubFolderMode.DateHierarchy,
                        DeleteFolder = false,
                        PeriodDays = _BackupPeriodDays
                    };
                    new WC_Cleaner(Logger).Clean(bkpParam, CancelToken);

                    last = now;
                }

                EnterIdle(C_IdleTime);
            }

            return 0;
        }
    }
}
