/*
 * Maps integrity check codes to members; the hyphenated quoted text, such as SHA-256, is what XML
 * carries.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_IntegrityCheckAlgorithm
{
    [XmlEnum("CRC")] CRC,
    [XmlEnum("MD5")] MD5,
    [XmlEnum("SHA-1")] SHA1,
    [XmlEnum("SHA-256")] SHA256,
    [XmlEnum("SHA-384")] SHA384,
    [XmlEnum("SHA-512")] SHA512,
}
