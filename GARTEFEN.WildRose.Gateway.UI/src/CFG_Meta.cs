/*
 * Binds a WGC_Meta settings object to a form of text boxes and one check box. The constructor
 * keeps the object it is given and, outside design mode, copies its codes into the controls.
 * UI2Config writes the boxes back into that same object, one property per control.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public partial class CFG_Meta : UserControl, IW_ConfigUI
    {
        /****************************************************************
         *                    Property Declarations
         *****/
        protected WGC_Meta Config { get; private set; }

        /****************************************************************
         *                     Constructors & Initialization
         *****/
        public CFG_Meta(WGC_Meta config)
        {
            // Set config
            Config = config;

            // Initialize component
            InitializeComponent();

            // Initialize UI
            if (!DesignMode)
            {
                // InitializeUI has an empty body, so Config2UI alone sets the controls here.
                InitializeUI();
                Config2UI();
            }
        }

        /// <inheritdoc/>
        public void InitializeUI()
        {

        }

        /// <inheritdoc/>
        public void Config2UI()
        {
            // A null property shows as an empty box, since TextBox.Text treats null as empty.
            TxtPrscCd.Text = Config.PrescriptionCode;
            TxtPerfDeptCd.Text = Config.PerformedDepartmentCode;
            TxtPerfRoomCd.Text = Config.PerformedRoomCode;
            TxtPerformer.Text = Config.PerformerId;
            TxtTestDevCd.Text = Config.TestDeviceCode;
            ChkKeepOrg.Checked = Config.KeepOriginal;
        }

        /// <inheritdoc/>
        public void UI2Config()
        {
            // Text is stored as typed, with no trimming or validation, so an empty box becomes an
            // empty string.
            Config.PrescriptionCode = TxtPrscCd.Text;
            Config.PerformedDepartmentCode = TxtPerfDeptCd.Text;
            Config.PerformedRoomCode = TxtPerfRoomCd.Text;
            Config.PerformerId = TxtPerformer.Text;
            Config.TestDeviceCode = TxtTestDevCd.Text;
            Config.KeepOriginal = ChkKeepOrg.Checked;
        }
    }
}
