/*
 * Collects written bytes in a MemoryStream created on the first non-empty Write; Finalize only
 * checks that something was written, and Close releases the stream so the next Write starts empty.
 */
namespace GARTEFEN.WildRose.Gateway.Writer
{
    using GARTEFEN.WildRose.WClass;
    using System;
    using System.IO;

    /// <summary>
    /// 메모리에 기록
    /// </summary>
    public class WGR_MemoryWriter : IWGR_Writer
    {
        private MemoryStream? _Stream;

        public void Close()
        {
            _Stream?.Close();
            _Stream = null;
        }

        public void Write(Byte[] data, Int32 length)
        {
            // Non-positive lengths are ignored and create no stream.
            if (length > 0)
            {
                if (_Stream == null) { _Stream = new MemoryStream(); }
                _Stream.Write(data, 0, length);
            }
        }

        public WC_Result Finalize(Boolean closeOnFail = true)
        {
            // Fails when no bytes have been written since construction or since the last Close.
            if (_Stream == null) { return WC_Result.Fail("No stream to finalize."); }
            return WC_Result.Ok();
        }
    }
}
