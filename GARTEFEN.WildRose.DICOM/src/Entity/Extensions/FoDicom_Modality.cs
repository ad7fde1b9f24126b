/*
 * Maps equipment attributes between a WDE_Modality and a DicomDataset. Reading copies each tag
 * into its field and joins the multi-valued SoftwareVersions with backslashes. Writing reverses
 * that by splitting the joined string back into separate values, and a flag can override the
 * stored modality.
 */
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Modality
{
    public static void ReadFoDicom(this WDE_Modality m, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(m);

        if (ds == null) { return; }

        m.Modality.SetValue(GetOrEmpty(ds, DicomTag.Modality));
        m.StationName.SetValue(GetOrEmpty(ds, DicomTag.StationName));
        m.Manufacturer.SetValue(GetOrEmpty(ds, DicomTag.Manufacturer));
        m.ManufacturerModelName.SetValue(GetOrEmpty(ds, DicomTag.ManufacturerModelName));
        m.DeviceSerialNumber.SetValue(GetOrEmpty(ds, DicomTag.DeviceSerialNumber));
        // Several versions, such as [1.2, 3.0], are stored as "1.2\3.0"; if they can't be read as
        // strings, the single-value helper is used.
        if (ds.TryGetValues<string>(DicomTag.SoftwareVersions, out var softwareVersionParts)
            &&
            softwareVersionParts != null
            &&
            softwareVersionParts.Length > 0)
        {
            m.SoftwareVersions.SetValue(string.Join(separator: '\\', values: softwareVersionParts));
        }
        else
        {
            m.SoftwareVersions.SetValue(GetOrEmpty(ds, DicomTag.SoftwareVersions));
        }
    }

    /// <summary>
    /// Unlike the other writers, this one takes an extra flag that decides what is written for
    /// Modality.
    /// </summary>
    public static void WriteFoDicom(this WDE_Modality m, DicomDataset ds, bool ecgDicom)
    {
        ArgumentNullException.ThrowIfNull(m);
        ArgumentNullException.ThrowIfNull(ds);

        // When ecgDicom is true, the tag is always "ECG", whatever the entity holds; the entity
        // itself is not changed.
        AddIfNotEmpty(ds, DicomTag.Modality, ecgDicom? "ECG" : m.Modality.GetValue());
        AddIfNotEmpty(ds, DicomTag.StationName, m.StationName.GetValue());
        AddIfNotEmpty(ds, DicomTag.Manufacturer, m.Manufacturer.GetValue());
        AddIfNotEmpty(ds, DicomTag.ManufacturerModelName, m.ManufacturerModelName.GetValue());
        AddIfNotEmpty(ds, DicomTag.DeviceSerialNumber, m.DeviceSerialNumber.GetValue());

        var softwareVersion = m.SoftwareVersions.GetValue();
        if (!string.IsNullOrWhiteSpace(softwareVersion) && softwareVersion.Contains('\\'))
        {
            // Parts are trimmed and blanks are dropped; a value without a backslash goes through
            // AddIfNotEmpty as one string instead.
            var parts = softwareVersion.Split('\\')
                                       .Select(s => s.Trim())
                                       .Where(s => !string.IsNullOrWhiteSpace(s))
                                       .ToArray();
            if (parts.Length > 0)
            {
                ds.AddOrUpdate(DicomTag.SoftwareVersions, parts);
            }
        }
        else
        {
            AddIfNotEmpty(ds, DicomTag.SoftwareVersions, softwareVersion);
        }
    }
}
