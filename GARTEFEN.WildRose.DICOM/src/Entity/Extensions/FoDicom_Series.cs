/*
 * Maps series-level attributes between a WDE_Series and a DicomDataset. Plain fields go through
 * GetOrEmpty and AddIfNotEmpty, while RequestedProcedureCodeSequence goes through ReadSequence and
 * WriteSequence from FoDicom_Sequence. FoDicom_Modality also maps Modality, so both entities read
 * and write that same tag.
 */
using FellowOakDicom;
using GARTEFEN.WildRose.DICOM.Type;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Series
{
    public static void ReadFoDicom(this WDE_Series s, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(s);

        // A null dataset leaves the series unchanged, while WriteFoDicom throws on one.
        if (ds == null) { return; }
        
        s.SeriesInstanceUID.SetValue(GetOrEmpty(ds, DicomTag.SeriesInstanceUID));
        s.SeriesNumber.SetValue(GetOrEmpty(ds, DicomTag.SeriesNumber));
        s.Modality.SetValue(GetOrEmpty(ds, DicomTag.Modality));
        s.PerformingPhysicianName.SetValue(GetOrEmpty(ds, DicomTag.PerformingPhysicianName));
        s.ProtocolName.SetValue(GetOrEmpty(ds, DicomTag.ProtocolName));
        s.RequestedProcedureDescription.SetValue(GetOrEmpty(ds, DicomTag.RequestedProcedureDescription));
        // The whole sequence model is replaced, not merged; an absent tag gives an empty WDT_SQ
        // rather than null.
        s.RequestedProcedureCodeSequence.Value = ds.ReadSequence(DicomTag.RequestedProcedureCodeSequence);
        s.SeriesDescription.SetValue(GetOrEmpty(ds, DicomTag.SeriesDescription));
        s.SeriesDate.SetValue(GetOrEmpty(ds, DicomTag.SeriesDate));
        s.SeriesTime.SetValue(GetOrEmpty(ds, DicomTag.SeriesTime));
        s.BodyPartExamined.SetValue(GetOrEmpty(ds, DicomTag.BodyPartExamined));
    }

    public static void WriteFoDicom(this WDE_Series s, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(s);
        ArgumentNullException.ThrowIfNull(ds);
        
        AddIfNotEmpty(ds, DicomTag.SeriesInstanceUID, s.SeriesInstanceUID.GetValue());
        AddIfNotEmpty(ds, DicomTag.SeriesNumber, s.SeriesNumber.GetValue());
        AddIfNotEmpty(ds, DicomTag.Modality, s.Modality.GetValue());
        AddIfNotEmpty(ds, DicomTag.PerformingPhysicianName, s.PerformingPhysicianName.GetValue());
        AddIfNotEmpty(ds, DicomTag.ProtocolName, s.ProtocolName.GetValue());
        AddIfNotEmpty(ds, DicomTag.RequestedProcedureDescription, s.RequestedProcedureDescription.GetValue());
        // With the default removeWhenEmpty, an empty model removes any
        // RequestedProcedureCodeSequence already present in the dataset.
        ds.WriteSequence(DicomTag.RequestedProcedureCodeSequence, s.RequestedProcedureCodeSequence.Value);
        AddIfNotEmpty(ds, DicomTag.SeriesDescription, s.SeriesDescription.GetValue());
        AddIfNotEmpty(ds, DicomTag.SeriesDate, s.SeriesDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.SeriesTime, s.SeriesTime.GetValue());
        AddIfNotEmpty(ds, DicomTag.BodyPartExamined, s.BodyPartExamined.GetValue());
    }
}
