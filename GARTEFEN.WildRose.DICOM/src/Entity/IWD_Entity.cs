/*
 * Contract for one DICOM attribute: its tag, a typed value, and conversion to and from DICOM
 * strings.
 */
using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Type;

namespace GARTEFEN.WildRose.DICOM.Entity;

public interface IWD_Entity
{
    public DicomTag Tag { get; }
    public IWD_Type Value { get; }
    public bool HasValue { get; }
    public void SetValue(string dicomString);
    public string GetValue();
}
