using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// An organism subject that is alive.
/// This refinement from LivingSubject is not-normative, which means that informative content can be used "as is" or ignored.
/// </summary>
public enum CDA_EntityClassLivingSubject
{
    /// <summary>
    /// Living Subject
    /// A subject that is either a person, non person living subject, etc.
    /// </summary>
    [XmlEnum(Name = "LIV")] LivingSubject,
    /// <summary>
    /// Non Person Living Subject
    /// A living subject that may not be referred to by personal pronouns that refers to animals, microorganisms, and plant. Scope-Non-person living subjects include all taxonomic classifications that have been built for plant, animal, and microorganism species (includes viruses).Goals-Identify the species of organisms.
    /// </summary>
    [XmlEnum(Name = "NLIV")] NonPersonLivingSubject,
    /// <summary>
    /// Where the subject of interest is an animal, this attribute is used to describe the type of animal.
    /// </summary>
    [XmlEnum(Name = "ANM")] Animal,
    /// <summary>
    /// Where the subject of interest is a bacterium, this value set is used to describe the bacterium.
    /// </summary>
    [XmlEnum(Name = "MIC")] Microorganism,
    /// <summary>
    /// Where the subject of interest is a plant, this attribute is used to describe the type of plant.
    /// </summary>
    [XmlEnum(Name = "PLNT")] Plant,
    /// <summary>
    /// Person
    /// A Living Subject that is a human being; a biosomatic rational being appearing as an individual.
    /// </summary>
    [XmlEnum(Name = "PSN")] Person,
}
