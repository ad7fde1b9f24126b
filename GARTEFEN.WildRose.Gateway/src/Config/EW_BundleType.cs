/*
 * Names five bundle kinds, with None as the first and default value.
 */
namespace GARTEFEN.WildRose.Gateway.Config;

public enum EW_BundleType
{
    None,
    Time,
    Similar,
    Folder,
    Same
}
