/*
 * Registers five device models with the modality factory: four Philips models and one Topcon
 * model. Each registration pairs a vendor and a model value with a delegate that builds a new
 * modality object every time it is invoked. Until RegisterAll runs, the factory holds none of
 * these five models.
 */
using GARTEFEN.WildRose.Gateway.PT001.Philips;
using GARTEFEN.WildRose.Gateway.PT001.Topcon;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Gateway.PT001
{
    public static class PT001
    {
        public static void RegisterAll()
        {
            Modality.WGM_ModalityFactory.RegisterModel<EW_Model_Philips>(
                EW_Vendor.Philips, EW_Model_Philips.TC30, () => new Philips_TC30());
            Modality.WGM_ModalityFactory.RegisterModel<EW_Model_Philips>(
                EW_Vendor.Philips, EW_Model_Philips.TC35, () => new Philips_TC35());
            Modality.WGM_ModalityFactory.RegisterModel<EW_Model_Philips>(
                EW_Vendor.Philips, EW_Model_Philips.TC70, () => new Philips_TC70());
            Modality.WGM_ModalityFactory.RegisterModel<EW_Model_Philips>(
                EW_Vendor.Philips, EW_Model_Philips.TRIM3, () => new Philips_TRIM3());

            // The Topcon registration uses a separate generic argument, EW_Model_Topcon, because
            // its model enum is a different type from the Philips one.
            Modality.WGM_ModalityFactory.RegisterModel<EW_Model_Topcon>(
                EW_Vendor.Topcon, EW_Model_Topcon.CT800, () => new Topcon_CT800());
        }
    }
}
