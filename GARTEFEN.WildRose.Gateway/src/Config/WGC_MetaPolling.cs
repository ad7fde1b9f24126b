/*
 * Holds the settings for polling a folder path with two filters, Filter and MetaFilter, plus a
 * bundle type and bundle wait, the poll interval and credentials. ReadFromXml and WriteToXml
 * round-trip these under a "MetaBundle" element, and EnsureConfig pulls the three second counts
 * into range. DeepCopy also copies the two filter lists. XML does not carry those lists;
 * SetAvailableFilters and SetAvailableMetaFilters fill them.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_MetaPolling : WGC_ConfigBase<WGC_MetaPolling>
    {
        #region WGC_ConfigBase implementation
        public override string UID { get; } = "WGC_MetaPolling";
        public override string ElementName { get; } = "MetaBundle";

        /// <summary>
        /// The order is bundle type, bundle wait, poll interval and path, separated by '|'. Both
        /// second counts pass through WC_Func.ToIntervalString.
        /// </summary>
        public override string Summary => $"{BundleType}|{WC_Func.ToIntervalString(BundleSeconds)}|{WC_Func.ToIntervalString(IntervalSeconds)}|{UNCPath}";
        #endregion

        public EW_BundleType BundleType { get; set; } = EW_BundleType.Same;
        /// <summary>
        /// Unlike the other two counts this may be 0, because EnsureConfig uses 0 as both the lower
        /// bound and the fallback.
        /// </summary>
        public int CompletionSeconds { get; set; } = 0;



        public int BundleSeconds { get; set; } = 5;
        public int IntervalSeconds { get; set; } = 5;
        public string UNCPath { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Password { get; set; } = "";
        public string Filter { get; set; } = "";
        public List<string> AvailableFilters { get; set; } = new List<string>();
        public string MetaFilter { get; set; } = "";
        public List<string> AvailableMetaFilters { get; set; } = new List<string>();


        //----------------------------------------------------------
        //== Public Method
        //----------------------------------------------------------
        public override void EnsureConfig(object? refVal = null)
        {
            // The bounds, with fallbacks in brackets, are: bundle wait 1 to 600 (5), completion
            // wait 0 to 60 (0), interval 1 to 86400 (5). The three calls are independent, so their
            // order does not matter.
            BundleSeconds = WC_Func.EnsureNumberDef(BundleSeconds, 1, 600, 5);
            CompletionSeconds = WC_Func.EnsureNumberDef(CompletionSeconds, 0, 60, 0);
            IntervalSeconds = WC_Func.EnsureNumberDef(IntervalSeconds, 1, 86400, 5);
        }


        public override void DeepCopy(WGC_MetaPolling source)
        {
            BundleType = source.BundleType;
            BundleSeconds = source.BundleSeconds;
            CompletionSeconds = source.CompletionSeconds;
            IntervalSeconds = source.IntervalSeconds;
            UNCPath = source.UNCPath;
            UserID = source.UserID;
            Password = source.Password;
            Filter = source.Filter;
            // ToList gives each filter list its own copy, so changing one instance's lists leaves
            // the other's untouched.
            AvailableFilters = source.AvailableFilters.ToList();
            MetaFilter = source.MetaFilter;
            AvailableMetaFilters = source.AvailableMetaFilters.ToList();
        }


        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            XmlNode pNode = node.AddChildElement(ElementName);
            // These attribute names ("type", "bundleWait", "completionWait", "interval") must
            // match those read in ReadFromXml.
            pNode.SetAttributeEnum("type", BundleType);
            pNode.SetAttributeInt("bundleWait", BundleSeconds);
            pNode.SetAttributeInt("completionWait", CompletionSeconds);
            pNode.SetAttributeInt("interval", IntervalSeconds);
            pNode.SetAttribute("value", UNCPath, "UNCPath");
            pNode.SetAttribute("value", UserID, "UserID");
            // Password uses the Crypto setter, paired with GetAttributeCrypto in ReadFromXml.
            pNode.SetAttributeCrypto("value", Password, "Password");
            pNode.SetAttribute("value", Filter, "Filter");
            pNode.SetAttribute("value", MetaFilter, "MetaFilter");
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            // A missing MetaBundle element leaves every setting as it was.
            if (pNode != null)
            {
                // A missing type attribute reads as Time, while a new instance starts as Same. A
                // saved file always carries the type.
                BundleType = pNode.GetAttributeEnum("type", EW_BundleType.Time);
                BundleSeconds = pNode.GetAttributeInt("bundleWait", 5);
                CompletionSeconds = pNode.GetAttributeInt("completionWait", 0);
                IntervalSeconds = pNode.GetAttributeInt("interval", 5);
                UNCPath = pNode.GetAttribute("value", "", "UNCPath")!;
                UserID = pNode.GetAttribute("value", "", "UserID")!;
                Password = pNode.GetAttributeCrypto("value", "", "Password")!;
                // Both filters read as empty when missing, unlike the "*.*" fallback for the
                // Polling element's Filter.
                Filter = pNode.GetAttribute("value", "", "Filter")!;
                MetaFilter = pNode.GetAttribute("value", "", "MetaFilter")!;
            }
        }

        public void SetAvailableFilters(string strFilters)
        {
            // '|' separates entries, and each entry is trimmed with blanks dropped, so "*.dat |
            // *.xml|" gives two entries; SetAvailableMetaFilters splits the same way.
            string[] filters = strFilters.Split('|').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();

            // Clearing first makes the new entries replace the old list rather than add to it.
            AvailableFilters.Clear();

            foreach (var filter in filters)
            {
                AvailableFilters.Add(filter);
            }
        }

        public void SetAvailableMetaFilters(string strFilters)
        {
            string[] filters = strFilters.Split('|').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();

            // As with AvailableFilters, the list is replaced, and input with no usable entries
            // leaves it empty.
            AvailableMetaFilters.Clear();

            foreach (var filter in filters)
            {
                AvailableMetaFilters.Add(filter);
            }
        }
    }
}
