using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// The set of identifiers for a CDA is structured to follow 1) an identifier for the instance; 2) an identifier for the document 3) an identifier that specifies a version of the CDA specification used
    /// The ii element represents an instance identifier that uniquely identifies a thing or object.
    /// Examples are object identifiers for HL7 RIM object instances, medical record numbers, order numbers, service report numbers, DICOM unique identifiers, and any other resource identifier. 
    /// </summary>
    public class CDA_II : CDA_ANY
    {
        /// <summary>
        /// II
        /// </summary>
        public CDA_II() { }
        /// <summary>
        /// Set an Id
        /// </summary>
        public CDA_II(string? root = null, string? extension = null)
        {
            // Both parameters are optional, and `new CDA_II()` still binds to the parameterless
            // constructor. A null root leaves the root attribute off the element.
            Root = root;
            Extension = extension;
        }

        /// <summary>
        /// The name of the agency that is responsible for providing the number (e.g., "Lab ID", "Social Security Administration (SSA)", "Accounting Department", "Example Hospital MR ID Service").
        /// </summary>
        [XmlAttribute("assigningAuthorityName")]
        public string? AssigningAuthorityName { get; set; } = null;
        /// <summary>
        /// A boolean value specifying whether the identifier itself is intended to be exposed to human users.
        /// </summary>
        [XmlAttribute("displayable")]
        public string? Displayable { get => DisplayableBool.HasValue ? (DisplayableBool.Value ? "true" : "false") : null; set => DisplayableBool = CDAUtil_Convert.TextToBoolNullable(value); }
        /// <summary>
        /// A boolean value specifying whether the identifier itself is intended to be exposed to human users.
        /// </summary>
        [XmlIgnore]
        public bool? DisplayableBool { get; set; } = null;

        /// <summary>
        /// Root is the unique object identifier in URI format and is required.
        /// </summary>
        [XmlAttribute("root")]
        public string? Root { get; set; }
        /// <summary>
        /// The identifier extension is optional.
        /// If it is omitted, then the root attribute value itself is the identifier. 
        /// This is often a requirement, such as when the root is a UUID.
        /// </summary>
        [XmlAttribute("extension")]
        public string? Extension { get; set; }

        /// <summary>
        /// Set an Id
        /// </summary>
        public void SetId(CDA_OIDPart type, string? id)
        {
            // This replaces any existing Root with one generated for the given type, so the root
            // always follows the type rather than an earlier value.
            Root = CDAUtil_OID.GenerateRoot(type);
            // Extension is assigned even when id is null. A null id removes the extension, which
            // leaves the generated root as the whole identifier, as the Extension summary
            // describes.
            Extension = id;
        }
    }
}
