/*
 * Pairs a source file collection with a metadata one, both starting empty.
 */
using GARTEFEN.WildRose.Gateway.Config;

namespace GARTEFEN.WildRose.Gateway.Model
{
    public class WGM_BundleSource
    {
        public WGM_FileCollection Source { get; private set; } = new();
        public WGM_FileCollection Meta { get; private set; } = new();
    }
}
