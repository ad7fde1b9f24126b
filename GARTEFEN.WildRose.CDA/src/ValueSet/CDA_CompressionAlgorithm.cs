/*
 * Maps compression algorithm codes to members; Deflate, declared first, is the default, written as
 * DF.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_CompressionAlgorithm
{
    [XmlEnum("DF")] Deflate,
    [XmlEnum("GZ")] GZip,
    [XmlEnum("ZL")] ZLib,
    [XmlEnum("BZ")] BZip2,
    [XmlEnum("XZ")] XPress
}
