using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet
{
    /// <remarks/>
    public enum CDA_ParticipationTargetSubject
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SBJ")]
        Subject,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPC")]
        Specimen
    }
}
