using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// This base type serves mainly as an abstract base for deriving specializations with narrower semantics, but unchanged structure. 
    /// Still this type can be used for instance attributes, such as missing sender (when flavorId="NI").
    /// </summary>
    public abstract class CDA_ANY : CDA_Base
    {
        /// <summary>
        /// Raw nullFlavor attribute, left off the element while null.
        /// </summary>
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; } = null;
        /// <summary>
        /// Assigning null removes the attribute. Any other value is written back through ToXmlEnum.
        /// </summary>
        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum { get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor); set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }
    }
}
