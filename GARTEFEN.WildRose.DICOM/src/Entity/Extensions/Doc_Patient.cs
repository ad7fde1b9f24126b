/*
 * Converts patient demographics between a medical document and a DICOM patient entity set, and
 * adds helpers that turn a person name into the caret-separated DICOM form and back. ReadDocument
 * sets the mapped attributes from doc.Patient and empties every attribute the document has no
 * field for, so nothing from earlier use of the same entity set remains. WriteDocument overwrites
 * the name, ID, birth date, sex, age and weight on doc.Patient; age and weight become null when
 * the attribute has no value object. Both methods expect doc.Patient to be non-null, and the
 * series and study mappings also use the name helpers.
 */
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WExtension;
using System;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions
{
    /// <summary>
    /// 提供 Doc 与 病患实体集间的转换扩展方法。
    /// </summary>
    public static class Doc_Patient
    {
        /// <summary>
        /// 将 WME_MedicalDoc.Patient 数据映射到 WDE_Patient。
        /// </summary>
        public static void ReadDocument(this WDE_Patient p, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(p, nameof(p));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            p.PatientName.SetValue(doc.Patient.Name.ToDicomName());
            p.PatientID.SetValue(doc.Patient.Id);
            p.IssuerOfPatientID.Value.SetEmpty();
            p.PatientBirthDate.Value = WDT_DA.FromDate(doc.Patient.BirthDay);
            p.PatientBirthTime.Value.SetEmpty(); // Doc没有时间
            p.PatientSex.SetValue(doc.Patient.Gender.ToDicom());
            // The age value and its unit are passed separately; a null Age passes null for both.
            p.PatientAge.Value = WDT_AS.FromString(doc.Patient.Age?.Value, doc.Patient.Age?.Unit);
            p.OtherPatientNames.Value.SetEmpty();
            p.PatientAddress.Value.SetEmpty();
            p.PatientMotherBirthName.Value.SetEmpty();
            // Only the number is carried over; the weight unit is not used.
            p.PatientWeight.SetValue(doc.Patient.Weight?.Value);
            p.PatientComments.Value.SetEmpty();
            p.PatientSpeciesDescription.Value.SetEmpty();

            p.ResponsiblePerson.Value.SetEmpty();
            p.ResponsiblePersonRole.Value.SetEmpty();
        }

        /// <summary>
        /// 将 WDE_Patient 实体集的值回写到 WME_MedicalDoc.Patient。
        /// </summary>
        public static void WriteDocument(this WDE_Patient p, WME_MedicalDoc doc)
        {
            ArgumentNullException.ThrowIfNull(p, nameof(p));
            ArgumentNullException.ThrowIfNull(doc, nameof(doc));

            doc.Patient.Name = p.PatientName.GetValue().FromDicomName();
            doc.Patient.Id = p.PatientID.GetValue();
            doc.Patient.BirthDay = p.PatientBirthDate.Value?.DateValue;
            // The gender conversion is called on the document's current gender with the DICOM sex
            // string, and its result replaces that gender.
            doc.Patient.Gender = doc.Patient.Gender.FromDicom(p.PatientSex.GetValue());

            // Age
            if (p.PatientAge.Value != null)
            {
                doc.Patient.Age = new Medical.Entity.WME_Value
                {
                    Value = p.PatientAge.Value.Value,
                    Unit = p.PatientAge.Value.Unit.ToDicom()
                };
            }
            else
            {
                doc.Patient.Age = null;
            }

            // Weight
            if (p.PatientWeight.Value != null)
            {
                // Weight comes back without a unit, matching ReadDocument, which sends only the
                // number.
                doc.Patient.Weight = new Medical.Entity.WME_Value
                {
                    Value = p.PatientWeight.Value.Value
                };
            }
            else
            {
                doc.Patient.Weight = null;
            }
        }

        // --- 辅助方法：PersonName 转换 ---
        /// <summary>
        /// 将 WME_PersonName 转换为 DICOM Value Representation 字符串 (Family^Given^Middle^Prefix^Suffix)。
        /// </summary>
        public static string ToDicomName(this WME_PersonName nm)
        {
            if (nm == null)
            {
                return string.Empty;
            }

            var family = nm.FamilyName?.Trim() ?? string.Empty;
            var given = nm.GivenName?.Trim() ?? string.Empty;
            var middle = nm.MiddleName?.Trim() ?? string.Empty;
            var prefix = nm.Prefix?.Trim() ?? string.Empty;
            var suffix = nm.Suffix?.Trim() ?? string.Empty;

            // All five parts are always joined, then trailing carets are trimmed. For example,
            // family "FAM" and given "GIV" with the rest empty give "FAM^GIV^^^", which becomes
            // "FAM^GIV". An empty part between filled parts keeps its caret.
            return $"{family}^{given}^{middle}^{prefix}^{suffix}".TrimEnd('^');
        }

        /// <summary>
        /// 将 DICOM Value Representation 字符串 (Family^Given^...) 转换为 WME_PersonName。
        /// </summary>
        public static WME_PersonName FromDicomName(this string dicomName)
        {
            if (string.IsNullOrWhiteSpace(dicomName))
            {
                // Blank input gives a new, unfilled name rather than null, so callers can assign
                // the result directly.
                return new WME_PersonName();
            }

            // Components are not trimmed, and any component after the fifth is ignored. For
            // example, "FAM^GIV" splits into two parts, which leaves the middle name, prefix and
            // suffix empty.
            var parts = dicomName.Split('^');
            return new WME_PersonName()
            {
                FamilyName = parts.Length > 0 ? parts[0] : string.Empty,
                GivenName = parts.Length > 1 ? parts[1] : string.Empty,
                MiddleName = parts.Length > 2 ? parts[2] : string.Empty,
                Prefix = parts.Length > 3 ? parts[3] : string.Empty,
                Suffix = parts.Length > 4 ? parts[4] : string.Empty
            };
        }
    }
}
