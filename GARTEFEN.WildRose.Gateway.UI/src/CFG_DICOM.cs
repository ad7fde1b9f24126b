/*
 * Binds a DICOM settings object to the form's controls for image generation, transmission and
 * modality codes. The constructor keeps the settings, builds the controls, then copies settings
 * into them via Config2UI; UI2Config writes control values back into the same object. The Echo
 * button tests a connection built from the current, unsaved field values. UpdateModalityUI keeps
 * the modality fields enabled in step with the check boxes.
 */
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Control;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public partial class CFG_DICOM : UserControl, IW_ConfigUI
    {
        /// <summary>
        /// Set once in the constructor; Config2UI and UI2Config both work on this same instance, so
        /// the caller sees edits after UI2Config.
        /// </summary>
        protected WGC_DICOM Config { get; private set; }

        public CFG_DICOM(WGC_DICOM config)
        {
            Config = config;

            InitializeComponent();

            // Loading is skipped when DesignMode is true; otherwise Config must be non-null, since
            // Config2UI reads it.
            if (!DesignMode)
            {
                InitializeUI();
                Config2UI();
            }
        }

        public void InitializeUI()
        {
        }

        public void Config2UI()
        {
            DecQuality.Integer = Config.Quality;
            DecResize.Integer = Config.ResizeWidth;
            ChkDicomECG.Checked = Config.DicomECG;
            ChkCompress.Checked = Config.Compression;
            TxtRemoteAE.Text = Config.RemoteAE;
            TxtRemoteHost.Text = Config.RemoteHost;
            DecRemotePort.Integer = Config.RemotePort;
            TxtLocalAE.Text = Config.LocalAE;
            ChkBackup.Checked = Config.BackupOnFailure;
            ChkCustomModality.Checked = Config.UseCustomModality;
            TxtModalitySC.Text = Config.ModalitySC;
            TxtModalityECG.Text = Config.ModalityECG;
            // Setting ChkCustomModality.Checked raises CheckedChanged only when the value changes,
            // so this call still syncs the enabled states when it stays false.
            UpdateModalityUI();
        }

        public void UI2Config()
        {
            Config.Quality = DecQuality.Integer;
            Config.ResizeWidth = DecResize.Integer;
            Config.DicomECG = ChkDicomECG.Checked;
            Config.Compression = ChkCompress.Checked;
            Config.RemoteAE = TxtRemoteAE.Text;
            // The host text goes through EnsureHostName before storing; both modality codes are
            // stored even while their boxes are disabled.
            Config.RemoteHost = TxtRemoteHost.Text.EnsureHostName();
            Config.RemotePort = DecRemotePort.Integer;
            Config.LocalAE = TxtLocalAE.Text;
            Config.BackupOnFailure = ChkBackup.Checked;
            Config.UseCustomModality = ChkCustomModality.Checked;
            Config.ModalitySC = TxtModalitySC.Text;
            Config.ModalityECG = TxtModalityECG.Text;
        }

        private void BtnEcho_Click(object sender, EventArgs e)
        {
            var ci = new WD_ConnectionInfo()
            {
                RemoteAE = TxtRemoteAE.Text,
                RemoteHost = TxtRemoteHost.Text.EnsureHostName(),
                RemotePort = DecRemotePort.Integer,
                LocalAE = TxtLocalAE.Text
            };

            // A port of 0, the field's default, fails this check, as does any blank host or AE
            // title.
            if (string.IsNullOrEmpty(ci.RemoteHost) || string.IsNullOrEmpty(ci.RemoteAE) || ci.RemotePort <= 0 || string.IsNullOrEmpty(ci.LocalAE))
            {
                WWC_MessageBox.ShowError("Please input valid connection information.");
                return;
            }

            WC_Result result = WD_DicomSCU.TryEcho(ci);
            if (result.IsSuccess)
                WWC_MessageBox.ShowInformation("Echo Succeeded.");
            else
                WWC_MessageBox.ShowError(result.ErrorMessage);
        }

        private void ChkCustomModality_CheckedChanged(object sender, EventArgs e)
        {
            UpdateModalityUI();
        }

        private void UpdateModalityUI()
        {
            LbModalitySC.Enabled = ChkCustomModality.Checked;
            LbModalityECG.Enabled = ChkCustomModality.Checked;
            TxtModalitySC.Enabled = ChkCustomModality.Checked;
            // The ECG code box needs both boxes ticked; this runs only from Config2UI and the
            // custom-modality handler.
            TxtModalityECG.Enabled = ChkCustomModality.Checked && ChkDicomECG.Checked;
        }
    }
}
