using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// Postal Address
    /// A list of parts that make up a valid postal address.
    /// Address data is often highly context dependent, yet many applications do not recognize the contextual structure for an already recorded address, or require their context specific data to flow into multiple other applications.
    /// The HXIT of an AD is the text of the address information, as used for some mailing label, and HXIT is the least common denominator of all address formats. Thus an application which has to print an artifact may just render the HXIT values with line breaks.
    /// </summary>
    public class CDA_AD : CDA_ANY
    {
        /// <summary>
        /// This is a string view over IsNotOrderedBool. Writing emits only "true", "false" or
        /// nothing, so any other spelling that TextToBoolNullable accepts is not kept on
        /// round-trip.
        /// </summary>
        [XmlAttribute("isNotOrdered")]
        public string? IsNotOrdered { get => IsNotOrderedBool.HasValue ? (IsNotOrderedBool.Value ? "true" : "false") : null; set => IsNotOrderedBool = CDAUtil_Convert.TextToBoolNullable(value); }
        /// <summary>
        /// This is the stored state. It is ignored by the serializer so the flag is written only
        /// once.
        /// </summary>
        [XmlIgnore]
        public bool? IsNotOrderedBool { get; set; } = null;

        [XmlAttribute("use")]
        public string? Use { get; set; } = null;
        /// <summary>
        /// UseList is parsed from Use on every get, so adding to the returned list does not change
        /// Use. Assign the whole list back to update the attribute.
        /// </summary>
        [XmlIgnore]
        public List<CDA_AddressUse>? UseList { get => CDAUtil_Enum.GetEnumList<CDA_AddressUse>(Use); set => Use = CDAUtil_Enum.ToEnumListString(value); }

        /// <summary>
        /// Each part list is null by default and then omitted. XmlSerializer writes members in
        /// declaration order, so a mixed sequence such as streetAddressLine, city,
        /// streetAddressLine comes back grouped by part type, and the original interleaving is
        /// lost.
        /// </summary>
        [XmlElement("delimiter")]
        public List<CDA_ADXP>? Delimiter { get; set; } = null;
        [XmlElement("country")]
        public List<CDA_ADXP>? Country { get; set; } = null;
        [XmlElement("state")]
        public List<CDA_ADXP>? State { get; set; } = null;
        [XmlElement("county")]
        public List<CDA_ADXP>? County { get; set; } = null;
        [XmlElement("city")]
        public List<CDA_ADXP>? City { get; set; } = null;
        [XmlElement("postalCode")]
        public List<CDA_ADXP>? PostalCode { get; set; } = null;
        [XmlElement("streetAddressLine")]
        public List<CDA_ADXP>? StreetAddressLine { get; set; } = null;
        [XmlElement("houseNumber")]
        public List<CDA_ADXP>? HouseNumber { get; set; } = null;
        [XmlElement("houseNumberNumeric")]
        public List<CDA_ADXP>? HouseNumberNumeric { get; set; } = null;
        [XmlElement("direction")]
        public List<CDA_ADXP>? Direction { get; set; } = null;
        [XmlElement("streetName")]
        public List<CDA_ADXP>? StreetName { get; set; } = null;
        [XmlElement("streetNameBase")]
        public List<CDA_ADXP>? StreetNameBase { get; set; } = null;
        [XmlElement("streetNameType")]
        public List<CDA_ADXP>? StreetNameType { get; set; } = null;
        [XmlElement("additionalLocator")]
        public List<CDA_ADXP>? AdditionalLocator { get; set; } = null;
        [XmlElement("unitID")]
        public List<CDA_ADXP>? UnitID { get; set; } = null;
        [XmlElement("unitType")]
        public List<CDA_ADXP>? UnitType { get; set; } = null;
        [XmlElement("careOf")]
        public List<CDA_ADXP>? CareOf { get; set; } = null;
        [XmlElement("censusTract")]
        public List<CDA_ADXP>? CensusTract { get; set; } = null;
        [XmlElement("deliveryAddressLine")]
        public List<CDA_ADXP>? DeliveryAddressLine { get; set; } = null;
        [XmlElement("deliveryInstallationType")]
        public List<CDA_ADXP>? DeliveryInstallationType { get; set; } = null;
        [XmlElement("deliveryInstallationArea")]
        public List<CDA_ADXP>? DeliveryInstallationArea { get; set; } = null;
        [XmlElement("deliveryInstallationQualifier")]
        public List<CDA_ADXP>? DeliveryInstallationQualifier { get; set; } = null;
        [XmlElement("deliveryMode")]
        public List<CDA_ADXP>? DeliveryMode { get; set; } = null;
        [XmlElement("deliveryModeIdentifier")]
        public List<CDA_ADXP>? DeliveryModeIdentifier { get; set; } = null;
        [XmlElement("buildingNumberSuffix")]
        public List<CDA_ADXP>? BuildingNumberSuffix { get; set; } = null;
        [XmlElement("postBox")]
        public List<CDA_ADXP>? PostBox { get; set; } = null;
        [XmlElement("precinct")]
        public List<CDA_ADXP>? Precinct { get; set; } = null;

        /// <summary>
        /// Used to carry the full address as a single parsed string.
        /// </summary>
        [XmlText]
        public string? XmlText { get; set; } = null;

        /// <summary>
        /// This is written after every part list and the address text, following declaration order.
        /// </summary>
        [XmlElement("useablePeriod")]
        public List<CDA_SXCM_TS>? UseablePeriod { get; set; } = null;
    }
}
