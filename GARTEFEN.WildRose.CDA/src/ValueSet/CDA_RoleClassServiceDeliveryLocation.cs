using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_RoleClassServiceDeliveryLocation
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SDLOC")]
        ServiceDeliveryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DSDLOC")]
        DedicatedServiceDeliveryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ISDLOC")]
        IncidentalServiceDeliveryLocation,
    }
}
