/*
 * Copies patient demographics between a WDE_Patient and a DicomDataset as one-to-one field/tag
 * pairs. ReadFoDicom takes each tag through GetOrEmpty, and WriteFoDicom sends each field back
 * through AddIfNotEmpty, so adding a field means adding a line with the same tag to both methods.
 * Unlike ImageType or SoftwareVersions, nothing here is split on backslashes, so multi-valued tags
 * such as OtherPatientNames pass only through the single-string helpers.
 */
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity.Extensions;

using static FoDicom_DataSetCalls;

public static class FoDicom_Patient
{
    public static void ReadFoDicom(this WDE_Patient p, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(p);

        // A null dataset leaves every field as it was; a null patient still throws before this
        // check.
        if (ds == null) { return; }

        // Each line is independent of the others, so the order here only mirrors the order used
        // when writing.
        p.PatientName.SetValue(GetOrEmpty(ds, DicomTag.PatientName));
        p.PatientID.SetValue(GetOrEmpty(ds, DicomTag.PatientID));
        p.IssuerOfPatientID.SetValue(GetOrEmpty(ds, DicomTag.IssuerOfPatientID));

        p.PatientBirthDate.SetValue(GetOrEmpty(ds, DicomTag.PatientBirthDate));
        p.PatientBirthTime.SetValue(GetOrEmpty(ds, DicomTag.PatientBirthTime));

        p.PatientSex.SetValue(GetOrEmpty(ds, DicomTag.PatientSex));
        p.PatientAge.SetValue(GetOrEmpty(ds, DicomTag.PatientAge));

        p.OtherPatientNames.SetValue(GetOrEmpty(ds, DicomTag.OtherPatientNames));
        p.PatientAddress.SetValue(GetOrEmpty(ds, DicomTag.PatientAddress));

        p.PatientMotherBirthName.SetValue(GetOrEmpty(ds, DicomTag.PatientMotherBirthName));
        // PatientWeight is carried as the tag's text and is not converted to a number in this
        // method.
        p.PatientWeight.SetValue(GetOrEmpty(ds, DicomTag.PatientWeight));
        p.PatientComments.SetValue(GetOrEmpty(ds, DicomTag.PatientComments));

        p.PatientSpeciesDescription.SetValue(GetOrEmpty(ds, DicomTag.PatientSpeciesDescription));
        
        p.ResponsiblePerson.SetValue(GetOrEmpty(ds, DicomTag.ResponsiblePerson));
        p.ResponsiblePersonRole.SetValue(GetOrEmpty(ds, DicomTag.ResponsiblePersonRole));
    }

    public static void WriteFoDicom(this WDE_Patient p, DicomDataset ds)
    {
        ArgumentNullException.ThrowIfNull(p);
        // Unlike reading, a missing target dataset is an error here.
        ArgumentNullException.ThrowIfNull(ds);

        AddIfNotEmpty(ds, DicomTag.PatientName, p.PatientName.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientID, p.PatientID.GetValue());
        AddIfNotEmpty(ds, DicomTag.IssuerOfPatientID, p.IssuerOfPatientID.GetValue());
        
        AddIfNotEmpty(ds, DicomTag.PatientBirthDate, p.PatientBirthDate.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientBirthTime, p.PatientBirthTime.GetValue());

        AddIfNotEmpty(ds, DicomTag.PatientSex, p.PatientSex.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientAge, p.PatientAge.GetValue());

        AddIfNotEmpty(ds, DicomTag.OtherPatientNames, p.OtherPatientNames.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientAddress, p.PatientAddress.GetValue());

        AddIfNotEmpty(ds, DicomTag.PatientMotherBirthName, p.PatientMotherBirthName.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientWeight, p.PatientWeight.GetValue());
        AddIfNotEmpty(ds, DicomTag.PatientComments, p.PatientComments.GetValue());

        AddIfNotEmpty(ds, DicomTag.PatientSpeciesDescription, p.PatientSpeciesDescription.GetValue());

        AddIfNotEmpty(ds, DicomTag.ResponsiblePerson, p.ResponsiblePerson.GetValue());
        AddIfNotEmpty(ds, DicomTag.ResponsiblePersonRole, p.ResponsiblePersonRole.GetValue());
    }
}
