/*
 * Maps the documentationOf relationship to XML. A serviceEvent element is created on construction,
 * alongside realmCode, typeId and templateId elements. The nullFlavor and typeCode attributes have
 * enum views that convert through CDAUtil_Enum.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a DocumentationOf according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_DocumentationOf : CDA_Base
    {
        [XmlAttribute("nullFlavor")]
        public string NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            // A null value clears the string, so XmlSerializer drops the nullFlavor attribute.
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            // Passes DocumentationOf as the default for the parse.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ParticipationType>(TypeCode, CDA_ParticipationType.DocumentationOf);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of RealmCodes
        [XmlElement("realmCode")]
        public List<CDA_CS> RealmCode { get; set; }
        // 2. Assemble a typeId
        [XmlElement("typeId")]
        public CDA_II TypeId { get; set; }   
        // 3. Assemble a list of templateIDs

        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }   
     
        /// <summary>
        /// Created empty, so a serviceEvent element is written by default; set it to null to leave
        /// it out.
        /// </summary>
        [XmlElement("serviceEvent")]
        public CDA_ServiceEvent ServiceEvent { get; set; } = new ();
    }
}
