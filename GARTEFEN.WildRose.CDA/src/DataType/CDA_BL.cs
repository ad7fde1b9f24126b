/*
 * Holds a boolean whose XML attribute text is produced from, and parsed back into, the nullable
 * ValueBool.
 */
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    public class CDA_BL : CDA_QTY
    {
        /// <summary>
        /// A null ValueBool yields null, so the attribute is left out.
        /// </summary>
        [XmlAttribute("value")]
        public string? Value { get => ValueBool.HasValue ? (ValueBool.Value ? "true" : "false") : null; set => ValueBool = CDAUtil_Convert.TextToBoolNullable(value); }
        [XmlIgnore]
        public bool? ValueBool { get; set; } = null;
    }
}
