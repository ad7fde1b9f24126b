/*
 * Base for infrastructure classes, adding optional realmCode, typeId and templateId children; the
 * lists serialize as repeated sibling elements without a wrapper element.
 */
using GARTEFEN.WildRose.CDA.DataType;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public abstract class CDA_InfrastructureRoot : CDA_ANY
    {
        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }
    }
}
