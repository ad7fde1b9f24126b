/*
 * Maps the componentOf link, which holds one encompassingEncounter child and a typeCode exposed
 * both as raw text and as an enum that falls back to Component.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_ComponentOf : CDA_InfrastructureRoot
    {
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ActRelationshipHasComponent TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ActRelationshipHasComponent.Component);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Starts as a new instance, so the element is written even if never filled, unless it is
        /// set to null.
        /// </summary>
        [XmlElement("encompassingEncounter")]
        public CDA_EncompassingEncounter EncompassingEncounter { get; set; } = new();
    }
}
