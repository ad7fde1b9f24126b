/*
 * Binds a WGC_MetaPolling settings object to a panel of controls for folder polling: interval and
 * wait seconds, a UNC folder with ID and password, two filter choices, and a bundle type with its
 * seconds. The constructor keeps the object, builds the controls, then fills the choice lists and
 * copies values into the controls, skipping both in design mode. UI2Config writes the edited
 * values back into that same object.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Extension;
using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    public partial class CFG_MetaPolling : UserControl, IW_ConfigUI
    {
        protected WGC_MetaPolling Config { get; private set; }

        public CFG_MetaPolling(WGC_MetaPolling config)
        {
            Config = config;
            InitializeComponent();

            // InitializeUI must run before Config2UI, because Config2UI selects entries in the
            // combo lists that InitializeUI fills.
            if (!DesignMode)
            {
                InitializeUI();
                Config2UI();
            }
        }

        public void InitializeUI()
        {
            foreach(var filter in Config.AvailableFilters)
                CboFilter.Items.Add(filter);

            foreach(var filter in Config.AvailableMetaFilters)
                CboMeta.Items.Add(filter);

            CboBundle.InitializeEnums<EW_BundleType>();
        }

        public void Config2UI()
        {
            DecInterval.Integer = Config.IntervalSeconds;
            DecWait.Integer = Config.CompletionSeconds;

            TxtFolder.Text = Config.UNCPath;
            TxtID.Text = Config.UserID;
            TxtPWD.Text = Config.Password;

            CboFilter.SelectText(Config.Filter, 0);
            CboMeta.SelectText(Config.MetaFilter, 0);

            CboBundle.SelectData<EW_BundleType>(Config.BundleType);
            DecBundle.Integer = Config.BundleSeconds;
        }

        public void UI2Config()
        {
            Config.IntervalSeconds = DecInterval.Integer;
            Config.CompletionSeconds = DecWait.Integer;

            Config.UNCPath = TxtFolder.Text;
            Config.UserID = TxtID.Text;
            Config.Password = TxtPWD.Text;
            // Both filters are stored as the combo's displayed text, not as an index.
            Config.Filter = CboFilter.Text;
            Config.MetaFilter = CboMeta.Text;

            Config.BundleType = CboBundle.GetSelectedData<EW_BundleType>();
            Config.BundleSeconds = DecBundle.Integer;
        }

        private void BtnFolder_Click(object sender, EventArgs e)
        {
            var path = WIN_Func.ShowFolderBrowserDialog("Select polling folder", true);
            if (string.IsNullOrEmpty(path) == false)
                TxtFolder.Text = path;
        }
    }
}
