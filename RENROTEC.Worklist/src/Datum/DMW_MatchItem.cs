/*
 * Builds one match record from a single database row that holds an order (prescription) and a
 * study together, so the item carries patient, prescription and study data plus the match date.
 * FromUnmatchStudyRow starts from an empty item and copies each column only when TryGet finds it.
 * A missing column leaves its property at the initial value, such as 0 for the keys or DateTime's
 * default for MatchDate.
 */
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;
using System;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Database.Module;

namespace RENROTEC.Worklist.Datum
{
    public class DMW_MatchItem
    {
        /// <summary>
        /// OrderKey and StudyKey stay 0 when their columns are missing; -1 is only the fallback
        /// passed to AsInt.
        /// </summary>
        public int OrderKey { get; set; }
        public int StudyKey { get; set; }
        public DateTime MatchDate { get; set; }

        public string DocPath { get; set; } = string.Empty;

        public WME_Patient Patient { get; set; } = new WME_Patient();
        public WME_Prescription Prescription { get; set; } = new WME_Prescription();
        public WME_Study Study { get; set; } = new WME_Study();

        public static DMW_MatchItem FromUnmatchStudyRow(WDB_DataRow row)
        {
            DMW_MatchItem item = new DMW_MatchItem();
            // value is declared here and then reused by every later block, each of which
            // overwrites it first.
            if(row.TryGet("order_key", out WDB_Value? value))
            {
                item.OrderKey = value.AsInt(-1);
            }

            if (row.TryGet("external_key", out value))
            {
                // external_key, not an accession column, supplies the prescription's accession
                // number.
                item.Prescription.AccessionNumber = value.AsString("");
            }

            if (row.TryGet("prsc_code", out value))
            {
                // The prescription code sits one level deeper, inside the Prescription object's
                // own Prescription.
                item.Prescription.Prescription.Code = value.AsString("");
            }

            if (row.TryGet("request_dt", out value))
            {
                // The request date uses DateTime.Now as its fallback, the same as the test and
                // match dates.
                item.Prescription.RequestDate = value.AsDateTime(DateTime.Now);
            }

            if (row.TryGet("request_dept", out value))
            {
                item.Prescription.RequestDepartment.Code = value.AsString("");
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
                item.Patient.Gender = value.AsEnum(EW_Gender.Unknown);
            }

            if (row.TryGet("study_key", out value))
            {
                item.StudyKey = value.AsInt(-1);
            }

            if (row.TryGet("test_dt", out value))
            {
                item.Study.TestStartDate = value.AsDateTime(DateTime.Now);
                // One test_dt sets both ends of the study time, so the start and end dates are
                // always equal.
                item.Study.TestEndDate = item.Study.TestStartDate;
            }

            if (row.TryGet("age_at_test", out value))
            {
                // ??= keeps an existing age holder and creates one only if needed; the value is
                // stored as text with "0" as its fallback, and the unit is fixed to years.
                item.Patient.Age ??= new WME_Value();
                item.Patient.Age.Value = value.AsString("0");
                item.Patient.Age.Unit = EW_AgeUnit.Year.ToDicom();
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
                // The device code sits two levels down, and no null checks are made along the way,
                // so TestDevice and its Code must already exist.
                item.Study.TestDevice.Code.Code = value.AsString("");
            }

            if (row.TryGet("doc_path", out value))
            {
                item.DocPath = value.AsString("");
            }

            if (row.TryGet("match_dt", out value))
            {
                // MatchDate is set only when match_dt is present; otherwise it keeps DateTime's
                // default value.
                item.MatchDate = value.AsDateTime(DateTime.Now);
            }
            return item;
        }
    }
}
