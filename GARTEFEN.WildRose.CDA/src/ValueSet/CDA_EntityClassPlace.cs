using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Place entity class
/// A space with a demarkation in which an entity can be contained, situated or take place.
/// This refinement from PlaceEntity is not-normative, which means that informative content can be used "as is" or ignored.
/// </summary>
public enum CDA_EntityClassPlace
{
    /// <summary>
    /// A location on the surface of the earth, referenced using coordinates.
    /// </summary>
    [XmlEnum("PLC")] Place,
    /// <summary>
    /// The seat of a municipal governing body.
    /// </summary>
    [XmlEnum("CITY")] CityOrTown,
    /// <summary>
    /// A political geographic region that is typically recognized as a national state.
    /// </summary>
    [XmlEnum("COUNTRY")] Country,
    /// <summary>
    /// A major subnational division of a city or of the state.
    /// </summary>
    [XmlEnum("COUNTY")] CountyOrParish,
    /// <summary>
    /// A political geographic division of a nation.
    /// </summary>
    [XmlEnum("PROVINCE")] StateOrProvince,
}
