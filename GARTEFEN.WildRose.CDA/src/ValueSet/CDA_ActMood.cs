/*
 * Maps act mood codes to members for XmlSerializer; reading text that matches none of the listed
 * codes fails deserialization.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActMood
{
    [XmlEnum("EVN")] Event,
    /// <summary>
    /// XmlSerializer compares the whole text, so EVN.CRT is its own value, distinct from EVN.
    /// </summary>
    [XmlEnum("EVN.CRT")] EventCreation,
    [XmlEnum("EVN.EVL")] EventEvaluation,
    [XmlEnum("EVN.INT")] EventIntent,
    [XmlEnum("EVN.PST")] EventPost,
    [XmlEnum("EVN.SPCT")] EventSpeculative,
    [XmlEnum("EVN.URG")] EventUrgent,
    [XmlEnum("EVN.WIT")] EventWitness,
    [XmlEnum("INT")] Intent,
    [XmlEnum("ARQ")] AppointmentRequest,
    [XmlEnum("APT")] Appointment,
    [XmlEnum("PRMS")] Promise,
    [XmlEnum("PRP")] Proposal,
    [XmlEnum("RQO")] Request,
}
