/*
 * Holds the PACS settings. DMW_PacsInfo describes one remote DICOM node by AE title, host and
 * port. DMW_PacsConfig groups the station's AE title, the C-FIND and C-STORE nodes and the image
 * upload options, and is stored as JSON under the relative path Config\dmw_pacsconfig.json through
 * its base class. Its DeepCopy copies the node settings into the existing objects, while Default
 * swaps in new ones.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace RENROTEC.Worklist.Pacs
{
    public class DMW_PacsInfo : IW_DeepCopy<DMW_PacsInfo>
    {
        public string AETitle { get; set; } = "";
        public string HostName { get; set; } = "";
        public int PortNo { get; set; }

        public void DeepCopy(DMW_PacsInfo source)
        {
            AETitle = source.AETitle;
            HostName = source.HostName;
            PortNo = source.PortNo;
        }
    }

    public class DMW_PacsConfig : WC_JsonConfig<DMW_PacsConfig>
    {
        private const string C_CONFIG_FILE_NAME = @"Config\dmw_pacsconfig.json";
        /// <summary>
        /// Sent as the calling AE title on every connection and as the source AE title of uploaded
        /// instances.
        /// </summary>
        public string StationName { get; set; } = "GARTEFEN-SCU";
        public DMW_PacsInfo C_FIND { get; set; } = new DMW_PacsInfo();
        public DMW_PacsInfo C_STORE { get; set; } = new DMW_PacsInfo();
        /// <summary>
        /// True sends uploads to the C_FIND node, so the default needs only one node configured.
        /// </summary>
        public bool UseSameAsCFIND { get; set; } = true;
        public bool Compression { get; set; } = true;
        public bool DicomECG { get; set; } = true;
        /// <summary>
        /// Passed to the image encoders for rendered and converted images.
        /// </summary>
        public int Quality { get; set; } = 80;
        public int ResizeWidth { get; set; } = 0;
        public bool BackupOnFailure { get; set; } = true;

        public DMW_PacsConfig() : base(C_CONFIG_FILE_NAME, true)
        {
        }

        public override void Default()
        {
            StationName = "GARTEFEN-SCU";
            C_FIND = new DMW_PacsInfo();
            C_STORE = new DMW_PacsInfo();
            UseSameAsCFIND = true;
            Compression = true;
            DicomECG = true;
            Quality = 80;
            ResizeWidth = 0;
            BackupOnFailure = true;
        }

        public override void DeepCopy(DMW_PacsConfig source)
        {
            StationName = source.StationName;
            // Copies values into the existing node objects, so anyone holding C_STORE or C_FIND
            // keeps a live reference.
            C_STORE.DeepCopy(source.C_STORE);
            C_FIND.DeepCopy(source.C_FIND);
            UseSameAsCFIND = source.UseSameAsCFIND;
            Compression = source.Compression;
            DicomECG = source.DicomECG;
            Quality = source.Quality;
            ResizeWidth = source.ResizeWidth;
            BackupOnFailure = source.BackupOnFailure;
        }

        public override void EnsureConfig()
        {
            // StationName is passed through EnsureString, with the default station title as its
            // fallback.
            StationName = StationName.EnsureString("GARTEFEN-SCU");
        }
    }
}
