/*
 * Maps postal and telecom address use codes to members; XmlSerializer writes the quoted code
 * rather than the member name.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// AddressUse: Defines an enumeration of postal and telecommunication address uses.
/// </summary>
public enum CDA_AddressUse
{
    /// <summary>
    /// Bad is declared first, so it is value zero and the default; an unset field serializes as
    /// BAD.
    /// </summary>
    [XmlEnum("BAD")] Bad,
    [XmlEnum("CONF")] Confidential,
    [XmlEnum("H")] Home,
    [XmlEnum("HP")] PrimaryHome,
    [XmlEnum("HV")] VacationHome,
    [XmlEnum("OLD")] NoLongerInUse,
    [XmlEnum("TMP")] Temporary,
    [XmlEnum("WP")] WorkPlace,
    [XmlEnum("DIR")] Direct,
    [XmlEnum("PUB")] Public,
    [XmlEnum("PHYS")] PhysicalVisit,
    [XmlEnum("PST")] Postal,
    [XmlEnum("AS")] AnsweringService,
    [XmlEnum("EC")] EmergencyContact,
    [XmlEnum("MC")] MobileContact,
    [XmlEnum("PG")] Pager,
}
