/*
 * Identifies which patient or test metadata field a parsed value fills; the members after None
 * count up from one, with PatientID as 1.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_MetaItem
    {
        None = 0x0000, // - 일반 텍스트
        PatientID,
        PatientName,
        AccessionNumber,
        TestDateTime,
        PrescriptionCode,
        PerformedDepartmentCode,
        PerformedRoomCode,
        PerformerID,
        TestDeviceCode,
    }
}
