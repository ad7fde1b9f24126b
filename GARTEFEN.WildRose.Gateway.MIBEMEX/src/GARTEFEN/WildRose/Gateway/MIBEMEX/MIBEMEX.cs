/*
 * Registers the GE models with the shared modality factory, nine in all. Each entry is keyed by
 * vendor GE plus a model enum value and carries a delegate that builds the matching model class.
 * The entries exist only after RegisterAll has been called.
 */
using GARTEFEN.WildRose.Gateway.MIBEMEX.GE;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Gateway.MIBEMEX
{
    public static class MIBEMEX
    {
        /// <summary>
        /// GARTEFEN.WildRose.Gateway.MIBEMEX 모듈의 모든 모델 클래스를 WGM_ModalityFactory에 등록합니다.
        /// </summary>
        public static void RegisterAll()
        {
            // The lambdas build nothing here; a model object is created only when the factory
            // invokes the delegate, and each invocation makes a new one.
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.CAM14, () => new GE_CAM14());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC2000, () => new GE_MAC2000());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC3500, () => new GE_MAC3500());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC5000, () => new GE_MAC5000());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC5, () => new GE_MAC5());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC5500, () => new GE_MAC5500());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC7, () => new GE_MAC7());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MAC800, () => new GE_MAC800());
            WGM_ModalityFactory.RegisterModel(EW_Vendor.GE, EW_Model_GE.MACVU360, () => new GE_MACVU360());
        }
    }
}
