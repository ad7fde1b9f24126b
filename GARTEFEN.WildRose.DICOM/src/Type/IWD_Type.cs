/*
 * Value-type contract: DICOM text storage, emptiness, and conversion to string or object form.
 */
namespace GARTEFEN.WildRose.DICOM.Type;

public interface IWD_Type
{
    public string Value { get; set; }
    
    public bool IsEmpty { get; }
    public void SetEmpty();

    public string ToDicomString();
    public object ToDicomObject();
    public void ParseDicomString(string dicomString);
}
