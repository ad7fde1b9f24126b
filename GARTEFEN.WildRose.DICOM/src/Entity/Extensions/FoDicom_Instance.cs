/*
 * Copies instance-level attributes between a WDE_Instance and a fo-dicom DicomDataset in both
 * directions, using the shared GetOrEmpty and AddIfNotEmpty helpers for single string values.
 * ReadFoDicom fills each entity field from its tag, and WriteFoDicom sends each field back to the
 * same tag, so the two tag lists must stay in step. ImageType is the one multi-valued field
 * handled separately: reading joins its values with backslashes into one string, and writing
 * splits that string back into separate values.
 */
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Instance
{
    public static void ReadFoDicom(this WDE_Instance i, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(i);

        // A missing dataset leaves the instance untouched rather than throwing, while WriteFoDicom
        // throws on a null dataset.
        if (ds == null) { return; }

        i.SOPClassUID.SetValue(GetOrEmpty(ds, DicomTag.SOPClassUID));
        i.SOPInstanceUID.SetValue(GetOrEmpty(ds, DicomTag.SOPInstanceUID));
        i.InstanceNumber.SetValue(GetOrEmpty(ds, DicomTag.InstanceNumber));
        // Joining keeps every value, so [ORIGINAL, PRIMARY] becomes "ORIGINAL\PRIMARY"; when the
        // values can't be read as strings or there are none, the single-value helper is used
        // instead.
        if (ds.TryGetValues<string>(DicomTag.ImageType, out var imageTypeParts)
            &&
            imageTypeParts != null
            &&
            imageTypeParts.Length > 0)
        {
            i.ImageType.SetValue(string.Join(separator: '\\', values: imageTypeParts));
        }
        else
        {
            i.ImageType.SetValue(GetOrEmpty(ds, DicomTag.ImageType));
        }
        i.NumberOfFrames.SetValue(GetOrEmpty(ds, DicomTag.NumberOfFrames));
        i.FrameOfReferenceUID.SetValue(GetOrEmpty(ds, DicomTag.FrameOfReferenceUID));
        i.InstanceCreationDate.SetValue(GetOrEmpty(ds, DicomTag.InstanceCreationDate));
        i.InstanceCreationTime.SetValue(GetOrEmpty(ds, DicomTag.InstanceCreationTime));

        i.AcquisitionDate.SetValue(GetOrEmpty(ds, DicomTag.AcquisitionDate));
        i.AcquisitionTime.SetValue(GetOrEmpty(ds, DicomTag.AcquisitionTime));

        i.ContentDate.SetValue(GetOrEmpty(ds, DicomTag.ContentDate));
        i.ContentTime.SetValue(GetOrEmpty(ds, DicomTag.ContentTime));
    }

    public static void WriteFoDicom(this WDE_Instance i, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(i);
        ArgumentNullException.ThrowIfNull(ds);
        
        AddIfNotEmpty(ds, DicomTag.SOPClassUID, i.SOPClassUID.GetValue());
        AddIfNotEmpty(ds, DicomTag.SOPInstanceUID, i.SOPInstanceUID.GetValue());

        AddIfNotEmpty(ds, DicomTag.InstanceNumber, i.InstanceNumber.GetValue());
        var imageType = i.ImageType.GetValue();
        if (!string.IsNullOrWhiteSpace(imageType) && imageType.Contains('\\'))
        {
            // Parts are trimmed and blanks are dropped, so "ORIGINAL\ PRIMARY\" becomes [ORIGINAL,
            // PRIMARY]; a string made only of separators yields no parts, and nothing is written
            // for the tag.
            var parts = imageType.Split('\\')
                                 .Select(s => s.Trim())
                                 .Where(s => !string.IsNullOrWhiteSpace(s))
                                 .ToArray();
            if (parts.Length > 0)
            {
                ds.AddOrUpdate(DicomTag.ImageType, parts);
            }
        }
        else
        {
            AddIfNotEmpty(ds, DicomTag.ImageType, imageType);
        }
        AddIfNotEmpty(ds, DicomTag.NumberOfFrames, i.NumberOfFrames.GetValue());
        AddIfNotEmpty(ds, DicomTag.FrameOfReferenceUID, i.FrameOfReferenceUID.GetValue());

        AddIfNotEmpty(ds, DicomTag.InstanceCreationDate, i.InstanceCreationDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.InstanceCreationTime, i.InstanceCreationTime.GetValue());

        AddIfNotEmpty(ds, DicomTag.AcquisitionDate, i.AcquisitionDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.AcquisitionTime, i.AcquisitionTime.GetValue());

        AddIfNotEmpty(ds, DicomTag.ContentDate, i.ContentDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.ContentTime, i.ContentTime.GetValue());
    }
}
