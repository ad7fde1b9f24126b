using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// XmlSerializer builds it through the parameterless constructor when a document is read.
    /// </summary>
    public class CDA_IdentifiedBy : CDA_Base
    {
        public CDA_IdentifiedBy() : this(null) { }
        protected CDA_IdentifiedBy(CDA_AlternateIdentification alternateIdentification)
        {
            TypeCode = string.Empty;
            SdtcAlternateIdentification = alternateIdentification;
        }
        /// <summary>
        /// Written as an attribute, not as a child element. It is empty until
        /// set.
        /// </summary>
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; }

        [XmlIgnore]
        public CDA_RoleLinkType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_RoleLinkType.Related);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }


        [XmlElement("alternateIdentification", Namespace = "urn:hl7-org:sdtc")]
        public CDA_AlternateIdentification? SdtcAlternateIdentification { get; set; }
    }
}
