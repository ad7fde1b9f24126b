/*
 * Lists device models per vendor, one enum each. Every enum starts at zero, so models from
 * different vendors share numeric values, and a model number means nothing without its vendor.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_Model_GARTEFEN
    {
        Dummy = 0x0000,
        Image = 0x0001, // - JPEG 이미지 전송
        PDF = 0x0002, // - PDF 파일 전송
        DICOM = 0x0003, // - DICOM 파일 전송
    }

    /** General Electric Company */
    public enum EW_Model_GE
    {
        CAM14 = 0x0000,
        MAC800 = 0x0001,
        MAC2000 = 0x0002,
        MAC3500 = 0x0003,
        MAC5 = 0x0004,
        MAC5000 = 0x0005,
        MAC5500 = 0x0006,
        MAC7 = 0x0007,
        MACVU360 = 0x0008,
    }

    /** Philips Healthcare */
    public enum EW_Model_Philips
    {
        TC30 = 0x0000,
        TC35 = 0x0001,
        TC70 = 0x0002,
        TRIM3 = 0x0003,
    }

    /** Topcon Corporation */
    public enum EW_Model_Topcon
    {
        CT1 = 0x0000,
        CT800 = 0x0001,
    }

    /// <summary>
    /// COSMED has a single model, which is also its default zero value.
    /// </summary>
    public enum EW_Model_COSMED
    {
        QuarkCPET = 0x0000,
    }
}
