/*
 * Lets the user pick a gateway through three cascading lists: vendor, then model, then receiver
 * type. Choosing a vendor fills the model list from the factory, and choosing a model fills the
 * type list. Vendor and Model are stored as the selections change, but Type is set only when Ok
 * confirms a selected type. The caller reads these three properties after the dialog returns OK.
 */
using System.Windows.Forms;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;

namespace RENROTEC.Forms
{
    public partial class FormNewGateway : WIN_BaseForm
    {
        public EW_Vendor Vendor { get; set; }
        public EW_ReceiverType Type { get; set; }
        public string Model { get; set; } = string.Empty;

        public FormNewGateway()
        {
            InitializeComponent();
            NormalizeDesignerDpiAndRescale();

            // Only the vendor list is filled up front; the other two stay empty until a vendor is
            // chosen.
            foreach (EW_Vendor vendor in WGM_ModalityFactory.GetVendorList())
            {
                LbxVendor.AddData<EW_Vendor>(vendor.GetDescription(), vendor);
            }
        }

        private void LbxVendor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EW_Vendor vendor = LbxVendor.GetSelectedData(EW_Vendor.Unknown);
            // Unknown means no selection, which also happens while the list is cleared.
            if (vendor == EW_Vendor.Unknown) return;
            // Reselecting the current vendor returns early, so the model list and the chosen model
            // are kept.
            if (Vendor == vendor) return;
            Vendor = vendor;
            // Clearing Model makes the next model selection count as a change, even if it has the
            // same key as under the old vendor.
            Model = string.Empty;

            LbxType.Items.Clear();
            LbxModel.Items.Clear();

            // Each entry is stored with the key as its data and the name as its display text.
            foreach ((var model, var modelName) in WGM_ModalityFactory.GetModelList(Vendor))
            {
                LbxModel.AddData<string>(modelName, model);
            }
        }

        private void LbxModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string model = LbxModel.GetSelectedData<string>(string.Empty);
            if (string.IsNullOrEmpty(model)) return;
            // Returns early when the same model is chosen again, which keeps the current type list
            // and its selection.
            if (Model == model) return;
            Model = model;

            LbxType.Items.Clear();

            if (string.IsNullOrEmpty(Model)) return;
            {
                foreach (EW_ReceiverType type in WGM_ModalityFactory.GetAvailableTypes(Vendor, Model))
                {
                    LbxType.AddData<EW_ReceiverType>(type.GetDescription(), type);
                }
                // Tries to preselect RS232.
                LbxType.SelectData(EW_ReceiverType.RS232, 0);
            }
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            // None is returned when nothing is selected, for example when no model has been chosen
            // yet.
            EW_ReceiverType type = LbxType.GetSelectedData(EW_ReceiverType.None);

            if (type == EW_ReceiverType.None)
            {
                WWC_MessageBox.ShowWarning("Please select the gatewaye.");
                return;
            }

            // Type is written only here, so a cancelled dialog leaves it unchanged.
            Type = type;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, System.EventArgs e)
        {
            // Vendor and Model may already have been changed by list selections before Cancel is
            // pressed.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
