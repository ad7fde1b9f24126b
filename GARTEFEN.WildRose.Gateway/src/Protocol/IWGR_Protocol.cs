namespace GARTEFEN.WildRose.Gateway.Protocol;

/// <summary>
/// Scans incoming bytes for protocol markers and reports matches to the callback.
/// </summary>
public interface IWGR_Protocol
{
    /// <summary>
    /// Only the first length bytes of data are used.
    /// </summary>
    void Process(byte[] data, int length);

    void SetMatchCallback(IWGR_ProtocolCallback? callback = null);

    /// <summary>
    /// A copy with the same actions, no callback and nothing buffered, for one more connection.
    /// </summary>
    IWGR_Protocol Clone();
}
