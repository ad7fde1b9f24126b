using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using System;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// PRODUCT. The Supply Act to produce the typeCode "PRD" (product) uses the ManufacturedProduct entity that is scoped
    /// by the corresponding organization entity.
    /// </summary>
    public class CDA_SupplyProduct : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Fixed value (obligatory): "PRD" (product)
        /// </summary>
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; } = "PRD";

        /// <summary>
        /// Created by default; TypeCode always starts as "PRD", so the attribute is written.
        /// </summary>
        [XmlElement("manufacturedProduct")]
        public CDA_ManufacturedProduct ManufacturedProduct { get; set; } = new CDA_ManufacturedProduct();
    }
}
