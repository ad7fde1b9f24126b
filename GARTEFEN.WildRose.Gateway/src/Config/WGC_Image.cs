/*
 * Keeps image output settings for the gateway and round-trips them through one "Image" XML
 * element. WriteToXml adds that element and writes each property as a "value" attribute tagged
 * with the property's name. ReadFromXml looks up the same element and names, so the names in both
 * methods must stay paired. DeepCopy copies all five properties. Clamping happens only in
 * EnsureConfig, so values read from XML stay as stored until it is called.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Config
{
    /// <summary>
    /// Image output settings. Quality and PixelPerMM are clamped in EnsureConfig, and ResizeWidth
    /// is stored as given.
    /// </summary>
    public class WGC_Image : WGC_ConfigBase<WGC_Image>
    {
        #region WGC_ConfigBase implementation
        public override string UID { get; } = "WGC_Image";
        public override string ElementName { get; } = "Image";
        /// <summary>
        /// Joins the format's description and the quality with '|', so a quality of 80 ends in
        /// "|80".
        /// </summary>
        public override string Summary => $"{Format.GetDescription()}|{Quality}";
        #endregion

        public EW_ImageFormat Format { get; set; } = EW_ImageFormat.Jpg;

        public int Quality { get; set; } = 80;
        public int ResizeWidth { get; set; } = 0;
        public int PixelPerMM { get; set; } = 6;
        public bool KeepOriginalFormat { get; set; } = false;

        //----------------------------------------------------------
        //== Public Method
        //----------------------------------------------------------
        public override void EnsureConfig(object? refVal = null)
        {
            // Clamps Quality to 50..100, with 80 as the fallback.
            Quality = WC_Func.EnsureNumberDef(Quality, 50, 100, 80);
            // Clamps PixelPerMM to 4..14, with 6 as the fallback.
            PixelPerMM = WC_Func.EnsureNumberDef(PixelPerMM, 4, 14, 6);
        }


        public override void DeepCopy(WGC_Image source)
        {
            Format = source.Format;
            Quality = source.Quality;
            ResizeWidth = source.ResizeWidth;
            PixelPerMM = source.PixelPerMM;
            KeepOriginalFormat = source.KeepOriginalFormat;
        }


        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            // This adds a new child on each call, so writing twice to the same parent gives two
            // Image elements.
            XmlNode pNode = node.AddChildElement(ElementName);
            pNode.SetAttributeEnum("value", Format, "Format");
            pNode.SetAttributeInt("value", Quality, "Quality");
            pNode.SetAttributeInt("value", ResizeWidth, "ResizeWidth");
            pNode.SetAttributeInt("value", PixelPerMM, "PixelPerMM");
            pNode.SetAttributeBool("value", KeepOriginalFormat, "KeepOriginalFormat");
        }

        public override void ReadFromXml(XmlNode node)
        {
            XmlNode? pNode = node.GetChildElement(ElementName);
            // When the Image element is missing, every property keeps its current value rather
            // than being reset.
            if (pNode != null)
            {
                // Each default here matches the property initializer, so a missing node or
                // attribute reads back the same as a new instance.
                Format = pNode.GetAttributeEnum("value", EW_ImageFormat.Jpg, "Format");
                Quality = pNode.GetAttributeInt("value", 80, "Quality");
                ResizeWidth = pNode.GetAttributeInt("value", 0, "ResizeWidth");
                PixelPerMM = pNode.GetAttributeInt("value", 6, "PixelPerMM");
                KeepOriginalFormat = pNode.GetAttributeBool("value", false, "KeepOriginalFormat");
            }
        }
    }
}
