/*
 * Holds the HTTP listener settings, a port and an API URL, and derives from the URL a directory
 * part and an entry name. The two localhost URLs are built from these parts. ApiUrl is trimmed and
 * given a leading '/' before the split, so ApiPath followed by ApiEntry rebuilds that normalized
 * URL.
 */
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    public class WGC_Http : WGC_ConfigBase<WGC_Http>
    {
        #region WGC_ConfigBase implementation
        public override string UID { get; } = nameof(WGC_Http);
        public override string ElementName { get; } = "Http";
        #endregion


        //== Property
        public int PortNo { get; set; } = C_DefaultPort;
        /// <summary>
        /// It may be written with or without a leading '/', and surrounding spaces are ignored by
        /// ApiPath and ApiEntry.
        /// </summary>
        public string ApiUrl { get; set; } = C_DefaultApi;
        /// <summary>
        /// Always starts and ends with '/'. For example, "gartefen/gateway.dll" gives "/gartefen/".
        /// </summary>
        public string ApiPath
        {
            get
            {
                string strApi = ApiUrl.Trim();
                if (!strApi.StartsWith('/')) strApi = "/" + strApi;

                // The added leading '/' keeps idx at 0 or above, so an empty ApiUrl gives "/" here
                // and "" from ApiEntry.
                int idx = strApi.LastIndexOf('/');
                return strApi.Substring(0, idx + 1);
            }
        }

        /// <summary>
        /// The text after the last '/'. For example, "/gartefen/gateway.dll" gives "gateway.dll",
        /// and a trailing '/' gives "".
        /// </summary>
        public string ApiEntry
        {
            get
            {
                string strApi = ApiUrl.Trim();
                if (!strApi.StartsWith('/')) strApi = "/" + strApi;

                int idx = strApi.LastIndexOf('/');
                return strApi[(idx + 1)..];
            }
        }

        public string ApiFullPath => $"http://localhost:{PortNo}{ApiPath}{ApiEntry}";
        public string BindUrl => $"http://localhost:{PortNo}{ApiPath}";
        public override string Summary => $"{ApiFullPath}";


        //== Private
        private const string C_DefaultApi = "/gartefen/gateway.dll";
        private const int C_DefaultPort = 8080;




        //----------------------------------------------------------
        //== Public Method
        //----------------------------------------------------------
        public override void EnsureConfig(object? refVal = null)
        {
            // Only ApiUrl is checked, with C_DefaultApi as fallback; PortNo is used as it is.
            ApiUrl = ApiUrl.EnsureString(C_DefaultApi);
        }

        public override void DeepCopy(WGC_Http source)
        {
            PortNo = source.PortNo;
            ApiUrl = source.ApiUrl;
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            XmlNode pNode = node.AddChildElement(ElementName);
            // Both settings are stored as a "value" attribute tagged by the third argument, and
            // ReadFromXml looks up the same tags.
            pNode.SetAttributeInt("value", PortNo, "ListenPort");
            pNode.SetAttribute("value", ApiUrl, "ApiUrl");
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            // A missing Http element leaves both the port and the URL unchanged.
            if (pNode != null)
            {
                PortNo = pNode.GetAttributeInt("value", C_DefaultPort, "ListenPort");
                ApiUrl = pNode.GetAttribute("value", C_DefaultApi, "ApiUrl")!;
            }
        }
    }
}
