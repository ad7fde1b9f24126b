using System.Xml.Serialization;
// ReSharper disable InconsistentNaming
#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// ActClass
/// A kind of Act that is in focus.
/// </summary>
public enum CDA_ActClass
{
    /// <summary>
    /// Act
    /// Represents the Act class.
    /// </summary>
    [XmlEnum("ACT")] Act,
    /// <summary>
    /// ActRelationshipContainer
    /// Container for holding acts. Relationship is defined in associated ActRelationship class
    /// </summary>
    [XmlEnum("ACTREL")] ActRelationshipContainer,
    /// <summary>
    /// ActRegistration
    /// An Act that is a registration.
    /// </summary>
    [XmlEnum("ACTREG")] ActRegistration,
    /// <summary>
    /// Activity
    /// An Act that may require resources in its performance and whose outcome is generally
    /// not immutable but may be updated or amended.
    /// </summary>
    [XmlEnum("ACTIVITY")] Activity,
    /// <summary>
    /// Accommodation Activity
    /// An act that represents the provision of accommodations to a patient by a healthcare facility.
    /// </summary>
    [XmlEnum("ACCM")] Accommodation,
    /// <summary>
    /// Accession
    /// Prepares a collection of entities (usually containers) for shipment or includes an
    /// entity in such a collection. Typically executed by personnel responsible for shipping
    /// of samples to a laboratory or the entity responsible for aggregation.
    /// </summary>
    [XmlEnum("ACSN")] Accession,
    /// <summary>
    /// AcquisitionExposure
    /// An exposure that involves a relationship between a subject and the exposure agent,
    /// where the subject is acquiring from the agent per unspecified and/or complex mechanisms.
    /// </summary>
    [XmlEnum("AEXPOS")] AcquisitionExposure,
    /// <summary>
    /// Battery
    /// A collection of observations - usually with an order sequence - that the system can
    /// treat as a unit. If useful to treat the collection of observations as a unit then use
    /// the code BATTERY. If the observations are highly correlated and a user has to view all
    /// of them to understand the semantics of any one of them then there is a strong reason to group them as a panel. E.g.
    /// CDC WONDER, Epi-Info, NCHS, etc(San Diego State University), groups observations in Batteries where the review of the results as an atomic unit is not required but where the use of batteries...
    /// </summary>
    [XmlEnum("BATTERY")] Battery,
    /// <summary>
    /// ClinicalTrialEvent
    /// Associates a clinical trial participant with events that take place during the course
    /// of the trial (e.g. visits, randomization). The encounter relationship shall be used
    /// to indicate the current planned participation in a series of pre-defined events that
    /// will occur during the course of a clinical trial.
    /// </summary>
    [XmlEnum("CTTEVENT")] ClinicalTrialEvent,
    /// <summary>
    /// Cluster
    /// Cluster of relationships
    /// </summary>
    [XmlEnum("CLUSTER")] Cluster,
    /// <summary>
    /// Container Registration
    /// An Act that is a registration and for which the subject is a Container instance.
    /// </summary>
    [XmlEnum("CONTREG")] ContainerRegistration,
    /// <summary>
    /// Consent
    /// A Consent Directive is an Act whereby a Patient grants, postpones or revokes the
    /// action defined.
    /// An example would be the Patient consents to have his medical history viewed by a selected set of healthcare providers.
    /// </summary>
    [XmlEnum("CONS")] Consent,
    /// <summary>
    /// Control Actions
    /// A control act is an act that is not intended for any specific recipient, but which
    /// exercises broad control over the communication process.
    /// </summary>
    [XmlEnum("CACT")] ControlAct,
    /// <summary>
    /// Coverage Activity
    /// An activity involved in checking the coverage being provided by one or more insurance policies.
    /// </summary>
    [XmlEnum("COV")] CoverageActivity,
    /// <summary>
    /// DocumentClinical
    /// A clinical document for which humans are the primary authors/generators.
    /// NOTE: This construct cannot be instantiated directly through issuance of act messages. However, specializations of this construct are associated with Acts. Therefore... This type represents clinical documents that are the primary source of information about a patient encounter or clinical...
    /// </summary>
    [XmlEnum("DOCCLIN")] DocumentClinical,
    /// <summary>
    /// Document
    /// A documentation type Act - this is a documentation type Act for which humans are
    /// the primary authors/generators.
    /// NOTE: This construct cannot be instantiated directly through Issuance of Act messages. However, specializations of this construct are associated with Acts. Therefore... When used to encode the interactions of clinical documents, these tags have specific normative meanings as described below. Other uses of these types are not covered in this...
    /// </summary>
    [XmlEnum("DOC")] Document,
    /// <summary>
    /// Encounter
    /// An interaction between a patient and healthcare participant(s) for the purpose of
    /// providing healthcare service(s) or assessing the health status of a patient.
    /// </summary>
    [XmlEnum("ENC")] Encounter,
    /// <summary>
    /// Entity
    /// A non-moving thing ("ENT"), living or nonliving.
    /// </summary>
    [XmlEnum("ENT")] Entity,
    /// <summary>
    /// Exposure
    /// An interpersonal interaction that provides an opportunity for transmission of physical
    /// matter and/or energy, as in infectious disease transmission, allergen challenge or
    /// radiation exposure.
    /// </summary>
    [XmlEnum("EXPOS")] Exposure,
    /// <summary>
    /// ExposureInteraction
    /// An exposure that involves a relationship between a subject and the exposure agent,
    /// where the designated interaction is free unspecified.
    /// </summary>
    [XmlEnum("EXPOSURE")] ExposureInteraction,
    /// <summary>
    /// Health Care Provider
    /// A Role class to represent the provision of overall single-provider management of a
    /// healthcare goal. The primarily responsible role identifies the provider primarily responsible
    /// for managing a healthcare goal at some level. Information about this role answers
    /// the question "Who is primarily responsible for the management of this manifestation?". In any
    /// healthcare,...
    /// </summary>
    [XmlEnum("HCPROV")] HealthCareProvider,
    /// <summary>
    /// Healthcare professional
    /// A Role class to represent the healthcare professional who is currently performing a service. Information about this role answers the question "Who is actually performing the service?".
    /// </summary>
    [XmlEnum("HCP")] HealthcareProfessional,
    /// <summary>
    /// Healthcare facility
    /// A Role class that represents a healthcare provider organization or facility where services may be performed.
    /// </summary>
    [XmlEnum("HCSES")] HealthcareService,
    /// <summary>
    /// InformationProvision
    /// A class of Acts whereby an InformationRecipient role is given information. Note
    /// that the giving of the information is one Act, while the INF relates to an Observation
    /// about that Act.
    /// </summary>
    [XmlEnum("INFRM")] InformationProvision,
    /// <summary>
    /// Informant Role
    /// Physical source of data
    /// </summary>
    [XmlEnum("INFRMTR")] Informant,
    /// <summary>
    /// Investigation
    /// An Act that represents an event or circumstance to which a public health authority
    /// may respond
    /// </summary>
    [XmlEnum("INVE")] Investigation,
    /// <summary>
    /// Laboratory
    /// A Role class to represent a laboratory, which is a service delivery location specialized
    /// and equiped for analyzing specimens and providing Laboratory Observations.
    /// </summary>
    [XmlEnum("LAB")] Laboratory,
    /// <summary>
    /// Link
    /// Link to an external Act, Observation or Role
    /// </summary>
    [XmlEnum("LINK")] Link,
    /// <summary>
    /// Location
    /// A Place class that identifies the physical location of entities involved in Act
    /// objects.
    /// </summary>
    [XmlEnum("LOC")] Location,
    /// <summary>
    /// ManufacturedProduct
    /// An entity role played by a Material that is part of the inventory for sale.
    /// </summary>
    [XmlEnum("MANU")] ManufacturedProduct,
    /// <summary>
    /// Material entity class
    /// A physical entity.
    /// </summary>
    [XmlEnum("MAT")] Material,
    /// <summary>
    /// Living Subject Non Person Living Subject
    /// A class of living subjects defined for animals, microorganisms, and plants.
    /// </summary>
    [XmlEnum("NPL")] NonPersonLivingSubject,
    /// <summary>
    /// Organization
    /// An Entity class that represents a social, commercial or political structure, often
    /// having roles for owner, manager and constituents.
    /// </summary>
    [XmlEnum("ORG")] Organization,
    /// <summary>
    /// Observation
    /// A simple observation that represents an evaluation of some kind that does not contain
    /// in instance of a statement that represents a formal election. An example is reporting
    /// the results of organizing a panel or substance administration.
    /// </summary>
    [XmlEnum("OBS")] Observation,
    /// <summary>
    /// ObservationBattery
    /// A collection of observations - usually with an order sequence - that the system can
    /// treat as a unit. If useful to treat the collection of observations as a unit then
    /// use the code BATTERY. If the observations are highly correlated and a user has to
    /// view all of them to understand the semantics of any one of them then there is a strong
    /// reason to group them as a panel.
    /// </summary>
    [XmlIgnore, XmlEnum("BATTERY")] ObservationBattery,
    /// <summary>
    /// ObservationPanel
    /// An observation that represents a set of directly related observations. For example,
    /// observations forming a tree (haemoglobin, white blood cells, red blood cells) would
    /// all be linked back to a panel observation (panel = CBC). A panel might contain other
    /// panels(e.g. panel=CBC -> panel=haematological).
    /// </summary>
    [XmlEnum("OBSPANEL")] ObservationPanel,
    /// <summary>
    /// ObservationSeries
    /// An observation that represents a group of observations taken together in some context.
    /// For example, an ECG observation, which comprises a set of observations taken at some
    /// timeframe. Contrast with a panel where the observations are not necessarily directly
    /// linked through the same context.
    /// </summary>
    [XmlEnum("OBSSERIES")] ObservationSeries,
    /// <summary>
    /// Other
    /// </summary>
    [XmlEnum("OTH")] Other,
    /// <summary>
    /// Patient
    /// A participant that is the recipient of health care services as represented by the
    /// PATIENT Role.
    /// </summary>
    [XmlEnum("PAT")] Patient,
    /// <summary>
    /// Person
    /// A subtype of Living Subject representing a human body.
    /// </summary>
    [XmlEnum("PSN")] Person,
    /// <summary>
    /// Procedure
    /// An Act representing the dispatch of a service. For example, a diagnostic imaging service or
    /// the administration of a drug.
    /// </summary>
    [XmlEnum("PROC")] Procedure,
    /// <summary>
    /// ProcedureStep
    /// ProcedureStep represents an atomic procedure step. In terms of the UML kernel, ProcedureStep is a Property of the Procedure class. A ProcedureStep describes a portion of the procedure during which everything remains constant, such as the duration or targetSiteCode...
    /// </summary>
    [XmlEnum("PRTS")] ProcedureStep,
    /// <summary>
    /// Product
    /// an entity involved in Act objects in a supply chain where the entity is a manufactured
    /// product and the role is that entity's relevant position in the supply chain.
    /// </summary>
    [XmlEnum("PROD")] Product,
    /// <summary>
    /// Provider
    /// A Role class to represent a healthcare provider. Information about this role answers
    /// the question "Who is responsible for management/performance of the activity?".
    /// </summary>
    [XmlEnum("PROV")] Provider,
    /// <summary>
    /// Public Health Case
    /// An importation of data discovered through an investigation into a communicable disease
    /// incident. This case contains compilation of related facts (or descriptions of real
    /// world things and/or states) that describe a set of occurences related to a possible
    /// or known communicable disease.
    /// </summary>
    [XmlEnum("PHC")] PublicHealthCase,
    /// <summary>
    /// RegionOfInterest
    /// A region of an image (from a pixel level image to an anatomical region which requires
    /// interpretation) that is delineated either manually by a physician or automatically
    /// to identify a meaningful segment of an signal.
    /// Normative-not STAGE1 for FHIR support
    /// </summary>
    [XmlEnum("ROIT")] RegionOfInterest,
    /// <summary>
    /// Role class
    /// A class that specifies a set of role behaviors that are expressed by an entity ("ENT")
    /// when participating in an Act.
    /// </summary>
    [XmlEnum("ROLE")] Role,
    /// <summary>
    /// ServiceDelivery
    /// A Role class to represent a location in which healthcare services are delivered.
    /// </summary>
    [XmlEnum("SDLOC")] ServiceDeliveryLocation,
    /// <summary>
    /// Specimen
    /// A Role class that identifies a Material class played by a Specimen. Materials that
    /// are examined or otherwise studied.
    /// </summary>
    [XmlEnum("SPEC")] Specimen,
    /// <summary>
    /// SpecimenCollection
    /// A procedure to collect a specimen from a subject, which could be a living subject,
    /// a manufactured product (e.g. to control for sterility), or the subject could be an
    /// environmental site (e.g. surface swab, air sample, water sample, etc.).
    /// </summary>
    [XmlEnum("SPCOLL")] SpecimenCollection,
    /// <summary>
    /// SubstanceAdministration
    /// A medicinal agent in a physiologically active form administered to achieve its physiologic
    /// effect. The act of administering, somewhat the opposite of supply.
    /// </summary>
    [XmlEnum("SBADM")] SubstanceAdministration,
    /// <summary>
    /// Supply
    /// An entity role played by a Material, Equipment or medication in the performance
    /// of an act (procedure) such as might be ordered by ItemAllocation.
    /// </summary>
    [XmlEnum("SUPPLY")] Supply,
    /// <summary>
    /// Transportation
    /// An immaterial entity that is used to speficy the transportation of a PHYSICAL entity
    /// from on place to another. The principal participant in a shipping act is a physical
    /// entity (e.g. instance of material) that is being shipped. In the above case the main
    /// participation is a Specimen played by a sample Material.
    /// </summary>
    [XmlEnum("TRNS")] Transportation,
    /// <summary>
    /// Verification
    /// Establishes the veracity or applicability of the target act. Whether the service
    /// was performed (as billed), appprpriate and covered
    /// </summary>
    [XmlEnum("VERIF")] Verification,
    /// <summary>
    /// VitalSignObservation
    /// An observation where the meaning of the observation, and its associated value set,
    /// are defined by HL7. This does not indicate that the observation is intended to include
    /// concepts from LOINC.LOINC can be the source of these concepts, mending the code and
    /// associated values into this scheme.
    /// </summary>
    [XmlEnum("VITAL")] VitalSign
}
