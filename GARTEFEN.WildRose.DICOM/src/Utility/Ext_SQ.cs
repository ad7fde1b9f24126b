/*
 * Extension methods that fill a WD_SQItem with coded ECG content, choosing codes and scheme
 * designator by code system. Each helper builds code triplets and passes them to the item's
 * AddCodeSequenceEntity, so entities are appended in call order. MDC entries carry no scheme
 * version, while SCPECG entries carry version 1.3. AddECGFeatureEntities chains to
 * AddUnitSequenceEntity, so one feature call appends three entities: name, value and unit.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using GARTEFEN.WildRose.WExtension;

using FODT = FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Utility
{
    public static class Ext_SQ
    {
        /// <summary>
        /// Add entity 'ConceptNameCodeSequence' & 'ConceptCodeSequence'.
        /// </summary>
        public static void AddCodeSystemEntities(this Type.WD_SQItem sqi, WEnum.EW_CodeSystem cs)
        {
            // Only MDC and SCPECG are handled, and any other code system value adds no entities at
            // all.
            switch (cs)
            {
                case WEnum.EW_CodeSystem.MDC:
                    // MDC codes are given an empty scheme version, unlike the SCPECG pair below.
                    sqi.AddCodeSequenceEntity(FODT.DicomTag.ConceptNameCodeSequence,
                            "10:11345", "MDC", string.Empty, "Lead System");
                    sqi.AddCodeSequenceEntity(FODT.DicomTag.ConceptCodeSequence,
                            "10:11265", "MDC", string.Empty, "Standard 12-lead positions, electrodes placed individually");
                    break;
                case WEnum.EW_CodeSystem.SCPECG:
                    sqi.AddCodeSequenceEntity(FODT.DicomTag.ConceptNameCodeSequence,
                            "5.4.5-33-1", "SCPECG", "1.3", "Electrode Placement");
                    sqi.AddCodeSequenceEntity(FODT.DicomTag.ConceptCodeSequence,
                            "5.4.5-33-1-1", "SCPECG", "1.3", "Standard 12-lead positions: limb leads placed at extremities");
                    break;
            }
        }

        /// <summary>
        /// Add entity 'ChannelSourceSequence'.
        /// </summary>
        public static void AddECGChannelEntity(this Type.WD_SQItem sqi, WEnum.EW_CodeSystem cs, WEnum.EW_ECGLead lead)
        {
            // The meaning text comes from the lead alone, so it is the same whichever code system
            // is chosen.
            var seq = new Type.SWD_CodeSequence()
            {
                Meaning = lead.ToDicom(),
            };

            // For a code system other than MDC or SCPECG, Code and Scheme stay unset, yet the
            // ChannelSourceSequence entity is still added below.
            switch (cs)
            {
                case WEnum.EW_CodeSystem.MDC:
                    seq.Code = Medical.Code.MDC_ECGLead.GetLeadCode(lead);
                    seq.Scheme = "MDC";
                    break;
                case WEnum.EW_CodeSystem.SCPECG:
                    seq.Code = Medical.Code.SCPECG_ECGLead.GetLeadCode(lead);
                    seq.Scheme = "SCPECG";
                    seq.SchemeVer = "1.3";
                    break;
            }

            sqi.AddCodeSequenceEntity(FODT.DicomTag.ChannelSourceSequence, seq); // 003A,0208
        }

        /// <summary>
        /// Add entities for a specific ecg feature: 'ConceptNameCodeSequence' & 'NumericValue' & 'MeasurementUnitsCodeSequence'.
        /// </summary>
        public static void AddECGFeatureEntities(this Type.WD_SQItem sqi, WEnum.EW_CodeSystem cs, WEnum.EW_ECGAnnType type, string value)
        {
            // The meaning is the annotation type's description and the code comes from the
            // system-specific annotation table, so both depend on the same type value.
            var seq = new Type.SWD_CodeSequence()
            {
                Meaning = type.GetDescription(),
            };
            // An unmatched code system leaves Code and Scheme unset, but all three entities are
            // still appended.
            switch (cs)
            {
                case WEnum.EW_CodeSystem.MDC:
                    seq.Code    = Medical.Code.MDC_ECGAnn.GetAnnotationCode(type);
                    seq.Scheme  = "MDC";
                    break;
                case WEnum.EW_CodeSystem.SCPECG:
                    seq.Code        = Medical.Code.SCPECG_ECGAnn.GetAnnotationCode(type);
                    seq.Scheme      = "SCPECG";
                    seq.SchemeVer   = "1.3";
                    break;
            }
            // The order is concept name, then numeric value, then units, and the three entities
            // are appended to the item in that order.
            sqi.AddCodeSequenceEntity(FODT.DicomTag.ConceptNameCodeSequence, seq); // 0040,A043

            // The value text is handed to a decimal-string entity exactly as the caller supplied
            // it.
            sqi.Entities.Add(new Entity.WD_Entity<Type.WDT_DS>(FODT.DicomTag.NumericValue, value)); // 0040,A30A

            // The unit is derived from the annotation type, so callers cannot pick a unit
            // separately from the feature.
            sqi.AddUnitSequenceEntity(FODT.DicomTag.MeasurementUnitsCodeSequence, type.ToUnit()); // 0040,08EA
        }

        /// <summary>
        /// Add unit within dedicated sequence with specific tag.
        /// </summary>
        public static void AddUnitSequenceEntity(this Type.WD_SQItem sqi, FODT.DicomTag tag, WEnum.EW_UCUMUnit unit)
        {
            // Code and meaning both come from the UCUM table for the same unit, under scheme UCUM
            // version 1.4, whatever the caller's tag.
            var seq = new Type.SWD_CodeSequence()
            {
                Code        = Medical.Code.UCUM_Unit.GetCode(unit),
                Scheme      = "UCUM",
                SchemeVer   = "1.4",
                Meaning     = Medical.Code.UCUM_Unit.GetMeaning(unit)
            };
            sqi.AddCodeSequenceEntity(tag, seq);
        }
    }
}
