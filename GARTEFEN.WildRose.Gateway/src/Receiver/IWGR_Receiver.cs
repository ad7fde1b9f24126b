/*
 * Contract for a gateway receiver: it holds a config container, takes a parser, parses sources,
 * and starts and stops the gateway under an optional external token.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Gateway.Receiver;

public interface IWGR_Receiver : IW_FileOpenSave
{
    WGC_ConfigContainer ConfigContainer { get; }

    void SetParser(IWG_Parser parset);
    void Parsing(object source);
    void EnsureConfig();
    void StartGateway(CancellationToken? externalToken);
    void StopGateway();
}
