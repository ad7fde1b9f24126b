/*
 * Holds a maintained entity role for XmlSerializer. It has a classCode string with an enum view,
 * optional template ids and effective time, and a maintaining person.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_MaintainedEntity: CDA_Base
    {
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_RoleClassPassive ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_RoleClassPassive.MaintainedEntity);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }


        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("effectiveTime")]
        public CDA_IVL_TS? EffectiveTime { get; set; }

        /// <summary>
        /// Initialized eagerly, so a maintainingPerson element is written for any new instance
        /// unless the property is set to null.
        /// </summary>
        [XmlElement("maintainingPerson")]
        public CDA_Person MaintainingPerson { get; set; } = new();
    }
}
