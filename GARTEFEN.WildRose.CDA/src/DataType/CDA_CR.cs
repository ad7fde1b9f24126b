using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// A CR is like a relationship tuple (attribute--value pair), where the name is a CV.
    /// </summary>
    public class CDA_CR : CDA_ANY
    {
        /// <summary>
        /// Only "true", "false" or nothing is written. InvertedBool holds the state.
        /// </summary>
        [XmlAttribute("inverted")]
        public string? Inverted { get => InvertedBool.HasValue ? (InvertedBool.Value ? "true" : "false") : null; set => InvertedBool = CDAUtil_Convert.TextToBoolNullable(value); }
        [XmlIgnore]
        public bool? InvertedBool { get; set; } = null;

        /// <summary>
        /// Name and Value are null by default and omitted until set.
        /// </summary>
        [XmlElement("name")]
        public CDA_CV? Name { get; set; } = null;
        [XmlElement("value")]
        public CDA_CD? Value { get; set; } = null;
    }
}
