/*
 * Maps the custodian participation to XML. An assignedCustodian element is created on
 * construction, and the nullFlavor and typeCode attributes are kept as strings. Each of those
 * strings is also exposed as an [XmlIgnore] enum that converts through CDAUtil_Enum on every get
 * and set.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a Custodian according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_Custodian : CDA_Base
    { 

        [XmlElement("assignedCustodian")]
        public CDA_AssignedCustodian AssignedCustodian { get; set; } = new();

        [XmlAttribute("nullFlavor")]
        public string NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            // Setting null stores a null string, which XmlSerializer leaves out, so clearing the
            // enum removes the nullFlavor attribute entirely.
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            // Passes Custodian as the default. NullFlavorEnum, by contrast, is nullable and has no
            // default.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ParticipationType>(TypeCode, CDA_ParticipationType.Custodian);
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
     
    }
}
