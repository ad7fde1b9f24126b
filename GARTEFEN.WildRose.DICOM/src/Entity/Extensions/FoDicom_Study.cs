/*
 * Maps study-level attributes between a WDE_Study and a DicomDataset. Plain fields go through
 * GetOrEmpty and AddIfNotEmpty, and ProcedureCodeSequence goes through ReadSequence and
 * WriteSequence. Reading from a null dataset does nothing, while writing to one throws.
 */
using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Type;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Study
{
    public static void ReadFoDicom(this WDE_Study s, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(s);

        if (ds == null) { return; }

        s.StudyInstanceUID.SetValue(GetOrEmpty(ds, DicomTag.StudyInstanceUID));
        s.AccessionNumber.SetValue(GetOrEmpty(ds, DicomTag.AccessionNumber));
        s.StudyDate.SetValue(GetOrEmpty(ds, DicomTag.StudyDate));
        s.StudyTime.SetValue(GetOrEmpty(ds, DicomTag.StudyTime));
        s.StudyID.SetValue(GetOrEmpty(ds, DicomTag.StudyID));
        s.ReferringPhysicianName.SetValue(GetOrEmpty(ds, DicomTag.ReferringPhysicianName));
        s.StudyDescription.SetValue(GetOrEmpty(ds, DicomTag.StudyDescription));
        // Assigning Value replaces the entire sequence model; a dataset without the tag yields an
        // empty WDT_SQ.
        s.ProcedureCodeSequence.Value = ds.ReadSequence(DicomTag.ProcedureCodeSequence);
        s.AdmittingDiagnosesDescription.SetValue(GetOrEmpty(ds, DicomTag.AdmittingDiagnosesDescription));
    }

    public static void WriteFoDicom(this WDE_Study s, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(s);
        ArgumentNullException.ThrowIfNull(ds);

        AddIfNotEmpty(ds, DicomTag.StudyInstanceUID, s.StudyInstanceUID.GetValue());
        AddIfNotEmpty(ds, DicomTag.AccessionNumber, s.AccessionNumber.GetValue());
        
        AddIfNotEmpty(ds, DicomTag.StudyDate, s.StudyDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.StudyTime, s.StudyTime.GetValue());        
        AddIfNotEmpty(ds, DicomTag.StudyID, s.StudyID.GetValue());
        AddIfNotEmpty(ds, DicomTag.ReferringPhysicianName, s.ReferringPhysicianName.GetValue());
        AddIfNotEmpty(ds, DicomTag.StudyDescription, s.StudyDescription.GetValue());
        // Relies on the default removeWhenEmpty, so an empty model strips ProcedureCodeSequence
        // from the dataset and a rewritten dataset does not carry stale codes.
        ds.WriteSequence(DicomTag.ProcedureCodeSequence, s.ProcedureCodeSequence.Value);
        AddIfNotEmpty(ds, DicomTag.AdmittingDiagnosesDescription, s.AdmittingDiagnosesDescription.GetValue());
    }
}
