/*
 * Maps an informant participation. typeCode and contextControlCode are each exposed as raw text
 * and as an enum with its own fallback. The informant is held in either an assignedEntity or a
 * relatedEntity child, and IsValidChoice reports whether that either-or holds.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_Informant : CDA_InfrastructureRoot
    {
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ParticipationType.Informant);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("contextControlCode")]
        public string? ContextControlCode { get; set; }

        [XmlIgnore]
        public CDA_ContextControl ContextControlCodeEnum
        {
            // An absent or unrecognized contextControlCode reads as Overridable; setting the enum
            // always writes the attribute.
            get => CDAUtil_Enum.TryParseXmlEnumEx(ContextControlCode, CDA_ContextControl.Overridable);
            set => ContextControlCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlElement("assignedEntity")]
        public CDA_AssignedEntity? AssignedEntity { get; set; }

        [XmlElement("relatedEntity")]
        public CDA_RelatedEntity? RelatedEntity { get; set; }

        public bool IsValidChoice
        {
            // True only when exactly one of the two entity properties is set; both null or both
            // set give false.
            get => (AssignedEntity != null && RelatedEntity == null) ||
                   (AssignedEntity == null && RelatedEntity != null);
        }
    }
}
