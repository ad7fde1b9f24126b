using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// EntityNamePartQualifier is a set of codes used as values for the qualifier attribute of a name part. The purpose of the qualifier attribute in a name part is to enable representation of qualifications of name parts, such as the prefixes for "de" or "van" or "St." or post fixes like "Sr.", "IV", added degrees etc. There was a need for an enumerated list of qualifiers to support for better data quality and interoperability.
/// </summary>
public enum CDA_EntityNamePartQualifier
{
    /// <summary>
    /// Academic suffix (such as "PhD" or "MD") after an Entity Name
    /// </summary>
    [XmlEnum("AC")] Academic,
    /// <summary>
    /// Indicates that a part (especially the family name part) is an adopted name.
    /// </summary>
    [XmlEnum("AD")] Adopted,
    /// <summary>
    /// Indicates that a name part is a name a person was given at birth. Note that this is different from a name indicated as representing the name a person was given at birth.
    /// </summary>
    [XmlEnum("BR")] Birth,
    /// <summary>
    /// Call me or calling me name, for example, "Mike" for Michael
    /// </summary>
    [XmlEnum("CL")] Callme,
    /// <summary>
    /// Name part consists of an initial only. (Not an indication of a middle name.)
    /// </summary>
    [XmlEnum("IN")] Initial,
    /// <summary>
    /// Indicates that the name is the legal name of the person.
    /// </summary>
    [XmlEnum("LS")] LegalStatus,
    /// <summary>
    /// Nobility particle (such as "von" or "de") also referred to as a nobiliary article is used to indicate nobility.
    /// </summary>
    [XmlEnum("NB")] Nobility,
    /// <summary>
    /// Name suffix indicating a Professional Status (such as "MD" or "RN") after a name
    /// </summary>
    [XmlEnum("PR")] Professional,
    /// <summary>
    /// Indicates that the name is the name a person holds for convenience of social interactions generally. This name is often also referred to as the nickname. Normally used to indicate a name that is not derived from one of the other categories.
    /// </summary>
    [XmlEnum("SP")] Spouse,
    /// <summary>
    /// Title of person, such as Doctor or Lord
    /// </summary>
    [XmlEnum("TITLE")] Title,
    /// <summary>
    /// Dutch article used between the given name and the last name, such as "van tijn"
    /// </summary>
    [XmlEnum("VV")] Voorvoegsel,
    /// <summary>
    /// A container name is primarily used in the context of pharmacy dispensing to provide specific identification about a container that contains non-preprinted information about the medication or a comment that is preprinted on the medication label because of its significance.
    /// </summary>
    [XmlEnum("CON")] ContainerName,
    /// <summary>
    /// A device name refers to the "friendly" name of the device used interacting with the app, typically used by the end user.
    /// </summary>
    [XmlEnum("DEV")] DeviceName,
    /// <summary>
    /// The taste sensation produced by a product when taken into the mouth, characterized principally by the sense of smell.
    /// </summary>
    [XmlEnum("FLAV")] FlavorName,
    /// <summary>
    /// The part of the name that more fully describes the type, quantity, and other characteristics of an item. This is used when the item name (which is what is needed by the human) and the item definition (which is what is needed by a machine to process it), are not the same thing.
    /// </summary>
    [XmlEnum("FORMUL")] FormulationPartName,
    /// <summary>
    /// The specific name of the form the item comes in, e.g., 5 mg tablet, 10 mm vial, 1 gallon bottle, but very generic names such as "tablet" or "ampule" if variations are known.
    /// </summary>
    [XmlEnum("FRM")] FormName,
    /// <summary>
    /// A scientific name that has been created, using an internationally accepted nomenclature.
    /// </summary>
    [XmlEnum("INV")] InventedName,
    /// <summary>
    /// The part of the name that clarifies the type of patient, e.g. "children's".
    /// </summary>
    [XmlEnum("POPUL")] TargetPopulationName,
    /// <summary>
    /// A scientific name of a well known existing substance, such as a plant, animal, or mineral taken as a whole.
    /// </summary>
    [XmlEnum("SCI")] ScientificName,
    /// <summary>
    /// The part of the name that provides the specific amount of active ingredient per unit defined in the 'form'.
    /// </summary>
    [XmlEnum("STR")] StrengthName,
    /// <summary>
    /// The time period to which the OID or other identifier applies.
    /// </summary>
    [XmlEnum("TIME")] TimeOrPeriodName,
    /// <summary>
    /// A name that has been given specific meaning by a trademark registration.
    /// </summary>
    [XmlEnum("TMK")] TrademarkName,
    /// <summary>
    /// The name of the device used by a person or another person communicating on their behalf.
    /// </summary>
    [XmlEnum("USE")] IntendedUseName,
}
