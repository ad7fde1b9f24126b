/*
 * Holds the settings for sending DICOM output: image compression, quality and resize width,
 * whether ECGs go out as DICOM, the remote and local AE titles with the remote host and port,
 * optional custom modality codes, and whether to back up on failure. Every setting is stored as a
 * 'value' attribute told apart by a name argument, and ReadFromXml uses the same names as
 * WriteToXml. EnsureConfig bounds Quality, passes RemoteHost through EnsureHostName and restores a
 * blank local AE title.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using System.Xml;


namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_DICOM : WGC_ConfigBase<WGC_DICOM>
    {
        public override string UID => "WGC_DICOM";

        public override string ElementName => "DICOM";

        public bool Compression { get; set; } = true;
        public bool DicomECG { get; set; } = true;
        public int Quality { get; set; } = 80;
        public int ResizeWidth { get; set; }

        public string RemoteAE { get; set; } = "";
        public string RemoteHost { get; set; } = "";
        public int RemotePort { get; set; }
        public string LocalAE { get; set; } = "GARTEFEN-SCU";

        public bool UseCustomModality { get; set; }
        public string ModalitySC { get; set; } = "SC";
        public string ModalityECG { get; set; } = "ECG";
        public bool BackupOnFailure { get; set; } = true;
        
        /// <summary>
        /// For example, RemoteAE 'PACS', host 'pacs-host' and port 104 give 'PACS|pacs-host#104'.
        /// </summary>
        public override string Summary => $"{RemoteAE}|{RemoteHost}#{RemotePort}";


        public WGC_DICOM() { }

        public override void EnsureConfig(object? refVal= null)
        {
            // EnsureNumberDef holds Quality to 50–100 with 80 as the fallback, which matches the
            // property default and the XML read default.
            Quality = WC_Func.EnsureNumberDef(Quality, 50, 100, 80);
            RemoteHost = RemoteHost.EnsureHostName();
            // An empty local AE title falls back to GARTEFEN-SCU.
            LocalAE = LocalAE.EnsureString($"GARTEFEN-SCU");
        }

        /// <summary>
        /// Copies every setting one by one. A property added to this class must also be added here,
        /// in WriteToXml and in ReadFromXml, or it is lost on container Clone and on save.
        /// </summary>
        public override void DeepCopy(WGC_DICOM source)
        {
            Compression = source.Compression;
            DicomECG = source.DicomECG;
            Quality = source.Quality;
            ResizeWidth = source.ResizeWidth;
            RemoteAE = source.RemoteAE;
            RemoteHost = source.RemoteHost;
            RemotePort = source.RemotePort;
            LocalAE = source.LocalAE;
            UseCustomModality = source.UseCustomModality;
            ModalitySC = source.ModalitySC;
            ModalityECG = source.ModalityECG;
            BackupOnFailure = source.BackupOnFailure;
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            var root = node.AddChildElement(ElementName)!;
            root.SetAttributeBool("value", Compression, nameof(Compression));
            root.SetAttributeBool("value", DicomECG, nameof(DicomECG));
            root.SetAttributeInt("value", Quality, nameof(Quality));
            root.SetAttributeInt("value", ResizeWidth, nameof(ResizeWidth));
            root.SetAttribute("value", RemoteAE, nameof(RemoteAE));
            root.SetAttribute("value", RemoteHost, nameof(RemoteHost));
            root.SetAttributeInt("value", RemotePort, nameof(RemotePort));
            root.SetAttribute("value", LocalAE, nameof(LocalAE));
            // This flag is stored under 'CustomModality' rather than its property name, and
            // ReadFromXml reads the same key.
            root.SetAttributeBool("value", UseCustomModality, "CustomModality");
            root.SetAttribute("value", ModalitySC, nameof(ModalitySC));
            root.SetAttribute("value", ModalityECG, nameof(ModalityECG));
            root.SetAttributeBool("value", BackupOnFailure, nameof(BackupOnFailure));
        }

        public override void ReadFromXml(XmlNode node)
        {
            var root = node.GetChildElement(ElementName);
            // With no 'DICOM' element, the properties keep whatever values they already had.
            if (root != null)
            {
                Compression = root.GetAttributeBool("value", true, nameof(Compression));
                DicomECG = root.GetAttributeBool("value", false, nameof(DicomECG));
                Quality = root.GetAttributeInt("value", 80, nameof(Quality));
                ResizeWidth = root.GetAttributeInt("value", 0, nameof(ResizeWidth));
                RemoteAE= root.GetAttribute("value", "", nameof(RemoteAE));
                RemoteHost = root.GetAttribute("value", "", nameof(RemoteHost));
                RemotePort = root.GetAttributeInt("value", 0, nameof(RemotePort));
                // A missing LocalAE reads as empty; EnsureConfig then restores GARTEFEN-SCU.
                LocalAE = root.GetAttribute("value", "", nameof(LocalAE));
                UseCustomModality = root.GetAttributeBool("value", false, "CustomModality");
                // Missing modality codes fall back to 'SC' and 'ECG', the same values as the
                // property initialisers.
                ModalitySC = root.GetAttribute("value", "SC", nameof(ModalitySC));
                ModalityECG = root.GetAttribute("value", "ECG", nameof(ModalityECG));
                BackupOnFailure = root.GetAttributeBool("value", true, nameof(BackupOnFailure));
            }
        }
    }
}
