using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// A Device Entity - A product or tool used for a therapeutic, diagnostic, manufacturing or scientific purpose, including components and accessories. It does not include reagents and chemicals, drugs, instruments for the performance of an operation (for example scalpels), or items that support or augment the care environment (for example patient beds, carts or monitors).
/// https://www.hl7.org/fhir/devicemetricvalueset-mdc-eui-class-device.html
/// </summary>
public enum CDA_EntityClassDevice
{
    /// <summary>
    /// A product or tool used for a therapeutic, diagnostic, manufacturing or scientific purpose, including components and accessories. It does not include reagents and chemicals, drugs, instruments for the performance of an operation (such as scalpels), or items that support or augment the care environment (such as patient beds, carts or monitors).
    /// </summary>
    [XmlEnum("DEV")] Device,
    /// <summary>
    /// Material used to represent a certificate.
    /// </summary>
    [XmlEnum("CER")] CertificateRepresentation,
    /// <summary>
    /// Represents an instance of an imaging device or modality.
    /// </summary>
    [XmlEnum("MODDV")] ImagingModality
}
