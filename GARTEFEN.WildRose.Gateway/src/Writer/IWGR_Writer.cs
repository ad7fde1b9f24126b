/*
 * Contract for a writer: write byte chunks, then finalize with a result, or close.
 */
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Gateway.Writer;

public interface IWGR_Writer
{
    void Close();
    void Write(byte[] data, int length);
    WC_Result Finalize(bool closeOnFail = true);
}
