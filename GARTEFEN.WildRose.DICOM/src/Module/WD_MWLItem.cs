/*
 * Carries one Modality Worklist entry as plain properties and converts it both ways with the
 * C-FIND messages WD_DicomSCU exchanges. ToDicomRequest turns StartDate, EndDate, Modality and the
 * patient fields into query keys, nesting the date, time and modality keys in a one-item
 * ScheduledProcedureStepSequence and adding empty return keys. FromDataset reads a Pending
 * response dataset back, taking the scheduled start and modality from the first usable sequence
 * item and the rest from the root. The same class serves as query filter and as result, so which
 * properties matter depends on the direction.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using FellowOakDicom;
using FellowOakDicom.Network;

namespace GARTEFEN.WildRose.DICOM.Module
{
    /// <summary>DICOM Modality Worklist (MWL) item (ScheduledProcedureStep C-FIND Support)
    /// <para/>
    /// Declared directly as a standard DICOM tag property, without an embedded sequence entity.
    /// <para/>
    /// ScheduledProcedureStepSequence (0040,0100) is declared as a flat string entry with its tags,
    /// and combined into a single-item sequence when creating a DICOM request.
    /// </summary>
    public class WD_MWLItem
    {
        // Request condition
        public DateTime? StartDate { get; set; } = null;
        /// <summary>
        /// Only read when building a request; FromDataset never sets it.
        /// </summary>
        public DateTime? EndDate { get; set; } = null;

        // Response attribute
        public string PatientID { get; set; } = string.Empty;
        public string PatientName { get; set; } = string.Empty;
        public DateTime? PatinetDOB { get; set; } = null;
        public EW_Gender PatientGender { get; set; }

        public string RequestDoctor { get; set; } = string.Empty;
        public string RequestDepartment { get; set; } = string.Empty;

        public string ProcedureID { get; set; } = string.Empty;

        public string AccessionNo { get; set; } = string.Empty;

        public string Modality { get; set; } = string.Empty;

        /// <summary>Clear data</summary>
        public void Clear()
        {
            // Resets every property, including the query range, so a reused filter returns to
            // today's date range and empty keys.
            StartDate = null;
            EndDate = null;
            PatientID = string.Empty;
            PatientName = string.Empty;
            PatinetDOB = null;
            PatientGender = default;

            RequestDoctor = string.Empty;
            RequestDepartment = string.Empty;

            ProcedureID = string.Empty;

            AccessionNo = string.Empty;

            Modality = string.Empty;
        }

        /// <summary>Create a C-FIND request (including ScheduledProcedureStepSequence)</summary>
        public DicomCFindRequest ToDicomRequest()
        {
            var request = new DicomCFindRequest(
                DicomUID.ModalityWorklistInformationModelFind,
                DicomQueryRetrieveLevel.NotApplicable,
                DicomPriority.Medium
            );

            // A missing bound defaults to the current local date, so with neither set the query
            // covers only today.
            DateTime start = StartDate ?? DateTime.Now;
            DateTime end = EndDate ?? DateTime.Now;
            WC_Func.SwapRange(ref start, ref end);

            // (0040,0100) ScheduledProcedureStepSequence — dataset selects MWL items whose step start date matches this value.
            // If this sequence is absent, worklists may not return the study day's items.
            var sps = new DicomDataset();
            // Sent as a DICOM date range, both bounds in yyyyMMdd joined by a hyphen; the time
            // range 000000-235959 spans the whole of each day.
            sps.AddOrUpdate(DicomTag.ScheduledProcedureStepStartDate, $"{start:yyyyMMdd}-{end:yyyyMMdd}");
            sps.AddOrUpdate(DicomTag.ScheduledProcedureStepStartTime, $"000000-235959");
            // An empty Modality is sent as an empty key, which DICOM matching treats as matching
            // any value.
            sps.AddOrUpdate(DicomTag.Modality, Modality);

            request.Dataset.AddOrUpdate(new DicomSequence(
                DicomTag.ScheduledProcedureStepSequence, sps
            ));

            // Attribute
            request.Dataset.AddOrUpdate(DicomTag.PatientID, PatientID);
            // Empty patient and accession values work as match-any keys, so only filled properties
            // narrow the search while all of them are still returned.
            request.Dataset.AddOrUpdate(DicomTag.PatientName, PatientName);
            request.Dataset.AddOrUpdate(DicomTag.PatientSex, PatientGender.ToDicom());
            request.Dataset.AddOrUpdate(DicomTag.AccessionNumber, AccessionNo);
            // Return keys only, empty
            request.Dataset.AddOrUpdate(DicomTag.PatientBirthDate, string.Empty);
            request.Dataset.AddOrUpdate(DicomTag.RequestingPhysician, string.Empty);
            request.Dataset.AddOrUpdate(DicomTag.RequestingService, string.Empty);
            request.Dataset.AddOrUpdate(DicomTag.RequestedProcedureID, string.Empty);

            return request;
        }

        /// <summary>Convert a C-FIND response dataset to WD_MWLItem with value type</summary>
        public static WD_MWLItem? FromDataset(DicomDataset? dataset)
        {
            // A null or empty dataset gives null, which Find skips.
            if (dataset is null || !dataset.Any()) return null;

            var item = new WD_MWLItem();

            // ScheduledProcedureStepStartDate is in the ScheduledProcedureStepSequence.
            if (dataset.TryGetSequence(DicomTag.ScheduledProcedureStepSequence, out var sps))
            {
                // Only the first item whose start date parses as yyyyMMdd is used; items with a
                // missing or malformed date are passed over, and if none qualifies StartDate and
                // Modality keep their defaults.
                foreach (var sub in sps.Items)
                {
                    if (sub.TryGetSingleValue(DicomTag.ScheduledProcedureStepStartDate, out string dateText) &&
                        DateTime.TryParseExact(dateText, "yyyyMMdd", null,
                                               System.Globalization.DateTimeStyles.None, out var date))
                    {
                        // (0040,0002) SPS Start Time: (HHmmss[.fff][-HHmmss[.fff]]) + time part can be optional
                        DateTime? startDate = null;
                        if (sub.TryGetSingleValue(DicomTag.ScheduledProcedureStepStartTime, out string timeText) &&
                            !string.IsNullOrWhiteSpace(timeText))
                        {
                            var timeStr = timeText;
                            // Example: "083000-090000" keeps "083000" and "0830" pads to "083000",
                            // both giving 08:30:00; a value with a fraction like "083000.123"
                            // fails the HHmmss parse, and a leading hyphen is not cut and fails
                            // too, so only the date is kept.
                            var sep = timeText.IndexOf('-');
                            if (sep > 0) timeStr = timeText.Substring(0, sep); // cut range (normalized)
                            timeStr = timeStr.PadRight(6, '0');                // time only(6 digits)

                            if (DateTime.TryParseExact(timeStr, "HHmmss", null,
                                                       System.Globalization.DateTimeStyles.None, out var t))
                            {
                                startDate = new DateTime(date.Year, date.Month, date.Day,
                                                        t.Hour, t.Minute, t.Second);
                            }
                        }

                        // Without a parsable time, StartDate is the date at midnight.
                        item.StartDate = startDate ?? date; // If no valid time, use the date only
                        if (sub.TryGetSingleValue(DicomTag.Modality, out string modality)) item.Modality = modality ?? string.Empty;
                        break;
                    }
                }
            }

            // Root
            if (dataset.TryGetSingleValue(DicomTag.PatientID, out string patientID)) item.PatientID = patientID ?? string.Empty;
            // Each root attribute is copied only when present; the ?? string.Empty keeps string
            // properties non-null.
            if (dataset.TryGetSingleValue(DicomTag.PatientName, out string patientName)) item.PatientName = patientName ?? string.Empty;
            // The sex code is converted by the FromDicom extension called on the default gender
            // value.
            if (dataset.TryGetSingleValue(DicomTag.PatientSex, out string patientSex)) item.PatientGender = item.PatientGender.FromDicom(patientSex);
            if (dataset.TryGetSingleValue(DicomTag.AccessionNumber, out string accessionNo)) item.AccessionNo = accessionNo ?? string.Empty;
            // A birth date that does not parse as yyyyMMdd leaves PatinetDOB null.
            if (dataset.TryGetSingleValue(DicomTag.PatientBirthDate, out string dateOfBirth) &&
                DateTime.TryParseExact(dateOfBirth, "yyyyMMdd", null,
                                       System.Globalization.DateTimeStyles.None, out var patientDOB))
                item.PatinetDOB = patientDOB;
            if (dataset.TryGetSingleValue(DicomTag.RequestingPhysician, out string requestDoctor)) item.RequestDoctor = requestDoctor ?? string.Empty;
            if (dataset.TryGetSingleValue(DicomTag.RequestingService, out string requestDepartment)) item.RequestDepartment = requestDepartment ?? string.Empty;

            if (dataset.TryGetSingleValue(DicomTag.RequestedProcedureID, out string procedureID)) item.ProcedureID = procedureID ?? string.Empty;

            return item;
        }
    }
}
