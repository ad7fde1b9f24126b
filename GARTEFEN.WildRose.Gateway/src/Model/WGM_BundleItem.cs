/*
 * Tracks a named bundle of files and when it last changed, so callers can spot bundles that have
 * gone quiet.
 */
using GARTEFEN.WildRose.Gateway.Config;

namespace GARTEFEN.WildRose.Gateway.Model
{
    public class WGM_BundleItem
    {
        public WGM_BundleItem(EW_BundleType type, string name)
        {
            Type = type;
            Name = name;
            Files = new WGM_FileCollection();
            LastUpdate = DateTime.Now;
        }
        public EW_BundleType Type { get; }
        public string Name { get; }

        public WGM_FileCollection Files { get; }
        public DateTime LastUpdate { get; set; }

        public void UpdateLast()
        {
            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// The comparison is strictly greater: with a limit of 30, an item exactly 30 seconds old
        /// still counts as active.
        /// </summary>
        public bool IsInactivity(int limitSeconds)
        {
            return (DateTime.Now - LastUpdate).TotalSeconds > limitSeconds;
        }
    }
}
