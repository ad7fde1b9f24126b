using System.Xml.Serialization;
using System;

namespace GARTEFEN.WildRose.CDA.ValueSet
{

    /// <summary>Enum for Role, Class, and Partitive</summary>
    /// <remarks/>
    public enum CDA_RoleClassPartitive
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CONT")]
        Content,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPAGTCAR")]
        ExposureAgentCarrier,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXPVECTOR")]
        ExposureVector,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("FOMITE")]
        Fomite,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INGR")]
        Ingredient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACTI")]
        ActiveIngredient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACTIB")]
        ActiveIngredientBasisOfStrength,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACTIM")]
        ActiveIngredientMoietyBasisOfStrength,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACTIR")]
        ActiveIngredientReferenceSubstanceBasisOfStrength,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADJV")]
        Adjuvant,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADTV")]
        Additive,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BASE")]
        Base,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CNTM")]
        ContaminantIngredient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IACT")]
        InactiveIngredient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("COLR")]
        ColorAdditive,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("FLVR")]
        FlavorAdditive,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRSV")]
        Preservative,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("STBL")]
        Stabilizer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MECH")]
        MechanicalIngredient,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LOCE")]
        LocatedEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("STOR")]
        StoredEntity,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MBR")]
        Member,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PART")]
        Part,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ACTM")]
        ActiveMoiety,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPEC")]
        Specimen,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ALQT")]
        Aliquot,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ISLT")]
        Isolate
    }
}
