using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Organization
/// Characterized by a set of people bound by a common purpose.
/// This refinement from OrganizationEntity is not-normative, which means that informative content can be used "as is" or ignored.
/// </summary>
public enum CDA_EntityClassOrganization
{
    /// <summary>
    /// Organization
    /// A unit of people with a particular common purpose.
    /// </summary>
    [XmlEnum(Name = "ORG")] Organization,
    /// <summary>
    /// Public Institution
    /// A public agency or corporation that is charging for the provision of care or health services.
    /// </summary>
    [XmlEnum(Name = "PUB")] PublicInstitution,
    /// <summary>
    /// Governmental region or geopolitical division, such as Idaho or district of Tokyo..
    /// </summary>
    [XmlEnum(Name = "STATE")] State,
    /// <summary>
    /// Governmental region or geopolitical division generally recognized as a seperate country, such as France or Brazil.
    /// </summary>
    [XmlEnum(Name = "NAT")] Nation
}
