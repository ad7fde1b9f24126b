using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_RoleClassAssignedEntity
    {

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
    }
}
