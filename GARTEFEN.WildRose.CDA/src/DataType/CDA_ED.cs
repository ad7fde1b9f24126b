using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// Encapsulated Data
    /// The ED type is used to include embedded data as well as non-embedded data in a document. 
    /// An ED can local image or sound, an inline formatted text or structured XML text, or a regular text.
    /// </summary>
    public class CDA_ED : CDA_ANY
    {
        /// <summary>
        /// Both stores start empty, so Data reads null.
        /// </summary>
        public CDA_ED()
        {
            _dataString = null;
            _dataBase64Binary = null;
        }
        /// <summary>
        /// The text is stored as given, without the base64 detection that the Data setter applies.
        /// A bare `new CDA_ED(null)` is ambiguous with the byte[] overload and needs a cast.
        /// </summary>
        public CDA_ED(string? dataString = null)
        {
            _dataString = dataString;
        }
        public CDA_ED(byte[]? dataBinary = null)
        {
            _dataBase64Binary = dataBinary;
        }

        [XmlAttribute("charset")]
        public string? Charset { get; set; } = null;
        [XmlAttribute("compression")]
        public string? Compression { get; set; } = null;
        [XmlIgnore]
        public CDA_CompressionAlgorithm? CompressionEnum { get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_CompressionAlgorithm>(Compression); set => Compression = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }

        /// <summary>
        /// XmlSerializer writes a byte[] attribute as base64. It is not recomputed when the data
        /// changes.
        /// </summary>
        [XmlAttribute("integrityCheck")]
        public byte[]? IntegrityCheck { get; set; } = null;

        [XmlAttribute("integrityCheckAlgorithm")]
        public string? IntegrityCheckAlgorithm { get; set; } = null;
        [XmlIgnore]
        public CDA_IntegrityCheckAlgorithm? IntegrityCheckAlgorithmEnum { get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_IntegrityCheckAlgorithm>(IntegrityCheckAlgorithm); set => IntegrityCheckAlgorithm = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }

        [XmlAttribute("language")]
        public string? Language { get; set; } = null;
        [XmlAttribute("mediaType")]
        public string? MediaType { get; set; } = null;
        [XmlAttribute("representation")]
        public string? Representation { get; set; } = null;

        /// <summary>
        /// At most one of the two stores is non-null after any setter or constructor. Data reads
        /// whichever one is set.
        /// </summary>
        [XmlIgnore]
        private string? _dataString;
        [XmlIgnore]
        private byte[]? _dataBase64Binary;
        /// <summary>
        /// Default data is stored as a binary but for large strings or lists it is more efficient to set them as a character string.
        /// Setting one will automatically clear the other.
        /// If Representation is "B64" and the string is able to be converted to binary it will be stored as binary, otherwise it will be stored as a string.
        /// value is stored as a string unless the object is of a specialisation that has a strongly typed value such as ST, ENXP, etc.
        /// The integrity may need to be regenerated if previously set.
        /// </summary>
        [XmlText]
        public string? Data
        {
            get
            {
                if (_dataString != null)
                    return _dataString;
                else if (_dataBase64Binary != null)
                    return Convert.ToBase64String(_dataBase64Binary, Base64FormattingOptions.InsertLineBreaks);
                else
                    return null;
            }
            set
            {
                // Empty or whitespace-only text clears both stores, so such text is not kept.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _dataString = null;
                    _dataBase64Binary = null;
                    return;
                }
                // Text not marked as base64 is kept exactly as written.
                if (Representation != "B64")
                {
                    _dataString = value;
                    _dataBase64Binary = null;
                    return;
                }
                try
                {
                    // Text marked as base64 that decodes is kept as bytes.
                    var valueAsBinary = Convert.FromBase64String(value);
                    _dataBase64Binary = valueAsBinary;
                    _dataString = null;
                }
                catch
                {
                    // Text that fails to decode is kept exactly as written.
                    _dataString = value;
                    _dataBase64Binary = null;
                }
            }
        }
        /// <summary>
        /// If this field is set the character string is returned inside the xml, otherwise the binary is returned and encoded as base64.
        /// </summary>
        [XmlIgnore]
        public string? DataString
        {
            get => _dataString;
            set
            {
                // Assigning null clears only this store, and the binary stays.
                _dataString = value;
                if (value != null)
                    _dataBase64Binary = null;
            }
        }
        /// <summary>
        /// If this field is set the binary is returned inside the xml, otherwise the character string is returned.
        /// It will be encoded as base64 when added as text.
        /// </summary>
        [XmlIgnore]
        public byte[]? DataBase64Binary
        {
            get => _dataBase64Binary;
            set
            {
                // Assigning null clears only this store, and the string stays.
                _dataBase64Binary = value;
                if (value != null)
                    _dataString = null;
            }
        }

        /// <summary>
        /// Used to specify a reference to a source that already defines some data. 
        /// The attribute value points a IRI which shall resolve in a source of that data. The scheme portion of the IRI, such as ftp:, http:, file: shall identify the access method, but what information is expected 
        /// in the host and file part of the IRI depends on the access method. Generally a URN which is not part of an URN or a DCE UUID will not be a resolvable IRI.
        /// A source of data could be a web server (http: IRI incl. search formulas), a file server (file:/ or ftp: IRIs) and any other ordinary source on the web. ftp:, "telnet:", and other IRIs might be used.
        /// In reference to the Structured Text document example in the opening, the following ED instances show examples of referring to an original source by the use of such a reference.
        /// </summary>
        [XmlElement("reference")]
        public CDA_TEL? Reference { get; set; } = null;
        /// <summary>
        /// Contains an image that is a preview of the graphical representation of the document or object being transmitted in the message. 
        /// </summary>
        [XmlElement("thumbnail")]
        public CDA_ED? Thumbnail { get; set; } = null;
    }
}
