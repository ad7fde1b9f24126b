/*
 * Contract to write to and read from a stream, each returning a WC_Result.
 */
using GARTEFEN.WildRose.WClass;
using System.IO;

namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_StreamReadWrite
    {
        WC_Result WriteToStream(Stream stream);
        WC_Result ReadFromStream(Stream stream);
    }
}
