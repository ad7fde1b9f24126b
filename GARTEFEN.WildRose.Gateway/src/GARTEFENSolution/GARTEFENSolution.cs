/*
 * Registers the Image and PDF models of this vendor with the modality factory. Each is paired with
 * a delegate that builds a new model object whenever it is invoked.
 */
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Gateway.GARTEFENSolution
{
    public static class GARTEFENSolution
    {
        /// <summary>
        /// Model registration for this vendor, invoked from the factory's static constructor.
        /// </summary>
        public static void RegisterAll()
        {
            WGM_ModalityFactory.RegisterModel(
                EW_Vendor.GARTEFENSolution,
                EW_Model_GARTEFEN.Image,
                () => new GARTEFEN_Image());
            WGM_ModalityFactory.RegisterModel(
                EW_Vendor.GARTEFENSolution,
                EW_Model_GARTEFEN.PDF,
                () => new GARTEFEN_PDF());
        }
    }
}
