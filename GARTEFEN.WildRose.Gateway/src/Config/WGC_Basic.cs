/*
 * Holds the gateway's identity and output settings: vendor, model, receiver type, display name,
 * backup period, debug flag and where outbound files go. ReadFromXml fills the properties from a
 * 'Gateway' child element, EnsureConfig repairs empty or out-of-range values, and WriteToXml
 * writes them back under the same keys. GetOutboundFolder turns the outbound choice into a
 * concrete folder path, or into an empty string when the path check fails.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using RENROTEC.Share;
using System.Xml;


namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_Basic : WGC_ConfigBase<WGC_Basic>
    {
        public string Model { get; set; } = "";
        public string Name { get; set; } = "";

        public int BackupPeriod { get; set; } = 7;
        public EW_Vendor Vendor { get; set; }
        public EW_ReceiverType ReceiverType { get; set; }

        public EW_OutboundType OutboundType { get; set; }
        public string OutboundFolder { get; set; } = string.Empty;
        public bool EnableDebug { get; set; } = true;

        public override string UID => "WGC_Basic";

        public override string ElementName => "Gateway";

        /// <summary>
        /// This is also the fallback display name. For example, vendor GARTEFENSolution, model
        /// Image and receiver Polling give 'GARTEFENSolution.Image.Polling'.
        /// </summary>
        public override string Summary => $"{Vendor}.{Model}.{ReceiverType}";

        public WGC_Basic() { }


        public override void EnsureConfig(object? refVal = null)
        {
            // An empty Name falls back to the Summary string.
            Name = Name.EnsureString($"{Summary}");

            // EnsureNumberDef gets bounds 0 and 30 with fallback 7, the same 7 used as the
            // property default and as the XML read default.
            BackupPeriod = WC_Func.EnsureNumberDef(BackupPeriod, 0, 30, 7);

            // A custom folder that fails the path check is dropped entirely, which resets
            // OutboundType to its default value, so the stored settings no longer point at that
            // path.
            if(OutboundType == EW_OutboundType.CustomFolder)
            {
                if (!WC_Func.IsValidPath(OutboundFolder, true))
                {
                    OutboundType = default;
                    OutboundFolder = string.Empty;
                }
            }
        }

        public override void DeepCopy(WGC_Basic source)
        {
            Vendor = source.Vendor;
            Model = source.Model;
            ReceiverType = source.ReceiverType;
            Name = source.Name;
            BackupPeriod = source.BackupPeriod;
            OutboundType = source.OutboundType;
            OutboundFolder = source.OutboundFolder;
            EnableDebug = source.EnableDebug;
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            var root = node.AddChildElement(ElementName)!;
            root.SetAttributeEnum("vendor", Vendor);
            root.SetAttribute("model", Model);
            root.SetAttributeEnum("type", ReceiverType);
            root.SetAttribute("name", Name);
            root.SetAttributeEnum("outbound", OutboundType);
            root.SetAttributeBool("enableDebug", EnableDebug);
            // BackupPeriod and OutboundFolder both use the attribute name 'value' and are told
            // apart only by the third argument, so ReadFromXml must pass the same names.
            root.SetAttributeInt("value", BackupPeriod, nameof(BackupPeriod));
            root.SetAttribute("value", OutboundFolder, nameof(OutboundFolder));
        }

        public override void ReadFromXml(XmlNode node)
        {
            var root = node.GetChildElement(ElementName);
            // Without a 'Gateway' element nothing is assigned, so every property keeps its current
            // value.
            if (root != null)
            {
                Vendor = root.GetAttributeEnum("vendor", default(EW_Vendor));
                Model = root.GetAttribute("model", null);
                ReceiverType = root.GetAttributeEnum("type", default(EW_ReceiverType));
                Name = root.GetAttribute("name", null);
                OutboundType = root.GetAttributeEnum("outbound", default(EW_OutboundType));
                EnableDebug = root.GetAttributeBool("enableDebug", false);
                BackupPeriod = root.GetAttributeInt("value", 7, nameof(BackupPeriod));
                OutboundFolder = root.GetAttribute("value", null, nameof(OutboundFolder));
            }   
        }
        
        public string GetOutboundFolder(bool ensure = true)
        {
            string outboundFolder = OutboundType switch
            {
                EW_OutboundType.GARTEFENSolution => DM_Convension.GetOutboundFolder(false),
                EW_OutboundType.CustomFolder => OutboundFolder,
                _ => string.Empty
            };

            // Whatever the source, a path that fails IsValidPath comes back as an empty string
            // rather than as the raw value.
            if (WC_Func.IsValidPath(outboundFolder, true) == false) return string.Empty;

            return outboundFolder;
        }
    }
}
