using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_ParticipationType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADM")]
        Admitter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ATND")]
        Attender,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CALLBCK")]
        CallbackContact,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CON")]
        Consultant,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIS")]
        Discharger,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESC")]
        Escort,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("REF")]
        Referrer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AUT")]
        Author,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INF")]
        Informant,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TRANS")]
        Transcriber,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ENT")]
        DataEntryPerson,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WIT")]
        Witness,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOTARY")]
        Notary,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CST")]
        Custodian,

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
        NonReusableDevice,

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
        Specimen,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BEN")]
        Beneficiary,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CAGNT")]
        CausativeAgent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("COV")]
        CoverageTarget,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GUAR")]
        GuarantorParty,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HLD")]
        Holder,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RCT")]
        RecordTarget,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RCV")]
        Receiver,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IRCP")]
        InformationRecipient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOT")]
        UrgentNotificationContact,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRCP")]
        PrimaryInformationRecipient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("REFB")]
        ReferredBy,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("REFT")]
        ReferredTo,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TRC")]
        Tracker,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LOC")]
        Location,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DST")]
        Destination,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ELOC")]
        EntryLocation,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ORG")]
        Origin,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RML")]
        Remote,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VIA")]
        Via,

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
        SecondaryPerformer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RESP")]
        ResponsibleParty,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VRF")]
        Verifier,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AUTHEN")]
        Authenticator,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LA")]
        LegalAuthenticator,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("FLFS")]
        Fulfiller,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DOC")]
        DocumentationOf,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AUTH")]
        Authorization
    }
}
