/*
 * Groups the patient-level attributes as typed entities, one per DICOM tag, so callers can read
 * and set each by property while the inherited collection sees them as a list. The constructor
 * builds every entity empty from its tag alone, then passes the same instances to InitEntities, so
 * a property and its list entry are one object. The value type of each entity mirrors the VR of
 * its tag, such as PN for names, DA for the birth date and DS for weight.
 */
using GARTEFEN.WildRose.DICOM.Entity;
using GARTEFEN.WildRose.DICOM.Type;
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity
{
    /// <summary>WD_Entity collection with patient basic information (PatientModule summary)</summary>
    public class WDE_Patient : WD_EntityCollection
    {
        public WD_Entity<WDT_PN> PatientName { get; }
        public WD_Entity<WDT_LO> PatientID { get; }
        public WD_Entity<WDT_LO> IssuerOfPatientID { get; }
        public WD_Entity<WDT_DA> PatientBirthDate { get; }
        public WD_Entity<WDT_TM> PatientBirthTime { get; }
        public WD_Entity<WDT_CS> PatientSex { get; }
        public WD_Entity<WDT_AS> PatientAge { get; }
        public WD_Entity<WDT_PN> OtherPatientNames { get; }
        public WD_Entity<WDT_LO> PatientAddress { get; }
        public WD_Entity<WDT_PN> PatientMotherBirthName { get; }
        public WD_Entity<WDT_DS> PatientWeight { get; }
        public WD_Entity<WDT_LT> PatientComments { get; }
        public WD_Entity<WDT_LO> PatientSpeciesDescription { get; }
        public WD_Entity<WDT_PN> ResponsiblePerson { get; }
        public WD_Entity<WDT_CS> ResponsiblePersonRole { get; }

        public WDE_Patient()
        {
            // Each entity is created with only its tag, so its value is a new empty instance of
            // the type argument and HasValue is false until a value is set.
            PatientName = new WD_Entity<WDT_PN>(DicomTag.PatientName);
            PatientID = new WD_Entity<WDT_LO>(DicomTag.PatientID);
            IssuerOfPatientID = new WD_Entity<WDT_LO>(DicomTag.IssuerOfPatientID);
            PatientBirthDate = new WD_Entity<WDT_DA>(DicomTag.PatientBirthDate);
            PatientBirthTime = new WD_Entity<WDT_TM>(DicomTag.PatientBirthTime);
            PatientSex = new WD_Entity<WDT_CS>(DicomTag.PatientSex);
            PatientAge = new WD_Entity<WDT_AS>(DicomTag.PatientAge);
            OtherPatientNames = new WD_Entity<WDT_PN>(DicomTag.OtherPatientNames);
            PatientAddress = new WD_Entity<WDT_LO>(DicomTag.PatientAddress);
            PatientMotherBirthName = new WD_Entity<WDT_PN>(DicomTag.PatientMotherBirthName);
            PatientWeight = new WD_Entity<WDT_DS>(DicomTag.PatientWeight);
            PatientComments = new WD_Entity<WDT_LT>(DicomTag.PatientComments);
            PatientSpeciesDescription = new WD_Entity<WDT_LO>(DicomTag.PatientSpeciesDescription);
            ResponsiblePerson = new WD_Entity<WDT_PN>(DicomTag.ResponsiblePerson);
            ResponsiblePersonRole = new WD_Entity<WDT_CS>(DicomTag.ResponsiblePersonRole);

            // The array holds the same instances as the properties; a new property that is not
            // added here is left out of what InitEntities receives.
            InitEntities(new IWD_Entity[]
            {
                PatientName, PatientID, IssuerOfPatientID, PatientBirthDate, PatientBirthTime,
                PatientSex, PatientAge, OtherPatientNames, PatientAddress, PatientMotherBirthName,
                PatientWeight, PatientComments, PatientSpeciesDescription, ResponsiblePerson, ResponsiblePersonRole
            });
        }
    }
}
