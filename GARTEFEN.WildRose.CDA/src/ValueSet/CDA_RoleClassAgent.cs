using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_RoleClassAgent
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AGNT")]
        Agent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ASSIGNED")]
        AssignedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("COMPAR")]
        CommissioningParty,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SGNOFF")]
        SigningAuthorityOrOfficer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CON")]
        Contact,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ECON")]
        EmergencyContact,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOK")]
        NextOfKin,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GUARD")]
        Guardian
    }
}
