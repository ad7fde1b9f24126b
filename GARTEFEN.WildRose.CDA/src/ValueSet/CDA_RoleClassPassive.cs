using System.Xml.Serialization;
using System;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <summary>Enum for Role-Code PassiveRoleTypes</summary>
    /// <remarks/>
    public enum CDA_RoleClassPassive
    {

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
