/*
 * Maps criterion and goal mood codes to members for XmlSerializer.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActMoodPredicate
{
    // CRITERION MOOD CODES
    [XmlEnum("CRT")] Criterion,
    [XmlEnum("EVN.CRT")] EventCriterion,
    [XmlEnum("GOL.CRT")] GoalCriterion,
    [XmlEnum("INT.CRT")] IntentCriterion,
    [XmlEnum("PRMS.CRT")] PromiseCriterion,
    [XmlEnum("RQO.CRT")] RequestCriterion,
    [XmlEnum("RSK.CRT")] RiskCriterion,
    // GOAL MOOD CODES
    [XmlEnum("EXPEC")] Expectation,
    /// <summary>
    /// Goal has value 8, counting Criterion as 0 through Expectation at 7; inserting members above
    /// it shifts that number.
    /// </summary>
    [XmlEnum("GOL")] Goal,
    [XmlEnum("RSK")] Risk,
    [XmlEnum("OPT")] Option
}
