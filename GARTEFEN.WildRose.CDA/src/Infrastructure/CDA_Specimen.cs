using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    /// <summary>
    /// Specimen participation. TypeCode holds the raw attribute and is left out of the XML while
    /// null. TypeCodeEnum passes Specimen as its fallback. SpecimenRole starts as an empty
    /// instance, so its element is always written.
    /// </summary>
    public class CDA_Specimen : CDA_InfrastructureRoot
    {
        /// <summary>
        /// A specimen (blood (tissue) sample) which target or participate in the service action.
        /// yet to have a role in the Reference Information Model.
        /// </summary>
        public CDA_Specimen() { }

        /// <summary>
        /// Type Code
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; } = null;
        /// <summary>
        /// Type Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ParticipationTargetDirect TypeCodeEnum { get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ParticipationTargetDirect.Specimen); set => TypeCode = CDAUtil_Enum.ToXmlEnum(value); }

        /// <summary>
        /// Specimen Role (SPM)
        /// </summary>
        [XmlElement("specimenRole")]
        public CDA_SpecimenRole SpecimenRole { get; set; } = new CDA_SpecimenRole();
    }
}
