/*
 * Maps the responsible party of an encompassing encounter to XML. It holds an assignedEntity
 * element created on construction and a typeCode attribute whose enum view converts through
 * CDAUtil_Enum, defaulting to ResponsibleParty.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Class;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a EncompassingEncounterResponsibleParty according to the CDA UV
    /// See also: CDA_InfrastructureRoot
    /// </summary>
    public class CDA_EncompassingEncounterResponsibleParty : CDA_InfrastructureRoot
    {
        [XmlElement("assignedEntity")]
        public CDA_AssignedEntity AssignedEntity { get; set; } = new();

        /// <summary>
        /// Has no initializer, so no typeCode attribute is written until TypeCode or TypeCodeEnum
        /// is set.
        /// </summary>
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ParticipationType>(TypeCode, CDA_ParticipationType.ResponsibleParty);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }
    }
}
