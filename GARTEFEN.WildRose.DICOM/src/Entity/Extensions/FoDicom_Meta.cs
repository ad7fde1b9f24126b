/*
 * Copies file meta information fields between a WDE_Meta and a DicomFileMetaInformation, reading
 * through GetOrEmpty and writing through AddIfNotEmpty.
 */
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Meta
{
    public static void ReadFoDicom(this WDE_Meta meta, DicomFileMetaInformation fmi)
    {
        ArgumentNullException.ThrowIfNull(meta);

        if (fmi == null) { return; }

        meta.ImplementationClassUID.SetValue(GetOrEmpty(fmi, DicomTag.ImplementationClassUID));
        meta.ImplementationVersionName.SetValue(GetOrEmpty(fmi, DicomTag.ImplementationVersionName));
        meta.SourceAETitle.SetValue(GetOrEmpty(fmi, DicomTag.SourceApplicationEntityTitle));
        // Prefers the transfer syntax object that fo-dicom has already parsed, and falls back to
        // the raw tag text when that object or its UID is null.
        meta.TransferSyntaxUID.SetValue(fmi.TransferSyntax?.UID?.UID?? GetOrEmpty(fmi, DicomTag.TransferSyntaxUID));
    }

    public static void WriteFoDicom(this WDE_Meta meta, DicomFileMetaInformation fmi)
    {
        ArgumentNullException.ThrowIfNull(meta);
        ArgumentNullException.ThrowIfNull(fmi);

        AddIfNotEmpty(fmi, DicomTag.ImplementationClassUID, meta.ImplementationClassUID.GetValue());
        AddIfNotEmpty(fmi, DicomTag.ImplementationVersionName, meta.ImplementationVersionName.GetValue());
        AddIfNotEmpty(fmi, DicomTag.SourceApplicationEntityTitle, meta.SourceAETitle.GetValue());
        // The stored UID goes back as a plain tag value; no DicomTransferSyntax object is set
        // here.
        AddIfNotEmpty(fmi, DicomTag.TransferSyntaxUID, meta.TransferSyntaxUID.GetValue());
    }
}
