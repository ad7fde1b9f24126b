using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// ActPriority Indicates the priority of the Act.
/// </summary>
public enum CDA_ActPriority
{
    /// <summary>
    /// Indicates that the act should be addressed at the earliest practical opportunity; e.g., as soon as it arrives in the recipient's inbox. If the recipient is a person, the system... All other factors being equal, acts are sorted based on their priority constraint values. See ISO 13120:1995.
    /// </summary>
    [XmlEnum("A")] ASAP,
    /// <summary>
    /// Only call back if the results of the procedure yield values outside of normal limits.
    /// </summary>
    [XmlEnum("CR")] CallbackResults,
    /// <summary>
    /// Procedure is performed on a time that is convenient for the patient and the treatment location.
    /// </summary>
    [XmlEnum("EL")] Elective,
    /// <summary>
    /// Procedure is performed before some other procedures due to a potentially life threatening condition.
    /// </summary>
    [XmlEnum("EM")] Emergency,
    /// <summary>
    /// Delay order for procedures with general or local anesthetic before latest meal.
    /// </summary>
    [XmlEnum("P")] Preop,
    /// <summary>
    /// Indicates that the act should be addressed "as needed," whatever that means in the context of the message.
    /// </summary>
    [XmlEnum("PRN")] AsNeeded,
    /// <summary>
    /// Indicates that the act should be addressed in its usual fashion. In the context of electronic messaging, this priority indicates that the message recipient should process the message along with other usual electronic messages.... Rationale: Based on derivation from ISO 13120:1995 and primary use in sorting, see Act for definition. See Table 3800-7 for inclusions and exclusions.
    /// </summary>
    [XmlEnum("R")] Routine,
    /// <summary>
    /// Deliver results as soon as possible.
    /// </summary>
    [XmlEnum("RR")] RushReporting,
    /// <summary>
    /// Scheduled and report STAT.
    /// </summary>
    [XmlEnum("S")] Stat,
    /// <summary>
    /// Scheduled and report ASAP.
    /// </summary>
    [XmlEnum("T")] TimingCritical,
    /// <summary>
    /// Used as directed.
    /// </summary>
    [XmlEnum("UD")] UseAsDirected,
    /// <summary>
    /// Indicates that the act should be addressed before those of regular or normal priority. In the context of electronic messages, this priority indicates that the message recipient should process the message ahead of other regular electronic messages.
    /// </summary>
    [XmlEnum("UR")] Urgent,
}
