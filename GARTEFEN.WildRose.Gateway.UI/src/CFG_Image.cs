/*
 * Binds a WGC_Image settings object to an image-settings user control. The constructor keeps the
 * object it is given and builds the designer controls. Outside design mode it then loads the
 * format choices and copies the stored values in. UI2Config later writes each control back into
 * that same object, one property per control.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WInterface;
using static GARTEFEN.WildRose.Windows.Control.WFunction.WF_Interface;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public partial class CFG_Image : UserControl, IW_ConfigUI
    {
        protected WGC_Image Config { get; private set; }

        public CFG_Image(WGC_Image config)
        {
            Config = config;
            InitializeComponent();

            if (!DesignMode)
            {
                InitializeUI();
                // Replaces designer defaults, such as the Jpg preselection, with the stored
                // values.
                Config2UI();
            }
        }

        /// <inheritdoc/>
        public void InitializeUI()
        {
            CboFormat.InitializeEnums<EW_ImageFormat>();
            // Runs after InitializeEnums so that Unknown, loaded with the other enum values, is
            // not offered as a choice.
            CboFormat.RemoveData(EW_ImageFormat.Unknown);
        }

        /// <inheritdoc/>
        public void Config2UI()
        {
            CboFormat.SelectData(Config.Format);
            DecQuality.Integer = Config.Quality;
            DecResize.Integer = Config.ResizeWidth;
            DecPPMM.Integer = Config.PixelPerMM;
            ChkKeepOrgFmt.Checked = Config.KeepOriginalFormat;
        }

        /// <inheritdoc/>
        public void UI2Config()
        {
            // Reads the selected item back as an EW_ImageFormat, the counterpart of SelectData in
            // Config2UI.
            Config.Format = CboFormat.GetSelectedData<EW_ImageFormat>();
            Config.Quality = DecQuality.Integer;
            Config.ResizeWidth = DecResize.Integer;
            Config.PixelPerMM = DecPPMM.Integer;
            Config.KeepOriginalFormat = ChkKeepOrgFmt.Checked;
        }
    }
}
