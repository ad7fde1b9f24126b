/*
 * Holds the settings for polling a folder path on an interval: the path, credentials, a filter and
 * a sub-folder flag. ReadFromXml and WriteToXml round-trip every setting except AvailableFilters
 * under one "Polling" element. EnsureConfig pulls the two second counts back into their bounds.
 * AvailableFilters is filled only by SetAvailableFilters or DeepCopy.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_FilePolling : WGC_ConfigBase<WGC_FilePolling>
    {
        #region WGC_ConfigBase implementation
        public override string UID { get; } = "WGC_FilePolling";
        public override string ElementName { get; } = "Polling";
        public override string Summary => $"{WC_Func.ToIntervalString(IntervalSeconds)}|{UNCPath}";
        #endregion

        public int CompletionSeconds { get; set; } = 0;

        public int IntervalSeconds { get; set; } = 5;
        public string UNCPath { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Password { get; set; } = "";
        public string Filter { get; set; } = "";
        public List<string> AvailableFilters { get; set; } = new List<string>();
        public bool SubFolderMode { get; set; } = false;

        //----------------------------------------------------------
        //== Public Method
        //----------------------------------------------------------
        public override void EnsureConfig(object? refVal = null)
        {
            // The bounds are 0 to 60 with fallback 0 for the completion wait, and 1 to 86400 (a
            // day in seconds) with fallback 5 for the interval. The path, credentials and filter
            // are not checked.
            CompletionSeconds = WC_Func.EnsureNumberDef(CompletionSeconds, 0, 60, 0);
            IntervalSeconds = WC_Func.EnsureNumberDef(IntervalSeconds, 1, 86400, 5);

        }

        public override void DeepCopy(WGC_FilePolling source)
        {
            CompletionSeconds = source.CompletionSeconds;
            IntervalSeconds = source.IntervalSeconds;
            UNCPath = source.UNCPath;
            UserID = source.UserID;
            Password = source.Password;
            Filter = source.Filter;
            SubFolderMode = source.SubFolderMode;
            // ToList gives the copy its own list, so later edits to either instance's filters
            // don't reach the other.
            AvailableFilters = source.AvailableFilters.ToList();
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            XmlNode pNode = node.AddChildElement(ElementName);
            pNode.SetAttributeInt("completionWait", CompletionSeconds);
            pNode.SetAttributeInt("interval", IntervalSeconds);
            pNode.SetAttribute("value", UNCPath, "UNCPath");
            pNode.SetAttribute("value", UserID, "UserID");
            // Only Password uses the Crypto setter, and it is paired with GetAttributeCrypto in
            // ReadFromXml, so changing one side means changing the other.
            pNode.SetAttributeCrypto("value", Password, "Password");
            pNode.SetAttribute("value", Filter, "Filter");
            pNode.SetAttributeBool("value", SubFolderMode, "SubFolderMode");
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            // With no Polling element every property keeps its current value.
            if (pNode != null)
            {
                CompletionSeconds = pNode.GetAttributeInt("completionWait", 0);
                IntervalSeconds = pNode.GetAttributeInt("interval", 5);
                UNCPath = pNode.GetAttribute("value", "", "UNCPath")!;
                UserID = pNode.GetAttribute("value", "", "UserID")!;
                Password = pNode.GetAttributeCrypto("value", "", "Password")!;
                // A missing Filter reads as "*.*", though a new instance starts with an empty
                // Filter.
                Filter = pNode.GetAttribute("value", "*.*", "Filter")!;
                SubFolderMode = pNode.GetAttributeBool("value", false, "SubFolderMode");
            }
        }

        public void SetAvailableFilters(string strFilters)
        {
            // Splits on '|', trims each piece and drops empty ones, so " *.pdf||*.jpg " gives
            // ["*.pdf", "*.jpg"].
            string[] filters = strFilters.Split('|').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();

            // Clearing first makes the input replace the old list, and input with no usable pieces
            // leaves it empty.
            AvailableFilters.Clear();

            foreach (var filter in filters)
            {
                AvailableFilters.Add(filter);
            }
        }
    }
}
