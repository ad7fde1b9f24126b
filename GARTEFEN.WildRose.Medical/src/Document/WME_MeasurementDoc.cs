/*
 * Adds one measurement tree to the plain medical document. Each override calls the base first and
 * then handles the measurement tree, so patient, prescription and study behave as before in XML,
 * CDA, Clear and DeepCopy.
 */
using System.Xml;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Medical.Document
{
    //
    // <RenroTeccalDocument docType="measDoc">
    //   ...
    //   <Measurement type="Group" name="Measurement">
    //     <Item type="Numeric" name="..." value="..." unit="..."/>
    //   </Measurement>
    // </RenroTeccalDocument>
    //
    /// <summary>
    /// Medical document with a tree of measured items (groups, numeric and text values).
    /// </summary>
    public class WME_MeasurementDoc : WME_MedicalDoc
    {
        /// <summary>
        /// Created once under the name "Measurement" and never replaced; Clear, DeepCopy and the
        /// read methods only change its content.
        /// </summary>
        public WME_Measurement Measurement { get; } = new WME_Measurement(nameof(Measurement));

        public WME_MeasurementDoc() : base()
        {
        }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);
            // Written as the child element "Measurement" after the base entities.
            node.WriteObject(nameof(Measurement), Measurement);
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);
            node.ReadObject(nameof(Measurement), Measurement);
        }

        public override void Clear()
        {
            base.Clear();
            Measurement.Clear();
        }

        public override void DeepCopy(WME_MedicalDoc src)
        {
            base.DeepCopy(src);
            // When src is not a measurement document, Measurement keeps its current content rather
            // than being cleared.
            if (src is WME_MeasurementDoc measSrc)
            {
                Measurement.DeepCopy(measSrc.Measurement);
            }
        }

        /// <summary>
        /// The measured items go as observations in their own section.
        /// </summary>
        public override void WriteToCDA(CDA_ClinicalDocument cda)
        {
            base.WriteToCDA(cda);
            // An existing section with code 29545-1 is reused, otherwise one is created, and the
            // items are written into it.
            var section = cda.FindOrCreateSection(LOINC_Section.Measurement.Code, LOINC_Section.Measurement.Name);
            Measurement.WriteToCDA(section);
        }

        public override void ReadFromCDA(CDA_ClinicalDocument cda)
        {
            base.ReadFromCDA(cda);
            // Only the first section whose code matches exactly is read. A missing body or no
            // matching section leaves Measurement untouched.
            var section = cda?.Component?.StructuredBody?.Components?
                .FirstOrDefault(c => LOINC_Section.Measurement.IsCodeEqual(c.Section?.Code?.Code))?.Section;
            if (section != null)
            {
                Measurement.ReadFromCDA(section);
            }
        }
    }
}
