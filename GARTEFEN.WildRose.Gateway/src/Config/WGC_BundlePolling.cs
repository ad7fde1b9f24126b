/*
 * Describes how a bundle receiver polls a folder: the bundle type and waits, the polling interval,
 * the share path with its credentials, and the chosen file filter. The modality fills
 * AvailableFilters through SetAvailableFilters when it builds the receiver. DeepCopy copies that
 * list, but unlike the other settings it is never written to or read from XML. EnsureConfig keeps
 * the three timing values inside fixed ranges, and Password goes through the crypto attribute
 * helpers.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using System.Xml;


namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_BundlePolling : WGC_ConfigBase<WGC_BundlePolling>
    {
        public EW_BundleType BundleType { get; set; }
        public int BundleSeconds { get; set; } = 5;

        public int CompletionSeconds { get; set; }

        public int IntervalSeconds { get; set; } = 5;

        public string UNCPath { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Password { get; set; } = "";
        public string Filter { get; set; } = "";
        /// <summary>
        /// These are the choices offered for Filter. Filter itself is a separate string, and this
        /// class does not check it against the list.
        /// </summary>
        public List<string> AvailableFilters { get; set; } = [];

        public override string UID => "WGC_BundlePolling";

        public override string ElementName => "Bundle";

        public override string Summary => $"{BundleType}|{BundleSeconds.ToIntervalString()}|{IntervalSeconds.ToIntervalString()}|{UNCPath}";

        public WGC_BundlePolling() { }


        public override void EnsureConfig(object? refVal = null)
        {
            // The ranges passed to EnsureNumberDef are 1 to 600 seconds for the bundle wait, 0 to
            // 60 for the completion wait, and 1 to 86400 (one day) for the polling interval, with
            // 5, 0 and 5 as fallbacks.
            BundleSeconds = WC_Func.EnsureNumberDef(BundleSeconds, 1, 600, 5);
            CompletionSeconds = WC_Func.EnsureNumberDef(CompletionSeconds, 0, 60, 0);
            IntervalSeconds = WC_Func.EnsureNumberDef(IntervalSeconds, 1, 86400, 5);
        }

        public override void DeepCopy(WGC_BundlePolling source)
        {
            BundleType = source.BundleType;
            BundleSeconds = source.BundleSeconds;
            CompletionSeconds = source.CompletionSeconds;
            IntervalSeconds = source.IntervalSeconds;
            UNCPath = source.UNCPath;
            UserID = source.UserID;
            Password = source.Password;
            Filter = source.Filter;
            // The collection expression builds a new list, so later changes to either object's
            // filters do not reach the other.
            AvailableFilters = [.. source.AvailableFilters];
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            var root = node.AddChildElement(ElementName)!;
            root.SetAttributeEnum("type", BundleType);
            root.SetAttributeInt("bundleWait", BundleSeconds);
            root.SetAttributeInt("completionWait", CompletionSeconds);
            root.SetAttributeInt("interval", IntervalSeconds);
            root.SetAttribute("value", UNCPath, nameof(UNCPath));
            root.SetAttribute("value", UserID, nameof(UserID));
            // Password is written and read through the Crypto variants of the attribute helpers,
            // keyed 'Password' just as the plain strings are keyed by their names.
            root.SetAttributeCrypto("value", Password, nameof(Password));
            root.SetAttribute("value", Filter, nameof(Filter));
        }

        public override void ReadFromXml(XmlNode node)
        {
            var root = node.GetChildElement(ElementName);
            if(root != null)
            {
                BundleType= root.GetAttributeEnum<EW_BundleType>("type", EW_BundleType.Time);
                BundleSeconds = root.GetAttributeInt("bundleWait", 5);
                CompletionSeconds = root.GetAttributeInt("completionWait");
                IntervalSeconds = root.GetAttributeInt("interval", 5);
                UNCPath = root.GetAttribute("value", "", nameof(UNCPath));
                UserID = root.GetAttribute("value", "", nameof(UserID));
                Password = root.GetAttributeCrypto("value", "", nameof(Password));
                Filter= root.GetAttribute("value","", nameof(Filter));
            }
        }

        public void SetAvailableFilters(string strFilters)
        {
            // Clearing first makes each call replace the list rather than append to it.
            AvailableFilters.Clear();

            // Splits on '|', trims each piece and drops empty ones. For example, ' *.jpg | |*.png'
            // gives '*.jpg' and '*.png'.
            string[] fs = strFilters.Split('|').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
            foreach (string f in fs) AvailableFilters.Add(f);
        }


    }
}
