/*
 * Integer value types whose XML attribute text round-trips through a nullable int; the
 * interval-bound variant adds a nullable inclusive flag stored the same way.
 */
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    public class CDA_INT : CDA_QTY
    {
        public CDA_INT() { }
        public CDA_INT(int? value) { ValueInt = value; }
        /// <summary>
        /// Text that int.TryParse rejects, such as "1.5" or "12a", sets ValueInt to null, so the
        /// attribute is then left out.
        /// </summary>
        [XmlAttribute("value")]
        public string? Value { get => ValueInt?.ToString(); set { if (int.TryParse(value, out var outInt)) ValueInt = outInt; else ValueInt = null; } }
        [XmlIgnore]
        public int? ValueInt { get; set; } = null;
    }
    public abstract class CDA_INT_POS : CDA_INT
    {
        public CDA_INT_POS() : base() { }
        public CDA_INT_POS(int pos) : base(pos) { }
    }
    public class CDA_IVXB_INT : CDA_INT
    {
        public CDA_IVXB_INT() : base() { }
        public CDA_IVXB_INT(int value) : base(value) { }
        /// <summary>
        /// Writes "true" or "false", or null when InclusiveBool is unset.
        /// </summary>
        [XmlAttribute("inclusive")]
        public string? Inclusive { get => InclusiveBool.HasValue ? (InclusiveBool.Value ? "true" : "false") : null; set => InclusiveBool = CDAUtil_Convert.TextToBoolNullable(value); }
        [XmlIgnore]
        public bool? InclusiveBool { get; set; } = null;
    }
}
