using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_ParticipationPhysicalPerformer
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRF")]
        Performer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIST")]
        Distributor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PPRF")]
        PrimaryPerformer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPRF")]
        SecondaryPerformer
    }
}
