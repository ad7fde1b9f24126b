/*
 * Called with the matched protocol action and the position where it was found.
 */
namespace GARTEFEN.WildRose.Gateway.Protocol;

public interface IWGR_ProtocolCallback
{
    void OnMatched(WGR_ProtocolAction action, int findPos);
}
