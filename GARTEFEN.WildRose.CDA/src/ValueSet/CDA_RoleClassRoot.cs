using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_RoleClassRoot
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ROL")]
        Role,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AFFL")]
        Affiliate,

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
        Guardian,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CIT")]
        Citizen,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("COVPTY")]
        CoveredParty,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("_RoleClassAssociative")]
        RoleClassAssociative,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("_RoleClassMutualRelationship")]
        RoleClassMutualRelationship,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("_RoleClassRelationshipFormal")]
        RoleClassRelationshipFormal,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MANU")]
        Manufacturer
    }
}
