using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_NullFlavor
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NI")]
        NoInformation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INV")]
        Invalid,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DER")]
        Derived,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("OTH")]
        Other,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NINF")]
        NegativeInfinity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PINF")]
        PositiveInfinity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNC")]
        Unencoded,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MSK")]
        Masked,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NA")]
        NotApplicable,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNK")]
        Unknown,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ASKU")]
        AskedButUnknown,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NAV")]
        TemporarilyUnavailable,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NASK")]
        NotAsked,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TRC")]
        Trace,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NP")]
        NotPresent
    }
}
