/*
 * Builds one exam record from a single database result row. FromUnmatchStudyRow starts from an
 * empty item and, for each known column that TryGet finds in the row, converts the value and
 * copies it into the item's own fields or into its nested Patient and Study objects. A column the
 * row lacks leaves the matching property at its initial value.
 */
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;
using System;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Database.Module;

namespace RENROTEC.Worklist.Datum
{
    public class DMW_ExamItem
    {
        /// <summary>
        /// Stays 0 when the row has no study_key column; -1 is only the fallback handed to AsInt.
        /// </summary>
        public int StudyKey { get; set; }
        public string DocPath { get; set; } = string.Empty;
        public string AccessionNumber { get; set; } = string.Empty;

        /// <summary>
        /// Patient and Study start as new objects so the mapping below can write into them
        /// directly.
        /// </summary>
        public WME_Patient Patient { get; set; } = new WME_Patient();
        public WME_Study Study { get; set; } = new WME_Study();

        public static DMW_ExamItem FromUnmatchStudyRow(WDB_DataRow row)
        {
            DMW_ExamItem item = new DMW_ExamItem();
            // Every block below overwrites value before reading it, so one variable serves all of
            // them.
            if (row.TryGet("study_key", out var value))
            {
                item.StudyKey = value.AsInt(-1);
            }

            if (row.TryGet("doc_path", out value))
            {
                item.DocPath = value.AsString("");
            }

            if (row.TryGet("test_dt", out value))
            {
                item.Study.TestStartDate = value.AsDateTime(DateTime.Now);
                // A single test_dt feeds both dates, so the end date always equals the start date;
                // DateTime.Now is the fallback handed to AsDateTime.
                item.Study.TestEndDate = item.Study.TestStartDate;
            }

            if (row.TryGet("age_at_test", out value))
            {
                // ??= creates the age holder only when Patient has none; the age stays text, for
                // example "42", and its unit is set to years in every case.
                item.Patient.Age ??= new WME_Value();
                item.Patient.Age.Value = value.AsString("0");
                item.Patient.Age.Unit = EW_AgeUnit.Year.ToDicom();
            }

            if (row.TryGet("accession_no", out value))
            {
                item.AccessionNumber = value.AsString("");
            }

            if (row.TryGet("prsc_code", out value))
            {
                // These writes reach into nested objects with no null checks, so WME_Study must
                // already provide them or a NullReferenceException is thrown.
                item.Study.Prescription.Code = value.AsString("");
            }

            if (row.TryGet("performer_id", out value))
            {
                item.Study.Performer.Id = value.AsString("");
            }

            if (row.TryGet("performed_dept", out value))
            {
                item.Study.PerformedDepartment.Code = value.AsString("");
            }

            if (row.TryGet("performed_room", out value))
            {
                item.Study.PerformedRoom.Code = value.AsString("");
            }

            if (row.TryGet("device_code", out value))
            {
                item.Study.TestDevice.Code.Code = value.AsString("");
            }

            if (row.TryGet("pat_id", out value))
            {
                item.Patient.Id = value.AsString("");
            }

            if (row.TryGet("pat_nm_first", out value))
            {
                item.Patient.Name.FirstName = value.AsString("");
            }

            if (row.TryGet("pat_nm_middle", out value))
            {
                item.Patient.Name.MiddleName = value.AsString("");
            }

            if (row.TryGet("pat_nm_last", out value))
            {
                item.Patient.Name.LastName = value.AsString("");
            }

            if (row.TryGet("pat_nm_prefix", out value))
            {
                item.Patient.Name.Prefix = value.AsString("");
            }

            if (row.TryGet("pat_nm_suffix", out value))
            {
                item.Patient.Name.Suffix = value.AsString("");
            }

            if (row.TryGet("pat_gender", out value))
            {
                // EW_GenderUnknown is the fallback passed to AsEnum.
                item.Patient.Gender = value.AsEnum(EW_Gender.Unknown);
            }

            return item;
        }
    }
}
