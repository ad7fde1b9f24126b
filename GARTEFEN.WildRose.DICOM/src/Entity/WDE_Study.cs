/*
 * Groups the study-level attributes as typed entities keyed by DICOM tag, built empty in the
 * constructor and passed to the inherited InitEntities as one array of the same instances the
 * properties expose. ProcedureCodeSequence uses the sequence type, so whether it has a value
 * depends on its items rather than on a string.
 */
using GARTEFEN.WildRose.DICOM.Entity;
using GARTEFEN.WildRose.DICOM.Type;
using FellowOakDicom;

namespace GARTEFEN.WildRose.DICOM.Entity
{
    /// <summary>WD_Entity collection with study basic attributes (SOP Common + GeneralStudyModule metadata)</summary>
    public class WDE_Study : WD_EntityCollection
    {
        public WD_Entity<WDT_UI> StudyInstanceUID { get; }
        public WD_Entity<WDT_LO> AccessionNumber { get; }
        public WD_Entity<WDT_DA> StudyDate { get; }
        public WD_Entity<WDT_TM> StudyTime { get; }
        public WD_Entity<WDT_SH> StudyID { get; }
        public WD_Entity<WDT_PN> ReferringPhysicianName { get; }
        public WD_Entity<WDT_LO> StudyDescription { get; }
        public WD_Entity<WDT_SQ> ProcedureCodeSequence { get; }
        public WD_Entity<WDT_LO> AdmittingDiagnosesDescription { get; }

        public WDE_Study()
        {
            StudyInstanceUID = new WD_Entity<WDT_UI>(DicomTag.StudyInstanceUID);
            AccessionNumber = new WD_Entity<WDT_LO>(DicomTag.AccessionNumber);
            StudyDate = new WD_Entity<WDT_DA>(DicomTag.StudyDate);
            StudyTime = new WD_Entity<WDT_TM>(DicomTag.StudyTime);
            StudyID = new WD_Entity<WDT_SH>(DicomTag.StudyID);
            ReferringPhysicianName = new WD_Entity<WDT_PN>(DicomTag.ReferringPhysicianName);
            StudyDescription = new WD_Entity<WDT_LO>(DicomTag.StudyDescription);
            // As a WDT_SQ entity this one counts as having a value only once its sequence holds at
            // least one item.
            ProcedureCodeSequence = new WD_Entity<WDT_SQ>(DicomTag.ProcedureCodeSequence);
            AdmittingDiagnosesDescription = new WD_Entity<WDT_LO>(DicomTag.AdmittingDiagnosesDescription);

            // Same instances as the properties above; any new property must be listed here too to
            // be included.
            InitEntities(new IWD_Entity[]
            {
                StudyInstanceUID, AccessionNumber, StudyDate, StudyTime, StudyID,
                ReferringPhysicianName, StudyDescription, ProcedureCodeSequence,
                AdmittingDiagnosesDescription
            });
        }
    }
}
