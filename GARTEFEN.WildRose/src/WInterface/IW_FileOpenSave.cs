/*
 * Contract to save to or open from a file path, each reporting a WC_Result; deleteOnFailure
 * defaults to true.
 */
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_FileOpenSave
    {
        WC_Result SaveAsFile(string saveFilePath, bool deleteOnFailure = true);
        WC_Result OpenFromFile(string openFilePath);
    }
}
