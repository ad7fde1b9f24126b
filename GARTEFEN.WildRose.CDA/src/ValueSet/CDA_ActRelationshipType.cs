/*
 * Maps act relationship type codes to enum members for XmlSerializer, which writes the quoted
 * code, and on reading, text matching none of them fails deserialization. Members take integer
 * values from declaration order, so LimitedBy is 0 and the default; inserting or reordering
 * members changes stored numbers but not the XML text.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActRelationshipType
{
    [XmlEnum("LIMIT")] LimitedBy,
    [XmlEnum("META")] HasMetadata,
    [XmlEnum("MFST")] IsManifestationOf,
    [XmlEnum("NAME")] AssignsName,
    [XmlEnum("OUTC")] HasOutcome,
    /// <summary>
    /// The quoted text, underscore included, is what serializes for this member, so XML must carry
    /// it exactly.
    /// </summary>
    [XmlEnum("_ActRelationsipObjective")] ActRelationshipObjective,
    [XmlEnum("OBJC")] HasContinuingObjective,
    [XmlEnum("OBJF")] HasFinalObjective,
    [XmlEnum("GOAL")] HasGoal,
    [XmlEnum("RISK")] HasRisk,
    [XmlEnum("PERT")] HasPertinentInformation,
    [XmlEnum("PREV")] HasPreviousInstance,
    [XmlEnum("REFR")] RefersTo,
    [XmlEnum("USE")] Uses,
    [XmlEnum("REFV")] HasReferenceValues,
    [XmlEnum("RELVBY")] RelievedBy,
    [XmlEnum("SEQL")] IsSequel,
    [XmlEnum("APND")] IsAppendage,
    [XmlEnum("BSLN")] HasBaseline,
    [XmlEnum("COMPLY")] CompliesWith,
    [XmlEnum("DOC")] Documents,
    [XmlEnum("FLFS")] Fulfills,
    [XmlEnum("OCCR")] Occurrence,
    [XmlEnum("OREF")] ReferencesOrder,
    [XmlEnum("SCH")] SchedulesRequest,
    [XmlEnum("GEN")] HasGeneralization,
    [XmlEnum("GEVL")] EvaluatesGoal,
    [XmlEnum("INST")] InstantiatesMaster,
    [XmlEnum("MOD")] Modifies,
    [XmlEnum("MTCH")] MatchesTrigger,
    [XmlEnum("OPTN")] HasOption,
    [XmlEnum("RCHAL")] ReChallenge,
    [XmlEnum("REV")] Reverses,
    [XmlEnum("RPLC")] Replaces,
    [XmlEnum("SUCC")] Succeeds,
    [XmlEnum("UPDT")] UpdatesCondition,
    [XmlEnum("XCRPT")] Excerpts,
    [XmlEnum("VRXCRPT")] ExcerptVerbatim,
    [XmlEnum("XFRM")] Transformation,
    [XmlEnum("SPRT")] HasSupport,
    [XmlEnum("SPRTBND")] HasBoundedSupport,
    [XmlEnum("SUBJ")] HasSubject,
    [XmlEnum("QUALF")] HasQualifier,
    [XmlEnum("SUMM")] SummarizedBy,
    [XmlEnum("VALUE")] HasValue,
    [XmlEnum("CURE")] CurativeIndication,
    /// <summary>
    /// XmlSerializer matches CURE.ADJ as one whole string, distinct from CURE.
    /// </summary>
    [XmlEnum("CURE.ADJ")] AdjunctCurativeIndication,
    [XmlEnum("MTGT.ADJ")] AdjunctMitigation,
    /// <summary>
    /// These members reuse the code text as their names.
    /// </summary>
    [XmlEnum("RACT")] RACT,
    [XmlEnum("SUGG")] SUGG
}
