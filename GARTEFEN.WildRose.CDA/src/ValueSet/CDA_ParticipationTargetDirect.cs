using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_ParticipationTargetDirect
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIR")]
        DirectTarget,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ALY")]
        Analyte,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BBY")]
        Baby,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CAT")]
        Catalyst,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CSM")]
        Consumable,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TPA")]
        TherapeuticAgent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DEV")]
        Device,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NRD")]
        NonReuseableDevice,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RDV")]
        ReusableDevice,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DON")]
        Donor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPAGNT")]
        ExposureAgent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPART")]
        ExposureParticipation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPTRGT")]
        ExposureTarget,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXSRC")]
        ExposureSource,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRD")]
        Product,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SBJ")]
        Subject,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPC")]
        Specimen
    }
}
