/*
 * Registers the COSMED QuarkCPET modality with the modality factory, binding vendor and model to a
 * constructor delegate.
 */
namespace GARTEFEN.WildRose.Gateway.AE001
{
    public static class AE001
    {
        public static void RegisterAll()
        {
            // Bind Modality To Factory
            Modality.WGM_ModalityFactory.RegisterModel<WEnum.EW_Model_COSMED>(WEnum.EW_Vendor.COSMED, WEnum.EW_Model_COSMED.QuarkCPET, () => new COSMED.COSMED_QuarkCPET());
        }
    }
}
