/*
 * A settings panel that edits the ECG options of a configuration object given to its constructor.
 * The constructor keeps that object, builds the controls, and outside design mode first loads each
 * combo box with its enum values and then selects the stored values. Config2UI copies values into
 * the controls, and UI2Config copies them back, but only when it is called.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public partial class CFG_ECG : UserControl, IW_ConfigUI
    {
        /// <summary>
        /// Set only in the constructor; UI2Config assigns into this same object, so the caller's
        /// instance receives the edits.
        /// </summary>
        protected WGC_ECG Config { get; private set; }

        public CFG_ECG(WGC_ECG config)
        {
            Config = config;
            InitializeComponent();

            // InitializeUI must run before Config2UI, because selecting a value needs the items to
            // be loaded already.
            if (!DesignMode)
            {
                InitializeUI();
                Config2UI();
            }
        }

        public void InitializeUI()
        {
            CboStock.InitializeEnums<EW_ECGDesign>();
            CboSpeed.InitializeEnums<EW_ECGSpeed>();
            // Limb and chest each get their own list from the same gain enum.
            CboLimb.InitializeEnums<EW_ECGGain>();
            CboChest.InitializeEnums<EW_ECGGain>();
            CboRh1.InitializeEnums<EW_ECGLead>();
            // Rhythm boxes offer single leads only, so Unknown is taken out after loading.
            CboRh1.RemoveData<EW_ECGLead>(EW_ECGLead.Unknown);
            CboRh2.InitializeEnums<EW_ECGLead>();
            CboRh2.RemoveData<EW_ECGLead>(EW_ECGLead.Unknown);
            CboRh3.InitializeEnums<EW_ECGLead>();
            CboRh3.RemoveData<EW_ECGLead>(EW_ECGLead.Unknown);
        }

        public void Config2UI()
        {
            CboStock.SelectData(Config.ECGDesign);
            // The custom path is copied as plain text and is not checked here.
            TxtCustom.Text = Config.CustomDesign;
            CboSpeed.SelectData(Config.Speed);
            CboLimb.SelectData(Config.LimbGain);
            CboChest.SelectData(Config.ChestGain);
            CboRh1.SelectData(Config.RhythmCh1);
            CboRh2.SelectData(Config.RhythmCh2);
            CboRh3.SelectData(Config.RhythmCh3);
        }

        public void UI2Config()
        {
            // The argument is what gets written when the box gives no selection, here GARTEFEN_3Ch1Rh,
            // Speed25, Gain10, I, II and V1.
            Config.ECGDesign = CboStock.GetSelectedData<EW_ECGDesign>(EW_ECGDesign.GARTEFEN_3Ch1Rh);
            Config.CustomDesign = TxtCustom.Text;
            Config.Speed = CboSpeed.GetSelectedData<EW_ECGSpeed>(EW_ECGSpeed.Speed25);
            Config.LimbGain = CboLimb.GetSelectedData<EW_ECGGain>(EW_ECGGain.Gain10);
            Config.ChestGain = CboChest.GetSelectedData<EW_ECGGain>(EW_ECGGain.Gain10);
            Config.RhythmCh1 = CboRh1.GetSelectedData<EW_ECGLead>(EW_ECGLead.I);
            Config.RhythmCh2 = CboRh2.GetSelectedData<EW_ECGLead>(EW_ECGLead.II);
            Config.RhythmCh3 = CboRh3.GetSelectedData<EW_ECGLead>(EW_ECGLead.V1);
        }

        /// <summary>
        /// Fills only the text box with the chosen path; Cancel leaves it unchanged, and Config is
        /// not written until UI2Config runs.
        /// </summary>
        private void BtnCustom_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog()
            {
                Title = "Select desing script file",
                Filter = "GARTEFEN desing script files (*.eds)|*.eds",
                Multiselect = false
            };
            if (dialog.ShowDialog() == DialogResult.OK)
                TxtCustom.Text = dialog.FileName;
        }
    }
}
