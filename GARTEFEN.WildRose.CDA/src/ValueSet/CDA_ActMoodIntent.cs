/*
 * Maps intent mood codes to members; XmlSerializer reads and writes the exact quoted text.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActMoodIntent
{
    [XmlEnum("INT")] Intent,
    /// <summary>
    /// Lowercase and spaced codes must appear exactly so in the XML text.
    /// </summary>
    [XmlEnum("desire")] Desire,
    [XmlEnum("act request")] ActRequest,
    [XmlEnum("ARQ")] AppointmentRequest,
    [XmlEnum("PERMRQ")] PermissionRequest,
    [XmlEnum("RQO")] RequestOrder,
    [XmlEnum("ORD")] Order,
    [XmlEnum("PRP")] Proposal,
    [XmlEnum("RMD")] Recommendation,
    [XmlEnum("PRMS")] Promise,
    [XmlEnum("APT")] Appointment
}
