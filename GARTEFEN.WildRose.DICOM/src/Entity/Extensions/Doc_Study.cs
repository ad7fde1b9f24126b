/*
 * Maps study-level DICOM attributes to a medical document and back: the study date and time from
 * the start time, the study ID from the accession number, plus referring physician, description
 * and admitting diagnoses. Unlike the instance and series mappings, WriteDocument overwrites its
 * targets unconditionally, and it resets the start time to default when the study date is missing.
 * So when several WriteDocument calls share one document, the call order decides which one sets
 * TestStartDate. Both methods expect doc.Study and doc.Prescription to be non-null.
 */
using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Medical.Document;
using System;
using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// 提供 WME_MedicalDoc 与 检查实体集（WDE_Study）之间的转换扩展方法。
    /// </summary>
    public static class Doc_Study
    {
        /// <summary>
        /// 将 WME_MedicalDoc.Study 数据映射到 WDE_Study 实体集。
        /// </summary>
        public static void ReadDocument(this WDE_Study s, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(s, nameof(s));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));
            var study = doc.Study;
            var prescription = doc.Prescription;

            s.StudyDate.Value = WDT_DA.FromDate(study.TestStartDate);
            s.StudyTime.Value = WDT_TM.FromDate(study.TestStartDate);
            s.StudyID.SetValue(prescription.AccessionNumber);

            // A missing requesting doctor gives an empty string, and ToDicomName also returns
            // empty for a null name.
            s.ReferringPhysicianName.SetValue(prescription.RequestDoctor?.Name.ToDicomName() ?? string.Empty);
            // The study's prescription name is preferred, with the document-level prescription
            // name as fallback. WriteDocument stores the description only in the study's
            // prescription.
            s.StudyDescription.SetValue(study.Prescription?.Name ?? prescription.Prescription?.Name);
            s.AdmittingDiagnosesDescription.SetValue(study.Comment);
        }

        /// <summary>
        /// 将 WE_Study（检查实体集）的值回写到 WME_MedicalDoc.Study。
        /// </summary>
        public static void WriteDocument(this WDE_Study s, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(s, nameof(s));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));
            var study = doc.Study;
            var prescription = doc.Prescription;

            var dicomDate = s.StudyDate.Value?.DateValue;
            var dicomTime = s.StudyTime.Value?.TimeValue;
            if (dicomDate.HasValue)
            {
                if (dicomTime.HasValue)
                    study.TestStartDate = new DateTime(dicomDate.Value.Year, dicomDate.Value.Month, dicomDate.Value.Day,
                        dicomTime.Value.Hours, dicomTime.Value.Minutes, dicomTime.Value.Seconds, DateTimeKind.Unspecified);
                else
                    study.TestStartDate = new DateTime(dicomDate.Value.Year, dicomDate.Value.Month, dicomDate.Value.Day);
            }
            else
            {
                study.TestStartDate = default;
            }

            prescription.AccessionNumber = s.StudyID.GetValue();

            var refPhysicalName = s.ReferringPhysicianName.GetValue();
            prescription.RequestDoctor ??= new WME_Person();
            // The requesting doctor is created and renamed even when the attribute is blank, which
            // gives an empty name.
            prescription.RequestDoctor.Name = refPhysicalName.FromDicomName();

            study.Prescription ??= new WME_Code();
            study.Prescription.Name = s.StudyDescription.GetValue();

            study.Comment = s.AdmittingDiagnosesDescription.GetValue();
        }
    }
}
