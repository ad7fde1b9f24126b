/*
 * Pairs a working file path with its original name, which ToString returns.
 */
namespace GARTEFEN.WildRose.Gateway.Model
{
    public class WGM_FileItem
    {
        public string OriginalFileName { get; set; } = "";
        public string FilePath { get; set; } = "";

        public override string ToString()
        {
            return OriginalFileName;
        }
    }
}
