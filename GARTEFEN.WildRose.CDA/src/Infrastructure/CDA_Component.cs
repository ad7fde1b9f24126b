/*
 * Maps a document's component element. It has a typeCode attribute with a typed enum view, and a
 * contextConductionInd flag stored as a nullable bool behind its string attribute. It also has
 * optional nonXMLBody and structuredBody children, and nothing in this class limits how many of
 * them are set.
 */
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_Component : CDA_InfrastructureRoot
    {
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ActRelationshipHasComponent TypeCodeEnum
        {
            // An absent or unrecognized code reads as Component, so a read cannot tell a missing
            // attribute from an explicit one.
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ActRelationshipHasComponent.Component);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("contextConductionInd")]
        public string? ContextConductionInd
        {
            get => ContextConductionIndBool == null ? null : (ContextConductionIndBool.Value ? "true" : "false");
            set => ContextConductionIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        [XmlIgnore]
        public bool? ContextConductionIndBool { get; set; }

        [XmlElement("nonXMLBody")]
        public CDA_NonXMLBody? NonXMLBody { get; set; }

        [XmlElement("structuredBody")]
        public CDA_StructuredBody? StructuredBody { get; set; }
    }
}
