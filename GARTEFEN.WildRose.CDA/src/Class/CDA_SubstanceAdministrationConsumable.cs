using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using System;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// CONSUMABLE. The SubstanceAdministration Act to produce the typeCode "CSM" (consumable) supplies a
    ///Consumable Role. The ManufacturedProduct entity is the role that is played and that is scoped by the corresponding organization entity.
    /// </summary>
    public class CDA_SubstanceAdministrationConsumable : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Fixed value (obligatory): "CSM" (consumable)
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        /// <summary>
        /// Only a read view; a null TypeCode is still omitted from the XML even though "CSM" is
        /// reported.
        /// </summary>
        [XmlIgnore]
        public string TypeCodeValue
        {
            get { return TypeCode ?? "CSM"; }
        }

        /// <summary>
        /// Created by default so consumers can fill the product without a null check.
        /// </summary>
        [XmlElement("manufacturedProduct")]
        public CDA_ManufacturedProduct ManufacturedProduct { get; set; } = new CDA_ManufacturedProduct();
    }
}
