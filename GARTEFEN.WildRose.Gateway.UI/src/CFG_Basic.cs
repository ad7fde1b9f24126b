using System;
using System.Windows.Forms;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    /// <summary>
    /// Basic gateway configuration user interface
    /// </summary>
    public partial class CFG_Basic : UserControl, IW_ConfigUI
    {
        #region Property

        /// <summary>
        /// Configuration data
        /// </summary>
        protected WGC_Basic Config { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Configuration data</param>
        public CFG_Basic(WGC_Basic config)
        {
            //=====================================================//
            // User control component initialize
            //   1. Set configuration data
            //   2. Initialize component
            //=====================================================//
            this.Config = config;
            InitializeComponent();

            //=====================================================//
            // Do not execute the code below and display it as a design in VS.
            //=====================================================//
            if (this.DesignMode == false)
            {
                // Runs after InitializeComponent because it fills controls that only exist once
                // that call has created them.
                InitializeUI();
                // Must follow InitializeUI so the combo already holds the enum items that
                // Config2UI selects from.
                Config2UI();
            }
        }

        #endregion

        #region Method => Interface

        /// <summary>
        /// Initialize UI
        /// </summary>
        public void InitializeUI()
        {
            //=====================================================//
            // Common
            //=====================================================//
            LbGateway.Text = Config.Summary;

            //=====================================================//
            // Gateway Setting
            //   1. Add enum list to ComboBox
            //=====================================================//
            CboOutboundTp.InitializeEnums<EW_OutboundType>();
        }

        /// <summary>
        /// Convert Config to UI; display setting values in UI
        /// </summary>
        public void Config2UI()
        {
            //=====================================================//
            // Common
            //=====================================================//
            TxtName.Text = Config.Name;
            DecPeriod.Integer = Config.BackupPeriod;

            //=====================================================//
            // Gateway Setting
            //=====================================================//
            CboOutboundTp.SelectData(Config.OutboundType, -1);
            TxtFolder.Text = Config.OutboundFolder;

            //=====================================================//
            // UI direct update
            //=====================================================//
            UpdateOutboundUI(Config.OutboundType);
        }

        /// <summary>
        /// Convert UI to Config; save setting value for UI
        /// </summary>
        public void UI2Config()
        {
            //=====================================================//
            // Common
            //=====================================================//
            Config.Name = TxtName.Text;
            Config.BackupPeriod = DecPeriod.Integer;

            //=====================================================//
            // Gateway Setting
            //=====================================================//
            Config.OutboundType = CboOutboundTp.GetSelectedData(EW_OutboundType.None);
            // The folder is saved even when the type is not CustomFolder, so a path entered earlier is
            // kept while its field is hidden.
            Config.OutboundFolder = TxtFolder.Text;
        }
        #endregion

        #region Event
        
        /// <summary>
        /// With no item selected the type falls back to None, which hides the folder controls.
        /// </summary>
        private void CboOutboundTp_SelectedIndexChanged(object sender, EventArgs e)
        {
            //=====================================================//
            // 1. Outbound Type에 따른 UI 업데이트
            //=====================================================//
            var tp = CboOutboundTp.GetSelectedData(EW_OutboundType.None);
            UpdateOutboundUI(tp);
        }

        /// <summary>
        /// Sets only the text box; Config is not touched until UI2Config runs.
        /// </summary>
        private void BtnFolder_Click(object sender, EventArgs e)
        {
            //=====================================================//
            // 1. Open dialog to select outbound folder
            //=====================================================//
            var path = WIN_Func.ShowFolderBrowserDialog("Select outbound folder", true);

            //=====================================================//
            // 2. Set selected folder path to textbox
            //=====================================================//
            if (!string.IsNullOrEmpty(path))
            {
                // An empty result, as from a cancelled dialog, leaves the current path unchanged.
                TxtFolder.Text = path;
            }
        }
        #endregion


        #region Method


        /// <summary>
        /// The label, text box and browse button show only for CustomFolder; every other type, None
        /// included, hides all three. Hiding does not clear TxtFolder, so switching back restores
        /// the earlier path.
        /// </summary>
        private void UpdateOutboundUI(EW_OutboundType type)
        {
            LbFolder.Visible = type == EW_OutboundType.CustomFolder;
            TxtFolder.Visible = type == EW_OutboundType.CustomFolder;
            BtnFolder.Visible = type == EW_OutboundType.CustomFolder;
        }
        #endregion
    }
}
