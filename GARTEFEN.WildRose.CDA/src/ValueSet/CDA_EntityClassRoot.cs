using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Entity class
/// Base class of all entities
/// </summary>
public enum CDA_EntityClassRoot
{
    /// <summary>
    /// Entity
    /// A physical thing, group of physical things or an organization capable of participating in Acts i.e. humans, organisms, devices or other non-moving physical things.
    /// </summary>
    [XmlEnum("ENT")] Entity,
    /// <summary>
    /// Extension of EntityClassLivingSubject. Except for providers, other health chart entities not covered by living subject entities.
    /// This refinement from LivingSubject is not-normative, which means that informative content can be used "as is" or ignored.
    /// </summary>
    [XmlEnum("HCE")] HealthChartEntity,
    /// <summary>
    /// Living Subject Class
    /// An organism subject that is alive.
    /// </summary>
    [XmlEnum("LIV")] LivingSubject,
    /// <summary>
    /// Non Person Living Subject
    /// A living subject that may not be referred to by personal pronouns that refers to animals, microorganisms, and plant. Scope-Non-person living subjects include all taxonomic classifications that have been built for plant, animal, and microorganism species (includes viruses).
    /// </summary>
    [XmlEnum("NLIV")] NonPersonLivingSubject,
    /// <summary>
    /// Where the subject of interest is an animal, this attribute is used to describe the type of animal.
    /// </summary>
    [XmlEnum("ANM")] Animal,
    /// <summary>
    /// Where the subject of interest is a bacterium, this value set is used to describe the bacterium.
    /// </summary>
    [XmlEnum("MIC")] Microorganism,
    /// <summary>
    /// Where the subject of interest is a plant, this attribute is used to describe the type of plant.
    /// </summary>
    [XmlEnum("PLNT")] Plant,
    /// <summary>
    /// Person class
    /// A subtype of living subject representing a human being.
    /// </summary>
    [XmlEnum("PSN")] Person,
    /// <summary>
    /// Material
    /// Physical substances with definite form and composition that may be handled, transported or otherwise manipulated by biological, physical or mechanical processes.
    /// Class represents drugs or vaccines, etc. that can have formulate set of compendia codes.
    /// </summary>
    [XmlEnum("MAT")] Material,
    /// <summary>
    /// Defines a single chemical substance, which may exist in a natural or a manufactured material.
    /// </summary>
    [XmlEnum("CHEM")] ChemicalSubstance,
    /// <summary>
    /// Represents a material ingested by a living subject in an everyday nutritive context.
    /// </summary>
    [XmlEnum("FOOD")] Food,
    /// <summary>
    /// Represents a material that has been manipulated, transformed or otherwise processed through a series of process steps to arrive at a concoted (or processed or augmented or fermented or blended or compounded) material where the distinguishing material features depend on the manufacturing (or making or mixing) process.
    /// </summary>
    [XmlEnum("MMAT")] ManufacturedMaterial,
    /// <summary>
    /// Represents a constraint on how tightly the contents of the container is defined by the Entity.formCode and/or Material.formCode attributes. In some cases the formCodes represent completely defined physical items and in that case, no further distinction must be made between the item and the thing contained in the container. However, in many cases, the formCodes only represent categories of items but not the whole entity that serves as a source for ingredients, such as the softgel capsules vs. the oil inside; or a flip-top plastic bottle is not just coke but also includes the flip and the top, while a few ounces of coke are poured out for the QA tests.
    /// </summary>
    [XmlEnum("CONT")] Container,
    /// <summary>
    /// Represents the role a living subject may play in wrapping medication that is intended to be sent to a patient.
    /// </summary>
    [XmlEnum("HOLD")] Holder,
    /// <summary>
    /// A Device Entity - A product or tool used for a therapeutic, diagnostic, manufacturing or scientific purpose, including components and accessories. It does not include reagents and chemicals, drugs, instruments for the performance of an operation (for example scalpels), or items that support or augment the care environment (for example patient beds, carts or monitors).
    /// </summary>
    [XmlEnum("DEV")] Device,
    /// <summary>
    /// Material used to represent a certificate.
    /// </summary>
    [XmlEnum("CER")] CertificateRepresentation,
    /// <summary>
    /// Represents an instance of an imaging device or modality.
    /// </summary>
    [XmlEnum("MODDV")] ImagingModality,
    /// <summary>
    /// Organization class
    /// A formal or informal groups of people (i.e. the FDO or DOG) with an common guiding purpose such as the National Drug File Reference Terminology, HL7 and SDO.org.
    /// </summary>
    [XmlEnum("ORG")] Organization,
    /// <summary>
    /// Public institution
    /// A public agency or corporation that is charging for the provision of care or health services.
    /// </summary>
    [XmlEnum("PUB")] PublicInstitution,
    /// <summary>
    /// State
    /// Governmental region or geopolitical division, such as Idaho or district of Tokyo..
    /// </summary>
    [XmlEnum("STATE")] State,
    /// <summary>
    /// Nation
    /// Governmental region or geopolitical division generally recognized as a separate country, such as France or Brazil.
    /// </summary>
    [XmlEnum("NAT")] Nation,
    /// <summary>
    /// Place
    /// A space with a demarkation in which an entity can be contained, situated or take place.
    /// </summary>
    [XmlEnum("PLC")] Place,
    /// <summary>
    /// City
    /// The seat of a municipal governing body.
    /// </summary>
    [XmlEnum("CITY")] CityOrTown,
    /// <summary>
    /// Country
    /// A political geographic region that is typically recognized as a national state.
    /// </summary>
    [XmlEnum("COUNTRY")] Country,
    /// <summary>
    /// County
    /// A major subnational division of a city or of the state.
    /// </summary>
    [XmlEnum("COUNTY")] CountyOrParish,
    /// <summary>
    /// StateOrProvince
    /// A political geographic division of a nation.
    /// </summary>
    [XmlEnum("PROVINCE")] StateOrProvince,
    /// <summary>
    /// Group class
    /// Aggregation of entities that are summarized as a whole by virtue of an homogeneous property, or by performing in an aggregate way.
    /// </summary>
    [XmlEnum("RGRP")] Group
}
