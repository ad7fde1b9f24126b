using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_RoleClassAssociative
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
        Individual,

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
        InvoicePayor,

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
        Self,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACCESS")]
        Access,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADJY")]
        Adjacency,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CONC")]
        Connection,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BOND")]
        MolecularBond,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CONY")]
        Continuity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADMM")]
        AdministerableMaterial,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BIRTHPL")]
        Birthplace,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DEATHPLC")]
        PlaceOfDeath,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DST")]
        DistributedMaterial,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RET")]
        RetailedMaterial,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXLOC")]
        EventLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SDLOC")]
        ServiceDeliveryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DSDLOC")]
        DedicatedServiceDeliveryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ISDLOC")]
        IncidentalServiceDeliveryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPR")]
        ExposedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HLD")]
        HeldEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HLTHCHRT")]
        HealthChart,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IDENT")]
        IdentifiedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MANU")]
        ManufacturedProduct,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("THER")]
        TherapeuticAgent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MNT")]
        MaintainedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("OWN")]
        OwnedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RGPR")]
        RegulatedProduct,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TERR")]
        TerritoryOfAuthority,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("USED")]
        UsedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WRTE")]
        WarrantedProduct
    }
}
