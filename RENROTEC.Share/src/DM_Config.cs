using System;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging;
using GARTEFEN.WildRose.Windows.Utility;

namespace RENROTEC.Share
{
    /// <summary>
    /// Application settings file.
    /// </summary>
    public class DM_Config : WC_JsonConfig<DM_Config>
    {
        /// <summary>
        /// A relative path, so where it resolves depends on the base folder that WC_JsonConfig
        /// uses.
        /// </summary>
        private const string C_CONFIG_FILE_NAME = @"Config\renrotec.json";

        public bool IsServiceMode { get; set; }                    // 윈도우 닷넷 서비스 모드
        /// <summary>
        /// Derived from IsServiceMode and never stored, so the two cannot disagree.
        /// </summary>
        public bool IsConsoleMode => !IsServiceMode;               // 콘솔 모드

        public bool AutoStart { get; set; }                        // To auto start in console mode

        public bool RealTimeLogging { get; set; }
        public LogLevel LogLevel { get; set; }                      // 로그 레벨
        /// <summary>
        /// The global cleaner uses this value. Per-service cleaners also use it for logs.
        /// </summary>
        public int LogPeriodDays { get; set; }                      // 로그 보관 일수
        public int BackupPeriodDays { get; set; }                   // 백업 보관 일수 (Dicon 및 모든 형식)
        public string BackupFolder { get; set; } = String.Empty;    // 백업 최상위 폴더

        /// <summary>
        /// 생성자.
        /// </summary>
        public DM_Config() : base(C_CONFIG_FILE_NAME, true)
        {
        }

        /// <summary>
        /// 기본값 설정.
        /// </summary>
        public override void Default()
        {
            IsServiceMode = false;
            AutoStart = false;

            RealTimeLogging = false;
            LogLevel = LogLevel.Information;
            LogPeriodDays = 7;
            BackupFolder = WIN_Folder.GetDefaultBackupFolder(false);
            BackupPeriodDays = 30;
        }

        /// <summary>
        /// 설정 복사.
        /// </summary>
        /// <param name="source">원본.</param>
        public override void DeepCopy(DM_Config source)
        {
            IsServiceMode = source.IsServiceMode;
            AutoStart = source.AutoStart;

            RealTimeLogging = source.RealTimeLogging;
            LogLevel = source.LogLevel;
            LogPeriodDays = source.LogPeriodDays;
            BackupFolder = source.BackupFolder;
            BackupPeriodDays = source.BackupPeriodDays;
        }
    }
}
