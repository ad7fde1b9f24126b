/*
 * Holds the application's logging level, log period, incoming folder and retention period as a
 * JSON-backed settings object stored under the Config folder. Default supplies starting values,
 * DeepCopy copies every field from another instance, and EnsureConfig repairs out-of-range or
 * empty values.
 */
using Microsoft.Extensions.Logging;

using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Utility;

namespace RENROTEC.Worklist.Config
{
    /// <summary>
    /// 설정파일을 JSON으로 저장한다.
    /// </summary>
    public class
    DMW_Config : WC_JsonConfig<DMW_Config>
    {
        private const string
        C_CONFIG_FILE_NAME = "Config\\dmw_config.json";

        public  LogLevel
            LogLevel        { get; set; }

        public  int
            LogPeriodDays   { get; set; } = 7;

        public string
            IncomingFolder  { get; set; } = string.Empty;

        public int
            RetentionPeriodDays { get; set; } =7;

        public
        DMW_Config() : base(C_CONFIG_FILE_NAME)
        {}

        public override void
        Default()
        {
            this.LogLevel       = LogLevel.Information;
            this.LogPeriodDays  = 7;
            // The default incoming folder comes from WIN_Folder.GetDefaultOutputFolder, the same
            // value EnsureConfig falls back to for the stored folder.
            this.IncomingFolder = WIN_Folder.GetDefaultOutputFolder();
            this.RetentionPeriodDays = 7;
        }

        public override void
        DeepCopy(DMW_Config source)
        {
            this.LogLevel        = source.LogLevel;
            this.LogPeriodDays   = source.LogPeriodDays;
            this.IncomingFolder  = source.IncomingFolder;
            this.RetentionPeriodDays = source.RetentionPeriodDays;
        }

        public override void
        EnsureConfig()
        {
            // Both day counts are passed 0 and 30 as bounds with 7 as the fallback, matching the
            // values set in Default and in the property initializers.
            this.LogPeriodDays      = WC_Func.EnsureNumberDef(LogPeriodDays, 0, 30, 7);

            this.IncomingFolder     = IncomingFolder.EnsureString(WIN_Folder.GetDefaultOutputFolder());
            this.RetentionPeriodDays = WC_Func.EnsureNumberDef(RetentionPeriodDays, 0, 30, 7);
        }
    }
}
