using System.Xml.Serialization;

#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Observation
/// A family of Acts that are primarily focused on arriving at conclusions.
/// </summary>
public enum CDA_ActClassObservation
{
    /// <summary>
    /// Observation
    /// A simple observation that represents an evaluation of some kind that does not contain in instance of a statement that represents a formal election. An example is reporting the results of organizing a panel or substance administration.
    /// </summary>
    [XmlEnum("OBS")] Observation,
    /// <summary>
    /// Textual Observation
    /// A type of Observation that captures non-encoded textual observations.
    /// </summary>
    [XmlEnum("TXA")] TextualObservation,
    /// <summary>
    /// Detected Issue
    /// A type of Act that represents a clinical, logistical, or financial issue that is detected by analyzing existing information. Includes categories such as Clinical Alert (meeting an indicated criteria), Performance Alert (some indicator of the quality of care provided has fallen outside the indicated value range), Financial Alert (deviating from an expected value), Logistics Alert (lack of conformance with expected or known patterns, generally by one participant from another participant in the same EHR), Descriptive Alert (an unusual or anomalous set of data that does not conform to expected patterns and cannot be accounted for).
    /// </summary>
    [XmlEnum("ALRT")] DetectedIssue,
    /// <summary>
    /// Observation Battery
    /// A collection of observations - usually with an order sequence - that the system can treat as a unit. If useful to treat the collection of observations as a unit then use the code BATTERY. If the observations are highly correlated and a user has to view all of them to understand the semantics of any one of them then there is a strong reason to group them as a panel. E.g. CDC WONDER, Epi-Info, NCHS, etc(San Diego State University), groups observations in Batteries where the review of the results as an atomic unit is not required but where the use of batteries...
    /// </summary>
    [XmlEnum("BATTERY")] Battery,
    /// <summary>
    /// Clinical Trial Observation
    /// An observation used in place of an Observation for clinical trials.
    /// </summary>
    [XmlEnum("CLNTRL")] ClinicalTrial,
    /// <summary>
    /// DiagnosticImageObservation
    /// An observation that references an image of any nature whether for diagnositic, therapeutic or for research purposes. This type of Observation is often seen as an input to another Observation, e.g. a 2D or 3D reconstruction as an output from a CT scanner, or a series of 2D sections as output from a slice-oriented microscope.
    /// </summary>
    [XmlEnum("DGIMG")] DiagnosticImage,
    /// <summary>
    /// Genomic Observation
    /// An observation for reporting both positive and negative genomic findings.This type of observation is used in HL7 Version 3 Pharmacogenomics Domain, Public Health & Emergency Response Domain, and Clinical Genomics Work Group project. An observation for reporting both positive and negative genomic findings
    /// </summary>
    [XmlEnum("GEN")] GenomicObservation,
    /// <summary>
    /// Investigation
    /// An Act that represents an event or circumstance to which a public health authority may respond
    /// </summary>
    [XmlEnum("INVSTG")] Investigation,
    /// <summary>
    /// Observation Series
    /// An observation that represents a group of observations taken together in some context. For example, an ECG observation, which comprises a set of observations taken at some timeframe. Contrast with a panel where the observations are not necessarily directly linked through the same context.
    /// </summary>
    [XmlEnum("OBSSER")] ObservationSeries,
    /// <summary>
    /// Position
    /// Any observation with a variable pre-coordinated to position.Such as an observation of disease is site-dependent, a diagnosis and a procedure can be combined into a single observation, and the method is different between the two. Normative - not STAGE1 FHIR support
    /// </summary>
    [XmlEnum("POS")] Position,
    /// <summary>
    /// Specimen Observation
    /// An observation that is made about a specimen and is recorded with respect to a specimen rather than a patient. For example, the analysis of a blood specimen in a chemistry analyzer. Typically, these observations are placed within an observation battery that documents information about the specimen such as the collection date, the condition, etc.
    /// </summary>
    [XmlEnum("SPCOBS")] SpecimenObservation,
    /// <summary>
    /// Verification
    /// A type of Act that represents a certified report of an evident finding. It contains an observation, witness or verifier name and verification status.
    /// </summary>
    [XmlEnum("VERIF")] Verification,
}
