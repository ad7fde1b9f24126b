/*
 * Holds a numeric value as a nullable double and exposes it to XML serialization as a "value"
 * attribute string. Both parsing and formatting use the invariant culture, so the text is the same
 * on every machine.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType;

public class CDA_PQR : CDA_CV
{
    public CDA_PQR() { }

    public CDA_PQR(string? code = null, string? codeSystem = null) : base(code, codeSystem) { }

    [XmlAttribute("value")]
    public string? Value
    {
        get
        {
            if (!ValueDecimal.HasValue)
                return null;

            return ValueDecimal.Value.ToString(CultureInfo.InvariantCulture);
        }
        set
        {
            if (string.IsNullOrEmpty(value))
                ValueDecimal = null;
            
            else if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var valueDecimal))
                ValueDecimal = valueDecimal;
            
            else
                ValueDecimal = null;
        }
    }

    /// <summary>
    /// The serializer skips this property, so the value reaches XML only through the Value string.
    /// </summary>
    [XmlIgnore]
    public double? ValueDecimal { get; set; }
}
