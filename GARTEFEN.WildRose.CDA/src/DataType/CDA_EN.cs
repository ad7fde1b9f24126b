using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// Entity Name
    /// EN represents a name for a named entity of any kind that follows the structure as defined by ISO (ISO/FDIS 21090). 
    /// Note that the name type is called "entity" name to remain consistent with the general approach that all non-codal information be wrapped into an HXIT first, CEM second structure. 
    /// In this sense, the EN type is no longer just a name; it can be any of the following entities, or a mixture of them: 
    ///  - a proper name of a person, organization, geographic area, patient, material, or other entity
    ///  - a name of a product, service, chemical, process, law, or other concept
    ///  - an acronym, project name, code name, or other code
    /// </summary>
    public class CDA_PN : CDA_EN
    {
        /// <summary>
        /// PN (Person Name) represents a name for a person or entity that is commonly understood to identify people. 
        /// </summary>
        public CDA_PN()
        {
        }
    }

    /// <summary>
    /// ON (Organisation Name) represents a name for an organisation or entity that is commonly understood to identify organisations other than people. 
    /// The examples of a organization name are company or agency name. 
    /// </summary>
    public class CDA_ON : CDA_EN
    {
        /// <summary>
        /// This has the same members as CDA_EN; only the type differs.
        /// </summary>
        public CDA_ON() : base()
        {
        }
    }

    /// <summary>
    /// The generalized Entity Name has no name qualifier and no particular separator semantics and also no partial name types.
    /// </summary>
    public class CDA_EN : CDA_ANY
    {
        /// <summary>
        /// Single whitespace is the dominant separator style in name parts. Since the parts are instances of ENXP, their XML text may carry a qualifier (to indicate roughly the distinction between given name, middle name, family name, etc.). 
        /// </summary>
        [XmlElement("delimiter")]
        public List<CDA_ENXP>? Delimiter { get; set; } = null;
        /// <summary>
        /// Family name part, e.g., "Smith". 
        /// </summary>
        [XmlElement("family")]
        public List<CDA_ENXP>? Family { get; set; } = null;
        /// <summary>
        /// Given name part, e.g., "Adam". 
        /// </summary>
        [XmlElement("given")]
        public List<CDA_ENXP>? Given { get; set; } = null;
        /// <summary>
        /// A name prefix, such as 'Mr', e.g.,  "Mr." 
        /// </summary>
        [XmlElement("prefix")]
        public List<CDA_ENXP>? Prefix { get; set; } = null;
        /// <summary>
        /// Name suffix, such as 'Jr.', 'MD', or 'Esq'. e.g.,  "Jr.". 
        /// </summary>
        [XmlElement("suffix")]
        public List<CDA_ENXP>? Suffix { get; set; } = null;

        /// <summary>
        /// Used to carry the full name as one parsed string; One or more name parts may be qualified (e.g., with the qualifier NM as middle name or initial). Also the delimiters can be carried in the mixed content. The EN.use attribute specifies the use for the complete name only.
        /// </summary>
        [XmlText]
        public string? XmlText { get; set; } = null;

        /// <summary>
        /// Specifies that this name is only applicable within the specified time range. If the name is usable independent of time then the value should be null.
        /// </summary>
        [XmlElement("validTime")]
        public CDA_IVL_TS? ValidTime { get; set; } = null;

        /// <summary>
        /// Clears all the name fields contained in this object
        /// </summary>
        public void Clear()
        {
            // Delimiter and Use are not touched here, so they survive Clear and SetName.
            Family = null;
            Given = null;
            Prefix = null;
            Suffix = null;
            XmlText = null;
            ValidTime = null;
        }

        /// <summary>
        /// Set the name based on the parameters provided, clearing any previous values and setting them in sequence.
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="givenName"></param>
        public void SetName(string familyName, string givenName)
        {
            // Clearing first means parts from a previous name, including XmlText and ValidTime,
            // never mix with the new one.
            Clear();
            // Null or empty leaves Family null, so no family element is written. Whitespace-only
            // text is still stored.
            if (string.IsNullOrEmpty(familyName) == false)
                Family = new List<CDA_ENXP>() { new CDA_ENXP(familyName, CDA_EntityNamePartType.Family) };
            // The same rule applies to Given. Passing two empty strings leaves only Delimiter and
            // Use set.
            if (string.IsNullOrEmpty(givenName) == false)
                Given = new List<CDA_ENXP>() { new CDA_ENXP(givenName, CDA_EntityNamePartType.Given) };
        }

        /// <summary>
        /// Returns the text of the first element of the requested name part.
        /// </summary>
        /// <returns>The text of the first element of the requested part, or null if the part is not set.</returns>
        public string? GetName(CDA_EntityNamePartType part = CDA_EntityNamePartType.Family)
        {
            List<CDA_ENXP>? lstENXP = null;
            // Only the four listed parts map to a list. Any other part type falls through and
            // returns null.
            switch (part)
            {
                case CDA_EntityNamePartType.Family:
                    lstENXP = Family;
                    break;
                case CDA_EntityNamePartType.Given:
                    lstENXP = Given;
                    break;
                case CDA_EntityNamePartType.Prefix:
                    lstENXP = Prefix;
                    break;
                case CDA_EntityNamePartType.Suffix:
                    lstENXP = Suffix;
                    break;
            }
            // A part that was never set returns null rather than throwing.
            if (lstENXP == null)
                return null;
            // Only the first entry is read. For given names "Adam" and "James" the result is
            // "Adam". An empty list also returns null.
            return lstENXP.FirstOrDefault()?.XmlText;
        }

        /// <summary>
        /// Use
        /// </summary>
        [XmlAttribute("use")]
        public string? Use { get; set; } = null;
        /// <summary>
        /// Use List
        /// </summary>
        [XmlIgnore]
        public List<CDA_EntityNameUse>? UseList { get => CDAUtil_Enum.GetEnumList<CDA_EntityNameUse>(Use); set => Use = CDAUtil_Enum.ToEnumListString(value); }

    }
}
