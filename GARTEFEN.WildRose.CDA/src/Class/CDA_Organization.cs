using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Organization Entity Class
    /// </summary>
    /// <remarks>
    /// base type of organization entities.
    /// </remarks>
    public class CDA_Organization : CDA_Base
    {
        /// <summary>
        /// Null Flavor
        /// </summary>
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        /// <summary>
        /// Null Flavor Enum
        /// </summary>
        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            // An absent or unparsable nullFlavor reads as null.
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            // Clearing the enum removes the attribute from the output.
            set => NullFlavor = value == null ? null : CDAUtil_Enum.ToXmlEnum<CDA_NullFlavor>(value.Value);
        }

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        /// <summary>
        /// Class Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_EntityClassOrganization ClassCodeEnum
        {
            // Unparsed or absent classCode reads as Organization.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityClassOrganization>(ClassCode, CDA_EntityClassOrganization.Organization);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum<CDA_EntityClassOrganization>(value);
        }

        /// <summary>
        /// Determiner Code
        /// </summary>
        [XmlAttribute("determinerCode")]
        public string? DeterminerCode { get; set; }

        /// <summary>
        /// Determiner Code Enumerated Type
        /// </summary>
        [XmlIgnore]
        public CDA_EntityDeterminer DeterminerCodeEnum
        {
            // Unparsed or absent determinerCode reads as Instance.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityDeterminer>(DeterminerCode, CDA_EntityDeterminer.Instance);
            set => DeterminerCode = CDAUtil_Enum.ToXmlEnum<CDA_EntityDeterminer>(value);
        }

        /// <summary>
        /// Realm Code (multiple)
        /// </summary>
        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        /// <summary>
        /// Type ID
        /// </summary>
        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Identification (multiple)
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// Name (multiple)
        /// </summary>
        [XmlElement("name")]
        public List<CDA_ON>? Name { get; set; }

        /// <summary>
        /// Telecommunications address Telecom Address.
        /// </summary>
        [XmlElement("telecom")]
        public List<CDA_TEL>? Telecom { get; set; }

        /// <summary>
        /// Postal Address (multiple)
        /// </summary>
        [XmlElement("addr")]
        public List<CDA_AD>? Addr { get; set; }

        /// <summary>
        /// Industry Classification Code (multiple)
        /// </summary>
        [XmlElement("standardIndustryClassCode")]
        public List<CDA_CE>? StandardIndustryClassCode { get; set; }

        /// <summary>
        /// Part Of...
        /// </summary>
        [XmlElement("asOrganizationPartOf")]
        public CDA_OrganizationPartOf? AsOrganizationPartOf { get; set; }

        /// <summary>
        /// Set Id
        /// </summary>
        public void SetId(string? id)
        {
            // Replaces all ids with a single id under the organization root; null or empty clears
            // the list so no id element is written.
            Id = string.IsNullOrEmpty(id) ? null : [new CDA_II(CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Organization), id)];
        }

        /// <summary>
        /// Get Id
        /// </summary>
        public string? GetId()
        {
            // Only the first id's extension is returned; any other ids are ignored.
            return Id?.FirstOrDefault()?.Extension;
        }

        /// <summary>
        /// Set Name
        /// </summary>
        /// <param name="name"></param>
        public void SetName(string? name)
        {
            // Null or empty clears the names instead of writing an empty name element.
            if (string.IsNullOrEmpty(name))
            {
                Name = null;
                return;
            }

            var n = new CDA_ON();
            n.SetName(name, null);

            // Replaces any existing names with this single entry.
            Name = [n];
        }

        /// <summary>
        /// Get Name
        /// </summary>
        public string? GetName()
        {
            // Reads only the Family part of the first name, which is expected to be the part
            // SetName filled.
            return Name?.FirstOrDefault()?.GetName(CDA_EntityNamePartType.Family);
        }
    }
}
