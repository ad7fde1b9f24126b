using System.Xml.Serialization;
using System;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <summary>Enum for Role, Class, and Mutual Relationship</summary>
    /// <remarks/>
    public enum CDA_RoleClassMutualRelationship
    {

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
        [System.Xml.Serialization.XmlEnumAttribute("CLAIM")]
        Claimant,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NAMED")]
        NamedInsured,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DEPEN")]
        Dependent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INDIV")]
        IndividualInsured,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SUBSCR")]
        Subscriber,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PROG")]
        ProgramEligible,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CRINV")]
        ClinicalResearchInvestigator,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CRSPNSR")]
        ClinicalResearchSponsor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EMP")]
        Employee,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MIL")]
        MilitaryPerson,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GUAR")]
        Guarantor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INVSBJ")]
        InvestigationSubject,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CASEBJ")]
        CaseSubject,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RESBJ")]
        ResearchSubject,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LIC")]
        LicensedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOT")]
        NotaryPublic,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PROV")]
        HealthcareProvider,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PAT")]
        Patient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PAYEE")]
        Payee,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PAYOR")]
        Payor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("POLHOLD")]
        PolicyHolder,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("QUAL")]
        QualifiedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPNSR")]
        CoverageSponsor,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("STD")]
        Student,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNDWRT")]
        Underwriter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CAREGIVER")]
        Caregiver,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRS")]
        PersonalRelationship,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SELF")]
        Self
    }
}
