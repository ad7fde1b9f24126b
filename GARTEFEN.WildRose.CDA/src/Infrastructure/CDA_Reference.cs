/*
 * Maps a reference to one external act, observation, procedure or document, each an optional child
 * element, with typeCode as raw text plus an enum view.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_Reference : CDA_InfrastructureRoot
    {
        [XmlIgnore]
        public CDA_x_ActRelationshipExternalReference TypeCodeEnum
        {
            // An empty or unknown typeCode, including the empty-string default below, reads as
            // EpisodeLink.
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_x_ActRelationshipExternalReference.EpisodeLink);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Starts as an empty string, so typeCode="" is written until a code is set.
        /// </summary>
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; } = string.Empty;

        [XmlElement("seperatableInd")]
        public CDA_BL? SeperatableInd { get; set; }

        [XmlElement("externalAct")]
        public CDA_ExternalAct? ExternalAct { get; set; }

        [XmlElement("externalObservation")]
        public CDA_ExternalObservation? ExternalObservation { get; set; }

        [XmlElement("externalProcedure")]
        public CDA_ExternalProcedure? ExternalProcedure { get; set; }

        [XmlElement("externalDocument")]
        public CDA_ExternalDocument? ExternalDocument { get; set; }
    }
}
