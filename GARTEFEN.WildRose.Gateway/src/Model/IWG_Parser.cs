/*
 * Contract for a parser that takes sources, uses an injected config container, refreshes it and
 * can be cancelled.
 */
using GARTEFEN.WildRose.Gateway.Config;

namespace GARTEFEN.WildRose.Gateway.Model;

public interface IWG_Parser
{
    string BackupSubFolder { get; set; }

    void AddSource(object source);
    void InjectConfigContainer(WGC_ConfigContainer container);
    void RefreshConfigContainer();
    void Cancel();
}
