/*
 * Edits the DM_Config handed in by the caller through a modal settings dialog. The constructor
 * builds the controls, disables the service-mode and realtime-logging options in trial mode, fills
 * the log level list, and then copies the config into the controls with Config2UI. Ok checks that
 * the backup folder is writable, copies the controls back with UI2Config, saves, and closes with
 * OK. Cancel closes without writing anything.
 */
#pragma warning disable IDE1006
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Share;
using Microsoft.Extensions.Logging;

namespace RENROTEC.Forms
{
	/// <summary>
	/// 설정 화면 (Service/Console 모드, 로그, 자동보관)
	/// </summary>
	public partial class FormSetting : WIN_BaseForm
	{
        /// <summary>
        /// 설정 정보
        /// </summary>
        private DM_Config _Config;

        /// <summary>
        /// 설정 화면
        /// </summary>
        /// <param name="config">설정 정보</param>
        public FormSetting(DM_Config config)
		{
			_Config = config;

			InitializeComponent();

            NormalizeDesignerDpiAndRescale();

            //
            // 화면 접근통제
            //

            if (DM_Common.IsTrial)
            {
                // Service 모드 관련
                RdoModeService.Enabled = false;
                ChkAutoStart.Enabled = false;

                // 실시간 로그
                ChkRTL.Enabled = false;

            }

            //
            // 로그 레벨
            //

            CboLogLevel.InitializeEnums<LogLevel>();
            CboLogLevel.RemoveData(LogLevel.None); // 혹시 모를 None (로깅 중지) 을 방지하기 위해

			// Config2UI runs last, so the combo box already holds the LogLevel items when
			// SelectData picks the saved level.
			Config2UI();
		}

        /// <summary>
        /// 설정 > UI
        /// </summary>
        private void Config2UI()
        {
            RdoModeService.Checked = _Config.IsServiceMode;
            // Both radio buttons are set from separate flags, but UI2Config writes back only
            // IsServiceMode; this form never assigns IsConsoleMode.
            RdoModeConsole.Checked = _Config.IsConsoleMode;
            ChkRTL.Checked = _Config.RealTimeLogging;
            ChkAutoStart.Checked = _Config.AutoStart;

            //
            // CSV/Log
            //

            CboLogLevel.SelectData(_Config.LogLevel);
            DecLogDays.Integer = _Config.LogPeriodDays;

            //
            // 자동보관
            //

            TxtBkupFolder.Text = _Config.BackupFolder;
            DecBkupDays.Integer = _Config.BackupPeriodDays;
        }

        /// <summary>
        /// UI > 설정
        /// </summary>
        private void UI2Config()
        {
            _Config.IsServiceMode = RdoModeService.Checked;
            _Config.RealTimeLogging = ChkRTL.Checked;
            _Config.AutoStart = ChkAutoStart.Checked;

            //
            // CSV/Log
            //

            _Config.LogLevel = CboLogLevel.GetSelectedData(LogLevel.Information);
            _Config.LogPeriodDays = DecLogDays.Integer;

            //
            // 자동보관
            //

            _Config.BackupFolder = TxtBkupFolder.Text;
            _Config.BackupPeriodDays = DecBkupDays.Integer;
        }

        #region " 버튼 이벤트 "

        /// <summary>
        /// Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The folder is checked before UI2Config runs. If the check fails, _Config is
            // unchanged and the dialog stays open for correction.
            var result = WIN_Folder.CheckWritePermission(TxtBkupFolder.Text);
            if (result.IsFailed)
            {
                WWC_MessageBox.ShowError("Backup folder is invalid:\r\n" + result.ErrorMessage);
                return;
            }

            UI2Config();
            // The config is saved before DialogResult is set, so OK is reported only after Save
            // has been reached.
            _Config.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // UI2Config runs only from Ok, so cancelling leaves every _Config value as it was,
            // even if controls were edited.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 자동보관 폴더 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBkupFolder_Click(object sender, EventArgs e)
        {
            string folder = WIN_Func.ShowFolderBrowserDialog("Select backup folder", true);
            // A null or empty result, such as a cancelled dialog, keeps the current folder text.
            if (string.IsNullOrEmpty(folder) == false)
            {
                TxtBkupFolder.Text = folder;
            }
        }
        #endregion
    }
}
#pragma warning restore
